/*
 * Window for reordering charge settings. Each move button forwards to the view model, which holds
 * the working order. OK saves through the view model and returns a true dialog result, and Cancel
 * closes without calling Save.
 */
using Client.ChargeSettingManage.Views;
using System.Windows;
using System.Windows.Controls;

namespace Client.ChargeSettingManage
{
    /// <summary>
    /// VChargeSettingSort.xaml 的交互逻辑
    /// </summary>
    public partial class VChargeSettingSort : Window
    {
        VMChargeSettingSort _View;
        public VChargeSettingSort()
        {
            InitializeComponent();
            _View = new VMChargeSettingSort();
            this.DataContext = _View;
            Activate();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            _View.Save();
            // This runs only after Save returns, so an exception from Save leaves the window open.
            // Setting DialogResult also closes the window.
            DialogResult = true;
        }

        private void btnMoveup_Click(object sender, RoutedEventArgs e)
        {
            _View.MoveUp();
        }

        private void btnMovedown_Click(object sender, RoutedEventArgs e)
        {
            _View.MoveDown();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnMoveTop_Click(object sender, RoutedEventArgs e)
        {
            _View.MoveTop();
        }

        private void btnMoveBottom_Click(object sender, RoutedEventArgs e)
        {
            _View.MoveBottom();
        }
    }
}
