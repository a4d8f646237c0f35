/*
 * Query screen for message counts by send date. The query link reloads the view model, and the
 * export runs only when ListMsgCount has rows.
 */
using System.Windows;
using System.Windows.Controls;

using Client.CurrentReport.Views;

namespace Client.CurrentReport
{
    /// <summary>
    /// VSMCountBySendDate.xaml 的交互逻辑
    /// </summary>
    public partial class VSMCountBySendDate : UserControl
    {
        private VMSMCountBySendDate _View;
        public VSMCountBySendDate()
        {
            InitializeComponent();
            _View = new VMSMCountBySendDate();
            this.DataContext = _View;
        }

        private void linkQuery_Click(object sender, RoutedEventArgs e)
        {
            _View.Refresh();
        }

        private void linkExportExcel_Click(object sender, RoutedEventArgs e)
        {
            // Both a null list and an empty list count as nothing to export, so a warning box is
            // shown instead.
            if (_View.ListMsgCount == null || _View.ListMsgCount.Count == 0)
            {
                MessageBox.Show("没有数据需要导出", string.Empty, MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            _View.ExportExcel();
        }
    }
}
