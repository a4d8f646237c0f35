/*
 * A password-gated window that reads and writes the record held in a dongle. It goes through the
 * VMUpGrade view model bound as DataContext. The window counts validation errors raised by its
 * bound fields and enables OK only while none are outstanding. Saving happens only after the
 * password hash matches and the length limits pass.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Client.SystemSetting.Views;
namespace Client.SystemSetting
{
    /// <summary>
    /// VUpGrade.xaml 的交互逻辑
    /// </summary>
    public partial class VUpGrade : Window
    {
        private Views.VMUpGrade _View;
        /// <summary>
        /// This count goes up on each Added validation event and down on each Removed one, so it
        /// stays equal to the number of bound fields currently in error.
        /// </summary>
        private int _intErrorCount = 0;
        public VUpGrade()
        {
            InitializeComponent();
            txtPwd.FontFamily = Gloabal.FontFamily;
            _View = new VMUpGrade();
            this.DataContext = _View;
            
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
            btnOK.IsEnabled = (_intErrorCount == 0) ? true : false;


        }
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // The MD5 hash of the typed password is compared with a fixed hash. A wrong password
            // shows an error and closes the window without saving.
            if (Common.GetMD5Hash(txtPwd.Password) != "11B1B6DA2E50BD82DC320F3B67D295FB")
            {
                MessageBox.Show("error");
                this.Close();
            }
            else if (_View.objEntityDogInfo.strComanyName?.Length > 29)
            {
                MessageBox.Show("单位名称不能超过29个字");
            }
            else if (_View.objEntityDogInfo.strMemo?.Length > 29)
            {
                MessageBox.Show("备注不能超过29个字");
            }
            else
            {
                // The write is refused (an exception with the reason) when no dongle takes it.
                try
                {
                    _View.Save();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return;
                }

                MessageBox.Show("success");
                this.Close();
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnRead_Click(object sender, RoutedEventArgs e)
        {
            _View.Read();
            // Year 1 is the default DateTime, so it is taken to mean that no record was read.
            if (_View.objEntityDogInfo.dtmBuyDate.Year == 1)
            {
                MessageBox.Show("no dog");
            }
        }
    }
}
