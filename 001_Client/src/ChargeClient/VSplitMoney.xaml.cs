/*
 * Dialog that splits a total amount due into a paid part and a deferred part. The view model built
 * from the total holds both parts, and OK closes with a true result only when the split passes its
 * checks.
 */
using System.Windows;
using System.Windows.Controls;
using Client.ChargeClient.Views;

namespace Client.ChargeClient
{
    /// <summary>
    /// VSplitMoney.xaml 的交互逻辑
    /// </summary>
    public partial class VSplitMoney : Window
    {
        public VMSplitMoney _View;

        public VSplitMoney(decimal decTotalMoney)
        {
            this.InitializeComponent();

            _View = new VMSplitMoney(decTotalMoney);
            this.DataContext = _View;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // The sum is checked first, then the sign of each part, so a total of 100 split as 120
            // and -20 passes the sum check but is stopped by the charge-money check.
            if (_View.decChargeMoney + _View.decUnChargeMoney != _View.decTotalMoney)
            {
                MessageBox.Show("交费金额和缓交金额之和不等于应交金额", "", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else if (_View.decChargeMoney < 0)
            {
                MessageBox.Show("交费金额不能小于0", "", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else if (_View.decUnChargeMoney < 0)
            {
                MessageBox.Show("缓交金额不能小于0", "", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
                this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
