/*
 * Shows collected money grouped by operator. At construction the view model gets the gvChargedDay
 * grid and the linkViewContentDetail handler. Query refreshes the view model. A content link opens
 * VMoneyByDay_Setting_Detail filtered by that operator, the current setting, building and pay ID
 * selections, and either the whole query range or one day. Export is refused when the bound table
 * is null or has only one row.
 */
using System.Windows;
using System.Windows.Controls;
using Client.CurrentReport.Views;
using Client.Utility;
using Client.CommonForm;
using Model;
using System.Windows.Documents;

namespace Client.CurrentReport
{
    /// <summary>
    /// VMoneyByUser.xaml 的交互逻辑
    /// </summary>
    public partial class VMoneyByUser : UserControl
    {
        VMMoneyByUser _View;

        public VMoneyByUser()
        {
            InitializeComponent();
            // The view model receives the grid and the content-link handler, so detail clicks come
            // back to this control.
            _View = new VMMoneyByUser(this.gvChargedDay, new RoutedEventHandler(linkViewContentDetail));
            this.DataContext = _View;
        }

        private void linkQuery_Click(object sender, RoutedEventArgs e)
        {
            UiServices.SetBusyState();
            _View.Refresh();
        }

        private void linkViewContentDetail(object sender, RoutedEventArgs e)
        {
            Hyperlink hlk = sender as Hyperlink;
            // The hyperlink Tag must hold a MoneyByPayWay_Content; the operator name, pay way and
            // optional day are read from it.
            MoneyByPayWay_Content content = hlk.Tag as MoneyByPayWay_Content;

            #region 设置参数
            System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>();
            list.Add(content.intPayWayID);
            #endregion
            VMoneyByDay_Setting_Detail winMoneyBySettingDetail;
            // With no operate day the detail spans _View.dtmStartDay to dtmEndDay; with a day such
            // as the 5th, both the start and the end are the 5th, so only that day is shown.
            if (content.dtmOperateDay==null)
            {
                winMoneyBySettingDetail = new VMoneyByDay_Setting_Detail(Gloabal.intApartmentInfoID, _View.dtmStartDay, _View.dtmEndDay, _View.SelectedSettingIDs, _View.SelectedBuildingIDs, _View.SelectedPayIDs, ViewMoneyByDay.EnumSource.AllSoure, content.strOperateMan);
                winMoneyBySettingDetail.Show();
            }
            else
            {
                winMoneyBySettingDetail = new VMoneyByDay_Setting_Detail(Gloabal.intApartmentInfoID, content.dtmOperateDay.Value, content.dtmOperateDay.Value, _View.SelectedSettingIDs, _View.SelectedBuildingIDs, _View.SelectedPayIDs, ViewMoneyByDay.EnumSource.AllSoure, content.strOperateMan);
                winMoneyBySettingDetail.Show();
            }

        }
   

        private void linkExportExcel_Click(object sender, RoutedEventArgs e)
        {
            // A table with a single row counts as empty: one row shows the message, two or more
            // rows go on to export.
            if (_View.tblBind == null || _View.tblBind.Rows.Count == 1)
            {
                MessageBox.Show("没有需要导出的数据", "", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
            {
                // The busy state is set before the export starts.
                UiServices.SetBusyState();
                _View.ExportExcel();
            }
        }
    }
}
