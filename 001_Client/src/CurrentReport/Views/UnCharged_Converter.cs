/*
 * Two one-way WPF value converters for a grid's total row, which they recognise by a DBNull value.
 * The first puts the total label in place of DBNull and passes every other value through
 * unchanged. The second hides the checkbox on that row. ConvertBack throws in both.
 */
using System;
using System.Windows.Data;
using System.Windows;

namespace Client.CurrentReport.Views
{
    /// <summary>
    /// 设置合计行那三列的内容
    /// </summary>
    public class UnchargeSumRow : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only DBNull.Value counts as the total row; a plain null does not equal it, so it
            // falls to the else branch and comes back as null.
            if (value == DBNull.Value)
            {
                return "合计";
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
    }

    /// <summary>
    /// 设置合计行的checkbox可以不显示
    /// </summary>
    public class UnchargeCheckboxVisibility : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == DBNull.Value)
            {
                return Visibility.Hidden;
            }
            else
            {
                return Visibility.Visible;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
