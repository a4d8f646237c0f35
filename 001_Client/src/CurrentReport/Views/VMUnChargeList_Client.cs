/*
 * Builds a report of unpaid charges per client and lets the user select, export and print it. The
 * constructor fills the filter and ordering lists. Refresh sends the current filter values to the
 * apartment server and keeps the returned items. It then rebuilds tblBind with one row per client
 * and one decimal column per charge setting, adds matching grid columns after the fixed ones, and
 * computes totals and two chart series. Last it appends a totals row. ExportExcel,
 * ExportExcelDetail and Print read the IsSelected flags in tblBind together with the cached items,
 * so Refresh must have run first; CheckAll, SelectContinous and CacelSelect only change those
 * flags.
 */
#region using


using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Shapes;
using System.Data;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Controls.DataVisualization;
using System.Windows.Controls.DataVisualization.Charting;
using System.Windows.Input;
using Model;
using Service;

using System.Windows.Threading;
using System.Windows.Controls.DataVisualization.Charting;




using Client.Utility;

#endregion

namespace Client.CurrentReport.Views
{
    /// <summary>
    /// Owns both the bound DataTable and the GridView columns that display it, so Refresh must keep
    /// the two column sets in step.
    /// </summary>
    class VMUnChargeList_Client : ViewModelBase
    {
        #region Filed


        /// <summary>
        /// Grid whose columns from index 14 onward are removed and rebuilt on every Refresh to
        /// match the charge settings present in the result.
        /// </summary>
        GridView _GridView;
        /// <summary>
        /// Charge settings taken once at construction; every lookup by intChargeSettingID uses
        /// Single, so each ID in a result must match exactly one setting here.
        /// </summary>
        List<EntityChargeSetting> listSetting;
        #endregion

        public VMUnChargeList_Client(GridView objGridView)
        {
            _GridView = objGridView;
           
            // 1900-01-01 acts as an open lower bound; the upper bound is the last day of the
            // current month as computed by EnumHelper.
            dtmStartDate=new DateTime (1900,1,1);
            dtmEndDate = Model.EnumHelper.LastDayOfMonth(DateTime.Now);
          
          
            // A new list is built, so inserting the "全部" (all) entry at index 0 leaves
            // Gloabal.listCompany unchanged.
            listCompany = new List< EntityTextValueConfig>();
            foreach( EntityTextValueConfig objEntityTextValueConfig1 in Gloabal.listCompany)
            {
                EntityTextValueConfig c= objEntityTextValueConfig1;
                listCompany.Add( c.Clone());
            }
            EntityTextValueConfig objEntityTextValueConfig = new EntityTextValueConfig() { intTextValueID = 0, strText = "全部" };
            listCompany.Insert(0, objEntityTextValueConfig);

            
           

            // Same pattern as the company list, but this "全部" entry is marked through intValue = 0
            // rather than intTextValueID.
            listBuildingStatus = new List<EntityTextValueConfig>();
            foreach (EntityTextValueConfig objEntityTextValueConfig1 in Gloabal.listBuildingStatus)
            {
                EntityTextValueConfig c = objEntityTextValueConfig1;
                listBuildingStatus.Add(c.Clone());
            }
            EntityTextValueConfig objEntityTextValueConfig2 = new EntityTextValueConfig() { intValue = 0, strText = "全部" };
            listBuildingStatus.Insert(0, objEntityTextValueConfig2);

            // Three orderings are offered and the first, by house code, is the default; Refresh
            // applies no sort for ByHouseCode, so rows then keep the order returned by the server.
            listOrderWay = new List<UnChargeOrderWay>();
            UnChargeOrderWay objUnChargeOrderWay1 = new UnChargeOrderWay(){enumOrderyWay=EnumUnchargeOrderyWay.ByHouseCode ,strOrderName="客户编号"};
            listOrderWay.Add(objUnChargeOrderWay1);
            UnChargeOrderWay objUnChargeOrderWay2 = new UnChargeOrderWay() { enumOrderyWay = EnumUnchargeOrderyWay.ByStartDate, strOrderName = "欠费时间" };
            listOrderWay.Add(objUnChargeOrderWay2);
            UnChargeOrderWay objUnChargeOrderWay3 = new UnChargeOrderWay() { enumOrderyWay = EnumUnchargeOrderyWay.ByMoney, strOrderName = "实际欠费金额" };
            listOrderWay.Add(objUnChargeOrderWay3);
            SelectedOrderWay=listOrderWay[0];

            listSetting = Gloabal.ListChargeSetting;
        }
        #region Method
        /// <summary>
        /// Returns the server's error message. dtmStartDate and dtmEndDate are read with .Value, so
        /// both must be set before calling.
        /// </summary>
        public string Refresh()
        {
          string errMsg;
            listViewChargeItem = Gloabal.ApartmentServer.Report_GetUnChargeList(Gloabal.intApartmentInfoID,
                dtmStartDate.Value, dtmEndDate.Value, SelectedSettingIDs, SelectedBuildingIDs,
                 strHouseCode, SelectedBuldingStatusIDs, intCompanyID, strClientName, false,out errMsg);

            // Sorting the items before rows are built orders clients by the earliest item start
            // date seen for them; items with no start date sort first, as null orders below any
            // date.
            if (SelectedOrderWay.enumOrderyWay == EnumUnchargeOrderyWay.ByStartDate)
            {
                listViewChargeItem = listViewChargeItem.OrderBy(c => c.dtmStartDate).ToList();
            }


            // These 14 fixed columns occupy indexes 0–13; the charge columns added later start at
            // index 14, which ExportExcel relies on.
            tblBind = new DataTable();
            tblBind.Columns.Add("IsSelected", typeof(bool));
            tblBind.Columns.Add("intClientID", typeof(int));
            tblBind.Columns.Add("strHouseCode", typeof(string));
            tblBind.Columns.Add("strClientName", typeof(string));
            tblBind.Columns.Add("decFloorArea", typeof(decimal));
            tblBind.Columns.Add("strContactPhone", typeof(string));
            tblBind.Columns.Add("strSMPhone", typeof(string));
            tblBind.Columns.Add("decMoney", typeof(decimal));
            tblBind.Columns.Add("decLateFee", typeof(decimal));
            tblBind.Columns.Add("decClientAccount", typeof(decimal));
            tblBind.Columns.Add("decUnChargeMoney", typeof(decimal));
            tblBind.Columns.Add("strClientMemo", typeof(string));
            tblBind.Columns.Add("strCustomText1", typeof(string));
            tblBind.Columns.Add("strCustomText2", typeof(string));



            // The grid's first 14 columns are fixed; earlier charge columns are removed from the
            // end backwards so RemoveAt never shifts a column still to be visited.
            int intStartIndex = 14;
            for (int i = _GridView.Columns.Count - 1; i >= intStartIndex; i--)
            {

                _GridView.Columns.RemoveAt(i);
            }
            // A deferred query; it is enumerated again when the totals row is filled, and since
            // listViewChargeItem is not reassigned in between, both passes see the same IDs.
            IEnumerable<int> listSettingID = listViewChargeItem.Select(c => c.intChargeSettingID).Distinct();

            ViewChargeItem NonSpecialCharge = listViewChargeItem.FirstOrDefault(c => c.intChargeSettingID == 0);
            foreach (int intSettingID in listSettingID)
            {
                // The charge name serves as the DataTable column name, the binding path and the
                // key the row loop and totals row use to reach the column.
                EntityChargeSetting objEntityChargeSetting = listSetting.Single(c => c.intChargeSettingID == intSettingID);
                tblBind.Columns.Add(objEntityChargeSetting.strChargeName, typeof(decimal));
                GridViewColumn objGridViewColumn = new GridViewColumn();

                // Spaces pad the header text on both sides.
                objGridViewColumn.Header = " " + objEntityChargeSetting.strChargeName + " ";
                DataTemplate dataTemplate = new DataTemplate();

                // Each cell is a TextBlock bound by name to this setting's column; format G29
                // drops trailing zeros, so 12.50 shows as 12.5.
                FrameworkElementFactory textBlockFactory = new FrameworkElementFactory(typeof(TextBlock));
                Binding binding = new Binding();
                textBlockFactory.SetBinding(TextBlock.TextProperty, binding);
                binding.Path = new PropertyPath(objEntityChargeSetting.strChargeName);
                // 指定要绑定的属性
                binding.StringFormat = "G29";

                dataTemplate.VisualTree = textBlockFactory;
                objGridViewColumn.CellTemplate = dataTemplate;

                // Post-increment places the new columns at 14, 15, … in the order the setting IDs
                // were enumerated.
                _GridView.Columns.Insert(intStartIndex++, objGridViewColumn);
            }
         
            // The first item of a client creates its row with totals over all of that client's
            // items; later items of the same client only add to their charge column.
            foreach (ViewChargeItem objCurViewChargeItem in listViewChargeItem)
            {
                // The setting is found for every item, including ones whose client row already
                // exists, because the else branch needs the column name too.
                EntityChargeSetting objEntityChargeSetting = listSetting.Single(c => c.intChargeSettingID == objCurViewChargeItem.intChargeSettingID);



                // Rows are matched by intClientID, so all items of one client collapse into a
                // single row whatever their order.
                if (tblBind.AsEnumerable().FirstOrDefault(c => c.Field<int>("intClientID") == objCurViewChargeItem.intClientID) == null)
                {
                    // 新建、添加行
                   
                   DataRow  objNewRow = tblBind.NewRow();

                   objNewRow.SetField("IsSelected", false);
                   objNewRow.SetField("intClientID", (int)objCurViewChargeItem.intClientID);
                   objNewRow.SetField("strHouseCode", objCurViewChargeItem.strHouseCode);
                   objNewRow.SetField("strClientName", objCurViewChargeItem.strClientName);
                   objNewRow.SetField("decFloorArea", objCurViewChargeItem.decFloorArea);
                   objNewRow.SetField("strContactPhone", objCurViewChargeItem.strContactPhone);
                   objNewRow.SetField("strSMPhone", objCurViewChargeItem.strSMPhone);
                   // Example: items of 100 and 50 with late fees 3 and 2 give decMoney 150 and
                   // decLateFee 5; with a balance of 30, decUnChargeMoney is 150 + 5 − 30 = 125.
                   objNewRow.SetField("decMoney", listViewChargeItem.Where(c => c.intClientID == objCurViewChargeItem.intClientID).Sum(c => c.decMoney));
                   objNewRow.SetField("decLateFee", listViewChargeItem.Where(c => c.intClientID == objCurViewChargeItem.intClientID).Sum(c => c.decLateFee));
                   // The balance is taken from the client's first item and not summed, as it
                   // repeats on each of that client's items.
                   objNewRow.SetField("decClientAccount", listViewChargeItem.First(c => c.intClientID == objCurViewChargeItem.intClientID).decClientAccount);
                   objNewRow.SetField("decUnChargeMoney", objNewRow.Field<decimal>("decMoney") + objNewRow.Field<decimal>("decLateFee") - objNewRow.Field<decimal>("decClientAccount"));
                    
                   // Only this first item's money goes into its charge column here; the client's
                   // later items are added in the else branch.
                   objNewRow.SetField(objEntityChargeSetting.strChargeName, objCurViewChargeItem.decMoney);
                   objNewRow.SetField("strClientMemo", objCurViewChargeItem.strClientMemo);
                   objNewRow.SetField("strCustomText1", objCurViewChargeItem.strCustomText1);
                   objNewRow.SetField("strCustomText2", objCurViewChargeItem.strCustomText2);
                    tblBind.Rows.Add(objNewRow);
                }
                else
                {
                    DataRow objRow = tblBind.AsEnumerable().First(c => c.Field<int>("intClientID") == objCurViewChargeItem.intClientID);
                     
                    // A charge cell still holding DBNull reads as null, meaning this is the
                    // client's first item of that setting; for example, water items of 20 then 15
                    // leave 35 in the cell.
                    decimal? decSettingSum=objRow.Field<decimal?>(objEntityChargeSetting.strChargeName);
                    if (!decSettingSum.HasValue)
                    {
                        decSettingSum = objCurViewChargeItem.decMoney;

                    } else
                    {
                        decSettingSum = decSettingSum + objCurViewChargeItem.decMoney;
                    }
                    objRow.SetField(objEntityChargeSetting.strChargeName, decSettingSum.Value);
                }
            }

            // 表格就绪后计算总计
            intTotalCount = tblBind.Rows.Count;
            // Totals are summed over all items, not over rows, so each item counts once even after
            // several are merged into one client row.
            decTotalShouldMoney = listViewChargeItem.Sum(c => c.decMoney);
            decTotalLateFee = listViewChargeItem.Sum(c => c.decLateFee);
            // 客户可用余额，与收费项无关，不需要按intClientID分组，在zero=0查询中，考虑到可能出现不同客户使用相同客户编号的情况，同时考虑sum，必须同时以intClientID,decClientAccount分组，然后sum(decClientAccount)

            decTotalAccount = listViewChargeItem.Select(c => new { c.intClientID, c.decClientAccount }).Distinct().Sum(c => c.decClientAccount);
            // 以上按intClientID,dectClientAccount分组可有可无，因为intClientID,dectClientAccount肯定是1对1的，主要是decClientAccount的distinct操作，采用intClientID,dectClientAccount是为了一次distinct实现




            decTotalUnChargeMoney = decTotalShouldMoney + decTotalLateFee - decTotalAccount;

            // Notifications follow the assignments so bound views read the new totals.
            OnPropertyChanged("intTotalCount");
            OnPropertyChanged("decTotalShouldMoney");
            OnPropertyChanged("decTotalLateFee");
            OnPropertyChanged("decTotalAccount");
            OnPropertyChanged("decTotalUnChargeMoney");
            
            TrendChartValue = new List<KeyValuePair<string, decimal>>();

            // Items without a period (prepay entries) belong to no month of the trend.
            var listTrend = listViewChargeItem.Where(f => f.dtmStartDate.HasValue).GroupBy(f => Model.EnumHelper.intYearMonth(f.dtmStartDate.Value)).OrderBy(g => g.Key)
                .Select(g =>new {intYearMonth= g.Key, decMoney = g.Sum(c => c.decMoney) }).ToList();
            // The label is four characters of the key's decimal text starting at index 2; a key of
            // 202403 would give 2403, and a key shorter than six characters would make Substring
            // throw.
            foreach (var objGroup in listTrend)
            {
                TrendChartValue.Add(new KeyValuePair<string, decimal>(objGroup.intYearMonth.ToString().Substring(2, 4), objGroup.decMoney));
            }
             

          

            // TrendChartValue is a new list each time, so the notification makes the chart read
            // the new series.
            OnPropertyChanged("TrendChartValue");

          


            SourceChartValue = new List<KeyValuePair<string, decimal>>();

            
            // Groups by setting name, not by ID, and orders the slices by their summed money,
            // largest first.
            var list = listViewChargeItem.GroupBy(f => f.strSettingName).OrderByDescending(g => g.Sum(c => c.decMoney))
                .Select(g => new { strSettingName = g.Key, decMoney = g.Sum(c => c.decMoney) }).ToList();

            foreach (var objGroup in list)
            {
               KeyValuePair<string,decimal> objKeyValuePair = new KeyValuePair<string, decimal>(objGroup.strSettingName, objGroup.decMoney);
                SourceChartValue.Add(objKeyValuePair);
            }



            OnPropertyChanged("SourceChartValue");

            // DefaultView.Sort only orders a view; ToTable copies the rows in that order into a
            // new table that replaces tblBind. This happens before the totals row is added, so
            // that row stays last.
            if (SelectedOrderWay.enumOrderyWay== EnumUnchargeOrderyWay.ByMoney)
            {
                // 按照实际欠费排序
                tblBind.DefaultView.Sort = "decUnChargeMoney desc";
                // This replaces the table object, so anything holding the earlier tblBind no
                // longer sees the current rows.
                tblBind = tblBind.DefaultView.ToTable();
            }
           
             
            // The totals row leaves strHouseCode and IsSelected as DBNull; CheckAll and
            // ExportExcel use the DBNull house code to recognise it.
            DataRow  dataBgRow= tblBind.NewRow();
            dataBgRow.SetField("decMoney", decTotalShouldMoney);
            dataBgRow.SetField("decLateFee", decTotalLateFee);
            dataBgRow.SetField("decClientAccount", decTotalAccount);
            dataBgRow.SetField("decUnChargeMoney", decTotalUnChargeMoney);
           
           
           
       


            // Each charge column of the totals row gets the sum of that setting's items; filtering
            // by ID agrees with the Single lookup used for the column name.
            foreach(int intSettingID in listSettingID)
            {
               

                EntityChargeSetting objEntityChargeSetting = listSetting.Single(c => c.intChargeSettingID == intSettingID);


              
                dataBgRow.SetField(objEntityChargeSetting.strChargeName, listViewChargeItem.Where(c => c.intChargeSettingID == objEntityChargeSetting.intChargeSettingID).Sum(c => c.decMoney));
               
            }
           
            // Added after any sort, so the totals row is always the last row.
            tblBind.Rows.Add(dataBgRow);
           // The notification is raised only once the table is complete, including after a ByMoney
           // sort has swapped the table.
           OnPropertyChanged("tblBind");




            // The error message is passed back unchanged; the table has already been rebuilt from
            // whatever the server returned.
            return errMsg;


        }
        /// <summary>
        /// Exports the rows of tblBind. A row is skipped only when IsSelected is false. The totals
        /// row's IsSelected is DBNull, which reads as null, so that row is exported as 合计 until
        /// CacelSelect sets it to false.
        /// </summary>
        public void ExportExcel()
        {

            // The 12 fixed sheet columns leave out IsSelected and intClientID; the two custom-text
            // columns take their headers from Gloabal.objDisplayAlias.
            DataTable tblSource = new DataTable("未收费明细查询(按客户查询)");
            tblSource.Columns.Add("客户编号");
            tblSource.Columns.Add("姓名");
            tblSource.Columns.Add("建筑面积");

            tblSource.Columns.Add("联系电话");
            tblSource.Columns.Add("短信号码");
            tblSource.Columns.Add("欠费总额");
            tblSource.Columns.Add("违约金");
            tblSource.Columns.Add("帐户余额");
            tblSource.Columns.Add("实际欠费");
            tblSource.Columns.Add("客户备注");
            tblSource.Columns.Add(Gloabal.objDisplayAlias.strCustomText1);
            tblSource.Columns.Add(Gloabal.objDisplayAlias.strCustomText2);


            int intStartIndex = 14;
            // Copies the names of the charge columns, which start at index 14 in tblBind.
            for(int i=intStartIndex;i<tblBind.Columns.Count;i++)
            {
                tblSource.Columns.Add(tblBind.Columns[i].ColumnName);
               
            }
            foreach(DataRow objDataRow in tblBind.Rows)
            {
                if (objDataRow.Field<bool?>("IsSelected") == false)
                {
                    continue;
                }
                DataRow objNewRow = tblSource.NewRow();

                // Only the totals row lacks a house code, so a DBNull here marks that row.
                if (objDataRow["strHouseCode"] == DBNull.Value)
                {
                    objNewRow["客户编号"] = "合计";
                }
                else
                {
                    objNewRow["客户编号"] = "'" + objDataRow["strHouseCode"];
                }
                objNewRow["姓名"] = objDataRow["strClientName"];
                if (objDataRow["decFloorArea"] != DBNull.Value)
                {
                    objNewRow["建筑面积"] = objDataRow.Field<decimal?>("decFloorArea").Value.ToString("G29");
                }
                objNewRow["联系电话"] = "'" + objDataRow["strContactPhone"];
                objNewRow["短信号码"] = objDataRow["strSMPhone"];
                // These four amounts are set on client rows and on the totals row alike, so .Value
                // does not meet a null here.
                objNewRow["欠费总额"] = objDataRow.Field<decimal?>("decMoney").Value.ToString("G29");
                objNewRow["违约金"] = objDataRow.Field<decimal?>("decLateFee").Value.ToString("G29");
                objNewRow["帐户余额"] = objDataRow.Field<decimal?>("decClientAccount").Value.ToString("G29");

                objNewRow["实际欠费"] = objDataRow.Field<decimal?>("decUnChargeMoney").Value.ToString("G29");


                objNewRow["客户备注"] = "'" + objDataRow["strClientMemo"];
                objNewRow[Gloabal.objDisplayAlias.strCustomText1] = objDataRow["strCustomText1"];
                objNewRow[Gloabal.objDisplayAlias.strCustomText2] = objDataRow["strCustomText2"];

                // Index 12 is the first charge column in tblSource; its 12 fixed columns come
                // before it, whereas tblBind has 14.
                for (int i = 12; i < tblSource.Columns.Count; i++)
                {
                    string strColumnName = tblSource.Columns[i].ColumnName;
                    // A client with no item of a setting keeps DBNull in that cell, and the sheet
                    // cell stays empty.
                    if (objDataRow[strColumnName] != DBNull.Value)
                    {
                        objNewRow[strColumnName] = objDataRow.Field<decimal>(strColumnName).ToString("G29");
                    }
                }
               
              
               

                
               
                tblSource.Rows.Add(objNewRow);
            }
            ExcelUtility objExcelUtility = new ExcelUtility(null, null, true);
            objExcelUtility.SetDataTable(tblSource);



        }
        /// <summary>
        /// 导出明细：one row per selected client with, for each charge item, its first start date, last end
        /// date, first and last meter reading (when the item has readings) and the money owed.
        /// </summary>
        public void ExportExcelDetail()
        {
            // Reads selected client IDs in current grid order; the totals row is left out because
            // its IsSelected is null, not true.
            List<int> listClientID = tblBind.AsEnumerable().Where(c => c.Field<bool?>("IsSelected") == true).Select(c => c.Field<int>("intClientID")).ToList();
            // intClientID is read with .Value, so each cached item must carry a client ID.
            List<ViewChargeItem> listItem = listViewChargeItem.Where(c => listClientID.Contains(c.intClientID.Value)).ToList();

            DataTable tblSource = new DataTable("未收费明细查询(按客户查询明细)");
            tblSource.Columns.Add("客户编号");
            tblSource.Columns.Add("姓名");
            tblSource.Columns.Add("建筑面积");
            tblSource.Columns.Add("联系电话");
            tblSource.Columns.Add("帐户余额");
            tblSource.Columns.Add("实际欠费");

            List<ColumnForExcelExport> listColumn = new List<ColumnForExcelExport>();
            // Each setting gets start and end date columns and a money column; the reading columns
            // are added only when at least one item of that setting has a start reading.
            foreach (int intSettingID in listItem.Select(c => c.intChargeSettingID).Distinct())
            {
                ColumnForExcelExport objColumn = new ColumnForExcelExport();
                objColumn.intChargeSettingID = intSettingID;
                objColumn.strChargeSettingName = listSetting.Single(c => c.intChargeSettingID == intSettingID).strChargeName;
                objColumn.blnHaveMeterData = listItem.Any(c => c.intChargeSettingID == intSettingID && c.decStartData != null);
                objColumn.strChargeStartDate_ColName = objColumn.strChargeSettingName + "开始时间";
                objColumn.strChargeEndDate_ColName = objColumn.strChargeSettingName + "结束时间";
                tblSource.Columns.Add(objColumn.strChargeStartDate_ColName);
                tblSource.Columns.Add(objColumn.strChargeEndDate_ColName);
                if (objColumn.blnHaveMeterData)
                {
                    objColumn.strChargeStartData_ColName = objColumn.strChargeSettingName + "起码";
                    objColumn.strChargeEndData_ColName = objColumn.strChargeSettingName + "止码";
                    tblSource.Columns.Add(objColumn.strChargeStartData_ColName);
                    tblSource.Columns.Add(objColumn.strChargeEndData_ColName);
                }
                objColumn.strChargeMoney_ColName = objColumn.strChargeSettingName + "欠费金额";
                tblSource.Columns.Add(objColumn.strChargeMoney_ColName);
                listColumn.Add(objColumn);
            }

            // Clients in the order of the grid
            foreach (int intClientID in listClientID)
            {
                List<ViewChargeItem> listClientItem = listItem.Where(c => c.intClientID == intClientID).ToList();
                // Guards against a selected client with no matching items in the cache.
                if (listClientItem.Count == 0)
                {
                    continue;
                }
                ViewChargeItem objFirst = listClientItem.First();
                DataRow objNewRow = tblSource.NewRow();
                // A leading apostrophe keeps codes and phones as text in the sheet.
                objNewRow["客户编号"] = "'" + objFirst.strHouseCode;
                objNewRow["姓名"] = objFirst.strClientName;
                if (objFirst.decFloorArea != null)
                {
                    objNewRow["建筑面积"] = objFirst.decFloorArea.Value.ToString("G29");
                }
                objNewRow["联系电话"] = "'" + objFirst.strContactPhone;
                objNewRow["帐户余额"] = objFirst.decClientAccount.ToString("G29");
                // Uses the same formula as the grid's 实际欠费: all money plus late fees, less the
                // balance taken from the first item.
                objNewRow["实际欠费"] = (listClientItem.Sum(c => c.decMoney + c.decLateFee) - objFirst.decClientAccount).ToString("G29");
                foreach (ColumnForExcelExport objColumn in listColumn)
                {
                    List<ViewChargeItem> listSettingItem = listClientItem.Where(c => c.intChargeSettingID == objColumn.intChargeSettingID).ToList();
                    if (listSettingItem.Count == 0)
                    {
                        continue;
                    }
                    // Min and Max over nullable dates ignore nulls and give null only when no item
                    // of this setting has a date.
                    DateTime? dtmStart = listSettingItem.Min(c => c.dtmStartDate);
                    DateTime? dtmEnd = listSettingItem.Max(c => c.dtmEndDate);
                    if (dtmStart != null)
                    {
                        objNewRow[objColumn.strChargeStartDate_ColName] = dtmStart.Value.ToString("yyyy-MM-dd");
                    }
                    if (dtmEnd != null)
                    {
                        objNewRow[objColumn.strChargeEndDate_ColName] = dtmEnd.Value.ToString("yyyy-MM-dd");
                    }
                    if (objColumn.blnHaveMeterData)
                    {
                        // The lowest start reading and the highest end reading are taken; as with
                        // the dates, nulls are skipped.
                        decimal? decStartData = listSettingItem.Min(c => c.decStartData);
                        decimal? decEndData = listSettingItem.Max(c => c.decEndData);
                        if (decStartData != null)
                        {
                            objNewRow[objColumn.strChargeStartData_ColName] = decStartData.Value.ToString("G29");
                        }
                        if (decEndData != null)
                        {
                            objNewRow[objColumn.strChargeEndData_ColName] = decEndData.Value.ToString("G29");
                        }
                    }
                    objNewRow[objColumn.strChargeMoney_ColName] = listSettingItem.Sum(c => c.decMoney).ToString("G29");
                }
                tblSource.Rows.Add(objNewRow);
            }
            ExcelUtility objExcelUtility = new ExcelUtility(null, null, true);
            objExcelUtility.SetDataTable(tblSource);
        }

        /// <summary>
        /// 打印欠费通知单：one page per selected client with print template 1 (the receipt layout), its items
        /// owed as the lines; with blnMerge the items of one charge item become one line from the first start
        /// to the last end date.
        /// </summary>
        public void Print(bool blnMerge)
        {
            // Single requires exactly one template with ID 1; with none or several it throws
            // before any file is written.
            EntityPrintTemplateExt objEntityPrintTemplateExt = Gloabal.ListPrintTemplate.Single(c => c.EntityPrintTemplate.intPrintTemplateID == 1);
            // The totals row is excluded because its IsSelected is null.
            List<int> listClientID = tblBind.AsEnumerable().Where(c => c.Field<bool?>("IsSelected") == true).Select(c => c.Field<int>("intClientID")).ToList();

            // Page data is written to a temporary XML file, which the template's XSLT later turns
            // into the file PrintXml prints.
            System.Xml.XmlTextWriter xml = new System.Xml.XmlTextWriter(PrintTemplateManage.PrintXml.strTmpDataFileName, System.Text.Encoding.GetEncoding("utf-8"));
            xml.Formatting = System.Xml.Formatting.Indented;
            xml.WriteStartDocument();
            xml.WriteStartElement("Root");
            foreach (int intClientID in listClientID)
            {
                List<ViewChargeItem> listClientItem = listViewChargeItem.Where(c => c.intClientID == intClientID).ToList();
                if (listClientItem.Count == 0)
                {
                    continue;
                }
                // The first item is taken before merging because the merged items carry no client
                // name, house code or balance.
                ViewChargeItem objFirst = listClientItem.First();
                if (blnMerge)
                {
                    // Merging keeps the unit price only when all items share one. Counts are
                    // summed with nulls as 0, e.g. 3, null and 2 give 5. The start reading comes
                    // from the first item and the end reading from the last, both in cached order.
                    listClientItem = listClientItem.GroupBy(c => c.strSettingName).Select(g => new ViewChargeItem()
                    {
                        strSettingName = g.Key,
                        decUnitPrice = g.Select(c => c.decUnitPrice).Distinct().Count() == 1 ? g.First().decUnitPrice : null,
                        decCount = g.Any(c => c.decCount.HasValue) ? g.Sum(c => c.decCount ?? 0) : (decimal?)null,
                        decStartData = g.First().decStartData,
                        decEndData = g.Last().decEndData,
                        decMoney = g.Sum(c => c.decMoney),
                        decExemptMoney = g.Sum(c => c.decExemptMoney),
                        decLateFee = g.Sum(c => c.decLateFee),
                        dtmStartDate = g.Min(c => c.dtmStartDate),
                        dtmEndDate = g.Max(c => c.dtmEndDate)
                    }).ToList();
                }

                // Each client becomes one Page element, with the apartment details repeated on
                // every page.
                xml.WriteStartElement("Page");
                WriteCData(xml, "ApartmentName", Gloabal.CurrentApartmentInfo.strApartmentName);
                WriteCData(xml, "ApartmentMemo", Gloabal.CurrentApartmentInfo.strMemo);
                WriteCData(xml, "ApartmentPhone", Gloabal.CurrentApartmentInfo.strPhone);
                WriteCData(xml, "TicketName", "欠费通知单");
                WriteCData(xml, "ClientName", objFirst.strClientName);
                WriteCData(xml, "HouseCode", objFirst.strHouseCode);
                if (objFirst.decFloorArea.HasValue)
                {
                    WriteCData(xml, "FloorArea", objFirst.decFloorArea.Value.ToString("G29"));
                }
                WriteCData(xml, "LastAccount", objFirst.decClientAccount.ToString("G29"));
                if (!string.IsNullOrEmpty(objFirst.strClientMemo))
                {
                    WriteCData(xml, "ClientMemo", objFirst.strClientMemo);
                }
                decimal decShouldMoney = listClientItem.Sum(c => c.decMoney);
                xml.WriteStartElement("ShouldMoney");
                // The Chinese attribute carries the amount as formatted by
                // Model.Utility.GetCapitalization, with the plain number in CDATA.
                xml.WriteAttributeString("Chinese", Model.Utility.GetCapitalization(decShouldMoney));
                xml.WriteCData(decShouldMoney.ToString("G29"));
                xml.WriteEndElement();
                // The money to pay is what the grid shows as 实际欠费: items and late fees less the balance.
                decimal decUnChargeMoney = listClientItem.Sum(c => c.decMoney + c.decLateFee) - objFirst.decClientAccount;
                xml.WriteStartElement("ChargeMoney");
                xml.WriteAttributeString("Chinese", Model.Utility.GetCapitalization(decUnChargeMoney));
                xml.WriteCData(decUnChargeMoney.ToString("G29"));
                xml.WriteEndElement();
                // Exempt money and late fees are summed from the items, merged or not; merging
                // keeps these sums the same.
                WriteCData(xml, "ExemptMoney", listClientItem.Sum(c => c.decExemptMoney).ToString("G29"));
                WriteCData(xml, "LateFee", listClientItem.Sum(c => c.decLateFee).ToString("G29"));
                WriteCData(xml, "PrintTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                foreach (ViewChargeItem objItem in listClientItem)
                {
                    xml.WriteStartElement("ChargeItem");
                    WriteCData(xml, "ChargeName", objItem.strSettingName);
                    if (objItem.decUnitPrice.HasValue)
                    {
                        WriteCData(xml, "UnitPrice", objItem.decUnitPrice.Value.ToString("G29"));
                    }
                    if (objItem.decCount.HasValue)
                    {
                        WriteCData(xml, "Count", objItem.decCount.Value.ToString("G29"));
                    }
                    // MeterData is written only when both readings exist, so a line with one
                    // reading shows neither.
                    if (objItem.decStartData.HasValue && objItem.decEndData.HasValue)
                    {
                        xml.WriteStartElement("MeterData");
                        xml.WriteAttributeString("LastData", objItem.decStartData.Value.ToString("G29"));
                        xml.WriteAttributeString("ThisData", objItem.decEndData.Value.ToString("G29"));
                        xml.WriteEndElement();
                    }
                    WriteCData(xml, "ShouldMoney", objItem.decMoney.ToString("G29"));
                    WriteCData(xml, "ExemptMoney", objItem.decExemptMoney.ToString("G29"));
                    WriteCData(xml, "LateFee", objItem.decLateFee.ToString("G29"));
                    // The per-line charge is money plus late fee; the balance is applied only in
                    // the page's ChargeMoney.
                    WriteCData(xml, "ChargeMoney", (objItem.decMoney + objItem.decLateFee).ToString("G29"));
                    if (objItem.dtmStartDate.HasValue)
                    {
                        WriteCData(xml, "StartDate", objItem.dtmStartDate.Value.ToString("yyyy-MM-dd"));
                    }
                    if (objItem.dtmEndDate.HasValue)
                    {
                        WriteCData(xml, "EndDate", objItem.dtmEndDate.Value.ToString("yyyy-MM-dd"));
                    }
                    xml.WriteEndElement();
                }
                xml.WriteEndElement();
            }
            xml.WriteEndElement();
            xml.WriteEndDocument();
            xml.Flush();
            xml.Close();

            // The template's XSLT is written to a temp file, then loaded and applied to the data
            // file.
            System.IO.File.WriteAllText(PrintTemplateManage.PrintXml.strTmpXsltFileName, objEntityPrintTemplateExt.strXsltContent);
            System.Xml.Xsl.XslCompiledTransform xslt = new System.Xml.Xsl.XslCompiledTransform();
            xslt.Load(PrintTemplateManage.PrintXml.strTmpXsltFileName);
            xslt.Transform(PrintTemplateManage.PrintXml.strTmpDataFileName, PrintTemplateManage.PrintXml.strPrintXmlFileName);

            // Page width, height, margins and merge-page count come from the template record.
            PrintTemplateManage.PrintXml objPrintXml = new PrintTemplateManage.PrintXml(objEntityPrintTemplateExt.EntityPrintTemplate.decWidth,
                objEntityPrintTemplateExt.EntityPrintTemplate.decHeight, objEntityPrintTemplateExt.EntityPrintTemplate.decLeft,
                objEntityPrintTemplateExt.EntityPrintTemplate.decTop, objEntityPrintTemplateExt.EntityPrintTemplate.intMergepageCount);
            // Printing happens only if the preview is confirmed with OK.
            if (objPrintXml.PreView() == System.Windows.Forms.DialogResult.OK)
            {
                objPrintXml.Print();
            }
        }

        /// <summary>
        /// A null value becomes an empty CDATA section, so the element is still written; callers
        /// that want to omit an element test the value first.
        /// </summary>
        private static void WriteCData(System.Xml.XmlTextWriter xml, string strName, string strValue)
        {
            xml.WriteStartElement(strName);
            xml.WriteCData(strValue ?? "");
            xml.WriteEndElement();
        }

        /// <summary>
        /// Sets every client row. The totals row is skipped because its house code is DBNull; the
        /// lookup uses "strHousecode", which DataTable matches case-insensitively to strHouseCode.
        /// </summary>
        public void CheckAll(bool blnChecked)
        {
            foreach (DataRow objDataRow in tblBind.Rows)
            {
                if (objDataRow["strHousecode"] == DBNull.Value)
                {
                    continue;
                }
                objDataRow.SetField("IsSelected", blnChecked);
            }
        }
        /// <summary>
        /// Fills the gap between the first and last checked rows, e.g. with rows 2 and 5 checked,
        /// rows 2 through 5 end up checked. With fewer than two checked rows it does nothing.
        /// </summary>
        public void SelectContinous()
        {
            if (tblBind==null)
            {
                return;
            }
        if(tblBind.AsEnumerable().Count(c => c.Field<bool?>("IsSelected") == true) < 2)
            {
            return;
            }
            // 已选记录大于等于2行
            int intIndexFirst=0;//记录本方法选择的第一个行的索引号
            int intIndexSecond=0;// 记录本方法选择的最后一个行的索引

            // Scans from the top for the first checked row; null IsSelected counts as unchecked.
            for(int i=0;i<tblBind.Rows.Count;i++)
                {
                if(tblBind.Rows[i].Field<bool?>("IsSelected")==true)
                    {
                    intIndexFirst=i;
                    break;
                    }
                }

            // Scans from the bottom for the last checked row; both scans find a row, since at
            // least two rows are checked.
            for(int i=tblBind.Rows.Count-1;i>=0;i--)
                {
                if(tblBind.Rows[i].Field<bool?>("IsSelected")==true)
                    {
                    intIndexSecond=i;
                    break;
                    }
                }

            for(int i=intIndexFirst;i<=intIndexSecond;i++)
                {
                    tblBind.Rows[i].SetField("IsSelected", true);
                }

        }

        /// <summary>
        /// Sets IsSelected to false on every row, including the totals row, so ExportExcel skips
        /// the totals row after this call.
        /// </summary>
        public void CacelSelect()
        {
            if(tblBind!=null)
            {
                foreach(DataRow objDataRow in tblBind.Rows)
                {
                    objDataRow.SetField("IsSelected", false);
                }
            }
        }


        #endregion
        #region Property
        /// <summary>
        /// Evaluated on each read with no change notification, so a change in permission shows only
        /// when the binding reads the property again.
        /// </summary>
        public Visibility SendMsgVisible
        {
            get
            {
                if (Gloabal.HaveAuth(41) /* 发送短信 (EnumAuth.发送短信) */)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }
        /// <summary>
        /// The raw items from the last Refresh; the exports and Print read them, not the table, for
        /// dates, readings and client details.
        /// </summary>
        public List<ViewChargeItem> listViewChargeItem { get; set; }
        /// <summary>
        /// Nullable for binding, but Refresh reads .Value, so a null start date makes it throw.
        /// </summary>
        public Nullable<DateTime> dtmStartDate { get; set; }

        public Nullable<DateTime> dtmEndDate { get; set; }
        public List<int> SelectedBuildingIDs{ get; set; }
        public List<int> SelectedSettingIDs { get; set; }



        

        /// <summary>
        /// Rebuilt by every Refresh and replaced again when sorting by money; the totals row is
        /// always the last row.
        /// </summary>
        public DataTable tblBind { get; set; }


        public string strHouseCode { get;  set; }
        public string strClientName { get;  set; }

        /// <summary>
        /// Passed unchanged to the server query, as are the company ID, house code and client name.
        /// </summary>
        public List<int> SelectedBuldingStatusIDs { get; set; }

        public Nullable<int> intCompanyID{ get; set; }

         /// <summary>
         /// Filter lists copied from the global lists in the constructor, each with the "全部" entry
         /// first.
         /// </summary>
         public List<EntityTextValueConfig> listCompany { get; set; }
        public List<EntityTextValueConfig> listBuildingStatus { get; set; }
        /// <summary>
        /// 累计笔数
        /// </summary>
        public int intTotalCount { get; set; }
        /// <summary>
        /// 累计欠费金额
        /// </summary>
        public decimal decTotalShouldMoney { get; set; }
        /// <summary>
        /// 累计违约金
        /// </summary>
        public decimal decTotalLateFee { get; set; }
        /// <summary>
        /// 累计帐户余额
        /// </summary>
        public decimal decTotalAccount { get; set; }
        /// <summary>
        ///  累计实际欠费金额
        /// </summary>
        public decimal decTotalUnChargeMoney { get; set; }


        /// <summary>
        /// Label and summed money per month, in ascending key order; items without a start date are
        /// left out.
        /// </summary>
        public List<KeyValuePair<string, decimal>> TrendChartValue { get; set; }
        /// <summary>
        /// Setting name and summed money, largest first.
        /// </summary>
        public List<KeyValuePair<string, decimal>> SourceChartValue { get; set; }


        public List<UnChargeOrderWay> listOrderWay { get; set; }
        /// <summary>
        /// Read only inside Refresh, both before and after the rows are built; changing it has no
        /// effect until the next Refresh.
        /// </summary>
        public  UnChargeOrderWay SelectedOrderWay { get; set; }

        #endregion
    }
}
