/*
 * Dialog for choosing a standard. OK closes with a true result only once a standard is selected;
 * Cancel closes without a result, so ShowDialog returns false.
 */
using System.Windows;
using System.Windows.Controls;
using Client.ClientFromChargeSetting.Views;

namespace Client.ClientFromChargeSetting
{
    /// <summary>
    /// 选择收费标准: the caller reads _View.SelectedChargeSettingDetail when ShowDialog returns true.
    /// </summary>
    public partial class VSelectChargeSettingDetail : Window
    {
        public VMSelectChargeSettingDetail _View;

        public VSelectChargeSettingDetail()
        {
            InitializeComponent();
            _View = new VMSelectChargeSettingDetail();
            this.DataContext = _View;
            this.Activate();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (_View.SelectedChargeSettingDetail == null)
            {
                MessageBox.Show("请选择收费标准", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // Setting DialogResult also closes the dialog.
            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
