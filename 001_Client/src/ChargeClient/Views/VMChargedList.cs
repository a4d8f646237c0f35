/*
 * Builds the data behind a WPF list of charge batches that have already been charged, for one
 * client ID or one outer-unit name. The constructor stores the target GridView and the two filters
 * and calls Refresh at once. Refresh queries the charge history, raises change notices for the
 * totals, and rebuilds tblBind from scratch. It then rebuilds the grid's dynamic columns so that
 * each distinct charge name gets one column. Each history record is folded into one row per
 * intChargeBatchID, and a final sum row is appended.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;
using System.Windows;
using System.Windows.Controls;
using System.Data;

namespace Client.ChargeClient.Views
{
    class VMChargedList : ModelBase
    {
        /// <summary>
        /// The view whose columns after the fixed leading ones are dropped and rebuilt on every
        /// Refresh.
        /// </summary>
        GridView objGridView;
        int? intClientID;
        string strOuterClientName;

        /// <summary>
        /// The filters are set only here in the shown code, so whether Refresh queries at all is
        /// fixed for the life of the object.
        /// </summary>
        public VMChargedList(GridView objGridView, int? intClientID, string strOuterClientName)
            : base(null, null)
        {
            this.objGridView = objGridView;
            this.intClientID = intClientID;
            this.strOuterClientName = strOuterClientName;

            this.Refresh();
        }

        public void Refresh()
        {
            // 如果Controller中发起了搜索(intClientID属性不为空)，检索数据并负责进行表格绑定
            if (intClientID == null && string.IsNullOrEmpty(strOuterClientName))
            {
                // When both filters are empty, nothing is queried. tblBind then stays null, the
                // totals stay zero, and the grid's columns are left untouched.
                return;
            }

            // 按客户或外单位名称检索已收费记录
            List<ViewChargedHistory> listResults = Gloabal.ApartmentServer.Report_GetChargedHistory(Gloabal.intApartmentInfoID, null, null, null, null, null, null, null, null,
                intClientID, null, strOuterClientName, null, ViewChargedHistory.OrderyWay.OperateDate, null, null, null, null, null, null);

            // 统计
            this.decTotalChargeMoney = listResults.Sum(c => c.decChargeMoney);
            // Auto-properties raise no notice themselves, so the four totals are announced by hand
            // once all of them are set.
            this.decTotalExemptMoney = listResults.Sum(c => c.decExemptMoney);
            this.decTotalUseAccount = listResults.Sum(c => c.decUseAccount);
            this.decTotalLateFee = listResults.Sum(c => c.decLateFee);

            OnPropertyChanged("decTotalChargeMoney");
            OnPropertyChanged("decTotalExemptMoney");
            OnPropertyChanged("decTotalUseAccount");
            OnPropertyChanged("decTotalLateFee");

            // 获取所有的可能的费用类别的名称，并添加到绑定表和绑定列中
            tblBind = new DataTable();
            // These fixed columns are created before any charge-name column. A charge name equal
            // to one of these names would make Columns.Add throw a DuplicateNameException.
            tblBind.Columns.Add("intClientID", typeof(int));
            tblBind.Columns.Add("intChargeBatchID", typeof(int));
            tblBind.Columns.Add("strHouseCode", typeof(string));
            tblBind.Columns.Add("strClientName", typeof(string));
            tblBind.Columns.Add("decChargeMoney", typeof(decimal));
            tblBind.Columns.Add("decExemptMoney", typeof(decimal));
            tblBind.Columns.Add("decUseAccount", typeof(decimal));
            tblBind.Columns.Add("decLateFee", typeof(decimal));
            tblBind.Columns.Add("strOperateMan", typeof(string));
            tblBind.Columns.Add("dtmOperateDate", typeof(DateTime));
            tblBind.Columns.Add("strPrintSn", typeof(string));
            tblBind.Columns.Add("strBatchMemo", typeof(string));
            tblBind.Columns.Add("intAuditStatus", typeof(int));
            tblBind.Columns.Add("blnHaveForgift", typeof(bool));

            // 移除GridView绑定列中除去基本列以外的其它列
            int iBaseCount = 9;
            // Walks down from the last index and removes every column whose index is above 9. The
            // ten columns at indices 0 through 9 are kept. Walking backwards keeps the remaining
            // indices valid while removing.
            for (int i = objGridView.Columns.Count - 1; i > iBaseCount; i--)
            {
                objGridView.Columns.RemoveAt(i);
            }

            // 为DataTable和GridView添加所有能绑定的自定义费用项列
            IEnumerable<string> iterSettingNameDisp = listResults.Select(c => c.strChargeName).Distinct();
            foreach (var strSettingName in iterSettingNameDisp)
            {
                // Each charge name becomes its own column holding a MoneyWithStatus object rather
                // than a plain number. This lets one cell carry both an amount and a color.
                tblBind.Columns.Add(strSettingName, typeof(MoneyWithStatus));

                GridViewColumn objGridColumn = new GridViewColumn();
                // The header pads the name with a space on each side.
                objGridColumn.Header = " " + strSettingName + " ";

                DataTemplate objCellTemplate = new DataTemplate();
                FrameworkElementFactory objElementFactory = new FrameworkElementFactory(typeof(TextBlock));
                System.Windows.Data.Binding objCell2BindDecMoney = new System.Windows.Data.Binding();
                objElementFactory.SetBinding(TextBlock.TextProperty, objCell2BindDecMoney);
                // The path reaches into the cell object by column name. For a charge name such as
                // Water, the text binds to Water.decMoney.
                objCell2BindDecMoney.Path = new PropertyPath(strSettingName + ".decMoney");
                // G29 prints a decimal without trailing zeros, so 12.50 shows as 12.5.
                objCell2BindDecMoney.StringFormat = "G29";

                System.Windows.Data.Binding objCell2BindColor = new System.Windows.Data.Binding();
                objElementFactory.SetBinding(TextBlock.ForegroundProperty, objCell2BindColor);
                // Foreground is bound to a color-name string such as "Red", which WPF converts
                // into a brush.
                objCell2BindColor.Path = new PropertyPath(strSettingName + ".strColor");

                objCellTemplate.VisualTree = objElementFactory;
                objGridColumn.CellTemplate = objCellTemplate;

                objGridView.Columns.Add(objGridColumn);
            }

            // 押金类费用项的名称
            List<string> listForgiftName = Gloabal.ListChargeSetting.Where(c => c.intChargeType == 3).Select(c => c.strChargeName).ToList();

            // 将Linq结果集分类并填充到表格中去
            foreach (var objViewChargedHistory in listResults.OrderByDescending(c => c.dtmOperateDate))
            {
                // 检查行是否已存在并生成新行与字段绑定
                if (tblBind.AsEnumerable().Count(c => c.Field<int>("intChargeBatchID") == objViewChargedHistory.intChargeBatchID) == 0)
                {
                    // 如果行不存在，新加一行
                    DataRow objDataRow = tblBind.NewRow();

                    // 绑定字段
                    DataColumn objDataColumn = new DataColumn();
                    // A record with no client ID is stored as -1, because the column is a
                    // non-nullable int in this table.
                    if (objViewChargedHistory.intClientID == null)
                    {
                        objDataRow.SetField<int>("intClientID", -1);
                    }
                    else
                    {
                        objDataRow.SetField<int>("intClientID", (int)objViewChargedHistory.intClientID);
                    }
                    // intChargeBatchID is the key for merging: every later record with the same
                    // batch ID adds into this row. The sum row is appended only after this loop,
                    // so the loop's Field<int> lookups never meet its empty batch ID.
                    objDataRow.SetField<int>("intChargeBatchID", objViewChargedHistory.intChargeBatchID);
                    if (string.IsNullOrEmpty(objViewChargedHistory.strHouseCode))
                    {
                        // Records without a house code get the fixed label "外单位" instead of an
                        // empty cell.
                        objDataRow.SetField<string>("strHouseCode", "外单位");
                    }
                    else
                    {
                        objDataRow.SetField<string>("strHouseCode", objViewChargedHistory.strHouseCode);
                    }
                    // The outer-unit name wins over the client name whenever it is not null.
                    objDataRow.SetField<string>("strClientName", objViewChargedHistory.strOuterClientName ?? objViewChargedHistory.strClientName);
                    objDataRow.SetField<decimal>("decChargeMoney", objViewChargedHistory.decChargeMoney);
                    objDataRow.SetField<decimal>("decExemptMoney", objViewChargedHistory.decExemptMoney);
                    objDataRow.SetField<decimal>("decUseAccount", objViewChargedHistory.decUseAccount);
                    objDataRow.SetField<decimal>("decLateFee", objViewChargedHistory.decLateFee);
                    objDataRow.SetField<string>("strOperateMan", objViewChargedHistory.strOperateMan);
                    objDataRow.SetField<DateTime>("dtmOperateDate", objViewChargedHistory.dtmOperateDate);
                    objDataRow.SetField<string>("strPrintSn", objViewChargedHistory.strPrintSn);
                    objDataRow.SetField<string>("strBatchMemo", objViewChargedHistory.strBatchMemo);
                    objDataRow.SetField<int>("intAuditStatus", objViewChargedHistory.intAuditStatus);
                    // The flag is worked out from every record in the batch, not just the current
                    // one. A deposit item anywhere in the batch marks the whole row.
                    if (listResults.Where(c => c.intChargeBatchID == objViewChargedHistory.intChargeBatchID && listForgiftName.Contains(c.strChargeName))
                        .FirstOrDefault() != null)
                    {
                        // 如果当前批次中有押金项，则批注到行上来
                        objDataRow.SetField<bool>("blnHaveForgift", true);
                    }
                    else
                    {
                        objDataRow.SetField<bool>("blnHaveForgift", false);
                    }

                    MoneyWithStatus objMoney = new MoneyWithStatus();
                    // A record with status 被冲红 starts its cell red; any other status starts it
                    // black.
                    if (objViewChargedHistory.intChargeStatus == (int)ViewChargedHistory.ChargeStatus.被冲红)
                    {
                        objMoney.strColor = MoneyWithStatus.strByReturnedColor;
                    }
                    else
                    {
                        objMoney.strColor = MoneyWithStatus.strChargedColor;
                    }
                    objMoney.decMoney = objViewChargedHistory.decChargeMoney;
                    objDataRow.SetField<MoneyWithStatus>(objViewChargedHistory.strChargeName, objMoney);

                    // 将行加入
                    tblBind.Rows.Add(objDataRow);
                }
                else
                {
                    // 如果行存在，加入数据并构造MoneyWithStatus
                    DataRow objDataRow = tblBind.AsEnumerable().Single(c => c.Field<int>("intChargeBatchID") == objViewChargedHistory.intChargeBatchID);

                    // Running totals for the batch: each further record adds its four amounts onto
                    // the row.
                    objDataRow.SetField<decimal>("decChargeMoney", objDataRow.Field<decimal>("decChargeMoney") + objViewChargedHistory.decChargeMoney);
                    objDataRow.SetField<decimal>("decExemptMoney", objDataRow.Field<decimal>("decExemptMoney") + objViewChargedHistory.decExemptMoney);
                    objDataRow.SetField<decimal>("decUseAccount", objDataRow.Field<decimal>("decUseAccount") + objViewChargedHistory.decUseAccount);
                    objDataRow.SetField<decimal>("decLateFee", objDataRow.Field<decimal>("decLateFee") + objViewChargedHistory.decLateFee);

                    // Field returns null when this batch has no value yet for this charge name, so
                    // the first record for the name creates the cell.
                    MoneyWithStatus objMoney = objDataRow.Field<MoneyWithStatus>(objViewChargedHistory.strChargeName);
                    if (objMoney == null)
                    {
                        objMoney = new MoneyWithStatus();
                        objMoney.decMoney = objViewChargedHistory.decChargeMoney;
                        if (objViewChargedHistory.intChargeStatus == (int)ViewChargedHistory.ChargeStatus.被冲红)
                        {
                            objMoney.strColor = MoneyWithStatus.strByReturnedColor;
                        }
                        else
                        {
                            objMoney.strColor = MoneyWithStatus.strChargedColor;
                        }
                        // 如果数据尚未添加过，则初始化最初款项
                    }
                    else
                    {
                        // Colors merge like this. Black stays black only if the new record is not
                        // 被冲红. Red stays red only if the new record is 被冲红. Any other mix gives
                        // DarkViolet. For example, a black 100 followed by a 被冲红 record of -50
                        // becomes DarkViolet with amount 50. A DarkViolet cell matches neither of
                        // the first two tests, so it stays DarkViolet.
                        if (objMoney.strColor == MoneyWithStatus.strChargedColor
                            && objViewChargedHistory.intChargeStatus != (int)ViewChargedHistory.ChargeStatus.被冲红)
                        {
                            objMoney.strColor = MoneyWithStatus.strChargedColor;
                        }
                        else if (objMoney.strColor == MoneyWithStatus.strByReturnedColor
                            && objViewChargedHistory.intChargeStatus == (int)ViewChargedHistory.ChargeStatus.被冲红)
                        {
                            objMoney.strColor = MoneyWithStatus.strByReturnedColor;
                        }
                        else
                        {
                            objMoney.strColor = MoneyWithStatus.strPartialReturnedColor;
                        }

                        objMoney.decMoney += objViewChargedHistory.decChargeMoney;
                        // 数据已存在，追加操作
                    }
                    // 将款项项加入
                    objDataRow.SetField<MoneyWithStatus>(objViewChargedHistory.strChargeName, objMoney);
                }
            }

            // Counted before the sum row is added, so the count covers only the batch rows.
            intTotalCount = tblBind.Rows.Count;
            OnPropertyChanged("intTotalCount");

            // 按照所有列名 SUM
            DataRow objSumRow = tblBind.NewRow();
            // Recomputes the same late-fee total as before. No change notice follows.
            this.decTotalLateFee = listResults.Sum(c => c.decLateFee);
            // The sum row fills only the four money columns and the charge-name cells. Its ID,
            // text and date columns stay DBNull.
            objSumRow.SetField<decimal>("decChargeMoney", listResults.Sum(c => c.decChargeMoney));
            objSumRow.SetField<decimal>("decUseAccount", listResults.Sum(c => c.decUseAccount));
            objSumRow.SetField<decimal>("decLateFee", listResults.Sum(c => c.decLateFee));
            objSumRow.SetField<decimal>("decExemptMoney", listResults.Sum(c => c.decExemptMoney));

            // Totals are taken per charge name across all records, whatever their status. Every
            // sum cell is black, regardless of the colors of the cells above it.
            foreach (var strSettingName in iterSettingNameDisp)
            {
                var strSettingNameSum = strSettingName;
                MoneyWithStatus objMoney = new MoneyWithStatus();
                objMoney.strColor = MoneyWithStatus.strChargedColor;
                objMoney.decMoney = listResults.Where(c => c.strChargeName == strSettingNameSum).Sum(c => c.decChargeMoney);
                objSumRow.SetField<MoneyWithStatus>(strSettingNameSum, objMoney);
            }
            tblBind.Rows.Add(objSumRow);

            // tblBind is a new DataTable on each run, so binding sees a new table object rather
            // than changes to the old one.
            OnPropertyChanged("tblBind");
        }

        public DataTable tblBind { get; set; }
        public int intTotalCount { get; set; }

        public decimal decTotalChargeMoney { get; set; }
        public decimal decTotalExemptMoney { get; set; }
        public decimal decTotalUseAccount { get; set; }
        public decimal decTotalLateFee { get; set; }
    }

    /// <summary>
    /// The cell value for one charge-name column: an accumulated amount plus a color name. The
    /// three constants are the only colors Refresh assigns. They mark fully charged, 被冲红, and mixed
    /// cells.
    /// </summary>
    public class MoneyWithStatus
    {
        public const string strChargedColor = "Black";
        public const string strByReturnedColor = "Red";
        public const string strPartialReturnedColor = "DarkViolet";

        public decimal decMoney { get; set; }
        public string strColor { get; set; }
    }
}
