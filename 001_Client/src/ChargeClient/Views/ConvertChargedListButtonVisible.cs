using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Client.ChargeClient.Views
{
    /// <summary>
    /// The charged list's buttons belong to batch rows: the totals row (no intChargeBatchID) has none.
    /// </summary>
    public class ConvertBatchIDToVisible : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || value == DBNull.Value)
            {
                return Visibility.Collapsed;
            }
            return Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// 撤销 of a batch: with right 45 (冲销收费), or with right 94 (冲销已审核押金) when the batch holds a deposit item
    /// (blnHaveForgift), as ConvertStatusToBool decides for a single line.
    /// </summary>
    public class ConvertForgiftToUndoVisible : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool blnHaveForgift = value is bool && (bool)value;
            if (Gloabal.HaveAuth(45) || (blnHaveForgift && Gloabal.HaveAuth(94)))
            {
                return Visibility.Visible;
            }
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
