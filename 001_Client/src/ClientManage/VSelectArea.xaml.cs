/*
 * Dialog that asks for an area value: OK parses the text box into m_decArea and closes with a true
 * dialog result, while text that is not a number keeps the dialog open with a warning.
 */
using System.Windows;
using System.Windows.Controls;

namespace Client.ClientManage
{
    /// <summary>
    /// VSelectArea.xaml 的交互逻辑
    /// </summary>
    public partial class VSelectArea : Window
    {
        public decimal m_decArea = 0;

        public VSelectArea(string strTitle)
        {
            InitializeComponent();
            tbTitle.Text = strTitle;
        }
       

      
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // On failure TryParse leaves m_decArea at zero.
            if (decimal.TryParse(txtArea.Text, out m_decArea) == false)
            {
                MessageBox.Show("面积请输入数值", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                
            }
            else
                this.DialogResult = true;
        }
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
