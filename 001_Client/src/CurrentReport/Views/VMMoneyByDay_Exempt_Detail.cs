/*
 * Loads the exemption detail rows for a date range and a set of filter lists once, in the
 * constructor, and keeps them with their totals for display and export. A row that carries an
 * outer client name shows that name in place of strClientName. The name is replaced before either
 * the totals or ExportExcel read the list. ExportExcel writes one spreadsheet row per exemption
 * through ExcelUtility.
 */
namespace Client.CurrentReport.Views
{
    using Client.Utility;
    using Model;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows;
    using System.Windows.Documents;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;

    internal class VMMoneyByDay_Exempt_Detail
    {
        public VMMoneyByDay_Exempt_Detail(int intApartmentInfoID, DateTime dtmStartDay, DateTime dtmEndDay, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listPayID, List<int> listAuditStatus)
        {
            // The last three arguments are always null here.
            listExempt = Gloabal.ApartmentServer.Report_GetExemptDetail(intApartmentInfoID, dtmStartDay, dtmEndDay, listChargeSettingID, listBuildingID, listPayID, listAuditStatus,null,null, null);
            foreach (ViewChargedHistory item in listExempt)
            {
                if (!string.IsNullOrEmpty(item.strOuterClientName))
                {
                    // This overwrites the name on the returned objects themselves, so both the
                    // display and the export see the outer name.
                    item.strClientName = item.strOuterClientName;
                }
            }
            // Clients are counted by distinct intClientID. For example, three exemptions for
            // clients 5, 5 and 8 give intTotalClientCount 2 and intTotalCount 3.
            intTotalClientCount = listExempt.Select(c => c.intClientID).Distinct().Count();
            intTotalCount = listExempt.Count();
            decTotalExemptMoney = listExempt.Sum(c=>c.decExemptMoney);
        }

        public void ExportExcel()
        {
            DataTable dt = new DataTable("已收费明细查询(按费用明细查询)");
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
                // The apostrophe keeps the client number, and the print serial number below, as
                // text in the spreadsheet.
                dr.SetField("客户编号", "'" + item.strHouseCode);                
                dr.SetField("姓名", item.strClientName);
                dr.SetField("费项名称", item.strChargeName);
                if (item.dtmStartDate != null)
                {
                    dr.SetField("开始时间", item.dtmStartDate.Value.ToString("yyyy-MM-dd"));
                }
                if (item.dtmEndDate != null)
                {
                    dr.SetField("结束时间", item.dtmEndDate.Value.ToString("yyyy-MM-dd"));
                }
                // G29 drops trailing zeros, so an exemption of 30.00 is written as "30".
                dr.SetField("优惠金额",item.decExemptMoney.ToString("G29"));
                dr.SetField("备注", item.strExemptMemo);
                dr.SetField("操作人", item.strOperateMan);
                dr.SetField("操作日期", item.dtmOperateDate.ToString("yyyy-MM-dd HH:mm:ss"));
                dr.SetField("打印流水号", "'" + item.strPrintSn);
                
                dt.Rows.Add(dr);
            }
            ExcelUtility excelUtility = new ExcelUtility(null, null, true);
            excelUtility.SetDataTable(dt, null);
        }

        /// <summary>
        /// 用于显示的减免费明细。
        /// </summary>
        public List<ViewChargedHistory> listExempt { get; set; }

        public int intTotalClientCount { get; set; }
        public int intTotalCount { get; set; }
        public decimal decTotalExemptMoney { get; set; }
    }
}
