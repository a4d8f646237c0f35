/*
 * Holds the filters of a prepayment report: a date range, building IDs and charge-setting IDs. On
 * Refresh it fetches the matching charge-history rows for the current apartment from the apartment
 * server. Refresh also stores the row count and the sums of charged and exempted money in plain
 * properties. It then raises change notifications for these and for the list, since none of the
 * setters raises one. ExportExcel writes the currently loaded rows into a DataTable with fixed
 * headings and passes it to ExcelUtility.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;
using Client.Utility;
using System.Data;

namespace Client.CurrentReport.Views
{
    /// <summary>
    /// 按费项查
    /// </summary>
    class VMPrepayDetail : ViewModelBase
    {
        #region Property

        private List<EntityChargeSetting> listSetting;

        private List<ViewChargedHistory> _listPrepay;
        public List<ViewChargedHistory> listPrepay
        {
            get { return _listPrepay; }
            set { _listPrepay = value; }
        }

        private DateTime _dtmStartDay;
        public DateTime dtmStartDay
        {
            get { return _dtmStartDay; }
            set { _dtmStartDay = value; }
        }

        private DateTime _dtmEndDay;
        public DateTime dtmEndDay
        {
            get { return _dtmEndDay; }
            set { _dtmEndDay = value; }
        }

        private List<int> _SelectedBuildingIDs;
        public List<int> SelectedBuildingIDs
        {
            get { return _SelectedBuildingIDs; }
            set { _SelectedBuildingIDs = value; }
        }

        private List<int> _SelectedSettingIDs;
        public List<int> SelectedSettingIDs
        {
            get { return _SelectedSettingIDs; }
            set { _SelectedSettingIDs = value; }
        }

        private int _intTotalCount;
        public int intTotalCount
        {
            get { return _intTotalCount; }
            set { _intTotalCount = value; }
        }

        private decimal _decTotalPrepayMoney;
        public decimal decTotalPrepayMoney
        {
            get { return _decTotalPrepayMoney; }
            set { _decTotalPrepayMoney = value; }
        }

        private decimal _decTotalExemptMoney;
        public decimal decTotalExemptMoney
        {
            get { return _decTotalExemptMoney; }
            set { _decTotalExemptMoney = value; }
        }
        #endregion

        #region Method
        /// <summary>
        /// Defaults to the month before now, with both ends carrying the current time of day. Run
        /// on 31 March at 10:00, it starts at 28 or 29 February 10:00, because AddMonths clamps to
        /// the last valid day of the month.
        /// </summary>
        public VMPrepayDetail()
        {
            dtmStartDay = DateTime.Now.AddMonths(-1);
            dtmEndDay = DateTime.Now;
            // Empty lists rather than null let the view and ExportExcel iterate before the first
            // Refresh. Refresh also sends empty filter lists, not null, until IDs are added.
            listPrepay = new List<ViewChargedHistory>();
            listSetting = new List<EntityChargeSetting>();
            SelectedBuildingIDs = new List<int>();
            SelectedSettingIDs = new List<int>();
        }

        public void Refresh()
        {
            listPrepay = Gloabal.ApartmentServer
                .Report_GetPrepayDetail(Gloabal.intApartmentInfoID,
                dtmStartDay, dtmEndDay,SelectedSettingIDs,SelectedBuildingIDs);

            // Count and totals are stored once here, not computed on read, so they describe the
            // list only as loaded by this call. An empty result gives 0 for all three.
            intTotalCount = listPrepay.Count();
            decTotalPrepayMoney = listPrepay.Sum(c => c.decChargeMoney);
            decTotalExemptMoney = listPrepay.Sum(c => c.decExemptMoney);

            OnPropertyChanged("listPrepay");
            OnPropertyChanged("intTotalCount");
            OnPropertyChanged("decTotalPrepayMoney");
            OnPropertyChanged("decTotalExemptMoney");
        }

        public void ExportExcel()
        {
            DataTable dataTable = new DataTable("预交明细");
            dataTable.Columns.Add("客户编号");
            dataTable.Columns.Add("姓名");
            dataTable.Columns.Add("费项名称");
            dataTable.Columns.Add("收费金额");
            dataTable.Columns.Add("优惠金额");
            dataTable.Columns.Add("备注");
            dataTable.Columns.Add("操作人");
            dataTable.Columns.Add("操作时间");
            dataTable.Columns.Add("打印流水号");

            foreach (var detail in listPrepay)
            {
                DataRow dataRow = dataTable.NewRow();
                // The apostrophe marks the house code, like the print serial below, as text for
                // the spreadsheet.
                dataRow.SetField("客户编号", "'" + detail.strHouseCode);
                dataRow.SetField("姓名", detail.strClientName);
                dataRow.SetField("费项名称", detail.strChargeName);
                // G29 writes the decimal without trailing zeros, so 80.00 becomes 80 and 12.50
                // becomes 12.5.
                dataRow.SetField("收费金额", detail.decChargeMoney.ToString("G29"));
                dataRow.SetField("优惠金额", detail.decExemptMoney.ToString("G29"));
                dataRow.SetField("备注", detail.strExemptMemo);
                dataRow.SetField("操作人", detail.strOperateMan);
                dataRow.SetField("操作时间", detail.dtmOperateDate.ToString("yyyy-MM-dd HH:mm:ss"));
                dataRow.SetField("打印流水号", "'" + detail.strPrintSn);

                dataTable.Rows.Add(dataRow);

            }

            ExcelUtility excel = new ExcelUtility();
            excel.SetDataTable(dataTable);
        }
        #endregion



    }
}
