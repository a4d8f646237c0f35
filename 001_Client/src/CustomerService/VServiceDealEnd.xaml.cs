/*
 * Dialog for ending the handling of one customer service record, loaded by its ID into a view
 * model. Stock sentences from the view model become menu items that insert their text into the
 * content box at the caret or over the selection. Validation events keep a running error count
 * that switches the OK button. OK checks the status, close reason and content, then saves and
 * closes with a true dialog result.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using Client.CustomerService.Views;

namespace Client.CustomerService
{
    public partial class VServiceDealEnd : Window
    {
        VMServiceDealEnd _View = null;
        /// <summary>
        /// Goes up on each added and down on each removed validation error, so OK is enabled only
        /// while it is zero.
        /// </summary>
        int _intErrorCount = 0;

        public VServiceDealEnd(int intCustomerServiceID)
        {
            InitializeComponent();

            _View = new VMServiceDealEnd(intCustomerServiceID);
            this.DataContext = _View;

            // With a null sentence list the menu stays empty.
            if (_View.listSentence != null)
            {
                foreach (var sentence in _View.listSentence)
                {
                    MenuItem mi = new MenuItem();
                    mi.Header = sentence.strText;
                    // All items share one handler, which inserts the item's header text.
                    mi.Click += new RoutedEventHandler(menuSubItem_Click);
                    menuSentence.Items.Add(mi);
                }
            }

            this.Activate();
        }

        private void menuSubItem_Click(object sender, RoutedEventArgs e)
        {
            MenuItem mi = sender as MenuItem;

            // Taken before the Text is replaced, because assigning Text resets the selection.
            int intSelectionStart = txtDealContent.SelectionStart;

            string strText = mi.Header.ToString();

            // Example: text "abcdef" with 2 characters selected from index 2 gives left "ab" and
            // right "ef", so the result is "ab" + sentence + "ef".
            if(txtDealContent.SelectedText != string.Empty)
            {
                string strOldText = txtDealContent.Text;
                string strLeftText = strOldText.Substring(0, txtDealContent.SelectionStart);
                int intStartPoint = txtDealContent.SelectionStart + txtDealContent.SelectionLength;
                string strRightText = strOldText.Substring(intStartPoint, strOldText.Length - intStartPoint);

                txtDealContent.Text = strLeftText + strText + strRightText;   
            }
            else
            {
                txtDealContent.Text = txtDealContent.Text.Insert(intSelectionStart, strText);
            }
        }

        private void Validation_Error(object sender, ValidationErrorEventArgs e)
        {
            // A new error has been added to the control
            if (e.Action == ValidationErrorEventAction.Added)
                _intErrorCount++;
            // An error has been removed from the control
            else if (e.Action == ValidationErrorEventAction.Removed)
                _intErrorCount--;

            // Enable the OK button only if there are no
            // validation errors on the control
            this.btnOK.IsEnabled = _intErrorCount == 0 ? true : false;

            // When editing is not allowed, this overrides the error count and keeps OK off.
            if (!_View.IsEditDealEnable)
            {
                this.btnOK.IsEnabled = false;
            }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Only statuses 1 and 2 are accepted; any other value shows an error and leaves the
            // dialog open.
            if (_View.objEntityDealCustomerService.intDealStatus != 2 && _View.objEntityDealCustomerService.intDealStatus != 1)
            {
                MessageBox.Show("请选择处理状态", "", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                // Status 2 also needs a close reason; the return skips the content check and the
                // save.
                if (_View.objEntityDealCustomerService.intDealStatus == 2)
                {
                    if (string.IsNullOrEmpty(_View.objEntityDealCustomerService.strCloseReason))
                    {
                        MessageBox.Show("强行关闭时必须填写关闭原因", "", MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                }
                // Both accepted statuses need handling content before anything is saved.
                if (string.IsNullOrEmpty(_View.objEntityDealCustomerService.strDealContent))
                {
                    MessageBox.Show("请填写处理内容", "", MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else
                {
                    _View.Save();
                    // Setting DialogResult closes a dialog opened with ShowDialog and hands true
                    // back to the caller.
                    this.DialogResult = true;
                }
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Closes without setting DialogResult, so ShowDialog returns false to the caller.
            this.Close();
        }
    }
}
