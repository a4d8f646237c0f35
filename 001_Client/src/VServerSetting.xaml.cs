/*
 * Dialog for editing the connection settings held in a VMServerSetting view model. The other
 * fields bind through DataContext, but the password is copied into and out of a PasswordBox by
 * hand because its Password property cannot be bound. OK sets the shared server proxy and endpoint
 * in Gloabal to null, copies the password back and saves the profile.
 */
using Model;
using Client.Utility;
using System.Windows;
using System.Windows.Controls;

namespace Client
{
    /// <summary>
    /// VServerSetting.xaml 的交互逻辑
    /// </summary>
    public partial class VServerSetting : Window
    {
        #region 构造函数
        Views.VMServerSetting _View;
        public VServerSetting()
        {
            InitializeComponent();

            _View = new Views.VMServerSetting();
            this.DataContext = _View;
            txtDbPwd.Password = _View.objClientProfile.strPwd;

        }
        #endregion

        #region OK Cancel
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            Gloabal.ApartmentServer = null;
            Gloabal.addressEndPoint = null;
            // This must come before Save; otherwise the stored password is still the one loaded
            // when the window opened, not the one typed.
            _View.objClientProfile.strPwd = txtDbPwd.Password;
            _View.Save();
            this.DialogResult = true;
        }
        #endregion

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

 

    }
}
