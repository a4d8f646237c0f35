/*
 * Dialog window for picking several clients. The view model in the public `_View` field holds the
 * client list and the selection operations. Each button and link handler passes its action to that
 * view model: query, select all, continuous selection and cancel selection. OK closes the dialog
 * with a true result only when at least one client is marked selected. Cancel just closes the
 * window.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;

using Client.Utility;
using Client.CommonForm.Views;

namespace Client.CommonForm
{
    /// <summary>
    /// 选择多个客户
    /// </summary>
    public partial class VSelectManyClients : Window
    {
        /// <summary>
        /// ViewModel
        /// </summary>
        public VMSelectManyClients _View;
        /// <summary>
        /// 构造函数
        /// </summary>
        public VSelectManyClients()
        {
            InitializeComponent();
            _View = new VMSelectManyClients();
            // The view model is assigned as `DataContext` so the XAML bindings resolve against the
            // same `_View` instance that the handlers use.
            this.DataContext = _View;
            Activate();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Counts the clients with `IsSelected` set; zero means nothing was chosen, so the
            // dialog stays open after the warning.
            if (_View.ListClient.Count(c => c.IsSelected) == 0)
            {
                MessageBox.Show("请选择客户", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            // Setting `DialogResult` on a window opened with `ShowDialog` closes it and makes
            // `ShowDialog` return true.
            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Closing without setting `DialogResult` makes `ShowDialog` return false.
            this.Close();
        }
        /// <summary>
        /// 查询
        /// </summary>
        private void btnQuery_Click(object sender, RoutedEventArgs e)
        {
            _View.RefreshClientList();
        }
        /// <summary>
        /// 选择全部客户
        /// </summary>
        private void chkSelAllClient_Click(object sender, RoutedEventArgs e)
        {
            CheckBox chk = (CheckBox)sender;
            // The cast to bool requires a two-state checkbox, since a null `IsChecked` would throw
            // here.
            _View.CheckAllClient((bool)chk.IsChecked);
        }
        /// <summary>
        /// 连续选择
        /// </summary>
        private void linkSelectCotinouse_Click(object sender, RoutedEventArgs e)
        {
            _View.SelectContinous();
        }
        /// <summary>
        /// 取消连续选择
        /// </summary>
        private void linkCancelSelect_Click(object sender, RoutedEventArgs e)
        {
            _View.CacelSelect();
        }
    }
}
