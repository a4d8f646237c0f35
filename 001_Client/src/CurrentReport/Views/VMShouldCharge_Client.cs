/*
 * Builds a per-client receivables report for a WPF list view. Query loads detail records from the
 * apartment server for the chosen dates, buildings, fee settings and house code. It then filters
 * them by charge status, computes the totals and calls Refresh. Refresh turns the filtered records
 * into a DataTable with one row per client plus a totals row, adding one column per distinct
 * charge name and inserting matching GridView columns whose cells show an amount in a status
 * color. ExportExcel copies that table into one with Chinese headers for ExcelUtility, so it needs
 * Refresh to have built the table, and Refresh in turn uses the totals set by Query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Data;
using Model;
using System.Windows.Data;
using Client.Utility;

namespace Client.CurrentReport.Views
{
    class VMShouldCharge_Client : ViewModelBase
    {
        /// <summary>
        /// Keeps the grid so Refresh can rebuild its charge columns. It also sets defaults: the
        /// date range comes from the month helpers applied to today, the operation end date is now,
        /// and the selected status is -1, which Query treats as no filter.
        /// </summary>
        public VMShouldCharge_Client(GridView objGridView)
        {
            _GridView = objGridView;

            dtmStartDate = Model.EnumHelper.FirstDayOfMonth(DateTime.Now);
            dtmEndDate = Model.EnumHelper.LastDayOfMonth(DateTime.Now);
            dtmOperateEndDate = DateTime.Now;
            _blnMerge = true;

            listChargeStatus = new List<ChargeStatus>();
            // Codes 0 and 1 are compared with each record's intChargeStatus in Query; -1 matches
            // no record and is special-cased to keep every row.
            ChargeStatus objStatus_ALL = new ChargeStatus() { intChargeStatus = -1, strStatusName = "全部" };
            listChargeStatus.Add(objStatus_ALL);
            ChargeStatus objStatus_Not = new ChargeStatus() { intChargeStatus = 0, strStatusName = "未收" };
            listChargeStatus.Add(objStatus_Not);
            ChargeStatus objStatus_Done = new ChargeStatus() { intChargeStatus = 1, strStatusName = "已收" };
            listChargeStatus.Add(objStatus_Done);

            SelectedChargeStatus = listChargeStatus[0];
        }

        #region 属性
        /// <summary>
        /// Grid whose columns 0 to 7 are fixed; Refresh removes and reinserts the charge columns
        /// from index 8 onward and keeps the last column in place.
        /// </summary>
        GridView _GridView;
        bool _blnMerge;

        #region 绑定
        /// <summary>
        /// Unfiltered result of the last Query.
        /// </summary>
        private List<ViewShouldCharge> _listViewShouldCharge;
        public List<ViewShouldCharge> listViewShouldCharge { get { return _listViewShouldCharge; } set { _listViewShouldCharge = value; } }

        /// <summary>
        /// Status-filtered subset; the totals, the bound table and therefore the export are all
        /// built from this list, not from the raw one.
        /// </summary>
        private List<ViewShouldCharge> _listViewShouldChargeForBind;
        public List<ViewShouldCharge> listViewShouldChargeForBind { get { return _listViewShouldChargeForBind; } set { _listViewShouldChargeForBind = value; } }

        /// <summary>
        /// Columns 0 to 8 are fixed and created in this order by Refresh; from column 9 on there is
        /// one column per charge name holding ShouldCharge_Content values.
        /// </summary>
        private DataTable _tblBind;
        public DataTable tblBind { get { return _tblBind; } set { _tblBind = value; } }

        private List<ChargeStatus> _listChargeStatus;
        public List<ChargeStatus> listChargeStatus { get { return _listChargeStatus; } set { _listChargeStatus = value; } }

        private ChargeStatus _SelectedChargeStatus;
        public ChargeStatus SelectedChargeStatus { get { return _SelectedChargeStatus; } set { _SelectedChargeStatus = value; } }

        private string _strHouseCode;
        public string strHouseCode { get { return _strHouseCode; } set { _strHouseCode = value; } }

        private DateTime _dtmStartDate;
        public DateTime dtmStartDate { get { return _dtmStartDate; } set { _dtmStartDate = value; } }
        private DateTime _dtmEndDate;
        public DateTime dtmEndDate { get { return _dtmEndDate; } set { _dtmEndDate = value; } }
        private DateTime _dtmOperateEndDate;
        public DateTime dtmOperateEndDate { get { return _dtmOperateEndDate; } set { _dtmOperateEndDate = value; } }

        private List<int> _SelectedBuildingIDs;
        public List<int> SelectedBuildingIDs { get { return _SelectedBuildingIDs; } set { _SelectedBuildingIDs = value; } }

        private List<int> _SelectedSettingIDs;
        public List<int> SelectedSettingIDs { get { return _SelectedSettingIDs; } set { _SelectedSettingIDs = value; } }

        /// <summary>
        /// Counts distinct client IDs, not records, so a client with three charge lines counts
        /// once.
        /// </summary>
        private int _intTotalCount;
        public int intTotalCount { get { return _intTotalCount; } set { _intTotalCount = value; } }
        
        private decimal _decTotalShouldMoney;
        public decimal decTotalShouldMoney { get { return _decTotalShouldMoney; } set { _decTotalShouldMoney = value; } }
        
        /// <summary>
        /// Nullable because the summed record fields are nullable; Refresh turns a null into 0 when
        /// it writes the totals row.
        /// </summary>
        private decimal? _decTotalChargeMoney;
        public decimal? decTotalChargeMoney { get { return _decTotalChargeMoney; } set { _decTotalChargeMoney = value; } }
        
        private decimal? _decTotalUnChargeMoney;
        public decimal? decTotalUnChargeMoney { get { return _decTotalUnChargeMoney; } set { _decTotalUnChargeMoney = value; } }
        
        private decimal? _decTotalUseAccount;
        public decimal? decTotalUseAccount { get { return _decTotalUseAccount; } set { _decTotalUseAccount = value; } }
        
        private decimal? _decTotalLateFee;
        public decimal? decTotalLateFee { get { return _decTotalLateFee; } set { _decTotalLateFee = value; } }
        
        private decimal? _decTotalExemptMoney;
        public decimal? decTotalExemptMoney { get { return _decTotalExemptMoney; } set { _decTotalExemptMoney = value; } }

        /// <summary>
        /// Setting this rebuilds the table at once through Refresh, which does nothing before the
        /// first Query.
        /// </summary>
        public bool blnMerge
        {
            get { return _blnMerge; }
            set
            {
                _blnMerge = value;
                Refresh();
            }
        }
        #endregion

        #endregion

        #region 方法
        /// <summary>
        /// Must run before Refresh can show anything, because Refresh returns early while the
        /// filtered list is null and uses the totals set here for its last row.
        /// </summary>
        public void Query()
        {
            listViewShouldCharge = Gloabal.ApartmentServer.Report_GetChargeRate_ShouldCharge_Detail(Gloabal.intApartmentInfoID, dtmStartDate, dtmEndDate, dtmOperateEndDate, SelectedSettingIDs, SelectedBuildingIDs, null, null, strHouseCode);
            if (SelectedChargeStatus.intChargeStatus == -1)
            {
                listViewShouldChargeForBind = listViewShouldCharge;
            }
            else
            {
                listViewShouldChargeForBind = listViewShouldCharge.Where(c => c.intChargeStatus == SelectedChargeStatus.intChargeStatus).ToList();
            }

            // Totals follow the filtered list, so choosing status 1 gives totals for collected
            // records only.
            intTotalCount = listViewShouldChargeForBind.Select(c => c.intClientID).Distinct().Count();
            decTotalShouldMoney = listViewShouldChargeForBind.Sum(c => c.decShouldMoney);
            decTotalChargeMoney = listViewShouldChargeForBind.Sum(c => c.decChargeMoney);
            decTotalUseAccount = listViewShouldChargeForBind.Sum(c => c.decUseAccount);
            decTotalLateFee = listViewShouldChargeForBind.Sum(c => c.decLateFee);
            // Counts the full should-pay amount of every status-0 record, while the per-client
            // rows in Refresh sum each record's own decUnChargeMoney instead.
            decTotalUnChargeMoney = listViewShouldChargeForBind.Where(c => c.intChargeStatus == 0).Sum(c => c.decShouldMoney);
            decTotalExemptMoney = listViewShouldChargeForBind.Sum(c => c.decExemptMoney);

            // The setters raise no notifications, so each total is announced here for the bound
            // labels to update.
            OnPropertyChanged("intTotalCount");
            OnPropertyChanged("decTotalShouldMoney");
            OnPropertyChanged("decTotalChargeMoney");
            OnPropertyChanged("decTotalUnChargeMoney");
            OnPropertyChanged("decTotalUseAccount");
            OnPropertyChanged("decTotalLateFee");
            OnPropertyChanged("decTotalExemptMoney");
            Refresh();
        }
        public void Refresh()
        {
            // No query has run yet, so there is no data to lay out.
            if (listViewShouldChargeForBind == null)
                return;

            // A new table on every call keeps charge columns from an earlier query out of the new
            // one.
            tblBind = new DataTable();
            tblBind.Columns.Add("intClientID", typeof(int));
            tblBind.Columns.Add("strHouseCode", typeof(string));
            tblBind.Columns.Add("strClientName", typeof(string));
            tblBind.Columns.Add("decShouldMoney", typeof(decimal));
            tblBind.Columns.Add("decUnChargeMoney", typeof(decimal));
            tblBind.Columns.Add("decChargeMoney", typeof(decimal));
            tblBind.Columns.Add("decUseAccount", typeof(decimal));
            tblBind.Columns.Add("decLateFee", typeof(decimal));
            tblBind.Columns.Add("decExemptMoney", typeof(decimal));

            int intIndex = 8; //费项起始列
            // Walks backwards from the next-to-last column down to 8 so removals don't shift the
            // indexes still to visit. With 12 columns it removes 10, 9 and 8, leaving 0 to 7 and
            // 11.
            for (int i = _GridView.Columns.Count - 2; i >= intIndex; i--)
            {
                _GridView.Columns.RemoveAt(i);
            }

            // Distinct names keep the order of first appearance, which becomes the column order in
            // both the table and the grid.
            List<string> listChargeName = listViewShouldChargeForBind.Select(c => c.strChargeName).Distinct().ToList();
            DataRow objRow, objFindRow;
            ShouldCharge_Content objContent, objFindContent;
            foreach (string strChargeName in listChargeName)
            {
                // The column name is the charge name itself, which the cell bindings below and
                // ExportExcel both use to find the cell.
                tblBind.Columns.Add(strChargeName, typeof(ShouldCharge_Content));

                GridViewColumn objGridViewColumn = new GridViewColumn();
                objGridViewColumn.Header = " " + strChargeName + " ";
                DataTemplate objCellTemplate = new DataTemplate();
                System.Windows.FrameworkElementFactory objFactory = new System.Windows.FrameworkElementFactory(typeof(System.Windows.Controls.TextBlock));
                // G29 prints the decimal without trailing zeros, so 100.50 shows as 100.5.
                Binding objBindMoney = new Binding();
                objFactory.SetBinding(TextBlock.TextProperty, objBindMoney);
                objBindMoney.Path = new PropertyPath(strChargeName + ".decMoney");
                objBindMoney.StringFormat = "G29";
                // Foreground is bound to a color name string that WPF converts to a brush, so
                // strColor must hold a known color name.
                Binding objBindColor = new Binding();
                objFactory.SetBinding(TextBlock.ForegroundProperty, objBindColor);
                objBindColor.Path = new PropertyPath(strChargeName + ".strColor");
                objCellTemplate.VisualTree = objFactory;
                objGridViewColumn.CellTemplate = objCellTemplate;
                // Inserting at 8, 9, 10 and so on keeps the list order and places all charge
                // columns before the preserved last column.
                _GridView.Columns.Insert(intIndex++, objGridViewColumn);
            }

            foreach (ViewShouldCharge objViewShouldCharge in listViewShouldChargeForBind)
            {
                // The first record seen for a client creates its row, and the fixed amount columns
                // are filled right away from all of that client's records. Later records for the
                // same client then only touch their charge cell.
                if (tblBind.AsEnumerable().Count(c => c.Field<int>("intClientID") == objViewShouldCharge.intClientID) == 0)
                {
                    objRow = tblBind.NewRow();
                    objRow.SetField<int>("intClientID", (int)objViewShouldCharge.intClientID);
                    objRow.SetField<string>("strHouseCode", objViewShouldCharge.strHouseCode);
                    objRow.SetField<string>("strClientName", objViewShouldCharge.strClientName);
                    objRow.SetField<decimal>("decShouldMoney", listViewShouldChargeForBind.Where(c => c.intClientID == objViewShouldCharge.intClientID).Sum(c => c.decShouldMoney));
                    objRow.SetField<decimal>("decUnChargeMoney", listViewShouldChargeForBind.Where(c => c.intClientID == objViewShouldCharge.intClientID).Sum(c => c.decUnChargeMoney));
                    // Null amounts count as 0 so a missing value doesn't make the client's sum
                    // null.
                    objRow.SetField<decimal>("decChargeMoney", listViewShouldChargeForBind.Where(c => c.intClientID == objViewShouldCharge.intClientID).Sum(c => c.decChargeMoney ?? 0));
                    objRow.SetField<decimal>("decUseAccount", listViewShouldChargeForBind.Where(c => c.intClientID == objViewShouldCharge.intClientID).Sum(c => c.decUseAccount ?? 0));
                    objRow.SetField<decimal>("decLateFee", listViewShouldChargeForBind.Where(c => c.intClientID == objViewShouldCharge.intClientID).Sum(c => c.decLateFee ?? 0));
                    objRow.SetField<decimal>("decExemptMoney", listViewShouldChargeForBind.Where(c => c.intClientID == objViewShouldCharge.intClientID).Sum(c => c.decExemptMoney ?? 0));

                    objContent = new ShouldCharge_Content();
                    objContent.decMoney = objViewShouldCharge.decShouldMoney;
                    // Status 0 shows black; any other status shows red.
                    if (objViewShouldCharge.intChargeStatus == 0)//未收
                    {
                        objContent.strColor = "Black";
                    }
                    else
                    {
                        objContent.strColor = "Red";
                    }
                    objContent.intClientID = (int)objViewShouldCharge.intClientID;
                    objRow.SetField<ShouldCharge_Content>(objViewShouldCharge.strChargeName, objContent);

                    tblBind.Rows.Add(objRow);
                }
                else
                {
                    // Single finds exactly one row because a row is only added when the count
                    // above is zero.
                    objFindRow = tblBind.AsEnumerable().Single(c => c.Field<int>("intClientID") == objViewShouldCharge.intClientID);

                    objFindContent = objFindRow.Field<ShouldCharge_Content>(objViewShouldCharge.strChargeName);
                    // Null means this client already has a row but no earlier record for this
                    // charge.
                    if (objFindContent == null)
                    {
                        objFindContent = new ShouldCharge_Content();
                        objFindContent.decMoney = objViewShouldCharge.decShouldMoney;
                        objFindContent.intClientID = (int)objViewShouldCharge.intClientID;
                        if (objViewShouldCharge.intChargeStatus == 0)//未收
                        {
                            objFindContent.strColor = "Black";
                        }
                        else
                        {
                            objFindContent.strColor = "Red";
                        }
                    }
                    else
                    {
                        // Black stays black only when another unpaid record arrives, and red stays
                        // red only when another status-1 record arrives. Any other mix turns the
                        // cell DarkViolet and adds the amounts. For example, 100 unpaid followed
                        // by 50 collected gives 150 in DarkViolet.
                        if (objFindContent.strColor == "Black" && objViewShouldCharge.intChargeStatus == 0)//未收
                        {
                            objFindContent.strColor = "Black";
                        }
                        else if (objFindContent.strColor == "Red" && objViewShouldCharge.intChargeStatus == 1)//已收
                        {
                            objFindContent.strColor = "Red";
                        }
                        else
                        {
                            objFindContent.strColor = "DarkViolet";
                        }
                        objFindContent.decMoney = objFindContent.decMoney + objViewShouldCharge.decShouldMoney;
                    }

                    objFindRow.SetField<ShouldCharge_Content>(objViewShouldCharge.strChargeName, objFindContent);
                }
            }

            // Totals row marked with client ID -1 and a label in the house-code column; the client
            // name is left empty. Its fixed amounts come from the totals Query computed, not from
            // the rows above.
            objRow = tblBind.NewRow();
            objRow.SetField<int>("intClientID", -1);
            objRow.SetField<string>("strHouseCode", "合计");
            objRow.SetField<decimal>("decShouldMoney", decTotalShouldMoney);
            objRow.SetField<decimal>("decUnChargeMoney", decTotalUnChargeMoney ?? 0);
            objRow.SetField<decimal>("decChargeMoney", decTotalChargeMoney ?? 0);
            objRow.SetField<decimal>("decUseAccount", decTotalUseAccount ?? 0);
            objRow.SetField<decimal>("decLateFee", decTotalLateFee ?? 0);
            objRow.SetField<decimal>("decExemptMoney", decTotalExemptMoney ?? 0);
            // Starts at 9, the first charge column, and sums decShouldMoney over all filtered
            // records with that charge name. The result is always black whatever the statuses are.
            for (int i = 9; i < tblBind.Columns.Count; i++)
            {
                string strColumnName = tblBind.Columns[i].ColumnName;
                objContent = new ShouldCharge_Content();
                objContent.intClientID = -1;
                objContent.decMoney = listViewShouldChargeForBind.Where(c => c.strChargeName == strColumnName).Sum(c => c.decShouldMoney);
                objContent.strColor = "Black";
                objRow.SetField<ShouldCharge_Content>(strColumnName, objContent);
            }
            tblBind.Rows.Add(objRow);

            // The tblBind setter raises no notification, so the grid is told here that the table
            // was replaced.
            OnPropertyChanged("tblBind");
        }

        public void ExportExcel()
        {
            // Needs tblBind to have been built by Refresh; before that it is null and cannot be
            // read.
            DataTable tbl = new DataTable("应收费明细报表");
            tbl.Columns.Add("客户编号");
            tbl.Columns.Add("姓名");
            tbl.Columns.Add("应收金额");
            tbl.Columns.Add("未收金额");
            tbl.Columns.Add("实收金额");
            tbl.Columns.Add("冲销金额");
            tbl.Columns.Add("违约金");
            tbl.Columns.Add("优惠");

            // Column 9 is the first charge column in tblBind; intClientID is not exported, so the
            // export has 8 fixed columns before the charge columns.
            int intIndex = 9; //费项起始列号
            for (int i = intIndex; i < tblBind.Columns.Count; i++)
            {
                tbl.Columns.Add(tblBind.Columns[i].ColumnName);
            }

            DataRow objRow;
            string strColumnName;
            ShouldCharge_Content objContent;
            foreach (DataRow row in tblBind.Rows)
            {
                objRow = tbl.NewRow();
                // A leading apostrophe is the spreadsheet convention for text, so a house code is
                // not read as a number; the totals label gets it too.
                objRow["客户编号"] = "'" + row["strHouseCode"];
                objRow["姓名"] = row["strClientName"];
                objRow["应收金额"] = row["decShouldMoney"];
                objRow["未收金额"] = row["decUnChargeMoney"];
                objRow["实收金额"] = row["decChargeMoney"];
                objRow["冲销金额"] = row["decUseAccount"];
                objRow["违约金"] = row["decLateFee"];
                objRow["优惠"] = row["decExemptMoney"];

                // Charge columns start at 8 here, one less than in tblBind, because of the missing
                // intClientID column.
                intIndex = 8; //费项起始列号
                for (int i = intIndex; i < tbl.Columns.Count; i++)
                {
                    strColumnName = tbl.Columns[i].ColumnName;
                    objContent = row.Field<ShouldCharge_Content>(strColumnName);
                    // A null cell means this client has no record for that charge, so the export
                    // cell stays empty.
                    if (objContent == null)
                        continue;
                    // The cell color is carried as a suffix: black has none, red adds "@3" and
                    // DarkViolet adds "@5"; any other color leaves the cell empty.
                    if (objContent.strColor == "Black")
                    {
                        objRow[strColumnName] = objContent.decMoney.ToString("G29");
                    }
                    else if (objContent.strColor == "Red")
                    {
                        objRow[strColumnName] = objContent.decMoney.ToString("G29") + "@3";
                    }
                    else if (objContent.strColor == "DarkViolet")
                    {
                        objRow[strColumnName] = objContent.decMoney.ToString("G29") + "@5";
                    }
                }

                tbl.Rows.Add(objRow);
            }

            // The finished table, with the totals row last, goes to ExcelUtility along with the
            // "@" argument.
            ExcelUtility objExcelUtility = new ExcelUtility(null, null, true);
            objExcelUtility.SetDataTable(tbl, "@");
        }
        #endregion
    }
}
