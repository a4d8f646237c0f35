/*
 * Shows a detail window for a receivables and payables report built from an operation date range,
 * an optional period range and several ID filter lists. The constructor passes every filter to a
 * view model, which becomes the window's DataContext. The export handler reads that same view
 * model. Hyperlinks in the list open client or bill detail windows from the numeric ID stored in
 * each link's Tag.
 */
namespace Client.CurrentReport
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Documents;
    using Client.CommonForm;
    using Client.CurrentReport.Views;

    /// <summary>
    /// 应收应付报表详细
    /// </summary>
    public partial class VMoneyByPeriod_Detail : Window
    {
        /// <summary>
        /// View
        /// </summary>
        private VMMoneyByPeriod_Detail _View;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="listBuildingID">楼宇ID集合</param>
        /// <param name="listPayWayID">支付方式ID集合</param>
        public VMoneyByPeriod_Detail(DateTime dtmOperateStartDate, DateTime dtmOperateEndDate, DateTime? dtmPeriodStartDay, DateTime? dtmPeriodEndDay, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listPayWayID, List<int> listAuditStatus, List<int> listBuildingStatus)
        {
            this.InitializeComponent();
            // The window keeps the view model in _View so the export handler can read its list and
            // call its export later.
            this._View = new Views.VMMoneyByPeriod_Detail(dtmOperateStartDate, dtmOperateEndDate, dtmPeriodStartDay, dtmPeriodEndDay, listChargeSettingID, listBuildingID, listPayWayID, listAuditStatus, listBuildingStatus);
            this.DataContext = this._View;
            this.Activate();
        }

        /// <summary>
        /// 关闭
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 查看客户详细
        /// </summary>
        private void linkViewClientDetail(object sender, RoutedEventArgs e)
        {
            Hyperlink link = sender as Hyperlink;

            // Expects to be wired to a Hyperlink whose Tag text parses as an int, e.g. Tag "12"
            // opens client 12; any other text makes int.Parse throw.
            int intClientID = int.Parse(link.Tag.ToString());

            Client.CommonForm.VClientDetail form = new Client.CommonForm.VClientDetail(intClientID);
            // Show is modeless, so several detail windows can be open at once beside this one.
            form.Show();
        }

        /// <summary>
        /// 查看账单详细
        /// </summary>
        private void linkViewChargeDetail(object sender, RoutedEventArgs e)
        {
            Hyperlink link = sender as Hyperlink;
            int intBillID = int.Parse(link.Tag.ToString());
            CommonForm.VChargedDetail form = new VChargedDetail(intBillID);
            form.Show();
        }

        /// <summary>
        /// 导出Excel
        /// </summary>
        private void btnExportExcel_Click(object sender, RoutedEventArgs e)
        {
            // An empty list stops with a message, so ExportExcel is only reached when there is at
            // least one row.
            if (_View.listViewChargeHistory.Count == 0)
            {
                MessageBox.Show("没有数据需要导出", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            this._View.ExportExcel();
        }
    }
}
