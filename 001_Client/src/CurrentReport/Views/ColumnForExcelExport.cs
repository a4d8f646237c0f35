
/*
 * Plain field holder that ties one charge setting to the spreadsheet column names of its dates,
 * readings and amount, plus a meter-data flag.
 */
namespace Client.CurrentReport.Views
{
    /// <summary>
    /// 导出Excel时, 记录每一个费项所在列的列名
    /// </summary>
    public class ColumnForExcelExport
    {
        public int intChargeSettingID;
        public bool blnHaveMeterData;
        public string strChargeSettingName;
        public string strChargeStartDate_ColName;
        public string strChargeEndDate_ColName;
        public string strChargeStartData_ColName;
        public string strChargeEndData_ColName;
        public string strChargeMoney_ColName;
    }
}
