/*
 * Declares the WCF contract that builds charge items. One call covers ordinary charges over a date
 * range and one covers autopay for a given int year-month.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.ServiceModel;
using Model;

namespace Service
{
    /// <summary>
    /// GenChargeItem_GetChargeItem reports problems through its out string, which WCF sends back in
    /// the reply with the list. Its dtmEndDate is nullable while dtmStartDate is required.
    /// </summary>
    [ServiceContract]
    public interface IGenChargeItem
    {
        /// <summary>
        /// 生成项目明细数据
        /// </summary>
        [OperationContract]
        List<ViewChargeItem> GenChargeItem_GetChargeItem(int intApartmentInfoID, List<int> listClientID
            , DateTime dtmStartDate, DateTime? dtmEndDate, List<int> listChargeSettingID, bool blnIgnoreUnchargeDate, out string strError);
        /// <summary>
        /// 生成自动代收数据
        /// </summary>
        [OperationContract]
        List<ViewChargeItem> GenChargeItem_GetAutopayItem(int intApartmentInfoID, string strHouseCode, int? intBuildingID, int intAutopayYearMonth, List<int> listChargeSettingID);
    }
}
