/*
 * User control listing autopay deduction results per client. Its view model is built with the grid
 * and bound as `DataContext`. The handlers call the view model's refresh, export and print, and
 * open a detail window for one client. Row buttons carry the client ID in their `Tag`.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Linq;
using System.Collections.Generic;
using Client.Utility;
using Client.CurrentReport.Views;

namespace Client.CurrentReport
{
    /// <summary>
    /// 按客户统计自动抵扣结果
    /// </summary>
    public partial class VAutopayDetail_ByClient : UserControl
    {
        private VMAutopayDetailByClient _View;
        public VAutopayDetail_ByClient()
        {
            InitializeComponent();
            _View = new VMAutopayDetailByClient(this.grvAutoPay);
            this.DataContext = _View;
        }

        private void linkQueryClick(object sender, RoutedEventArgs e)
        {
            // The busy state is set before the refresh so the UI shows it while the query runs.
            UiServices.SetBusyState();
            _View.Refresh();
        }

        private void linkExportExcel_Click(object sender, RoutedEventArgs e)
        {
            // Export is refused when no query has filled `tblBind` yet (null) or when the query
            // returned no rows.
            if (_View.tblBind == null || _View.tblBind.Rows.Count == 0)
            {
                MessageBox.Show("没有数据需要导出", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            _View.ExportExcel();
        }

        private void linkPrint_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            // `Tag` must hold integer text, otherwise `int.Parse` throws.
            int clientID = int.Parse(btn.Tag.ToString());

            _View.Print(clientID);
        }

        private void btnViewDetail_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            int intClientID = int.Parse(btn.Tag.ToString());
            // Collects the charge batch IDs of every history entry for this client; for example,
            // entries for client 7 with batches 3 and 5 give the list [3, 5], which the detail
            // window receives.
            List<int> listBatchID = _View.listViewChargedHistory.Where(c => c.intClientID == intClientID).Select(c => c.intChargeBatchID).ToList();
            VAutopayDetailForClient window = new VAutopayDetailForClient(listBatchID);
            window.ShowDialog();
        }
    }
}
