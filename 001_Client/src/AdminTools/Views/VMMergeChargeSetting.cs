/*
 * Loads the apartment's charge settings from the server, wraps each one with a selection flag, and
 * sorts them into three display groups by intChargeType 1, 2 and 3. After loading, the first item
 * is selected. A source and destination pair, set through the notifying SourceChargeSetting and
 * DstChargeSetting properties, is merged on the server by MergeChargeSetting, which then reloads
 * everything. MergeChargeSettingDetail merges at the detail level instead, running three SQL
 * statements that repoint references and then delete the source detail.
 */
using System.Collections.Generic;
using System.Linq;
using Model;
using System.Collections.ObjectModel;
using Client.Autopay.Views;
namespace Client.AdminTools.Views
{
	class VMMergeChargeSetting:ViewModelBase
	{
		private EntityChargeSettingExt _SelectedChargeSetting;
		private List<EntityChargeSetting> _ListChargeSetting;
		private List<ChargeSettingGroup> _ListChargesettingGroup;
		private EntityChargeSettingExt _SourceChargeSetting;
		private EntityChargeSettingExt _DstChargeSetting;

		public VMMergeChargeSetting()
		{
			RefreshChargeSetting();
		}
		/// <summary>
		/// Each call rebuilds the whole list, so earlier wrappers and their IsSelected flags are
		/// discarded. Settings whose intChargeType is not 1, 2 or 3 end up in no group.
		/// </summary>
		internal void RefreshChargeSetting()
		{
			// 列出所有的收费项目
			ListChargeSetting = Gloabal.ApartmentServer.ChargeSetting_GetList(Gloabal.intApartmentInfoID);
			// Also stored in shared state, where VWelcome looks up charge names by ID.
			Gloabal.ListChargeSetting = ListChargeSetting;
			List<EntityChargeSettingExt> listChargeSettingExt = ListChargeSetting
				.Select(c => new EntityChargeSettingExt() { EntityChargeSetting = c, IsSelected = false })
				.ToList();

			ListChargesettingGroup = new List<ChargeSettingGroup>();
			ChargeSettingGroup group1 = new ChargeSettingGroup() { GroupName = "周期性收费项目" };

			group1.ListChargeSetting = new ObservableCollection<EntityChargeSettingExt>(
				listChargeSettingExt.Where(c => c.EntityChargeSetting.intChargeType == 1));
			ListChargesettingGroup.Add(group1);

			ChargeSettingGroup group2 = new ChargeSettingGroup() { GroupName = "临时性收费项目" };
			group2.ListChargeSetting = new ObservableCollection<EntityChargeSettingExt>(
				listChargeSettingExt.Where(c => c.EntityChargeSetting.intChargeType == 2));
			ListChargesettingGroup.Add(group2);

			ChargeSettingGroup group3 = new ChargeSettingGroup() { GroupName = "押金类收费项目" };
			group3.ListChargeSetting = new ObservableCollection<EntityChargeSettingExt>(
				listChargeSettingExt.Where(c => c.EntityChargeSetting.intChargeType == 3));
			ListChargesettingGroup.Add(group3);

			// The group list is replaced rather than changed in place, and its setter does not
			// notify, so the change is announced here by hand.
			OnPropertyChanged("ListChargesettingGroup");

			// Picks the first item in server order, which is not necessarily the first item of the
			// first group. With an empty list, the previous selection stays in place.
			if (listChargeSettingExt.Count > 0)
			{
				SelectedChargeSetting = listChargeSettingExt[0];
				SelectedChargeSetting.IsSelected = true;
			}
		}

		/// <param name="intSrcChargeSettingDetailID">源的intChargeSettingDetailID</param>
		/// <param name="intDstChargeSettingDetailID">目标的intChargeSettingDetailID</param>
		public void MergeChargeSettingDetail(int intSrcChargeSettingDetailID,
			int intDstChargeSettingDetailID)
		{
			// Order matters: relation rows and meters are moved to the destination before the
			// source detail is deleted, so neither table is left pointing at a removed ID. For
			// example, with source 7 and destination 3, every reference to 7 becomes 3, and then
			// detail 7 is deleted.
			string strSql = string.Format(
@"Update TblClientChargeSettingRelation Set intChargeSettingDetailID = {0} Where intChargeSettingDetailID = {1}",
intDstChargeSettingDetailID, intSrcChargeSettingDetailID);
			Gloabal.ApartmentServer.SystemSetting_ExeSql(strSql);

			strSql = string.Format(
@"Update TblMeter Set intChargeSettingDetailID = {0} Where intChargeSettingDetailID = {1}",
intDstChargeSettingDetailID, intSrcChargeSettingDetailID);
			Gloabal.ApartmentServer.SystemSetting_ExeSql(strSql);

			strSql = string.Format(
@" Delete TblChargeSettingDetail From TblChargeSettingDetail Where  intChargeSettingDetailID = {0} ",
			intSrcChargeSettingDetailID);
			Gloabal.ApartmentServer.SystemSetting_ExeSql(strSql);
		}

		public EntityChargeSettingExt SelectedChargeSetting
		{
			get { return _SelectedChargeSetting; }
			set { _SelectedChargeSetting = value; }
		}

		public List<EntityChargeSetting> ListChargeSetting
		{
			get { return _ListChargeSetting; }
			set { _ListChargeSetting = value; }
		}

		public List<ChargeSettingGroup> ListChargesettingGroup
		{
			get { return _ListChargesettingGroup; }
			set { _ListChargesettingGroup = value; }
		}

		public EntityChargeSettingExt SourceChargeSetting
		{
			get
			{
				return _SourceChargeSetting;
			}
			set
			{
				_SourceChargeSetting = value;
				OnPropertyChanged("SourceChargeSetting");
			}
		}

		public EntityChargeSettingExt DstChargeSetting
		{
			get
			{

				return _DstChargeSetting;
			}
			set
			{
				_DstChargeSetting = value;
				OnPropertyChanged("DstChargeSetting");
			}
		}

		public void MergeChargeSetting()
		{
			// SourceChargeSetting and DstChargeSetting must both be set first, because their IDs
			// are read without a null check. The refresh afterwards resets the selection to the
			// first item.
			Gloabal.ApartmentServer.ChargeSetting_MergeChargeSetting(
				_SourceChargeSetting.EntityChargeSetting.intChargeSettingID,
				_DstChargeSetting.EntityChargeSetting.intChargeSettingID);
			RefreshChargeSetting();
		}
	}
}
