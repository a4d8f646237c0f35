/*
 * Window for entering one client. It binds a VMAddClient built for the given building, and on 确认
 * it runs a chain of checks before saving through the view model. The checks run in order: a
 * 50-client limit when the registration status is neither corporate nor free, then an 11-digit
 * test on the SMS phone if one is given, then a test that the house code is unique within the
 * current apartment. Charge-setting rows are added, edited and removed through child dialogs and
 * the view model's listClientChargeSettingRelation. The OK button is enabled only while no binding
 * validation error is outstanding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Model;
using Client.ClientManage.Views;

namespace Client.ClientManage
{
	/// <summary>
	/// 添加客户
	/// </summary>
	public partial class VAddClient : Window
	{
		VMAddClient _View;
		/// <summary>
		/// Number of binding validation errors currently raised in the window; Validation_Error
		/// keeps this count and gates btnOK on it.
		/// </summary>
		int _intErrorCount = 0;
		/// <summary>
		/// Set on each successful save and never cleared, so after the window closes it tells
		/// whether at least one client was saved in it.
		/// </summary>
		public bool blnAdded = false;
		public VAddClient(int intBuildingID)
		{
			this.InitializeComponent();
			_View = new VMAddClient(intBuildingID);
			this.DataContext = _View;
			cbRelation.ItemsSource = _View.listFamilyRelation;
			this.Activate();
		}

		private void btnOK_Click(object sender, RoutedEventArgs e)
		{
			RegistStatus objRegistStatus = Gloabal.ApartmentServer.ApartmentInfo_IsRegisted();
			if (objRegistStatus.m_EnumRegistStatus != RegistStatus.EnumRegistStatus.CorporateVersion && objRegistStatus.m_EnumRegistStatus != RegistStatus.EnumRegistStatus.FreeVersion)
			{
				int intTotalCount = Gloabal.ApartmentServer.House_GetTotalCount();
				// Counts the stored total plus the client being added: with 50 stored, 51 > 50 and
				// the window closes without saving; with 49 stored, 50 passes.
				if (intTotalCount + 1 > 50)
				{
					System.Windows.Forms.MessageBox.Show(string.Format("您还未购买本软件，只能维护{0}个客户!", 50));
					this.Close();
					return;
				}
			}
			// An empty SMS phone is allowed, but a non-empty one must be exactly 11 digits, so a
			// 10-digit number or one with a dash fails and the window stays open.
			if (!string.IsNullOrEmpty(_View.Addedclient.strSMPhone))
			{
				System.Text.RegularExpressions.Regex reg1 = new System.Text.RegularExpressions.Regex(@"^\d{11}$");
				if (!reg1.IsMatch(_View.Addedclient.strSMPhone))
				{
					string strInfo = "短信号码：" + _View.Addedclient.strSMPhone + " 不是11位数字的手机号";
					MessageBox.Show(strInfo, "错误", MessageBoxButton.OK, MessageBoxImage.Error);
					return;
				}
			}
			// Uniqueness is checked against Gloabal.intApartmentInfoID; a duplicate code only
			// warns and leaves the entered data in place.
			if (Gloabal.ApartmentServer.House_IsExistHousecode(_View.AddedHouse.strHouseCode, Gloabal.intApartmentInfoID, null))
			{
				MessageBox.Show("此客户编号已存在", "错误", MessageBoxButton.OK, MessageBoxImage.Error);
			}
			else
			{
				_View.Save();
				blnAdded = true;
				if (MessageBox.Show("添加客户成功，还要继续添加吗", "提示", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
				{
					this.Close();
				}
				else
				{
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
			// Example: two invalid fields give a count of 2; fixing one leaves 1, and OK stays
			// disabled until the count is back at 0.
			btnOK.IsEnabled = _intErrorCount == 0 ? true : false;
		}

		private void DataGrid_RowEditEnding(object sender, DataGridRowEditEndingEventArgs e)
		{

		}

		private void linkAddSetting_Click(object sender, RoutedEventArgs e)
		{
			VAddSettingForClient v = new VAddSettingForClient();
			if (v.ShowDialog() == true)
			{
				_View.listClientChargeSettingRelation.Add(v._View.AddedClientChargeSettingRelation);
			}
		}

		private void btnDeleteSettingDetail_Click(object sender, RoutedEventArgs e)
		{
			Button btn = (Button)sender;
			// The button's Tag carries a row number, which RemoveRelation receives as is.
			int intRowNo = int.Parse(btn.Tag.ToString());
			_View.RemoveRelation(intRowNo);
		}

		private void btnEditSettingDetail_Click(object sender, RoutedEventArgs e)
		{
			Button btn = (Button)sender;
			int intClientChargeSettingRelationID = int.Parse(btn.Tag.ToString());
			// Single needs exactly one relation with this ID in the list and throws otherwise.
			var objEntityClientChargeSettingRelationExt = _View.listClientChargeSettingRelation.Single(c => c.EntityClientChargeSettingRelation.intClientChargeSettingRelationID == intClientChargeSettingRelationID);

			// The dialog gets a clone, so edits made there leave the list item untouched until the
			// dialog is confirmed.
			VEditSettingForClient v = new VEditSettingForClient(objEntityClientChargeSettingRelationExt.Clone());
			if (v.ShowDialog() == true)
			{
				EntityClientChargeSettingRelationExt objEdited = v._View.EditedClientChargeSettingRelation;
				// The edited object gets the original ID back, so later edit buttons, which look
				// rows up by ID, still find it.
				objEdited.EntityClientChargeSettingRelation.intClientChargeSettingRelationID = intClientChargeSettingRelationID;
				// The index is taken before removal so the edited relation goes back into the same
				// position and the row order is kept.
				int intIndex = _View.listClientChargeSettingRelation.IndexOf(objEntityClientChargeSettingRelationExt);
				_View.listClientChargeSettingRelation.Remove(objEntityClientChargeSettingRelationExt);
				_View.listClientChargeSettingRelation.Insert(intIndex, objEdited);
			}
		}
	}
}
