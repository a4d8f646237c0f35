/*
 * Builds the cash income by collector report. Rows from the apartment server are pivoted into
 * tblBind, which has one row per operation day, a day total column and one column per operator
 * holding a MoneyByPayWay_Content, and ends with a grand total row. The GridView passed in gets a
 * matching column per operator, generated in code, whose cells are hyperlinks that show the amount
 * and raise the caller's click handler. Refresh rebuilds the table, those columns and a chart
 * series of per-operator totals, and the constructor runs it once for a seven-day range.
 * ExportExcel flattens the current table into text and hands it to ExcelUtility.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Data;
using System.Windows.Documents;
using System.Data;

using Model;
using Client.Utility;

namespace Client.CurrentReport.Views
{
    class VMMoneyByUser : ModelBase
    {
        /// <summary>
        /// The grid comes from the caller. Each Refresh keeps its first two columns and regenerates
        /// every column after them.
        /// </summary>
        private GridView _GridView;
        RoutedEventHandler eventViewContent;

        public VMMoneyByUser(GridView objGridView, RoutedEventHandler eventViewContent)
            : base(null, null)
        {
            SelectedBuildingIDs = new List<int>();
            SelectedSettingIDs = new List<int>();

            tblBind = new DataTable();

            _GridView = objGridView;
            this.eventViewContent = eventViewContent;

            this.dtmStartDay = DateTime.Now.AddDays(-7);
            this.dtmEndDay = DateTime.Now;

            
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

        /// <summary>
        /// 楼层号
        /// </summary>
        public List<int> SelectedBuildingIDs { set; get; }

        /// <summary>
        /// 收费项目
        /// </summary>
        public List<int> SelectedSettingIDs { set; get; }

        /// <summary>
        /// 付款方式
        /// </summary>
        public List<int> SelectedPayIDs { set; get; }

        /// <summary>
        /// 绑定表
        /// </summary>
        public DataTable tblBind { set; get; }


        /// <summary>
        /// 图形显示数据源
        /// </summary>
        public List<KeyValuePair<string, decimal>> SourceChartValue { set; get; }

        #endregion

        #region 方法

        /// <summary>
        /// 刷新显示
        /// </summary>
        public void Refresh()
        {
            // Each returned item carries an operator name, an operation date and an amount. The
            // pivot below groups the items by these fields.
            List<ViewMoneyByDay> listData = Gloabal.ApartmentServer.Report_GetViewMoneyByDay(Gloabal.intApartmentInfoID, this.dtmStartDay, this.dtmEndDay,
                this.SelectedSettingIDs, this.SelectedBuildingIDs, this.SelectedPayIDs, null, null, ViewMoneyByDay.DisplayWay.AccountMan);

            //构造tblBind
            tblBind = new DataTable();
            tblBind.Columns.Add("dtmOperateDate", typeof(DateTime));
            tblBind.Columns.Add("decChargeMoney", typeof(decimal));
            // Columns are removed from the end downward so the remaining indexes stay valid.
            // Columns 0 and 1 stay, which line up with the table's date and total columns.
            int intTemp = 2;
            for (int i = _GridView.Columns.Count - 1; i >= intTemp; i--)
            {
                _GridView.Columns.RemoveAt(i);
            }
            // Each distinct operator name becomes both a table column and a grid column. The name
            // is used unchanged as the DataTable column name and as the binding path.
            var listOperateMan = (from c in listData select c.strOperateMan).Distinct();
            foreach (string strOperateMan in listOperateMan)
            {
                tblBind.Columns.Add(strOperateMan, typeof(MoneyByPayWay_Content));
                GridViewColumn objGridViewColumn = new GridViewColumn();
                objGridViewColumn.Header = " " + strOperateMan + " ";
                DataTemplate objTemplate = new DataTemplate();
                FrameworkElementFactory objButton = new FrameworkElementFactory(typeof(TextBlock));

                // The cell is a TextBlock that contains a Hyperlink. The hyperlink's Tag is bound
                // to the whole MoneyByPayWay_Content in this operator's column, so a handler that
                // receives the hyperlink can read the day and the operator from its Tag.
                FrameworkElementFactory objHyperlink = new FrameworkElementFactory(typeof(Hyperlink));
                System.Windows.Data.Binding objBindingHerf = new System.Windows.Data.Binding();
                objHyperlink.SetBinding(FrameworkContentElement.TagProperty, objBindingHerf);
                objBindingHerf.Path = new PropertyPath(strOperateMan);
                objButton.AppendChild(objHyperlink);
                // Adding the handler on the factory attaches the caller's click handler to every
                // hyperlink created from this template.
                objHyperlink.AddHandler(Hyperlink.ClickEvent, eventViewContent);

                FrameworkElementFactory objRun = new FrameworkElementFactory(typeof(TextBlock));
                System.Windows.Data.Binding objBinding = new System.Windows.Data.Binding();
                objRun.SetBinding(TextBlock.TextProperty, objBinding);
                // The text shows the decChargeMoney of that column's content. G29 drops trailing
                // zeros, so 120.50 is shown as 120.5.
                objBinding.Path = new PropertyPath(strOperateMan + ".decChargeMoney");
                objBinding.StringFormat = "G29";
                objHyperlink.AppendChild(objRun);

                objTemplate.VisualTree = objButton;
                objGridViewColumn.CellTemplate = objTemplate;
                _GridView.Columns.Add(objGridViewColumn);
            }

            //设置tblBind值
            foreach (ViewMoneyByDay objViewMoneyByDay in listData)
            {
                // The first item for a day creates that day's row. The day total is set right away
                // to the sum of every item on that date, and the item's own amount fills its
                // operator's cell. For example, with items (A, 10), (B, 5) and (A, 3) on one day,
                // the row is created with total 18 and A = 10, then B is set to 5, then A grows to
                // 13.
                if (tblBind.AsEnumerable().Count(c => (c.Field<DateTime>("dtmOperateDate") == objViewMoneyByDay.dtmOperateDate.Date)) == 0)
                {
                    DataRow objNewRow = tblBind.NewRow();
                    objNewRow.SetField("dtmOperateDate", objViewMoneyByDay.dtmOperateDate.Date);
                    objNewRow.SetField<decimal>("decChargeMoney", listData.Where(c => c.dtmOperateDate.Date == objViewMoneyByDay.dtmOperateDate.Date).Sum(c => c.decChargeMoney));
                    MoneyByPayWay_Content objContent = new MoneyByPayWay_Content();
                    objContent.dtmOperateDay = objViewMoneyByDay.dtmOperateDate.Date;
                    objContent.decChargeMoney = objViewMoneyByDay.decChargeMoney;
                    objContent.strOperateMan = objViewMoneyByDay.strOperateMan;
                    objNewRow.SetField(objViewMoneyByDay.strOperateMan, objContent);
                    tblBind.Rows.Add(objNewRow);
                }
                else
                {
                    // There is exactly one row per day, because rows are only added when no row
                    // matched that date.
                    DataRow objAfterRow = tblBind.AsEnumerable().Single(c => c.Field<DateTime>("dtmOperateDate") == objViewMoneyByDay.dtmOperateDate.Date);
                    // The value is null when this operator has no entry for the day yet, because
                    // an unset cell is DBNull.
                    MoneyByPayWay_Content objContent = objAfterRow.Field<MoneyByPayWay_Content>(objViewMoneyByDay.strOperateMan);
                    if (objContent == null)
                    {
                        objContent = new MoneyByPayWay_Content();
                        objContent.dtmOperateDay = objViewMoneyByDay.dtmOperateDate.Date;
                        objContent.decChargeMoney = objViewMoneyByDay.decChargeMoney;
                        objContent.strOperateMan = objViewMoneyByDay.strOperateMan;
                    }
                    else
                    {
                        // Repeated items for the same operator and day are accumulated here. The
                        // day total was already fully summed when the row was created, so it is
                        // not changed.
                        objContent.decChargeMoney = objContent.decChargeMoney + objViewMoneyByDay.decChargeMoney;
                    }
                    objAfterRow.SetField(objViewMoneyByDay.strOperateMan, objContent);
                }
            }

            //图像
            this.SourceChartValue = new List<KeyValuePair<string, decimal>>();
            // The chart series has one pair per operator, holding that operator's total over the
            // whole range, largest first.
            var listGroup = listData.GroupBy(f => f.strOperateMan).OrderByDescending(g => g.Sum(c => c.decChargeMoney)).Select(g => new { g.Key, decSumChargeMoney = g.Sum(c => c.decChargeMoney) });
            foreach (var objDisplay in listGroup)
            {
                KeyValuePair<string, decimal> item = new KeyValuePair<string, decimal>(objDisplay.Key, objDisplay.decSumChargeMoney);
                this.SourceChartValue.Add(item);
            }
            this.OnPropertyChanged("SourceChartValue");

            //增加统计行
            DataRow objRow = tblBind.NewRow();
            // The grand total row leaves dtmOperateDate as DBNull, and ExportExcel uses that to
            // label it. Its total column is the sum of every item.
            objRow.SetField("decChargeMoney", listData.Sum(c => c.decChargeMoney));
            // Columns from index 2 on are the operator columns. Each one gets a content object
            // with that operator's total over the range and no day set.
            for (int i = 2; i < tblBind.Columns.Count; i++)
            {
                string strColumnName = tblBind.Columns[i].ColumnName;
                MoneyByPayWay_Content objContent = new MoneyByPayWay_Content();
                objContent.decChargeMoney = listData.Where(c => c.strOperateMan == strColumnName).Sum(c => c.decChargeMoney);
                objContent.strOperateMan = strColumnName;
                objRow.SetField(strColumnName, objContent);
            }
            tblBind.Rows.Add(objRow);
            // tblBind is a new instance on each Refresh, so this notice is what makes bindings
            // switch to the new table.
            this.OnPropertyChanged("tblBind");
        }

        /// <summary>
        /// 导出Excel
        /// </summary>
        public void ExportExcel()
        {
            DataTable tempExcelTable = new DataTable("现金收入统计(按收费员)");
            tempExcelTable.Columns.Add("操作日期");
            tempExcelTable.Columns.Add("收费金额");
            int intTemp = 2;
            // The export mirrors tblBind's layout: two fixed columns, then one column per
            // operator, all holding untyped text.
            for (int i = intTemp; i < tblBind.Columns.Count; i++)
            {
                tempExcelTable.Columns.Add(tblBind.Columns[i].ColumnName);
            }

            foreach (DataRow objRow in tblBind.Rows)
            {
                DataRow objNewRow = tempExcelTable.NewRow();
                // Only the grand total row has no date, so it is the one labelled 合计.
                if (objRow["dtmOperateDate"] == DBNull.Value)
                {
                    objNewRow["操作日期"] = "合计";
                }
                else
                {
                    objNewRow["操作日期"] = objRow.Field<DateTime>("dtmOperateDate").ToString("yyyy-MM-dd");
                }
                objNewRow["收费金额"] = objRow.Field<decimal>("decChargeMoney").ToString("G29");

                for (int i = 2; i < tempExcelTable.Columns.Count; i++)
                {
                    string strColumnName = tempExcelTable.Columns[i].ColumnName;
                    // An operator with nothing on a given day has a null cell, and that cell is
                    // left blank in the export.
                    MoneyByPayWay_Content objContent = objRow.Field<MoneyByPayWay_Content>(strColumnName);
                    if (objContent != null)
                    {
                        objNewRow[strColumnName] = objContent.decChargeMoney.ToString("G29");
                    }
                }
                tempExcelTable.Rows.Add(objNewRow);
            }

            ExcelUtility s = new ExcelUtility(null, null, true);
            s.SetDataTable(tempExcelTable, null);
        }

        #endregion
    }
}
