/*
 * Builds a daily cash report for a date range with one dynamic column per apartment, and exports
 * it to a spreadsheet. Refresh fetches per-day, per-apartment records from the server and rebuilds
 * tblBind, the GridView's dynamic columns, both chart series and a final total row. ExportExcel
 * reads tblBind as Refresh left it, so it reflects the most recent Refresh. Apartment names serve
 * as both DataTable column names and binding paths, which ties the grid, the total row and the
 * export together by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;
using DAL;
using System.Windows;
using System.Windows.Controls;
using System.Data;
using System.Windows.Data;
using System.Windows.Documents;
using Client.Utility;

namespace Client.CompanyReport.Views
{
    class VMChargedByApartment : ModelBase
    {
        /// <summary>
        /// The first five columns are fixed and are kept; Refresh replaces only the columns after
        /// them.
        /// </summary>
        private GridView _GridView;
        /// <summary>
        /// Attached to every apartment cell's hyperlink. The sender's Tag is bound to that cell's
        /// MoneyByDay_Content.
        /// </summary>
        private RoutedEventHandler eventViewContent;
        private List<EntityApartmentInfo> listApartment;

        public VMChargedByApartment(GridView objGridView, RoutedEventHandler eventViewContent)
            : base(null, null)
        {
             tblBind = new DataTable();
             _GridView = objGridView;
             this.eventViewContent = eventViewContent;
             // Defaults to the last seven days, ending now.
             dtmStartDay = DateTime.Now.AddDays(-7);
             dtmEndDay = DateTime.Now;
             // Loaded once. An apartment added on the server later only becomes known after a new
             // view model is created.
             listApartment = Gloabal.ApartmentServer.ApartmentInfo_GetList();
             Refresh();
        }

        public void Refresh() 
        { 
            List<ViewMoneyByDay> listView= Gloabal.ApartmentServer.Report_GetViewMoneyByDayAndApartment(dtmStartDay, dtmEndDay);
             tblBind=new DataTable();
            tblBind.Columns.Add("dtmOperateDate", typeof(DateTime));
            tblBind.Columns.Add("decChargeMoney", typeof(decimal));
            tblBind.Columns.Add("decExemptMoney", typeof(decimal));
            tblBind.Columns.Add("decUseAccount", typeof(decimal));
            tblBind.Columns.Add("decLateFee", typeof(decimal));
            //重置列
             int index = 5;
            // Removes from the end down to index 5 so the remaining indices stay valid. With 8
            // columns it removes 7, 6 and then 5.
            int oldCount=_GridView.Columns.Count-1;
            for (int i = oldCount; i>= index; i--)
            {
                _GridView.Columns.RemoveAt(i);
            }
            // Value throws if any record has no apartment id, and Single below needs exactly one
            // matching apartment.
            var listApartmentID = listView.Select(c => c.intApartmentInfoID.Value).Distinct();
            foreach (var intApartmentInfoID in listApartmentID)
            {
                var objApt = listApartment.Single(c => c.intApartmentInfoID == intApartmentInfoID);
                // The column holds a MoneyByDay_Content object rather than a number, so one cell
                // carries the amount, the date and the apartment id.
                tblBind.Columns.Add(objApt.strApartmentName,typeof(MoneyByDay_Content));

                //构造新的列
                GridViewColumn tmp = new GridViewColumn();
                tmp.Header = " " + objApt.strApartmentName + " ";//作为标记头

                DataTemplate tt = new DataTemplate();
                //构造Text                     
                FrameworkElementFactory faText = new FrameworkElementFactory(typeof(TextBlock));
                FrameworkElementFactory faHyper = new FrameworkElementFactory(typeof(Hyperlink));
                Binding bindTag = new Binding();
                faHyper.SetBinding(Hyperlink.TagProperty, bindTag);
                // The path is the apartment name, so the Tag receives the whole MoneyByDay_Content
                // in that row's column.
                bindTag.Path = new PropertyPath(objApt.strApartmentName);
                faText.AppendChild(faHyper);

                faHyper.AddHandler(Hyperlink.ClickEvent, eventViewContent);


                FrameworkElementFactory faText1 = new FrameworkElementFactory(typeof(TextBlock));
                Binding bind1 = new Binding();
                faText1.SetBinding(TextBlock.TextProperty, bind1);
                bind1.Path = new PropertyPath(objApt.strApartmentName + ".decChargeMoney");
                // G29 drops trailing zeros, so 12.50 is shown as 12.5.
                bind1.StringFormat = "G29";
                faHyper.AppendChild(faText1);

                tt.VisualTree = faText;
                tmp.CellTemplate = tt;
                _GridView.Columns.Add(tmp);
            }


            // Processing in date order adds the rows in date order, which the trend chart later
            // relies on.
            foreach (var objViewMoneyByDay in listView.OrderBy(c=>c.dtmOperateDate))
            {
                //获取apartment
                var objApartmentInfo = listApartment.Single(c => c.intApartmentInfoID == objViewMoneyByDay.intApartmentInfoID);

                // A date's row is created only the first time that date is seen. Later records for
                // the same date go to the else branch.
                if (tblBind.AsEnumerable().Count(c => c.Field<DateTime>("dtmOperateDate") == objViewMoneyByDay.dtmOperateDate.Date) == 0)
                {
                    //没有时，新增一行记录
                    DataRow dr1 = tblBind.NewRow();
                    dr1.SetField<DateTime>("dtmOperateDate", objViewMoneyByDay.dtmOperateDate.Date);
                    // The fixed columns hold the day's totals across all apartments, computed once
                    // when the row is created.
                    dr1.SetField<decimal>("decChargeMoney", listView.Where(c => c.dtmOperateDate.Date == objViewMoneyByDay.dtmOperateDate.Date).Sum(c => c.decChargeMoney));
                    dr1.SetField<decimal>("decExemptMoney", listView.Where(c => c.dtmOperateDate.Date == objViewMoneyByDay.dtmOperateDate.Date).Sum(c => c.decExemptMoney));
                    dr1.SetField<decimal>("decUseAccount", listView.Where(c => c.dtmOperateDate.Date == objViewMoneyByDay.dtmOperateDate.Date).Sum(c => c.decUseAccount));
                    dr1.SetField<decimal>("decLateFee", listView.Where(c => c.dtmOperateDate.Date == objViewMoneyByDay.dtmOperateDate.Date).Sum(c => c.decLateFee));
                    MoneyByDay_Content objMBD = new MoneyByDay_Content();
                    objMBD.dtmOperateDay = objViewMoneyByDay.dtmOperateDate.Date;
                    objMBD.intApartmentInfoID = objViewMoneyByDay.intApartmentInfoID.Value;
                    objMBD.decChargeMoney = objViewMoneyByDay.decChargeMoney;
                    // Sets only this apartment's cell. Other apartment cells stay null until their
                    // own records arrive.
                    dr1.SetField<MoneyByDay_Content>(objApartmentInfo.strApartmentName, objMBD);
                    tblBind.Rows.Add(dr1);
                }
                else
                {
                    // Several records for the same date and apartment are summed here. For
                    // example, A 100 followed by A 30 leaves A's cell at 130.
                    DataRow dr1 = tblBind.AsEnumerable().Single(c => c.Field<DateTime>("dtmOperateDate") == objViewMoneyByDay.dtmOperateDate.Date);
                    MoneyByDay_Content objMBD = dr1.Field<MoneyByDay_Content>(objApartmentInfo.strApartmentName);
                    if (objMBD == null)
                    {
                        objMBD = new MoneyByDay_Content();
                        objMBD.dtmOperateDay = objViewMoneyByDay.dtmOperateDate.Date;
                        objMBD.intApartmentInfoID = objViewMoneyByDay.intApartmentInfoID.Value;
                        objMBD.decChargeMoney = objViewMoneyByDay.decChargeMoney;
                    }
                    else
                    {
                        objMBD.decChargeMoney += objViewMoneyByDay.decChargeMoney;
                      
                    }
                    dr1.SetField<MoneyByDay_Content>(objApartmentInfo.strApartmentName, objMBD);
                }
            }






            //重置Trendchart
            TrendChartValue = new List<KeyValuePair<string, decimal>>();
            // Runs before the total row is added, so the trend has one point per day and leaves
            // out the grand total.
            foreach (var dr in tblBind.Rows)
            {
                string strDate = ((DataRow)dr).Field<DateTime>("dtmOperateDate").ToString("M.d");
                decimal dcc = ((DataRow)dr).Field<decimal>("decChargeMoney");
                TrendChartValue.Add(new KeyValuePair<string, decimal>(strDate, dcc));
            }
            OnPropertyChanged("TrendChartValue");
            //重置sourcechart
            SourceChartValue = new List<KeyValuePair<string, decimal>>();
            // One entry per apartment, largest total charge first, for the source chart.
            var objList = listView.GroupBy(f => f.intApartmentInfoID).OrderByDescending(g => g.Sum(c => c.decChargeMoney)).Select(g => new
            {
                g.Key,
                decSumChargeMoney = g.Sum(c => c.decChargeMoney)
            });
            foreach (var v in objList)
            {
                //获取apartmentname
                var objApartmentInfo = listApartment.Single(c => c.intApartmentInfoID == v.Key);
                KeyValuePair<string, decimal> kv = new KeyValuePair<string, decimal>(objApartmentInfo.strApartmentName, v.decSumChargeMoney);
                SourceChartValue.Add(kv);
            }
            OnPropertyChanged("SourceChartValue");


            //加载列信息
             DataRow drSum = tblBind.NewRow();
             drSum.SetField<decimal>("decChargeMoney", listView.Sum(c => c.decChargeMoney));
             drSum.SetField<decimal>("decExemptMoney", listView.Sum(c=>c.decExemptMoney));
             drSum.SetField<decimal>("decUseAccount", listView.Sum(c => c.decUseAccount));
             drSum.SetField<decimal>("decLateFee", listView.Sum(c=>c.decLateFee));
             // Each dynamic column name is mapped back to its apartment by name, which needs
             // apartment names to be unique.
             for (int i = 5; i < tblBind.Columns.Count; i++)
             {
                 string strColumnName=tblBind.Columns[i].ColumnName;
                 int intApartmentInfoID=listApartment.Single(c=>c.strApartmentName==strColumnName).intApartmentInfoID;
                 MoneyByDay_Content objMBD = new MoneyByDay_Content();
                 // The total cell has no dtmOperateDay set, unlike the daily cells.
                 objMBD.decChargeMoney =  listView.Where(c=>c.intApartmentInfoID==intApartmentInfoID).Sum(c=>c.decChargeMoney);
                 objMBD.intApartmentInfoID=intApartmentInfoID;
                 drSum.SetField <MoneyByDay_Content>(strColumnName, objMBD);
             }
             tblBind.Rows.Add(drSum);
            OnPropertyChanged("tblBind");


        }

        public List<KeyValuePair<string, decimal>> TrendChartValue
        {
            get;
            set;
        }

        public List<KeyValuePair<string, decimal>> SourceChartValue
        {
            get;
            set;
        }

        /// <summary>
        /// 导出报表
        /// </summary>
        public void ExportExcel()
        {
            // The export headers are set by name below. The discount and write-off columns map to
            // decExemptMoney and decUseAccount explicitly, whatever order they appear in.
            DataTable newTable = new DataTable("各小区现金收入统计");
            newTable.Columns.Add("操作日期");
            newTable.Columns.Add("收费金额");
            newTable.Columns.Add("冲销金额");
            newTable.Columns.Add("优惠金额");
            newTable.Columns.Add("违约金额");
            //打印动态列
            int index = 5;
            // Copies the apartment column names as they stand, without the spaces padded onto the
            // grid headers.
            for (int i=index;i<tblBind.Columns.Count;i++)
            {
                 newTable.Columns.Add(tblBind.Columns[i].ColumnName);
            }


            foreach (DataRow dr in tblBind.Rows)
            {
                DataRow dr1 = newTable.NewRow();
                //构造每一行
                if (dr["dtmOperateDate"] == DBNull.Value)
                {
                     dr1["操作日期"] ="合计";
                }
                else{
                    dr1["操作日期"] = dr.Field<DateTime>("dtmOperateDate").ToString("yyyy-MM-dd");
                }
                // Field<decimal> works on the total row too, because Refresh fills every fixed
                // amount column there.
                dr1["收费金额"] = dr.Field<decimal>("decChargeMoney").ToString("G29");
                dr1["冲销金额"] = dr.Field<decimal>("decUseAccount").ToString("G29");
                dr1["优惠金额"] = dr.Field<decimal>("decExemptMoney").ToString("G29");
                dr1["违约金额"] = dr.Field<decimal>("decLateFee").ToString("G29");
                for (int i = index; i < newTable.Columns.Count; i++)
                {
                    string strColumnName = newTable.Columns[i].ColumnName;
                    MoneyByDay_Content objM = dr.Field<MoneyByDay_Content>(strColumnName);
                    // Null means the apartment had no record that day, so the export cell stays
                    // empty.
                    if (objM != null)
                    {
                        dr1[strColumnName] = objM.decChargeMoney.ToString("G29");
                    }
                }
                newTable.Rows.Add(dr1);
            }

            ExcelUtility ox = new ExcelUtility(null, null, true);
            ox.SetDataTable(newTable, null);
        }

        public DateTime dtmStartDay
        {
            get;
            set;
        }

        public DateTime dtmEndDay
        {
            get;
            set;
        }

        public DataTable tblBind
        {
            get;
            set;
        }
    }

    /// <summary>
    /// The cell value behind each apartment column. The click handler and the export read
    /// decChargeMoney from it.
    /// </summary>
    public class MoneyByDay_Content
    {
        public DateTime? dtmOperateDay;
        public int intApartmentInfoID;
        public decimal decChargeMoney
        {
            get; set;
        }
    }


    /// <summary>
    /// 显示合计行
    /// </summary>
    public class SumRow : IValueConverter
    {
        /// <summary>
        /// Turns the total row's DBNull date into the total label and passes any other value
        /// through unchanged.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == DBNull.Value)
            {
                return "合计";
            }
            else
            {
                return value;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The converter is for display only, so converting back is not supported.
            throw new NotSupportedException();
        }
    }
}
