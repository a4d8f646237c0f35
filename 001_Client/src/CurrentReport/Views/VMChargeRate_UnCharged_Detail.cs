/*
 * Loads uncharged items and charged history for one apartment, charge period and set of charge
 * settings, buildings and building statuses. It exposes both lists together with precomputed
 * counts and money totals. All server calls happen in the constructor, which fetches each list
 * through Gloabal.ApartmentServer and derives its totals at once. The two export methods each turn
 * one list into a DataTable of text cells and pass it to Client.Utility.ExcelUtility.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Model;

namespace Client.CurrentReport.Views
{
    class VMChargeRate_UnCharged_Detail
    {
        /// <summary>
        /// Uncharged items from the server; the unpaid totals and ExportUnchargeExcel both read
        /// this list.
        /// </summary>
        private List<Model.ViewChargeItem> _listViewChargeItem;

        public List<Model.ViewChargeItem> listViewChargeItem
        {
            get { return _listViewChargeItem; }
            set { _listViewChargeItem = value; }
        }

        private int _intTotalUnchargeCount;

        public int intTotalUnchargeCount
        {
            get { return _intTotalUnchargeCount; }
            set { _intTotalUnchargeCount = value; }
        }

        private int _intTotalUnchargeClientCount;

        public int intTotalUnchargeClientCount
        {
            get { return _intTotalUnchargeClientCount; }
            set { _intTotalUnchargeClientCount = value; }
        }

        private decimal _decTotalUnChargeMoney;
        public decimal decTotalUnChargeMoney
        {
            get { return _decTotalUnChargeMoney; }
            set { _decTotalUnChargeMoney = value; }
        }




        /// <summary>
        /// Charged history limited by both the charge period and the operation-date range; it feeds
        /// the charged totals and ExportChargedExcel.
        /// </summary>
        private List<Model.ViewChargedHistory> _listViewChargeHistory;

        public List<Model.ViewChargedHistory> listViewChargeHistory
        {
            get { return _listViewChargeHistory; }
            set { _listViewChargeHistory = value; }
        }

        private int _intTotalChargedCount;

        public int intTotalChargedCount
        {
            get { return _intTotalChargedCount; }
            set { _intTotalChargedCount = value; }
        }

        private int _intTotalChargedClientCount;

        public int intTotalChargedClientCount
        {
            get { return _intTotalChargedClientCount; }
            set { _intTotalChargedClientCount = value; }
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




        /// <summary>
        /// Does all server work when the object is built. It fetches the uncharged list, counts its
        /// rows, counts each client once (items for clients 5, 5 and 7 give 2) and sums its money.
        /// It then fetches the charged history and derives the same counts plus five money sums.
        /// Sum over an empty list is 0, so no rows give zero totals. Totals are set only here, so
        /// assigning a new list later leaves them unchanged.
        /// </summary>
        public VMChargeRate_UnCharged_Detail(
            int intApartmentInfoID,
            DateTime dtmStart,
            DateTime dtmEnd,
            List<int> listChargeSettingID,
            List<int> listBuildingID,
            DateTime dtmOperateBeginDate,
            DateTime dtmOperateEndDate,
            List<int> listBuildingStatus)
        {
            // Only the charged-history fetch receives dtmOperateBeginDate and dtmOperateEndDate;
            // the uncharged fetch gets the other filters, with fixed null and true values in its
            // remaining slots.
            string strShowExplain;

            //取未收费信息
            listViewChargeItem = Gloabal.ApartmentServer.Report_GetUnChargeList(intApartmentInfoID, dtmStart, dtmEnd, listChargeSettingID, listBuildingID, null, listBuildingStatus, null, null, true, out strShowExplain);

            //总应收数量
            intTotalUnchargeCount = listViewChargeItem.Count;

            //总涉及客户数
            intTotalUnchargeClientCount = listViewChargeItem.Select(c => c.intClientID).Distinct().Count();

            //总未收金额
            decTotalUnChargeMoney = listViewChargeItem.Sum(c => c.decMoney);




            //取所选客户对应的收费信息
            listViewChargeHistory = Gloabal.ApartmentServer.Report_GetChargeRate_Charged_DetailByOperateSpan(intApartmentInfoID, dtmStart, dtmEnd, dtmOperateBeginDate, dtmOperateEndDate, listChargeSettingID, listBuildingID, listBuildingStatus);

            //总应收数量
            intTotalChargedCount = listViewChargeHistory.Count;

            //总涉及客户数
            intTotalChargedClientCount = listViewChargeHistory.Select(c => c.intClientID.Value).Distinct().Count();

            //总应收金额
            decTotalShouldMoney = listViewChargeHistory.Sum(c => c.decShouldMoney);

            //总实收金额
            decTotalChargeMoney = listViewChargeHistory.Sum(c => c.decChargeMoney);

            //总优惠金额
            decTotalExemptMoney = listViewChargeHistory.Sum(c => c.decExemptMoney);

            //总冲销金额
            decTotalUseAccount = listViewChargeHistory.Sum(c => c.decUseAccount);

            //总违约金
            decTotalLateFee = listViewChargeHistory.Sum(c => c.decLateFee);
        }


        /// <summary>
        /// 导出未收费情况
        /// </summary>
        public void ExportUnchargeExcel()
        {
            // Columns are added without a type, so DataTable makes each one a string column, and
            // every value below is turned into text before it is stored.
            System.Data.DataTable dt = new System.Data.DataTable("未收费明细查询");

            dt.Columns.Add("客户编号");
            dt.Columns.Add("姓名");
            dt.Columns.Add("建筑面积");
            dt.Columns.Add("联系电话");
            dt.Columns.Add("费项名称");
            dt.Columns.Add("开始时间");
            dt.Columns.Add("结束时间");
            dt.Columns.Add("欠费金额");

            foreach (Model.ViewChargeItem item in listViewChargeItem)
            {
                System.Data.DataRow row = dt.NewRow();
                // The leading apostrophe is Excel's text marker, so a house code that looks
                // numeric is kept as typed instead of being read as a number.
                row["客户编号"] = "'" + item.strHouseCode;
                row["姓名"] = item.strClientName;
                // A missing floor area, start date or end date is simply not set, so that cell
                // stays DBNull in the row.
                if (item.decFloorArea.HasValue)
                {
                    // G29 prints a decimal without trailing zeros: 85.50m becomes "85.5" and
                    // 120.00m becomes "120".
                    row["建筑面积"] = item.decFloorArea.Value.ToString("G29");
                }
                row["联系电话"] = item.strContactPhone;
                row["费项名称"] = item.strSettingName;
                if (item.dtmStartDate.HasValue)
                {
                    // Only the date part is written; any time of day in the value is dropped.
                    row["开始时间"] = item.dtmStartDate.Value.ToString("yyyy-MM-dd");
                }
                if (item.dtmEndDate.HasValue)
                {
                    row["结束时间"] = item.dtmEndDate.Value.ToString("yyyy-MM-dd");
                }
                row["欠费金额"] = item.decMoney.ToString("G29");
                dt.Rows.Add(row);
            }

            // The table is handed over only after every row is filled, so the export reflects
            // listViewChargeItem as it stands when the method is called.
            Client.Utility.ExcelUtility excelHelper = new Client.Utility.ExcelUtility(null, null, true);
            excelHelper.SetDataTable(dt, null);
        }




        /// <summary>
        /// 导出已收费情况
        /// </summary>
        public void ExportChargedExcel()
        {
            // Built the same way as the unpaid export: untyped string columns, one row per history
            // item, and values converted to text first.
            System.Data.DataTable dt = new System.Data.DataTable("客户收费信息");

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
            dt.Columns.Add("操作时间");
            dt.Columns.Add("打印流水号");

            // As in the unpaid export, a history row with no start or end date leaves that cell empty.
            foreach (Model.ViewChargedHistory item in listViewChargeHistory)
            {
                System.Data.DataRow row = dt.NewRow();
                // Both the house code and the print serial number get the apostrophe text marker.
                row.SetField("客户编号", "'" + item.strHouseCode);
                row.SetField("姓名", item.strClientName);
                row.SetField("费项名称", item.strChargeName);
                if (item.dtmStartDate.HasValue)
                    row.SetField("开始时间", item.dtmStartDate.Value.ToString("yyyy-MM-dd"));
                if (item.dtmEndDate.HasValue)
                    row.SetField("结束时间", item.dtmEndDate.Value.ToString("yyyy-MM-dd"));
                // The five money columns use G29, so 30.00 appears as 30 and 12.50 as 12.5.
                row.SetField("应收金额", item.decShouldMoney.ToString("G29"));
                row.SetField("实收金额", item.decChargeMoney.ToString("G29"));
                row.SetField("优惠金额", item.decExemptMoney.ToString("G29"));
                row.SetField("冲销金额", item.decUseAccount.ToString("G29"));
                row.SetField("违约金", item.decLateFee.ToString("G29"));
                row.SetField("操作人", item.strOperateMan);
                // Operation time keeps hours, minutes and seconds in 24-hour form, unlike the
                // date-only period columns.
                row.SetField("操作时间", item.dtmOperateDate.ToString("yyyy-MM-dd HH:mm:ss"));
                row.SetField("打印流水号", "'" + item.strPrintSn);
                dt.Rows.Add(row);
            }

            // Same hand-off as the unpaid export; the charged history is read at call time.
            Client.Utility.ExcelUtility excelHelper = new Client.Utility.ExcelUtility(null, null, true);
            excelHelper.SetDataTable(dt, null);
        }
    }
}
