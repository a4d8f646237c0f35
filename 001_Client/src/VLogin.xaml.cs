/*
 * Login window: it checks the registration status with the server, then validates the entered
 * credentials through VMLogin. On success it stores the user globally and opens VIndex. A running
 * count of validation errors keeps the login button disabled while any bound input is invalid.
 */
using System;
using Client.Views;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using Client.Utility;
using Model;

namespace Client
{
    /// <summary>
    /// VLogin.xaml 的交互逻辑
    /// </summary>
    public partial class VLogin : System.Windows.Window
    {
        private Client.Views.VMLogin _View;
        private int _intErrorCount = 0;
        public VLogin()
        {
            InitializeComponent();
            _View = new Client.Views.VMLogin();

            txtPwd.FontFamily = Gloabal.FontFamily;
            tbPrompt.Visibility = Visibility.Visible;
            this.DataContext = _View;
            txtLoginName.Focus();
        }

        /// <summary>
        /// Added and Removed events are counted, so the button re-enables only after every reported
        /// error is gone; two errors added and one removed leaves the count at 1.
        /// </summary>
        void Validation_Error(object sender, ValidationErrorEventArgs e)
        {
            if (e.Action == ValidationErrorEventAction.Added)
            {
                _intErrorCount++;
            }
            else if (e.Action == ValidationErrorEventAction.Removed)
            {
                _intErrorCount--;
            }
            this.btnLogin.IsEnabled = (_intErrorCount == 0);
        }

        private void btnLogin_Click(object sender, RoutedEventArgs e)
        {
            RegistStatus rs = Gloabal.ApartmentServer.ApartmentInfo_IsRegisted();
            // Any of these registration statuses shows the server's message and closes the window
            // without attempting a login.
            if (rs.m_EnumRegistStatus == RegistStatus.EnumRegistStatus.局域网广播IP丢失 ||
                rs.m_EnumRegistStatus == RegistStatus.EnumRegistStatus.局域网IP丢失 ||
                rs.m_EnumRegistStatus == RegistStatus.EnumRegistStatus.外部连接IP丢失 ||
                rs.m_EnumRegistStatus == RegistStatus.EnumRegistStatus.注册阶段因网络原因导入注册正式码 ||
                rs.m_EnumRegistStatus == RegistStatus.EnumRegistStatus.验证注册外部连接IP发现多台宿舍 ||
                rs.m_EnumRegistStatus == RegistStatus.EnumRegistStatus.无效注册码 ||
                rs.m_EnumRegistStatus == RegistStatus.EnumRegistStatus.无法连接到注册服务器进行注册码校验)

            {
                System.Windows.MessageBox.Show(rs.strErrorMessage);
                Close();
                return;
            }
            else if (rs.m_EnumRegistStatus == RegistStatus.EnumRegistStatus.外部系统连接提前到期)
            {
                // Early expiry only shows a warning; the login continues below.
                System.Windows.MessageBox.Show(rs.strErrorMessage);
              
            }

            UiServices.SetBusyState();
            // The password is copied from txtPwd into InputUser here rather than through binding,
            // and it must be set before ValidateUser runs.
            _View.InputUser.strPwd = txtPwd.Password;
            Model.EntityUserInfo user = _View.ValidateUser();
            if (user == null)
            {
                System.Windows.MessageBox.Show( "用户名或密码不正确","错误", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
            }
            else
            {
                Gloabal.LoginUser = user;
                // ListAuthedID is reset to null for the newly logged-in user before the main
                // window opens.
                Gloabal.ListAuthedID = null;
                VIndex vIndex = new VIndex();
                vIndex.Show();
                this.Close();
            }
        }

        private void btnServerSetting_Click(object sender, RoutedEventArgs e)
        {
            VServerSetting v = new VServerSetting();
            // ShowDialog blocks until the server settings window is closed.
            v.ShowDialog();
        }
    }
}
