/*
 * Dialog window for adding an apartment. It binds to a new VMApartmentAdd and keeps OK disabled
 * while any bound input reports a validation error. It closes with a true result only when the
 * view model's Insert returns no message.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Client.ApartmentManage.Views;

namespace Client.ApartmentManage
{
    /// <summary>
    /// VApartmentAdd.xaml 的交互逻辑
    /// </summary>
    public partial class VApartmentAdd : Window
    {
        private VMApartmentAdd _View = null;
        /// <summary>
        /// Running count of the validation errors currently raised; OK is enabled only while it is
        /// zero.
        /// </summary>
        private int _intErrorCount = 0;
        public VApartmentAdd()
        {
            InitializeComponent();

            _View = new VMApartmentAdd();
            this.DataContext = _View;

            this.Activate();
        }

        private void Window_Activated(object sender, EventArgs e)
        {
        }

        #region 数据校验
        private void Validation_Error(object sender, ValidationErrorEventArgs e)
        {
            if (e.Action == ValidationErrorEventAction.Added)
            {
                _intErrorCount += 1;
            }
            else if (e.Action == ValidationErrorEventAction.Removed)
            {
                _intErrorCount -= 1;
            }
            btnOK.IsEnabled = _intErrorCount == 0;
        }
        #endregion 数据校验

        #region 菜单事件
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Insert reports failure by returning a message; null or empty means the insert
            // succeeded and the dialog may close.
            string strMsg = _View.Insert();
            if (!string.IsNullOrEmpty(strMsg))
            {
                MessageBox.Show(strMsg);
                return;
            }

            // Setting DialogResult to true closes a window shown with ShowDialog and makes
            // ShowDialog return true to the caller.
            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        #endregion 菜单事件
    }
}
