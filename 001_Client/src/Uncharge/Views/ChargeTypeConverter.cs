/*
 * One-way WPF converter that turns a stored charge-type number into the description of the
 * matching EntityUnCharge.EnumChargetype member for display.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using Model;

namespace Client.UnCharge.Views
{
    /// <summary>
    /// 收费类型
    /// </summary>
    public class ChargeTypeConverter : IValueConverter
    {
        public object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            // Going through ToString lets both boxed ints and numeric strings work. A null value
            // throws NullReferenceException, and non-integer text throws FormatException.
            int intValue = int.Parse(value.ToString());

            return EnumHelper.GetEnumDescription<EntityUnCharge.EnumChargetype>(intValue);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }
}
