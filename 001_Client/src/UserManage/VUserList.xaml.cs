/*
 * User-list control bound to a VMUserList built from the given apartment ID. Its row links and
 * buttons open edit, add and batch-edit dialogs, and the list is refreshed after a confirmed edit
 * or add. Only when the logged-in user's ID is -1 does it fill a copy-rights menu with the other
 * users; choosing one sends that user's ID and the checked users' IDs to
 * UserInfo_CopyRightsFromUser.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Client.UserManage.Views;
using Model;

namespace Client.UserManage
{
	/// <summary>
	/// 用户列表
	/// </summary>
	public partial class VUserList : UserControl
	{
		private VMUserList _View;
		public VUserList(int? intApartmentInfoID)
		{
			InitializeComponent();
			_View = new VMUserList(intApartmentInfoID);
			this.DataContext = _View;

			// Each user except the one with ID -1 gets a menu item whose Tag holds that user's ID;
			// for any other login the menu is hidden.
			if (Gloabal.LoginUser.intUserInfoID == -1)
			{
				foreach (ViewUserInfo obj in _View.listUserInfo)
				{
					if (obj.intUserInfoID == -1)
					{
						continue;
					}
					MenuItem objSubMenu = new MenuItem();
					objSubMenu.Header = obj.strRealName;
					objSubMenu.Tag = obj.intUserInfoID;
					objSubMenu.Click += new RoutedEventHandler(objSubMenu_Click);
					menuCopyRightsFrom.Items.Add(objSubMenu);
				}
			}
			else
			{
				menuCopyRightsFrom.Visibility = Visibility.Hidden;
			}


		}

		void objSubMenu_Click(object sender, RoutedEventArgs e)
		{
			// At least one row must be checked before anything is sent to the server.
			if (_View.listUserInfo.Count(c => c.blnChecked) == 0)
			{
				MessageBox.Show("请勾选要设置的用户", "", MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}
			List<int> listUserInfoID = _View.listUserInfo.Where(c => c.blnChecked).Select(c => c.intUserInfoID).ToList();
			MenuItem objMenuItem = sender as MenuItem;
			int intToUserInfoID = int.Parse(objMenuItem.Tag.ToString());

			// The clicked user cannot be among the checked ones: with users 3 and 5 checked,
			// clicking user 5 is refused before any server call.
			if (listUserInfoID.Contains(intToUserInfoID))
			{
				MessageBox.Show("不能自己给自己复制权限", "", MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}
			Gloabal.ApartmentServer.UserInfo_CopyRightsFromUser(intToUserInfoID, listUserInfoID);

			MessageBox.Show("设置成功", "", MessageBoxButton.OK, MessageBoxImage.Information);
		}
		private void linkEdit_Click(object sender, RoutedEventArgs e)
		{
			Hyperlink link = sender as Hyperlink;
			int intUserInfoID = int.Parse(link.Tag.ToString());
			VUserEdit v = new VUserEdit(intUserInfoID);
			// The list is reloaded only when the edit dialog returns true.
			if (v.ShowDialog() == true)
			{
				_View.Refresh();
			}
		}

		private void linkDelete_Click(object sender, RoutedEventArgs e)
		{
			if (MessageBox.Show("确认要删除吗?", "", MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
			{
				Hyperlink link = sender as Hyperlink;
				int intUserInfoID = int.Parse(link.Tag.ToString());
				// The deletion runs only after the user confirms with OK; Cancel leaves the list
				// as it is.
				_View.DeleteUserInfo(intUserInfoID);
			}
		}

		private void btnAddUser_Click(object sender, RoutedEventArgs e)
		{
			VUserAdd v = new VUserAdd();
			v.ShowDialog();
			v.Activate();
			// VUserAdd's blnAdded, not the dialog result, decides whether the list is reloaded.
			if (v.blnAdded)
			{
				_View.Refresh();
			}
		}

		private void btnBatchEditUser_Click(object sender, RoutedEventArgs e)
		{
			List<int> listUserInfoID = _View.GetSelectedUserID();
			// The selected IDs come from the view model's GetSelectedUserID, and an empty
			// selection stops here with an error.
			if (listUserInfoID.Count == 0)
			{
				MessageBox.Show("请选择要修改的用户", "", MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}
			VUsreBatchEdit v = new VUsreBatchEdit(listUserInfoID);
			// The list is not refreshed after batch editing.
			v.ShowDialog();
		}

		private void chkSelAllUser_Click(object sender, RoutedEventArgs e)
		{
			CheckBox chk = sender as CheckBox;
			// The header checkbox's state is passed to CheckAll.
			_View.CheckAll(chk.IsChecked.Value);
		}
	}
}
