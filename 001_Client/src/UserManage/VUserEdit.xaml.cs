/*
 * Edit dialog for a user account, bound to a VMUserEdit loaded for the given user ID. The password
 * boxes are not bound, so the constructor copies the stored password into both, and OK copies the
 * typed one back only after its checks pass. OK stays disabled while validation errors are
 * present. Checking a permission box cascades the selection through the permission tree.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Client.UserManage.Views;

namespace Client.UserManage
{
    /// <summary>
    /// VUserEdit.xaml 的交互逻辑
    /// </summary>
    public partial class VUserEdit : Window
    {
        #region 变量定义
        private VMUserEdit _View = null;
        private int _intErrorCount = 0;
        #endregion 变量定义。

        #region 构造函数
        /// <summary>
        /// 初始化新界面
        /// </summary>
        /// <param name="intUserInfoID">选择的用户ID</param>
        public VUserEdit(int intUserInfoID)
        {
            InitializeComponent();

            _View = new VMUserEdit(intUserInfoID);
            this.DataContext = _View;
            //设置密码
            txtPassword.Password = _View.EditUserInfo.strPwd;
            txtPasswordConfirm.Password = _View.EditUserInfo.strPwd;
            this.Activate();
        }
        #endregion 构造函数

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
            // Checks run in this order and stop at the first failure: matching passwords, then at
            // least one checked community, then at least one selected permission.
            if (txtPassword.Password != txtPasswordConfirm.Password)
            {
                MessageBox.Show("两次输入的密码不一致", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            if (_View.listApartmentInfo.Count(c => c.blnIsChecked) == 0)
            {
                MessageBox.Show("至少选择一个小区", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            if (_View.GetSelectedListAuthID().Count() == 0)
            {
                MessageBox.Show("至少选择一项权限", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            // Copied only here, after every check has passed, so a failed check leaves the view
            // model's password unchanged.
            _View.EditUserInfo.strPwd = txtPassword.Password;
            // Save returns 0 on success. Any other value is reported as a duplicate login name,
            // and the window stays open for correction.
            if (_View.Save() == 0)
            {
                this.DialogResult = true;
            }
            else
            {
                MessageBox.Show("登录名已存在", "", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        #endregion 菜单事件

        #region 勾选权限
        /// <summary>
        /// 级联设置选中状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkChanged_Click(object sender, RoutedEventArgs e)
        {
            // The box's Tag carries the permission node it stands for. Checking selects every
            // ancestor up to the root, while unchecking leaves ancestors alone. For example,
            // checking a leaf selects its parent and grandparent, and its siblings keep their
            // state.
            CheckBox chk = sender as CheckBox;
            EntityAuthExt objEntityAuthExt = (EntityAuthExt)chk.Tag;

            EntityAuthExt currentEntityAuthExt = objEntityAuthExt.ParentAuth;
            //上级勾选
            while (currentEntityAuthExt != null && chk.IsChecked == true)
            {
                currentEntityAuthExt.IsSelected = true;
                currentEntityAuthExt = currentEntityAuthExt.ParentAuth;
            }
            //子级勾选
            SetChildChecked(objEntityAuthExt);
        }
        //设置子级的选中状态
        void SetChildChecked(EntityAuthExt objEntityAuthExt)
        {
            if (objEntityAuthExt.ChildAuths == null || objEntityAuthExt.ChildAuths.Count == 0)
                return;

            foreach (EntityAuthExt objItem in objEntityAuthExt.ChildAuths)
            {
                // Children copy the node's IsSelected, not the box state. Unchecking a node
                // therefore clears its whole subtree, and checking it selects the whole subtree.
                objItem.IsSelected = objEntityAuthExt.IsSelected;
                SetChildChecked(objItem);
            }
        }
        #endregion 勾选权限
    }
}
