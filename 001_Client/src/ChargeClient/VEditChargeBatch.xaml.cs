/*
 * Dialog whose constructor enables the operator, operate-date and print-number inputs each only
 * when Gloabal.HaveAuth grants its own permission code; OK closes it with a true dialog result,
 * Cancel simply closes.
 */
using System.Windows;
using System.Windows.Controls;
using Client.ChargeClient;

namespace Client.ChargeClient
{
    /// <summary>
    /// Interaction logic for VEditChargeBatch.xaml
    /// </summary>
    public partial class VEditChargeBatch : Window
    {
        public VEditChargeBatch()
        {
            InitializeComponent();

            txtOperateMan.IsEnabled = Gloabal.HaveAuth(81);
            dtpOperateDate.IsEnabled = Gloabal.HaveAuth(82);
            txtPrintSn.IsEnabled = Gloabal.HaveAuth(83);
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
