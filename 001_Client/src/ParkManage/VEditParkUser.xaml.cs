/*
 * A dialog for editing the vehicles attached to one parking space, built around a VMEditParkUser
 * created from the space ID. The constructor feeds Gloabal.listHouseCode to the house-code box as
 * both its list and its auto-complete source, with auto-append on. Row buttons store a vehicle ID
 * in their Tag, and each handler parses it before calling the view model. Validation events keep a
 * running error count that enables or disables OK. OK closes the dialog with a true result only
 * when Save returns no error text.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Client.ParkManage.Views;
using Model;

namespace Client.ParkManage
{
    public partial class VEditParkUser : Window
    {
        private Views.VMEditParkUser _View;
        /// <summary>
        /// Net count of validation errors now shown on the form: each Added event adds one and each
        /// Removed event subtracts one.
        /// </summary>
        private int _intErrorCount = 0;
        public VEditParkUser(int intParkInfoID)
        {
            InitializeComponent();
            #region 初始化客户编号ComboBox
            txtHouseCode.ItemsSource = Gloabal.listHouseCode;
            txtHouseCode.AutoCompleteManager.DataProvider = new dragonz.actb.provider.SimpleStaticDataProvider(Gloabal.listHouseCode);
            txtHouseCode.AutoCompleteManager.AutoAppend = true;
            #endregion

            _View = new VMEditParkUser(intParkInfoID);
            DataContext = _View;
            this.Activate();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Save reports failure as a message string, and an empty or null string means success.
            string strErr = _View.Save();

            if (!string.IsNullOrEmpty(strErr))
            {
                MessageBox.Show(strErr, "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Setting DialogResult closes the modal window with a true result, so this line is
            // reached only after a successful save.
            DialogResult = true;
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

            // OK is enabled only when the count is back to zero, for example after two errors are
            // added and both are removed.
            btnOK.IsEnabled = _intErrorCount == 0;
        }

        private void btnSelParkUser_Click(object sender, RoutedEventArgs e)
        {
            popupClientList.IsOpen = !popupClientList.IsOpen;
        }

        private void btnSetCurrentUser_Click(object sender, RoutedEventArgs e)
        {
            var btn = sender as Button;
            // int.Parse throws if the Tag is missing or is not an integer, so every row button
            // must carry its park-user ID in Tag.
            var intParkUserID = int.Parse(btn.Tag.ToString());

            _View.SetCurrentLiving(intParkUserID);

        }

        private void bntDeleteUser_Click(object sender, RoutedEventArgs e)
        {
            var btn = sender as Button;
            var intParkUserID = int.Parse(btn.Tag.ToString());

            // Single throws unless exactly one listed vehicle has blnIsCurrentUser set, so the
            // view model must keep one current vehicle for this check to work.
            if (intParkUserID == _View.listParkUser.Single(c => c.blnIsCurrentUser).intParkUserID)
            {
                MessageBox.Show("当前正在使用的车辆不能删除", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // The delete is sent only when the user confirms with OK, and Cancel leaves the list
            // unchanged.
            if (MessageBox.Show("确认要删除此车辆吗?", "", MessageBoxButton.OKCancel, MessageBoxImage.Warning) != MessageBoxResult.OK)
            {
                return;
            }
            _View.DeleteUser(intParkUserID);
        }

        private void btnNewUser_Click(object sender, RoutedEventArgs e)
        {
            _View.NewUser();
        }

        private void btnViewUser_Click(object sender, RoutedEventArgs e)
        {
            var btn = sender as Button;
            var intParkUserID = int.Parse(btn.Tag.ToString());
            _View.SelectEditedUser(intParkUserID);

            // Reuses the toggle handler, which ignores its arguments, to flip the popup's open
            // state after a vehicle is picked.
            btnSelParkUser_Click(null, null);

        }
    }
}
