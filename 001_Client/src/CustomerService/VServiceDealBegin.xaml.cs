/*
 * Dialog for starting to handle a customer-service request. It binds a VMServiceDealBegin built
 * from the request ID, keeps OK disabled while bound fields report validation errors or while the
 * logged-in user may not edit the deal, and on OK saves the deal and closes with a true result.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Client.CustomerService.Views;
using Client.Utility;
using Model;
using Service;
namespace Client.CustomerService
{
    /// <summary>
    /// VServiceDealBegin.xaml 的交互逻辑
    /// </summary>
    public partial class VServiceDealBegin : Window
    {
        VMServiceDealBegin _View;
        /// <summary>
        /// Running count of the bound validation errors now shown; Added raises it and Removed
        /// lowers it.
        /// </summary>
        private int _intErrorCount = 0;
        public VServiceDealBegin(int intCustomerServiceID)
        {
            InitializeComponent();
            _View = new VMServiceDealBegin (intCustomerServiceID);
            this.DataContext = _View;
            if (!_View.IsEditDealEnable)
            {
                btnOK.IsEnabled = false;
            }

            this.Activate();
        }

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
            // The error count sets OK first and the edit check then overrides it, so validation
            // clearing never re-enables OK for a user without edit rights.
            btnOK.IsEnabled = (_intErrorCount == 0) ? true : false;
            if (!_View.IsEditDealEnable)
            {
                btnOK.IsEnabled = false;
            }
        }
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            _View.Save();
            // Setting DialogResult closes the window and makes ShowDialog return true to the
            // caller.
            DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
