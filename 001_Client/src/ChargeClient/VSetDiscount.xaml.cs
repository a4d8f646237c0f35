/*
 * WPF dialog that accepts a discount entered as a decimal from 0 to 1 and closes with a true
 * result only when the text parses and is in range.
 */
using System.Windows;

namespace Client.ChargeClient
{
    /// <summary>
    /// VSetDiscount.xaml 的交互逻辑
    /// </summary>
    public partial class VSetDiscount : Window
    {
        public VSetDiscount()
        {
            InitializeComponent();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            decimal discount = 0;
            if (!decimal.TryParse(this.txtDiscount.Text, out discount))
            {
                MessageBox.Show("折扣必须是0~1的数值", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Both bounds are inclusive: 0 and 1 pass, while 1.5 or -0.1 show the error and keep
            // the dialog open.
            if (discount < 0 || discount > 1)
            {
                MessageBox.Show("折扣必须是0~1的数值", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Setting DialogResult on a dialog opened with ShowDialog closes it and makes
            // ShowDialog return true.
            this.DialogResult = true;
        }
    }
}
