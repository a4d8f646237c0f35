using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using Model;
using Client.Utility;

namespace Client.CurrentReport.Views
{
    /// <summary>
    /// 现金收入统计(按日)：one row per day with the day's takings, account use, exemption and late fee, one
    /// column per charge item (MoneyByDay_Content cells), and a closing totals row. VMMoneyByMonth is the
    /// same report one row per month: it overrides the protected members that say what a row's period is.
    /// </summary>
    class VMMoneyByDay : ModelBase
    {
        GridView _GridView;
        RoutedEventHandler eventViewContent;
        List<EntityChargeSetting> listSetting;

        /// <summary>
        /// The grid view must already hold the five fixed columns (date, takings, account use, exemption,
        /// late fee); every column after them is rebuilt on each refresh, and the handler is attached to
        /// each charge-item cell's hyperlink.
        /// </summary>
        public VMMoneyByDay(GridView objGridView, RoutedEventHandler eventViewContent)
            : base(null, null)
        {
            SelectedBuildingIDs = new List<int>();
            SelectedSettingIDs = new List<int>();
            tblBind = new DataTable();
            _GridView = objGridView;
            this.eventViewContent = eventViewContent;

            // Lines without a charge item come back as -1, shown as "不指定"; the settings are cloned so
            // the shared global list stays without that entry.
            listSetting = new List<EntityChargeSetting>();
            foreach (EntityChargeSetting objChargeSetting in Gloabal.ListChargeSetting)
            {
                listSetting.Add(objChargeSetting.Clone());
            }
            listSetting.Add(new EntityChargeSetting() { intChargeSettingID = -1, strChargeName = "不指定" });

            dtmStartDay = DefaultStartDay;
            dtmEndDay = DateTime.Now;
            Refresh();
        }

        #region 属性
        public DateTime dtmStartDay { get; set; }
        public DateTime dtmEndDay { get; set; }
        public List<int> SelectedSettingIDs { get; set; }
        public List<int> SelectedBuildingIDs { get; set; }
        public List<int> SelectedPayIDs { get; set; }
        public List<int> SelectedAuditStatusIDs { get; set; }
        public DataTable tblBind { get; set; }

        /// <summary>
        /// 每日收入趋势 (VMMoneyByMonth: 每月收入趋势)
        /// </summary>
        public List<KeyValuePair<string, decimal>> TrendChartValue { get; set; }

        /// <summary>
        /// 收入来源(按收费项目)
        /// </summary>
        public List<KeyValuePair<string, decimal>> SourceChartValue { get; set; }
        #endregion

        #region 按日与按月的不同
        /// <summary>
        /// The start day a new screen opens with (the end is now): the last seven days.
        /// </summary>
        protected virtual DateTime DefaultStartDay => DateTime.Now.AddDays(-7);

        /// <summary>
        /// The range sent to the server for the selected start and end days.
        /// </summary>
        protected virtual DateTime QueryStartDay => dtmStartDay;
        protected virtual DateTime QueryEndDay => dtmEndDay;

        /// <summary>
        /// The date of the row (and of its cells' detail) an operate date is counted in: its day.
        /// </summary>
        protected virtual DateTime RowDate(DateTime dtmOperateDate) => dtmOperateDate.Date;

        /// <summary>
        /// How a row's date is written under the trend chart and in the export's first column.
        /// </summary>
        protected virtual string TrendLabelFormat => "M.d";
        protected virtual string ExportDateFormat => "yyyy-MM-dd";

        /// <summary>
        /// The export's sheet name and the header of its first column.
        /// </summary>
        protected virtual string ExportTitle => "现金收入统计(按日)";
        protected virtual string ExportDateHeader => "操作日期";
        #endregion

        #region 方法
        public void Refresh()
        {
            List<ViewMoneyByDay> listData = Gloabal.ApartmentServer.Report_GetViewMoneyByDay(Gloabal.intApartmentInfoID, QueryStartDay, QueryEndDay,
                SelectedSettingIDs, SelectedBuildingIDs, SelectedPayIDs, null, SelectedAuditStatusIDs, ViewMoneyByDay.DisplayWay.AccountWay);

            tblBind = new DataTable();
            tblBind.Columns.Add("dtmOperateDate", typeof(DateTime));
            tblBind.Columns.Add("decChargeMoney", typeof(decimal));
            tblBind.Columns.Add("decUseAccount", typeof(decimal));
            tblBind.Columns.Add("decExemptMoney", typeof(decimal));
            tblBind.Columns.Add("decLateFee", typeof(decimal));

            // Columns 0 to 4 of the grid are fixed; the charge-item columns of the last refresh are
            // removed from the end.
            for (int i = _GridView.Columns.Count - 1; i >= 5; i--)
            {
                _GridView.Columns.RemoveAt(i);
            }
            foreach (int intChargeSettingID in listData.Select(c => c.intChargeSettingID).Distinct())
            {
                string strChargeName = listSetting.Single(c => c.intChargeSettingID == intChargeSettingID).strChargeName;
                tblBind.Columns.Add(strChargeName, typeof(MoneyByDay_Content));
                _GridView.Columns.Add(NewContentColumn(strChargeName));
            }

            foreach (ViewMoneyByDay objViewMoneyByDay in listData)
            {
                DateTime dtmRow = RowDate(objViewMoneyByDay.dtmOperateDate);
                string strChargeName = listSetting.Single(c => c.intChargeSettingID == objViewMoneyByDay.intChargeSettingID).strChargeName;
                DataRow objRow = tblBind.AsEnumerable().SingleOrDefault(c => c.Field<DateTime>("dtmOperateDate") == dtmRow);
                if (objRow == null)
                {
                    objRow = tblBind.NewRow();
                    objRow.SetField("dtmOperateDate", dtmRow);
                    objRow.SetField("decChargeMoney", 0m);
                    objRow.SetField("decUseAccount", 0m);
                    objRow.SetField("decExemptMoney", 0m);
                    objRow.SetField("decLateFee", 0m);
                    tblBind.Rows.Add(objRow);
                }
                objRow.SetField("decChargeMoney", objRow.Field<decimal>("decChargeMoney") + objViewMoneyByDay.decChargeMoney);
                objRow.SetField("decUseAccount", objRow.Field<decimal>("decUseAccount") + objViewMoneyByDay.decUseAccount);
                objRow.SetField("decExemptMoney", objRow.Field<decimal>("decExemptMoney") + objViewMoneyByDay.decExemptMoney);
                objRow.SetField("decLateFee", objRow.Field<decimal>("decLateFee") + objViewMoneyByDay.decLateFee);

                MoneyByDay_Content objContent = objRow.Field<MoneyByDay_Content>(strChargeName);
                if (objContent == null)
                {
                    objContent = new MoneyByDay_Content();
                    objContent.dtmOperateDay = dtmRow;
                    objContent.intChargeSettingID = objViewMoneyByDay.intChargeSettingID;
                    objContent.enumSource = ViewMoneyByDay.EnumSource.AllSoure;
                }
                objContent.decChargeMoney += objViewMoneyByDay.decChargeMoney;
                objRow.SetField(strChargeName, objContent);
            }

            //图形
            TrendChartValue = new List<KeyValuePair<string, decimal>>();
            foreach (DataRow objRow in tblBind.Rows)
            {
                TrendChartValue.Add(new KeyValuePair<string, decimal>(objRow.Field<DateTime>("dtmOperateDate").ToString(TrendLabelFormat), objRow.Field<decimal>("decChargeMoney")));
            }
            SourceChartValue = new List<KeyValuePair<string, decimal>>();
            foreach (var objGroup in listData.GroupBy(c => c.intChargeSettingID).OrderByDescending(g => g.Sum(c => c.decChargeMoney)))
            {
                SourceChartValue.Add(new KeyValuePair<string, decimal>(listSetting.Single(c => c.intChargeSettingID == objGroup.Key).strChargeName,
                    objGroup.Sum(c => c.decChargeMoney)));
            }
            OnPropertyChanged("TrendChartValue");
            OnPropertyChanged("SourceChartValue");

            // The totals row leaves the date DBNull (shown as 合计); its cells carry no day, so their
            // detail covers the whole range.
            DataRow objSumRow = tblBind.NewRow();
            objSumRow.SetField("decChargeMoney", listData.Sum(c => c.decChargeMoney));
            objSumRow.SetField("decUseAccount", listData.Sum(c => c.decUseAccount));
            objSumRow.SetField("decExemptMoney", listData.Sum(c => c.decExemptMoney));
            objSumRow.SetField("decLateFee", listData.Sum(c => c.decLateFee));
            for (int i = 5; i < tblBind.Columns.Count; i++)
            {
                string strColumnName = tblBind.Columns[i].ColumnName;
                int intChargeSettingID = listSetting.Single(c => c.strChargeName == strColumnName).intChargeSettingID;
                MoneyByDay_Content objContent = new MoneyByDay_Content();
                objContent.intChargeSettingID = intChargeSettingID;
                objContent.enumSource = ViewMoneyByDay.EnumSource.AllSoure;
                objContent.decChargeMoney = listData.Where(c => c.intChargeSettingID == intChargeSettingID).Sum(c => c.decChargeMoney);
                objSumRow.SetField(strColumnName, objContent);
            }
            tblBind.Rows.Add(objSumRow);
            OnPropertyChanged("tblBind");
        }

        /// <summary>
        /// A charge-item column: a hyperlink whose Tag is the cell's MoneyByDay_Content, showing its amount.
        /// </summary>
        private GridViewColumn NewContentColumn(string strChargeName)
        {
            GridViewColumn objGridViewColumn = new GridViewColumn();
            objGridViewColumn.Header = " " + strChargeName + " ";
            DataTemplate objTemplate = new DataTemplate();
            FrameworkElementFactory objText = new FrameworkElementFactory(typeof(TextBlock));
            FrameworkElementFactory objHyperlink = new FrameworkElementFactory(typeof(Hyperlink));
            objHyperlink.SetBinding(Hyperlink.TagProperty, new Binding() { Path = new PropertyPath(strChargeName) });
            objHyperlink.AddHandler(Hyperlink.ClickEvent, eventViewContent);
            objText.AppendChild(objHyperlink);
            FrameworkElementFactory objMoney = new FrameworkElementFactory(typeof(TextBlock));
            objMoney.SetBinding(TextBlock.TextProperty, new Binding() { Path = new PropertyPath(strChargeName + ".decChargeMoney"), StringFormat = "G29" });
            objHyperlink.AppendChild(objMoney);
            objTemplate.VisualTree = objText;
            objGridViewColumn.CellTemplate = objTemplate;
            return objGridViewColumn;
        }

        public void ExportExcel()
        {
            DataTable tblExport = new DataTable(ExportTitle);
            tblExport.Columns.Add(ExportDateHeader);
            tblExport.Columns.Add("收费金额");
            tblExport.Columns.Add("冲销金额");
            tblExport.Columns.Add("优惠金额");
            tblExport.Columns.Add("违约金");
            for (int i = 5; i < tblBind.Columns.Count; i++)
            {
                tblExport.Columns.Add(tblBind.Columns[i].ColumnName);
            }
            foreach (DataRow objRow in tblBind.Rows)
            {
                DataRow objNewRow = tblExport.NewRow();
                if (objRow["dtmOperateDate"] == DBNull.Value)
                {
                    objNewRow[ExportDateHeader] = "合计";
                }
                else
                {
                    objNewRow[ExportDateHeader] = objRow.Field<DateTime>("dtmOperateDate").ToString(ExportDateFormat);
                }
                objNewRow["收费金额"] = objRow.Field<decimal>("decChargeMoney").ToString("G29");
                objNewRow["冲销金额"] = objRow.Field<decimal>("decUseAccount").ToString("G29");
                objNewRow["优惠金额"] = objRow.Field<decimal>("decExemptMoney").ToString("G29");
                objNewRow["违约金"] = objRow.Field<decimal>("decLateFee").ToString("G29");
                for (int i = 5; i < tblExport.Columns.Count; i++)
                {
                    string strColumnName = tblExport.Columns[i].ColumnName;
                    MoneyByDay_Content objContent = objRow.Field<MoneyByDay_Content>(strColumnName);
                    if (objContent != null)
                    {
                        objNewRow[strColumnName] = objContent.decChargeMoney.ToString("G29");
                    }
                }
                tblExport.Rows.Add(objNewRow);
            }
            ExcelUtility objExcelUtility = new ExcelUtility(null, null, true);
            objExcelUtility.SetDataTable(tblExport, null);
        }
        #endregion
    }
}
