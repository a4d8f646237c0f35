/*
 * Holds the inputs for moving buildings from one charge-setting detail to another, and sends them
 * to the server in a single call. The constructor fills in the start date. Callers set the old and
 * new detail IDs and the building list, then call Save.
 */
using System;
using System.Collections.Generic;
using Model;

namespace Client.AdminTools.Views
{
    /// <summary>
    /// 调整收费标准
    /// </summary>
    class VMAdjustSettingDetail : ViewModelBase
    {

        #region 构造函数
        public VMAdjustSettingDetail()
        {
            // Defaults the start date through EnumHelper.FirstDayOfMonth on the current time, so
            // an unchanged form applies the adjustment from the first day of this month.
            dtmStartDate = EnumHelper.FirstDayOfMonth(System.DateTime.Now);
        }
        #endregion 构造函数

        #region Server Method

        public void Save()
        {
            // Passes all four properties as they stand; SelectedBuildingIDs stays null unless a
            // caller assigns it.
            Gloabal.ApartmentServer.ClientChargeSettingRelation_AdjustChargeSettingDetai(intOldChargeSettingDetailID, intNewChargeSettingDetailID, dtmStartDate,SelectedBuildingIDs);
        }

        #endregion Server Method

        #region 字段
        private int _intOldChargeSettingDetailID;
        private int _intNewChargeSettingDetailID;
        private DateTime _dtmStartDate;
        private List<int> _lstSelectedBuildIngIDs;

     

        #endregion 字段

        #region 属性

        public int intOldChargeSettingDetailID
        {
            get { return _intOldChargeSettingDetailID; }
            set { _intOldChargeSettingDetailID = value; }
        }

        public int intNewChargeSettingDetailID
        {
            get { return _intNewChargeSettingDetailID; }
            set { _intNewChargeSettingDetailID = value; }
        }

        public DateTime dtmStartDate
        {
            get { return _dtmStartDate; }
            set { _dtmStartDate = value; }
        }

        public List<int> SelectedBuildingIDs
        {
            get { return _lstSelectedBuildIngIDs; }
            set { _lstSelectedBuildIngIDs = value; }
        }
        #endregion 属性
    }
}
