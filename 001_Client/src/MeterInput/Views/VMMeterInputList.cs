using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using Model;
using Client.Utility;

namespace Client.MeterInput.Views
{
    /// <summary>
    /// 抄表录入: the meter rows of one month, filtered by buildings, meter settings and house code; a row is
    /// saved as soon as it is complete.
    /// </summary>
    public class VMMeterInputList : ViewModelBase
    {
        public VMMeterInputList()
        {
            listViewMeterInput = new List<ViewMeterInput>();
        }

        #region 属性

        /// <summary>
        /// 数据所在月份 (any day of the month)
        /// </summary>
        public DateTime? dtmInputDate { get; set; }

        public List<ViewMeterInput> listViewMeterInput { get; set; }

        #region 查询条件
        public List<int> SelectedBuildingIDs { get; set; }
        public List<int> SelectedSettingIDs { get; set; }
        public string strHouseCode { get; set; }
        #endregion

        /// <summary>
        /// The month of the rows listed (set by Refresh), so a save goes to the month shown even after the
        /// date box was changed.
        /// </summary>
        private int m_intYearMonth;

        #endregion

        #region 方法

        /// <summary>
        /// 查询 (the window has checked that a month is chosen)
        /// </summary>
        public void Refresh()
        {
            m_intYearMonth = EnumHelper.intYearMonth(dtmInputDate.Value);
            listViewMeterInput = Gloabal.ApartmentServer.Meter_GetMeterInputList(Gloabal.intApartmentInfoID, m_intYearMonth,
                SelectedSettingIDs, SelectedBuildingIDs, string.IsNullOrEmpty(strHouseCode) ? null : strHouseCode);
            OnPropertyChanged("listViewMeterInput");
        }

        /// <summary>
        /// 保存一行抄表数据; a reading already charged is refused by the server (-1).
        /// </summary>
        public void SaveMeterData(int intID)
        {
            ViewMeterInput objRow = listViewMeterInput.Single(c => c.intID == intID);
            int intResult = Gloabal.ApartmentServer.Meter_SaveMeterData(objRow, m_intYearMonth);
            if (intResult == -1)
            {
                MessageBox.Show("客户编号" + objRow.strHouseCode + "的抄表数据已收费，不能修改", "", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        public void CheckAll(bool blnSelected)
        {
            listViewMeterInput.ForEach(c => c.blnIsSelected = blnSelected);
        }

        /// <summary>
        /// 移入新月份: moves the ticked rows; returns the house codes that could not be moved.
        /// </summary>
        public List<string> MoveDataToNewMonth(int intNewYearMonth)
        {
            List<int> listMeterID = listViewMeterInput.Where(c => c.blnIsSelected).Select(c => c.intID).ToList();
            return Gloabal.ApartmentServer.Meter_MoveDataToMonth(listMeterID, intNewYearMonth);
        }

        /// <summary>
        /// 清空勾选的未收费抄表数据
        /// </summary>
        public void EmptySelectedData()
        {
            List<int> listMeterID = listViewMeterInput.Where(c => c.blnIsSelected && c.intChargeStatus == 1).Select(c => c.intID).ToList();
            Gloabal.ApartmentServer.Meter_EmptyData(listMeterID);
            Refresh();
        }

        /// <summary>
        /// 清除一行抄表数据
        /// </summary>
        public void ClearThisData(int intID)
        {
            Gloabal.ApartmentServer.Meter_EmptyData(new List<int>() { intID });
            Refresh();
        }

        /// <summary>
        /// Ticks every row between the first and the last ticked row.
        /// </summary>
        public void SelectContinous()
        {
            if (listViewMeterInput.Count(c => c.blnIsSelected) < 2)
            {
                return;
            }
            int intFirst = listViewMeterInput.IndexOf(listViewMeterInput.First(c => c.blnIsSelected));
            int intLast = listViewMeterInput.IndexOf(listViewMeterInput.Last(c => c.blnIsSelected));
            for (int i = intFirst; i <= intLast; i++)
            {
                listViewMeterInput[i].blnIsSelected = true;
            }
        }

        public void CacelSelect()
        {
            listViewMeterInput.ForEach(c => c.blnIsSelected = false);
        }

        /// <summary>
        /// 导出Excel: the listed rows
        /// </summary>
        public void ExportExcel()
        {
            var dataTable = new DataTable("抄表数据");
            dataTable.Columns.Add("客户编号");
            dataTable.Columns.Add("客户名称");
            dataTable.Columns.Add("收费项目");
            dataTable.Columns.Add("起数");
            dataTable.Columns.Add("止数");
            dataTable.Columns.Add("倍率");
            dataTable.Columns.Add("损耗");
            dataTable.Columns.Add("用量");
            DataRow drTmp;
            foreach (var v in listViewMeterInput)
            {
                drTmp = dataTable.NewRow();
                // The leading apostrophe keeps the code as text, so a code like 007 keeps its zeros.
                drTmp[0] = "'" + v.strHouseCode;
                drTmp[1] = v.strClientName;
                drTmp[2] = v.strChargeName;
                drTmp[3] = v.decStartData;
                drTmp[4] = v.decEndData;
                drTmp[5] = v.decTimes;
                drTmp[6] = v.decWaste;
                drTmp[7] = v.decCount;
                dataTable.Rows.Add(drTmp);
            }
            var objExcel = new ExcelUtility();
            objExcel.SetDataTable(dataTable);
        }

        #endregion
    }
}
