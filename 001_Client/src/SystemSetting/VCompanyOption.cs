/*
 * Edits company-level system settings through VMCompanyOption. The SMS password is copied by hand
 * between the password box and the view model, because PasswordBox.Password cannot be bound.
 */
using System.Windows;
using System.Windows.Controls;
using Client.SystemSetting.Views;
using Client.Utility;

namespace Client.SystemSetting
{
    /// <summary>
    /// VCompanyOption.xaml 的交互逻辑
    /// </summary>
    public partial class VCompanyOption : Window
    {
        public VMCompanyOption _View;
        public VCompanyOption()
        {
            InitializeComponent();
            _View = new VMCompanyOption();
            this.DataContext = _View;
            txtSMSPwd.Password =_View.EntitySystemVariable_SMSPwd.chvVarValue;       
            this.Activate();
        }
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            _View.EntitySystemVariable_SMSPwd.chvVarValue = txtSMSPwd.Password;
            _View.Save();      
            // Setting DialogResult closes a window shown with ShowDialog and reports success to
            // the caller.
            DialogResult = true;  
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void linkQueryAvailableCount_Click(object sender, RoutedEventArgs e)
        {
            // Queries with the password as typed, which may differ from the saved one, and with
            // the user name from the view model.
            tbAvailableCount.Text = Gloabal.ApartmentServer.SystemSetting_QueryBalance(_View.EntitySystemVariable_SMSUserName.chvVarValue, txtSMSPwd.Password);
        }

       

    }
}
