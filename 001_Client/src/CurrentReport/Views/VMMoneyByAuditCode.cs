/*
 * Holds the income by audit batch report: a date range that defaults to the last seven days, the
 * batch rows the apartment server returns for that range, and their count and money total. Refresh
 * reloads the rows, recomputes both totals and raises change notices so bound controls update. The
 * constructor calls it once. ExportExcel writes whatever the last Refresh loaded into a two-column
 * table and passes it to ExcelUtility.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Model;
using System.Data;
using Client.Utility;

namespace Client.CurrentReport.Views
{
    class VMMoneyByAuditCode : ModelBase
    {
        public VMMoneyByAuditCode()
            : base(null, null)
        {
            dtmStartDay = DateTime.Now.AddDays(-7);
            dtmEndDay = DateTime.Now;

            Refresh();
        }

        #region 属性
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime dtmStartDay { set; get; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime dtmEndDay { set; get; }

        public int intTotalCount { set; get; }
        public decimal decTotalMoney { set; get; }
        /// <summary>
        /// 控件数据源
        /// </summary>
        public List<ViewAuditCode> listViewMoneyByAuditCode { set; get; }

        #endregion

        #region 方法

        /// <summary>
        /// 刷新显示
        /// </summary>
        public void Refresh()
        {
            // The range is widened to whole days: a start at 14:20 becomes 00:00 of that day, and
            // the end becomes 23:59:59 of its day, so the whole end day is included.
            listViewMoneyByAuditCode = Gloabal.ApartmentServer.Report_GetViewAuditList(Gloabal.intApartmentInfoID, this.dtmStartDay.Date, this.dtmEndDay.Date.AddDays(1).AddSeconds(-1));

            // If the list is empty, both the total and the count are 0.
            this.decTotalMoney = listViewMoneyByAuditCode.Sum(c => c.decChargeMoneyOfCode);
            this.intTotalCount = listViewMoneyByAuditCode.Count();
            
            // Auto-properties raise no notification of their own, so each changed property is
            // announced here by name, and the strings must match the property names exactly.
            this.OnPropertyChanged("intTotalCount");
            this.OnPropertyChanged("decTotalMoney");
            this.OnPropertyChanged("listViewMoneyByAuditCode");
        }

        /// <summary>
        /// 导出Excel
        /// </summary>
        public void ExportExcel()
        {
            DataTable tempExcelTable = new DataTable("收入统计(按审核批次)");
            tempExcelTable.Columns.Add("审核批次");
            tempExcelTable.Columns.Add("收费金额");

            foreach (ViewAuditCode objActionDaliyExpense in listViewMoneyByAuditCode)
            {
                DataRow objNewRow = tempExcelTable.NewRow();
                objNewRow["审核批次"] = objActionDaliyExpense.strAuditCode;
                objNewRow["收费金额"] = objActionDaliyExpense.decChargeMoneyOfCode;

                tempExcelTable.Rows.Add(objNewRow);
            }

            ExcelUtility s = new ExcelUtility(null, null, true);
            s.SetDataTable(tempExcelTable, null);
        }

        #endregion
    }
}
