/*
 * Code-behind for a WPF charge-rate report control. The constructor creates a VMChargeRate and
 * makes it the DataContext, and every handler reads and writes that one object. The query button
 * checks that three dates are set, then refreshes the view model. Each hyperlink handler builds a
 * list of charge IDs from the link's Tag and opens a detail window for a date range taken from the
 * view model's period. The export button runs only when the loaded list has rows.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using Client.Utility;
using Client.CurrentReport.Views;
using dragonz.actb.provider;
using dragonz.actb.control;
using System.Windows.Media.Effects;

namespace Client.CurrentReport
{
    /// <summary>
    /// VChargeRate.xaml 的交互逻辑
    /// </summary>
    public partial class VChargeRate : UserControl
    {

        /// <summary>
        /// The one view model behind the whole control. It holds the three dates, the selected
        /// setting, building and building-status IDs, and the report rows that the handlers read.
        /// </summary>
        private VMChargeRate _View;

        public VChargeRate()
        {
            this.InitializeComponent();
            _View = new VMChargeRate();
            // XAML bindings resolve against _View from here on, so values the user enters arrive
            // in the same object the handlers read.
            this.DataContext = _View;
            
        }


        /// <summary>
        /// 按钮事件：查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQueryClick(object sender, RoutedEventArgs e)
        {

            // The three checks run in a fixed order: start date, end date, then charge cut-off
            // date. Only the first missing one is reported before the handler returns.
            if (!_View.dtmDataStartDate.HasValue)
            {
                MessageBox.Show("请输入统计开始时间", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            if (!_View.dtmDataEndDate.HasValue)
            {
                MessageBox.Show("请输入统计结束时间", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            if (!_View.dtmOperateEndDate.HasValue)
            {
                MessageBox.Show("请输入收费截止时间", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // The busy indicator is set before Refresh, so it is already showing while the view
            // model reloads.
            UiServices.SetBusyState();
            _View.Refresh();


        }

        /// <summary>
        /// 查看本期应收明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkViewThisShouldChargedDetail(object sender, RoutedEventArgs e)
        {
            List<Int32> ids = new List<int>();
            Hyperlink linkSender = sender as Hyperlink;
            // The Tag must hold an integer as text, or int.Parse throws. A value of -1 means the
            // link stands for every selected charge setting, not a single one.
            int selectChargeID = int.Parse(linkSender.Tag.ToString());

            if (selectChargeID != -1)
            {
                ids.Add(selectChargeID);
            }
            else
            {
                // For the -1 case, the view model's SelectedSettingIDs value is used in place of
                // the empty list.
                ids = _View.SelectedSettingIDs;
            }

            // Uses the current period (start to end) with the cut-off date. The handler reads the
            // dates with .Value, which throws if a date is unset, so it relies on a query having
            // been run with all three dates set.
            VChargeRate_ShouldCharge_Detail ShouldCharge_Detail = new VChargeRate_ShouldCharge_Detail(Gloabal.intApartmentInfoID, _View.dtmDataStartDate.Value, _View.dtmDataEndDate.Value, _View.dtmOperateEndDate.Value, ids, _View.SelectedBuildingIDs, null, _View.SelectedBuldingStatusIDs);

            ShouldCharge_Detail.Show();


        }

        /// <summary>
        /// 查看之前应收明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkViewBeforeShouldChargedDetail(object sender, RoutedEventArgs e)
        {

            List<Int32> ids = new List<int>();
            Hyperlink linkSender = sender as Hyperlink;
            int selectChargeID = int.Parse(linkSender.Tag.ToString());

            if (selectChargeID != -1)
            {
                ids.Add(selectChargeID);
            }
            else
            {
                ids = _View.SelectedSettingIDs;
            }

            // The "before" range is open at its start, from this fixed early date.
            DateTime beginDate = new DateTime(1900, 1, 1);

            // The earlier range ends the day before the period start. For example, a start of the
            // 10th gives an end of the 9th, so it never overlaps the current period.
            VChargeRate_ShouldCharge_Detail Beforew_ShouldCharge_Detail = new VChargeRate_ShouldCharge_Detail(Gloabal.intApartmentInfoID, beginDate, _View.dtmDataStartDate.Value.AddDays(-1), _View.dtmOperateEndDate.Value, ids, _View.SelectedBuildingIDs, null, _View.SelectedBuldingStatusIDs);

            Beforew_ShouldCharge_Detail.Show();

        }
        /// <summary>
        /// 查看本期已收明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkViewThisChargedDetail(object sender, RoutedEventArgs e)
        {

            List<Int32> ids = new List<int>();
            Hyperlink linkSender = sender as Hyperlink;
            int selectChargeID = int.Parse(linkSender.Tag.ToString());

            if (selectChargeID != -1)
            {
                ids.Add(selectChargeID);
            }
            else
            {
                ids = _View.SelectedSettingIDs;
            }

            // Same period and cut-off as the current-period should-charge view, but opens the
            // charged-detail window, which takes no seventh null argument.
            VChargeRate_Charged_Detail Beforew_ShouldCharge_Detail = new VChargeRate_Charged_Detail(Gloabal.intApartmentInfoID, _View.dtmDataStartDate.Value, _View.dtmDataEndDate.Value, _View.dtmOperateEndDate.Value, ids, _View.SelectedBuildingIDs, _View.SelectedBuldingStatusIDs);

            Beforew_ShouldCharge_Detail.Show();

        }

        /// <summary>
        /// 查看之前已缴费用明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkViewBeforeChargedDetail(object sender, RoutedEventArgs e)
        {

            List<Int32> ids = new List<int>();
            Hyperlink linkSender = sender as Hyperlink;
            int selectChargeID = int.Parse(linkSender.Tag.ToString());

            if (selectChargeID != -1)
            {
                ids.Add(selectChargeID);
            }
            else
            {
                ids = _View.SelectedSettingIDs;
            }



            // Unlike the other "before" handlers, this one passes null as the range start instead
            // of the fixed early date.
            VChargeRate_Charged_Detail BeforeCharged_Detail = new VChargeRate_Charged_Detail(Gloabal.intApartmentInfoID, null, _View.dtmDataStartDate.Value.AddDays(-1), _View.dtmOperateEndDate.Value, ids, _View.SelectedBuildingIDs, _View.SelectedBuldingStatusIDs);

            BeforeCharged_Detail.Show();
        }

        /// <summary>
        /// 查看本期未收费明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkViewThisUnChargedDetail(object sender, RoutedEventArgs e)
        {

            List<Int32> ids = new List<int>();
            Hyperlink linkSender = sender as Hyperlink;
            int selectChargeID = int.Parse(linkSender.Tag.ToString());

            if (selectChargeID != -1)
            {
                ids.Add(selectChargeID);
            }
            else
            {
                ids = _View.SelectedSettingIDs;
            }

            // Besides the current period, this handler passes a second date range. It runs from
            // the day after the cut-off date (a cut-off on the 15th gives the 16th) to a fixed far
            // end date.
            VChargeRate_UnCharged_Detail ThisUnCharged_Detail = new VChargeRate_UnCharged_Detail(Gloabal.intApartmentInfoID, _View.dtmDataStartDate.Value, _View.dtmDataEndDate.Value, ids, _View.SelectedBuildingIDs,_View.dtmOperateEndDate.Value.AddDays(1), new DateTime(2050, 12, 31),_View.SelectedBuldingStatusIDs);

            ThisUnCharged_Detail.Show();
        }

        /// <summary>
        /// 查看之前未收费明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkViewBeforeUnChargedDetail(object sender, RoutedEventArgs e)
        {

            List<Int32> ids = new List<int>();
            Hyperlink linkSender = sender as Hyperlink;
            int selectChargeID = int.Parse(linkSender.Tag.ToString());

            if (selectChargeID != -1)
            {
                ids.Add(selectChargeID);
            }
            else
            {
                ids = _View.SelectedSettingIDs;
            }

            DateTime beginDate = new DateTime(1900, 1, 1);

            // Combines the earlier-range rule (fixed early start, end one day before the period
            // start) with the same post-cut-off range used for the current-period view.
            VChargeRate_UnCharged_Detail BeforeUnCharged_Detail = new VChargeRate_UnCharged_Detail(Gloabal.intApartmentInfoID, beginDate, _View.dtmDataStartDate.Value.AddDays(-1), ids, _View.SelectedBuildingIDs,_View.dtmOperateEndDate.Value.AddDays(1), new DateTime(2050, 12, 31), _View.SelectedBuldingStatusIDs);

            BeforeUnCharged_Detail.Show();

        }

        /// <summary>
        /// 导出报表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExportExcel_Click(object sender, RoutedEventArgs e)
        {
            // A list that is null or empty shows a message and stops, so ExportExcel is called
            // only when there are rows to write.
            if (_View.listChargeRate == null || _View.listChargeRate.Count == 0)
            {
                MessageBox.Show("没有数据需要导出", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            _View.ExportExcel();
        }

    }
}
