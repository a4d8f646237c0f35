/*
 * Shows the details of one audit code in a window bound to a VMMoneyByAuditCode_Detail built from
 * that code. From the window the user can close it, export the detail list to Excel, or open a
 * modal charge detail from a hyperlink.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Client.CurrentReport.Views;

namespace Client.CurrentReport
{
    public partial class VMoneyByAuditCode_Detail : Window
    {
        VMMoneyByAuditCode_Detail _View;
        public VMoneyByAuditCode_Detail(string strAuditCode)
        {
            InitializeComponent();
            _View = new VMMoneyByAuditCode_Detail(strAuditCode);
            this.DataContext = _View;

            this.Activate();
        }
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        private void btnExportExcel_Click(object sender, RoutedEventArgs e)
        {
            // Export runs only when the detail list has rows; a null or empty list shows an error
            // box and returns.
            if (_View.listViewAuditDetail == null || _View.listViewAuditDetail.Count == 0)
            {
                MessageBox.Show("没有需要导出的数据", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            _View.ExportExcel();
        }
        private void linkViewChargeDetail(object sender, RoutedEventArgs e)
        {
            Hyperlink link = sender as Hyperlink;
            // The hyperlink's Tag must hold the charge ID as integer text, or int.Parse throws.
            int intChargeID = int.Parse(link.Tag.ToString());
            CommonForm.VChargedDetail objVChargedDetail = new CommonForm.VChargedDetail(intChargeID);
            objVChargedDetail.ShowDialog();
        }
    }
}
