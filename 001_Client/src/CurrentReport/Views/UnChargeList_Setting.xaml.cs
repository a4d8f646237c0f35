/*
 * Holds three WPF view models for report screens, each fetching rows from Gloabal.ApartmentServer
 * and raising OnPropertyChanged so bound views update. The unpaid-charge model keeps the raw
 * result of Query in one list. Refresh then derives a second list that can fold consecutive daily
 * rows of a client into one span, and the row count, grid and Excel export all read that derived
 * list. The charge-rate model fetches summary rows in Refresh, and ExportExcel writes them into a
 * worksheet under a hand-built grouped header. The autopay model loads account-use history for a
 * set of batch IDs as soon as it is constructed and sums up the balances.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Client.Utility;
using Microsoft.Office.Interop.Excel;
using Model;

namespace Client.CurrentReport.Views
{
    /// <summary>
    /// Backs the unpaid-charge list screen. The filter properties feed Query, which fills
    /// listViewChargeItem, and Refresh builds listMergedViewChargeItem from it; the total count and
    /// ExportExcel use the merged list.
    /// </summary>
    class VMUnChargeList_Setting : ViewModelBase
    {
        public VMUnChargeList_Setting()
        {
            // The fixed early start date makes the default range reach back over all older
            // charges, and the end date is the last day of the current month.
            dtmStartDate = dtmStartDate = new DateTime(1900, 1, 1);
            dtmEndDate = EnumHelper.LastDayOfMonth(DateTime.Now);
            // Items are added to a new list, so inserting the extra entry below leaves
            // Gloabal.listCompany unchanged.
            listCompany = new List<EntityTextValueConfig>();
            foreach (var item in Gloabal.listCompany)
            {
                listCompany.Add(item.Clone());
            }
            // An "all" choice with ID 0 is put first so it heads the selector; the building-status
            // "all" entry below sets intValue to 0 instead of intTextValueID.
            EntityTextValueConfig companyAll = new EntityTextValueConfig() { intTextValueID = 0, strText = "全部" };
            listCompany.Insert(0, companyAll);
            listBuildingStatus = new List<EntityTextValueConfig>();
            foreach (var item in Gloabal.listBuildingStatus)
            {
                listBuildingStatus.Add(item.Clone());
            }
            EntityTextValueConfig buildingStatusAll = new EntityTextValueConfig() { intValue = 0, strText = "全部" };
            listBuildingStatus.Insert(0, buildingStatusAll);
            listSetting = Gloabal.ListChargeSetting;
            // This sets the field rather than blnMergeItem, so construction does not call Refresh;
            // merging is on by default.
            _blnMergeItem = true;
        }

        List<EntityChargeSetting> listSetting;

        /// <summary>
        /// Holds the rows exactly as the last Query returned them, and Refresh reads them each time
        /// it rebuilds the merged list.
        /// </summary>
        public List<ViewChargeItem> listViewChargeItem { get; set; }
        /// <summary>
        /// Holds the rows that are shown and exported. With merging off it has one row per query
        /// row; with merging on it may have fewer.
        /// </summary>
        public List<ViewChargeItem> listMergedViewChargeItem { get; set; }

        public DateTime? dtmStartDate { get; set; }
        public DateTime? dtmEndDate { get; set; }
        public List<int> SelectedBuildingIDs { get; set; }
        public List<int> SelectedSettingIDs { get; set; }
        public string strHouseCode { get; set; }
        public string strClientName { get; set; }
        public List<int> SelectedBuldingStatusIDs { get; set; }

        public int? intCompanyID { get; set; }
        public List<EntityTextValueConfig> listCompany { get; set; }
        public List<EntityTextValueConfig> listBuildingStatus { get; set; }

        /// <summary>
        /// Counts the rows of the merged list, so after blnMergeItem changes it is only updated by
        /// the next Query.
        /// </summary>
        public int intTotalCount { get; set; }
        /// <summary>
        /// Summed from the unmerged rows. Merging adds each folded row's decMoney into the row it
        /// keeps, so the figure is the same either way.
        /// </summary>
        public decimal decTotalUnChargeMoney { get; set; }

        private bool _blnMergeItem;
        public bool blnMergeItem
        {
            get
            {
                return _blnMergeItem;
            }
            set
            {
                _blnMergeItem = value;
                // Setting the flag rebuilds the merged list at once from the last Query's rows.
                this.Refresh();
            }
        }

        /// <summary>
        /// Both dates must be set, since their .Value is read. The method returns whatever message
        /// the server passes out, starting from the empty string.
        /// </summary>
        public string Query()
        {
            string strMessage= "";
            this.listViewChargeItem = Gloabal.ApartmentServer.Report_GetUnChargeList(Gloabal.intApartmentInfoID,
                                                                                   dtmStartDate.Value, dtmEndDate.Value,
                                                                                   SelectedSettingIDs, SelectedBuildingIDs,
                                                                                   strHouseCode, SelectedBuldingStatusIDs,
                                                                                   intCompanyID, strClientName, false, out strMessage);

            this.decTotalUnChargeMoney = this.listViewChargeItem.Sum(c => c.decMoney);
            OnPropertyChanged("decTotalUnChargeMoney");

            // Refresh has to run before the count below, because intTotalCount is read from the
            // list Refresh rebuilds.
            this.Refresh();

            this.intTotalCount = this.listMergedViewChargeItem.Count;
            OnPropertyChanged("intTotalCount");

            return strMessage;
        }

        /// <summary>
        /// Rebuilds listMergedViewChargeItem in a single forward pass. It keeps the first remaining
        /// row, then adds into it the later rows of the same client that continue it day by day,
        /// removing them as they are used. Rows need to be grouped by client, because the scan for
        /// each kept row stops at the first row of another client.
        /// </summary>
        public void Refresh()
        {
            // Before the first Query there is nothing to merge.
            if (this.listViewChargeItem == null)
            {
                return;
            }
            // Rows go through Clone before merging, because merging writes into the fields of the
            // row it keeps.
            var listTemp = new List<ViewChargeItem>();
            foreach (var viewChargeItem in this.listViewChargeItem)
            {
                listTemp.Add(viewChargeItem.Clone());
            }
            this.listMergedViewChargeItem = new List<ViewChargeItem>();
            // Each pass of the outer loop emits exactly one row, so the loop ends once every row
            // has been either emitted or folded.
            while (listTemp.Count != 0)
            {
                var item = listTemp[0];
                this.listMergedViewChargeItem.Add(item);
                listTemp.Remove(item);
                // With blnMergeItem false the inner loop never runs, so every row is emitted
                // unchanged.
                for (int j = 0; j < listTemp.Count && blnMergeItem; j++)
                {
                    var item2 = listTemp[j];
                    if (item2.intClientID != item.intClientID)
                    {
                        break;
                    }
                    // Only rows of the ByTimes_eachDay charge type fold. For any other kept row
                    // the scan skips ahead to the end of that client's rows.
                    if (item.intChargeType != (int)EnumChargeType.ByTimes_eachDay)
                    {
                        continue;
                    }
                    if (item2.intChargeSettingID != item.intChargeSettingID)
                    {
                        continue;
                    }
                    if (!item.dtmEndDate.HasValue || !item2.dtmStartDate.HasValue)
                    {
                        continue;
                    }
                    // Rows must be back to back: a kept row that ends on the 31st only takes a row
                    // that starts the next day. Because dtmEndDate is moved forward after each
                    // fold, a chain of three monthly rows collapses into one.
                    if (item.dtmEndDate.HasValue && item.dtmEndDate.Value.AddDays(1) != item2.dtmStartDate.Value)
                    {
                        continue;
                    }
                    // Differing unit prices block a fold only when both prices are set; a null
                    // price on either side still allows the merge.
                    if (item.decUnitPrice != null && item2.decUnitPrice != null && item.decUnitPrice.Value != item2.decUnitPrice.Value)
                    {
                        continue;
                    }
                    if (item.strMemo != item2.strMemo)
                    {
                        continue;
                    }
                    // Meter readings are carried over only when both rows have start and end
                    // readings. The kept row keeps its start reading, takes the later end reading
                    // and adds the counts, so 100–150 (50) plus 150–180 (30) gives 100–180 (80).
                    if (item.decStartData != null && item.decEndData != null && item2.decStartData != null && item2.decEndData != null)
                    {
                        item.decEndData = item2.decEndData;
                        item.decCount += item2.decCount.Value;
                    }
                    // The amounts always add up, even when the readings were not merged.
                    item.decMoney += item2.decMoney;
                    item.decExemptMoney += item2.decExemptMoney;
                    item.decLateFee += item2.decLateFee;
                    item.dtmEndDate = item2.dtmEndDate;
                    // Removing a row shifts the later rows down by one, so j is stepped back to
                    // read the next row at the same index.
                    listTemp.Remove(item2);
                    j--;
                }
            }

            OnPropertyChanged("listMergedViewChargeItem");
        }

        /// <summary>
        /// Exports the merged rows, so the sheet follows the current blnMergeItem setting. Query
        /// must run first, or there is no list for the loop to read.
        /// </summary>
        public void ExportExcel()
        {
            System.Data.DataTable dt = new System.Data.DataTable("未收费明细查询(按收费项目查询)");
            dt.Columns.Add("客户编号");
            dt.Columns.Add("姓名");
            dt.Columns.Add("建筑面积");
            dt.Columns.Add("联系电话");
            dt.Columns.Add("帐户余额");
            dt.Columns.Add("费项名称");
            dt.Columns.Add("欠费金额");
            dt.Columns.Add("违约金");
            dt.Columns.Add("起码");
            dt.Columns.Add("止码");
            dt.Columns.Add("倍率");
            dt.Columns.Add("损耗");
            dt.Columns.Add("数量");
            dt.Columns.Add("单价");
            dt.Columns.Add("开始时间");
            dt.Columns.Add("结束时间");
            dt.Columns.Add("备注");
            foreach (var item in this.listMergedViewChargeItem)
            {
                DataRow row = dt.NewRow();
                // The leading apostrophe makes Excel store the house code as text, so a code such
                // as 0101 keeps its leading zero.
                row["客户编号"] = "'" + item.strHouseCode;
                row["姓名"] = item.strClientName;
                // Optional values that are null leave an empty cell. G29 prints a decimal without
                // trailing zeros, so 12.500 becomes 12.5.
                if (item.decFloorArea != null)
                {
                    row["建筑面积"] = item.decFloorArea.Value.ToString("G29");
                }
                row["联系电话"] = item.strContactPhone;
                row["帐户余额"] = item.decClientAccount.ToString("G29");
                row["费项名称"] = item.strSettingName;
                row["欠费金额"] = item.decMoney.ToString("G29");
                row["违约金"] = item.decLateFee.ToString("G29");
                if (item.decStartData != null)
                {
                    row["起码"] = item.decStartData.Value.ToString("G29");
                }
                if (item.decEndData != null)
                {
                    row["止码"] = item.decEndData.Value.ToString("G29");
                }
                if (item.decTimes != null)
                {
                    row["倍率"] = item.decTimes.Value.ToString("G29");
                }
                if (item.decWaste != null)
                {
                    row["损耗"] = item.decWaste.Value.ToString("G29");
                }
                if (item.decCount != null)
                {
                    row["数量"] = item.decCount.Value.ToString("G29");
                }
                if (item.decUnitPrice != null)
                {
                    row["单价"] = item.decUnitPrice.Value.ToString("G29");
                }
                if (item.dtmStartDate != null)
                {
                    row["开始时间"] = item.dtmStartDate.Value.ToString("yyyy-MM-dd");
                }
                if (item.dtmEndDate != null)
                {
                    row["结束时间"] = item.dtmEndDate.Value.ToString("yyyy-MM-dd");
                }
                row["备注"] = item.strMemo;
                dt.Rows.Add(row);
            }
            ExcelUtility target = new ExcelUtility(null, null, true);
            target.SetDataTable(dt, null);
        }
    }


    /// <summary>
    /// Backs the charge-rate statistics screen. Refresh fetches one ViewChargeRate row per charge
    /// item, and ExportExcel lays the rows out under a grouped header.
    /// </summary>
    public class VMChargeRate : ViewModelBase
    {
        public VMChargeRate()
        {
            // The data range defaults to the current calendar month, and operations are counted up
            // to the present moment.
            dtmDataStartDate = EnumHelper.FirstDayOfMonth(DateTime.Now);
            dtmDataEndDate = EnumHelper.LastDayOfMonth(DateTime.Now);
            dtmOperateEndDate = DateTime.Now;
        }

        public DateTime? dtmDataStartDate { get; set; }
        public DateTime? dtmDataEndDate { get; set; }
        public DateTime? dtmOperateEndDate { get; set; }
        public List<ViewChargeRate> listChargeRate { get; set; }

        public List<int> SelectedBuildingIDs { get; set; }
        public List<int> SelectedSettingIDs { get; set; }
        public List<int> SelectedBuldingStatusIDs { get; set; }

        public void Refresh()
        {
            // All three dates must be set. The data range is widened to whole days: the start is
            // cut back to midnight and the end becomes the last second of its day, so an end on
            // the 30th becomes 23:59:59 on the 30th.
            this.listChargeRate = Gloabal.ApartmentServer.Report_GetViewChargeRate(Gloabal.intApartmentInfoID,
                                                                                        dtmDataStartDate.Value.Date,
                                                                                        dtmDataEndDate.Value.Date.AddDays(1).AddSeconds(-1),
                                                                                        dtmOperateEndDate.Value,
                                                                                        SelectedSettingIDs, SelectedBuildingIDs, SelectedBuldingStatusIDs);
            this.OnPropertyChanged("listChargeRate");
        }

        /// <summary>
        /// Writes the report into the worksheet one cell at a time. Refresh must fill
        /// listChargeRate first.
        /// </summary>
        public void ExportExcel()
        {
            ExcelUtility excel = new ExcelUtility(null, null, true);
            // Excel is hidden while the cells are written, and its earlier visibility is put back
            // at the end.
            var visible = excel.m_ExcelApp.Visible;
            if (excel.m_ExcelApp.Visible)
            {
                excel.m_ExcelApp.Visible = false;
            }

            Microsoft.Office.Interop.Excel.Range range = null;
            object missing = Type.Missing;
            string cell = "";

            #region   标题
            // Each label is written into the top-left cell before the range is merged, so the
            // merged block shows that text.
            range = excel.m_Worksheet.Range["A1", missing];
            range.Value2 = "收费率统计";
            excel.Merge("A1", "Q1");
            range.VerticalAlignment = XlVAlign.xlVAlignCenter;
            range.HorizontalAlignment = XlHAlign.xlHAlignCenter;

            // Rows 2 to 4 form a three-level header. Column A spans all three rows. Each of four
            // groups (B–E, F–I, J–M, N–Q) spans four columns and is split into a current half and
            // a historical half. Each half is split again into client count and amount, or, for
            // the rate group, into by-client and by-amount.
            range = excel.m_Worksheet.Range["A2", missing];
            range.Value2 = "收费项目";
            excel.Merge("A2", "A4");

            range = excel.m_Worksheet.Range["B2", missing];
            range.Value2 = "应收";
            excel.Merge("B2", "E2");
            range = excel.m_Worksheet.Range["F2", missing];
            range.Value2 = "已收";
            excel.Merge("F2", "I2");
            range = excel.m_Worksheet.Range["J2", missing];
            range.Value2 = "未收";
            excel.Merge("J2", "M2");
            range = excel.m_Worksheet.Range["N2", missing];
            range.Value2 = "收费率";
            excel.Merge("N2", "Q2");

            range = excel.m_Worksheet.Range["B3", missing];
            range.Value2 = "当期";
            excel.Merge("B3", "C3");
            range = excel.m_Worksheet.Range["D3", missing];
            range.Value2 = "历史";
            excel.Merge("D3", "E3");
            range = excel.m_Worksheet.Range["F3", missing];
            range.Value2 = "当期";
            excel.Merge("F3", "G3");
            range = excel.m_Worksheet.Range["H3", missing];
            range.Value2 = "历史";
            excel.Merge("H3", "I3");
            range = excel.m_Worksheet.Range["J3", missing];
            range.Value2 = "当期";
            excel.Merge("J3", "K3");
            range = excel.m_Worksheet.Range["L3", missing];
            range.Value2 = "历史";
            excel.Merge("L3", "M3");
            range = excel.m_Worksheet.Range["N3", missing];
            range.Value2 = "当期";
            excel.Merge("N3", "O3");
            range = excel.m_Worksheet.Range["P3", missing];
            range.Value2 = "历史";
            excel.Merge("P3", "Q3");

            range = excel.m_Worksheet.Range["B4", missing];
            range.Value2 = "客户数";
            range = excel.m_Worksheet.Range["C4", missing];
            range.Value2 = "金额";
            range = excel.m_Worksheet.Range["D4", missing];
            range.Value2 = "客户数";
            range = excel.m_Worksheet.Range["E4", missing];
            range.Value2 = "金额";
            range = excel.m_Worksheet.Range["F4", missing];
            range.Value2 = "客户数";
            range = excel.m_Worksheet.Range["G4", missing];
            range.Value2 = "金额";
            range = excel.m_Worksheet.Range["H4", missing];
            range.Value2 = "客户数";
            range = excel.m_Worksheet.Range["I4", missing];
            range.Value2 = "金额";
            range = excel.m_Worksheet.Range["J4", missing];
            range.Value2 = "客户数";
            range = excel.m_Worksheet.Range["K4", missing];
            range.Value2 = "金额";
            range = excel.m_Worksheet.Range["L4", missing];
            range.Value2 = "客户数";
            range = excel.m_Worksheet.Range["M4", missing];
            range.Value2 = "金额";
            range = excel.m_Worksheet.Range["N4", missing];
            range.Value2 = "按客户";
            range = excel.m_Worksheet.Range["O4", missing];
            range.Value2 = "按金额";
            range = excel.m_Worksheet.Range["P4", missing];
            range.Value2 = "按客户";
            range = excel.m_Worksheet.Range["Q4", missing];
            range.Value2 = "按金额";
            #endregion

            // Centres and bolds the whole header block, A2:Q4.
            excel.SetAlignCenter("A2", "Q4");
            range = excel.m_Worksheet.Range["A2", "Q4"];
            range.Font.Bold = true;

            #region 具体数据
            // Data starts right below the header, and intiRow ends one past the last row written.
            int intiRow = 5;
            string objValue;
            foreach (ViewChargeRate cr in this.listChargeRate)
            {
                cell = "A" + intiRow;
                range = excel.m_Worksheet.Range[cell, cell];
                objValue = cr.strChargeName;
                range.Value2 = objValue;

                cell = "B" + intiRow;
                range = excel.m_Worksheet.Range[cell, cell];
                range.Value2 = cr.intThisShouldClientCount;
                cell = "C" + intiRow;
                range = excel.m_Worksheet.Range[cell, cell];
                // Money is written as text in N2 format, so 1234.5 appears as 1,234.50 under an
                // en-US culture.
                range.Value2 = (cr.decThisShouldMoney).ToString("N2");

                cell = "D" + intiRow;
                range = excel.m_Worksheet.Range[cell, cell];
                range.Value2 = cr.intBeforeShouldClientCount;
                cell = "E" + intiRow;
                range = excel.m_Worksheet.Range[cell, cell];
                range.Value2 = (cr.decBeforeShouldMoney).ToString("N2");

                cell = "F" + intiRow;
                range = excel.m_Worksheet.Range[cell, cell];
                range.Value2 = cr.intThisChargedClientCount;
                cell = "G" + intiRow;
                range = excel.m_Worksheet.Range[cell, cell];
                range.Value2 = cr.decThisShouldChargedMoney.ToString("N2");

                cell = "H" + intiRow;
                range = excel.m_Worksheet.Range[cell, cell];
                range.Value2 = cr.intBeforeChargedClientCount;
                cell = "I" + intiRow;
                range = excel.m_Worksheet.Range[cell, cell];
                range.Value2 = cr.decBeforeShouldChargedMoney.ToString("N2");

                cell = "J" + intiRow;
                range = excel.m_Worksheet.Range[cell, cell];
                range.Value2 = cr.intThisUnChargedClientCount_Total;
                cell = "K" + intiRow;
                range = excel.m_Worksheet.Range[cell, cell];
                range.Value2 = cr.decThisUnChargedMoney_Total.ToString("N2");

                cell = "L" + intiRow;
                range = excel.m_Worksheet.Range[cell, cell];
                range.Value2 = cr.intBeforeUnChargedClientCount_Total;
                cell = "M" + intiRow;
                range = excel.m_Worksheet.Range[cell, cell];
                range.Value2 = cr.decBeforeUnChargedMoney_Total.ToString("N2");

                cell = "N" + intiRow;
                range = excel.m_Worksheet.Range[cell, cell];
                // Rates use the P format, so a stored fraction of 0.875 appears as 87.50 percent,
                // laid out according to the current culture.
                range.Value2 = cr.decThisClientRate.ToString("p");
                cell = "O" + intiRow;
                range = excel.m_Worksheet.Range[cell, cell];
                range.Value2 = cr.decThisMoneyRate.ToString("p");

                cell = "P" + intiRow;
                range = excel.m_Worksheet.Range[cell, cell];
                range.Value2 = cr.decBeforeClientRate.ToString("p");
                cell = "Q" + intiRow;
                range = excel.m_Worksheet.Range[cell, cell];
                range.Value2 = cr.decBeforeMoneyRate.ToString("p");

                intiRow++;
            }
            #endregion


            // Borders and column widths cover the header and every data row. With no rows, intiRow
            // is still 5, so only A2:Q4 gets borders.
            range = excel.m_Worksheet.Range["A2", "Q" + (intiRow - 1)];
            range.Borders.LineStyle = 1;
            range.EntireColumn.AutoFit();

            excel.m_ExcelApp.Visible = visible;
        }
    }

    /// <summary>
    /// Sums up how a client's account balance was used across the given charge batches.
    /// </summary>
    class VMAutopayDetailForClient : ViewModelBase
    {
        public VMAutopayDetailForClient(List<int> listChargeBatchID)
        {
            // Loads at once, so the server is called while the object is being constructed.
            this.Refresh(listChargeBatchID);
        }

        public List<ViewChargedHistory> listAutopay { get; set; }
        public string strHouseCode { get; set; }
        public string strClientName { get; set; }
        public decimal decLastAccount { get; set; }
        public decimal decThisAccount { get; set; }
        public decimal decUseAccount { get; set; }

        public void Refresh(List<int> listChargeBatchID)
        {
            listAutopay = Gloabal.ApartmentServer.Report_GetUseAccountDetailByBatchIDs(listChargeBatchID);
            // The client details come from the first row. First throws on an empty result, so the
            // batches must yield at least one row.
            strHouseCode = listAutopay.First().strHouseCode;
            strClientName = listAutopay.First().strClientName;
            // The opening balance is the largest before-balance and the closing balance the
            // smallest after-balance. With batches 500→300 and 300→100, that gives 500 and 100,
            // and a use of 200 + 200 = 400.
            decLastAccount = listAutopay.Max(c => c.decLastAccount);
            decThisAccount = listAutopay.Min(c => c.decThisAccount);
            decUseAccount = listAutopay.Sum(c => c.decUseAccount);
            // Notifications are raised only after every field has been set, so bound views never
            // read a half-updated summary.
            OnPropertyChanged("listAutopay");
            OnPropertyChanged("strHouseCode");
            OnPropertyChanged("strClientName");
            OnPropertyChanged("decLastAccount");
            OnPropertyChanged("decThisAccount");
            OnPropertyChanged("decUseAccount");
        }
    }
}
