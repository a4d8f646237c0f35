/*
 * Code-behind for a WPF dialog that adds entries to the park area passed to the constructor. The
 * house-code box gets Gloabal.listHouseCode both as its items and as its auto-complete source. OK
 * passes the owner radio state to the view model's Save, which returns an error text or an empty
 * one. After a successful save the user chooses between closing and resetting the form for another
 * entry. Validation errors are counted to enable OK.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Model;
using Client.ParkManage.Views;

namespace Client.ParkManage
{
    /// <summary>
    /// VAddParkUser.xaml 的交互逻辑
    /// </summary>
    public partial class VAddParkUser : Window
    {
        private VMAddParkUser _View;
        private int _intErrorCount = 0;
        /// <summary>
        /// Becomes true after any successful save and stays true through later failures, so callers
        /// can tell that something was added after the dialog closes.
        /// </summary>
        public bool blnAdded = false;

        public VAddParkUser(EntityParkArea objEntityParkArea)
        {
            this.InitializeComponent();
            txtHouseCode.ItemsSource = Gloabal.listHouseCode;
            txtHouseCode.AutoCompleteManager.DataProvider = new dragonz.actb.provider.SimpleStaticDataProvider(Gloabal.listHouseCode);
            txtHouseCode.AutoCompleteManager.AutoAppend = true;

            _View = new VMAddParkUser(objEntityParkArea);
            this.DataContext = _View;
            this.Activate();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            bool blnIsParkOwner_Yes;
            // IsChecked is a nullable bool, so unchecked and null both count as false.
            blnIsParkOwner_Yes = rb_blnIsParkOwner_Yes.IsChecked == true;
            string strError = _View.Save(blnIsParkOwner_Yes);
            if (!string.IsNullOrEmpty(strError))
                MessageBox.Show(strError, "错误", MessageBoxButton.OK, MessageBoxImage.Error);
            else
            {
                blnAdded = true;
                // No closes the dialog; Yes keeps it open for another entry.
                if (MessageBox.Show("添加车位成功，还要继续添加吗", "提示", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                {
                    this.Close();
                    return;
                }
                else
                {
                    // Reset reuses the same view model, and blnAdded stays true.
                    _View.Reset();
                }
            }
        }
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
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

            // The count goes up on Added and down on Removed.
            btnOK.IsEnabled = _intErrorCount == 0 ? true : false;
        }
    }
}
