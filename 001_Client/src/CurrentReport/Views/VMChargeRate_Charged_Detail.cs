/*
 * Loads the charge records of one report query from the apartment server, keeps them as a list
 * together with totals worked out once, and can turn that list into a table for ExcelUtility. The
 * constructor does the only server call: it passes its arguments on unchanged and computes every
 * total right after the load. Those totals do not change later, even if the list is changed.
 * ExportExcel reads only the list, so it must run after the constructor has filled it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.ServiceModel;
using Microsoft.Win32;
using Client.Utility;
using System.Windows.Documents;
using Model;

namespace Client.CurrentReport.Views
{
    /// <summary>
    /// 报表统计->收费率统计表：客户收费情况
    /// </summary>
    internal class VMChargeRate_Charged_Detail
    {
        #region 属性
        private List<ViewChargedHistory> _listViewChargeHistory;
        public List<ViewChargedHistory> listViewChargeHistory
        {
            get { return _listViewChargeHistory; }
            set { _listViewChargeHistory = value; }
        }

        /// <summary>
        /// Number of charge records. One client may own several records.
        /// </summary>
        private int _intTotalCount;
        public int intTotalCount
        {
            get { return _intTotalCount; }
            set { _intTotalCount = value; }
        }

        /// <summary>
        /// Number of different clients among the records, counted by intClientID.
        /// </summary>
        private int _intTotalClientCount;
        public int intTotalClientCount
        {
            get { return _intTotalClientCount; }
            set { _intTotalClientCount = value; }
        }

        private decimal _decTotalShouldMoney;
        public decimal decTotalShouldMoney
        {
            get { return _decTotalShouldMoney; }
            set { _decTotalShouldMoney = value; }
        }

        private decimal _decTotalChargeMoney;
        public decimal decTotalChargeMoney
        {
            get { return _decTotalChargeMoney; }
            set { _decTotalChargeMoney = value; }
        }

        private decimal _decTotalExemptMoney;
        public decimal decTotalExemptMoney
        {
            get { return _decTotalExemptMoney; }
            set { _decTotalExemptMoney = value; }
        }

        private decimal _decTotalUseAccount;
        public decimal decTotalUseAccount
        {
            get { return _decTotalUseAccount; }
            set { _decTotalUseAccount = value; }
        }

        private decimal _decTotalLateFee;
        public decimal decTotalLateFee
        {
            get { return _decTotalLateFee; }
            set { _decTotalLateFee = value; }
        }
        #endregion

        /// 获取客户收费情况
        /// <summary>
        /// 获取客户收费情况
        /// </summary>
        public VMChargeRate_Charged_Detail
            (int intApartmentInfoID, DateTime? dtmStartDate, DateTime dtmEndDate, DateTime dtmOperateEndDate,
            List<int> listChargeSettingID, List<int> listBuildingID, List<int> listBuildingStatus)
        {
            // The start date is nullable and goes to the server as it is. The query also takes a
            // separate end date for the operation time (dtmOperateEndDate).
            listViewChargeHistory = Gloabal.ApartmentServer.Report_GetChargeRate_Charged_Detail(
                intApartmentInfoID, dtmStartDate, dtmEndDate, dtmOperateEndDate,
                listChargeSettingID, listBuildingID, listBuildingStatus);
            intTotalCount = listViewChargeHistory.Count;
            // For example, three records for clients 5, 5 and 8 give intTotalCount 3 and
            // intTotalClientCount 2.
            intTotalClientCount = listViewChargeHistory.Select(c => c.intClientID).Distinct().Count();
            // Each money total is a decimal Sum over every record. An empty result gives 0 for all
            // of them, not an error.
            decTotalShouldMoney = listViewChargeHistory.Sum(c => c.decShouldMoney);
            decTotalChargeMoney = listViewChargeHistory.Sum(c => c.decChargeMoney);
            decTotalExemptMoney = listViewChargeHistory.Sum(c => c.decExemptMoney);
            decTotalUseAccount = listViewChargeHistory.Sum(c => c.decUseAccount);
            decTotalLateFee = listViewChargeHistory.Sum(c => c.decLateFee);
        }

        /// 导出excel
        /// <summary>
        /// 导出excel
        /// </summary>
        public void ExportExcel()
        {
            // Columns are added by name only, so each one has the type string. All values below
            // are therefore written as formatted text, not as numbers or dates.
            DataTable tblClientCharge = new DataTable("客户收费信息");
            tblClientCharge.Columns.Add("客户编号");
            tblClientCharge.Columns.Add("姓名");
            tblClientCharge.Columns.Add("费项名称");
            tblClientCharge.Columns.Add("开始时间");
            tblClientCharge.Columns.Add("结束时间");
            tblClientCharge.Columns.Add("应收金额");
            tblClientCharge.Columns.Add("实收金额");
            tblClientCharge.Columns.Add("优惠金额");
            tblClientCharge.Columns.Add("冲销金额");
            tblClientCharge.Columns.Add("违约金");
            tblClientCharge.Columns.Add("操作人");
            tblClientCharge.Columns.Add("操作时间");
            tblClientCharge.Columns.Add("打印流水号");
            foreach (var objViewClientCharge in listViewChargeHistory)
            {
                DataRow objDataRow = tblClientCharge.NewRow();
                // An apostrophe is put in front of the house code, and it becomes part of the cell
                // value. In spreadsheet input, a leading apostrophe marks a value as text.
                objDataRow.SetField("客户编号", "'" + objViewClientCharge.strHouseCode);
                objDataRow.SetField("姓名", objViewClientCharge.strClientName);
                objDataRow.SetField("费项名称", objViewClientCharge.strChargeName);
                // A row with no start or end date leaves that cell empty, as in the late-fee export.
                if (objViewClientCharge.dtmStartDate.HasValue)
                    objDataRow.SetField("开始时间", objViewClientCharge.dtmStartDate.Value.ToString("yyyy-MM-dd"));
                if (objViewClientCharge.dtmEndDate.HasValue)
                    objDataRow.SetField("结束时间", objViewClientCharge.dtmEndDate.Value.ToString("yyyy-MM-dd"));
                // "G29" on a decimal writes no trailing zeros. For example, 12.50 becomes "12.5"
                // and 100.00 becomes "100".
                objDataRow.SetField("应收金额", objViewClientCharge.decShouldMoney.ToString("G29"));
                objDataRow.SetField("实收金额", objViewClientCharge.decChargeMoney.ToString("G29"));
                objDataRow.SetField("优惠金额", objViewClientCharge.decExemptMoney.ToString("G29"));
                objDataRow.SetField("冲销金额", objViewClientCharge.decUseAccount.ToString("G29"));
                objDataRow.SetField("违约金", objViewClientCharge.decLateFee.ToString("G29"));
                objDataRow.SetField("操作人", objViewClientCharge.strOperateMan);
                // The operation time keeps hours, minutes and seconds. The start and end columns
                // show only the date.
                objDataRow.SetField("操作时间", objViewClientCharge.dtmOperateDate.ToString("yyyy-MM-dd HH:mm:ss"));
                // The print serial number gets the same apostrophe prefix as the house code.
                objDataRow.SetField("打印流水号", "'" + objViewClientCharge.strPrintSn);
                tblClientCharge.Rows.Add(objDataRow);
            }
            // The finished table, with one row per record in list order, is passed to
            // ExcelUtility. What it does with the table is up to that class.
            ExcelUtility objExcelUtility = new ExcelUtility(null, null, true);
            objExcelUtility.SetDataTable(tblClientCharge);
        }
    }
}
