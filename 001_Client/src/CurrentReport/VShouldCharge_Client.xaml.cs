/*
 * Code-behind for a WPF user control that shows a "should charge" report. The constructor fills
 * the house-code autocomplete box from the shared Gloabal.listHouseCode, builds the view model
 * around the gvShouldCharge grid and makes it the DataContext. Query and export clicks are passed
 * to that view model. Hyperlink clicks read a numeric id from the link's Tag and open a detail
 * window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Model;
using DAL;
using System.Windows.Threading;
using Service;
using Client.CurrentReport.Views;
using Client.CommonForm;

namespace Client.CurrentReport
{
    /// <summary>
    /// VShouldCharge.xaml 的交互逻辑
    /// </summary>
    public partial class VShouldCharge_Client : UserControl
    {
        private VMShouldCharge_Client _View;

        public VShouldCharge_Client()
        {
            InitializeComponent();
            // The same global list serves as both the dropdown items and the autocomplete source,
            // so both show the same house codes.
            txtHouseCode.ItemsSource = Gloabal.listHouseCode;
            txtHouseCode.AutoCompleteManager.DataProvider = new dragonz.actb.provider.SimpleStaticDataProvider(Gloabal.listHouseCode);
            txtHouseCode.AutoCompleteManager.AutoAppend = true;
            // The view model gets the grid itself. DataContext is set afterwards so the XAML
            // bindings resolve against this instance.
            _View = new VMShouldCharge_Client(gvShouldCharge);
            this.DataContext = _View;
        }

        /// <summary>
        /// 导出excel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkExportExcel_Click(object sender, RoutedEventArgs e)
        {
            // A null or empty result list stops here with a message, so ExportExcel only runs
            // after a query has returned at least one row.
            if (_View.listViewShouldCharge == null || _View.listViewShouldCharge.Count == 0)
            {
                MessageBox.Show("没有数据可以导出", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            _View.ExportExcel();
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkQuery_Click(object sender, RoutedEventArgs e)
        {
            this._View.Query();
        }

        /// <summary>
        /// 查看用户详情
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkViewClientDetail(object sender, RoutedEventArgs e)
        {
            Hyperlink link = sender as Hyperlink;
            // The Tag must hold an integer string, or int.Parse throws.
            int intClientInfoID = int.Parse(link.Tag.ToString());

            CommonForm.VClientDetail view = new CommonForm.VClientDetail(intClientInfoID);
            // Show opens the client detail window without blocking, unlike the modal ShowDialog
            // used for the charge detail below.
            view.Show();
        }

        /// <summary>
        /// 查看应收费详细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkViewShouldChargeDetail_Click(object sender, RoutedEventArgs e)
        {
            Hyperlink link = sender as Hyperlink;
            int intChargeRateItemID = int.Parse(link.Tag.ToString());

            // Dates and the selected charge settings come from the view model, as the client's row was summed over them.
            VChargeRate_ShouldCharge_Detail view = new VChargeRate_ShouldCharge_Detail(Gloabal.intApartmentInfoID,
                _View.dtmStartDate, _View.dtmEndDate, _View.dtmOperateEndDate, _View.SelectedSettingIDs, null, intChargeRateItemID, null);
            view.ShowDialog();
        }
    }
}
