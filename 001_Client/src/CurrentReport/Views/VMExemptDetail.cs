/*
 * Holds the filter state of an exemption-detail screen, queries the exempted lines on Refresh and
 * exports the loaded list to Excel. Callers set the dates, id lists, start-date bounds and memo,
 * then call Refresh. Refresh replaces the list, puts any outer client name in place of the client
 * name and recomputes the counts and total. It then raises change notices so that bound views
 * reload. ExportExcel reads whatever list the last Refresh left, which is empty before the first
 * one.
 */
namespace Client.CurrentReport.Views
{
    using Client.Utility;
    using Model;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    /// <summary>
    /// 减免明细：the exempted lines of an operate-date range, narrowed by charge items, buildings, pay ways,
    /// audit statuses, the lines' start dates and the exemption memo.
    /// </summary>
    internal class VMExemptDetail : ViewModelBase
    {
        /// <summary>
        /// SelectedPayIDs, SelectedAuditStatusIDs, the start-date bounds and the memo are left null
        /// here and are passed to the server as null until a caller sets them.
        /// </summary>
        public VMExemptDetail()
        {
            // The default range is the last month up to now; the list stays empty until the first query.
            dtmStartDay = DateTime.Now.AddMonths(-1);
            dtmEndDay = DateTime.Now;
            SelectedSettingIDs = new List<int>();
            SelectedBuildingIDs = new List<int>();
            listExempt = new List<ViewChargedHistory>();
        }

        public DateTime dtmStartDay { get; set; }
        public DateTime dtmEndDay { get; set; }
        public List<int> SelectedSettingIDs { get; set; }
        public List<int> SelectedBuildingIDs { get; set; }
        public List<int> SelectedPayIDs { get; set; }
        public List<int> SelectedAuditStatusIDs { get; set; }

        /// <summary>
        /// 费用开始日期范围
        /// </summary>
        public DateTime? dtmStartDateFrom { get; set; }
        /// <summary>
        /// Upper bound of the start-date range; either bound may stay null.
        /// </summary>
        public DateTime? dtmStartDateTo { get; set; }

        /// <summary>
        /// 减免备注
        /// </summary>
        public string strExemptMemo { get; set; }

        /// <summary>
        /// 用于显示的减免费明细。
        /// </summary>
        public List<ViewChargedHistory> listExempt { get; set; }

        /// <summary>
        /// These totals raise no notice when set; only Refresh announces them.
        /// </summary>
        public int intTotalClientCount { get; set; }
        public int intTotalCount { get; set; }
        public decimal decTotalExemptMoney { get; set; }

        public void Refresh()
        {
            // Every filter is read at call time, so changes to the properties take effect on the
            // next Refresh.
            listExempt = Gloabal.ApartmentServer.Report_GetExemptDetail(Gloabal.intApartmentInfoID, dtmStartDay, dtmEndDay, SelectedSettingIDs,
                SelectedBuildingIDs, SelectedPayIDs, SelectedAuditStatusIDs, dtmStartDateFrom, dtmStartDateTo, strExemptMemo);
            foreach (ViewChargedHistory item in listExempt)
            {
                // A non-empty outer client name overwrites strClientName on the item itself, so
                // the grid and the export show the same name.
                if (!string.IsNullOrEmpty(item.strOuterClientName))
                {
                    item.strClientName = item.strOuterClientName;
                }
            }
            // Clients are counted by distinct id: two lines for one client give a client count of
            // 1 and a line count of 2.
            intTotalClientCount = listExempt.Select(c => c.intClientID).Distinct().Count();
            intTotalCount = listExempt.Count;
            decTotalExemptMoney = listExempt.Sum(c => c.decExemptMoney);
            // The notices are raised only after every total is set, so each notified binding reads
            // values that belong to the new list.
            OnPropertyChanged("listExempt");
            OnPropertyChanged("intTotalClientCount");
            OnPropertyChanged("intTotalCount");
            OnPropertyChanged("decTotalExemptMoney");
        }

        public void ExportExcel()
        {
            DataTable dt = new DataTable("减免明细");
            dt.Columns.Add("客户编号");
            dt.Columns.Add("姓名");
            dt.Columns.Add("费项名称");
            dt.Columns.Add("开始时间");
            dt.Columns.Add("结束时间");
            dt.Columns.Add("优惠金额");
            dt.Columns.Add("备注");
            dt.Columns.Add("操作人");
            dt.Columns.Add("操作日期");
            dt.Columns.Add("打印流水号");

            foreach (ViewChargedHistory item in listExempt)
            {
                DataRow dr = dt.NewRow();
                dr.SetField("客户编号", "'" + item.strHouseCode);
                dr.SetField("姓名", item.strClientName);
                dr.SetField("费项名称", item.strChargeName);
                // Missing start or end dates leave their cells blank.
                if (item.dtmStartDate != null)
                {
                    dr.SetField("开始时间", item.dtmStartDate.Value.ToString("yyyy-MM-dd"));
                }
                if (item.dtmEndDate != null)
                {
                    dr.SetField("结束时间", item.dtmEndDate.Value.ToString("yyyy-MM-dd"));
                }
                // G29 writes the amount without trailing zeros, for example 20.00 as 20.
                dr.SetField("优惠金额", item.decExemptMoney.ToString("G29"));
                dr.SetField("备注", item.strExemptMemo);
                dr.SetField("操作人", item.strOperateMan);
                // dtmOperateDate is a plain DateTime here, so it is formatted without a null check
                // and keeps the time down to seconds.
                dr.SetField("操作日期", item.dtmOperateDate.ToString("yyyy-MM-dd HH:mm:ss"));
                dr.SetField("打印流水号", "'" + item.strPrintSn);
                dt.Rows.Add(dr);
            }
            ExcelUtility excelUtility = new ExcelUtility(null, null, true);
            excelUtility.SetDataTable(dt, null);
        }
    }
}
