/*
 * Window that binds to a view model built from a client ID, a year-month number and a
 * charge-setting ID. It closes on OK and opens a charge-detail window for the ID held in a clicked
 * hyperlink's Tag.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Client.CurrentReport.Views;
using RoutedEventHandler = System.Windows.RoutedEventHandler;
using Client.CommonForm;
using Model;
using System.Xml.Serialization;

namespace Client.CurrentReport
{
    /// <summary>
    /// VChargeSettingByMonth_Detail.xaml 的交互逻辑
    /// </summary>
    public partial class VChargeSettingByMonth_Detail : Window
    {
        VMChargeSettingByMonth_Detail _View;
        public VChargeSettingByMonth_Detail(
            int intClientID, int intYearMonth, int intChargeSettingID)
        {
            InitializeComponent();
          

            _View = new VMChargeSettingByMonth_Detail(
                intClientID, intYearMonth, intChargeSettingID);
            this.DataContext = _View;

            this.Activate();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void linkViewChargeDetail(object sender, RoutedEventArgs e)
        {
            Hyperlink linkView = sender as Hyperlink;

            // The Tag must hold the charge ID as integer text. A missing or non-numeric Tag makes
            // int.Parse throw.
            int intChargeID = int.Parse(linkView.Tag.ToString());

            VChargedDetail window = new VChargedDetail(intChargeID) ;

            // Show is modeless, so this window stays usable and each click opens another detail
            // window.
            window.Show();

           

        }


    }
}
