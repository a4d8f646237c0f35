/*
 * Holds the filter criteria for the charged-history report and asks the apartment server for
 * matching rows. Query must run before Refresh, because Refresh reads the raw list that Query
 * fills; the constructor runs Query for today. Query also relabels rows without a house code, sums
 * the money totals and raises their change notifications, then calls Refresh. Refresh builds a
 * second, merged list in which consecutive matching rows of one batch become a single row.
 * ExportExcel writes that merged list to a table. The two converters turn pay-way and ticket-type
 * integers into display text for the grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;
using System.Windows.Controls;
using Client.Utility;
using System.Data;
using System.Windows.Data;
using System.Globalization;

namespace Client.CurrentReport.Views
{
    class VMChargedHistory_Setting : ModelBase
    {
        private GridView _GridView;
        //---------------------------------------
        //属性
        //---------------------------------------
        
        public string strPrintSn { get; set; }
        public string strOperatorName { get; set; }
        public string strHouseCode { get; set; }
        public string strClientName { get; set; }
        public string strBatchMemo { get; set; }  
        /// <summary>
        /// A value of 0 selects the "全部" entry that the constructor inserts; Query sends 0 as null,
        /// meaning no company filter.
        /// </summary>
        public int? intCompanyID { get; set; }
        public List<EntityTextValueConfig> listCompany { get; set; }
        public List<int> SelectedBuildingIDs { get; set; }//楼宇
        public List<int> SelectedSettingIDs { get; set; }//收费项目
        public List<int> SelectedPayIDs { get; set; }//交易方式
        public List<int> SelectedAuditStatusIDs { get; set; }//审核状态
        /// <summary>
        /// The entry with status -1 means no filter; Query passes it as null.
        /// </summary>
        public List<ChargeStatus> listChargeStatus { get; set; }//只选
        public ChargeStatus SelectedChargeStatus { get; set; }
        public List<TicketType> listTicketType { get; set; }
        public TicketType SelectedTitcktType { get; set; }
        //ChargeHistoryOrderWay
        public List<ChargeHistoryOrderWay> listOrderWay { get; set; }//单选
        public ChargeHistoryOrderWay SelectedChargeHistoryOrderWay { get; set; }
        //楼宇
        public List<EntityBuilding> listBuilding { get; set; }
        
        /// <summary>
        /// Raw rows from the last Query; Refresh reads them but never changes them.
        /// </summary>
        public List<ViewChargedHistory> listViewChargedHistory { get; set; }
        /// <summary>
        /// Rows shown and exported, rebuilt from the raw list by each Refresh.
        /// </summary>
        public List<ViewChargedHistory> listMergedViewChargedHistory { get; set; }

        public DataTable tblBind { get; set; }
        /// <summary>
        /// These totals are taken from the raw list. Merging only adds amounts inside a group, so
        /// the merged rows sum to the same values.
        /// </summary>
        public int intTotalCount { get; set; }
        public decimal decTotalChargeMoney { get; set; }
        public decimal decTotalExemptMoney { get; set; }
        public decimal decTotalUseAccount { get; set; }
        public decimal decTotalLateFee { get; set; }

        /// <summary>
        /// Sent to the server as a separate from/to range, apart from the dtmStart and dtmEnd
        /// arguments of Query.
        /// </summary>
        public DateTime? dtmStartDateFrom { get; set; }

        public DateTime? dtmStartDateTo { get; set; }

        bool _blnMergeItem;
        /// <summary>
        /// Setting this re-merges the rows already loaded, without a new server query.
        /// </summary>
        public bool blnMergeItem
        {
            get { return _blnMergeItem; }
            set { _blnMergeItem = value; Refresh(); }
        }

        
        //---------------------------------------
        //构造函数
        //---------------------------------------
        public VMChargedHistory_Setting(GridView objGridView)
        {
            // This sets the field, not the property, because the property's setter calls Refresh,
            // and Refresh would then loop over a list that is still null.
            _blnMergeItem = true;

            //设置初始值
            this.SelectedBuildingIDs = new List<int>();
            this.SelectedSettingIDs = new List<int>();

            _GridView = objGridView;

            //公司
            this.listCompany = new List<EntityTextValueConfig>();
            foreach (var item in Gloabal.listCompany)
            {
                this.listCompany.Add(item.Clone()); 
            }
            // The company list is a copy of the global entries with an extra "全部" entry at index 0
            // and ID 0, which stands for every company.
            EntityTextValueConfig company = new EntityTextValueConfig { intTextValueID = 0, strText = "全部" };
            this.listCompany.Insert(0, company);

            #region 

            //交费状态
            this.listChargeStatus = new List<ChargeStatus>();
            // Each -1 entry is the "no filter" choice, and index 0 is selected by default.
            var labAll = new ChargeStatus { intChargeStatus = -1, strStatusName = "全部" };
            this.listChargeStatus.Add(labAll);
            var labNot = new ChargeStatus { intChargeStatus = 1, strStatusName = "已收未退记录" };
            this.listChargeStatus.Add(labNot);
            var labRefund = new ChargeStatus { intChargeStatus = 2, strStatusName = "被退费记录" };
            this.listChargeStatus.Add(labRefund);
            var labCharging = new ChargeStatus { intChargeStatus = 3, strStatusName = "退费记录" };
            this.listChargeStatus.Add(labCharging);
            this.SelectedChargeStatus = this.listChargeStatus[0];
            //开票方式
            this.listTicketType = new List<TicketType>();
            var ticketAll = new TicketType { intTicketType = -1, strTicketName = "全部" };
            this.listTicketType.Add(ticketAll);
            var printTicket = new TicketType { intTicketType = 1, strTicketName = "打印收据" };
            this.listTicketType.Add(printTicket);
            var handTicket = new TicketType { intTicketType = 2, strTicketName = "手工收据" };
            this.listTicketType.Add(handTicket);
            var invoice = new TicketType { intTicketType = 3, strTicketName = "发票" };
            this.listTicketType.Add(invoice);
            this.SelectedTitcktType = this.listTicketType[0];
            //排序方式
            this.listOrderWay = new List<ChargeHistoryOrderWay>();
            var orderByDate = new ChargeHistoryOrderWay { enumOrderyWay = ViewChargedHistory.OrderyWay.OperateDate, strOrderName = "操作时间" };
            this.listOrderWay.Add(orderByDate);
            var orderByCode = new ChargeHistoryOrderWay { enumOrderyWay = ViewChargedHistory.OrderyWay.ClientCode, strOrderName = "客户编号" };
            this.listOrderWay.Add(orderByCode);
            this.SelectedChargeHistoryOrderWay = this.listOrderWay[0];
            #endregion
            //重新搜索
            Query(DateTime.Now.Date, DateTime.Now.Date.AddDays(1).AddSeconds(-1));  
        }

        public void Query(DateTime? dtmStart, DateTime? dtmEnd)
        {
            // A -1 selection becomes null, so the server applies no status or ticket-type filter.
            int? intChargeStatus = null;
            if (this.SelectedChargeStatus.intChargeStatus != -1)
            {
                intChargeStatus = this.SelectedChargeStatus.intChargeStatus;
            }
            int? intTicketType = null;
            if (this.SelectedTitcktType.intTicketType != -1)
            {
                intTicketType = this.SelectedTitcktType.intTicketType;
            }
            // The arguments are matched by position, so their order must follow the server
            // method's parameter list. The literal nulls leave those criteria unset.
            this.listViewChargedHistory = Gloabal.ApartmentServer.Report_GetChargedHistory(
                Gloabal.intApartmentInfoID,
                dtmStart,
                dtmEnd,
                this.strPrintSn,
                this.SelectedBuildingIDs,
                this.SelectedSettingIDs,
                this.strOperatorName,
                this.strHouseCode,
                this.strClientName,
                null,
                intChargeStatus,
                null,
                this.SelectedPayIDs,
                this.SelectedChargeHistoryOrderWay.enumOrderyWay,
                (this.intCompanyID != 0) ? this.intCompanyID : null,
                intTicketType,
                this.SelectedAuditStatusIDs,
                this.dtmStartDateFrom,
                this.dtmStartDateTo,
                this.strBatchMemo);
            foreach (var item in this.listViewChargedHistory)
            {
                // A row with no house code gets the label "外单位" and the outer client's name. This
                // happens before the totals and before Refresh, so the merged and exported rows
                // carry the label too.
                if (string.IsNullOrEmpty(item.strHouseCode))
                {
                    item.strHouseCode = "外单位";
                    item.strClientName = item.strOuterClientName;
                }
            }
            this.intTotalCount = this.listViewChargedHistory.Count();
            this.decTotalChargeMoney = this.listViewChargedHistory.Sum(c => c.decChargeMoney);
            this.decTotalExemptMoney = this.listViewChargedHistory.Sum(c => c.decExemptMoney);
            this.decTotalUseAccount = this.listViewChargedHistory.Sum(c => c.decUseAccount);
            this.decTotalLateFee = this.listViewChargedHistory.Sum(c => c.decLateFee);
            // Auto-properties raise no change events on their own, so each total is announced by
            // hand.
            OnPropertyChanged("intTotalCount");
            OnPropertyChanged("decTotalChargeMoney");
            OnPropertyChanged("decTotalExemptMoney");
            OnPropertyChanged("decTotalUseAccount");
            OnPropertyChanged("decTotalLateFee");   
            Refresh();
        }
        //刷新数据（合并记录）
        public void Refresh()
        {
            // Each row is cloned because merging adds amounts into the group's first row. Working
            // on clones keeps the raw list unchanged, so a later Refresh, for example after
            // blnMergeItem is toggled, starts again from the original rows.
            var lstViewChargedHistory = new List<ViewChargedHistory>();
            foreach (var item in this.listViewChargedHistory)
            {
                lstViewChargedHistory.Add(item.Clone());
            }
            this.listMergedViewChargedHistory = new List<ViewChargedHistory>();
            // The first remaining row opens a group and is moved to the output. The rows after it
            // are scanned for rows to fold into it, and those rows are then removed.
            while (lstViewChargedHistory.Count != 0)
            {
                var objFirst = lstViewChargedHistory[0];
                this.listMergedViewChargedHistory.Add(objFirst);
                lstViewChargedHistory.Remove(objFirst);
                int intIndex = 0;
                // With blnMergeItem false this loop never runs, so every row is copied to the
                // output unchanged.
                while (intIndex < lstViewChargedHistory.Count && this.blnMergeItem)
                {
                    var model = lstViewChargedHistory[intIndex];
                    // The scan stops at the first row from another batch, so only rows of one
                    // batch that follow each other in the server order can join.
                    if (model.intChargeBatchID != objFirst.intChargeBatchID)
                        break;
                    // A row joins when its status and charge name match and its start day is the
                    // day after the group's current end day. If the group's end date is null, any
                    // start day is accepted. A row that does not match is skipped, and the scan
                    // goes on.
                    if (objFirst.intChargeStatus == model.intChargeStatus
                     && model.strChargeName == objFirst.strChargeName
                     && (objFirst.dtmEndDate == null || objFirst.dtmEndDate.Value.AddDays(1) == model.dtmStartDate.Value)//起止连续
                    )
                    {
                        objFirst.decChargeMoney += model.decChargeMoney;
                        objFirst.decExemptMoney += model.decExemptMoney;
                        objFirst.decUseAccount += model.decUseAccount;
                        objFirst.decLateFee += model.decLateFee;
                        // When both rows carry start reading, end reading and count, the group
                        // keeps its start reading, takes the later end reading and adds the
                        // counts. For example, 100→150 with count 50 plus 150→180 with count 30
                        // gives 100→180 with count 80.
                        if(objFirst.decStartData!=null && objFirst.decEndData != null 
                            && objFirst.decCount != null
                            && model.decStartData !=null && model.decEndData != null && model.decCount != null)
                        {
                            objFirst.decEndData = model.decEndData;
                            objFirst.decCount = objFirst.decCount + model.decCount;
                        }
                        else
                        {
                            // Without full readings, the counts are added only when both exist and
                            // differ. So 1 and 2 become 3, while 1 and 1 stay 1.
                            if(objFirst.decCount != null 
                                && model.decCount != null
                                && objFirst.decCount != model.decCount
                            )
                            {
                                objFirst.decCount = objFirst.decCount + model.decCount;
                            }
                        }
                        // Moving the end date forward lets the next row chain onto the extended
                        // period.
                        objFirst.dtmEndDate = model.dtmEndDate;
                        // Removing the row shifts later rows down by one place. The decrement
                        // cancels the following increment, so the same index is checked again.
                        lstViewChargedHistory.Remove(model);
                        intIndex--;
                    }

                    intIndex++;
                }
            }
            OnPropertyChanged("listMergedViewChargedHistory");
        }


        public void ExportExcel()
        {
            // The table has one text column per shown field and one row per merged row.
            DataTable dt = new DataTable("已收费明细查询(按费用明细查询)");

            dt.Columns.Add("客户编号");
            dt.Columns.Add("姓名"); 
            dt.Columns.Add("费项名称");
            dt.Columns.Add("开始时间"); 
            dt.Columns.Add("结束时间");
            dt.Columns.Add("单价"); 
            dt.Columns.Add("数量");
            dt.Columns.Add("起码");
            dt.Columns.Add("止码"); 
            dt.Columns.Add("收费金额");
            dt.Columns.Add("优惠金额");
            dt.Columns.Add("冲销金额");
            dt.Columns.Add("违约金");
            dt.Columns.Add("操作人");
            dt.Columns.Add("操作日期");
            dt.Columns.Add("打印流水号");
            dt.Columns.Add("交费备注");
            dt.Columns.Add("费项备注");
            dt.Columns.Add("客户备注");
            dt.Columns.Add("付款方式");
            dt.Columns.Add("开票方式");
                        
            foreach (var objViewChargedHistory in this.listMergedViewChargedHistory)
            {
                DataRow itrow = dt.NewRow();
                // An apostrophe is put in front of the house code, and of the print serial number
                // below. In a spreadsheet, this marks a cell value as text.
                itrow.SetField("客户编号", "'" + objViewChargedHistory.strHouseCode);
                itrow.SetField("姓名", objViewChargedHistory.strClientName);
                itrow.SetField("费项名称", objViewChargedHistory.strChargeName);
                // Optional dates and quantities leave their cells empty when they are null.
                if(objViewChargedHistory.dtmStartDate.HasValue)
                    itrow.SetField("开始时间", objViewChargedHistory.dtmStartDate.Value.ToString("yyyy-MM-dd"));

                if (objViewChargedHistory.dtmEndDate.HasValue)
                    itrow.SetField("结束时间", objViewChargedHistory.dtmEndDate.Value.ToString("yyyy-MM-dd"));

                if (objViewChargedHistory.decUnitPrice.HasValue)
                    itrow.SetField("单价", objViewChargedHistory.decUnitPrice.Value.ToString("G29"));

                if (objViewChargedHistory.decCount.HasValue)
                    itrow.SetField("数量", objViewChargedHistory.decCount.Value.ToString("G29"));

                if (objViewChargedHistory.decStartData.HasValue)
                    itrow.SetField("起码", objViewChargedHistory.decStartData.Value.ToString("G29"));

                if (objViewChargedHistory.decEndData.HasValue)
                    itrow.SetField("止码", objViewChargedHistory.decEndData.Value.ToString("G29"));
                
                itrow.SetField("收费金额", objViewChargedHistory.decChargeMoney.ToString("G29"));
                itrow.SetField("优惠金额", objViewChargedHistory.decExemptMoney.ToString("G29"));
                itrow.SetField("冲销金额", objViewChargedHistory.decUseAccount.ToString("G29"));
                itrow.SetField("违约金", objViewChargedHistory.decLateFee.ToString("G29"));
                itrow.SetField("操作人", objViewChargedHistory.strOperateMan);
                itrow.SetField("操作日期", objViewChargedHistory.dtmOperateDate.ToString("yyyy-MM-dd HH:mm:ss"));
                itrow.SetField("打印流水号", "'" + objViewChargedHistory.strPrintSn);
                itrow.SetField("交费备注", objViewChargedHistory.strBatchMemo);

                itrow.SetField("费项备注", objViewChargedHistory.strDetailMemo);
                itrow.SetField("客户备注", objViewChargedHistory.strClientMemo);
                // Single throws unless exactly one global cash-way entry has this pay-way value.
                itrow.SetField<string>("付款方式", Gloabal.listCashWay.Single(c => c.intValue == objViewChargedHistory.intPayWay).strText);
                itrow.SetField<string>("开票方式", EnumHelper.ToDescriptionString(EnumHelper.ToEnum<EntityChargeBatch.EnumTicketType>(objViewChargedHistory.intTicketType)));

                dt.Rows.Add(itrow);
            }

            // The finished table is handed to ExcelUtility.
            ExcelUtility objExcelUtility = new ExcelUtility(null, null, true);
            objExcelUtility.SetDataTable(dt, null);
        }


    }

    /// <summary>
    /// Turns a bound pay-way value into its display text from the global cash-way list.
    /// </summary>
    public class ConverterPayway : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The bound value's text must parse as an integer. Single then needs exactly one
            // matching entry, or it throws.
            int intPayWay = int.Parse(value.ToString());
            return Gloabal.listCashWay.Single(c => c.intValue == intPayWay).strText;
        }

        /// <summary>
        /// Converting back is not supported, so this converter only works for one-way bindings.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Turns a bound ticket-type integer into the description of the matching ticket-type enum
    /// value.
    /// </summary>
    public class ConverterTicketType : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int intTicketType = int.Parse(value.ToString());
            return EnumHelper.ToDescriptionString(EnumHelper.ToEnum<EntityChargeBatch.EnumTicketType>(intTicketType));

        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting back is not supported, so bindings must be one-way.
            throw new NotImplementedException();
        }
    }
}
