/*
 * Gets late-fee charge records for a date range and a set of filters from the apartment server,
 * and can hand them to ExcelUtility as a text table. The constructor loads the list once.
 * ExportExcel then turns each record into one row.
 */
using System;
using System.Collections.Generic;
using System.Data;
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
    /// 报表统计->客户收费明细表
    /// </summary>
    internal class VMMoneyByDay_LateFee_Detail
    {
        /// <summary>
        /// Filled once by the constructor and read by ExportExcel.
        /// </summary>
        private List<ViewChargedHistory> _listLateFee;
        public List<ViewChargedHistory> listLateFee
        {
            get { return _listLateFee; }
            set { _listLateFee = value; }
        }

        /// 初始化方法
        /// <summary>
        /// 初始化方法
        /// </summary>
        public VMMoneyByDay_LateFee_Detail(DateTime dtmStartDay, DateTime dtmEndDay, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listPayID, List<int> listAuditStatus)
        {
            // The apartment comes from Gloabal.intApartmentInfoID, not from a parameter. The
            // filter lists are passed on unchanged.
            listLateFee = Gloabal.ApartmentServer.Report_GetLateFeeDetail(Gloabal.intApartmentInfoID, dtmStartDay, dtmEndDay,
                                                                          listChargeSettingID, listBuildingID,
                                                                          listPayID, listAuditStatus);
        }

        /// 导出excel
        /// <summary>
        /// 导出excel
        /// </summary>
        public void ExportExcel()
        {
            // This export writes only the late fee from the money fields, with no amount due or
            // amount received.
            DataTable tblLateFee = new DataTable("客户收费明细");
            tblLateFee.Columns.Add("客户编号");
            tblLateFee.Columns.Add("姓名");
            tblLateFee.Columns.Add("费项名称");
            tblLateFee.Columns.Add("开始时间");
            tblLateFee.Columns.Add("结束时间");
            tblLateFee.Columns.Add("违约金");
            tblLateFee.Columns.Add("操作人");
            tblLateFee.Columns.Add("操作日期");
            tblLateFee.Columns.Add("打印流水号");
            foreach (var objViewChargedHistory in listLateFee)
            {
                DataRow objDataRow = tblLateFee.NewRow();
                // The house code is prefixed with an apostrophe, which is stored in the cell text.
                objDataRow.SetField("客户编号", "'" + objViewChargedHistory.strHouseCode);
                objDataRow.SetField("姓名", objViewChargedHistory.strClientName);
                objDataRow.SetField("费项名称", objViewChargedHistory.strChargeName);
                // If a date is missing, its cell stays empty.
                if (objViewChargedHistory.dtmStartDate.HasValue)
                {
                    objDataRow.SetField("开始时间", objViewChargedHistory.dtmStartDate.Value.ToString("yyyy-MM-dd"));
                }
                if (objViewChargedHistory.dtmEndDate.HasValue)
                {
                    objDataRow.SetField("结束时间", objViewChargedHistory.dtmEndDate.Value.ToString("yyyy-MM-dd"));
                }
                // "G29" drops trailing zeros, so a fee of 5.00 is written as "5".
                objDataRow.SetField("违约金", objViewChargedHistory.decLateFee.ToString("G29"));
                objDataRow.SetField("操作人", objViewChargedHistory.strOperateMan);
                // The operation date keeps hours, minutes and seconds.
                objDataRow.SetField("操作日期", objViewChargedHistory.dtmOperateDate.ToString("yyyy-MM-dd HH:mm:ss"));
                objDataRow.SetField("打印流水号", "'" + objViewChargedHistory.strPrintSn);
                tblLateFee.Rows.Add(objDataRow);
            }
            // The table, with one row per record, is passed to ExcelUtility.
            ExcelUtility objExcelUtility = new ExcelUtility(null, null, true);
            objExcelUtility.SetDataTable(tblLateFee);
        }
    }
}
