/*
 * A dialog that only returns true once a month has been picked; the caller then reads that date.
 */
using System.Windows;
using System.Windows.Controls;

namespace Client.MeterInput
{
    /// <summary>
    /// 选择新的月份: the caller reads dtpMeterMonth.SelectedDate when ShowDialog returns true.
    /// </summary>
    public partial class VSelectNewMonth : Window
    {
        public VSelectNewMonth()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (!dtpMeterMonth.SelectedDate.HasValue)
            {
                MessageBox.Show("请选择月份", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // Setting DialogResult closes the window, and ShowDialog returns true.
            DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
