/*
 * Code-behind for a WPF dialog that records a review for the record identified by the
 * constructor's ID. The constructor builds the view model, adds one menu item per entry in its
 * sentence list and binds the view model as DataContext. Clicking a menu item pastes that item's
 * text into the review text box. Bound controls report validation errors, which are counted to
 * enable or disable OK. OK requires a selected grade, then saves through the view model and closes
 * with a true result.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Model;
using Client.CustomerService.Views;

namespace Client.CustomerService
{
    /// <summary>
    /// VServiceReview.xaml 的交互逻辑
    /// </summary>
    public partial class VServiceReview : Window
    {
        private VMServiceReview _View;
        /// <summary>
        /// Count of validation errors still active on bound controls; OK is enabled only while it
        /// is zero.
        /// </summary>
        private int _intErrorCount = 0;
        public VServiceReview(int intCustomerServiceID)
        {
            this.InitializeComponent();
            _View = new VMServiceReview(intCustomerServiceID);
            // A null sentence list leaves the menu empty.
            if (_View.listSentence != null)
            {
                MenuItem objItem;
                foreach (EntityTextValueConfig objTextValueConfig in _View.listSentence)
                {
                    objItem = new MenuItem();
                    objItem.Header = objTextValueConfig.strText;
                    // All items share one handler, which takes the text to paste from the clicked
                    // item's Header.
                    objItem.Click += new RoutedEventHandler(menuSubItem_Click);
                    menuSentence.Items.Add(objItem);
                }
            }
            this.DataContext = _View;
            this.Activate();
        }

        private void menuSubItem_Click(object sender, RoutedEventArgs e)
        {
            MenuItem menuItem = sender as MenuItem;
            // The caret position is read before Text is reassigned below.
            int ep = txtReviewCotent.SelectionStart;
            string s = menuItem.Header.ToString();
            if (txtReviewCotent.SelectedText != string.Empty)
            {
                string strOld = txtReviewCotent.Text;
                string strLeft = strOld.Substring(0, txtReviewCotent.SelectionStart);
                // Selected text is replaced; e.g. "abcdef" with start 1 and length 2 gives left
                // "a", end index 3, right "def", so pasting "X" yields "aXdef".
                int intRemoveLength = txtReviewCotent.SelectionStart + txtReviewCotent.SelectionLength;
                string strRight = strOld.Substring(intRemoveLength, strOld.Length - intRemoveLength);
                txtReviewCotent.Text = strLeft + s + strRight;
            }
            else
            {
                // With no selection the text goes in at the caret: caret 2 in "abcd" with "X"
                // gives "abXcd".
                this.txtReviewCotent.Text = this.txtReviewCotent.Text.Insert(ep, s);
            }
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

            btnOK.IsEnabled = _intErrorCount == 0 ? true : false;
        }
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Without a grade an error box is shown and the dialog stays open.
            if (_View.SelectedReviewGrade == null)
            {
                MessageBox.Show("请选择客户满意度", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            _View.Save();
            // Setting DialogResult closes the window and returns true to the ShowDialog caller.
            this.DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Closing without setting DialogResult gives the ShowDialog caller false.
            this.Close();
        }
    }
}
