/*
 * Builds a month-by-month charge report for one apartment. Refresh fetches per-client,
 * per-charge-item, per-month records from the apartment server and derives a monthly
 * collection-rate chart series from them. It then rebuilds the month columns of the supplied
 * GridView and pivots the records into a DataTable with one row per client and charge name, plus a
 * trailing totals row, before raising change notifications. The summary properties read that list
 * and table, so they return zero until Refresh has built the table. ExportExcel turns the same
 * table into a spreadsheet table, and ChargeSettingByMonth_Content is the cell object held in
 * every month column, carrying an amount and a color name that stands for its charge status.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Model;
using System.Data;
using Client.Utility;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows;

namespace Client.CurrentReport.Views
{
    class VMChargeSettingByMonth : ViewModelBase
    {
        /// <summary>
        /// Attached to the Click event of the Hyperlink in every month cell; that Hyperlink's Tag
        /// is bound to the cell's content object, so the handler can reach it through the sender.
        /// </summary>
        private RoutedEventHandler eventViewContent;
        /// <summary>
        /// The first three columns of this view are kept as they are; Refresh removes and
        /// re-creates every column from index 3 on.
        /// </summary>
        private GridView _GridView;

        /// <summary>
        /// The start, end and operate-end dates all default to the current time, while the building
        /// and setting ID lists start out null.
        /// </summary>
        public VMChargeSettingByMonth(GridView objGridView, RoutedEventHandler eventViewContent)
        {
            this.eventViewContent = eventViewContent;
            listViewSettingByMonth = new List<ViewSettingByMonth>();
            dtmStartDate = DateTime.Now;
            dtmEndDate = DateTime.Now;
            dtmOperateEndDate = DateTime.Now;
            _GridView = objGridView;
        }

        /// <summary>
        /// Records from the last query; besides the table, the total-money getters sum over this
        /// list.
        /// </summary>
        private List<ViewSettingByMonth> listViewSettingByMonth;
        public void Refresh()
        {
            // A null intChargeStatus, or one that maps to All, sends no status filter to the
            // server.
            ViewSettingByMonth.ChargeStatus? objSearchChargeStatus = null;
            if (this.intChargeStatus != null)
            {
                objSearchChargeStatus = EnumHelper.ToEnum<ViewSettingByMonth.ChargeStatus>(this.intChargeStatus.Value);
                if (objSearchChargeStatus == ViewSettingByMonth.ChargeStatus.All)
                    objSearchChargeStatus = null;
            }

            // dtmStartDate and dtmEndDate must both hold a value here, since .Value is read to
            // turn each one into a year-month integer.
            listViewSettingByMonth = Gloabal.ApartmentServer.Report_GetViewSettingByMonth(Gloabal.intApartmentInfoID,
                this.SelectedBuildingIDs, this.SelectedSettingIDs, EnumHelper.intYearMonth(dtmStartDate.Value), 
                EnumHelper.intYearMonth(dtmEndDate.Value), objSearchChargeStatus, dtmOperateEndDate);

            ListRateChartValue = new List<KeyValuePair<string, decimal>>();
            // Collection rate per month is the ByCharged amount over the total amount due, with 0
            // when that total is 0; e.g. 240 ByCharged out of 300 due gives 0.8.
            var objGroupList = from f in listViewSettingByMonth
                  group f by f.intYearMonth into g
                  orderby g.Key
                   select new
                  {
                      Key = g.Key,
                      decRate = g.Sum(c => c.decShouldMoney) == 0 ? 0 :
                      g.Where(c => c.enumChargeStatus == ViewSettingByMonth.ChargeStatus.ByCharged).Sum(c => c.decShouldMoney) / g.Sum(c => c.decShouldMoney)
                  };
            foreach (var obj in objGroupList)
            {
                // Rounding to four places before multiplying gives a percentage with two decimals:
                // 0.123456 becomes 0.1235 and then 12.35.
                decimal decRate = Math.Round(obj.decRate, 4) * 100;
                ListRateChartValue.Add(new KeyValuePair<string, decimal>(obj.Key.ToString(), decRate));
            }
            this.OnPropertyChanged("ListRateChartValue");

            // The four fixed columns come first, so month columns start at index 4, which is where
            // the totals and export loops begin.
            tblBind = new DataTable();
            tblBind.Columns.Add("intClientID", typeof(int));
            tblBind.Columns.Add("strHouseCode", typeof(string));
            tblBind.Columns.Add("strClientName", typeof(string));
            tblBind.Columns.Add("strChargeName", typeof(string));

            // Removing from the last index backwards keeps the remaining indexes valid while the
            // loop runs.
            int start = 3, end = _GridView.Columns.Count - 1; 
            for (; end >= start; --end) //为啥呢？因为动态增加grid的列，会导致数据重现绑定 导致没法添加转圈的提示
                _GridView.Columns.RemoveAt(end);

            // One column per distinct month, in ascending order, named by its year-month integer
            // and holding a content object rather than a number.
            List<int> listColumnName = listViewSettingByMonth.Select(c => c.intYearMonth).Distinct().OrderBy(c => c).ToList();
            foreach (int columnName in listColumnName)
            {
                tblBind.Columns.Add(columnName.ToString(), typeof(ChargeSettingByMonth_Content));

                GridViewColumn objGridViewColumn = new GridViewColumn();
                objGridViewColumn.Header = " " + columnName + " ";
                DataTemplate template = new DataTemplate();

                var txtContent = new FrameworkElementFactory(typeof(TextBlock));

                var xamElementFactoryLink = new FrameworkElementFactory(typeof(Hyperlink));
                // The Tag receives the whole content object for this month, not just its amount.
                xamElementFactoryLink.SetBinding(Hyperlink.TagProperty, new System.Windows.Data.Binding() { Path = new PropertyPath(columnName.ToString()) });
                txtContent.AppendChild(xamElementFactoryLink);
                xamElementFactoryLink.AddHandler(Hyperlink.ClickEvent, eventViewContent);

                var txtValue = new FrameworkElementFactory(typeof(TextBlock));
                // G29 drops trailing zeros, so 12.50 shows as 12.5; the Foreground binding reads
                // the color name string stored in the cell.
                txtValue.SetBinding(TextBlock.TextProperty, new System.Windows.Data.Binding() { Path = new PropertyPath(columnName + ".decMoney"), StringFormat="G29" });
                txtValue.SetBinding(TextBlock.ForegroundProperty, new System.Windows.Data.Binding() { Path = new PropertyPath(columnName + ".strColor") });
                xamElementFactoryLink.AppendChild(txtValue);
                
                template.VisualTree = txtContent;
                objGridViewColumn.CellTemplate = template;
                // Inserting at an increasing index puts the months in ascending order right after
                // the three kept columns.
                _GridView.Columns.Insert(start++, objGridViewColumn);
            }
            
            // Pivots the records: each one goes to the row keyed by client ID and charge name, and
            // the first record for a key creates that row.
            foreach (var objViewSettingByMonth in listViewSettingByMonth)
            {
                var objRowLists = tblBind.AsEnumerable().Where(c => c.Field<int>("intClientID") == objViewSettingByMonth.intClientID
                                                                    && c.Field<string>("strChargeName") == objViewSettingByMonth.strChargeName);
                if (objRowLists.Count() == 0)
                {
                    DataRow objRow = tblBind.NewRow();
                    objRow.SetField("intClientID", objViewSettingByMonth.intClientID);
                    objRow.SetField("strHouseCode", objViewSettingByMonth.strHouseCode);
                    objRow.SetField("strClientName", objViewSettingByMonth.strClientName);
                    objRow.SetField("strChargeName", objViewSettingByMonth.strChargeName);

                    var objChargeSettingByMonth_Content = new ChargeSettingByMonth_Content();
                    objChargeSettingByMonth_Content.decMoney = objViewSettingByMonth.decShouldMoney;
                    // A ByCharged record is given the "Red" constant; any other status gets
                    // "Black".
                    if (objViewSettingByMonth.enumChargeStatus == ViewSettingByMonth.ChargeStatus.ByCharged)
                        objChargeSettingByMonth_Content.strColor = ChargeSettingByMonth_Content.strByReturnedColor;
                    else
                        objChargeSettingByMonth_Content.strColor = ChargeSettingByMonth_Content.strChargedColor;

                    objChargeSettingByMonth_Content.intYearMonth = objViewSettingByMonth.intYearMonth;
                    objChargeSettingByMonth_Content.intClientID = objViewSettingByMonth.intClientID;
                    objChargeSettingByMonth_Content.intChargeSettingID = objViewSettingByMonth.intChargeSettingID;

                    objRow.SetField(objViewSettingByMonth.intYearMonth.ToString(), objChargeSettingByMonth_Content);
                    tblBind.Rows.Add(objRow);
                }
                else
                {
                    // Single throws if more than one row matches; the insert branch above only
                    // adds a row when none matches, so each key has one row.
                    var objRow = tblBind.AsEnumerable().Single(c => c.Field<int>("intClientID") == objViewSettingByMonth.intClientID
                                                                    && c.Field<string>("strChargeName") == objViewSettingByMonth.strChargeName);
                    var objChargeSettingByMonth_Content = objRow.Field<ChargeSettingByMonth_Content>(objViewSettingByMonth.intYearMonth.ToString());
                    // Null means this row has no record yet for this month.
                    if (objChargeSettingByMonth_Content == null)
                    {
                        objChargeSettingByMonth_Content = new ChargeSettingByMonth_Content();
                        objChargeSettingByMonth_Content.decMoney = objViewSettingByMonth.decShouldMoney;
                        objChargeSettingByMonth_Content.intYearMonth = objViewSettingByMonth.intYearMonth;
                        objChargeSettingByMonth_Content.intClientID = objViewSettingByMonth.intClientID;
                        objChargeSettingByMonth_Content.intChargeSettingID = objViewSettingByMonth.intChargeSettingID;

                        if (objViewSettingByMonth.enumChargeStatus == ViewSettingByMonth.ChargeStatus.ByCharged)
                            objChargeSettingByMonth_Content.strColor = ChargeSettingByMonth_Content.strByReturnedColor;
                        else
                            objChargeSettingByMonth_Content.strColor = ChargeSettingByMonth_Content.strChargedColor;
                    }
                    else
                    {
                        // When a second record lands in a filled cell, the amounts add up and the
                        // color stays Red only for Red plus ByCharged, and Black only for Black
                        // plus ByReturned; any other mix, such as a Red 100 cell plus a ByReturned
                        // 50 record, becomes DarkViolet 150, and a DarkViolet cell never changes
                        // back.
                        if (objChargeSettingByMonth_Content.strColor == ChargeSettingByMonth_Content.strByReturnedColor
                            && objViewSettingByMonth.enumChargeStatus == ViewSettingByMonth.ChargeStatus.ByCharged)
                            objChargeSettingByMonth_Content.strColor = ChargeSettingByMonth_Content.strByReturnedColor;
                        else if (objChargeSettingByMonth_Content.strColor == ChargeSettingByMonth_Content.strChargedColor
                            && objViewSettingByMonth.enumChargeStatus == ViewSettingByMonth.ChargeStatus.ByReturned)
                            objChargeSettingByMonth_Content.strColor = ChargeSettingByMonth_Content.strChargedColor;                           
                        else
                            objChargeSettingByMonth_Content.strColor = ChargeSettingByMonth_Content.strPartialReturnedColor;
                        objChargeSettingByMonth_Content.decMoney += objViewSettingByMonth.decShouldMoney;
                    }
                    // Stores the cell back into this month's column of the row.
                    objRow.SetField(objViewSettingByMonth.intYearMonth.ToString(), objChargeSettingByMonth_Content);
                }
            }

            // Blanks house code and client name on every row after the first in a run of equal
            // client IDs, so a client is named once; e.g. rows for clients 5, 5, 5, 7 blank rows 1
            // and 2, then i becomes 2 and the ++i moves it to row 3. Only adjacent rows are
            // compared, so this depends on the records arriving grouped by client.
            for (int i = 0; i < tblBind.Rows.Count; ++i)
            {
                for (int j = i + 1; j < tblBind.Rows.Count; ++j)
                {
                    if (tblBind.Rows[j].Field<int>("intClientID") != tblBind.Rows[i].Field<int>("intClientID"))
                    {
                        i = j - 1;
                        break;
                    }
                    tblBind.Rows[j].SetField("strHouseCode", "");
                    tblBind.Rows[j].SetField("strClientName", "");
                }
            }

            // Totals row: client ID -1 and the label "合计" in the house-code column; intTotalCount
            // leaves this row out of its count.
            DataRow objDataRow = tblBind.NewRow();
            objDataRow.SetField("intClientID", -1);
            objDataRow.SetField("strHouseCode", "合计");
      
            // Each month cell of the totals row sums every record of that month, with intYearMonth
            // -1 and Black as its color.
            for (int i = 4; i < tblBind.Columns.Count; ++i)
            {
                string strColumnName = tblBind.Columns[i].ColumnName;
                var objChargeSettingByMonth_Content = new ChargeSettingByMonth_Content();
                objChargeSettingByMonth_Content.intYearMonth = -1;
                // int.Parse works on the column name because month columns were named from their
                // year-month integers.
                objChargeSettingByMonth_Content.decMoney = listViewSettingByMonth.Where(c => c.intYearMonth == int.Parse(strColumnName)).Sum(c => c.decShouldMoney);               
                objChargeSettingByMonth_Content.strColor = ChargeSettingByMonth_Content.strChargedColor;
                objDataRow.SetField(strColumnName, objChargeSettingByMonth_Content);
            }
            tblBind.Rows.Add(objDataRow);
            
            // Tells bindings to re-read the table and all four summary values, which are computed
            // in their getters.
            this.OnPropertyChanged("tblBind");
            this.OnPropertyChanged("intTotalCount");
            this.OnPropertyChanged("decTotalChargeMoney");
            this.OnPropertyChanged("decTotalChargedMoney");
            this.OnPropertyChanged("decTotalUnChargeMoney");
        }

        public DateTime? dtmStartDate { get; set; }
        public DateTime? dtmEndDate { get; set; }

        public List<int> SelectedBuildingIDs { get; set; }
        public int? intChargeStatus { get; set; }
        public DataTable tblBind { get; set; }

        /// <summary>
        /// Number of client/charge rows, without the totals row.
        /// </summary>
        public int intTotalCount
        {
            get
            {
                if (tblBind == null) return 0;
                // 减一是去掉最后加的一行合计数
                return tblBind.Rows.Count - 1;
            }
        }

        public decimal decTotalChargeMoney
        {
            get 
            {
                if (tblBind == null) return 0;
                // Total due over every fetched record, whatever its status.
                return listViewSettingByMonth.Sum(c => c.decShouldMoney);
            }            
        }

        public decimal decTotalChargedMoney
        {
            get
            {
                if (tblBind == null) return 0;
                // Sum of ByCharged records only.
                return listViewSettingByMonth.Where(c => c.enumChargeStatus == ViewSettingByMonth.ChargeStatus.ByCharged).Sum(c => c.decShouldMoney);
            }
        }

        public decimal decTotalUnChargeMoney
        {
            get
            {
                if (tblBind == null) return 0;
                // Sum of ByReturned records only; records with any other status fall in neither
                // this total nor the ByCharged one.
                return listViewSettingByMonth.Where(c => c.enumChargeStatus == ViewSettingByMonth.ChargeStatus.ByReturned).Sum(c => c.decShouldMoney);
            }
        }      

        public List<int> SelectedSettingIDs { get; set; }

        public DateTime dtmOperateEndDate { get; set; }
        
        public void ExportExcel()
        {
            // The export table has three text columns headed in Chinese for house code, name and
            // charge item, followed by month columns copied from index 4 of tblBind.
            DataTable tb = new DataTable("收费项目按月查询");
            tb.Columns.Add("客户编号");
            tb.Columns.Add("姓名");
            tb.Columns.Add("收费项目");
            int j = 4;
            for (int i = j; i < tblBind.Columns.Count; ++i)
            {
                tb.Columns.Add(tblBind.Columns[i].ColumnName);
            }

            // Every row of tblBind is exported, the totals row included, and its Black cells come
            // out as plain amounts.
            foreach (DataRow row in tblBind.Rows)
            {
                DataRow objDataRow = tb.NewRow(); 
                // The house code is written with a leading apostrophe.
                objDataRow["客户编号"] = "'" + row["strHouseCode"];
                objDataRow["姓名"] = row["strClientName"];
                objDataRow["收费项目"] = row["strChargeName"];

                // Index 3 of the export table lines up with index 4 of tblBind, and cells are
                // looked up by column name; a month with no content object is left empty.
                for (int i = 3; i < tb.Columns.Count; ++i)
                {
                    string strColumnName = tb.Columns[i].ColumnName;
                    var strValue = row.Field<ChargeSettingByMonth_Content>(strColumnName);
                    if (strValue == null) continue;
                    if (strValue.strColor == ChargeSettingByMonth_Content.strChargedColor)
                    {
                        objDataRow[strColumnName] = strValue.decMoney.ToString("G29");
                    }
                    else if (strValue.strColor == ChargeSettingByMonth_Content.strByReturnedColor)
                    {
                        // Red and DarkViolet cells get the suffixes "&3" and "&5"; "&" is the
                        // separator passed to SetDataTable below.
                        objDataRow[strColumnName] = strValue.decMoney.ToString("G29") + "&3";
                    }
                    else if (strValue.strColor == ChargeSettingByMonth_Content.strPartialReturnedColor)
                    {
                        objDataRow[strColumnName] = strValue.decMoney.ToString("G29") + "&5";
                    }
                }
                tb.Rows.Add(objDataRow);
            }
            // SetDataTable is given the finished table and "&" as its separator.
            ExcelUtility objExcelUtility = new ExcelUtility(null, null, true);
            objExcelUtility.SetDataTable(tb, "&");
        }

        public List<KeyValuePair<string, decimal>> ListRateChartValue { get; set; }
    }

    /// <summary>
    /// Cell content for one client, charge item and month, whose color name also records the merged
    /// charge status.
    /// </summary>
    public class ChargeSettingByMonth_Content
    {
        /// <summary>
        /// These three color names also act as status markers: the merging in Refresh and the
        /// suffixes in ExportExcel both compare against them.
        /// </summary>
        public const string strChargedColor = "Black";
        public const string strByReturnedColor = "Red";
        public const string strPartialReturnedColor = "DarkViolet"; // 部分正确标紫
        public int intChargeSettingID { get; set; }
        public decimal decMoney { get; set; }
        public string strColor { get; set; }
        public int intYearMonth { get; set; }
        public int intClientID { get; set; }
    }
} 
