/*
 * Declares the WCF contract for charge setting details, the rows under a charge setting. It offers
 * a list by estate, fetch, insert, update and delete, and lookups by one or several charge setting
 * ids. ChargeSettingDetail_SetChargeSettingID reassigns one detail to another setting by id.
 * Insert, update and delete take an operator name, but SetChargeSettingID does not.
 */
using System.Collections.Generic;
using System.Web;
using System.ServiceModel;
using Model;

namespace Service
{
    /// <summary>
    /// ChargeSettingDetail_GetByChargeSettingIDs takes a List&lt;int&gt;, so a caller can fetch
    /// details for several settings in one round trip instead of calling GetByChargeSettingID once
    /// per id.
    /// </summary>
    [ServiceContract]
    public interface IChargeSettingDetail
    {
        /// <summary>
        /// 获取费用设置详细信息的列表
        /// </summary>
        [OperationContract]
        List<EntityChargeSettingDetail> ChargeSettingDetail_GetList(int intApartmentInfoID);
        /// <summary>
        /// 根据费用设置明细ID获取对应单条费用设置详细信息
        /// </summary>
        [OperationContract]
        EntityChargeSettingDetail ChargeSettingDetail_GetByID(int intChargeSettingDetailID);
        /// <summary>
        /// 根据费用设置明细ID删除对应记录
        /// </summary>
        [OperationContract]
        void ChargeSettingDetail_DeleteByID(string strOperateman, int intChargeSettingDetailID);
        /// <summary>
        /// 插入费用设置详细信息
        /// </summary>
        [OperationContract]
        void ChargeSettingDetail_Insert(string strOperateman, EntityChargeSettingDetail objEntityChargeSettingDetail);
        /// <summary>
        ///  根据费用设置详细ID更新对应的费用设置详细
        /// </summary>
        [OperationContract]
        void ChargeSettingDetail_Update(string strOperateman, EntityChargeSettingDetail objEntityChargeSettingDetail);
        /// <summary>
        /// 根据费用项目ID获取对应费用设置明细
        /// </summary>
        [OperationContract]
        List<EntityChargeSettingDetail> ChargeSettingDetail_GetByChargeSettingID(int intChargeSettingID);
        /// <summary>
        /// 把某条费用明细的费用设置ID进行更改
        /// </summary>
        [OperationContract]
        void ChargeSettingDetail_SetChargeSettingID(int intChargeSettingDetailID, int intNewChargeSettingID);
        /// <summary>
        /// 根据费用设置ID列表获取所有费用明细
        /// </summary>
        [OperationContract]
        List<EntityChargeSettingDetail> ChargeSettingDetail_GetByChargeSettingIDs(List<int> listChargeSettingID);
    }
}
