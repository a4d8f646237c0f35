using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Model;
using Client.Utility;

namespace Client.CurrentReport.Views
{
    /// <summary>
    /// 抄表明细：the meter readings of a month range, narrowed by meter charge items, buildings and house code.
    /// </summary>
    class VMMeterDetail : ViewModelBase
    {
        public VMMeterDetail()
        {
            // Both months start as the current month; the list stays empty until the first query.
            dtmBeginDate = DateTime.Now;
            dtmEndDate = DateTime.Now;
            SelectedBuildingIDs = new List<int>();
            SelectedSettingIDs = new List<int>();
            listViewMeterQuery = new List<ViewMeterInput>();
        }

        /// <summary>
        /// 开始月份 (only its year and month count)
        /// </summary>
        public DateTime? dtmBeginDate { get; set; }

        /// <summary>
        /// 结束月份 (only its year and month count)
        /// </summary>
        public DateTime? dtmEndDate { get; set; }

        public List<int> SelectedBuildingIDs { get; set; }
        public List<int> SelectedSettingIDs { get; set; }
        public string strHouseCode { get; set; }

        public List<ViewMeterInput> listViewMeterQuery { get; set; }

        public int intTotalCount
        {
            get { return listViewMeterQuery == null ? 0 : listViewMeterQuery.Count; }
        }

        /// <summary>
        /// Both months must be set; .Value throws on null.
        /// </summary>
        public void Refresh()
        {
            listViewMeterQuery = Gloabal.ApartmentServer.Meter_GetMeterQueryList(Gloabal.intApartmentInfoID, EnumHelper.intYearMonth(dtmBeginDate.Value),
                EnumHelper.intYearMonth(dtmEndDate.Value), SelectedSettingIDs, SelectedBuildingIDs, strHouseCode);
            OnPropertyChanged("listViewMeterQuery");
            OnPropertyChanged("intTotalCount");
        }

        public void ExportExcel()
        {
            DataTable dataTable = new DataTable("抄表明细");
            dataTable.Columns.Add("客户编号");
            dataTable.Columns.Add("客户名称");
            dataTable.Columns.Add("收费项目");
            dataTable.Columns.Add("月份");
            dataTable.Columns.Add("起数");
            dataTable.Columns.Add("止数");
            dataTable.Columns.Add("倍率");
            dataTable.Columns.Add("损耗");
            dataTable.Columns.Add("用量");
            foreach (ViewMeterInput v in listViewMeterQuery)
            {
                DataRow drTmp = dataTable.NewRow();
                // The leading apostrophe keeps the code as text, so a code like 007 keeps its zeros.
                drTmp["客户编号"] = "'" + v.strHouseCode;
                drTmp["客户名称"] = v.strClientName;
                drTmp["收费项目"] = v.strChargeName;
                drTmp["月份"] = v.intYearMonth;
                drTmp["起数"] = v.decStartData;
                drTmp["止数"] = v.decEndData;
                drTmp["倍率"] = v.decTimes;
                drTmp["损耗"] = v.decWaste;
                drTmp["用量"] = v.decCount;
                dataTable.Rows.Add(drTmp);
            }
            ExcelUtility objExcel = new ExcelUtility(null, null, true);
            objExcel.SetDataTable(dataTable, null);
        }
    }
}
