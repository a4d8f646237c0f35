/*
 * Builds a cash income table that splits each charge into pre-tax and tax parts. Refresh fetches
 * ViewMoneyByPeriod rows from Gloabal.ApartmentServer using the date and ID filter properties. It
 * turns each row that has a real charge setting into a tblBind row, using that setting's rate from
 * Gloabal.ListChargeSetting, and then appends a total row. blnIsAllMoney picks whether the total
 * or the current charge amount is split. ExportExcel reads tblBind as the last Refresh left it, so
 * changed filters need another Refresh before export.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Client.Utility;
using Model;

namespace Client.CurrentReport.Views
{
    /// <summary>
    /// 现金收入总统表
    /// </summary>
    public class VMMoneyByTax:ModelBase
    {
        #region 前提属性

        public DateTime dtmOperateStartDay { get; set; }

        public DateTime dtmOperateEndDay { get; set; }

        public DateTime dtmPeriodStartDay { get; set; }

        // 期间结束时间
        public DateTime dtmPeriodEndDay { get; set; }

        //所属楼栋编号
        public List<int> SelectedBuildingIDs { get; set; }

        // 选中的计费项目Id
        public List<int> SelectedSettingIDs { get; set; }

        // 选中的付款方式Id
        public List<int> SelectedPayIDs { get; set; }

        // 收费审批状态Id
        public List<int> SelectedAuditStatusIDs { get; set; }

        // 楼栋状态集合
        public List<int> SelectedBuldingStatusIDs { get; set; }
 
        #endregion

        // 数据列表
        public List<ViewMoneyByPeriod> listViewMoneyByPeriod { get; set; }

        // 表格数据源
        public DataTable tblBind { get; set; }

        /// <summary>
        /// 总表 是否全款
        /// </summary>
        public bool blnIsAllMoney { get; set; }

        /// <summary>
        /// Both the operate and period ranges default to the month bounds that EnumHelper returns
        /// for today, and blnIsAllMoney is set before the first Refresh because Refresh reads all
        /// of these.
        /// </summary>
        public VMMoneyByTax()
        {
            dtmOperateStartDay = dtmPeriodStartDay = EnumHelper.FirstDayOfMonth(DateTime.Now);
            dtmOperateEndDay = dtmPeriodEndDay = EnumHelper.LastDayOfMonth(DateTime.Now);
            SelectedSettingIDs = new List<int>();
            SelectedBuildingIDs = new List<int>();
            SelectedPayIDs = new List<int>();
            blnIsAllMoney = true;
            Refresh();
        }

        public void Refresh()
        {
            // listViewMoneyByPeriod and tblBind are both replaced on every call, so rows from an
            // earlier Refresh never carry over.
            listViewMoneyByPeriod = Gloabal.ApartmentServer.Report_GetViewMoneyByPeriod(Gloabal.intApartmentInfoID, dtmOperateStartDay, dtmOperateEndDay, dtmPeriodStartDay, dtmPeriodEndDay, SelectedSettingIDs, SelectedBuildingIDs, SelectedPayIDs, SelectedAuditStatusIDs, SelectedBuldingStatusIDs);

            tblBind = new DataTable();

            tblBind.Columns.Add("intChargeSettingID", typeof(int));
            tblBind.Columns.Add("strChargeName");
            tblBind.Columns.Add("decTaxRate", typeof(decimal));
            tblBind.Columns.Add("decTaxMoney", typeof(decimal));
            tblBind.Columns.Add("decWithoutTaxMoney", typeof(decimal));
            tblBind.Columns.Add("decWithTaxMoney", typeof(decimal));

           
            foreach (ViewMoneyByPeriod objViewMoneyByPeriod in listViewMoneyByPeriod)
            {
                // Rows with no charge setting, or with ID -1, are skipped because they have no tax
                // rate to look up.
                if (objViewMoneyByPeriod.intChargeSettingID == null || objViewMoneyByPeriod.intChargeSettingID == -1) continue;

                DataRow newRow = tblBind.NewRow();

                newRow.SetField<int>("intChargeSettingID", (int)objViewMoneyByPeriod.intChargeSettingID);

                newRow.SetField<string>("strChargeName", objViewMoneyByPeriod.strChargeName);

                decimal decMoney = objViewMoneyByPeriod.decTotalChargeMoney;//计费金额
                
                // When false, decCurrentChargeMoney is split instead of decTotalChargeMoney; the
                // rest of the row is computed the same way.
                if (!blnIsAllMoney)
                {
                    decMoney = objViewMoneyByPeriod.decCurrentChargeMoney;
                }

                // Single throws unless exactly one setting in Gloabal.ListChargeSetting has this
                // ID.
                decimal decTaxRate = Gloabal.ListChargeSetting.Single(c => c.intChargeSettingID == objViewMoneyByPeriod.intChargeSettingID).decTaxRate;

                newRow.SetField<decimal>("decTaxRate", decTaxRate);

                // The amount already includes tax, so the pre-tax part is amount / (1 + rate),
                // rounded to 2 places with Math.Round's default to-even rule. For example, 100 at
                // rate 0.06 gives 94.3396…, which rounds to 94.34.
                decimal decWithoutTaxMoney = Math.Round(decMoney / (1 + decTaxRate), 2);

                newRow.SetField<decimal>("decWithoutTaxMoney", decWithoutTaxMoney);

                // Tax is taken as the remainder rather than rounded on its own, so tax plus
                // pre-tax equals the amount: 100 − 94.34 = 5.66.
                decimal decTaxMoney = decMoney - decWithoutTaxMoney;
                newRow.SetField<decimal>("decTaxMoney", decTaxMoney);

                newRow.SetField<decimal>("decWithTaxMoney", decMoney);

                tblBind.Rows.Add(newRow);
            }

            //添加合计行
            DataRow ToalRow = tblBind.NewRow();

            // The sums run before the total row is added, so they cover only data rows, and an
            // empty table gives zeros. intChargeSettingID and decTaxRate stay DBNull on this row.
            ToalRow.SetField<string>("strChargeName", "合计");
            ToalRow.SetField<decimal>("decTaxMoney", tblBind.AsEnumerable().Sum(c => c.Field<decimal>("decTaxMoney")));
            ToalRow.SetField<decimal>("decWithoutTaxMoney", tblBind.AsEnumerable().Sum(c => c.Field<decimal>("decWithoutTaxMoney")));
            ToalRow.SetField<decimal>("decWithTaxMoney", tblBind.AsEnumerable().Sum(c => c.Field<decimal>("decWithTaxMoney")));

            tblBind.Rows.Add(ToalRow);

            // Only tblBind is announced as changed.
            OnPropertyChanged("tblBind");
        }

        public void ExportExcel()
        {
            DataTable tbl = new DataTable("现金收入统计（按价税分离统计）");

            tbl.Columns.Add("收费项目");
            tbl.Columns.Add("税率");
            tbl.Columns.Add("税额");
            tbl.Columns.Add("税前金额");
            tbl.Columns.Add("价税合计金额");

            foreach (DataRow objRow in tblBind.Rows)
            {
                DataRow objTblRow = tbl.NewRow();

                objTblRow["收费项目"] = objRow.Field<string>("strChargeName");

                // This skips the rate on the total row, where it is DBNull and Field<decimal>
                // would throw.
                if (objRow["decTaxRate"] != DBNull.Value)
                {
                    objTblRow["税率"] = objRow.Field<decimal>("decTaxRate").ToString("P");
                }

                // G29 drops trailing zeros, so 100.00 is written as 100 and 5.660 as 5.66.
                objTblRow["税额"] = objRow.Field<decimal>("decTaxMoney").ToString("G29");
                objTblRow["税前金额"] = objRow.Field<decimal>("decWithoutTaxMoney").ToString("G29");
                objTblRow["价税合计金额"] = objRow.Field<decimal>("decWithTaxMoney").ToString("G29");

                tbl.Rows.Add(objTblRow);
            }

            Client.Utility.ExcelUtility excelUtil = new ExcelUtility(null, null, true);
            excelUtil.SetDataTable(tbl, null);
        } 
    }
}
