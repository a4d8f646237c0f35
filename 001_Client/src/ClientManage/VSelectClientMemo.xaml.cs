/*
 * Code-behind for a dialog window, where OK sets DialogResult to true and Cancel closes it without
 * setting a result.
 */
using System.Windows;
using System.Windows.Controls;

namespace Client.ClientManage
{
    /// <summary>
    /// VSelectClientMemo.xaml 的交互逻辑
    /// </summary>
    public partial class VSelectClientMemo : Window
    {
        public VSelectClientMemo()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Closing without setting DialogResult makes ShowDialog report the dialog as
            // cancelled.
            this.Close();
        }

    }
}
