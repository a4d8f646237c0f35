/*
 * Shows a bound element when its value is anything other than DBNull.Value and hides it otherwise;
 * the conversion runs one way only.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows;

namespace Client.CurrentReport.Views
{
    public class AutoPayDetail_PrintConverter:IValueConverter
    {

       #region IValueConverter 成员

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Hidden keeps the element's layout space, and a plain null is not DBNull, so it
            // yields Visible.
            if (value==DBNull.Value)
            {
                return Visibility.Hidden;
            }
            else
            {
                 return Visibility.Visible;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
