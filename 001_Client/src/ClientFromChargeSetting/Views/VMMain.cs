/*
 * Queries the apartment's client-to-setting relations for the chosen buildings and building
 * statuses, keeps tick state on the rows themselves, and applies batch edits to the ticked
 * relation ids. Every server change is followed by Refresh, which replaces the row list, so all
 * ticks are lost afterwards. The export writes the currently listed rows, ticked or not, into a
 * three-column table for the Excel utility.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Model;
using Client.Utility;

namespace Client.ClientFromChargeSetting.Views
{
    /// <summary>
    /// 客户收费设置: the charge relations of the apartment's clients (one row per relation), filtered by
    /// buildings and building status, with batch edits of the ticked rows.
    /// </summary>
    public class VMMain : ViewModelBase
    {
        public VMMain()
        {
            // Starts empty so ticking and export work before the first Refresh.
            listViewClientAndSetting = new List<ViewClientAndSetting>();
        }

        #region 属性

        public List<ViewClientAndSetting> listViewClientAndSetting { get; set; }

        #region 查询条件
        public List<int> SelectedBuildingIDs { get; set; }
        public List<int> SelectedBuldingStatusIDs { get; set; }
        #endregion

        /// <summary>
        /// IDs of the ticked relations
        /// </summary>
        private List<int> SelectedRelationIDs
        {
            // Recomputed on each read, in list order; the batch methods read it once per call.
            get { return listViewClientAndSetting.Where(c => c.blnIsSelected).Select(c => c.intClientAndSettingID).ToList(); }
        }

        #endregion

        #region 方法

        /// <summary>
        /// 查询
        /// </summary>
        public void Refresh()
        {
            // The null arguments leave the other server-side filters open; assigning a new list
            // discards every tick.
            listViewClientAndSetting = Gloabal.ApartmentServer.Client_GetViewClientAndSetting(Gloabal.intApartmentInfoID, null, null,
                SelectedBuildingIDs, null, null, null, null, SelectedBuldingStatusIDs);
            OnPropertyChanged("listViewClientAndSetting");
        }

        public void CheckAll(bool blnSelected)
        {
            // Ticks change on the row objects; no notification is raised here.
            listViewClientAndSetting.ForEach(c => c.blnIsSelected = blnSelected);
        }

        /// <summary>
        /// Ticks every row between the first and the last ticked row.
        /// </summary>
        public void SetContinuous()
        {
            // With fewer than two ticks there is no range to fill.
            if (listViewClientAndSetting.Count(c => c.blnIsSelected) < 2)
            {
                return;
            }
            // Example: ticks on rows 2 and 5 make intFirst 2 and intLast 5, so rows 3 and 4 get
            // ticked as well.
            int intFirst = listViewClientAndSetting.IndexOf(listViewClientAndSetting.First(c => c.blnIsSelected));
            int intLast = listViewClientAndSetting.IndexOf(listViewClientAndSetting.Last(c => c.blnIsSelected));
            for (int i = intFirst; i <= intLast; i++)
            {
                listViewClientAndSetting[i].blnIsSelected = true;
            }
        }

        public void UnSelected()
        {
            listViewClientAndSetting.ForEach(c => c.blnIsSelected = false);
        }

        /// <summary>
        /// 删除一条收费设置
        /// </summary>
        public void DeleteChargeRelation(int intClientChargeSettingRelationID)
        {
            Gloabal.ApartmentServer.ClientChargeSettingRelation_DeleteByID(Gloabal.LoginUser.strRealName, intClientChargeSettingRelationID);
            Refresh();
        }

        /// <summary>
        /// 批量删除勾选的收费设置
        /// </summary>
        public void BatchDelete()
        {
            // The id list is sent even when nothing is ticked.
            Gloabal.ApartmentServer.ClientChargeSettingRelation_DeleteByRelationIDs(Gloabal.LoginUser.strRealName, SelectedRelationIDs);
            Refresh();
        }

        public void BatchEditChargeStartDay(DateTime dtmChargeStartDay)
        {
            Gloabal.ApartmentServer.ClientChargeSettingRelation_BatchEditChargeStartDay(Gloabal.LoginUser.strRealName, SelectedRelationIDs, dtmChargeStartDay);
            Refresh();
        }

        /// <summary>
        /// null = 无截止时间
        /// </summary>
        public void BatchEditChargeEndDay(DateTime? dtmChargeEndDay)
        {
            Gloabal.ApartmentServer.ClientChargeSettingRelation_BatchEditChargeEndDay(Gloabal.LoginUser.strRealName, SelectedRelationIDs, dtmChargeEndDay);
            Refresh();
        }

        public void BatchEditChargeSettingDetail(int intNewChargeSettingDetailID)
        {
            Gloabal.ApartmentServer.ClientChargeSettingRelation_BatchEditChargeSettingDetailID(Gloabal.LoginUser.strRealName, SelectedRelationIDs, intNewChargeSettingDetailID);
            Refresh();
        }

        /// <summary>
        /// 导出Excel: the listed rows
        /// </summary>
        public void ExportExcel()
        {
            var dataTable = new DataTable("客户收费设置");
            dataTable.Columns.Add("客户编号");
            dataTable.Columns.Add("客户名称");
            dataTable.Columns.Add("开始时间");
            DataRow drTmp;
            foreach (var v in listViewClientAndSetting)
            {
                drTmp = dataTable.NewRow();
                // The leading apostrophe keeps the code as text, so a code like 007 keeps its zeros.
                drTmp[0] = "'" + v.strHouseCode;
                drTmp[1] = v.strClientName;
                // Only the date part goes to the sheet.
                drTmp[2] = v.dtmChargeStartDay.ToString("yyyy-MM-dd");
                dataTable.Rows.Add(drTmp);
            }
            var objExcel = new ExcelUtility();
            objExcel.SetDataTable(dataTable);
        }

        #endregion
    }
}
