/*
 * Dialog window showing one client's account detail. It builds its view model from the client id
 * and binds to it. OK saves through the view model and reports a true dialog result, while Cancel
 * just closes the window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Interop;

using Model;
using Client.Utility;
using Client.CommonForm.Views;

namespace Client.CommonForm
{
    public partial class VClientAccountDetail : Window
    {


        public VClientAccountDetail(int intClientID)
        {
            InitializeComponent();
            _View = new VMClientAccountDetail(intClientID);
            this.DataContext = _View;
            this.Activate();
        }

        private VMClientAccountDetail _View;



        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            _View.Save();

            // Setting DialogResult closes a window opened with ShowDialog, and this happens only
            // after Save has returned.
            this.DialogResult = true;

        }





        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

    }

}
