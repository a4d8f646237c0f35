/*
 * Declares the WCF contract for uncharged items: clearing them for an apartment with an operator
 * name, a filtered view list, batch and single adds, deletes by one ID or by a list, single reads
 * and updates, and an import of rows that returns an int-keyed dictionary.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Entity = Model;
namespace Service
{
    [ServiceContract]
    public interface IUncharge
    {
        [OperationContract]
        void Uncharge_ClearUnCharge(string strOperateman, int intApartmentInfoID);

        [OperationContract]
        List<Entity.ViewUnCharge> Uncharge_GetViewUnchargeList(int intApartmentInfoID, List<int> listBuildingID, List<int> ListChargeSettingID, int? intYearMonth, int? intChargeType, string strHouseCode, int? intUnChargeID, DateTime? dtmInputDate);

        /// <summary>
        /// The batch add takes lists of building and client IDs with one charge setting, and the
        /// unit price, count type, period, amount and dates are all nullable.
        /// </summary>
        [OperationContract]
        void Uncharge_AddBatch(bool blnIsPrepay, string strHouseCode, int intApartmentInfoID, List<int> listBuildingID, List<int> listClientID, int intChargeSettingID, decimal? decUnitPrice, Entity.EntityUnCharge.EnumCountType? enumCountType, decimal? decPeriod, decimal? decShouldMoney, DateTime? dtmStartDate, DateTime? dtmEndDate, string strMemo);
        [OperationContract]
        void Uncharge_DeleteByIDs(List<int> listUnChargeID);

        /// <summary>
        /// 根据未收费项目编号删除此项目
        /// </summary>
        [OperationContract]
        void Uncharge_DeleteByUnChargeID(int intUnChargeID);

        [OperationContract]
        Entity.EntityUnCharge Uncharge_GetByUnChargeID(int intUnChargeID);
        /// <summary>
        /// The update returns a ViewUnCharge instead of void.
        /// </summary>
        [OperationContract]
        Entity.ViewUnCharge Uncharge_UpdateUnCharge(Entity.EntityUnCharge objEntityUnCharge);
        /// <summary>
        /// The import takes a list of ViewImportUnChargeByMoney rows for one apartment and returns
        /// a map from int keys to string values.
        /// </summary>
        [OperationContract]
        Dictionary<int, string> Uncharge_ImportUnchargeFromExcel(int intApartmentInfoID, List<Entity.ViewImportUnChargeByMoney> listViewImportUnCharge);
     
        [OperationContract]
        void Uncharge_AddUnCharge(Entity.EntityUnCharge objEntityUnCharge);


        
    }
}
