/*
 * Clears whatever kinds of the current compound's data are ticked in the bound view model. OK
 * refuses to go on with no kind ticked, asks once more because the clearing can't be undone, then
 * runs the view model's Clear and closes the window with true.
 */
using System.Windows;
using Client.SystemSetting.Views;
using Client.Utility;

namespace Client.SystemSetting
{
    /// <summary>
    /// 清空数据：clears the ticked kinds of the current compound's data after a confirmation.
    /// </summary>
    public partial class VClearData : Window
    {
        private VMClearData _View;

        public VClearData()
        {
            InitializeComponent();
            _View = new VMClearData();
            this.DataContext = _View;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (!_View.blnAnyChecked)
            {
                MessageBox.Show("请选择要清空的数据", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            if (MessageBox.Show("清空的数据不能恢复，确认要清空吗?", "确认", MessageBoxButton.OKCancel, MessageBoxImage.Exclamation) != MessageBoxResult.OK)
            {
                return;
            }
            // Clear makes one blocking server call per ticked kind, so the busy cursor goes up
            // first.
            UiServices.SetBusyState();
            _View.Clear();
            MessageBox.Show("清空完成", "", MessageBoxButton.OK, MessageBoxImage.Information);
            // Setting DialogResult also closes the window; this line is reached only after every
            // ticked kind has been cleared.
            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
