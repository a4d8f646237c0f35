/*
 * A report control that checks the date range and charge-setting inputs, refreshes its view model,
 * and then rebuilds two WinForms charts hosted in WPF tabs. One is a column chart of rates and the
 * other a collected/uncollected pie chart. Hyperlinks in the grid open client or monthly detail
 * windows, and export writes the bound table to Excel.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Client.CurrentReport.Views;
using System.Windows.Forms.DataVisualization.Charting;
using Client.CommonForm;
using System.Windows.Forms.Integration;
using Client.Utility;

namespace Client.CurrentReport
{
    /// <summary>
    /// VChargeSettingByMonth.xaml 的交互逻辑
    /// </summary>
    public partial class VChargeSettingByMonth : UserControl
    {
        private VMChargeSettingByMonth _View;
        public VChargeSettingByMonth()
        {
            InitializeComponent();
            // The view model is given the grid and the detail-link handler, so it can build the
            // grid's contents and wire that handler to them.
            this._View = new VMChargeSettingByMonth(gvSettingByMonth, this.linkViewContentDetail);
            this.DataContext = _View;
        }

        //查询
        private void linkQuery_Click(object sender, RoutedEventArgs e)
        {
            // Each missing input stops the query with its own warning, in this order: start date,
            // end date, then charge settings.
            if (_View.dtmStartDate == null)
            {
                MessageBox.Show("请输入费用开始时间", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            if (_View.dtmEndDate == null)
            {
                MessageBox.Show("请输入费用结束时间", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            if (_View.SelectedSettingIDs == null || _View.SelectedSettingIDs.Count == 0)
            {
                MessageBox.Show("请输入收费项目", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            UiServices.SetBusyState();
            // Both charts are built from values Refresh leaves on the view model, so the chart
            // code must run after it; each query replaces the previous charts with new ones.
            _View.Refresh();
            //比率图形
            WindowsFormsHost windowsFormsHost = new WindowsFormsHost();
            Chart chart1 = new Chart();
            Series series1 = new Series();
            chart1.Series.Add(series1);
            ChartArea chartArea1 = new ChartArea();
            chart1.ChartAreas.Add(chartArea1);
            decimal[] decArrayValue = new decimal[_View.ListRateChartValue.Count];
            string[] strArrayXValue = new string[_View.ListRateChartValue.Count];
            for (int i = 0; i < _View.ListRateChartValue.Count; i++)
            {
                strArrayXValue[i] = _View.ListRateChartValue[i].Key;
                decArrayValue[i] = _View.ListRateChartValue[i].Value;
            }
            // X values are the keys and Y values the decimals; "Series1" is the default name the
            // chart assigns to the unnamed series added above.
            chart1.Series["Series1"].Points.DataBindXY(strArrayXValue, new System.Collections.IEnumerable[] { decArrayValue });
            chart1.Series["Series1"].ChartType = SeriesChartType.Column;
            // #VAL% prints the raw value followed by a percent sign, so a value of 80 shows as
            // "80%"; the values are therefore expected to already be percentages.
            chart1.Series["Series1"].Label = "#VAL%";
            chart1.Width = 100;
            chart1.Height = 100;
            windowsFormsHost.Child = chart1;
            tabRate.Content = windowsFormsHost;
            //状态饼状图
            WindowsFormsHost windowsFormsHost1 = new WindowsFormsHost();
            Chart chart2 = new Chart();
            Series series2 = new Series();
            chart2.Series.Add(series2);
            ChartArea chartArea2 = new ChartArea();
            chart2.ChartAreas.Add(chartArea2);
            // The pie chart always has exactly two slices, collected and uncollected.
            decimal[] decArrayStateValue = new decimal[2];
            string[] strArrayStateValue = new string[2];
            strArrayStateValue[0] = "已收";
            decArrayStateValue[0] = _View.decTotalChargedMoney;
            strArrayStateValue[1] = "未收";
            decArrayStateValue[1] = _View.decTotalUnChargeMoney;
            chart2.Series[0].Points.DataBindXY(strArrayStateValue, new System.Collections.IEnumerable[] { decArrayStateValue });
            chart2.Series[0].ChartType = SeriesChartType.Pie;
            // Each slice shows its category name and its share of the total, for example 300
            // collected and 100 uncollected give roughly 75% and 25%.
            chart2.Series[0].Label = "#VALX" + "\r\n" + "#PERCENT";
            chart2.Width = 100;
            chart2.Height = 100;
            windowsFormsHost1.Child = chart2;
            tabStatus.Content = windowsFormsHost1;
        }

        private void linkViewClientDetail(object sender, RoutedEventArgs e)
        {
            Hyperlink link = sender as Hyperlink;
            // Tag carries the client ID as text; -1 marks a row with no client to open.
            int iClientID = int.Parse(link.Tag.ToString());
            if (iClientID == -1) return;
            CommonForm.VClientDetail view = new CommonForm.VClientDetail(iClientID);
            view.Show();
        }

        //查看详细
        private void linkViewContentDetail(object sender, RoutedEventArgs e)
        {
            Hyperlink link = sender as Hyperlink;
            ChargeSettingByMonth_Content item = link.Tag as ChargeSettingByMonth_Content;
            // An intYearMonth of -1 marks a row with no month detail, so no window opens.
            if (item.intYearMonth == -1) return;
            VChargeSettingByMonth_Detail view = new VChargeSettingByMonth_Detail(item.intClientID,
                item.intYearMonth, item.intChargeSettingID);
            view.Show();
        }

        private void linkExportExcel_Click(object sender, RoutedEventArgs e)
        {
            // Export is refused when the query has not run yet or returned no rows.
            if (_View.tblBind == null || _View.tblBind.Rows.Count == 0)
            {
                MessageBox.Show("没有需要导出的数据", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            _View.ExportExcel();
        }

    }
}
