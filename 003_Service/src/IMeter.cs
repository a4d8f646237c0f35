/*
 * Declares the WCF contract for meter readings. It covers a month's input list, saving one
 * reading, moving or emptying a set of meter rows, fetching a meter, Excel import and a query over
 * a range of months. Months travel as int year-month values, single for input and import and as a
 * begin and end pair for the query.
 */
using System.Collections.Generic;
using System.Web;
using System.ServiceModel;
using Model;

namespace Service
{
    /// <summary>
    /// Meter_SaveMeterData returns an int and Meter_MoveDataToMonth returns a List&lt;string&gt;,
    /// while Meter_EmptyData returns nothing. The Excel import returns a Dictionary&lt;int,
    /// string&gt; like the other imports.
    /// </summary>
    [ServiceContract]
    public interface IMeter
    {
        /// <summary>
        /// 获取该小区该费用项该月的计量表抄表列表
        /// </summary>
        [OperationContract]
        List<ViewMeterInput> Meter_GetMeterInputList(int intApartmentInfoID, int intYearMonth, List<int> listChargeSettingID, List<int> listBuildingID, string strHouseCode);
        /// <summary>
        /// 保存抄表数据
        /// </summary>
        [OperationContract]
        int Meter_SaveMeterData(ViewMeterInput objViewMeterInput, int intYearMonth);
        /// <summary>
        /// 把当月数据移到另外月份
        /// </summary>
        [OperationContract]
        List<string> Meter_MoveDataToMonth(List<int> listMeterID, int intNewYearMonth);
        /// <summary>
        /// 清空当月数据
        /// </summary>
        [OperationContract]
        void Meter_EmptyData(List<int> listMeterID);
        /// <summary>
        /// 获取计量表
        /// </summary>
        [OperationContract]
        EntityMeter Meter_GetByMeterID(int intMeterID);
        /// <summary>
        /// 导入计量表抄表数据
        /// </summary>
        /// <param name="intApartmentInfoID">小区ID</param>
        /// <param name="intMeterYearMonth">抄表年月</param>
        /// <param name="blnReplaceData">是否替换数据</param>
        /// <param name="listViewImportMeterInfo">导入的数据</param>
        [OperationContract]
        Dictionary<int, string> Meter_ImportMeterDataFromExcel(int intApartmentInfoID, int intMeterYearMonth, bool blnReplaceData
            , List<ViewImportMeter> listViewImportMeterInfo);
        /// <summary>
        /// 获取该小区该费用项该月区间内的计量表抄表列表，用于查询抄表数据的统计结果，用联合主键去排重
        /// </summary>
        [OperationContract]
        List<ViewMeterInput> Meter_GetMeterQueryList(int intApartmentInfoID, int intBeginYearMonth, int intEndYearMonth, List<int> listChargeSettingID, List<int> listBuildingID, string strHouseCode);
    }
}
