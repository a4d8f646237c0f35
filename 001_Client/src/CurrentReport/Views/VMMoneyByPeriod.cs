/*
 * Holds the filters and results of a cash income report grouped by period: an accounting date
 * range, a charge period range, and ID lists for buildings, charge settings, pay items, audit
 * statuses and building statuses. The constructor sets both ranges to the current month and loads
 * data once. The setters raise no change notice, so after the bound view changes a filter it must
 * call Refresh. Refresh replaces the result list from the server and notifies the binding.
 * ExportExcel writes the current list to Excel.
 */
using Model;
using System;
using System.Collections.Generic;
using Client.Utility;
using System.Data;

namespace Client.CurrentReport.Views
{
    public class VMMoneyByPeriod : Model.ModelBase
    {

        private DateTime _dtmOperateStartDay;
        private DateTime _dtmOperateEndDay;
        private DateTime _dtmPeriodStartDay;
        private DateTime _dtmPeriodEndDay;
        private List<int> _SelectedBuildingIDs;
        private List<int> _SelectedSettingIDs;
        private List<int> _SelectedPayIDs;
        private List<int> _SelectedAuditStatusIDs;
        private List<int> _SelectedBuldingStatusIDs;

        private List<ViewMoneyByPeriod> _listViewMoneyByPeriod;

        public VMMoneyByPeriod()
            : base(null, null)
        {
            // Both ranges default to the whole month containing today, from its first to its last
            // day.
            dtmOperateStartDay = dtmPeriodStartDay = EnumHelper.FirstDayOfMonth(DateTime.Now);
            dtmOperateEndDay = dtmPeriodEndDay = EnumHelper.LastDayOfMonth(DateTime.Now);

            // Empty lists are passed to the server as they are on the first Refresh.
            SelectedSettingIDs = new List<int>();
            SelectedBuildingIDs = new List<int>();
            SelectedPayIDs = new List<int>();
            Refresh();
        }

        #region 属性
        /// <summary>
        /// 会计月开始日
        /// </summary>
        public DateTime dtmOperateStartDay
        {
            get { return _dtmOperateStartDay; }
            // Plain storage; a new value takes effect only at the next Refresh.
            set { _dtmOperateStartDay = value; }
        }
        /// <summary>
        /// 会计月结束日
        /// </summary>
        public DateTime dtmOperateEndDay
        {
            get { return _dtmOperateEndDay; }
            set { _dtmOperateEndDay = value; }
        }
        /// <summary>
        /// 费用区间开始日
        /// </summary>
        public DateTime dtmPeriodStartDay
        {
            get { return _dtmPeriodStartDay; }
            set { _dtmPeriodStartDay = value; }
        }
        /// <summary>
        /// 费用区间结束日
        /// </summary>
        public DateTime dtmPeriodEndDay
        {
            get { return _dtmPeriodEndDay; }
            set { _dtmPeriodEndDay = value; }
        }

        /// <summary>
        /// 客户楼栋信息列表
        /// </summary>
        public List<int> SelectedBuildingIDs
        {
            get { return _SelectedBuildingIDs; }
            set { _SelectedBuildingIDs = value; }
        }
        /// <summary>
        /// 费用项目列表
        /// </summary>
        public List<int> SelectedSettingIDs
        {
            get { return _SelectedSettingIDs; }
            set { _SelectedSettingIDs = value; }
        }
        /// <summary>
        /// 复合科目
        /// </summary>
        public List<int> SelectedPayIDs
        {
            get { return _SelectedPayIDs; }
            set { _SelectedPayIDs = value; }
        }

        /// <summary>
        /// 审核状态列表
        /// </summary>
        public List<int> SelectedAuditStatusIDs
        {
            get { return _SelectedAuditStatusIDs; }
            set { _SelectedAuditStatusIDs = value; }
        }
        /// <summary>
        /// 楼栋状态列表
        /// </summary>
        public List<int> SelectedBuldingStatusIDs
        {
            get { return _SelectedBuldingStatusIDs; }
            set { _SelectedBuldingStatusIDs = value; }
        }

        /// <summary>
        /// 主要控件的绑定属性
        /// </summary>
        public List<ViewMoneyByPeriod> listViewMoneyByPeriod
        {
            get { return _listViewMoneyByPeriod; }
            set { _listViewMoneyByPeriod = value; }
        }

        #endregion

        #region 操作
        public void Refresh()
        {
            // The apartment ID, both date ranges and all five ID lists go to the server in this
            // order; the result replaces the previous list rather than adding to it.
            listViewMoneyByPeriod = Gloabal.ApartmentServer.Report_GetViewMoneyByPeriod(
                Gloabal.intApartmentInfoID,
                dtmOperateStartDay, dtmOperateEndDay,
                dtmPeriodStartDay, dtmPeriodEndDay,
                SelectedSettingIDs, SelectedBuildingIDs, SelectedPayIDs, SelectedAuditStatusIDs, SelectedBuldingStatusIDs
                );
            // Needed because the list's setter raises no notice; without this call the bound
            // control keeps showing the old list.
            OnPropertyChanged("listViewMoneyByPeriod");
        }

        public void ExportExcel()
        {
            // One row per result item: four money columns (total, current, earlier, prepaid)
            // formatted with G29 so 100.00 shows as 100, then the four client counts in the same
            // order.
            DataTable dtbExport = new DataTable("现金收入统计（按区间统计）");
            dtbExport.Columns.Add("收费项目");
            dtbExport.Columns.Add("收费金额");
            dtbExport.Columns.Add("当期金额");
            dtbExport.Columns.Add("历史金额");
            dtbExport.Columns.Add("预交金额");
            dtbExport.Columns.Add("收费客户");
            dtbExport.Columns.Add("当期客户");
            dtbExport.Columns.Add("历史客户");
            dtbExport.Columns.Add("预交客户");

            DataRow drw;
            // Exports whatever the last Refresh loaded, so filter changes not yet refreshed do not
            // appear.
            foreach (ViewMoneyByPeriod objViewMoneyByPeriod in listViewMoneyByPeriod)
            {
                drw = dtbExport.NewRow();
                drw["收费项目"] = objViewMoneyByPeriod.strChargeName;
                drw["收费金额"] = objViewMoneyByPeriod.decTotalChargeMoney.ToString("G29");
                drw["当期金额"] = objViewMoneyByPeriod.decCurrentChargeMoney.ToString("G29");
                drw["历史金额"] = objViewMoneyByPeriod.decBeforeChargeMoney.ToString("G29");
                drw["预交金额"] = objViewMoneyByPeriod.decPrepayChargeMoney.ToString("G29");
                drw["收费客户"] = objViewMoneyByPeriod.intTotalClientCount;
                drw["当期客户"] = objViewMoneyByPeriod.intCurrentClientCount;
                drw["历史客户"] = objViewMoneyByPeriod.intBeforeClientCount;
                drw["预交客户"] = objViewMoneyByPeriod.intPrepayClientCount;
                // Rows keep the order of the server's list.
                dtbExport.Rows.Add(drw);
            }
            ExcelUtility u = new ExcelUtility(null, null, true);
            u.SetDataTable(dtbExport, null);
        }

        #endregion 
    }
}
