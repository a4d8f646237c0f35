/*
 * Builds a pivot table of client account balances for the current apartment: one row per client, a
 * total column, one decimal column per distinct charge name, and a final totals row. The
 * constructor fetches the records, adds a matching column to the passed GridView for each charge,
 * and fills tblBind. ExportExcel reads tblBind by the same column layout, so it works on what the
 * constructor built.
 */
using Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Data;
using Client.Utility;
using Service;
using DAL;

namespace Client.CurrentReport.Views
{
    public class VMClientAccountList
    {
        /// <summary>
        /// Columns 0 to 3 are fixed (client ID, house code, name, total); every column from index 4
        /// on is a charge.
        /// </summary>
        private DataTable _tblBind;
        public DataTable tblBind
        {
            get { return _tblBind; }
            set { _tblBind = value; }
        }
        public VMClientAccountList(GridView objGridView)
        {
            List<ViewClientAccount> objViewClientAccountList = Gloabal.ApartmentServer.Report_GetViewClientAccountList(Gloabal.intApartmentInfoID);

            #region 构造DataTable
            #region 表结构

            tblBind = new DataTable();
            tblBind.Columns.Add("intClientID", typeof(int));
            tblBind.Columns.Add("strHouseCode", typeof(string));
            tblBind.Columns.Add("strClientName", typeof(string));

            tblBind.Columns.Add("decAccount", typeof(decimal));

            // The distinct charge names become table columns and grid columns in the same order.
            var ChargeList = (from c in objViewClientAccountList
                              select c.strChargeName).Distinct();

            foreach (string objChargeName in ChargeList)
            {
                tblBind.Columns.Add(objChargeName, typeof(decimal));

                #region 构造GridView列
                GridViewColumn Column1 = new GridViewColumn();
                Column1.Header = " " + objChargeName + " ";
                DataTemplate Template1 = new DataTemplate();
                FrameworkElementFactory Text1 = new FrameworkElementFactory(typeof(TextBlock));
                Binding Binding1 = new Binding();
                Text1.SetBinding(TextBlock.TextProperty, Binding1);
                // The cell binds to the table column named after the charge; G29 prints the
                // decimal without trailing zeros, e.g. 12.50 as 12.5.
                Binding1.Path = new PropertyPath(objChargeName);
                Binding1.StringFormat = "G29";
                Template1.VisualTree = Text1;
                Column1.CellTemplate = Template1;
                objGridView.Columns.Add(Column1);
                #endregion

            }
            #endregion

            #region 填充数据
            foreach (ViewClientAccount objViewClientAccount in objViewClientAccountList)
            {
                // The first record of a client creates its row; later records of the same client
                // only fill their own charge cell.
                if (tblBind.AsEnumerable().Where(c => c.Field<int>("intClientID") == objViewClientAccount.intClientID).Count() == 0)
                {
                    DataRow newRow = tblBind.NewRow();
                    newRow.SetField("intClientID", objViewClientAccount.intClientID);
                    newRow.SetField("strHouseCode", objViewClientAccount.strHouseCode);
                    newRow.SetField("strClientName", objViewClientAccount.strClientName);
                    // The total is summed over all of the client's records when the row is
                    // created, e.g. Water 10 and Power 5 give 15; charge cells for charges the
                    // client lacks stay DBNull.
                    newRow.SetField("decAccount", objViewClientAccountList.Where(c => c.intClientID == objViewClientAccount.intClientID)
                                                                          .Sum(c => c.decAccount));
                    newRow.SetField(objViewClientAccount.strChargeName, objViewClientAccount.decAccount);

                    tblBind.Rows.Add(newRow);
                }
                else
                {
                    DataRow modRow = tblBind.AsEnumerable().Single(c => c.Field<int>("intClientID") == objViewClientAccount.intClientID);
                    modRow.SetField(objViewClientAccount.strChargeName, objViewClientAccount.decAccount);
                }
            }
            // The totals row has no client ID or name; it carries its label in the house code
            // column, the sum of all records as the total, and, per charge column, the sum of the
            // records with that charge name.
            DataRow ItogRow = tblBind.NewRow();
            ItogRow.SetField("strHouseCode", "合计");
            ItogRow.SetField("decAccount", objViewClientAccountList.Sum(c => c.decAccount));

            // Index 4 skips the four fixed columns.
            for (int i = 4; i <= tblBind.Columns.Count - 1; i++)
            {
                string strColumnName = tblBind.Columns[i].ColumnName;
                ItogRow.SetField(strColumnName, objViewClientAccountList.Where(c => c.strChargeName == strColumnName).Sum(c => c.decAccount));
            }
            tblBind.Rows.Add(ItogRow);
            #endregion

            #endregion
        }

        public void ExportExcel()
        {
            DataTable dtbExport = new DataTable("客户帐户明细列表");
            dtbExport.Columns.Add("客户编号");
            dtbExport.Columns.Add("客户姓名");
            dtbExport.Columns.Add("总帐户金额");
            // First charge column in tblBind; the export drops the client ID column, so the same
            // charges start at index 3 in dtbExport.
            int intTableBind = 4;

            for (int i = intTableBind; i < tblBind.Columns.Count; i++)
            {
                dtbExport.Columns.Add(tblBind.Columns[i].ColumnName);
            }

            DataRow drw;
            foreach (DataRow objtblBind in tblBind.Rows)
            {

                drw = dtbExport.NewRow();
                // The leading apostrophe makes Excel keep the house code as text, so a code like
                // 0101 keeps its leading zero.
                drw["客户编号"] = "'" + objtblBind.Field<string>("strHouseCode");
                drw["客户姓名"] = objtblBind.Field<string>("strClientName");
                drw["总帐户金额"] = objtblBind.Field<decimal>("decAccount").ToString("G29");

                for (int i = 3; i < dtbExport.Columns.Count; i++)
                {
                    string strColumnName = dtbExport.Columns[i].ColumnName;
                    // A charge cell left DBNull (a client without that charge) stays empty in the
                    // export.
                    if (objtblBind[strColumnName] != System.DBNull.Value)
                    {
                        drw[strColumnName] = objtblBind.Field<decimal>(strColumnName).ToString("G29");
                    }
                }
                dtbExport.Rows.Add(drw);
            }
            ExcelUtility u = new ExcelUtility(null, null, true);
            u.SetDataTable(dtbExport, null);
        }
    }
}
