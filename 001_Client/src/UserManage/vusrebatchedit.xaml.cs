/*
 * Runs a WPF dialog that edits permissions for a batch of users, built on a view model created
 * from their IDs. Saving is refused unless at least one apartment is checked and at least one
 * permission is selected. Clicking a permission checkbox keeps the permission tree consistent:
 * checking selects every ancestor, and all descendants take the clicked node's selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Model;
using Client.UserManage.Views;

namespace Client.UserManage
{
	public partial class VUsreBatchEdit : Window
	{
		private VMUserBatchEdit _View;

        public VUsreBatchEdit(List<int> listUserInfoID)
        {
            this.InitializeComponent();

            _View = new VMUserBatchEdit(listUserInfoID);
            this.DataContext = _View;

            this.Activate();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Counts apartment items flagged checked; none means nothing to save.
            if (_View.listApartmentInfo.Count(c => c.blnIsChecked) == 0)
            {
                MessageBox.Show("至少选择一个小区", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            if (_View.GetSelectedListAuthID().Count() == 0)
            {
                MessageBox.Show("至少选择一项权限", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            
            _View.Save();
            DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void chkChanged_Click(object sender, RoutedEventArgs e)
        {
            // Expects the sender to be a CheckBox whose Tag holds the EntityAuthExt node it
            // displays.
            var chk = sender as CheckBox;
            var checkAuth = (EntityAuthExt)chk.Tag;
            var curAuth = checkAuth.ParentAuth;
            // Only checking walks upward, so a selected permission never sits under an unselected
            // parent; unchecking leaves ancestors as they are.
            while (curAuth != null && chk.IsChecked == true)
            {
                curAuth.IsSelected = true;
                curAuth = curAuth.ParentAuth;
            }
            // Descendants copy the clicked node's IsSelected whether it was checked or unchecked.
            SetChildChecked(checkAuth);
        }
        private void SetChildChecked(EntityAuthExt objEntityAuthExt)
        {
            // Recursion stops at nodes with a null or empty child list; each child is set before
            // its own subtree.
            if (objEntityAuthExt.ChildAuths == null || objEntityAuthExt.ChildAuths.Count == 0)
            {
                return;
            }
            else
            {
                foreach (var auth in objEntityAuthExt.ChildAuths)
                {
                    auth.IsSelected = objEntityAuthExt.IsSelected;
                    SetChildChecked(auth);
                }
            }
        }
	}
}
