/*
 * Lets the user pick one client from a searchable list. The constructor binds a VMSelectOneClient
 * as the data context, and the query button refreshes its client list. Clicking a client link
 * finds that client by the ID in the link's Tag, stores it in SelectedClient and ends the dialog
 * with a true result.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Client.CommonForm.Views;
using Client.Utility;
using Model;
using System;

namespace Client.CommonForm
{
    /// <summary>
    /// Interaction logic for VSelectOneClient.xaml
    /// </summary>
    public partial class VSelectOneClient : Window
    {
        /// <summary>
        /// 使用者选择的客户，如果没有选择切窗口关闭，则这里是null。
        /// </summary>
        public Model.ViewClient SelectedClient;

        /// <summary>
        /// 这个界面使用的“视图”（MVVM）
        /// </summary>
        private Views.VMSelectOneClient _View;

        /// <summary>
        /// 显示“搜索客户”窗口，取得一个客户
        /// </summary>
        public VSelectOneClient()
        {
            this.InitializeComponent();
            _View = new Views.VMSelectOneClient();
            this.DataContext = _View;
            this.Activate();
        }

        #region IO

        private void linkSelClient_Click(object sender, RoutedEventArgs e)
        {
            Hyperlink hyperlink = sender as Hyperlink;
            // The link's Tag must hold an integer ID string, or int.Parse throws.
            int intClientID = int.Parse(hyperlink.Tag.ToString());
            // Single throws unless exactly one client in the current list has this ID.
            SelectedClient = _View.ListClient.Single(c => c.intClientID == intClientID);
            // Setting DialogResult closes a window opened with ShowDialog.
            DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void btnQuery_Click(object sender, RoutedEventArgs e)
        {
            UiServices.SetBusyState();
            _View.RefreshClientList();
        } 
        #endregion
    }
}
