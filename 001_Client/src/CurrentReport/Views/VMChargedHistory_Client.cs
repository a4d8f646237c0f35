/*
 * Backs a WPF view of charged-history records. It holds filter values bound from the view and asks
 * Gloabal.ApartmentServer for matching records. Refresh folds those records into tblBind, with one
 * row per charge batch plus a trailing totals row, and adds one grid column per distinct charge
 * name. Each Refresh rebuilds the table and the extra grid columns, so earlier checkbox choices
 * are discarded. CheckAll, CacelSelect and SelectContinous edit the blnChecked column, and
 * PrintBatch, ExportExcel and the audit methods then act only on checked rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;
using Client.ChargeClient.Views;
using Service;
using System.IO;
using System.Windows;
using System.Windows.Data;
using Client.Utility;
using System.Windows.Controls;
using DAL;
using System.Data;
using System.Collections;

namespace Client.CurrentReport.Views
{
    /// <summary>
    /// tblBind starts with 19 fixed columns and the grid keeps its first 16 columns; charge-name
    /// columns follow both, and ExportExcel depends on that 19-column offset.
    /// </summary>
    class VMChargedHistory_Client : ModelBase
    {
        /// <summary>
        /// Grid whose columns from index 16 onward are replaced by Refresh to match the charge
        /// names found.
        /// </summary>
        GridView _GridView;
        /// <summary>
        /// Fills each filter list and puts the catch-all entry first where one exists (-1 for
        /// charge status and ticket type, 0 for company). It then selects a default entry in each
        /// list and loads today's records. The selections must be set before Refresh, which reads
        /// SelectedChargeStatus, SelectedTitcktType, SelectedChargeHistoryOrderWay and
        /// SelectedMoneyType.
        /// </summary>
        public VMChargedHistory_Client(GridView objGridView)
            : base(null, null)
        {
            SelectedBuildingIDs = new List<int>();
            SelectedSettingIDs = new List<int>();
            _GridView = objGridView;

            // A new list is built from Clone copies, so inserting the catch-all entry at index 0
            // leaves Gloabal.listCompany untouched.
            listCompany = new List<EntityTextValueConfig>(); foreach (EntityTextValueConfig item in Gloabal.listCompany)
            {
                listCompany.Add(item.Clone());
            }
            EntityTextValueConfig itemAll = new EntityTextValueConfig() { intTextValueID = 0, strText = "全部" };
            listCompany.Insert(0, itemAll);

            listChargeStatus = new List<ChargeStatus>();
            // -1 is the no-filter value; Refresh sends null in its place.
            ChargeStatus itemModelAll = new ChargeStatus() { intChargeStatus = -1, strStatusName = "全部" };
            listChargeStatus.Add(itemModelAll);
            ChargeStatus itemModelNoRefund = new ChargeStatus() { intChargeStatus = 1, strStatusName = "已收未退记录" };
            listChargeStatus.Add(itemModelNoRefund);
            ChargeStatus itemModelRefunded = new ChargeStatus() { intChargeStatus = 2, strStatusName = "被退费记录" };
            listChargeStatus.Add(itemModelRefunded);
            ChargeStatus itemRefund = new ChargeStatus() { intChargeStatus = 3, strStatusName = "退费记录" };
            listChargeStatus.Add(itemRefund);
            SelectedChargeStatus = listChargeStatus[0];

            // This list has no catch-all entry; filtering goes through SelectedAuditStatusIDs
            // instead. Refresh and the audit methods also use the list to turn intAuditStatus
            // codes into names with Single, so each code must appear exactly once.
            listAuditStatus = new List<AuditStatus>();
            AuditStatus itemNotSubmit = new AuditStatus() { intAuditStatus = 1, strAuditName = "未提交" };
            listAuditStatus.Add(itemNotSubmit);
            AuditStatus itemSubmit = new AuditStatus() { intAuditStatus = 2, strAuditName = "已提交" };
            listAuditStatus.Add(itemSubmit);
            AuditStatus itemSuccess = new AuditStatus() { intAuditStatus = 3, strAuditName = "审核通过" };
            listAuditStatus.Add(itemSuccess);
            AuditStatus itemFail = new AuditStatus() { intAuditStatus = 4, strAuditName = "审核不通过" };
            listAuditStatus.Add(itemFail);

            listTicketType = new List<TicketType>();
            // As with charge status, -1 means no filter. Refresh also uses this list to name each
            // record's ticket type.
            TicketType itemAllTicketType = new TicketType() { intTicketType = -1, strTicketName = "全部" };
            listTicketType.Add(itemAllTicketType);
            TicketType itemPrintTicket = new TicketType() { intTicketType = 1, strTicketName = "打印收据" };
            listTicketType.Add(itemPrintTicket);
            TicketType itemPenHandTicket = new TicketType() { intTicketType = 2, strTicketName = "手工收据" };
            listTicketType.Add(itemPenHandTicket);
            TicketType itemInvoice = new TicketType() { intTicketType = 3, strTicketName = "发票" };
            listTicketType.Add(itemInvoice);
            SelectedTitcktType = listTicketType[0];

            // Only ClientCode keeps the server's order; any other choice is re-sorted locally in
            // Refresh.
            listOrderWay = new List<ChargeHistoryOrderWay>();
            ChargeHistoryOrderWay itemOrderWayOperateDate = new ChargeHistoryOrderWay() { enumOrderyWay = Model.ViewChargedHistory.OrderyWay.OperateDate, strOrderName = "操作时间" };
            listOrderWay.Add(itemOrderWayOperateDate);
            ChargeHistoryOrderWay itemOrderWayClientCode = new ChargeHistoryOrderWay() { enumOrderyWay = Model.ViewChargedHistory.OrderyWay.ClientCode, strOrderName = "客户编号" };
            listOrderWay.Add(itemOrderWayClientCode);
            SelectedChargeHistoryOrderWay = listOrderWay[0];

            // Type 1 fills each charge cell with charge plus exempt plus account use minus late
            // fee; type 2 uses the charged money only.
            listMoneyType = new List<MoneyType>();
            MoneyType itemShouldMoney = new MoneyType() { intMoneyType = 1, strMoneyName = "应收金额" };
            listMoneyType.Add(itemShouldMoney);
            MoneyType itemPayMoney = new MoneyType() { intMoneyType = 2, strMoneyName = "实收金额" };
            listMoneyType.Add(itemPayMoney);
            SelectedMoneyType = listMoneyType[0];
            // Range runs from midnight today to one second before the next midnight.
            // SelectedPayIDs and SelectedAuditStatusIDs are still null here and are passed as
            // null.
            Refresh(DateTime.Now.Date, DateTime.Now.Date.AddDays(1).AddSeconds(-1));
        }

        public string strPrintSn
        {
            get;
            set;
        }

        public string strOperatorName
        {
            get;
            set;
        }
        public string strHouseCode
        {
            get;
            set;
        }
        public string strClientName
        {
            get;
            set;
        }

        public string strBatchMemo
        {
            get;
            set;
        }

        /// <summary>
        /// Zero, the catch-all entry's value, and null both mean no company filter.
        /// </summary>
        public int? intCompanyID
        {
            get;
            set;
        }

        public List<EntityTextValueConfig> listCompany
        {
            get;
            set;
        }

        public List<int> SelectedBuildingIDs
        {
            get;
            set;
        }

        public List<int> SelectedSettingIDs
        {
            get;
            set;
        }

        /// <summary>
        /// Not set by the constructor, so null until the view assigns it.
        /// </summary>
        public List<int> SelectedPayIDs
        {
            get;
            set;
        }

        public List<int> SelectedAuditStatusIDs
        {
            get;
            set;
        }

        public List<ChargeStatus> listChargeStatus
        {
            get;
            set;
        }

        public ChargeStatus SelectedChargeStatus
        {
            get;
            set;
        }


        public List<AuditStatus> listAuditStatus
        {
            get;
            set;
        }

        public List<TicketType> listTicketType
        {
            get;
            set;
        }

        public TicketType SelectedTitcktType
        {
            get;
            set;
        }

        public List<MoneyType> listMoneyType
        {
            get;
            set;
        }

        public MoneyType SelectedMoneyType
        {
            get;
            set;
        }

        public List<ChargeHistoryOrderWay> listOrderWay
        {
            get;
            set;
        }

        public ChargeHistoryOrderWay SelectedChargeHistoryOrderWay
        {
            get;
            set;
        }

        public List<EntityBuilding> listBuilding
        {
            get;
            set;
        }

        /// <summary>
        /// One row per charge batch, followed by a totals row whose strHouseCode and
        /// intChargeBatchID stay DBNull.
        /// </summary>
        public DataTable tblBind { get; set; }

        /// <summary>
        /// Counts batch rows only; it is read before the totals row is added.
        /// </summary>
        public int intTotalCount { get; set; }
        /// <summary>
        /// These sums cover every fetched record, not only checked rows.
        /// </summary>
        public decimal decTotalShouldMoney { get; set; }
        public decimal decTotalChargeMoney { get; set; }
        public decimal decTotalExemptMoney { get; set; }
        public decimal decTotalUseAccount { get; set; }
        public decimal decTotalLateFee { get; set; }

        /// <summary>
        /// Passed straight to the server query as a second date range, alongside Refresh's own
        /// start and end.
        /// </summary>
        public DateTime?  dtmStartDateFrom { get; set; }
        public DateTime?  dtmStartDateTo { get; set; }

        /// <summary>
        /// Skips rows whose strHouseCode is DBNull. Every batch row gets a non-null code in
        /// Refresh, so only the totals row is skipped and it is never checked by this method. Does
        /// nothing while no table exists.
        /// </summary>
        public void CheckAll(bool blnChecked)
        {
            if (tblBind == null)
            {
                return;
            }
            foreach (DataRow dr in tblBind.Rows)
            {
                if (dr["strHouseCode"] == DBNull.Value)
                {
                    continue;
                }
                dr["blnChecked"] = blnChecked;
            }
        }
        /// <summary>
        /// Fetches records for the range and current filters, then rebuilds the totals, the grid's
        /// charge columns and tblBind. Records sharing an intChargeBatchID collapse into one row.
        /// The first record of a batch sets the descriptive fields; later records add to the four
        /// money columns and to their own charge-name cell.
        /// </summary>
        public void Refresh(DateTime? dtmStart, DateTime? dtmEnd)
        {
            // The catch-all -1 becomes null so the server applies no filter on it.
            int? intChargeStatus = null;
            if (SelectedChargeStatus.intChargeStatus != -1)
            {
                intChargeStatus = SelectedChargeStatus.intChargeStatus;
            }
            int? intTicketType = null;
            if (SelectedTitcktType.intTicketType != -1)
            {
                intTicketType = SelectedTitcktType.intTicketType;
            }
            // The two literal null arguments are fixed; an intCompanyID of 0 or null is sent as
            // null.
            List<ViewChargedHistory> listViewModel = Gloabal.ApartmentServer.Report_GetChargedHistory(Gloabal.intApartmentInfoID, dtmStart, dtmEnd,
                strPrintSn, SelectedBuildingIDs, SelectedSettingIDs, strOperatorName, strHouseCode, strClientName, null, intChargeStatus, null, SelectedPayIDs,
                SelectedChargeHistoryOrderWay.enumOrderyWay, intCompanyID == 0 || intCompanyID == null ? null : intCompanyID,
                intTicketType, SelectedAuditStatusIDs,dtmStartDateFrom,dtmStartDateTo, strBatchMemo);

            decTotalShouldMoney = listViewModel.Sum(c => c.decShouldMoney);
            decTotalChargeMoney = listViewModel.Sum(c => c.decChargeMoney);
            decTotalExemptMoney = listViewModel.Sum(c => c.decExemptMoney);
            decTotalUseAccount = listViewModel.Sum(c => c.decUseAccount);
            decTotalLateFee = listViewModel.Sum(c => c.decLateFee);
            OnPropertyChanged("decTotalShouldMoney");
            OnPropertyChanged("decTotalChargeMoney");
            OnPropertyChanged("decTotalExemptMoney");
            OnPropertyChanged("decTotalUseAccount");
            OnPropertyChanged("decTotalLateFee");

            // A new table on each call, so any earlier checkbox state is lost. The 19 columns
            // added here are the offset that ExportExcel skips.
            tblBind = new DataTable();
            tblBind.Columns.Add("blnChecked", typeof(bool));
            tblBind.Columns.Add("intClientID", typeof(int));
            tblBind.Columns.Add("intChargeBatchID", typeof(int));
            tblBind.Columns.Add("strHouseCode", typeof(string));
            tblBind.Columns.Add("strClientName", typeof(string));
            tblBind.Columns.Add("decChargeMoney", typeof(decimal));
            tblBind.Columns.Add("decExemptMoney", typeof(decimal));
            tblBind.Columns.Add("decUseAccount", typeof(decimal));
            tblBind.Columns.Add("decLateFee", typeof(decimal));
            tblBind.Columns.Add("strOperateMan", typeof(string));
            tblBind.Columns.Add("dtmOperateDate", typeof(DateTime));
            tblBind.Columns.Add("strPrintSn", typeof(string));
            tblBind.Columns.Add("strClientMemo", typeof(string));
            tblBind.Columns.Add("strBatchMemo", typeof(string));
            tblBind.Columns.Add("strPayWay", typeof(string));
            tblBind.Columns.Add("strTicketType", typeof(string));
            tblBind.Columns.Add("intAuditStatus", typeof(int));
            tblBind.Columns.Add("strAuditStatus", typeof(string));
            tblBind.Columns.Add("blnHaveForgift", typeof(bool));

            // The first 16 grid columns are kept. Everything after them is a charge column from an
            // earlier Refresh, removed from the end backwards so the remaining indexes stay valid.
            int intCountColumn = 16;
            for (int i = _GridView.Columns.Count - 1; i >= intCountColumn; i--)
            {
                _GridView.Columns.RemoveAt(i);
            }
            // Distinct charge names in order of first appearance. Each becomes both a
            // MoneyWithStatus table column and a grid column.
            IEnumerable<string> listChargeName = listViewModel.Select(c => c.strChargeName).Distinct();
            foreach (string strChargeName in listChargeName)
            {
                // The raw charge name serves as the column name, as the start of both binding
                // paths and as the key when filling and exporting cells.
                tblBind.Columns.Add(strChargeName, typeof(MoneyWithStatus));
                var theColumn = new GridViewColumn();
                theColumn.Header = " " + strChargeName + " ";

                var dt = new DataTemplate();
                var myFactory = new FrameworkElementFactory(typeof(TextBlock));
                // Text binds to the cell's decMoney with G29, which drops trailing zeros (12.50
                // shows as 12.5).
                Binding bindText = new Binding();
                myFactory.SetBinding(TextBlock.TextProperty, bindText);
                bindText.Path = new PropertyPath(strChargeName + ".decMoney");
                bindText.StringFormat = "G29";


                // Foreground binds to strColor, a colour name such as Red that the binding
                // converts to a brush.
                Binding bindFore = new Binding();
                myFactory.SetBinding(TextBlock.ForegroundProperty, bindFore);
                bindFore.Path = new PropertyPath(strChargeName + ".strColor");

                dt.VisualTree = myFactory;
                theColumn.CellTemplate = dt;
                _GridView.Columns.Add(theColumn);
            }

            // This order also decides which record of a batch comes first and so supplies the
            // batch's descriptive fields.
            IEnumerable<ViewChargedHistory> listBind;
            if (SelectedChargeHistoryOrderWay.enumOrderyWay == ViewChargedHistory.OrderyWay.ClientCode)
            {
                listBind = listViewModel;
            }
            else
            {
                listBind = listViewModel.OrderBy(c => c.dtmOperateDate).ThenBy(c => c.strPrintSn);
            }
            // Charge names whose setting type is Forgift; a batch containing any of them gets
            // blnHaveForgift set.
            List<string> listForgiftName = Gloabal.ListChargeSetting.Where(c => c.intChargeType == (int)EnumCharge.ChargeType.Forgift).Select(c => c.strChargeName).ToList();
            foreach (var item in listBind)
            {
                // Scans the table once per record to find an existing row for the batch. The
                // totals row is not added yet, so it never matches.
                EnumerableRowCollection<DataRow> ieExist = tblBind.AsEnumerable();
                if (ieExist.Count(c => c.Field<int>("intChargeBatchID") == item.intChargeBatchID) == 0)
                {
                    DataRow dr = tblBind.NewRow();
                    dr["blnChecked"] = false;
                    DataColumn dc = new DataColumn();
                    // A missing client is stored as -1 so the int column gets a value on every
                    // batch row.
                    if (item.intClientID == null)
                    {
                        dr.SetField<int>("intClientID", -1);
                    }
                    else
                    {
                        dr.SetField<int>("intClientID", item.intClientID.Value);
                    }
                    dr.SetField<int>("intChargeBatchID", item.intChargeBatchID);
                    // Empty or null house codes get a fixed label, which keeps strHouseCode
                    // non-null for CheckAll's test.
                    if (string.IsNullOrEmpty(item.strHouseCode))
                    {
                        dr.SetField<string>("strHouseCode", "外单位");
                    }
                    else
                    {
                        dr.SetField<string>("strHouseCode", item.strHouseCode);
                    }
                    // The outer client name is used when present.
                    dr.SetField<string>("strClientName", item.strOuterClientName ?? item.strClientName);
                    dr.SetField<decimal>("decChargeMoney", item.decChargeMoney);
                    dr.SetField<decimal>("decExemptMoney", item.decExemptMoney);
                    dr.SetField<decimal>("decUseAccount", item.decUseAccount);
                    dr.SetField<decimal>("decLateFee", item.decLateFee);
                    dr.SetField<string>("strOperateMan", item.strOperateMan);
                    dr.SetField<DateTime>("dtmOperateDate", item.dtmOperateDate);
                    dr.SetField<string>("strPrintSn", item.strPrintSn);
                    dr.SetField<string>("strClientMemo", item.strClientMemo);
                    dr.SetField<string>("strBatchMemo", item.strBatchMemo);
                    // Single throws if the pay way, ticket type or audit status code is missing
                    // from its list or listed twice.
                    dr.SetField<string>("strPayWay", Gloabal.listCashWay.Single(c => c.intValue == item.intPayWay).strText);
                    dr.SetField<string>("strTicketType", listTicketType.Single(c => c.intTicketType == item.intTicketType).strTicketName);
                    dr.SetField<int>("intAuditStatus", item.intAuditStatus);
                    dr.SetField<string>("strAuditStatus", listAuditStatus.Single(c => c.intAuditStatus == item.intAuditStatus).strAuditName);
                    // Looks at all records of this batch, not just the current one.
                    if (listViewModel.FirstOrDefault(c => c.intChargeBatchID == item.intChargeBatchID && listForgiftName.Contains(c.strChargeName)) != null)
                    {
                        dr.SetField<bool>("blnHaveForgift", true);
                    }
                    else
                    {
                        dr.SetField<bool>("blnHaveForgift", false);
                    }

                    // Cell for this record's charge name: red for a cash-back record, black
                    // otherwise.
                    MoneyWithStatus objMoney = new MoneyWithStatus();
                    if (item.intChargeStatus == (int)EnumCharge.ChargeStatus.CashBack)
                    {
                        objMoney.strColor = "Red";
                    }
                    else
                    {
                        objMoney.strColor = "Black";
                    }
                    if (SelectedMoneyType.intMoneyType == 1)
                    {
                        // Example: charged 100, exempt 10, account use 5 and late fee 3 give 100 +
                        // 10 + 5 - 3 = 112.
                        objMoney.decMoney = item.decChargeMoney + item.decExemptMoney + item.decUseAccount - item.decLateFee;
                    }
                    else
                    {
                        objMoney.decMoney = item.decChargeMoney;
                    }

                    dr.SetField<MoneyWithStatus>(item.strChargeName, objMoney);

                    tblBind.Rows.Add(dr);
                }
                else
                {
                    // Later record of a batch already in the table: add its money onto that row.
                    EnumerableRowCollection<DataRow> ieChargeBatch = tblBind.AsEnumerable();
                    DataRow drBatching = ieChargeBatch.Single(c => c.Field<int>("intChargeBatchID") == item.intChargeBatchID);
                    drBatching.SetField<decimal>("decChargeMoney", drBatching.Field<decimal>("decChargeMoney") + item.decChargeMoney);
                    drBatching.SetField<decimal>("decExemptMoney", drBatching.Field<decimal>("decExemptMoney") + item.decExemptMoney);
                    drBatching.SetField<decimal>("decUseAccount", drBatching.Field<decimal>("decUseAccount") + item.decUseAccount);
                    drBatching.SetField<decimal>("decLateFee", drBatching.Field<decimal>("decLateFee") + item.decLateFee);
                    // Null when no earlier record of this batch used this charge name.
                    MoneyWithStatus objMoney = drBatching.Field<MoneyWithStatus>(item.strChargeName);
                    if (objMoney == null)
                    {
                        objMoney = new MoneyWithStatus();
                        if (SelectedMoneyType.intMoneyType == 1)
                        {
                            objMoney.decMoney = item.decChargeMoney + item.decExemptMoney + item.decUseAccount - item.decLateFee;
                        }
                        else
                        {
                            objMoney.decMoney = item.decChargeMoney;
                        }
                        if (item.intChargeStatus == (int)EnumCharge.ChargeStatus.CashBack)
                        {
                            objMoney.strColor = "Red";
                        }
                        else
                        {
                            objMoney.strColor = "Black";
                        }
                        
                    }
                    else
                    {
                        // Black stays black only if this record is not cash back, and red stays
                        // red only if it is. Any mix turns the cell DarkViolet, and a violet cell
                        // stays violet because neither of the first two tests matches it.
                        if (objMoney.strColor == "Black" && item.intChargeStatus != (int)EnumCharge.ChargeStatus.CashBack)
                        {
                            objMoney.strColor = "Black";
                        }
                        else if (objMoney.strColor == "Red" && item.intChargeStatus == (int)EnumCharge.ChargeStatus.CashBack)
                        {
                            objMoney.strColor = "Red";
                        }
                        else
                        {
                            objMoney.strColor = "DarkViolet";
                        }
                        if (SelectedMoneyType.intMoneyType == 1)
                        {
                            // Amounts for the same charge name within one batch accumulate; for
                            // example, 50 then 20 gives 70.
                            objMoney.decMoney = objMoney.decMoney + item.decChargeMoney + item.decExemptMoney + item.decUseAccount - item.decLateFee;
                        }
                        else
                        {
                            objMoney.decMoney = objMoney.decMoney + item.decChargeMoney;
                        }
                    }
                    // Stores a newly created cell; for an existing one it writes the same object
                    // back.
                    drBatching.SetField<MoneyWithStatus>(item.strChargeName, objMoney);
                }
            }
            // Raises change notifications so the view picks up the new count.
            intTotalCount = tblBind.Rows.Count;
            OnPropertyChanged("intTotalCount");

            // Totals row: blnChecked is false and the other fixed fields stay DBNull. Its sums
            // cover every fetched record, and its charge cells are always black.
            DataRow objTotalRow = tblBind.NewRow();
            objTotalRow["blnChecked"] = false;
            decTotalLateFee = listViewModel.Sum(c => c.decLateFee);
            objTotalRow.SetField<decimal>("decChargeMoney", listViewModel.Sum(c => c.decChargeMoney));
            objTotalRow.SetField<decimal>("decUseAccount", listViewModel.Sum(c => c.decUseAccount));
            objTotalRow.SetField<decimal>("decLateFee", listViewModel.Sum(c => c.decLateFee));
            objTotalRow.SetField<decimal>("decExemptMoney", listViewModel.Sum(c => c.decExemptMoney));
            foreach (string strSettingName in listChargeName)
            {
                MoneyWithStatus objMoney = new MoneyWithStatus();
                objMoney.strColor = "Black";
                if (SelectedMoneyType.intMoneyType == 1)
                {
                    // Per charge name, uses the same money-type formula as the batch cells, summed
                    // over all records with that name.
                    objMoney.decMoney = listViewModel.Where(c => c.strChargeName == strSettingName).Sum(c => c.decChargeMoney + c.decExemptMoney + c.decUseAccount - c.decLateFee);
                }
                else
                {
                    objMoney.decMoney = listViewModel.Where(c => c.strChargeName == strSettingName).Sum(c => c.decChargeMoney);
                }
                objTotalRow.SetField<MoneyWithStatus>(strSettingName, objMoney);
            }
            tblBind.Rows.Add(objTotalRow);
            // Notifies the view only after the totals row is in place, so the bound table is
            // complete when it is read.
            OnPropertyChanged("tblBind");
        }

        /// <summary>
        /// Exports only checked rows, followed by a totals row for those rows, through
        /// ExcelUtility. tblBind's own totals row has blnChecked false, so it is skipped unless
        /// something checks it.
        /// </summary>
        public void ExportExcel()
        {
            // 14 fixed export columns; the charge loop below starts at index 14 for this reason.
            DataTable dtNew = new DataTable("已收费明细查询(按客户流水帐查询)");
            dtNew.Columns.Add("客户编号");
            dtNew.Columns.Add("姓名");
            dtNew.Columns.Add("收费金额");
            dtNew.Columns.Add("优惠金额");
            dtNew.Columns.Add("冲销金额");
            dtNew.Columns.Add("违约金");
            dtNew.Columns.Add("操作人");
            dtNew.Columns.Add("操作日期");
            dtNew.Columns.Add("打印流水号");
            dtNew.Columns.Add("交费备注");
            dtNew.Columns.Add("客户备注");
            dtNew.Columns.Add("付款方式");
            dtNew.Columns.Add("开票方式");
            dtNew.Columns.Add("审核状态");
            // 19 matches the fixed columns Refresh adds to tblBind, so only the charge-name
            // columns are copied.
            int intColumnCount = 19;
            for (int i = intColumnCount; i < tblBind.Columns.Count; i++)
            {
                dtNew.Columns.Add(tblBind.Columns[i].ColumnName);
            }

            DataRow drTotal = dtNew.NewRow();
            drTotal["客户编号"] = "合计";
            // These totals sum checked rows only.
            drTotal["收费金额"] = tblBind.AsEnumerable().Where(c => c.Field<bool?>("blnChecked") == true).Sum(c => c.Field<decimal>("decChargeMoney"));
            drTotal["优惠金额"] = tblBind.AsEnumerable().Where(c => c.Field<bool?>("blnChecked") == true).Sum(c => c.Field<decimal>("decExemptMoney"));
            drTotal["冲销金额"] = tblBind.AsEnumerable().Where(c => c.Field<bool?>("blnChecked") == true).Sum(c => c.Field<decimal>("decUseAccount"));
            drTotal["违约金"] = tblBind.AsEnumerable().Where(c => c.Field<bool?>("blnChecked") == true).Sum(c => c.Field<decimal>("decLateFee"));

            foreach (DataRow dr in tblBind.Rows)
            {
                // Refresh sets blnChecked on every row, so Field<bool> never meets DBNull here.
                if (dr.Field<bool>("blnChecked") == false)
                {
                    continue;
                }
                DataRow drNew = dtNew.NewRow();
                drNew["客户编号"] = "'" + dr["strHouseCode"];
                drNew["姓名"] = dr["strClientName"];
                drNew["收费金额"] = dr.Field<decimal>("decChargeMoney").ToString("G29");
                drNew["优惠金额"] = dr.Field<decimal>("decExemptMoney").ToString("G29");
                drNew["冲销金额"] = dr.Field<decimal>("decUseAccount").ToString("G29");
                drNew["违约金"] = dr.Field<decimal>("decLateFee").ToString("G29");
                drNew["操作人"] = dr["strOperateMan"];
                // Read as nullable so a row without a date leaves the export cell empty.
                DateTime? dtmOperate = dr.Field<DateTime?>("dtmOperateDate");
                if (dtmOperate != null)
                {
                    drNew["操作日期"] = dtmOperate.Value.ToString("yyyy-MM-dd HH:mm:ss");
                }
                drNew["打印流水号"] = "'" + dr["strPrintSn"];
                drNew["交费备注"] = dr["strBatchMemo"];
                drNew["客户备注"] = dr["strClientMemo"];
                drNew["付款方式"] = dr["strPayWay"];
                drNew["开票方式"] = dr["strTicketType"];
                drNew["审核状态"] = dr["strAuditStatus"];
                // Charge columns start right after the 14 fixed export columns.
                for (int i = 14; i < dtNew.Columns.Count; i++)
                {

                    string strColumnsName = dtNew.Columns[i].ColumnName;
                    MoneyWithStatus decMoney = dr.Field<MoneyWithStatus>(strColumnsName);
                    // Null when this batch has no record for that charge name; the export cell
                    // stays empty.
                    if (decMoney == null)
                    {
                        continue;
                    }
                    // Export columns are untyped string columns. The first amount is converted to
                    // text on assignment, and later amounts parse that text back before adding.
                    // For example, a stored "30" plus 12.5 becomes 42.5.
                    if (drTotal[strColumnsName] == DBNull.Value)
                    {
                        drTotal[strColumnsName] = decMoney.decMoney;
                    }
                    else
                    {
                        drTotal[strColumnsName] = decMoney.decMoney + decimal.Parse(drTotal.Field<string>(strColumnsName));
                    }
                    // Black cells export as the plain number. Red cells get the suffix &3 and any
                    // other colour (DarkViolet) gets &5; the "&" is the separator passed to
                    // SetDataTable below.
                    if (decMoney.strColor == "Black")
                    {
                        drNew[strColumnsName] = decMoney.decMoney.ToString("G29");
                    }
                    else
                    {
                        if (decMoney.strColor == "Red")
                        {
                            drNew[strColumnsName] = decMoney.decMoney.ToString("G29") + "&3";
                        }
                        else
                        {
                            drNew[strColumnsName] = decMoney.decMoney.ToString("G29") + "&5";
                        }
                    }
                }
                dtNew.Rows.Add(drNew);
            }
            // The totals row goes last, after all checked rows.
            dtNew.Rows.Add(drTotal);
            ExcelUtility objExcelUtility = new ExcelUtility(null, null, true);
            objExcelUtility.SetDataTable(dtNew, "&");
        }

        /// <summary>
        /// Permission 44 controls this; the view converts the returned string to a Visibility.
        /// Hidden keeps the element's layout space, unlike the Collapsed used by the next two
        /// properties.
        /// </summary>
        public string PrintVisibilisty
        {
            get
            {
                if (Gloabal.HaveAuth(44))
                {
                    return "Visible";
                }
                else
                {
                    return "Hidden";
                }
            }
        }
        /// <summary>
        /// Permission 88 controls this; Collapsed removes the element from layout.
        /// </summary>
        public string SubmitVisibilisty
        {
            get
            {
                if (Gloabal.HaveAuth(88))
                {
                    return "Visible";
                }
                else
                {
                    return "Collapsed";
                }
            }
        }

        /// <summary>
        /// Permission 89 controls this, with the same Collapsed fallback.
        /// </summary>
        public string AuditVisibilisty
        {
            get
            {
                if (Gloabal.HaveAuth(89))
                {
                    return "Visible";
                }
                else
                {
                    return "Collapsed";
                }
            }
        }


        /// <summary>
        /// Prints each checked batch in table order, one PrintCharge call per row.
        /// </summary>
        public void PrintBatch()
        {
            foreach (DataRow dr in tblBind.Rows)
            {
                if (dr.Field<bool>("blnChecked") == false)
                {
                    continue;
                }
                int intChargeBatchID = dr.Field<int>("intChargeBatchID");
                PrintTemplateManage.PrintHistory.PrintCharge(intChargeBatchID,true,false,true);
            }
        }

        /// <summary>
        /// Sends all checked batch IDs in one call, then marks the same rows as submitted locally
        /// without reloading. If the server call throws, the loop is never reached and the rows
        /// keep their old status.
        /// </summary>
        public void SubmitAudit()
        {
            // Field<bool> needs a value in blnChecked, which Refresh sets on every row, the totals
            // row included.
            List<int> listBatchID = tblBind.AsEnumerable().Where(c => c.Field<bool>("blnChecked")).Select(c => c.Field<int>("intChargeBatchID")).ToList();
            Gloabal.ApartmentServer.ChargeBatch_SubmitAudit(listBatchID);
            foreach (DataRow dr in tblBind.Rows)
            {
                if (dr.Field<bool>("blnChecked") == false)
                {
                    continue;
                }
                dr.SetField<string>("strAuditStatus", listAuditStatus.Single(c => c.intAuditStatus == (int)EnumCharge.AuditStatus.Submit).strAuditName);
                dr.SetField<int>("intAuditStatus", (int)EnumCharge.AuditStatus.Submit);
            }
        }
        /// <summary>
        /// Same pattern as SubmitAudit, returning the checked rows to NotSubmit locally after the
        /// server call.
        /// </summary>
        public void CancelAudit()
        {
            List<int> listBatchID = tblBind.AsEnumerable().Where(c => c.Field<bool>("blnChecked")).Select(c => c.Field<int>("intChargeBatchID")).ToList();
            Gloabal.ApartmentServer.ChargeBatch_CancelSubmit(listBatchID);
            foreach (DataRow dr in tblBind.Rows)
            {
                if (dr.Field<bool>("blnChecked") == false)
                {
                    continue;
                }
                dr.SetField<string>("strAuditStatus", listAuditStatus.Single(c => c.intAuditStatus == (int)EnumCharge.AuditStatus.NotSubmit).strAuditName);
                dr.SetField<int>("intAuditStatus", (int)EnumCharge.AuditStatus.NotSubmit);
            }
        }

        /// <summary>
        /// Same pattern, passing the memo and code to the server and marking the checked rows as
        /// passed (Yes).
        /// </summary>
        public void AuditPass(string strAuditMemo,string strAuditCode)
        {
            List<int> listBatchID = tblBind.AsEnumerable().Where(c => c.Field<bool>("blnChecked")).Select(c => c.Field<int>("intChargeBatchID")).ToList();
            Gloabal.ApartmentServer.ChargeBatch_AuditPass(listBatchID, strAuditMemo,strAuditCode);
            foreach (DataRow dr in tblBind.Rows)
            {
                if (dr.Field<bool>("blnChecked") == false)
                {
                    continue;
                }
                dr.SetField<string>("strAuditStatus", listAuditStatus.Single(c => c.intAuditStatus == (int)EnumCharge.AuditStatus.Yes).strAuditName);
                dr.SetField<int>("intAuditStatus", (int)EnumCharge.AuditStatus.Yes);
            }
        }

        /// <summary>
        /// Same pattern, passing the memo and marking the checked rows as not passed (No).
        /// </summary>
        public void AuditReturn(string strAuditMemo)
        {
            List<int> listBatchID = tblBind.AsEnumerable().Where(c => c.Field<bool>("blnChecked")).Select(c => c.Field<int>("intChargeBatchID")).ToList();
            Gloabal.ApartmentServer.ChargeBatch_AuditReturned(listBatchID, strAuditMemo);
            foreach (DataRow dr in tblBind.Rows)
            {
                if (dr.Field<bool>("blnChecked") == false)
                {
                    continue;
                }
                dr.SetField<string>("strAuditStatus", listAuditStatus.Single(c => c.intAuditStatus == (int)EnumCharge.AuditStatus.No).strAuditName);
                dr.SetField<int>("intAuditStatus", (int)EnumCharge.AuditStatus.No);
            }
        }

        /// <summary>
        /// Clears every row, the totals row included; unlike CheckAll it skips nothing.
        /// </summary>
        public void CacelSelect()
        {
            if(tblBind!=null)
            {
                foreach (DataRow dr in tblBind.Rows)
                {
                    dr.SetField<bool>("blnChecked", false);
                }
            }
        }

        /// <summary>
        /// Checks every row between the first and last checked rows. For example, with rows 2 and 5
        /// checked, rows 3 and 4 become checked too. With fewer than two checked rows nothing
        /// changes, which also ensures both scans below stop on a checked row.
        /// </summary>
        public void SelectContinous()
        {
            if (tblBind == null)
            {
                return;
            }
            if (tblBind.AsEnumerable().Count(c => c.Field<bool?>("blnChecked") == true) < 2)
            {
                return;
            }
            int i = 0;
            for (i = 0; i < tblBind.Rows.Count; i++)
            {
                if (tblBind.Rows[i].Field<bool?>("blnChecked") == true)
                {
                    break;
                }
            }
            int j = 0;
            for (j = tblBind.Rows.Count-1; j >= 0; j--)
            {
                if (tblBind.Rows[j].Field<bool?>("blnChecked") == true)
                {
                    break;
                }
            }
            for (int k = i; k <= j; k++)
            {
                tblBind.Rows[k].SetField<bool>("blnChecked", true);
            }
        }

    }


}
