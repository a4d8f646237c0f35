/*
 * Binds a WPF view for listing charges to a VMShouldCharge_Setting, fills the house code box and
 * its autocomplete from Gloabal.listHouseCode, and forwards the query and export links to the view
 * model while the row hyperlinks open client or charge detail windows.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Service;
using Model;
using DAL;
using Client.CurrentReport.Views;

namespace Client.CurrentReport
{
    /// <summary>
    /// Interaction logic for VShouldCharge_Setting.xaml
    /// </summary>
    public partial class VShouldCharge_Setting : UserControl
    {
        /// <summary>
        /// The one view model that the constructor sets as DataContext and every handler here uses.
        /// </summary>
        VMShouldCharge_Setting _View;

        public VShouldCharge_Setting()
        {
            InitializeComponent();

            txtHouseCode.ItemsSource = Gloabal.listHouseCode;
            txtHouseCode.AutoCompleteManager.DataProvider
                = new dragonz.actb.provider.SimpleStaticDataProvider(Gloabal.listHouseCode);
            txtHouseCode.AutoCompleteManager.AutoAppend = true;

            _View = new VMShouldCharge_Setting();
            this.DataContext = _View;            
        }

        private void linkViewClientDetail(object sender, RoutedEventArgs e)
        {
            Hyperlink link = sender as Hyperlink;
            // The hyperlink's Tag is expected to hold the client id as integer text, which
            // int.Parse turns into the id for the detail window.
            int clientId = int.Parse(link.Tag.ToString());

            var window = new CommonForm.VClientDetail(clientId);
            window.Show();
        }

        private void linkQuery_Click(object sender, RoutedEventArgs e)
        {
            _View.Query();
        }
        
        private void linkExportExcel_Click(object sender, RoutedEventArgs e)
        {
            // With a null or empty result list, a stop message is shown and ExportExcel is never
            // called.
            if (_View.listViewShouldCharge == null || _View.listViewShouldCharge.Count == 0)
            {
                MessageBox.Show("没有数据可以导出", "", MessageBoxButton.OK, MessageBoxImage.Stop);
                return; 
            }

            _View.ExportExcel();
        }

        private void linkViewChargeDetail(object sender, RoutedEventArgs e)
        {
            Hyperlink link = sender as Hyperlink;
            // The charge id is read the same way as the client id, from the Tag text.
            int chargeId = int.Parse(link.Tag.ToString());

            var window = new CommonForm.VChargedDetail(chargeId);
            window.Show();
        }

    }
}
