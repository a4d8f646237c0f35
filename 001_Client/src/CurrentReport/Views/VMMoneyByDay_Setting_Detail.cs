/*
 * Fetches the charge rows behind one by-day money report entry, computes their totals and can
 * export them to Excel. The constructor queries the server with the date range and filters,
 * narrows the rows by source, and substitutes outer client names. It then fills the count and sum
 * properties once, so later changes to the list do not update them. ExportExcel reads the same
 * filtered list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;
using Service;
using System.Data;
using Client.Utility;

namespace Client.CurrentReport.Views
{
    class VMMoneyByDay_Setting_Detail
    {

        public VMMoneyByDay_Setting_Detail(int intApartmentInfoID, DateTime dtmStartDate, DateTime dtmEndDate, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listPayWayID, ViewMoneyByDay.EnumSource enumSource, string strOperateMan, int? intClientID, List<int> listAuditStatus)
        {

            // The end bound is the last second of the end day: an end date at 14:00 becomes
            // 23:59:59 on that same day, so the whole final day is included.
            listViewChargeHistory = Gloabal.ApartmentServer.Report_GetChargedHistory(intApartmentInfoID, dtmStartDate.Date, dtmEndDate.Date.AddDays(1).AddSeconds(-1), null, listBuildingID, listChargeSettingID, strOperateMan, null, null,
                    intClientID, null, null, listPayWayID, ViewChargedHistory.OrderyWay.PrintSn, null, null, listAuditStatus,null,null,null);

            // Rows are split by charge name. 预交款 keeps names containing 预交, 欠费 keeps the rest, and
            // any other source leaves the list unfiltered.
            if (enumSource == ViewMoneyByDay.EnumSource.预交款)
            {
                listViewChargeHistory = listViewChargeHistory.Where(c => c.strChargeName.Contains("预交")).ToList();
            }
            else if (enumSource == ViewMoneyByDay.EnumSource.欠费)
            {
                listViewChargeHistory = listViewChargeHistory.Where(c => !c.strChargeName.Contains("预交")).ToList();
            }

            foreach (var vch in listViewChargeHistory)
            {
                // A non-empty outer client name replaces the client name, so both the bound list
                // and the export show it.
                if (!string.IsNullOrEmpty(vch.strOuterClientName))
                {
                    vch.strClientName = vch.strOuterClientName;
                }
            }

            intTotalCount = listViewChargeHistory.Count;
            // Counts distinct client ids, so one client with three charge rows counts once.
            intTotalClientCount = listViewChargeHistory.Select(c => c.intClientID).Distinct().Count();

            // Sums over the filtered list; an empty result gives 0 for every total.
            decTotalChargeMoney = listViewChargeHistory.Sum(c => c.decChargeMoney);
            decTotalExemptMoney = listViewChargeHistory.Sum(c => c.decExemptMoney);
            decTotalUseAccount = listViewChargeHistory.Sum(c => c.decUseAccount);
            decTotalLateFee = listViewChargeHistory.Sum(c => c.decLateFee);

        }

        public List<ViewChargedHistory> listViewChargeHistory { get; set; }

        public int intTotalCount { get; set; }

        public int intTotalClientCount { get; set; }

        public decimal decTotalChargeMoney { get; set; }

        public decimal decTotalExemptMoney { get; set; }

        public decimal decTotalUseAccount { get; set; }

        public decimal decTotalLateFee { get; set; }

        public void ExportExcel()
        {
            System.Data.DataTable dt = new System.Data.DataTable("客户收费明细");

            dt.Columns.Add("客户编号");
            dt.Columns.Add("姓名");
            dt.Columns.Add("费项名称");
            dt.Columns.Add("开始时间");
            dt.Columns.Add("结束时间");
            dt.Columns.Add("应收金额");
            dt.Columns.Add("实收金额");
            dt.Columns.Add("优惠金额");
            dt.Columns.Add("冲销金额");
            dt.Columns.Add("违约金");
            dt.Columns.Add("操作人");
            dt.Columns.Add("操作日期");
            dt.Columns.Add("打印流水号");

            foreach (var obj in listViewChargeHistory)
            {
                var dr = dt.NewRow();

                // The leading apostrophe marks the value as text for Excel, keeping leading zeros
                // and long digit strings intact.
                dr.SetField("客户编号", "'" + obj.strHouseCode);
                dr.SetField("姓名", obj.strClientName);
                dr.SetField("费项名称", obj.strChargeName);
                // Both dates are optional; a missing date leaves its cell empty.
                if (obj.dtmStartDate != null)
                    dr.SetField("开始时间", obj.dtmStartDate.Value.ToString("yyyy-MM-dd"));

                if (obj.dtmEndDate != null)
                    dr.SetField("结束时间", obj.dtmEndDate.Value.ToString("yyyy-MM-dd"));

                // G29 writes the decimal without trailing zeros, so 12.50 becomes 12.5.
                dr.SetField("应收金额", obj.decShouldMoney.ToString("G29"));
                dr.SetField("实收金额", obj.decChargeMoney.ToString("G29"));
                dr.SetField("优惠金额", obj.decExemptMoney.ToString("G29"));
                dr.SetField("冲销金额", obj.decUseAccount.ToString("G29"));
                dr.SetField("违约金", obj.decLateFee.ToString("G29"));
                dr.SetField("操作人", obj.strOperateMan);
                dr.SetField("操作日期", obj.dtmOperateDate.ToString("yyyy-MM-dd HH:mm:ss"));
                // The print serial number gets the same apostrophe prefix as the client code.
                dr.SetField("打印流水号", "'" + obj.strPrintSn);

                dt.Rows.Add(dr);
            }

            ExcelUtility eu = new ExcelUtility(null, null, true);

            eu.SetDataTable(dt, null);

        }

    }

}
