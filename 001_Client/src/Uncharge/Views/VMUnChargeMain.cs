/*
 * View model for the list of uncharged fees. The view fills the filter properties, and Refresh
 * asks the server for matching rows, wrapping each one in a ViewUnChargeEx with a selection flag.
 * Totals are summed from the current list each time they are read. No property setter here raises
 * change notifications, so Refresh and the delete methods raise them by hand after changing the
 * list. Deletions go to the server first and then trim the local list, and ExportExcel turns the
 * loaded rows into a DataTable for ExcelUtility.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;
using System.Collections.ObjectModel;
using System.Data;
using System.Windows;

namespace Client.UnCharge.Views
{
    public class VMUnChargeMain : ViewModelBase
    {
        public VMUnChargeMain()
        {
            // Both ID lists start empty rather than null, so Refresh can pass them to the server
            // before the user has picked anything.
            SelectedBuildingIDs = new List<int>();
            SelectedSettingIDs = new List<int>();
        }

        public void Refresh()
        {
            // Without a start date, the year-month filter is sent as null.
            int? intYearMonth = null;
            if (dtmOperateStartDate.HasValue)
            {
                intYearMonth = EnumHelper.intYearMonth(dtmOperateStartDate.Value);
            }

            // Replaces the whole collection on each call, with every row starting unselected.
            listViewUnCharge = EnumHelper.ToObservableCollection(Gloabal.ApartmentServer.Uncharge_GetViewUnchargeList(Gloabal.intApartmentInfoID, SelectedBuildingIDs, SelectedSettingIDs, intYearMonth, intChargeType, strHouseCode, null, dtmInputDate).Select(c => new ViewUnChargeEx() { IsSelected = false, ViewUnCharge = c }));
            // Raised by hand because the setter of listViewUnCharge does not notify. The totals
            // and CanDeleteBatch are derived from the list, so they are announced along with it.
            OnPropertyChanged("listViewUnCharge");
            OnPropertyChanged("intTotalCount");
            OnPropertyChanged("decTotalChargeMoney");
            OnPropertyChanged("decTotalLateFee");
            OnPropertyChanged("decTotalExemptMoney");
            OnPropertyChanged("CanDeleteBatch");
        }

        /// <summary>
        /// The batch-delete control shows only when the user has permission 42 and at least one row
        /// is loaded.
        /// </summary>
        public Visibility CanDeleteBatch
        {
            get
            {
                if (!Gloabal.HaveAuth(42) /* 批量删除欠费 (ProjectCode.Auth.Uncharge_DeleteBatch) */)
                {
                    return Visibility.Hidden;
                }

                if (listViewUnCharge == null || listViewUnCharge.Count == 0)
                {
                    return Visibility.Hidden;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }

        public Visibility DeleteSingleVisibility
        {
            get
            {
                if (!Gloabal.HaveAuth(43) /* 删除欠费 (ProjectCode.Auth.Uncharge_DeleteSingle) */)
                {
                    return Visibility.Hidden;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }

        public void CacelSelect()
        {
            if (listViewUnCharge != null)
            {
                foreach (ViewUnChargeEx c in listViewUnCharge)
                {
                    c.IsSelected = false;
                }
            }
        }

        /// <summary>
        /// Ticks every row between the first and last ticked rows. Example: rows 2 and 5 ticked
        /// gives rows 2, 3, 4 and 5 ticked. With fewer than two ticked rows the list is left
        /// unchanged.
        /// </summary>
        public void SelectContinous()
        {
            if (listViewUnCharge == null || listViewUnCharge.Count(c => c.IsSelected) < 2)
            {
                return;
            }

            int index1 = listViewUnCharge.IndexOf(listViewUnCharge.First(c => c.IsSelected));
            int index2 = listViewUnCharge.IndexOf(listViewUnCharge.Last(c => c.IsSelected));
            for (int i = index1; i <= index2; i++)
            {
                listViewUnCharge[i].IsSelected = true;
            }
        }

        /// <summary>
        /// Expects Refresh to have loaded the list; while listViewUnCharge is still null the loop
        /// throws NullReferenceException.
        /// </summary>
        public void CheckAll(bool blnChecked)
        {
            foreach (ViewUnChargeEx c in listViewUnCharge)
            {
                c.IsSelected = blnChecked;
            }
        }

        public void DeleteSelected()
        {
            // IDs are collected before anything is removed, and the server delete runs before the
            // local list changes. An empty selection still sends an empty list to the server.
            List<int> listID = listViewUnCharge.Where(c => c.IsSelected).Select(c => c.ViewUnCharge.intUnChargeID).ToList();
            Gloabal.ApartmentServer.Uncharge_DeleteByIDs(listID);

            //从数据源全部删除
            for (int i = listViewUnCharge.Count - 1; i >= 0; i--)
            {
                // Walking from the end means RemoveAt only shifts rows already visited. Example:
                // rows 1 and 2 ticked out of four, so index 3 is kept, 2 is removed, then 1,
                // leaving the former rows 0 and 3.
                if (listViewUnCharge[i].IsSelected)
                {
                    listViewUnCharge.RemoveAt(i);
                }
            }

            OnPropertyChanged("listViewUnCharge");
            OnPropertyChanged("intTotalCount");
            OnPropertyChanged("decTotalChargeMoney");
            OnPropertyChanged("decTotalLateFee");
            OnPropertyChanged("decTotalExemptMoney");
        }

        public void DeleteSingle(int intUnChargeID)
        {
            // The server call comes first. The Single that follows throws
            // InvalidOperationException if the ID is missing from the list or appears more than
            // once.
            Gloabal.ApartmentServer.Uncharge_DeleteByUnChargeID(intUnChargeID);
            //从数据源删除
            listViewUnCharge.Remove(listViewUnCharge.Single(c => c.ViewUnCharge.intUnChargeID == intUnChargeID));
            // Removing from the ObservableCollection already notifies bound controls, so only the
            // derived totals are raised here.
            OnPropertyChanged("intTotalCount");
            OnPropertyChanged("decTotalChargeMoney");
            OnPropertyChanged("decTotalLateFee");
            OnPropertyChanged("decTotalExemptMoney");
        }

        public void ExportExcel()
        {
            #region 构造DataTable
            // Columns added by name alone are string-typed, so every value below is formatted as
            // text, and a null optional field leaves its cell empty.
            DataTable dt = new DataTable("挂账明细");

            dt.Columns.Add("客户编号");
            dt.Columns.Add("姓名");
            dt.Columns.Add("费项名称");
            dt.Columns.Add("单价");
            dt.Columns.Add("起码");
            dt.Columns.Add("止码");
            dt.Columns.Add("数量");
            dt.Columns.Add("应收金额");
            dt.Columns.Add("违约金");
            dt.Columns.Add("优惠金额");
            dt.Columns.Add("开始时间");
            dt.Columns.Add("结束时间");
            dt.Columns.Add("录入时间");
            dt.Columns.Add("备注");

            // Reads listViewUnCharge without a null check, so it expects Refresh to have run.
            foreach (ViewUnChargeEx c in listViewUnCharge)
            {
                DataRow row = dt.NewRow();

                if (!string.IsNullOrEmpty(c.ViewUnCharge.strHouseCode))
                {
                    // A leading apostrophe is the spreadsheet convention for marking a cell as
                    // text, so codes with leading zeros are not turned into numbers.
                    row["客户编号"] = "'" + c.ViewUnCharge.strHouseCode;
                }
                row["姓名"] = c.ViewUnCharge.strClientName;
                row["费项名称"] = c.ViewUnCharge.strChargeName;
                if (c.ViewUnCharge.decUnitPrice .HasValue)
                {
                    // G29 on a decimal drops trailing zeros, so 12.50 is written as 12.5.
                    row["单价"] = c.ViewUnCharge.decUnitPrice.Value.ToString("G29");
                }
                if (c.ViewUnCharge.decStartData.HasValue)
                {
                    row["起码"] = c.ViewUnCharge.decStartData.Value.ToString("G29");
                }
                if (c.ViewUnCharge.decEndData.HasValue)
                {
                    row["止码"] = c.ViewUnCharge.decEndData.Value.ToString("G29");
                }
                if (c.ViewUnCharge.decCount .HasValue)
                {
                    row["数量"] = c.ViewUnCharge.decCount.Value.ToString("G29");
                }
                row["应收金额"] = c.ViewUnCharge.decShouldMoney.ToString("G29");
                row["违约金"] = c.ViewUnCharge.decLateFee.ToString("G29");
                row["优惠金额"] = c.ViewUnCharge.decExemptMoney.ToString("G29");
                if (c.ViewUnCharge.dtmStartDate.HasValue)
                {
                    row["开始时间"] = c.ViewUnCharge.dtmStartDate.Value.ToString("yyyy-MM-dd");
                }
                if (c.ViewUnCharge.dtmEndDate.HasValue)
                {
                    row["结束时间"] = c.ViewUnCharge.dtmEndDate.Value.ToString("yyyy-MM-dd");
                }
                // The input date is not nullable and always gets both date and time; the start and
                // end dates get the date only.
                row["录入时间"] = c.ViewUnCharge.dtmInputDate.ToString("yyyy-MM-dd HH:mm:ss");
                if (!string.IsNullOrEmpty(c.ViewUnCharge.strMemo))
                {
                    row["备注"] = c.ViewUnCharge.strMemo;
                }

                dt.Rows.Add(row);
            }
            #endregion

            Client.Utility.ExcelUtility excelUtilAdd = new Client.Utility.ExcelUtility();
            excelUtilAdd.SetDataTable(dt);
        }

        #region 属性
        /// <summary>
        /// The filter properties below are plain fields that Refresh passes to the server, with
        /// null values passed through as they are.
        /// </summary>
        private int? _intChargeType;

        /// <summary>
        /// 费项类型
        /// </summary>
        public int? intChargeType
        {
            get { return _intChargeType; }
            set { _intChargeType = value; }
        }


        private List<int> _SelectedBuildingIDs;

        /// <summary>
        /// 楼宇
        /// </summary>
        public List<int> SelectedBuildingIDs
        {
            get { return _SelectedBuildingIDs; }
            set { _SelectedBuildingIDs = value; }
        }

        private List<int> _SelectedSettingIDs;

        /// <summary>
        /// 费项
        /// </summary>
        public List<int> SelectedSettingIDs
        {
            get { return _SelectedSettingIDs; }
            set { _SelectedSettingIDs = value; }
        }

        private string _strHouseCode;

        /// <summary>
        /// 客户编号
        /// </summary>
        public string strHouseCode
        {
            get { return _strHouseCode; }
            set { _strHouseCode = value; }
        }

        private DateTime? _dtmOperateStartDate;

        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime? dtmOperateStartDate
        {
            get { return _dtmOperateStartDate; }
            set { _dtmOperateStartDate = value; }
        }

        private DateTime? _dtmInputDate;

        /// <summary>
        /// 生成时间
        /// </summary>
        public DateTime? dtmInputDate
        {
            get { return _dtmInputDate; }
            set { _dtmInputDate = value; }
        }

        private ObservableCollection<ViewUnChargeEx> _listViewUnCharge;

        /// <summary>
        /// 挂账信息列表
        /// </summary>
        public ObservableCollection<ViewUnChargeEx> listViewUnCharge
        {
            get { return _listViewUnCharge; }
            set { _listViewUnCharge = value; }
        }

        /// <summary>
        /// The count and the totals are computed on every read. They give 0 both for a null list
        /// and, through Count and Sum, for an empty one.
        /// </summary>
        public int intTotalCount
        {
            get
            {
                if (listViewUnCharge == null)
                {
                    return 0;
                }

                return listViewUnCharge.Count();
            }
        }

        public decimal decTotalChargeMoney
        {
            get
            {
                if (listViewUnCharge == null)
                {
                    return 0;
                }

                return listViewUnCharge.Sum(c=>c.ViewUnCharge.decShouldMoney);
            }
        }

        public decimal decTotalLateFee
        {
            get
            {
                if (listViewUnCharge == null)
                {
                    return 0;
                }

                return listViewUnCharge.Sum(c => c.ViewUnCharge.decLateFee);
            }
        }

        public decimal decTotalExemptMoney
        {
            get
            {
                if (listViewUnCharge == null)
                {
                    return 0;
                }

                return listViewUnCharge.Sum(c => c.ViewUnCharge.decExemptMoney);
            }
        }
        #endregion
    }
}
