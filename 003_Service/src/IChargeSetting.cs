/*
 * Declares the WCF contract for the charge settings of an estate. It covers insert, update and
 * delete, a name check, reordering, and lookups by charge type, by a list of names, for the first
 * temp and offset settings and for meters. It also covers clearing and merging. Insert returns an
 * int, unlike Update and Delete. ChargeSetting_IsNameExist takes a nullable exclude id, so the
 * same call can check a new name with null or an edited one with an id to skip.
 * ChargeSetting_MergeChargeSetting takes a source and a destination id and no operator name.
 */
using System.Collections.Generic;
using System.Web;
using System.ServiceModel;
using Model;

namespace Service
{
    /// <summary>
    /// The nested enum EntityChargeSetting.EnumChargetype is used as a parameter type, so it
    /// travels through the contract as part of the data model.
    /// </summary>
    [ServiceContract]
    public interface IChargeSetting
    {
        /// <summary>
        ///  获取费用设置的列表
        /// </summary>
        [OperationContract]
        List<EntityChargeSetting> ChargeSetting_GetList(int intApartmentInfoID);
        /// <summary>
        ///  根据费用设置ID获取单条费用设置的数据
        /// </summary>
        [OperationContract]
        EntityChargeSetting ChargeSetting_GetByID(int intChargeSettingID);
        /// <summary>
        ///  根据费用设置Id删除对应单条费用设置
        /// </summary>
        [OperationContract]
        void ChargeSetting_DeleteByID(string strOperateman, int intChargeSettingID);
        /// <summary>
        ///  插入单条费用设置
        /// </summary>
        [OperationContract]
        int ChargeSetting_Insert(string strOperateman, EntityChargeSetting objEntityChargeSetting);
        /// <summary>
        /// 更新单条费用设置
        /// </summary>
        [OperationContract]
        void ChargeSetting_Update(string strOperateman, EntityChargeSetting objEntityChargeSetting);
        /// <summary>
        /// 判断该费用项目名称是否存在
        /// </summary>
        /// <param name="intApartmentInfoID">小区ID</param>
        /// <param name="strChargeSettingName">费用名称</param>
        /// <param name="intExcludeSettingID">排除费用id</param>
        [OperationContract]
        bool ChargeSetting_IsNameExist(int intApartmentInfoID, string strChargeSettingName, int? intExcludeSettingID);
        /// <summary>
        /// 费用设置排序
        /// </summary>
        [OperationContract]
        void ChargeSetting_Sort(Dictionary<int, int> dicSort);
        /// <summary>
        /// 根据计费方式查询费用设置
        /// </summary>
        [OperationContract]
        List<EntityChargeSetting> ChargeSetting_GetByChargeType(EntityChargeSetting.EnumChargetype enumChargeType, int intApartmentInfoID);
        /// <summary>
        /// 根据费用项目名称获取费用设置
        /// </summary>
        /// <param name="listSettingName">项目名称</param>
        [OperationContract]
        List<EntityChargeSetting> ChargeSetting_GetBySettingNames(int intApartmentInfoID, List<string> listSettingName);
        /// <summary>
        /// 获取该小区第一个临时费设置、第一个预存冲减设置
        /// </summary>
        [OperationContract]
        List<EntityChargeSetting> ChargeSetting_GetTempAndForgift(int intApartmentInfoID);
        /// <summary>
        /// 获取计量表对应的费用设置
        /// </summary>
        [OperationContract]
        List<EntityChargeSetting> ChargeSetting_GetMeter(int intApartmentInfoID);
        /// <summary>
        /// 清理费用设置信息
        /// </summary>

        [OperationContract]
        void ChargeSetting_ClearChargeSetting(string strOperateman, int intApartmentInfoID);
        /// <summary>
        /// 把源费用设置合并到目标费用设置
        /// </summary>
        [OperationContract]
        void ChargeSetting_MergeChargeSetting(int intSrcChargeSettingID, int intDstChargeSettingID);
    }
}
