/*
 * Lets an admin refresh, edit and delete a house client's charge accounts through a
 * VMClientAccountEdit, which is the window's DataContext. Edit and delete each read a charge
 * setting ID, or null, from the clicked button, ask for confirmation, and then show the affected
 * row count that the view model returns. Delete first looks the account up in listClientAccount
 * and skips the server call when its intClientAccountID is 0.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Client.AdminTools.Views;

namespace Client.AdminTools
{
    /// <summary>
    /// 客户账户编辑界面
    /// </summary>
    public partial class VClientAccountEdit : Window
    {
        #region 变量声明
        private VMClientAccountEdit _View;          // 编辑客户账户的界面设定
        #endregion

        /// <summary>
        /// 构造
        /// </summary>
        public VClientAccountEdit()
        {
            InitializeComponent();

            _View = new VMClientAccountEdit();

            this.DataContext = _View;
            this.Activate();
        }

        #region 事件
        /// <summary>
        /// 刷新客户账户
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // RefreshClient reports success as an empty string, so a message is shown only when
            // the string is not empty.
            var strError = _View.RefreshClient();
            if (strError != string.Empty)
            {
                MessageBox.Show(strError);
            }
        }

        /// <summary>
        /// 关闭界面
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 更新指定账户
        /// </summary>
        private void linkEditAccount_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("确定要修改吗", "", MessageBoxButton.OKCancel, MessageBoxImage.Question) != MessageBoxResult.OK) { return; }
            var btnEdit = sender as Button;
            // Both buttons' Tag is the charge setting ID; a null Tag is the account with no charge setting.
            int? intChargeSettingID = null;
            if (btnEdit.Tag != null)
            {
                // int.Parse throws if the Tag text is not an integer.
                intChargeSettingID = int.Parse(btnEdit.Tag.ToString());
            }
            MessageBox.Show("影响条数:" + _View.EditClientAccount(intChargeSettingID));
        }

        /// <summary>
        /// 删除指定账户
        /// </summary>
        private void linkDeleteAccount_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("确定要删除吗", "", MessageBoxButton.OKCancel, MessageBoxImage.Question) != MessageBoxResult.OK) { return; }
            var btnDelete = sender as Button;
            int? intChargeSettingID = null;
            if (btnDelete.Tag != null)
            {
                intChargeSettingID = int.Parse(btnDelete.Tag.ToString());
            }

            // Single throws unless exactly one listed account has this ID. A null ID matches the
            // account whose ID is also null, because two nulls compare equal.
            if (_View.listClientAccount.Single(c => c.intChargeSettingID == intChargeSettingID).intClientAccountID ==
                0)
            {
                MessageBox.Show("此帐户无金额，不需要删除");
            }
            else
                MessageBox.Show("影响条数:" + _View.DeleteClientAccount(intChargeSettingID));
        }
        #endregion
    }
}
