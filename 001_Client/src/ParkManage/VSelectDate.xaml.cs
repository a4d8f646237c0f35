/*
 * Lets the user pick a date under a caller-supplied title; OK is accepted only when a date is
 * chosen.
 */
using System.Windows;
using System.Windows.Controls;

namespace Client.ParkManage
{
    /// <summary>
    /// VSelectDate.xaml 的交互逻辑
    /// </summary>
    public partial class VSelectDate : Window
    {
        public VSelectDate(string strTitle)
        {
            InitializeComponent();
            this.tbTitle.Text = strTitle;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (this.dtmSelectedDate.SelectedDate == null)
            {
                MessageBox.Show("请选择日期", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Setting DialogResult closes a window shown with ShowDialog and makes it return true;
            // Cancel's plain Close makes it return false.
            DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
