/*
 * Prepayment detail report backed by VMPrepayDetail. The query link reloads the data, and export
 * writes it to Excel unless listPrepay is empty. Row hyperlinks open a client or charge detail
 * window for the integer ID held in the link's Tag.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Client.CommonForm;
using Client.CurrentReport.Views;
using Model;

namespace Client.CurrentReport
{
    /// <summary>
    /// 收费细表
    /// </summary>
    public partial class VPrepayDetail : UserControl
    {
        private VMPrepayDetail _View;

        public VPrepayDetail()
        {
            InitializeComponent();
            _View = new VMPrepayDetail();
            this.DataContext = _View;
        }

        private void linkViewClientDetail(object sender, RoutedEventArgs e)
        {
            var link = sender as Hyperlink;
            // The Tag must hold an integer as text; int.Parse throws on anything else.
            var p = int.Parse(link.Tag.ToString());
            var detail = new CommonForm.VClientDetail(p);
            detail.Show();
        }

        private void linkViewChargeDetail(object sender, RoutedEventArgs e)
        {
            var link = sender as Hyperlink;
            var p = int.Parse(link.Tag.ToString());
            var detail = new VChargedDetail(p);
            // Show is non-modal, so several detail windows can be open at once.
            detail.Show();
        }



    

        private void linkQuery_Click(object sender, RoutedEventArgs e)
        {
            _View.Refresh();
        }

     

      

        private void linkExportExcel_Click(object sender, RoutedEventArgs e)
        {
            // A null list and an empty list are both treated as having nothing to export.
            if (_View.listPrepay == null || _View.listPrepay.Count == 0)
            {
                MessageBox.Show("没有数据需要导出", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            _View.ExportExcel();
        }
    }
}
