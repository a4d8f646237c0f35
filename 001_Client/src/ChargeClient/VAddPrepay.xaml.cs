/*
 * Dialog for adding a prepayment for one client, bound to a VMAddPrepay built from the client ID.
 * Counting validation errors keeps OK enabled only while no binding reports an error. OK also
 * needs a selected charge setting before it closes the dialog with true. The trial-compute button
 * opens VTryCompute for the same client and, on confirmation, copies its computed money into the
 * model's total. The caller reads the entered values through the public _View after ShowDialog.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Model;
using Client.ChargeClient.Views;
namespace Client.ChargeClient
{
    public partial class VAddPrepay : Window
    {
        /// <summary>
        /// Public so the caller can read what was entered once ShowDialog returns true.
        /// </summary>
        public VMAddPrepay _View;
        /// <summary>
        /// 为了验证是否通过
        /// </summary>
        int _intErrorCount = 0;
        public VAddPrepay(int intClientID)
        {
            InitializeComponent();
            _View = new VMAddPrepay(intClientID);
            this.DataContext = _View;
            this.Activate();

        }
        /// <summary>
        /// 验证失败
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Validation_Error(object sender, ValidationErrorEventArgs e)
        {
            // Each binding error raises Added once and Removed once, so the counter holds the open
            // errors: two bad fields give 2, fixing one gives 1, and OK stays disabled until it is
            // back to 0.
            if (e.Action == ValidationErrorEventAction.Added)
                _intErrorCount++;
            else if (e.Action == ValidationErrorEventAction.Removed)
                _intErrorCount--;
            btnOK.IsEnabled = _intErrorCount == 0 ? true : false;

        }
     
       
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            
            // Passing validation is not enough; without a selected charge setting the dialog stays
            // open.
            if (this._View.SelectedSetting == null)
            {
                MessageBox.Show("请选择收费项目", "错误", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Setting DialogResult closes a window shown with ShowDialog and makes that call
            // return true.
            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Closing without setting DialogResult makes ShowDialog return false, so the caller
            // adds nothing.
            this.Close();
        }

        private void btnTryCompute_Click(object sender, RoutedEventArgs e)
        {
            VTryCompute objTryComputeWindows = new VTryCompute(_View.intClientID);
            bool? isOk =objTryComputeWindows.ShowDialog();
            // Only an explicit OK copies the amount; false or null leaves the current total
            // unchanged.
            if (isOk == true)
            {
                _View.decTotalMoney = objTryComputeWindows._View.decMoney;
            }
        }
    }
}
