/*
 * Adds a login user through a dialog whose fields bind to a VMUserAdd view model. Binding
 * validation events keep a running error count that enables or disables OK. On OK, the handler
 * checks that the passwords match, that at least one apartment and one permission are selected,
 * and then calls Save, where 0 means success. The permission checkboxes keep the tree consistent:
 * checking a node selects all its ancestors, and every change is copied to all its descendants.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ServiceModel;
using Client.UserManage.Views;
namespace Client.UserManage
{
    /// <summary>
    /// VUserAdd.xaml 的交互逻辑
    /// </summary>
    public partial class VUserAdd : Window
    {
        VMUserAdd _View;
        /// <summary>
        /// Number of binding validation errors currently active: Added increments it and Removed
        /// decrements it, so it returns to zero once every error is cleared.
        /// </summary>
        private int _intErrorCount = 0;
        public bool blnAdded = false;
        public VUserAdd()
        {
            InitializeComponent();

            _View = new VMUserAdd();

            DataContext = _View;

            Activate();
        }

        private void Window_Activated(object sender, EventArgs e)
        {
        }

        private void Validation_Error(object sender, ValidationErrorEventArgs e)
        {
            if (e.Action == ValidationErrorEventAction.Added)
            {
                _intErrorCount++;
            }
            else if (e.Action == ValidationErrorEventAction.Removed)
            {
                _intErrorCount--;
            }
            // OK stays disabled while any validation error is active.
            btnOK.IsEnabled = (_intErrorCount == 0);
        }
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (txtPassword.Password != txtPasswordConfirm.Password)
            {
                MessageBox.Show("两次输入的密码不一致", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            if (_View.listApartmentInfo.Count(c => c.blnIsChecked == true) == 0)
            {
                MessageBox.Show("至少选择一个小区", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            if (_View.GetSelectedListAuthID().Count() == 0)
            {
                MessageBox.Show("至少选择一项权限", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // The password is read from the PasswordBox here, just before saving, rather than
            // coming through the view model.
            _View.AddUserInfo.strPwd = txtPassword.Password;
            // A return value of 0 means the user was saved; any other value is reported as a login
            // name that already exists.
            if (_View.Save() == 0)
            {
                blnAdded = true;
                if (MessageBox.Show("添加成功，你可以继续添加登录用户", "", MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
                {
                    // To add another user, only the names and passwords are cleared; the apartment
                    // and permission selections stay as they are for the next user.
                    _View.AddUserInfo.strLoginName = "";
                    _View.AddUserInfo.strRealName = "";
                    txtPassword.Password = "";
                    txtPasswordConfirm.Password = "";

                    txtLoginName.Focus();
                }
                else
                {
                    Close();
                }
            }
            else
            {
                MessageBox.Show("登录名已存在","", MessageBoxButton.OK, MessageBoxImage.Error);
            }

        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The checkbox Tag holds its permission node. Checking walks up ParentAuth and selects
        /// every ancestor, while unchecking leaves ancestors alone. In both cases the node's
        /// IsSelected value is then pushed down to all its descendants.
        /// </summary>
        private void chkChanged_Click(object sender, RoutedEventArgs e)
        {
            CheckBox chk = sender as CheckBox;

            EntityAuthExt curEntityAuthExt = (EntityAuthExt)(chk.Tag);

            EntityAuthExt objParentEntityAuthExt = curEntityAuthExt.ParentAuth;
            while (objParentEntityAuthExt != null && chk.IsChecked == true)
            {
                objParentEntityAuthExt.IsSelected = true;
                objParentEntityAuthExt = objParentEntityAuthExt.ParentAuth;
            }
             
            SetChildChecked(curEntityAuthExt);
            
 
            
        }
        /// <summary>
        /// Depth-first recursion that copies each node's IsSelected value to its children; it stops
        /// at nodes whose ChildAuths is null or empty.
        /// </summary>
        private void SetChildChecked(EntityAuthExt objEntityAuthExt)
        {
            if (objEntityAuthExt.ChildAuths == null || objEntityAuthExt.ChildAuths.Count == 0)
                return;

            foreach (EntityAuthExt  a in objEntityAuthExt.ChildAuths)
            {
                a.IsSelected = objEntityAuthExt.IsSelected;
                SetChildChecked(a);
            }

        }
    }
}
