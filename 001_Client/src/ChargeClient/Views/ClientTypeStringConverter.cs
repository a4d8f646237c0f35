/*
 * Multi-value converter that picks a search-field label from the first bound value.
 */
using System;
using System.Windows.Data;
namespace Client.ChargeClient.Views
{
    public class ClientTypeStringConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // values[0] goes through Convert.ToBoolean: true gives the 客户编号 label, and false gives
            // the 客户姓名或单位名称 label. values[1] is read, but the result depends only on values[0].
            bool blnClientType = System.Convert.ToBoolean(values[0]);
            bool blnIsThisApartment = System.Convert.ToBoolean(values[1]);
            if (blnClientType)
            {
                return "客户编号";
            }
            else
            {
                return "客户姓名或单位名称";
            }
            
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
