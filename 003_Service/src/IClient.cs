/*
 * Declares the largest WCF contract here, for clients (客户) and the houses they are tied to.
 * Besides basic CRUD it offers combined house-and-client add and edit calls that also carry family
 * members and charge-setting relations. It has filtered views with many criteria, and charging
 * entry points: a single save, an autopay list and a multi-client batch. SMS sending, phone
 * copying and estate dashboard counts complete it. Client_GetViewList and
 * Client_GetViewClientAndSetting use nullable types, so a caller can leave those criteria without
 * a value.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.ServiceModel;
using Model;

namespace Service
{
    /// <summary>
    /// Many write operations take strOperateman first, but not all: Client_Insert, Client_Update,
    /// Client_SetCurrentLiving and Client_SetBatchClientMemo take none, and Client_ChargeBatch
    /// takes strOperateMan later in its list. Client_ChargeBatch returns a List&lt;int&gt; and
    /// takes blnSaveChange. Client_SaveAutopayData returns one List&lt;ViewAutopayReport&gt; for
    /// the whole input list. The three count operations each take only an estate id and return an
    /// int.
    /// </summary>
    [ServiceContract]
    public interface IClient
    {
        /// <summary>
        /// 获取客户列表
        /// </summary>
        [OperationContract]
        List<EntityClient> Client_GetList();
        /// <summary>
        /// 根据客户ID获取单条客户数据
        /// </summary>
        [OperationContract]
        EntityClient Client_GetByID(int intClientID);
        /// <summary>
        /// 根据客户ID删除客户，包括账户和房屋的数据
        /// 如果没有要删除的客户了，则连房屋也一起删除掉
        /// </summary>
        [OperationContract]
        void Client_DeleteByID(string strOperateman, int intClientID);
        /// <summary>
        /// 插入客户信息
        /// </summary>
        [OperationContract]
        void Client_Insert(EntityClient objEntityClient);
        /// <summary>
        /// 根据客户ID更新对应客户信息
        /// </summary>
        [OperationContract]
        void Client_Update(EntityClient objEntityClient);
        /// <summary>
        /// 获取指定条件客户列表--前台浏览
        /// </summary>
        [OperationContract]
        List<ViewClient> Client_GetViewList(int intApartmentInfoID, List<int> listBuildingID, string strClientName, string strHouseCode, int? intFloor
            , decimal? decFloorArea, List<int> listBuildingStatus, int? intCompanyID, bool? blnIsLiving, int? intClientID, DateTime? dtmContractEndDate
            , string strClientMemo, string strCustomText1, string strCustomText2, List<int> listChargeSettingID);
        /// <summary>
        /// 新增房间及客户信息
        /// </summary>
        [OperationContract]
        void Client_AddHouseAndClient(string strOperateman, EntityHouse AddedHouse, EntityClient Addedclient
            , List<EntityFamilyMember> listFamilyMember, List<EntityClientChargeSettingRelation> listClientChargeSettingRelation);
        /// <summary>
        /// 根据房屋ID获取当前居住客户
        /// </summary>
        [OperationContract]
        EntityClient Client_GetCurrentClientByHouseID(int intHouseID);
        /// <summary>
        /// 编辑房间及客户信息
        /// </summary>
        [OperationContract]
        void Client_EditHouseAndClient(string strOperateman, EntityHouse EditedHouse, EntityClient Editedclient
            , List<EntityFamilyMember> listFamilyMember, List<EntityClientChargeSettingRelation> listClientChargeSettingRelation);
        /// <summary>
        /// 根据房号查询该房间客户列表
        /// </summary>
        [OperationContract]
        List<EntityClient> Client_GetByHouseCode(string strHouseCode, int intApartmentInfoID, bool blnIsLiving);
        /// <summary>
        /// 批量添加费用设置关系
        /// </summary>
        [OperationContract]
        void Client_AddSettingDetail(string strOperateman, List<int> listClientID, List<EntityClientChargeSettingRelation> listClientChargeSettingRelation, bool blnLeaveOldSetting);
        /// <summary>
        /// 保存收费客户数据
        /// </summary>
        [OperationContract]
        int Client_SaveChargeClientData(ViewChargeClientData objViewChargeClientData);
        /// <summary>
        /// 保存自动代收数据
        /// </summary>
        [OperationContract]
        List<ViewAutopayReport> Client_SaveAutopayData(List<ViewChargeClientData> listViewChargeClientData);
        /// <summary>
        /// 根据客户id查找客户详情数据
        /// </summary>
        [OperationContract]
        ViewClientDetail Client_GetViewClientDetail(int intClientID);
        /// <summary>
        /// 根据房屋ID获取关联的客户
        /// </summary>
        [OperationContract]
        List<EntityClient> Client_GetListByHouseID(int intHouseID);
        /// <summary>
        /// 设置几点客户为当前居住客户
        /// </summary>
        [OperationContract]
        void Client_SetCurrentLiving(int intClientID);
        /// <summary>
        /// 批量设置客户备注信息
        /// </summary>
        [OperationContract]
        void Client_SetBatchClientMemo(List<int> listClientID, string strClientMemo);
        /// <summary>
        /// 查询客户收费设置列表
        /// </summary>
        [OperationContract]
        List<ViewClientAndSetting> Client_GetViewClientAndSetting(int intApartmentInfoID
             , DateTime? dtmMinChargeStartDay, DateTime? dtmMaxChargeStartDay
            , List<int> listBuildingID, int? intChargeSettingID, int? intChargeSettingDetailID, string strHouseCode, string strClientName, List<int> listBuildingStatus);
        /// <summary>
        /// 清理客户信息
        /// </summary>
        [OperationContract]
        void Client_ClearClientInfo(string strOperateman, int intApartmentInfoID);
        /// <summary>
        /// 获取小区该排序的所有客户
        /// </summary>
        [OperationContract]
        List<ViewSortClient> Client_GetSortClient(int intApartmentInfoID, string strClientName, string strHouseCode);
        /// <summary>
        /// 按客户一楼设置调整顺序
        /// </summary>
        [OperationContract]
        void Client_SortHouse(Dictionary<int, int> dicSort);
        /// <summary>
        /// 批量收费客户
        /// </summary>
        [OperationContract]
        List<int> Client_ChargeBatch(List<ViewChargeItem> listChargeItem, int intApartmentInfoID, int intPayWay, int intTicketType
            , string strBatchMemo, string strOperateMan, bool blnSaveChange);
        /// <summary>
        /// 发送通用短信
        /// </summary>
        [OperationContract]
        string Client_SendCommonMsg(string strSenderName, int intApartmentInfoID, List<int> listClientID, string strMsgContent);
        /// <summary>
        /// 把客户的固定电话复制到客户的手机，短信等可以发的电话上来
        /// </summary>
        [OperationContract]
        int Client_CopyPhoneToSmsPhone(int intApartmentInfoID);
        /// <summary>
        /// 获取物业合同快到期的客户数量
        /// </summary>
        [OperationContract]
        int Client_GetContractPromptCount(int intApartmentInfoID);
        /// <summary>
        /// 获取有未收费客户的数量
        /// </summary>
        [OperationContract]
        int Client_GetHaveUnchargeClientCount(int intApartmentInfoID);
        /// <summary>
        /// 获取将要变为未收费的客户数量
        /// </summary>
        [OperationContract]
        int Client_GetWillUnchargeClientCount(int intApartmentInfoID);
    }
}
