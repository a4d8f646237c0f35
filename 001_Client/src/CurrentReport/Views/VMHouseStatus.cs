/*
 * Builds a pivot of building occupancy counts. The rows are buildings, and there is one integer
 * column per occupancy status. Matching display columns are added to a WPF GridView. The
 * constructor gets flat records of (building, status, count) from the server. It creates one table
 * column and one bound grid column for each distinct status, then fills a row for each building.
 * ExportExcel copies that table into an all-text table with a Chinese building-name header.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Shapes;
using System.Windows.Controls;
using System.ServiceModel;
using System.Collections;
using Microsoft.Win32;
using Client.Utility;
using System.Windows.Documents;
using System.Windows.Data;
using System.IO;
using Model;

namespace Client.CurrentReport.Views
{
    /// <summary>
    /// 报表统计->入住状态统计表
    /// </summary>
    public class VMHouseStatus
    {
        /// <summary>
        /// Column 0 is always strBuildingName. The status columns follow in the order each status
        /// first appears in the server list.
        /// </summary>
        private DataTable _tblBind;
        public DataTable tblBind
        {
            get { return _tblBind; }
            set { _tblBind = value; }
        }

        /// <summary>
        /// The GridView that is passed in gets one new column for each status every time this
        /// constructor runs.
        /// </summary>
        public VMHouseStatus(GridView objGridView)
        {
            List<ViewBuildingStatus> listViewBuildingStatus = Gloabal.ApartmentServer.House_GetBuildingStatusList(Gloabal.intApartmentInfoID);
            tblBind = new DataTable();
            tblBind.Columns.Add("strBuildingName", typeof(string));
            IEnumerable<string> listBuildingStatus = listViewBuildingStatus.Select(c => c.strBuildingStatus).Distinct();
            foreach (var strBuildingStatus in listBuildingStatus)
            {
                // The status text is used directly as the column name. The binding path below
                // refers to this name.
                tblBind.Columns.Add(strBuildingStatus, typeof(int));

                //添加用于显示的列
                GridViewColumn objGridViewColumn = new GridViewColumn();
                // The header is the status padded with one space on each side.
                objGridViewColumn.Header = " " + strBuildingStatus + " ";
                DataTemplate objDataTemplate = new DataTemplate();
                FrameworkElementFactory objFrameworkElementFactory = new FrameworkElementFactory(typeof(TextBlock));
                Binding objBinding = new Binding();
                objFrameworkElementFactory.SetBinding(TextBlock.TextProperty, objBinding);
                // The cell binding has no source of its own, so it resolves the status column by
                // name against each row's data context.
                objBinding.Path = new PropertyPath(strBuildingStatus);
                objDataTemplate.VisualTree = objFrameworkElementFactory;
                objGridViewColumn.CellTemplate = objDataTemplate;
                objGridView.Columns.Add(objGridViewColumn);
            }

            foreach (ViewBuildingStatus objViewBuildingStatus in listViewBuildingStatus)
            {
                // Records are matched to rows by building name. The first record for a building
                // creates its row, and later records fill further status cells of that same row.
                if (tblBind.AsEnumerable().Where(c => c.Field<string>("strBuildingName") == objViewBuildingStatus.strBuildingName).Count() == 0)
                {
                    DataRow objDataRow = tblBind.NewRow();
                    objDataRow.SetField("strBuildingName", objViewBuildingStatus.strBuildingName);
                    // Status cells that no record sets stay DBNull. For example, records (A,
                    // status1, 10), (A, status2, 3) and (B, status1, 5) give the rows A = 10, 3
                    // and B = 5, empty.
                    objDataRow.SetField(objViewBuildingStatus.strBuildingStatus, objViewBuildingStatus.intCount);
                    tblBind.Rows.Add(objDataRow);
                }
                else
                {
                    DataRow objDataRow = tblBind.AsEnumerable().Where(c => c.Field<string>("strBuildingName") == objViewBuildingStatus.strBuildingName).Single();
                    // If the same building and status appear again, the later count overwrites the
                    // earlier one.
                    objDataRow.SetField(objViewBuildingStatus.strBuildingStatus, objViewBuildingStatus.intCount);
                }
            }
        }

        /// 导出excel
        /// <summary>
        /// 导出excel
        /// </summary>
        public void ExportExcel()
        {
            DataTable tbl = new DataTable("入住状态统计表");
            tbl.Columns.Add("楼宇名称");
            // Starts at 1 to skip strBuildingName, which is exported under the header 楼宇名称. The
            // rest keep the same order, so index intI refers to the same status in both tables.
            for (int intI = 1; intI < tblBind.Columns.Count; intI++)
            {
                tbl.Columns.Add(tblBind.Columns[intI].ColumnName);
            }

            foreach (DataRow row in tblBind.Rows)
            {
                DataRow objNewRow = tbl.NewRow();
                objNewRow["楼宇名称"] = row["strBuildingName"];
                for (int intI = 1; intI < tblBind.Columns.Count; intI++)
                {
                    string strColumnName = tbl.Columns[intI].ColumnName;
                    // Field<int?> turns DBNull into null. A building with no count for a status
                    // therefore gets an empty cell, not "0".
                    int? intCount = row.Field<int?>(strColumnName);
                    if (intCount != null)
                    {
                        objNewRow.SetField(strColumnName, intCount.Value + "");
                    }
                }
                tbl.Rows.Add(objNewRow);
            }

            ExcelUtility objExcelUtility = new ExcelUtility(null, null, true);
            objExcelUtility.SetDataTable(tbl);
        }
    }
}
