/*
 * A report control that lists message counts by sender through its view model. Querying refreshes
 * the view model, and exporting writes the list to Excel.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Client.CurrentReport.Views;

namespace Client.CurrentReport
{
    /// <summary>
    /// VSMCountBySender.xaml 的交互逻辑
    /// </summary>
    public partial class VSMCountBySender : UserControl
    {
        private VMSMCountBySender _View;
        public VSMCountBySender()
        {
            InitializeComponent();
            this._View = new VMSMCountBySender();
            this.DataContext = _View;
        }

        private void linkQuery_Click(object sender, RoutedEventArgs e)
        {
            _View.Refresh();
        }

        private void linkExportExcel_Click(object sender, RoutedEventArgs e)
        {
            // Export is refused when the list is still null before any query, or when the last
            // query returned nothing.
            if (_View.ListMsgCount == null || _View.ListMsgCount.Count == 0)
            {
                MessageBox.Show("没有数据需要导出", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            _View.ExportExcel();
        }
    }
}
