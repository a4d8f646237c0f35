/*
 * Builds a cross-table of money per charge item and building for a date range. Refresh fetches
 * per-building, per-charge-setting rows from the apartment server and rebuilds tblBind: six fixed
 * columns, then one column per building name holding a MoneyByBulding_Content, plus a totals row.
 * It rebuilds the matching GridView columns to suit. SelectedMoneyType picks whether building
 * cells show the adjusted amount (type 1) or the raw charge money (type 2). ExportExcel reads
 * tblBind as the last Refresh left it, so Refresh must run first, which the constructor does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;

using System.Windows.Documents;
using System.Data;
using System.Windows;
using System.Windows.Data;
using System.Windows.Shapes;
using System.Windows.Controls;
using Model;
using Client.Utility;

namespace Client.CurrentReport.Views
{
    /// <summary>
    /// View model behind the by-building report; it owns tblBind and rewrites the trailing columns
    /// of the GridView it is given.
    /// </summary>
    public class VMMoneyByBuilding : ModelBase
    {
        #region 私有变量
        /// <summary>
        /// GridView whose columns from index 5 onward are discarded and rebuilt on every Refresh.
        /// </summary>
        GridView _GridView;
        /// <summary>
        /// Click handler attached to each building cell's Hyperlink; that Hyperlink's Tag is bound
        /// to the cell's MoneyByBulding_Content.
        /// </summary>
        RoutedEventHandler eventViewContent;
        /// <summary>
        /// Cloned global charge settings plus a sentinel with ID -1. Refresh looks rows up here
        /// with Single, so each returned intChargeSettingID must match exactly one entry or it
        /// throws.
        /// </summary>
        List<EntityChargeSetting> listSetting;


		
        #endregion

        #region 构造函数

        /// <summary>
        /// Fields are filled before the final Refresh call, because Refresh reads
        /// SelectedMoneyType, the filter lists, _GridView and listSetting. SelectedPayIDs is not
        /// set here, so the first Refresh passes null for it unless it has a default elsewhere.
        /// </summary>
        public VMMoneyByBuilding(GridView objGridView, RoutedEventHandler eventViewContent): base(null, null)
        {
            listMoneyType = new List<MoneyType>();
            MoneyType objMoneyType = new MoneyType();
            objMoneyType.intMoneyType = 1;
            objMoneyType.strMoneyName = "应收金额";
            listMoneyType.Add(objMoneyType);

            objMoneyType = new MoneyType();
            objMoneyType.intMoneyType = 2;
            objMoneyType.strMoneyName = "实收金额";
            listMoneyType.Add(objMoneyType);

            // Defaults to type 1, the adjusted amount in Refresh.
            SelectedMoneyType = listMoneyType[0];

            SelectedBuildingIDs = new List<int>();
            SelectedSettingIDs = new List<int>();
            tblBind = new DataTable();

            _GridView = objGridView;
            this.eventViewContent = eventViewContent;

            // Default range is the last seven days up to now.
            dtmStartDay = DateTime.Now.AddDays(-7);
            dtmEndDay = DateTime.Now;

            listSetting = new List<EntityChargeSetting>();
            foreach (EntityChargeSetting objChargeSetting in Gloabal.ListChargeSetting)
            {
                listSetting.Add(objChargeSetting.Clone());
            }
            // The -1 sentinel lets server rows with charge setting ID -1 pass the Single lookup in
            // Refresh.
            EntityChargeSetting objSetting = new EntityChargeSetting();
            objSetting.intChargeSettingID = -1;
            objSetting.strChargeName = "不指定";
            listSetting.Add(objSetting);

            Refresh();
        }

        #endregion

        #region 公共函数

        public void Refresh()
        {				
            List<ViewMoneyByBuilding> listMoneyByBuilding = Gloabal.ApartmentServer.Report_GetViewMoneyByBuilding(Gloabal.intApartmentInfoID,
                dtmStartDay, dtmEndDay, SelectedSettingIDs, SelectedBuildingIDs, SelectedPayIDs);
            // A fresh table replaces the previous one. Columns 0–5 are fixed, so building columns
            // always start at index 6, which the totals loop and ExportExcel rely on.
            tblBind = new DataTable();
            tblBind.Columns.Add("intChargeSettingID", typeof(int));
            tblBind.Columns.Add("strChargeName", typeof(string));
            tblBind.Columns.Add("decChargeMoney", typeof(decimal));
            tblBind.Columns.Add("decExemptMoney", typeof(decimal));
            tblBind.Columns.Add("decUseAccount", typeof(decimal));
            tblBind.Columns.Add("decLateFee", typeof(decimal));


            
            // Removes from the end down to index 5, so only the first five GridView columns
            // survive and the previous buildings' columns are dropped.
            for (int i = _GridView.Columns.Count - 1; i >= 5; i--)
            {
                _GridView.Columns.RemoveAt(i);
            }

            // Distinct IDs in order of first appearance, so the column order follows the server's
            // row order.
            IEnumerable<int> intBuildingIDs = listMoneyByBuilding.Select(c => c.intBuildingID).Distinct();
            foreach (int intBuildingID in intBuildingIDs)
            {
                ViewMoneyByBuilding objViewMoneyByBuilding = listMoneyByBuilding.First(c => c.intBuildingID == intBuildingID);
                DataColumn objDataColumn = new DataColumn();
                objDataColumn.ColumnName = objViewMoneyByBuilding.strBuildingName;
                objDataColumn.DataType = typeof(MoneyByBulding_Content);
                // Caption keeps the building ID as text; the totals row parses it back with
                // int.Parse.
                objDataColumn.Caption = intBuildingID.ToString();

                // Columns are keyed by building name. A second building ID with the same name gets
                // no new column, and its amounts merge into the existing one, because later cells
                // are looked up by name.
                if (tblBind.Columns.Contains(objViewMoneyByBuilding.strBuildingName))
                {
                    continue;
                }
                tblBind.Columns.Add(objDataColumn);

                #region 生成具体列
                GridViewColumn objGridViewColumn = new GridViewColumn();
                objGridViewColumn.Header = " " + objViewMoneyByBuilding.strBuildingName + " ";
                DataTemplate objDataTemplate = new DataTemplate();

                FrameworkElementFactory objFEFTextBlock = new FrameworkElementFactory(typeof(TextBlock));
                FrameworkElementFactory objFEFHyperLink = new FrameworkElementFactory(typeof(Hyperlink));
                // Empty-path binding whose Path is set just below, so the Hyperlink's Tag receives
                // this building's MoneyByBulding_Content for the row, for eventViewContent to
                // read.
                Binding objFEFHyperLinkBinding = new Binding();
                objFEFHyperLink.SetBinding(Hyperlink.TagProperty, objFEFHyperLinkBinding);
                objFEFHyperLinkBinding.Path = new PropertyPath(objViewMoneyByBuilding.strBuildingName);
                objFEFTextBlock.AppendChild(objFEFHyperLink);

                objFEFHyperLink.AddHandler(Hyperlink.ClickEvent, eventViewContent);

                FrameworkElementFactory objTextBox = new FrameworkElementFactory(typeof(TextBlock));
                Binding binding = new Binding();
                objTextBox.SetBinding(TextBlock.TextProperty, binding);
                // Displays the content object's decChargeMoney. G29 drops trailing zeros, so 12.50
                // shows as "12.5".
                binding.Path = new PropertyPath(objViewMoneyByBuilding.strBuildingName + ".decChargeMoney");
                binding.StringFormat = "G29";

                objFEFHyperLink.AppendChild(objTextBox);
                objDataTemplate.VisualTree = objFEFTextBlock;
                objGridViewColumn.CellTemplate = objDataTemplate;

                _GridView.Columns.Add(objGridViewColumn);
                #endregion                
            }

            // Each server row either creates the DataRow for its charge setting or merges its
            // amount into that row's building cell.
            foreach (ViewMoneyByBuilding objViewMoneyByBuilding in listMoneyByBuilding)
            {
                EntityChargeSetting objSetting = listSetting.Single(c => c.intChargeSettingID == objViewMoneyByBuilding.intChargeSettingID);
                // The first row seen for a setting creates the DataRow. Its four fixed columns are
                // summed at once over every server row with that setting, across all buildings.
                if (tblBind.AsEnumerable().Count(c => c.Field<int>("intChargeSettingID") == objViewMoneyByBuilding.intChargeSettingID) == 0)
                {
                    DataRow dr = tblBind.NewRow();
                    dr.SetField("intChargeSettingID", objViewMoneyByBuilding.intChargeSettingID);
                    dr.SetField("strChargeName", objViewMoneyByBuilding.strChargeName);
                    dr.SetField("decChargeMoney", listMoneyByBuilding.Where(c => c.intChargeSettingID == objViewMoneyByBuilding.intChargeSettingID).Sum(c => c.decChargeMoney));
                    dr.SetField("decExemptMoney", listMoneyByBuilding.Where(c => c.intChargeSettingID == objViewMoneyByBuilding.intChargeSettingID).Sum(c => c.decExemptMoney));
                    dr.SetField("decUseAccount", listMoneyByBuilding.Where(c => c.intChargeSettingID == objViewMoneyByBuilding.intChargeSettingID).Sum(c => c.decUseAccount));
                    dr.SetField("decLateFee", listMoneyByBuilding.Where(c => c.intChargeSettingID == objViewMoneyByBuilding.intChargeSettingID).Sum(c => c.decLateFee));

                    MoneyByBulding_Content objMoneyByBuildingContent = new MoneyByBulding_Content();
                    objMoneyByBuildingContent.intChargeSettingID = objViewMoneyByBuilding.intChargeSettingID;
                    objMoneyByBuildingContent.intBuildingID = objViewMoneyByBuilding.intBuildingID;
                    if (SelectedMoneyType.intMoneyType == 1)
                    {
                        // Type 1 example: charge 100, late fee 10, exempt 5, use account 20 gives
                        // 100 − 10 + 5 + 20 = 115.
                        objMoneyByBuildingContent.decChargeMoney = objViewMoneyByBuilding.decChargeMoney - objViewMoneyByBuilding.decLateFee
                            + objViewMoneyByBuilding.decExemptMoney + objViewMoneyByBuilding.decUseAccount;
                    }
                    else
                    {
                        objMoneyByBuildingContent.decChargeMoney = objViewMoneyByBuilding.decChargeMoney;
                    }
                    
                    dr.SetField(objViewMoneyByBuilding.strBuildingName, objMoneyByBuildingContent);
                    tblBind.Rows.Add(dr);
                }
                else
                {
                    // Later rows for the same setting reuse its DataRow. Field returns null for a
                    // building cell not yet filled in this row.
                    DataRow dr = tblBind.AsEnumerable().Single(c => c.Field<int>("intChargeSettingID") == objViewMoneyByBuilding.intChargeSettingID);
                    MoneyByBulding_Content objMoneyByBuildingContent = 
                        dr.Field<MoneyByBulding_Content>(objViewMoneyByBuilding.strBuildingName);

                    decimal decChargeMoney = new decimal();
                     if (SelectedMoneyType.intMoneyType == 1)
                    {
                        decChargeMoney = objViewMoneyByBuilding.decChargeMoney - objViewMoneyByBuilding.decLateFee
                            + objViewMoneyByBuilding.decExemptMoney + objViewMoneyByBuilding.decUseAccount;
                    }
                    else
                    {
                        decChargeMoney = objViewMoneyByBuilding.decChargeMoney;
                    }
                    if (objMoneyByBuildingContent == null)
                    {
                        objMoneyByBuildingContent = new MoneyByBulding_Content();
                        objMoneyByBuildingContent.intChargeSettingID = objViewMoneyByBuilding.intChargeSettingID;
                        objMoneyByBuildingContent.intBuildingID = objViewMoneyByBuilding.intBuildingID;
                        objMoneyByBuildingContent.decChargeMoney = decChargeMoney;
                    }
                    else
                    {
                        // Reached when the same building name repeats for this setting, for
                        // example two same-named buildings, so amounts add up.
                        objMoneyByBuildingContent.decChargeMoney += decChargeMoney;
                    }


                    
                    dr.SetField(objViewMoneyByBuilding.strBuildingName, objMoneyByBuildingContent);                    
                }
            }
            //末行合计
            DataRow drSum = tblBind.NewRow();
            drSum.SetField("strChargeName", "合计");
            drSum.SetField("decChargeMoney", listMoneyByBuilding.Sum(c => c.decChargeMoney));
            drSum.SetField("decExemptMoney", listMoneyByBuilding.Sum(c => c.decExemptMoney));
            drSum.SetField("decUseAccount", listMoneyByBuilding.Sum(c => c.decUseAccount));
            drSum.SetField("decLateFee", listMoneyByBuilding.Sum(c => c.decLateFee));
            // Only building columns, from index 6, get a per-building total.
            for (int i = 6; i < tblBind.Columns.Count; i++)
            {
                string strColumnName = tblBind.Columns[i].ColumnName;
                decimal decSumMoney = new decimal();
                if (SelectedMoneyType.intMoneyType == 1)
                {
                    // Filters by name, matching how cells were merged, so same-named buildings
                    // total together.
                    decSumMoney = listMoneyByBuilding.Where(c => c.strBuildingName == strColumnName).Sum(c => c.decChargeMoney - c.decLateFee
                        + c.decExemptMoney + c.decUseAccount);
                }
                else
                {
                    decSumMoney = listMoneyByBuilding.Where(c => c.strBuildingName == strColumnName).Sum(c => c.decChargeMoney);
                }
                MoneyByBulding_Content objMoneyByBuildingContent = new MoneyByBulding_Content();
                // Caption parsed back to the building ID; intChargeSettingID stays null in totals
                // cells.
                objMoneyByBuildingContent.intBuildingID = int.Parse(tblBind.Columns[i].Caption);
                objMoneyByBuildingContent.decChargeMoney = decSumMoney;
                drSum.SetField(strColumnName, objMoneyByBuildingContent);
            }
            tblBind.Rows.Add(drSum);
            // tblBind is a new instance each time, so the notification is needed for bindings to
            // pick up the new table.
            OnPropertyChanged("tblBind");
            
        }


        public void ExportExcel()
        {
            // Export table with five text columns: charge item, then the four fixed amounts, with
            // no ID column.
            DataTable tblExport = new DataTable("现金收入统计（按楼宇）");
            tblExport.Columns.Add("收费项目");
            tblExport.Columns.Add("收费金额");
            tblExport.Columns.Add("冲销金额");
            tblExport.Columns.Add("优惠金额");
            tblExport.Columns.Add("违约金额");

            // Building columns are copied by name, from index 6 of tblBind.
            for (int i = 6; i < tblBind.Columns.Count; i++)
            {
                tblExport.Columns.Add(tblBind.Columns[i].ColumnName);
            }


            foreach (DataRow dr in tblBind.Rows)
            {
                DataRow drExport = tblExport.NewRow();
                drExport["收费项目"] = dr.Field<string>("strChargeName");
                // Amounts are written as G29 strings. Every row, including the totals row, has
                // these four columns set.
                drExport["收费金额"] = dr.Field<decimal>("decChargeMoney").ToString("G29");
                drExport["冲销金额"] = dr.Field<decimal>("decUseAccount").ToString("G29");
                drExport["优惠金额"] = dr.Field<decimal>("decExemptMoney").ToString("G29");
                drExport["违约金额"] = dr.Field<decimal>("decLateFee").ToString("G29");

                // Starts at 5 because the export has five fixed columns against six in tblBind.
                for (int i = 5; i < tblExport.Columns.Count; i++)
                {
                    string strColunmName = tblExport.Columns[i].ColumnName;
                    MoneyByBulding_Content objMoneyContent = dr.Field<MoneyByBulding_Content>(strColunmName);
                    // Null when this charge item has no amount for that building, so the export
                    // cell stays empty.
                    if(objMoneyContent != null)
                    {
                        drExport[strColunmName] = objMoneyContent.decChargeMoney.ToString("G29");
                    }
                }
                tblExport.Rows.Add(drExport);
            }
            ExcelUtility objExcelHelper = new ExcelUtility(null, null, true);
            // The finished table is handed to ExcelUtility for output.
            objExcelHelper.SetDataTable(tblExport, null);
        }

        
        #endregion

        #region 公共变量
       

        

        /// <summary>
        /// Filters read only by Refresh; changing them has no effect until Refresh is called again.
        /// </summary>
        public DateTime dtmStartDay { get; set; }
        public DateTime dtmEndDay { get; set; }
        public List<int> SelectedBuildingIDs { get; set; }
        public List<int> SelectedSettingIDs { get; set; }
        public List<int> SelectedPayIDs { get; set; }
        /// <summary>
        /// Replaced wholesale on each Refresh, not updated in place.
        /// </summary>
        public DataTable tblBind { get; set; }

        public List<MoneyType> listMoneyType { get; set; }
        /// <summary>
        /// Read by Refresh to pick the amount formula; switching it needs another Refresh to show.
        /// </summary>
        public MoneyType SelectedMoneyType { get; set; }

		#endregion
	}

	/// <summary>
	/// Value stored in each building cell of tblBind and bound by the cell template: Tag gets the
	/// object, and the text shows decChargeMoney.
	/// </summary>
	public class MoneyByBulding_Content
    {
        /// <summary>
        /// Nullable because totals-row cells carry only a building ID.
        /// </summary>
        public int? intChargeSettingID;
        public int intBuildingID;
        public decimal decChargeMoney { get; set; }
    }
}
