/*
 * Dialog for changing the logged-in user's password: OK checks that both new entries match, then
 * calls Gloabal.ApartmentServer and closes with DialogResult true unless it returns -1.
 */
using System.Windows;
using System.Windows.Controls;

namespace Client.SystemSetting
{
    /// <summary>
    /// VChangePassword.xaml 的交互逻辑
    /// </summary>
    public partial class VChangePassword : Window
    {
        public VChangePassword()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // On a mismatch the server is never called.
            if (txtPassword.Password != txtPasswordConfirm.Password)
            {
                MessageBox.Show("两次输入的密码不一致", "", MessageBoxButton.OK, MessageBoxImage.Error);
                txtPassword.Focus();
            }
            else if (Gloabal.ApartmentServer.UserInfo_ChangePassword(Gloabal.LoginUser.intUserInfoID, txtOldPwd.Password, txtPasswordConfirm.Password) == -1)
            {
                // Only a -1 result is reported as a wrong old password; any other value counts as
                // success.
                MessageBox.Show("原密码不正确", "", MessageBoxButton.OK, MessageBoxImage.Error);
                txtPassword.Focus();
            }
            else
                this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Closing without setting DialogResult makes ShowDialog return false.
            this.Close();
        }
    }
}
