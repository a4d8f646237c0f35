/*
 * Loads the account-use lines for a date range and set of filters from the server once, in the
 * constructor. It keeps their line count, distinct client count and used total for the detail
 * window to show. ExportExcel turns the same list into a sheet with one text row per line,
 * including the balance before and after each use, and passes it to ExcelUtility. Nothing reloads
 * the list after construction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Client.Utility;
using Model;

namespace Client.CurrentReport.Views
{
    /// <summary>
    /// 报表统计->账户抵扣明细 (drill-down of the cash-by-day and by-month reports)
    /// </summary>
    internal class VMMoneyByDay_UseAccount_Detail
    {
        /// <summary>
        /// Account-use rows for the chosen period and filters, loaded once in the constructor and not
        /// refreshed; the apartment is always Gloabal.intApartmentInfoID.
        /// </summary>
        public VMMoneyByDay_UseAccount_Detail(DateTime dtmStartDay, DateTime dtmEndDay, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listPayID, List<int> listAuditStatus)
        {
            // The caller's lists are passed through unchanged and the query runs only once, so
            // later edits to those lists do not change the loaded rows.
            listUseAccount = Gloabal.ApartmentServer.Report_GetUseAccountDetail(Gloabal.intApartmentInfoID, dtmStartDay, dtmEndDay, null, null,
                listChargeSettingID, listBuildingID, null, listPayID, listAuditStatus);
            intTotalCount = listUseAccount.Count;
            // Clients are counted by distinct id: three lines for two clients give a client count
            // of 2 and a line count of 3.
            intTotalClientCount = listUseAccount.Select(c => c.intClientID).Distinct().Count();
            // The used total is the plain sum of decUseAccount; an empty list gives 0.
            decTotalUseAccount = listUseAccount.Sum(c => c.decUseAccount);
        }

        /// <summary>
        /// The public setters let a caller replace the list, but the three totals are stored values
        /// and are not recomputed.
        /// </summary>
        public List<ViewChargedHistory> listUseAccount { get; set; }
        public int intTotalCount { get; set; }
        public int intTotalClientCount { get; set; }
        public decimal decTotalUseAccount { get; set; }

        /// 导出excel
        /// <summary>
        /// 导出excel
        /// </summary>
        public void ExportExcel()
        {
            DataTable tblUseAccount = new DataTable("账户抵扣明细");
            tblUseAccount.Columns.Add("客户编号");
            tblUseAccount.Columns.Add("姓名");
            tblUseAccount.Columns.Add("费项名称");
            tblUseAccount.Columns.Add("开始时间");
            tblUseAccount.Columns.Add("结束时间");
            tblUseAccount.Columns.Add("冲销金额");
            tblUseAccount.Columns.Add("冲销前金额");
            tblUseAccount.Columns.Add("冲销后金额");
            tblUseAccount.Columns.Add("操作人");
            tblUseAccount.Columns.Add("操作日期");
            tblUseAccount.Columns.Add("打印流水号");
            foreach (ViewChargedHistory objViewChargedHistory in listUseAccount)
            {
                DataRow objDataRow = tblUseAccount.NewRow();
                // The apostrophe prefix makes the sheet keep the code as text, so leading zeros
                // survive.
                objDataRow.SetField("客户编号", "'" + objViewChargedHistory.strHouseCode);
                objDataRow.SetField("姓名", objViewChargedHistory.strClientName);
                objDataRow.SetField("费项名称", objViewChargedHistory.strChargeName);
                // A missing start or end date leaves its cell blank.
                if (objViewChargedHistory.dtmStartDate.HasValue)
                {
                    objDataRow.SetField("开始时间", objViewChargedHistory.dtmStartDate.Value.ToString("yyyy-MM-dd"));
                }
                if (objViewChargedHistory.dtmEndDate.HasValue)
                {
                    objDataRow.SetField("结束时间", objViewChargedHistory.dtmEndDate.Value.ToString("yyyy-MM-dd"));
                }
                // G29 drops trailing zeros, so 35.50 is written as 35.5.
                objDataRow.SetField("冲销金额", objViewChargedHistory.decUseAccount.ToString("G29"));
                // The before and after balances are exported exactly as the server gave them;
                // nothing here checks them against the used amount.
                objDataRow.SetField("冲销前金额", objViewChargedHistory.decLastAccount.ToString("G29"));
                objDataRow.SetField("冲销后金额", objViewChargedHistory.decThisAccount.ToString("G29"));
                objDataRow.SetField("操作人", objViewChargedHistory.strOperateMan);
                // The operate date is a plain DateTime, formatted with its time down to seconds.
                objDataRow.SetField("操作日期", objViewChargedHistory.dtmOperateDate.ToString("yyyy-MM-dd HH:mm:ss"));
                objDataRow.SetField("打印流水号", "'" + objViewChargedHistory.strPrintSn);
                tblUseAccount.Rows.Add(objDataRow);
            }
            // The table is complete before it is handed to ExcelUtility, which receives every row
            // in this single call.
            ExcelUtility objExcelUtility = new ExcelUtility(null, null, true);
            objExcelUtility.SetDataTable(tblUseAccount, null);
        }
    }
}
