/*
 * Lists exemption records from VMExemptDetail and opens detail windows from row hyperlinks. The
 * client link and the charge link each parse an integer ID from the hyperlink Tag and open a new
 * window for it without blocking. Query sets the busy state and then refreshes the view model.
 * Export is refused when listExempt is null or empty.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Client.CurrentReport.Views;
using Client.CommonForm;
using Client.Utility;

namespace Client.CurrentReport
{
    /// <summary>
    /// VExemptDetail.xaml 的交互逻辑
    /// </summary>
    public partial class VExemptDetail : UserControl
    {
        VMExemptDetail _View;
        public VExemptDetail()
        {
            InitializeComponent();
            this._View = new VMExemptDetail();
            this.DataContext = _View;
        }

        private void linkViewClientDetail(object sender, RoutedEventArgs e)
        {
            var hlk = sender as Hyperlink;
            // There is no DBNull check here, so every client link's Tag must hold integer text for
            // int.Parse to succeed.
            int intApartmentClientID = int.Parse(hlk.Tag.ToString());
            Client.CommonForm.VClientDetail winClientDetail = new Client.CommonForm.VClientDetail(intApartmentClientID);
            winClientDetail.Show();
        }

        private void linkViewChargeDetail(object sender, RoutedEventArgs e)
        {
            var hlk = sender as Hyperlink;
            // The Tag here carries a charge ID, not a client ID, and is passed to VChargedDetail.
            int intChargeID = int.Parse(hlk.Tag.ToString());
            VChargedDetail winChargedDetail = new VChargedDetail(intChargeID);
            winChargedDetail.Show();
        }

        private void linkQuery_Click(object sender, RoutedEventArgs e)
        {
            // The busy state is set before Refresh so it covers the whole query.
            UiServices.SetBusyState();
            _View.Refresh();
        }

        private void linkExportExcel_Click(object sender, RoutedEventArgs e)
        {
            // A null or empty list shows the message and returns before ExportExcel is called.
            if (_View.listExempt == null || _View.listExempt.Count == 0)
            {
                MessageBox.Show("没有数据需要导出", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            _View.ExportExcel();
        }
    }
}
