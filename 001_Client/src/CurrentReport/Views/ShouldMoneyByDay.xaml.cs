/*
 * Small types for the daily money reports: a money kind paired with a display name, a per-day cell
 * value, and a one-way converter. The converter shows a total label wherever the bound value is
 * DBNull, which is how a row whose date was never set reads.
 */
using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Data;
using Model;

namespace Client.CurrentReport.Views
{
    public class MoneyType
    {
        /// <summary>
        /// 应收=1；实收=2
        /// </summary>
        public enum EnumMoneyType { ShouldMoney=1, ChargeMoney=2 };
        public int intMoneyType { get; set; }
        public string strMoneyName { get; set; }
    }
    public class MoneyByDay_Content
    {
        public DateTime? dtmOperateDay;
        public int intChargeSettingID;
        public ViewMoneyByDay.EnumSource enumSource;
        public decimal decChargeMoney { get; set; }
    }
    public class SumRow:System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A row whose date cell was never set, such as the total row built by
            // VMMoneyByPayWay.Refresh, yields DBNull.Value here, so it shows the total label
            // instead of an empty cell.
            if (value == System.DBNull.Value)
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
            // The binding must stay one-way; any write back through this converter throws.
            throw new NotSupportedException();
        }
    }
}
