/*
 * Modal dialog for picking the date on which charging starts. OK closes it with a true result only
 * after a date is chosen; otherwise it shows a warning and stays open.
 */
using System.Windows;
using System.Windows.Controls;
using System.CodeDom.Compiler;

namespace Client.ClientFromChargeSetting
{
    /// <summary>
    /// 选择收费日期开始日期
    /// </summary>
    public partial class VSelectChargeStartDay : Window
    {
        public VSelectChargeStartDay()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (!dtpChargeStartDay.SelectedDate.HasValue)
            {
                MessageBox.Show("请选择时间","", MessageBoxButton.OK, MessageBoxImage.Hand); 
                return;
            }

            // Setting DialogResult closes a window opened with ShowDialog and hands true back to
            // the caller.
            DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
