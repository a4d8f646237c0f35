/*
 * Loads the due items for a charge-rate report's detail with one server call and sums them for
 * display. It exports them to an Excel sheet on demand. The constructor fills the list and every
 * total. ExportExcel only reads that list, builds one row of text cells per item and hands the
 * finished table to ExcelUtility.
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
    /// 报表统计->收费率统计表：应收明细 (the items due whose period starts in the range, paid or still owed as of
    /// the charge cut-off)
    /// </summary>
    internal class VMChargeRate_ShouldCharge_Detail
    {
        /// <summary>
        /// The totals are computed once here; the list is not reloaded.
        /// </summary>
        public VMChargeRate_ShouldCharge_Detail(int intApartmentInfoID, DateTime dtmStartDate, DateTime dtmEndDate, DateTime dtmOperateEndDate,
            List<int> listChargeSettingID, List<int> listBuildingID, int? intClientID, List<int> listBuildingStatus)
        {
            // The result must not be null, because Count and the sums below read it directly; the
            // last argument is passed as null.
            listViewShouldCharge = Gloabal.ApartmentServer.Report_GetChargeRate_ShouldCharge_Detail(intApartmentInfoID, dtmStartDate, dtmEndDate,
                dtmOperateEndDate, listChargeSettingID, listBuildingID, intClientID, listBuildingStatus, null);
            // With an empty list, every count and sum below comes out as 0.
            intTotalCount = listViewShouldCharge.Count;
            // Counts distinct clients, so one client with several items is counted once.
            intTotalClientCount = listViewShouldCharge.Select(c => c.intClientID).Distinct().Count();
            decTotalShouldMoney = listViewShouldCharge.Sum(c => c.decShouldMoney);
            decTotalUnChargeMoney = listViewShouldCharge.Sum(c => c.decUnChargeMoney);
            // decChargeMoney is nullable and a null counts as 0, so an item with nothing charged
            // adds nothing: charged values 100, null and 50 give 150.
            decTotalChargeMoney = listViewShouldCharge.Sum(c => c.decChargeMoney ?? 0);
        }

        /// <summary>
        /// The public setters let a caller replace the list, but the totals are stored values and
        /// do not follow it.
        /// </summary>
        public List<ViewShouldCharge> listViewShouldCharge { get; set; }
        public int intTotalCount { get; set; }
        public int intTotalClientCount { get; set; }
        public decimal decTotalShouldMoney { get; set; }
        public decimal decTotalUnChargeMoney { get; set; }
        public decimal decTotalChargeMoney { get; set; }

        /// 导出excel
        /// <summary>
        /// 导出excel
        /// </summary>
        public void ExportExcel()
        {
            // Columns added by name alone hold strings, so every value below is written as text,
            // and the column names become the sheet headers.
            DataTable tblShouldCharge = new DataTable("应收明细");
            tblShouldCharge.Columns.Add("状态");
            tblShouldCharge.Columns.Add("客户编号");
            tblShouldCharge.Columns.Add("姓名");
            tblShouldCharge.Columns.Add("费项名称");
            tblShouldCharge.Columns.Add("开始时间");
            tblShouldCharge.Columns.Add("结束时间");
            tblShouldCharge.Columns.Add("应收金额");
            tblShouldCharge.Columns.Add("未收金额");
            tblShouldCharge.Columns.Add("实收金额");
            tblShouldCharge.Columns.Add("操作人");
            tblShouldCharge.Columns.Add("操作时间");
            tblShouldCharge.Columns.Add("打印流水号");
            // Rows keep the order the server returned; nothing is sorted here.
            foreach (ViewShouldCharge objViewShouldCharge in listViewShouldCharge)
            {
                DataRow objDataRow = tblShouldCharge.NewRow();
                // Only status 1 is written as 已收; any other value becomes 未收.
                objDataRow.SetField("状态", objViewShouldCharge.intChargeStatus == 1 ? "已收" : "未收");
                // The apostrophe prefix makes the sheet treat the code as text rather than as a
                // number.
                objDataRow.SetField("客户编号", "'" + objViewShouldCharge.strHouseCode);
                objDataRow.SetField("姓名", objViewShouldCharge.strClientName);
                objDataRow.SetField("费项名称", objViewShouldCharge.strChargeName);
                // Missing start or end dates, and a missing charged amount further down, leave
                // their cells blank instead of writing a default.
                if (objViewShouldCharge.dtmStartDate.HasValue)
                {
                    objDataRow.SetField("开始时间", objViewShouldCharge.dtmStartDate.Value.ToString("yyyy-MM-dd"));
                }
                if (objViewShouldCharge.dtmEndDate.HasValue)
                {
                    objDataRow.SetField("结束时间", objViewShouldCharge.dtmEndDate.Value.ToString("yyyy-MM-dd"));
                }
                // G29 drops trailing zeros: 12.50 becomes 12.5 and 100.00 becomes 100.
                objDataRow.SetField("应收金额", objViewShouldCharge.decShouldMoney.ToString("G29"));
                objDataRow.SetField("未收金额", objViewShouldCharge.decUnChargeMoney.ToString("G29"));
                if (objViewShouldCharge.decChargeMoney.HasValue)
                {
                    objDataRow.SetField("实收金额", objViewShouldCharge.decChargeMoney.Value.ToString("G29"));
                }
                objDataRow.SetField("操作人", objViewShouldCharge.strOperateMan);
                if (objViewShouldCharge.dtmOperateDate.HasValue)
                {
                    // The operate time keeps hours, minutes and seconds, unlike the date-only
                    // start and end columns.
                    objDataRow.SetField("操作时间", objViewShouldCharge.dtmOperateDate.Value.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                // A null serial leaves the cell empty instead of writing a lone apostrophe.
                if (objViewShouldCharge.strPrintSn != null)
                {
                    objDataRow.SetField("打印流水号", "'" + objViewShouldCharge.strPrintSn);
                }
                tblShouldCharge.Rows.Add(objDataRow);
            }
            ExcelUtility objExcelUtility = new ExcelUtility(null, null, true);
            objExcelUtility.SetDataTable(tblShouldCharge, null);
        }
    }
}
