/*
 * Binding converter that shows a fixed placeholder text when the bound value is null and otherwise
 * passes the value through unchanged; it works one way only, as ConvertBack throws.
 */
using System;
using System.Windows.Data;

namespace Client.CommonForm.Views
{
    public class ChargeNameConverter : IValueConverter
    {
        #region IValueConverter 成员

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return "不指定";
            }
            else
            {
                return value;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
