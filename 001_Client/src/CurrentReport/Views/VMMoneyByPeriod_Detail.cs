/*
 * Loads the cash-income detail rows for the current apartment and the given filters in its
 * constructor, replaces client names where an outer name exists, and computes the row count,
 * client count and money totals once at that point. ExportExcel turns the same rows into a table
 * with Chinese column headers. Replacing listViewChargeHistory later does not recalculate the
 * totals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Model;
using DAL;
using Client.Utility;



namespace Client.CurrentReport.Views
{
    public class VMMoneyByPeriod_Detail
    {
        private List<ViewChargedHistory> _listViewChargeHistory;

        public VMMoneyByPeriod_Detail(
            DateTime dtmOperateStartDate,
            DateTime dtmOperateEndDate,
            DateTime? dtmPeriodStartDay,
            DateTime? dtmPeriodEndDay,
            List<int> listChargeSettingID,
            List<int> listBuildingID,
            List<int> listPayWayID,
            List<int> listAuditStatus,
            List<int> listBuildingStatus)
        {
            // The server query is scoped to Gloabal.intApartmentInfoID; the operate dates are
            // required while the period dates may be null.
            listViewChargeHistory = Gloabal.ApartmentServer.Report_GetViewMoneyByPeriod_Detail(
                Gloabal.intApartmentInfoID,
                dtmOperateStartDate,
                dtmOperateEndDate,
                dtmPeriodStartDay,
                dtmPeriodEndDay,
                listChargeSettingID,
                listBuildingID,
                listPayWayID,
                listAuditStatus,
                listBuildingStatus);


            foreach (ViewChargedHistory c in listViewChargeHistory)
            {
                // A non-empty outer client name overwrites the client name on the row object
                // itself, so both the grid and the export show it.
                if (!string.IsNullOrEmpty(c.strOuterClientName))
                {
                    c.strClientName = c.strOuterClientName;
                }
            }

            intTotalCount = listViewChargeHistory.Count;
            // Counts distinct clients, not rows: rows for clients 5, 5 and 7 give 3 rows and 2
            // clients.
            intTotalClientCount = listViewChargeHistory.Select(c => c.intClientID).Distinct().Count();

            // Sum over an empty result gives 0 for each of these totals.
            decTotalChargeMoney = listViewChargeHistory.Sum(c => c.decChargeMoney);
            decTotalExemptMoney = listViewChargeHistory.Sum(c => c.decExemptMoney);
            decTotalUseAccount = listViewChargeHistory.Sum(c => c.decUseAccount);
            decTotalLateFee = listViewChargeHistory.Sum(c => c.decLateFee);

        }

        public List<ViewChargedHistory> listViewChargeHistory
        {
            get { return _listViewChargeHistory; }
            set
            {
                _listViewChargeHistory = value;
            }
        }

        public int intTotalCount { get; set; }

        public int intTotalClientCount { get; set; }

        public decimal decTotalChargeMoney { get; set; }

        public decimal decTotalExemptMoney { get; set; }

        public decimal decTotalUseAccount { get; set; }

        public decimal decTotalLateFee { get; set; }

        public void ExportExcel()
        {
            // The column names also serve as the row keys below, so a renamed header must be
            // renamed in both places.
            System.Data.DataTable rptDataTable = new System.Data.DataTable("现金收入统计明细");
          
            rptDataTable.Columns.Add("客户编号");
            rptDataTable.Columns.Add("姓名");
            rptDataTable.Columns.Add("费项名称");
            rptDataTable.Columns.Add("开始时间");
            rptDataTable.Columns.Add("结束时间");
            rptDataTable.Columns.Add("应收金额");
            rptDataTable.Columns.Add("实收金额");
            rptDataTable.Columns.Add("优惠金额");
            rptDataTable.Columns.Add("冲销金额");
            rptDataTable.Columns.Add("违约金");
            rptDataTable.Columns.Add("操作人");
            rptDataTable.Columns.Add("操作日期");
            rptDataTable.Columns.Add("打印流水号");

            //将查询结果插入到datatabe，以便向excel中导出数据

            System.Data.DataRow aRow;
            foreach (ViewChargedHistory c in listViewChargeHistory)
            {
                aRow = rptDataTable.NewRow();

                aRow["客户编号"] = "'" + c.strHouseCode;
                aRow["姓名"] = c.strClientName;
                aRow["费项名称"] = c.strChargeName;

                // A missing start or end date leaves that cell empty rather than writing a
                // placeholder.
                if (c.dtmStartDate.HasValue)
                {
                    aRow["开始时间"] = c.dtmStartDate.Value.ToString("yyyy-MM-dd");
                }

                if (c.dtmEndDate.HasValue)
                {
                    aRow["结束时间"] = c.dtmEndDate.Value.ToString("yyyy-MM-dd");
                }


                // G29 drops trailing zeros from the decimal, so 12.50 is written as 12.5 and
                // 100.00 as 100.
                aRow["应收金额"] = c.decShouldMoney.ToString("G29");
                aRow["实收金额"] = c.decChargeMoney.ToString("G29");
                aRow["优惠金额"] = c.decExemptMoney.ToString("G29");
                aRow["优惠金额"] = c.decExemptMoney.ToString("G29");
                aRow["冲销金额"] = c.decUseAccount.ToString("G29");
                aRow["违约金"] = c.decLateFee.ToString("G29");

                aRow["操作人"] = c.strOperateMan;
                // The operate date keeps the time of day, unlike the period dates above, which are
                // written as dates only.
                aRow["操作日期"] = c.dtmOperateDate.ToString("yyyy-MM-dd HH:mm:ss");
                aRow["打印流水号"] = "'" + c.strPrintSn;

                rptDataTable.Rows.Add(aRow);
            }

            var ePoi = new ExcelUtility(null, null, true);

            // The table is handed over only after every row has been added.
            ePoi.SetDataTable(rptDataTable, null);

        }
    }
}
