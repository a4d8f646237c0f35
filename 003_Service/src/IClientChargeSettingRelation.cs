/*
 * Declares the WCF contract for links between a client and the charge setting details it is
 * charged under. It covers CRUD, a per-client lookup returning
 * EntityClientChargeSettingRelationExt, and bulk delete. It also covers bulk edits of start day,
 * end day and detail id, Excel import and a standard-adjustment call. The bulk operations all take
 * a List<int> of relation ids and an operator name. BatchEditChargeStartDay takes a DateTime while
 * BatchEditChargeEndDay takes DateTime?, so an end day can be sent without a value but a start day
 * cannot.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.ServiceModel;
using Model;

namespace Service
{
    /// <summary>
    /// ClientChargeSettingRelation_AdjustChargeSettingDetai takes an old and a new detail id, a
    /// start date and a list of building ids. Unlike the bulk edits, it takes no operator name.
    /// </summary>
    [ServiceContract]
    public interface IClientChargeSettingRelation
    {
        /// <summary>
        /// 获取客户费用设置关系列表（通用查询）
        /// </summary>
        [OperationContract]
        List<EntityClientChargeSettingRelation> ClientChargeSettingRelation_GetList();
        /// <summary>
        /// 根据客户费用id获取客户费用列表
        /// </summary>
        [OperationContract]
        EntityClientChargeSettingRelation ClientChargeSettingRelation_GetByID(int intClientChargeSettingRelationID);
        /// <summary>
        /// 根据客户费用id删除客户费用
        /// </summary>
        [OperationContract]
        void ClientChargeSettingRelation_DeleteByID(string strOperateman, int intClientChargeSettingRelationID);
        /// <summary>
        /// 插入客户费用数据
        /// </summary>
        [OperationContract]
        void ClientChargeSettingRelation_Insert(EntityClientChargeSettingRelation objEntityClientChargeSettingRelation);
        /// <summary>
        /// 根据客户费用id更新客户费用
        /// </summary>
        [OperationContract]
        void ClientChargeSettingRelation_Update(EntityClientChargeSettingRelation objEntityClientChargeSettingRelation);
        /// <summary>
        /// 根据客户id获取其费用项目
        /// </summary>
        /// <param name="intClientID">客户id</param>     
        [OperationContract]
        List<EntityClientChargeSettingRelationExt> ClientChargeSettingRelation_GetByClientID(int intClientID);
        /// <summary>
        /// 根据费用设置关系ID列表删除费用设置关系
        /// </summary>
        [OperationContract]
        void ClientChargeSettingRelation_DeleteByRelationIDs(string strOperateman, List<int> listClientChargeSettingRelationID);
        /// <summary>
        /// 根据客户编号批量设置收费开始日期
        /// </summary>
        [OperationContract]
        void ClientChargeSettingRelation_BatchEditChargeStartDay(string strOperateman, List<int> listClientChargeSettingRelationID, DateTime dtmChargeStartDay);
        /// <summary>
        /// 根据客户编号批量设置收费结束日期
        /// </summary>
        [OperationContract]
        void ClientChargeSettingRelation_BatchEditChargeEndDay(string strOperateman, List<int> listClientChargeSettingRelationID, DateTime? dtmChargeEndDay);
        /// <summary>
        /// 导入收费关系
        /// </summary>
        [OperationContract]
        Dictionary<int, string> ClientChargeSettingRelation_ImportRelationFromExcel(int intApartmentInfoID, List<ViewImportUnChargeByDate> listViewImportUnCharge);
        /// <summary>
        /// 根据客户编号批量设置费用设置明细
        /// </summary>
        [OperationContract]
        void ClientChargeSettingRelation_BatchEditChargeSettingDetailID(string strOperateman, List<int> listClientChargeSettingRelationID, int intNewChargeSettingDetailID);
        /// <summary>
        /// 费用标准调整--改变费用设置关系使用
        /// </summary>
        [OperationContract]
        void ClientChargeSettingRelation_AdjustChargeSettingDetai(int intOldChargeSettingDetailID, int intNewChargeSettingDetailID
            , DateTime dtmStartDate, List<int> listBuildingIDs);
    }
}
