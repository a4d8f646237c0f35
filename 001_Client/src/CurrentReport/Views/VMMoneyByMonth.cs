using System;
using System.Windows;
using System.Windows.Controls;
using Model;

namespace Client.CurrentReport.Views
{
    /// <summary>
    /// 每月消费状况：VMMoneyByDay one row per month (held as the month's first day) with the month's takings,
    /// account use, exemption and late fee, one column per charge item (MoneyByDay_Content cells), and a
    /// closing totals row.
    /// </summary>
    class VMMoneyByMonth : VMMoneyByDay
    {
        /// <summary>
        /// The grid view must already hold the five fixed columns (month, takings, account use, exemption,
        /// late fee), as for VMMoneyByDay.
        /// </summary>
        public VMMoneyByMonth(GridView objGridView, RoutedEventHandler eventViewContent)
            : base(objGridView, eventViewContent)
        {
        }

        /// <summary>
        /// The default range is the last six months up to now; a query always covers whole months.
        /// </summary>
        protected override DateTime DefaultStartDay => EnumHelper.FirstDayOfMonth(DateTime.Now.AddMonths(-5));
        protected override DateTime QueryStartDay => EnumHelper.FirstDayOfMonth(dtmStartDay);
        protected override DateTime QueryEndDay => EnumHelper.LastDayOfMonth(dtmEndDay);

        /// <summary>
        /// An operate date counts in its month's row, and a cell's detail starts on the month's first day.
        /// </summary>
        protected override DateTime RowDate(DateTime dtmOperateDate) => EnumHelper.FirstDayOfMonth(dtmOperateDate.Date);

        protected override string TrendLabelFormat => "yyyy-MM";
        protected override string ExportDateFormat => "yyyy-MM";
        protected override string ExportTitle => "每月消费状况";
        protected override string ExportDateHeader => "月份";
    }
}
