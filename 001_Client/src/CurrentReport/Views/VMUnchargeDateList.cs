using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Model;
using Client.Utility;

namespace Client.CurrentReport.Views
{
    /// <summary>
    /// 缴费日期提醒：the clients' charge settings whose first unpaid period (as the charge-item engine finds it, the
    /// same that the home page counts) starts in a range, narrowed by buildings, house statuses, house code and
    /// client name.
    /// </summary>
    class VMUnchargeDateList : ViewModelBase
    {
        /// <summary>
        /// 1 (from the home page's 已到缴费日期 link): start days up to today, listed at once; 2 (将到缴费日期): start
        /// days from tomorrow to today + the compound's uncharge prompt days, listed at once; null (the menu): no
        /// date bounds, and the list stays empty until the first query.
        /// </summary>
        public VMUnchargeDateList(int? intInitDataType)
        {
            SelectedBuildingIDs = new List<int>();
            listViewClientAndSetting = new List<ViewClientAndSetting>();
            if (intInitDataType == 1)
            {
                dtmMaxChargeStartDay = DateTime.Now.Date;
            }
            else if (intInitDataType == 2)
            {
                dtmMinChargeStartDay = DateTime.Now.Date.AddDays(1);
                dtmMaxChargeStartDay = DateTime.Now.Date.AddDays(Gloabal.ApartmentServer.TextValueConfig_GetUnchargePromptDays(Gloabal.intApartmentInfoID));
            }
            if (intInitDataType != null)
            {
                Refresh();
            }
        }

        /// <summary>
        /// 缴费开始日期范围 (whole days; null = no bound)
        /// </summary>
        public DateTime? dtmMinChargeStartDay { get; set; }
        public DateTime? dtmMaxChargeStartDay { get; set; }

        public List<int> SelectedBuildingIDs { get; set; }
        public List<int> SelectedBuldingStatusIDs { get; set; }
        public string strHouseCode { get; set; }
        public string strClientName { get; set; }

        public List<ViewClientAndSetting> listViewClientAndSetting { get; set; }

        public int intTotalCount
        {
            get { return listViewClientAndSetting == null ? 0 : listViewClientAndSetting.Count; }
        }

        public void Refresh()
        {
            List<ViewClientAndSetting> listRelation = Gloabal.ApartmentServer.Client_GetViewClientAndSetting(Gloabal.intApartmentInfoID, null,
                null, SelectedBuildingIDs, null, null, strHouseCode, strClientName, SelectedBuldingStatusIDs);
            listViewClientAndSetting = new List<ViewClientAndSetting>();
            if (listRelation.Count > 0)
            {
                // The periods owed by the end of the range (today without one), the earliest per charge setting.
                string strError;
                Dictionary<int, DateTime> dicFirstUnpaid = Gloabal.ApartmentServer.GenChargeItem_GetChargeItem(Gloabal.intApartmentInfoID,
                    listRelation.Select(c => c.intClientID).Distinct().ToList(), new DateTime(1900, 1, 1), dtmMaxChargeStartDay, null, false, out strError)
                    .Where(c => c.intClientChargeSettingRelationID.HasValue && c.dtmStartDate.HasValue)
                    .GroupBy(c => c.intClientChargeSettingRelationID.Value)
                    .ToDictionary(g => g.Key, g => g.Min(c => c.dtmStartDate.Value));
                foreach (ViewClientAndSetting objRelation in listRelation)
                {
                    DateTime dtmFirstUnpaid;
                    if (dicFirstUnpaid.TryGetValue(objRelation.intClientAndSettingID, out dtmFirstUnpaid)
                        && (dtmMinChargeStartDay == null || dtmFirstUnpaid >= dtmMinChargeStartDay.Value.Date))
                    {
                        objRelation.dtmChargeStartDay = dtmFirstUnpaid;
                        listViewClientAndSetting.Add(objRelation);
                    }
                }
            }
            OnPropertyChanged("listViewClientAndSetting");
            OnPropertyChanged("intTotalCount");
        }

        public void ExportExcel()
        {
            DataTable dt = new DataTable("缴费日期提醒");
            dt.Columns.Add("客户编号");
            dt.Columns.Add("姓名");
            dt.Columns.Add("缴费开始日期");
            foreach (ViewClientAndSetting objViewClientAndSetting in listViewClientAndSetting)
            {
                DataRow dr = dt.NewRow();
                // The leading apostrophe keeps the code as text in the spreadsheet.
                dr.SetField("客户编号", "'" + objViewClientAndSetting.strHouseCode);
                dr.SetField("姓名", objViewClientAndSetting.strClientName);
                dr.SetField("缴费开始日期", objViewClientAndSetting.dtmChargeStartDay.ToString("yyyy-MM-dd"));
                dt.Rows.Add(dr);
            }
            ExcelUtility objExcelUtility = new ExcelUtility(null, null, true);
            objExcelUtility.SetDataTable(dt, null);
        }
    }
}
