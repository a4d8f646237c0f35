/*
 * Shows a report of fees collected, grouped by payment way, as a user control whose data context
 * is a VMMoneyByPayWay view model. The constructor hands the view model the grid and the
 * detail-link handler. Query refreshes the view model, export hands off to it, and clicking a row
 * link opens a detail window built from the view model's current filters.
 */
using Client.CurrentReport.Views;
using Client.Utility;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Client.CurrentReport
{
    /// <summary>
    /// 《当月已收费用统计（按支付方式）》
    /// </summary>
    public partial class VMoneyByPayWay : UserControl
    {
        private VMMoneyByPayWay _View;

        /// <summary>
        /// 《当月已收费用统计（按支付方式）》
        /// </summary>
        public VMoneyByPayWay()
        {
            InitializeComponent();
            // This must run after InitializeComponent so that gvChargedDay already exists when the
            // view model receives it.
            _View = new VMMoneyByPayWay(gvChargedDay, new RoutedEventHandler(linkViewContentDetail));
            DataContext = _View;
        }

        private void linkQuery_Click(object sender, RoutedEventArgs e)
        {
            UiServices.SetBusyState();            
            _View.Refresh();   
        }

        /// <summary>
        /// 查看支付方式详细
        /// </summary>
        private void linkViewContentDetail(object sender, RoutedEventArgs e)
        {
            Hyperlink link = sender as Hyperlink;
            // The link's Tag carries the clicked row's content, which supplies the payment way ID
            // and optional day.
            MoneyByPayWay_Content intI = link.Tag as MoneyByPayWay_Content;

            List<int> listIDs = new List<int>();
            listIDs.Add(intI.intPayWayID);
            // A row without a day is the summary, so the detail spans the view model's full date
            // range; otherwise the range is that single day.
            if (!intI.dtmOperateDay.HasValue)
            {
                //总汇
                VMoneyByDay_Setting_Detail uc = new VMoneyByDay_Setting_Detail(Gloabal.intApartmentInfoID,
                    _View.dtmStartDay, _View.dtmEndDay, _View.SelectedSettingIDs, _View.SelectedBuildingIDs,
                    listIDs, Model.ViewMoneyByDay.EnumSource.ByPayWay, null, null, null);
                uc.Show();
            }
            else
            {
                //某支付方式在某天的收费
                VMoneyByDay_Setting_Detail uc = new VMoneyByDay_Setting_Detail(Gloabal.intApartmentInfoID, intI.dtmOperateDay.Value, intI.dtmOperateDay.Value, 
                    _View.SelectedSettingIDs, _View.SelectedBuildingIDs,
                    listIDs, Model.ViewMoneyByDay.EnumSource.ByPayWay, null, null, null);
                uc.Show();
            }
        }

        /// <summary>
        /// 导出excel
        /// </summary>
        private void linkExportExcel_Click(object sender, RoutedEventArgs e)
        {
            // A missing table, or one with a single row, is treated as having nothing to export.
            if (_View.tblBind==null||_View.tblBind.Rows.Count == 1)
            {
                MessageBox.Show("没有需要导出的数据", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            UiServices.SetBusyState();
            _View.ExportExcel();
        }  
    }
}
