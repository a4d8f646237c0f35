/*
 * Dialog with start and end date pickers preset to the given dates. OK closes it with a true
 * result, and Cancel closes it without one, so ShowDialog returns false.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Client.ChargeClient
{
    /// <summary>
    /// VSelectGenDate.xaml 的交互逻辑
    /// </summary>
    public partial class VSelectGenDate : Window
    {
        public VSelectGenDate(DateTime? dtmStartDate, DateTime? dtmEndDate)
        {
            InitializeComponent();

            // A null start or end date leaves that picker empty.
            dtpStartDate.SelectedDate = dtmStartDate;
            dtpEndDate.SelectedDate = dtmEndDate;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // On a window shown with ShowDialog, setting DialogResult also closes it.
            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
