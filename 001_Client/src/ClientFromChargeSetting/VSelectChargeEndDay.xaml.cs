/*
 * Modal dialog where the user picks either a charge end date or no end date, and the choice is
 * returned through a public nullable field once OK sets a true dialog result.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Client.ClientFromChargeSetting
{
    /// <summary>
    /// VSelectChargeEndDay.xaml 的交互逻辑  选择缴费截止时间
    /// </summary>
    public partial class VSelectChargeEndDay : Window
    {
        /// <summary>
        /// Null after OK means the no-end-date option was chosen; only btnOK_Click writes it.
        /// </summary>
        public DateTime? dtmChargeEndDay;
        public VSelectChargeEndDay()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if(!(rbEndDate_Have.IsChecked==true||rbEndDate_No.IsChecked==true))
            {
                MessageBox.Show("请选择结束时间类型","", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // Cleared first so a date from an earlier OK does not linger when no end date is
            // chosen.
            dtmChargeEndDay = null;
            if (rbEndDate_Have.IsChecked == true)
            {
                if (dtpChargeEndDay.SelectedDate == null)
                {
                    MessageBox.Show("请输入时间", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return;
                }
                dtmChargeEndDay = dtpChargeEndDay.SelectedDate.Value;
            }
            // Setting DialogResult closes the window and makes ShowDialog return true.
            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Closing without setting DialogResult makes ShowDialog return false.
            this.Close();
        }
    }
}
