/*
 * Builds a receivable-charges report. Query fetches detail rows from the apartment server for the
 * chosen dates, buildings, settings and house code, filters them by the selected collection status
 * and computes totals. Refresh numbers the filtered rows and, when merging is on, folds adjoining
 * periods of the same charge for the same house into one row, giving the list the view binds to.
 * ExportExcel writes that merged list into a table, and ShouldChargeStatusConverter turns a status
 * number into its display label. Refresh and ExportExcel have no rows to work on until Query has
 * run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;
using Client.Utility;

namespace Client.CurrentReport.Views
{
    class VMShouldCharge_Setting : ViewModelBase
    {
        /// <summary>
        /// Defaults to the current month, with today as the operation cutoff and merging on. The
        /// field is set directly, so the blnMerge setter's Refresh does not run here. The status
        /// options are -1 for all, 0 for uncollected and 1 for collected, and all is preselected.
        /// </summary>
        public VMShouldCharge_Setting()
        {
            dtmStartDate = EnumHelper.FirstDayOfMonth(DateTime.Now);
            dtmEndDate = EnumHelper.LastDayOfMonth(DateTime.Now);
            dtmOperateEndDate = DateTime.Now;
            _blnMerge = true;

            listChargeStatus = new List<ChargeStatus>();
            ChargeStatus objCharge = new ChargeStatus() { intChargeStatus = -1, strStatusName = "全部" };
            listChargeStatus.Add(objCharge);

            objCharge = new ChargeStatus() { intChargeStatus = 0, strStatusName = "未收" };
            listChargeStatus.Add(objCharge);

            objCharge = new ChargeStatus() { intChargeStatus = 1, strStatusName = "已收" };
            listChargeStatus.Add(objCharge);

            SelectedChargeStatus = listChargeStatus[0];
        }

        /// <summary>
        /// 查询费用
        /// </summary>
        public void Query()
        {
            // Each call fetches again from the server and replaces the raw list. Changing the
            // status filter has no effect until Query runs again.
            listViewShouldCharge = Gloabal.ApartmentServer.Report_GetChargeRate_ShouldCharge_Detail(Gloabal.intApartmentInfoID, 
                dtmStartDate, dtmEndDate, dtmOperateEndDate, SelectedSettingIDs, SelectedBuildingIDs, null, null, strHouseCode);

            // -1 is the "all" option, so the bound list becomes the same list object as the raw
            // one rather than a filtered copy.
            if (SelectedChargeStatus.intChargeStatus == -1)
            {
                listViewShouldChargeForBind = listViewShouldCharge;
            }
            else
            {
                listViewShouldChargeForBind = listViewShouldCharge.Where(c => c.intChargeStatus == SelectedChargeStatus.intChargeStatus).ToList();
            }

            // Counts distinct client IDs rather than rows, so three rows for one client give 1.
            intTotalCount = listViewShouldChargeForBind.Select(c => c.intClientID).Distinct().ToList().Count();
            // Totals come from the filtered rows before any merging, so toggling blnMerge never
            // changes them.
            decTotalShouldMoney = listViewShouldChargeForBind.Sum(c => c.decShouldMoney);
            // The paid, account, late-fee and exemption amounts are nullable, and Sum over
            // nullable values skips the null rows.
            decTotalChargeMoney = listViewShouldChargeForBind.Sum(c => c.decChargeMoney);
            decTotalUseAccount = listViewShouldChargeForBind.Sum(c => c.decUseAccount);
            decTotalLateFee = listViewShouldChargeForBind.Sum(c => c.decLateFee);
            // Sums the amount due of status-0 rows only, so it is 0 when the collected filter is
            // selected.
            decTotalUnChargeMoney = listViewShouldChargeForBind.Where(c => c.intChargeStatus == 0).Sum(c => c.decShouldMoney);
            decTotalExemptMoney = listViewShouldChargeForBind.Sum(c => c.decExemptMoney);

            // The totals are plain auto-properties, so the view only sees their new values through
            // these explicit notifications.
            OnPropertyChanged("intTotalCount");
            OnPropertyChanged("decTotalShouldMoney");
            OnPropertyChanged("decTotalChargeMoney");
            OnPropertyChanged("decTotalUnChargeMoney");
            OnPropertyChanged("decTotalUseAccount");
            OnPropertyChanged("decTotalLateFee");
            OnPropertyChanged("decTotalExemptMoney");

            Refresh();
        }

        /// <summary>
        /// 刷新
        /// </summary>
        public void Refresh()
        {
            // Returns before the first Query, while no filtered rows exist.
            if (listViewShouldChargeForBind == null) { return; }

            listViewShouldChargeForBind_Merged = new List<ViewShouldCharge>();

            //重新对ID排序,方便后面合并判断
            for (int i = 0; i < listViewShouldChargeForBind.Count; i++)
            {
                // Writes each row's position into intID on the filtered rows themselves, before
                // Clone. The merge step relies on this to find rows that come after a given row by
                // comparing intID.
                listViewShouldChargeForBind[i].intID = i;
                listViewShouldChargeForBind_Merged.Add(listViewShouldChargeForBind[i].Clone());
            }

            // With merging off, the bound list holds the Clone results row for row, in filtered
            // order.
            if (!_blnMerge)
            {
                OnPropertyChanged("listViewShouldChargeForBind_Merged");
                return;
            }

            //合并数据
            for (int i = 0; i < listViewShouldChargeForBind_Merged.Count - 1; i++)
            {
                // For each row, only the first later row with the same status, house code and
                // charge name is examined. If that row does not qualify, the current row stays as
                // it is and the loop moves on.
                ViewShouldCharge objCurViewShouldCharge = listViewShouldChargeForBind_Merged[i];
                ViewShouldCharge objViewShouldCharge = (from c in listViewShouldChargeForBind_Merged
                                                        where c.intID > objCurViewShouldCharge.intID
                                                        && c.intChargeStatus == objCurViewShouldCharge.intChargeStatus
                                                        && c.strHouseCode == objCurViewShouldCharge.strHouseCode
                                                        && c.strChargeName == objCurViewShouldCharge.strChargeName
                                                        select c).FirstOrDefault();
                if (objViewShouldCharge == null) { continue; }
                // Merging needs the next period to start the day after the current one ends, for
                // example 2020-01-31 followed by 2020-02-01. Any gap or overlap keeps the rows
                // apart. A row without dtmEndDate is left unmerged.
                if (objCurViewShouldCharge.dtmEndDate == null || (objCurViewShouldCharge.dtmEndDate.Value.AddDays(1) != objViewShouldCharge.dtmStartDate)) { continue; }
                // Collected rows must also share a print serial number, so periods paid on
                // different receipts stay on separate rows.
                if (objCurViewShouldCharge.intChargeStatus == 1 && objCurViewShouldCharge.strPrintSn != objViewShouldCharge.strPrintSn)
                {
                    continue;
                }

                // Example: A covers 01-01 to 01-31 with 100 due and B covers 02-01 to 02-28 with
                // 80. A becomes 01-01 to 02-28 with 180 due, and B is removed.
                objCurViewShouldCharge.dtmEndDate = objViewShouldCharge.dtmEndDate;
                objCurViewShouldCharge.decShouldMoney += objViewShouldCharge.decShouldMoney;
                objCurViewShouldCharge.decUnChargeMoney += objViewShouldCharge.decUnChargeMoney;
                // The paid, account, late-fee and exemption amounts are summed only for collected
                // rows, so uncollected rows keep the current row's values. These amounts are
                // nullable, so a null on either side makes the sum null.
                if (objCurViewShouldCharge.intChargeStatus == 1)
                {
                    objCurViewShouldCharge.decChargeMoney += objViewShouldCharge.decChargeMoney;
                    objCurViewShouldCharge.decUseAccount += objViewShouldCharge.decUseAccount;
                    objCurViewShouldCharge.decLateFee += objViewShouldCharge.decLateFee;
                    objCurViewShouldCharge.decExemptMoney += objViewShouldCharge.decExemptMoney;
                }

                // Removing the absorbed row and stepping i back makes the loop check the same row
                // again. A chain of three adjoining months therefore collapses into one row.
                listViewShouldChargeForBind_Merged.Remove(objViewShouldCharge);
                i--;
            }

            OnPropertyChanged("listViewShouldChargeForBind_Merged");
        }

        /// <summary>
        /// Builds the table from the merged list, so the merge setting in effect decides what gets
        /// exported, then hands the table to ExcelUtility.
        /// </summary>
        public void ExportExcel()
        {
            System.Data.DataTable dataTable = new System.Data.DataTable("应收费明细报表");
            dataTable.Columns.Add("状态");
            dataTable.Columns.Add("客户编号");

            dataTable.Columns.Add("姓名");
            dataTable.Columns.Add("费项名称");
            dataTable.Columns.Add("开始时间");
            dataTable.Columns.Add("结束时间");
            dataTable.Columns.Add("应收金额");
            dataTable.Columns.Add("未收金额");
            dataTable.Columns.Add("实收金额");
            dataTable.Columns.Add("冲销金额");
            dataTable.Columns.Add("违约金");
            dataTable.Columns.Add("优惠");
            dataTable.Columns.Add("操作人");
            dataTable.Columns.Add("操作日期");
            dataTable.Columns.Add("打印流水号");

            foreach (ViewShouldCharge objViewShouldCharge in listViewShouldChargeForBind_Merged)
            {
                System.Data.DataRow row = dataTable.NewRow();

                //行状态
                if (objViewShouldCharge.intChargeStatus == 1)
                {
                    row["状态"] = "已收";
                }
                else
                {
                    row["状态"] = "未收";
                }

                row["客户编号"] = "'" + objViewShouldCharge.strHouseCode;
                row["姓名"] = objViewShouldCharge.strClientName;
                row["费项名称"] = objViewShouldCharge.strChargeName;
                // A null date, amount or serial is never assigned, so its cell stays empty.
                if (objViewShouldCharge.dtmStartDate != null)
                {
                    row["开始时间"] = objViewShouldCharge.dtmStartDate.Value.ToString("yyyy-MM-dd");
                }

                if (objViewShouldCharge.dtmEndDate != null)
                {
                    row["结束时间"] = objViewShouldCharge.dtmEndDate.Value.ToString("yyyy-MM-dd");
                }

                // The G29 format writes decimals without trailing zeros, so 12.50 becomes 12.5.
                row["应收金额"] = objViewShouldCharge.decShouldMoney.ToString("G29");
                row["未收金额"] = objViewShouldCharge.decUnChargeMoney.ToString("G29");

                if (objViewShouldCharge.decChargeMoney != null)
                {
                    row["实收金额"] = objViewShouldCharge.decChargeMoney.Value.ToString("G29");
                }

                if (objViewShouldCharge.decUseAccount != null)
                {
                    row["冲销金额"] = objViewShouldCharge.decUseAccount.Value.ToString("G29");
                }

                if (objViewShouldCharge.decLateFee != null)
                {
                    row["违约金"] = objViewShouldCharge.decLateFee.Value.ToString("G29");
                }

                if (objViewShouldCharge.decExemptMoney != null)
                {
                    row["优惠"] = objViewShouldCharge.decExemptMoney.Value.ToString("G29");
                }

                row["操作人"] = objViewShouldCharge.strOperateMan;
                if (objViewShouldCharge.dtmOperateDate != null)
                {
                    row["操作日期"] = objViewShouldCharge.dtmOperateDate.Value.ToString("yyyy-MM-dd HH:mm:ss");
                }

                if (objViewShouldCharge.strPrintSn != null)
                {
                    row["打印流水号"] = "'" + objViewShouldCharge.strPrintSn;
                }

                dataTable.Rows.Add(row);
            }

            ExcelUtility objExcelUtility = new Utility.ExcelUtility(null, null, true);
            objExcelUtility.SetDataTable(dataTable, null);
        }

        public List<ViewShouldCharge> listViewShouldCharge { get; set; }
        /// <summary>
        /// Filtered by status, and the same object as listViewShouldCharge when "all" is selected.
        /// Refresh overwrites the intID of its items.
        /// </summary>
        public List<ViewShouldCharge> listViewShouldChargeForBind { get; set; }
        /// <summary>
        /// The list the view binds to, rebuilt on every Refresh.
        /// </summary>
        public List<ViewShouldCharge> listViewShouldChargeForBind_Merged { get; set; }

        public List<ChargeStatus> listChargeStatus { get; set; }
        /// <summary>
        /// Its intChargeStatus of -1, 0 or 1 drives the filter in Query and is read there without a
        /// null check.
        /// </summary>
        public ChargeStatus SelectedChargeStatus { get; set; }

        public string strHouseCode { get; set; }
        public DateTime dtmStartDate { get; set; }
        public DateTime dtmEndDate { get; set; }
        public DateTime dtmOperateEndDate { get; set; }
        public List<int> SelectedBuildingIDs { get; set; }
        public List<int> SelectedSettingIDs { get; set; }

        /// <summary>
        /// 总记录数
        /// </summary>
        public int intTotalCount { get; set; }

        /// <summary>
        /// 总应收金额
        /// </summary>
        public decimal decTotalShouldMoney { get; set; }
        /// <summary>
        /// 总实际收取金额
        /// </summary>
        public decimal? decTotalChargeMoney { get; set; }
        /// <summary>
        /// 合计未收款
        /// </summary>
        public decimal? decTotalUnChargeMoney { get; set; }
        /// <summary>
        /// 合计使用账户金额
        /// </summary>
        public decimal? decTotalUseAccount { get; set; }
        /// <summary>
        /// 总违约金
        /// </summary>
        public decimal? decTotalLateFee { get; set; }
        /// <summary>
        /// 总优惠
        /// </summary>
        public decimal? decTotalExemptMoney { get; set; }

        private bool _blnMerge;
        /// <summary>
        /// Setting the value rebuilds the merged list at once, so the view updates without a new
        /// Query. The setter raises no change notification for blnMerge itself.
        /// </summary>
        public bool blnMerge
        {
            get
            {
                return _blnMerge;
            }
            set
            {
                _blnMerge = value;
                Refresh();
            }
        }
    }

    /// <summary>
    /// 应收状态converter类
    /// </summary>
    public class ShouldChargeStatusConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// Parses the value's text as an int, so the bound value must print as a whole number. 1
        /// shows as collected, and any other number shows as uncollected.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            int intChargeStatus = int.Parse(value.ToString());
            if (intChargeStatus == 1)
            {
                return "已收";
            }
            else
            {
                return "未收";
            }
        }

        /// <summary>
        /// The conversion only runs one way, from status to label, and converting back throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
