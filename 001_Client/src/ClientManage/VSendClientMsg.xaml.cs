/*
 * Code-behind for a WPF window that sends a message to a list of clients given as id and name
 * pairs. The constructor passes the pairs to a VMSendClientMsg view model and binds it as
 * DataContext. The OK handler asks for confirmation, calls SendMsg, and closes the window only
 * when no error text comes back.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Client.ClientManage.Views;
using Client.Utility;


namespace Client.ClientManage
{
    /// <summary>
    /// VSendClientMsg.xaml 的交互逻辑
    /// </summary>
    public partial class VSendClientMsg : System.Windows.Window
    {
        private Client.ClientManage.Views.VMSendClientMsg _View;
        
        public VSendClientMsg(List<KeyValuePair<int, string>> listClientInput)
        {
            InitializeComponent();

            _View = new VMSendClientMsg(listClientInput);
            this.DataContext = _View;
        }
         
        private void btnOK_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (System.Windows.MessageBox.Show("确实要发送短信吗？", "", System.Windows.MessageBoxButton.OKCancel, System.Windows.MessageBoxImage.Question)
                    != System.Windows.MessageBoxResult.OK)
            {
                return;
            }

            string strResultMsg = _View.SendMsg();
            // SendMsg reports failure as non-empty text. On failure the window stays open behind
            // an error box so the user can retry. A null or empty result counts as success.
            if (!string.IsNullOrEmpty(strResultMsg))
            {
                MessageBox.Show(strResultMsg, "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            this.Close();
        }

        private void btnCancel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
