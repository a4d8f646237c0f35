/*
 * Builds a day-by-pay-way cash report for a WPF GridView. The constructor sets a default seven-day
 * range and calls Refresh. Refresh fetches rows from the server and rebuilds tblBind with one
 * column per pay way found. It also regenerates the matching GridView columns, whose cells are
 * hyperlinks wired to the supplied click handler, fills one row per day plus a final total row,
 * and computes per-pay-way totals for a chart. ExportExcel copies the current tblBind into a text
 * table, so it reflects whatever the last Refresh produced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Data;
using Client.Utility;
using dragonz.actb.provider;
using dragonz.actb.control;
using System.Windows;
using System.Collections;

namespace Client.CurrentReport.Views
{
    class VMMoneyByPayWay : ModelBase
    {
        /// <summary>
        /// Grid whose first two columns are kept; every column after those is removed and recreated
        /// on each Refresh.
        /// </summary>
        GridView _GridView;
        /// <summary>
        /// Attached to the Click of every generated hyperlink; the clicked Hyperlink's Tag holds
        /// that cell's MoneyByPayWay_Content.
        /// </summary>
        RoutedEventHandler eventViewContent;

        /// <summary>
        /// Maps pay-way IDs (intValue) to display text, and that text doubles as DataTable column
        /// name and binding path. Every pay-way ID in the report data must match exactly one entry,
        /// because each lookup uses Single, which throws on zero or several matches.
        /// </summary>
        List<EntityTextValueConfig> listCashway;
        
        public VMMoneyByPayWay(GridView objGridView, RoutedEventHandler eventViewContent)
            : base((string)null, (string)null)
        {
            SelectedBuildingIDs = new List<int>();
            SelectedSettingIDs = new List<int>();
           
            tblBind = new DataTable();
            _GridView = objGridView;
           
            
            this.eventViewContent = eventViewContent;
            // The default range covers the last seven days up to now, and both ends keep the
            // current time of day.
            dtmStartDay = DateTime.Now.AddDays(-7);
            dtmEndDay = DateTime.Now;
            listCashway = Gloabal.listCashWay;
            // Running Refresh here means constructing the view model already queries the server
            // and fills the grid.
            Refresh();
        }
      

        public void Refresh()
        {
            List<ViewMoneyByDay> listViewMoneyByDay = Gloabal.ApartmentServer.Report_GetViewMoneyByDay(Gloabal.intApartmentInfoID,
                dtmStartDay, dtmEndDay, SelectedSettingIDs, SelectedBuildingIDs, SelectedPayIDs, null, null, ViewMoneyByDay.DisplayWay.ByPayway);

            // A fresh table is created on each call instead of clearing the old one, and the
            // change is announced through OnPropertyChanged at the end.
            tblBind = new DataTable();
            // Column 0 holds the day and column 1 the day's total, so pay-way columns start at
            // index 2; the total-row loop and ExportExcel both rely on that offset.
            tblBind.Columns.Add("dtmOperateDate", typeof(DateTime));

            tblBind.Columns.Add("decChargeMoney", typeof(decimal));
            ////移除之前生成的列
            int index = 1;
            // Walks backwards so removals don't shift the indices still to visit; with 5 columns
            // it removes 4, 3 and 2, leaving the two fixed columns.
            for (int i = _GridView.Columns.Count - 1; i >= index + 1; i--)
            {
               _GridView.Columns.RemoveAt(i);
            }
            // One column per distinct pay way in the fetched data, in order of first appearance;
            // pay ways with no rows in the range get no column.
            IEnumerable<int> dist = listViewMoneyByDay.Select(c => c.intPayWay).Distinct();
            foreach (int intPayWayID in dist)
            {
                EntityTextValueConfig objEntityTextValueConfig =listCashway.Single(c => c.intValue==intPayWayID);
                // DataTable column names must be unique, so each pay way in the data needs a
                // distinct display text.
                tblBind.Columns.Add(objEntityTextValueConfig.strText, typeof(MoneyByPayWay_Content));
                GridViewColumn objGridViewColumn = new GridViewColumn();
                objGridViewColumn.Header = " "+objEntityTextValueConfig.strText+" ";
                DataTemplate objDataTemplate = new DataTemplate();
                // The cell template nests TextBlock, then Hyperlink, then an inner TextBlock
                // showing the amount.
                FrameworkElementFactory ClientFactory = new FrameworkElementFactory(typeof(System.Windows.Controls.TextBlock));
                 

                FrameworkElementFactory buttonfactory = new FrameworkElementFactory(typeof(System.Windows.Documents.Hyperlink));
                Binding buttonBinding = new Binding();
                // Tag binds to the whole MoneyByPayWay_Content in this pay way's column, so the
                // click handler can read the day and pay way from the sender.
                buttonfactory.SetBinding(Hyperlink.TagProperty, buttonBinding);
                buttonBinding.Path = new PropertyPath(objEntityTextValueConfig.strText);
                ClientFactory.AppendChild(buttonfactory);
                buttonfactory.AddHandler(Hyperlink.ClickEvent, eventViewContent); 

                FrameworkElementFactory decFactory = new FrameworkElementFactory(typeof(System.Windows.Controls.TextBlock));
                Binding decBindin = new Binding();
                decFactory.SetBinding(TextBlock.TextProperty, decBindin);
                // The path first resolves the column through the DataRowView, then the
                // decChargeMoney property; this works because decChargeMoney is a property, since
                // WPF bindings don't read fields.
                decBindin.Path = new PropertyPath(objEntityTextValueConfig.strText + ".decChargeMoney");
                // G29 drops trailing zeros from a decimal, so 12.50 shows as 12.5 and 100.00 as
                // 100.
                decBindin.StringFormat = "G29";
                
                buttonfactory.AppendChild(decFactory);
                objDataTemplate.VisualTree = ClientFactory;
                objGridViewColumn.CellTemplate = objDataTemplate;
           
                _GridView.Columns.Add(objGridViewColumn);
            }

            //填充表格
            
            foreach (var itemViewMoneyByDay in listViewMoneyByDay)
            {
                EntityTextValueConfig objEntityTextValueConfig = listCashway.Single(c => c.intValue == itemViewMoneyByDay.intPayWay);
                DataRow tblRow;
                //如果收款方式列内不含该日期，则新建
                if (tblBind.AsEnumerable().Count(c => c.Field<DateTime>("dtmOperateDate") == itemViewMoneyByDay.dtmOperateDate.Date) == 0)
                {
                    // Dates are cut to .Date, so entries at different times of the same day share
                    // one row. The day total is summed once across all pay ways: cash 10 plus card
                    // 5 on one day gives 15.
                    tblRow = tblBind.NewRow();
                    tblRow.SetField<DateTime>("dtmOperateDate", itemViewMoneyByDay.dtmOperateDate.Date);
                    tblRow.SetField<decimal>("decChargeMoney",listViewMoneyByDay.Where(c => c.dtmOperateDate.Date == itemViewMoneyByDay.dtmOperateDate.Date).Sum(c => c.decChargeMoney));

                    MoneyByPayWay_Content objMoneyByPayWay_Content = new MoneyByPayWay_Content();
                    objMoneyByPayWay_Content.dtmOperateDay = itemViewMoneyByDay.dtmOperateDate.Date;
                    objMoneyByPayWay_Content.intPayWayID = itemViewMoneyByDay.intPayWay;
                    objMoneyByPayWay_Content.decChargeMoney = itemViewMoneyByDay.decChargeMoney;
                    
                    tblRow.SetField<MoneyByPayWay_Content>(objEntityTextValueConfig.strText, objMoneyByPayWay_Content);

                    tblBind.Rows.Add(tblRow);
                }
                else
                {
                    // Single is safe here because a row is created only once per date.
                    tblRow = tblBind.AsEnumerable().Single(c => c.Field<DateTime>("dtmOperateDate") == itemViewMoneyByDay.dtmOperateDate.Date);
                    MoneyByPayWay_Content objMoneyByPayWay_Content1 = (MoneyByPayWay_Content)tblRow.Field<MoneyByPayWay_Content>(objEntityTextValueConfig.strText);
                    // Field returns null when this pay way has no cell yet for this day, meaning
                    // this is its first entry for that date.
                    if (objMoneyByPayWay_Content1==null)
                    {
                       objMoneyByPayWay_Content1 = new MoneyByPayWay_Content();
                       objMoneyByPayWay_Content1.dtmOperateDay = itemViewMoneyByDay.dtmOperateDate.Date;
                       objMoneyByPayWay_Content1.decChargeMoney = itemViewMoneyByDay.decChargeMoney;
                       objMoneyByPayWay_Content1.intPayWayID = itemViewMoneyByDay.intPayWay;
                    }
                    else
                    {
                        // Accumulates in place: a second cash entry of 5 after 10 leaves the cell
                        // at 15.
                        objMoneyByPayWay_Content1.decChargeMoney += itemViewMoneyByDay.decChargeMoney;
                    }

                    tblRow.SetField<MoneyByPayWay_Content>(objEntityTextValueConfig.strText, objMoneyByPayWay_Content1);
                }
               
                
            }

          
            // Plain auto-properties don't notify, so the chart list is rebuilt and
            // OnPropertyChanged is raised by hand.
            SourceChartValue = new List<KeyValuePair<string, decimal>>();
            // Groups by pay way and orders by total, largest first: cash 300 and card 120 put cash
            // first.
            var groupsource = listViewMoneyByDay.GroupBy(f => f.intPayWay).OrderByDescending(g => g.Sum(c => c.decChargeMoney))
                .Select(g => new {g.Key, decSumChargeMoney = g.Sum(c => c.decChargeMoney) });
           
            foreach (var v in groupsource)
            {
                
                EntityTextValueConfig objEntityTextValueConfig = listCashway.Single(c => c.intValue == v.Key);
                KeyValuePair<string, decimal> dataPoint = new KeyValuePair<string, decimal>(objEntityTextValueConfig.strText,v.decSumChargeMoney);
                SourceChartValue.Add(dataPoint);
            }
            OnPropertyChanged("SourceChartValue");
            
            
           

            //合计行
            DataRow objRowForSum = tblBind.NewRow();
            // The total row leaves its date unset (DBNull), which ExportExcel uses to recognise
            // it, and its amount is the sum of every fetched entry.
            objRowForSum.SetField<decimal>("decChargeMoney", listViewMoneyByDay.Sum(c => c.decChargeMoney));
            // Each column name is mapped back to its ID through its text, which again relies on
            // the texts being unique; the cells of this row keep dtmOperateDay null.
            for (int i = 2; i < tblBind.Columns.Count; i++)
            {
                string strColumnName=tblBind.Columns[i].ColumnName;
                int intCashWay=listCashway.Single(c=>c.strText==strColumnName).intValue;

                MoneyByPayWay_Content objMoneyByPayWay_Content = new MoneyByPayWay_Content();
                objMoneyByPayWay_Content.decChargeMoney = listViewMoneyByDay.Where(c => c.intPayWay == intCashWay).Sum(c => c.decChargeMoney);
                objMoneyByPayWay_Content.intPayWayID = intCashWay;
                objRowForSum.SetField<MoneyByPayWay_Content>(strColumnName, objMoneyByPayWay_Content);
            }

            // Added last, so it follows the day rows, which stay in the order the server returned
            // their first entries.
            tblBind.Rows.Add(objRowForSum);

            OnPropertyChanged("tblBind");

        }
        public List<KeyValuePair<string, decimal>> TrendChartValue { get; set; }
        public List<KeyValuePair<string, decimal>> SourceChartValue { get; set; }

        /// <summary>
        /// Columns added by name alone are typed as string, so every cell is written as formatted
        /// text.
        /// </summary>
        public void ExportExcel() 
        {
            DataTable tblTemp = new DataTable("现金收入统计(按收款方式)");
            tblTemp.Columns.Add("操作日期");
            tblTemp.Columns.Add("收费金额");
            for (int i = 2; i < tblBind.Columns.Count; i++)
            {
                tblTemp.Columns.Add(tblBind.Columns[i].ColumnName);
            }
            foreach (DataRow tblRow in tblBind.Rows)
            {
                DataRow objRowNew = tblTemp.NewRow();
                // Only the total row lacks a date, so DBNull marks it.
                if (tblRow["dtmOperateDate"]==DBNull.Value)
                {
                    objRowNew["操作日期"] = "合计";
                }
                else
                {
                    objRowNew["操作日期"]= tblRow.Field<DateTime>("dtmOperateDate").ToString("yyyy-MM-dd");
                }
                
                // Both day rows and the total row always set decChargeMoney, which keeps
                // Field<decimal> from meeting DBNull and throwing.
                objRowNew["收费金额"]=tblRow.Field<decimal>("decChargeMoney").ToString("G29");
                for (int i = 2; i < tblTemp.Columns.Count; i++)
                {
                    string strColumnName=tblTemp.Columns[i].ColumnName;
                    MoneyByPayWay_Content objMoneyByPayWay_Content = tblRow.Field<MoneyByPayWay_Content>(strColumnName);
                    // A pay way with no entry on that day stays null and leaves the export cell
                    // empty.
                    if (objMoneyByPayWay_Content != null)
                    {
                        objRowNew[strColumnName] =  objMoneyByPayWay_Content.decChargeMoney.ToString("G29");
                    }
                }
                tblTemp.Rows.Add(objRowNew);
            }
            ExcelUtility objExcelUtility = new ExcelUtility(null, null, true);
            objExcelUtility.SetDataTable(tblTemp,null);
        }
        /// <summary>
        /// These filters are read only when Refresh runs, so changing them has no effect until
        /// Refresh is called again.
        /// </summary>
        public DateTime dtmStartDay { get; set; }
        public DateTime dtmEndDay { get; set; }
        public List<int> SelectedBuildingIDs { get; set; }
        public List<int> SelectedSettingIDs { get; set; }
        public List<int> SelectedPayIDs { get; set; }
        /// <summary>
        /// Replaced by every Refresh; the view picks up the new table through the
        /// OnPropertyChanged("tblBind") raised there.
        /// </summary>
        public DataTable tblBind { get; set; }
        
       
    }
}
