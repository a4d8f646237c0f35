using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Client.ChargeClient.Views;

namespace Client.ChargeClient
{
    /// <summary>
    /// VComputeLatefee.xaml 的交互逻辑
    /// </summary>
    public partial class VComputeLatefee : Window
    {
        public VMComputeLatefee _View;

        public VComputeLatefee(List<ViewChargeItemExt> listViewChargeItem)
        {
            this.InitializeComponent();

            _View = new VMComputeLatefee(listViewChargeItem);
            this.DataContext = _View;

            this.Activate();
        }

        private void btnClearLateFee_Click(object sender, RoutedEventArgs e)
        {
            // Clears the late fees held in _View. Nothing is kept unless the user then presses OK.
            if (_View.listLateFee == null)
            {
                return;
            }
            _View.ClearLateeFee();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Closes the dialog with a true result, and the caller takes the recomputed fees from
            // _View, so a setting must have been chosen.
            if (_View.SelectedSetting == null)
            {
                MessageBox.Show("请选择收费项目", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
