/*
 * Builds a per-client income report for a date range and shows it in a WPF GridView. Refresh
 * fetches charge-history records from the apartment server, then builds a fresh DataTable with one
 * row per client. Each row holds that client's money totals and one text column per distinct
 * charge name. A totals row is added last. Refresh also rebuilds the GridView's dynamic columns to
 * match those charge names, so the grid and the table must change together. ExportExcel reads the
 * table Refresh last built and relabels it for the spreadsheet export.
 */
using Client.Utility;
using Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Client.CurrentReport.Views
{
    public class VMMoneyByClient : ModelBase
    {
        #region 构造

        /// <summary>
        /// The grid is kept because Refresh adds and removes its columns. The range defaults to the
        /// last seven days, and Refresh runs at once, so the view is filled when it is created.
        /// </summary>
        public VMMoneyByClient(GridView objGridView)
        {
            SelectedBuildingIDs = new List<int> { };
            SelectedSettingIDs = new List<int> { };
            tblBind = new DataTable();
            _GridView = objGridView;

            dtmStartDay = DateTime.Now.AddDays(-7);   //设定起始日期是一周前
            dtmEndDay = DateTime.Now;
            Refresh();
        }

        #endregion

        #region 属性字段

        GridView _GridView;
        public DateTime dtmStartDay { get; set; }   //开始时间
        public DateTime dtmEndDay { get; set; }     //结束时间
        public List<int> SelectedBuildingIDs { get; set; }  //小区ID集合，用于查询时组成in条件语句
        public List<int> SelectedSettingIDs { get; set; }   //收费类型ID集合，用于查询时组成in条件语句
        public DataTable tblBind { get; set; }      //显示数据的DataTable
        public int intTotalCount { get; set; }      //总用户数量
        public decimal decTotalShouldMoney { get; set; }       //总应收金额
        public decimal decTotalChargeMoney { get; set; }       //总实收金额
        public decimal decTotalExemptMoney { get; set; }       //总免费金额
        public decimal decTotalUseAccount { get; set; }        //总账户冲抵金额
        public decimal decTotalLateFee { get; set; }           //总违约金

        #endregion

        public void Refresh()
        {
            // The end bound is the end day at 23:59:59, so records from the whole last day are
            // included.
            List<ViewChargedHistory> tbl = Gloabal.ApartmentServer.Report_GetViewMoneyByClient(Gloabal.intApartmentInfoID,
                dtmStartDay.Date, dtmEndDay.Date.AddDays(1).AddSeconds(-1), SelectedSettingIDs, SelectedBuildingIDs);

            #region 初始化DataTable

            // A new table is created on each refresh, which is why the "tblBind" change is
            // announced at the end.
            tblBind = new DataTable();
            tblBind.Columns.Add("intClientID", typeof(int));
            tblBind.Columns.Add("strHouseCode", typeof(string));
            tblBind.Columns.Add("strClientName", typeof(string));
            tblBind.Columns.Add("decShouldMoney", typeof(decimal));
            tblBind.Columns.Add("decChargeMoney", typeof(decimal));
            tblBind.Columns.Add("decExemptMoney", typeof(decimal));
            tblBind.Columns.Add("decUseAccount", typeof(decimal));
            tblBind.Columns.Add("decLateFee", typeof(decimal));

            // Working from the last column down to index 7 keeps the grid's first seven fixed
            // columns and drops the charge columns from the previous refresh. Removing from the
            // end means earlier indexes do not shift.
            for (int j = _GridView.Columns.Count-1; j >=7; j--)
            {
                _GridView.Columns.RemoveAt(j);
            }
            // Charge columns are string typed and hold values already formatted with G29.
            foreach (var i in tbl.Select(c=>c.strChargeName).Distinct())     //根据收费类型名称生成DataTable的列
            {
                tblBind.Columns.Add(i, typeof(string));

                //前台DataGrid的列也加入一个对应列
                var gc = new GridViewColumn();
                gc.Header = " " + i + " ";
                var dt = new DataTemplate();
                var textBlock = new FrameworkElementFactory(typeof(TextBlock));
                // The binding path is the charge name, so each grid column reads the table column
                // of the same name from the row.
                var b = new Binding();
                textBlock.SetBinding(TextBlock.TextProperty, b);
                b.Path = new PropertyPath(i);
                // G29 drops trailing zeros from a decimal, so 12.50 is shown as 12.5.
                b.StringFormat = "G29";
                dt.VisualTree = textBlock;
                gc.CellTemplate = dt;
                _GridView.Columns.Add(gc);
            }

            #endregion

            #region 读取数据库，汇总明细表记录

            // The first record for a client creates its row, and later records only add to that
            // row's charge columns.
            foreach (ViewChargedHistory objViewChargedHistory in tbl)
            {
                //读取数据库收费明细表，先在DataTable中查找对应客户记录，找不到则创建一条，并赋以初始值
                if (tblBind.AsEnumerable().Count(c => c.Field<int>("intClientID") == objViewChargedHistory.intClientID) == 0)
                {
                    DataRow dr = tblBind.NewRow();
                    dr.SetField("intClientID", objViewChargedHistory.intClientID.Value);
                    dr.SetField("strHouseCode", objViewChargedHistory.strHouseCode);
                    dr.SetField("strClientName", objViewChargedHistory.strClientName);
                    // The five money totals cover all of this client's records and are filled in
                    // when the row is created, so the else branch never changes them.
                    dr.SetField("decShouldMoney", tbl.Where(c => c.intClientID == objViewChargedHistory.intClientID).Sum(c => c.decShouldMoney));
                    dr.SetField("decChargeMoney", tbl.Where(c => c.intClientID == objViewChargedHistory.intClientID).Sum(c => c.decChargeMoney));
                    dr.SetField("decExemptMoney", tbl.Where(c => c.intClientID == objViewChargedHistory.intClientID).Sum(c => c.decExemptMoney));
                    dr.SetField("decUseAccount", tbl.Where(c => c.intClientID == objViewChargedHistory.intClientID).Sum(c => c.decUseAccount));
                    dr.SetField("decLateFee", tbl.Where(c => c.intClientID == objViewChargedHistory.intClientID).Sum(c => c.decLateFee));
                    dr.SetField(objViewChargedHistory.strChargeName,
                        objViewChargedHistory.decChargeMoney.ToString("G29"));
                    tblBind.Rows.Add(dr);
                }
                else  //已经有对应客户记录，只需更新对应的费用金额即可，累加
                {
                    // Single is reliable here because a row is only added when no row with this
                    // client ID exists yet.
                    DataRow dr = tblBind.AsEnumerable().Single(c => c.Field<int>("intClientID") == objViewChargedHistory.intClientID);
                    // A null value means this client had no earlier record with this charge name.
                    if (dr.Field<string>(objViewChargedHistory.strChargeName) == null)
                    {
                        dr.SetField(objViewChargedHistory.strChargeName, objViewChargedHistory.decChargeMoney.ToString("G29"));
                    }
                    else
                    {
                        // The stored text is parsed back to a decimal before adding. For example,
                        // "12.5" plus a record of 30 is stored as "42.5".
                        decimal d = objViewChargedHistory.decChargeMoney + decimal.Parse(dr.Field<string>(objViewChargedHistory.strChargeName));
                        dr.SetField(objViewChargedHistory.strChargeName, d.ToString("G29"));
                    }
                }
            }

            #endregion

            #region 合计

            // The count is taken before the totals row is added, so it counts clients only.
            intTotalCount = tblBind.Rows.Count;
            // Grand totals are summed over the raw records rather than over the client rows.
            decTotalShouldMoney = tbl.Sum(c => c.decShouldMoney);
            decTotalChargeMoney = tbl.Sum(c => c.decChargeMoney);
            decTotalExemptMoney = tbl.Sum(c => c.decExemptMoney);
            decTotalUseAccount = tbl.Sum(c => c.decUseAccount);
            decTotalLateFee = tbl.Sum(c => c.decLateFee);
            DataRow dr1 = tblBind.NewRow();
            // The totals row leaves the client ID and name empty and puts its label in the house
            // code column.
            dr1.SetField("strHouseCode", "合计");
            dr1.SetField("decShouldMoney", decTotalShouldMoney);
            dr1.SetField("decChargeMoney", decTotalChargeMoney);
            dr1.SetField("decExemptMoney", decTotalExemptMoney);
            dr1.SetField("decUseAccount", decTotalUseAccount);
            dr1.SetField("decLateFee", decTotalLateFee);
            // Columns from index 8 on are the charge columns, after the eight fixed columns. Each
            // one totals the charge money of all records with that charge name.
            for (int i = 8; i < tblBind.Columns.Count; i++)
            {
                dr1.SetField(tblBind.Columns[i].ColumnName,
                     tbl.Where(c => c.strChargeName == tblBind.Columns[i].ColumnName).Sum(c => c.decChargeMoney));
            }
            tblBind.Rows.Add(dr1);

            #endregion

            // The properties are plain auto-properties, so each change is announced here for the
            // bindings.
            OnPropertyChanged("tblBind");
            OnPropertyChanged("intTotalCount");
            OnPropertyChanged("decTotalShouldMoney");
            OnPropertyChanged("decTotalChargeMoney");
            OnPropertyChanged("decTotalExemptMoney");
            OnPropertyChanged("decTotalUseAccount");
            OnPropertyChanged("decTotalLateFee");
        }

        #region 导出Excel
        
        /// <summary>
        /// 导出Excel
        /// 这里利用ExcelUtility的ExportExcelFormDataTable方法实现导出
        /// 首先创建一个DataTable改变其列名和内容至我们需要的格式，再传给ExportExcelFormDataTable方法
        /// </summary>
        public void ExportExcel()
        {
            // The export uses seven fixed columns, since the client ID is not exported, and then
            // the same charge column names as the table.
            DataTable tblClone = new DataTable("收入统计(按客户统计)");
            tblClone.Columns.Add("客户编号");
            tblClone.Columns.Add("姓名");
            tblClone.Columns.Add("应收金额");
            tblClone.Columns.Add("实收金额");
            tblClone.Columns.Add("优惠金额");
            tblClone.Columns.Add("冲销金额");
            tblClone.Columns.Add("违约金");
            for (int i = 8; i < tblBind.Columns.Count; i++)
            {
                tblClone.Columns.Add(tblBind.Columns[i].ColumnName);
            }
            foreach (DataRow dr in tblBind.Rows)
            {
                DataRow dr1 = tblClone.NewRow();
                // A leading apostrophe makes the spreadsheet treat the value as text, which keeps
                // codes such as leading-zero numbers as they are. For the totals row the name
                // becomes just "'".
                dr1["客户编号"] = "'"+dr.Field<string>("strHouseCode");
                dr1["姓名"] = "'" + dr.Field<string>("strClientName");
                dr1["应收金额"] = dr.Field<decimal>("decShouldMoney").ToString("G29");
                dr1["实收金额"] = dr.Field<decimal>("decChargeMoney").ToString("G29");
                dr1["优惠金额"] = dr.Field<decimal>("decExemptMoney").ToString("G29");
                dr1["冲销金额"] = dr.Field<decimal>("decUseAccount").ToString("G29");
                dr1["违约金"] = dr.Field<decimal>("decLateFee").ToString("G29");
                // The export's charge columns start at index 7 and are copied by name from the
                // table's matching string columns.
                for (int i = 7; i < tblClone.Columns.Count; i++)
                {
                    string strColumnName = tblClone.Columns[i].ColumnName;
                    dr1[strColumnName] = dr.Field<string>(strColumnName);
                }
                tblClone.Rows.Add(dr1);
            }
            // The relabelled table is passed on to the export utility.
            ExcelUtility objExcelUtility = new ExcelUtility(null,null,true);
            objExcelUtility.SetDataTable(tblClone, null);
        }
        #endregion
    }
}
