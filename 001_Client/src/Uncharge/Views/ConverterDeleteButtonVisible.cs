/*
 * One-way converter that ignores the bound value. Its result depends only on whether the user
 * holds permission 43, the same check that DeleteSingleVisibility makes in VMUnChargeMain.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows;

namespace Client.UnCharge.Views
{
    public class ConverterDeleteButtonVisible : IValueConverter
    {
        public object Convert(Object value, Type targetType, Object parameter, CultureInfo culture)
        {
            if (!Gloabal.HaveAuth(43)) // 删除欠费 (ProjectCode.Auth.Uncharge_DeleteSingle)
            {
                // Hidden rather than Collapsed, so the button keeps its layout space when the user
                // lacks the permission.
                return Visibility.Hidden;
            }
            else
            {
                return Visibility.Visible;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }
}
