/*
 * View model for a batch-charge screen that lists unpaid charge items per client. Refresh asks the
 * server for the items, numbers them in listViewChargeItemExt and pivots them into tblBind: one
 * row per client, one decimal column per charge setting, and a trailing summary row. It also
 * rebuilds the matching GridView columns. Selection lives in the IsSelected column, and the total
 * properties plus the RowChanged handler keep the summary row and bound totals current.
 * SaveCharge, ExportExcel, DeleteClient and RemoveChargeItem edit or read both the list and the
 * table, so the two must change together, and they expect Refresh to have run first because
 * tblBind starts out null.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using Model;
using Service;
using System.Data;
using System.IO;
using System.Xml.Linq;
using System.Windows.Data;
using System.Windows.Shapes;
using Client.Utility;
using Client.ChargeClient.Views;
using Client.CurrentReport.Views;

namespace Client.ChargeClientMany.Views
{
    class VMChargeAll : ViewModelBase
    {
        #region 构造函数与方法
        /// <summary>
        /// Keeps the GridView whose columns Refresh rewrites and fills the lookup lists and
        /// defaults the screen opens with.
        /// </summary>
        public VMChargeAll(GridView objGridView)
        {
            this._GridView = objGridView;
            // 1900-01-01 acts as an open lower bound on the date range; the upper bound is
            // whatever Model.EnumHelper.LastDayOfMonth returns for the current date.
            this.dtmStartDate = new DateTime(1900, 1, 1);
            this.dtmEndDate = Model.EnumHelper.LastDayOfMonth(DateTime.Now);
            this.listCompany = new List<Model.EntityTextValueConfig>();
            // The companies go into a new list, so the 全部 entry with ID 0 inserted at the top
            // appears only here and Gloabal.listCompany gains no entry.
            foreach (var objCompany in Gloabal.listCompany)
            {
                this.listCompany.Add(objCompany.Clone());
            }
            var objCompanyAll = new Model.EntityTextValueConfig() { intTextValueID = 0, strText = "全部" };
            this.listCompany.Insert(0, objCompanyAll);

            this.listBuildingStatus = Gloabal.listBuildingStatus;
            this.listSetting = Gloabal.ListChargeSetting;
            this.listCashWay = Gloabal.listCashWay;
            // 1 is the value blnTicketType_Print reports as checked, so printed tickets are the
            // starting choice.
            this.intTicketType = 1;
            // Prefers the 现金 entry and otherwise takes the first one; First throws if listCashWay
            // is empty.
            this.SelectedCashWay = listCashWay.FirstOrDefault(c => c.strText == "现金");
            if (this.SelectedCashWay == null)
            {
                this.SelectedCashWay = listCashWay.First();
            }
            this.blnSaveChange = Gloabal.blnSaveChange;
            // Index 0, ordering by house code, is the default; Refresh sorts only for the other
            // two choices.
            this.listOrderWay = new List<UnChargeOrderWay>();
            UnChargeOrderWay objOrderWay1 = new UnChargeOrderWay { enumOrderyWay = EnumUnchargeOrderyWay.ByHouseCode, strOrderName = "客户编号" };
            this.listOrderWay.Add(objOrderWay1);
            UnChargeOrderWay objOrderWay2 = new UnChargeOrderWay { enumOrderyWay = EnumUnchargeOrderyWay.ByStartDate, strOrderName = "欠费时间" };
            this.listOrderWay.Add(objOrderWay2);
            UnChargeOrderWay objOrderWay3 = new UnChargeOrderWay { enumOrderyWay = EnumUnchargeOrderyWay.ByMoney, strOrderName = "实际欠费金额" };
            this.listOrderWay.Add(objOrderWay3);
            this.SelectedOrderWay = this.listOrderWay[0];
        }
        #endregion

        #region 字段与属性
        /// <summary>
        /// Columns 0 to 7 and the last column are kept; Refresh removes and inserts charge columns
        /// between them.
        /// </summary>
        GridView _GridView;
        public int intTicketType;
        public bool blnSaveChange;
        /// <summary>
        /// Maps each intChargeSettingID to the name used as a tblBind column; every setting ID the
        /// query returns must appear here exactly once, since lookups use Single.
        /// </summary>
        List<EntityChargeSetting> listSetting;

        public string strBatchMemo { get; set; }

        public List<EntityTextValueConfig> listCashWay { get; set; }
        public EntityTextValueConfig SelectedCashWay { get; set; }
        /// <summary>
        /// The three ticket-type properties act as a radio group over intTicketType (1, 2, 3);
        /// setters ignore false, so only the button being checked changes the value.
        /// </summary>
        public bool blnTicketType_Print
        {
            get { return this.intTicketType == 1; }
            set { if (value) { this.intTicketType = 1; } }
        }
        public bool blnTicketType_Hand
        {
            get { return this.intTicketType == 2; }
            set { if (value) { this.intTicketType = 2; } }
        }
        public bool blnTicketType_Invoice
        {
            get { return this.intTicketType == 3; }
            set { if (value) { this.intTicketType = 3; } }
        }
        public List<UnChargeOrderWay> listOrderWay { get; set; }
        public UnChargeOrderWay SelectedOrderWay { get; set; }

        /// <summary>
        /// Same radio-pair pattern over blnSaveChange: setting either property to false does
        /// nothing, and checking the other one flips the flag.
        /// </summary>
        public bool blnSaveChange_Yes
        {
            get { return this.blnSaveChange; }
            set { if (value) { this.blnSaveChange = value; } }
        }
        public bool blnSaveChange_No
        {
            get { return !this.blnSaveChange; }
            set { if (value) { this.blnSaveChange = false; } }
        }


        /// <summary>
        /// Raw items behind tblBind; the money totals and the summary row are computed from this
        /// list, not from the table.
        /// </summary>
        public List<ViewChargeItemExt> listViewChargeItemExt { get; set; }
        public DateTime dtmStartDate { get; set; }
        public DateTime dtmEndDate { get; set; }
        public List<int> SelectedBuildingIDs { get; set; }
        public List<int> SelectedSettingIDs { get; set; }
        /// <summary>
        /// One row per client followed by a summary row that is always expected to be last; columns
        /// are nine fixed ones, then one decimal column per charge name.
        /// </summary>
        public DataTable tblBind { get; set; }
        public string strHouseCode { get; set; }
        public string strClientName { get; set; }
        public int? intBuildingStatus { get; set; }

        public int? intCompanyID { get; set; }
        public List<EntityTextValueConfig> listCompany { get; set; }

        public List<EntityTextValueConfig> listBuildingStatus { get; set; }

        /// <summary>
        /// The last row is the summary row, so it is not counted as a client.
        /// </summary>
        public int intTotalCount
        {
            get
            {
                if (this.tblBind == null)
                {
                    return 0;
                }
                else
                    //注意要减1
                    return tblBind.Rows.Count - 1;
            }
        }

        public decimal decTotalUnChargeMoney
        {
            get
            {
                if (this.listViewChargeItemExt == null)
                {
                    return 0;
                }
                else
                    return listViewChargeItemExt.Sum(c => c.ViewChargeItem.decMoney);
            }
        }

        public decimal decTotalLateFee
        {
            get
            {
                if (this.listViewChargeItemExt == null)
                {
                    return 0;
                }
                else
                    return listViewChargeItemExt.Sum(c => c.ViewChargeItem.decLateFee);
            }
        }

        /// <summary>
        /// The summary row's IsSelected is never set, so it reads null and stays out of the sum.
        /// Example: selected rows with 100 + 5 and 40 + 0 give 145.
        /// </summary>
        public decimal decTotalSelectedMoney
        {
            get
            {
                if (this.tblBind == null)
                {
                    return 0;
                }
                else
                {
                    var decTotal = tblBind.AsEnumerable().Where(c => c.Field<bool?>("IsSelected") == true)
                        .Sum(c => c.Field<decimal>("decMoney") + c.Field<decimal>("decLateFee"));

                    return decTotal;
                }
            }
        }

        /// <summary>
        /// Clears the flag on every row, the summary row included; does nothing before the first
        /// Refresh.
        /// </summary>
        public void CacelSelect()
        {
            if (tblBind != null)
            {
                foreach (DataRow objDataRow in this.tblBind.Rows)
                {
                    objDataRow.SetField<bool>("IsSelected", false);
                }
            }
        }

        /// <summary>
        /// Fills the gap between the first and last checked rows. Example: rows 2 and 5 checked
        /// gives rows 2, 3, 4 and 5 checked. With fewer than two checked rows nothing changes.
        /// </summary>
        public void SelectContinous()
        {
            if (this.tblBind == null)
            {
                return;
            }

            if (tblBind.AsEnumerable().Count(c => c.Field<bool?>("IsSelected") == true) < 2)
            {
                return;
            }


            int intStart = 0;
            for (int i = 0; i < tblBind.Rows.Count; i++)
            {
                if (tblBind.Rows[i].Field<bool?>("IsSelected") == true)
                {
                    intStart = i;
                    break;
                }
            }

            int intEnd = 0;
            for (int i = tblBind.Rows.Count - 1; i >= 0; i--)
            {
                if (tblBind.Rows[i].Field<bool?>("IsSelected") == true)
                {
                    intEnd = i;
                    break;
                }
            }

            for (int i = intStart; i <= intEnd; i++)
            {
                tblBind.Rows[i].SetField<bool>("IsSelected", true);
            }
        }
        #endregion

        #region 动态生成列
        /// <summary>
        /// Rebuilds everything from the server: query, optional sort, numbering, table and grid
        /// columns, pivot, optional money sort, then the summary row and the handler.
        /// </summary>
        public void Refresh()
        {
            string strMessage;
            List<int> listStatus = new List<int>();
            // With no status chosen an empty status list is sent.
            if (intBuildingStatus != null)
            {
                listStatus.Add(intBuildingStatus.Value);
            }
            int i = 1;
            var listViewChargeItem = Gloabal.ApartmentServer
                .Report_GetUnChargeList(Gloabal.intApartmentInfoID, dtmStartDate, dtmEndDate, this.SelectedSettingIDs, this.SelectedBuildingIDs, strHouseCode,
                    listStatus, intCompanyID, strClientName, false, out strMessage);

            // Sorting items before the pivot orders client rows by each client's earliest start
            // date, since a row is created at its client's first item.
            if (this.SelectedOrderWay.enumOrderyWay == EnumUnchargeOrderyWay.ByStartDate)
            {
                listViewChargeItem = listViewChargeItem.OrderBy(c => c.dtmStartDate).ToList();
            }

            this.listViewChargeItemExt = new List<ViewChargeItemExt>();
            foreach (var objChargeItem in listViewChargeItem)
            {
                ViewChargeItemExt objViewChargeItemExt = new ViewChargeItemExt();
                // IDs run 1, 2, 3 … in list order and are renewed on every Refresh;
                // RemoveChargeItem identifies items by them.
                objViewChargeItemExt.intChargeItemID = i++;
                objViewChargeItemExt.ViewChargeItem = objChargeItem;
                this.listViewChargeItemExt.Add(objViewChargeItemExt);
            }

            this.tblBind = new DataTable();
            // The positions of these nine columns matter: the RowChanged handler zeroes from index
            // 7 (decMoney) on, and ExportExcel copies charge columns from index 9.
            this.tblBind.Columns.Add("IsSelected", typeof(bool));
            this.tblBind.Columns.Add("intClientID", typeof(int));
            this.tblBind.Columns.Add("strHouseCode", typeof(string));
            this.tblBind.Columns.Add("strClientName", typeof(string));
            tblBind.Columns.Add("decFloorArea", typeof(decimal));
            this.tblBind.Columns.Add("strContactPhone", typeof(string));
            this.tblBind.Columns.Add("strClientMemo", typeof(string));
            this.tblBind.Columns.Add("decMoney", typeof(decimal));
            this.tblBind.Columns.Add("decLateFee", typeof(decimal));

            // Removes from the second-to-last column down to index 8. Example: with 12 grid
            // columns, k runs 10, 9, 8, clearing three old charge columns and keeping the last
            // one.
            int intMaxIndex = 8;
            for (int k = _GridView.Columns.Count - 1 - 1; k >= intMaxIndex; k--)
            {
                this._GridView.Columns.RemoveAt(k);
            }

            //利用查询结果动态添加列。
            var intIDs = this.listViewChargeItemExt.Select(c => c.ViewChargeItem.intChargeSettingID).Distinct();
            // Each distinct setting gets a decimal column named by strChargeName and a grid column
            // at index 8, 9, …; two settings sharing a name would clash in Columns.Add.
            foreach (int intSettingID in intIDs)
            {
                EntityChargeSetting objChargeSetting = this.listSetting.Single(c => c.intChargeSettingID == intSettingID);
                tblBind.Columns.Add(objChargeSetting.strChargeName, typeof(decimal));

                GridViewColumn objGridColumn = new GridViewColumn();
                objGridColumn.Header = " " + objChargeSetting.strChargeName + " ";
                DataTemplate objDataTemplate = new DataTemplate();
                FrameworkElementFactory objViewFactory = new FrameworkElementFactory(typeof(TextBlock));
                Binding objBinding = new Binding();
                objViewFactory.SetBinding(TextBlock.TextProperty, objBinding);
                objBinding.Path = new PropertyPath(objChargeSetting.strChargeName);
                // G29 shows the decimal without trailing zeros.
                objBinding.StringFormat = "G29";
                objDataTemplate.VisualTree = objViewFactory;
                objGridColumn.CellTemplate = objDataTemplate;
                this._GridView.Columns.Insert(intMaxIndex++, objGridColumn);
            }

            foreach (var objViewChargeItem in this.listViewChargeItemExt.Select(c => c.ViewChargeItem))
            {
                EntityChargeSetting objChargeSetting = this.listSetting.Single(c => c.intChargeSettingID == objViewChargeItem.intChargeSettingID);
                // A client's first item creates its row with decMoney and decLateFee already
                // summed over all that client's items. Example: water 10, power 20 and water 5
                // give decMoney 35 at once.
                if (tblBind.AsEnumerable().Count(c => c.Field<int>("intClientID") == objViewChargeItem.intClientID) == 0)
                {
                    //不存在这个客户的记录。那么新建一条记录。
                    DataRow objDataRow = tblBind.NewRow();
                    objDataRow.SetField<bool>("IsSelected", false);
                    objDataRow.SetField<int>("intClientID", objViewChargeItem.intClientID.Value);
                    objDataRow.SetField<string>("strHouseCode", objViewChargeItem.strHouseCode);
                    objDataRow.SetField<string>("strClientName", objViewChargeItem.strClientName);
                    objDataRow.SetField<decimal?>("decFloorArea", objViewChargeItem.decFloorArea);
                    objDataRow.SetField<string>("strContactPhone", objViewChargeItem.strContactPhone);
                    objDataRow.SetField<string>("strClientMemo", objViewChargeItem.strClientMemo);
                    objDataRow.SetField<decimal>("decMoney", this.listViewChargeItemExt.Where(c => c.ViewChargeItem.intClientID == objViewChargeItem.intClientID).Sum(c => c.ViewChargeItem.decMoney));
                    objDataRow.SetField<decimal>("decLateFee", this.listViewChargeItemExt.Where(c => c.ViewChargeItem.intClientID == objViewChargeItem.intClientID).Sum(c => c.ViewChargeItem.decLateFee));
                    objDataRow.SetField<decimal>(objChargeSetting.strChargeName, objViewChargeItem.decMoney);
                    tblBind.Rows.Add(objDataRow);
                }
                else
                {
                    // Later items only add into their own charge column; a null cell means this is
                    // the first item of that setting. In the example the water column ends at 15.
                    DataRow objDataRow = tblBind.AsEnumerable().Single(c => c.Field<int>("intClientID") == objViewChargeItem.intClientID);
                    decimal? decMoney = objDataRow.Field<decimal?>(objChargeSetting.strChargeName);
                    if (decMoney == null)
                    {
                        decMoney = objViewChargeItem.decMoney;
                    }
                    else
                    {
                        decMoney = decMoney + objViewChargeItem.decMoney;
                    }

                    objDataRow.SetField(objChargeSetting.strChargeName, decMoney.Value);
                }
            }

            // Sorts the client rows by decMoney descending and replaces tblBind with the sorted
            // copy. This happens before the summary row is added, so that row stays last.
            if (this.SelectedOrderWay.enumOrderyWay == EnumUnchargeOrderyWay.ByMoney)
            {
                tblBind.DefaultView.Sort = "decMoney desc";
                this.tblBind = tblBind.DefaultView.ToTable();
            }

            // RefreshSummary raises these again at the end, once the summary row is in place.
            OnPropertyChanged("intTotalCount");
            OnPropertyChanged("tblBind");
            OnPropertyChanged("decTotalUnChargeMoney");

            // The summary row has no client ID or house code, which CheckAll and ExportExcel use
            // to tell it apart.
            DataRow objSummaryRow = tblBind.NewRow();
            objSummaryRow.SetField<decimal>("decMoney", this.decTotalUnChargeMoney);
            objSummaryRow.SetField<decimal>("decLateFee", this.decTotalLateFee);
            foreach (int intSettingID in intIDs)
            {
                var objChargeSetting = this.listSetting.Single(c => c.intChargeSettingID == intSettingID);
                objSummaryRow.SetField<decimal>(objChargeSetting.strChargeName, this.listViewChargeItemExt.Where(c => c.ViewChargeItem.intChargeSettingID == objChargeSetting.intChargeSettingID).Sum(c => c.ViewChargeItem.decMoney));
            }
            tblBind.Rows.Add(objSummaryRow);

            // Attached only after the table is complete, so building it raises nothing; each
            // Refresh makes a new table, so the old subscription stays with the old table.
            this.tblBind.RowChanged += new DataRowChangeEventHandler(tblBind_RowChanged);
            RefreshSummary();
        }

        /// <summary>
        /// Rebuilds the summary row from listViewChargeItemExt whenever any row changes, for
        /// example a checkbox. It detaches itself first because its own writes to the summary row
        /// would raise RowChanged again and recurse.
        /// </summary>
        void tblBind_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            this.tblBind.RowChanged -= new DataRowChangeEventHandler(tblBind_RowChanged);

            var intIDs = this.listViewChargeItemExt.Select(c => c.ViewChargeItem.intChargeSettingID).Distinct();

            // Relies on the summary row being the last row.
            var dataSumary = this.tblBind.Rows[this.tblBind.Rows.Count - 1];
            // From column index 7 (decMoney) on, the summary row is zeroed before the totals are
            // rewritten, so charge columns no longer present in the list read 0 rather than a stale total.
            for (int j = 7; j < this.tblBind.Columns.Count; j++)
            {
                dataSumary[j] = 0m;
            }
            dataSumary.SetField<decimal>("decMoney", this.decTotalUnChargeMoney);
            dataSumary.SetField<decimal>("decLateFee", this.decTotalLateFee);

            foreach (int intSettingID in intIDs)
            {
                var objChargeSetting = this.listSetting.Single(c => c.intChargeSettingID == intSettingID);
                dataSumary.SetField<decimal>(objChargeSetting.strChargeName, this.listViewChargeItemExt.Where(c => c.ViewChargeItem.intChargeSettingID == objChargeSetting.intChargeSettingID).Sum(c => c.ViewChargeItem.decMoney));
            }

            // The handler is reattached only after all of its own writes are done.
            RefreshSummary();
            this.tblBind.RowChanged += new DataRowChangeEventHandler(tblBind_RowChanged);
        }

        /// <summary>
        /// Only raises change notifications for the bound totals; the summary row itself is updated
        /// elsewhere.
        /// </summary>
        void RefreshSummary()
        {
            OnPropertyChanged("intTotalCount");

            OnPropertyChanged("decTotalUnChargeMoney");
            OnPropertyChanged("decTotalLateFee");
            OnPropertyChanged("decTotalSelectedMoney");
        }
        #endregion

        /// <summary>
        /// Exports the checked rows: seven renamed fixed columns, then every charge column copied
        /// by name.
        /// </summary>
        public void ExportExcel()
        {
            DataTable tblFrame = new DataTable("未收费明细查询(按客户查询)");
            //根据模板设定别名。
            tblFrame.Columns.Add("客户编号");
            tblFrame.Columns.Add("姓名");
            tblFrame.Columns.Add("建筑面积");
            tblFrame.Columns.Add("联系电话");
            tblFrame.Columns.Add("客户备注");
            tblFrame.Columns.Add("欠费金额");
            tblFrame.Columns.Add("违约金");

            // Index 9 skips the nine fixed columns of tblBind, so only charge columns are copied.
            int j = 9;
            for (int i = j; i < tblBind.Columns.Count; i++)
            {
                tblFrame.Columns.Add(tblBind.Columns[i].ColumnName);
            }

            foreach (var tblRow in tblBind.Rows.OfType<DataRow>())
            {
                if (tblRow.Field<bool?>("IsSelected") != true)
                {
                    continue;
                }

                var objFrameRow = tblFrame.NewRow();
                // A row without a house code is written as the total row.
                if (tblRow["strHouseCode"] == DBNull.Value)
                {
                    objFrameRow["客户编号"] = "合计";
                }
                else
                {
                    // The house code is written with an apostrophe in front of it.
                    objFrameRow["客户编号"] = "'" + tblRow["strHouseCode"];
                }
                objFrameRow["姓名"] = tblRow["strClientName"];
                // Floor area stays blank when absent; decimals are written with G29, so no
                // trailing zeros.
                if (tblRow["decFloorArea"] != DBNull.Value)
                {
                    objFrameRow["建筑面积"] = tblRow.Field<decimal?>("decFloorArea").Value.ToString("G29");
                }
                objFrameRow["联系电话"] = tblRow["strContactPhone"];
                objFrameRow["客户备注"] = tblRow["strClientMemo"];
                objFrameRow["欠费金额"] = tblRow.Field<decimal?>("decMoney").Value.ToString("G29");
                objFrameRow["违约金"] = tblRow.Field<decimal?>("decLateFee").Value.ToString("G29");
                // Charge columns start at index 7 in the export table; a cell stays empty where
                // the client has no item of that charge.
                for (int i = 7; i < tblFrame.Columns.Count; i++)
                {
                    string strColumnName = tblFrame.Columns[i].ColumnName;
                    if (tblRow[strColumnName] != DBNull.Value)
                        objFrameRow[strColumnName] = tblRow.Field<decimal>(strColumnName).ToString("G29");
                }

                tblFrame.Rows.Add(objFrameRow);
            }

            var objss = new ExcelUtility(null, null, true);
            objss.SetDataTable(tblFrame, null);
        }

        /// <summary>
        /// Drops one client from both the item list and the table.
        /// </summary>
        public void DeleteClient(int intClientID)
        {
            listViewChargeItemExt.RemoveAll(c => c.ViewChargeItem.intClientID == intClientID);
            // Runs backwards so indices stay valid if a deleted row leaves Rows at once;
            // AcceptChanges then removes the rows still marked deleted.
            for (int i = tblBind.Rows.Count - 1; i >= 0; i--)
            {
                if (tblBind.Rows[i].Field<int?>("intClientID") == intClientID)
                {
                    tblBind.Rows[i].Delete();
                }
            }
            this.tblBind.AcceptChanges();
        }

        /// <summary>
        /// Collapsed unless Gloabal.HaveAuth grants the authorization ID it checks.
        /// </summary>
        public Visibility PrePrint_Visibility
        {
            get
            {
                if (Gloabal.HaveAuth(85) /* 预打印 (EnumAuthorizeID.UnCharge总帐分户查询_打印预打印) */)
                {
                    return Visibility.Visible;
                }
                else
                    return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Skips the summary row, which has no house code. "strHousecode" resolves to strHouseCode
        /// because DataTable column lookup falls back to a case-insensitive match.
        /// </summary>
        public void CheckAll(bool blnChecked)
        {
            foreach (DataRow objRow in this.tblBind.Rows)
            {
                if (objRow["strHousecode"] != DBNull.Value)
                {
                    objRow.SetField<bool>("IsSelected", blnChecked);
                }
            }
        }

        /// <summary>
        /// Charges every checked client in one server call, optionally prints the returned charges,
        /// then removes those clients locally.
        /// </summary>
        public void SaveCharge(bool blnPrint, bool blnMerge)
        {
            var listSelectedClientID = tblBind.AsEnumerable().Where(c => c.Field<bool?>("IsSelected") == true).Select(c => c.Field<int>("intClientID")).ToList();
            // Each selected client contributes all of its items, not just some of them.
            var listChargeItem = listViewChargeItemExt.Select(x => x.ViewChargeItem).Where(c => listSelectedClientID.Contains(c.intClientID.Value)).ToList();

            // Returns the IDs of the charges it created; with blnPrint each one is printed, with
            // blnMerge passed through.
            var listChargeID = Gloabal.ApartmentServer.Client_ChargeBatch(listChargeItem, Gloabal.intApartmentInfoID, this.SelectedCashWay.intValue, this.intTicketType, this.strBatchMemo, Gloabal.LoginUser.strRealName, blnSaveChange);
            if (blnPrint)
            {
                foreach (int intChargeID in listChargeID)
                {
                    Client.PrintTemplateManage.PrintHistory.PrintCharge(intChargeID, blnMerge, false, false);
                }
            }

            // The summary row is not checked, so it survives the removal below.
            this.listViewChargeItemExt.RemoveAll(c => listSelectedClientID.Contains(c.ViewChargeItem.intClientID.Value));
            // Runs backwards so removing a row does not shift rows not yet visited.
            for (int i = tblBind.Rows.Count - 1; i >= 0; i--)
            {
                DataRow objRow = tblBind.Rows[i];
                if (objRow.Field<bool?>("IsSelected") == true)
                {
                    tblBind.Rows.Remove(objRow);
                }
            }

            RefreshSummary();
        }

        /// <summary>
        /// 打印(不收费), a pre-print (预打印): one receipt page per client of the list with what the charge would take
        /// (money + late fee − exemption of every item, as Client_ChargeBatch charges it), previewed, then printed and
        /// logged. Nothing is saved, so no receipt number is given. With blnMerge the lines of the same charge item
        /// become one line.
        /// </summary>
        public void PrintWithoutCharge(bool blnMerge)
        {
            List<ChargeReceiptPage> listPage = new List<ChargeReceiptPage>();
            // Uses every item in the list, not just checked rows; pages follow the order in which
            // clients first appear.
            foreach (var group in this.listViewChargeItemExt.Select(c => c.ViewChargeItem).GroupBy(c => c.intClientID))
            {
                ChargeReceiptPage objPage = new ChargeReceiptPage();
                objPage.intTicketType = this.intTicketType;
                objPage.strOperateMan = Gloabal.LoginUser.strRealName;
                objPage.dtmOperateDate = DateTime.Now;
                objPage.strPayWay = this.SelectedCashWay == null ? null : this.SelectedCashWay.strText;
                objPage.strBatchMemo = this.strBatchMemo;
                objPage.intClientID = group.Key;
                objPage.listLine = group.Select(c => new ViewChargedHistory()
                {
                    strChargeName = c.strSettingName,
                    decUnitPrice = c.decUnitPrice,
                    decCount = c.decCount,
                    decStartData = c.decStartData,
                    decEndData = c.decEndData,
                    decShouldMoney = c.decMoney,
                    decChargeMoney = c.decMoney + c.decLateFee - c.decExemptMoney,
                    decExemptMoney = c.decExemptMoney,
                    decLateFee = c.decLateFee,
                    dtmStartDate = c.dtmStartDate,
                    dtmEndDate = c.dtmEndDate
                }).ToList();
                if (blnMerge)
                {
                    objPage.listLine = ChargeReceipt.Merge(objPage.listLine);
                }
                objPage.decLastAccount = group.First().decClientAccount;
                // Nothing is charged, so the account balance after equals the balance before.
                objPage.decThisAccount = objPage.decLastAccount;
                listPage.Add(objPage);
            }
            // With no items nothing is written, previewed or logged.
            if (listPage.Count == 0)
            {
                return;
            }

            ChargeReceipt.WriteXml(listPage);
            Client.PrintTemplateManage.PrintXml print = ChargeReceipt.NewPrintXml();
            // The log entry and the real print happen only when the preview closes with OK.
            if (print.PreView() == System.Windows.Forms.DialogResult.OK)
            {
                string strLogMemo = string.Format("总帐分户预打印 客户数:{0} 收费金额:{1}", listPage.Count, listPage.Sum(c => c.listLine.Sum(d => d.decChargeMoney)));
                Gloabal.ApartmentServer.OperateLog_InsertOperateLog("预打印", Gloabal.LoginUser.strRealName, strLogMemo, Gloabal.intApartmentInfoID);
                print.Print();
            }
        }

        /// <summary>
        /// Removes chosen items from one client: it lowers their charge columns, recomputes the row
        /// totals from the remaining items, and drops the row once the client has none.
        /// </summary>
        public void RemoveChargeItem(int intClientID, List<int> listRemoveChargeItemID)
        {
            var dataRow = tblBind.AsEnumerable().FirstOrDefault(c => c.Field<int>("intClientID") == intClientID);
            //预先删掉这些金额
            foreach (var objRemoveItem in listViewChargeItemExt.Where(c => listRemoveChargeItemID.Contains(c.intChargeItemID)))
            {
                var strChargeName = objRemoveItem.ViewChargeItem.strSettingName;
                // Looks up the column by the item's strSettingName. Example: water column 15,
                // removing a water item of 10 leaves 5.
                decimal decCurMoney = dataRow.Field<decimal>(strChargeName);
                decimal decExistMoney = decCurMoney - objRemoveItem.ViewChargeItem.decMoney;
                dataRow.SetField<decimal>(strChargeName, decExistMoney);
            }

            listViewChargeItemExt.RemoveAll(c => listRemoveChargeItemID.Contains(c.intChargeItemID));

            // Each edit to this row raises RowChanged, so these writes after RemoveAll leave the
            // summary row computed from the remaining items.
            dataRow.SetField<decimal>("decMoney", listViewChargeItemExt.Where(c => c.ViewChargeItem.intClientID == intClientID).Sum(c => c.ViewChargeItem.decMoney));
            dataRow.SetField<decimal>("decLateFee", listViewChargeItemExt.Where(c => c.ViewChargeItem.intClientID == intClientID).Sum(c => c.ViewChargeItem.decLateFee));

            // With no items left, the client's row goes too.
            if (!listViewChargeItemExt.Exists(c => c.ViewChargeItem.intClientID == intClientID))
            {
                //删除改行
                this.tblBind.Rows.Remove(this.tblBind.AsEnumerable().FirstOrDefault(c => c.Field<int>("intClientID") == intClientID));
            }

            RefreshSummary();
        }
    }
}
