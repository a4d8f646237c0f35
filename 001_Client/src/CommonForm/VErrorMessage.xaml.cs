/*
 * Dialog showing an error text under a count of its non-empty lines; OK sets DialogResult true,
 * which ends a ShowDialog call.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Client.CommonForm
{
    /// <summary>
    /// Interaction logic for VErrorMessage.xaml
    /// </summary>
    public partial class VErrorMessage : Window
    {

        public VErrorMessage(string strError)
        {
            InitializeComponent();
            // Splitting on both CR and LF and dropping empties counts "a\r\nb\r\n" as 2, not 4.
            txtErrorCount.Text = strError.Split(new char[] { '\r', '\n' },
                StringSplitOptions.RemoveEmptyEntries).Count().ToString();
            txtErrorContent.Text = strError;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
