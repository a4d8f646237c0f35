/*
 * Declares the single contract through which the client reaches server-side data for residential
 * compounds, their buildings, houses, residents, charge settings, billing batches, meter readings,
 * parking, customer service, reports, text messages, users and system settings. Methods are
 * grouped by an entity prefix and mostly pass Model entity or view types. Many methods are scoped
 * by intApartmentInfoID. Many write operations take the operator name as their first argument.
 * Sort methods take an int-to-int dictionary, and the bulk import methods return Dictionary<int,
 * string>.
 */
using Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Dynamic;

namespace Client
{
    /// <summary>
    /// Members are signatures only, so a caller relies on the parameter shapes. Query methods take
    /// many nullable and list parameters. Three methods return a second result through an out
    /// parameter: GenChargeItem_GetChargeItem and Report_GetUnChargeList report strError, and
    /// Report_GetUnChargeEllavioList reports intTotalResult alongside its page index and page size.
    /// TextValueConfig_GetByConfigType can be called without an apartment ID because that parameter
    /// defaults to null. SystemSetting_GetTableBySql returns a System.Data DataSet and
    /// SystemSetting_ExeSql returns an int.
    /// </summary>
    public interface IServer
    {
        /// <summary>
        /// 返回小区信息
        /// </summary>
        List<EntityApartmentInfo> ApartmentInfo_GetList();

        /// <summary>
        ///  根据ID返回小区信息
        /// </summary>
        EntityApartmentInfo ApartmentInfo_GetByID(int intApartmentInfoID);

        /// <summary>
        /// 根据ID删除小区信息
        /// </summary>
        void ApartmentInfo_DeleteByID(int intApartmentInfoID);

        /// <summary>
        /// 新增小区信息
        /// </summary>
        string ApartmentInfo_Insert(EntityApartmentInfo objEntityApartmentInfo);

        /// <summary>
        /// 修改小区信息
        /// </summary>
        void ApartmentInfo_Update(EntityApartmentInfo objEntityApartmentInfo);

        /// <summary>
        /// 排序 
        /// </summary>
        void ApartmentInfo_Sort(Dictionary<int, int> dicSort);

        /// <summary>
        /// 取得软件正版化是否已经注册
        /// </summary>
        RegistStatus ApartmentInfo_IsRegisted();

        /// <summary>
        /// 根据用户权限返回小区列表
        /// </summary>
        List<EntityApartmentInfo> ApartmentInfo_GetAuthedApartmentInfo(int intUserInfoID);
        /// <summary>
        /// 取得小区的养狗信息
        /// </summary>
        EntityDogInfo ApartmentInfo_GetDogInfo();
        /// <summary>
        /// 保存小区的养狗信息
        /// </summary>
        void ApartmentInfo_SaveDogInfo(EntityDogInfo objEntityDogInfo);

        /// <summary>
        /// 返回权限列表
        /// </summary>
        List<EntityAuth> Auth_GetList();

        /// <summary>
        /// 根据用户ID取得权限表
        /// </summary>
        List<EntityAuth> Auth_GetByUserInfoID(int intUserInfoID);

        /// <summary>
        ///  为小区信息返回其所属的楼号列表
        /// </summary>
        List<EntityBuilding> Building_GetByApartmentInfoID(int intApartmentInfoID);

        /// <summary>
        ///  根据楼id删除楼
        /// </summary>
        void Building_DeleteByID(string strOperateman, int intBuildingID);

        /// <summary>
        /// 根据楼id返回构建对象
        /// </summary>
        EntityBuilding Building_GetByID(int intBuildingID);

        /// <summary>
        /// 增加楼
        /// </summary>
        void Building_Insert(string strOperateman, EntityBuilding objEntityBuilding);

        /// <summary>
        /// 修改楼
        /// </summary>
        void Building_Update(string strOperateman, EntityBuilding objEntityBuilding);

        /// <summary>
        /// 排序楼
        /// </summary>
        void Building_Sort(Dictionary<int, int> dicSort);

        /// <summary>
        ///  取得收费配置信息列表
        /// </summary>
        List<EntityChargeSetting> ChargeSetting_GetList(int intApartmentInfoID);

        /// <summary>
        /// 收费类型是否已经存在
        /// </summary>
        bool ChargeSetting_IsNameExist(int intApartmentInfoID, string strChargeSettingName, int? intExcludeSettingID);

        /// <summary>
        /// 新增收费设置
        /// </summary>
        int ChargeSetting_Insert(string strOperateman, EntityChargeSetting objEntityChargeSetting);

        /// <summary>
        ///  删除收费配置
        /// </summary>
        void ChargeSetting_DeleteByID(string strOperateman, int intChargeSettingID);

        /// <summary>
        /// 根据ID取得收费设置
        /// </summary>
        EntityChargeSetting ChargeSetting_GetByID(int intChargeSettingID);

        /// <summary>
        /// 修改收费配置
        /// </summary>
        void ChargeSetting_Update(string strOperateman, EntityChargeSetting objEntityChargeSetting);

        /// <summary>
        /// 排序收费设置
        /// </summary>
        void ChargeSetting_Sort(Dictionary<int, int> dicSort);

        /// <summary>
        /// 根据类型取收费配置
        /// </summary>
        List<EntityChargeSetting> ChargeSetting_GetByChargeType(EntityChargeSetting.EnumChargetype enumChargeType, int intApartmentInfoID);

        /// <summary>
        /// 根据设置名取得收费设置列表
        /// </summary>
        List<EntityChargeSetting> ChargeSetting_GetBySettingNames(int intApartmentInfoID, List<string> listSettingName);

        /// <summary>
        /// 取得临时收费和预收款设置
        /// </summary>
        List<EntityChargeSetting> ChargeSetting_GetTempAndForgift(int intApartmentInfoID);

        /// <summary>
        /// 取得抄表的收费设置
        /// </summary>
        List<EntityChargeSetting> ChargeSetting_GetMeter(int intApartmentInfoID);

        /// <summary>
        /// 清空收费设置
        /// </summary>
        void ChargeSetting_ClearChargeSetting(string strOperateman, int intApartmentInfoID);

        /// <summary>
        /// 合并收费设置
        /// </summary>
        void ChargeSetting_MergeChargeSetting(int intSrcChargeSettingID, int intDstChargeSettingID);

        /// <summary>
        /// 获得收费配置详细列表
        /// </summary>
        List<EntityChargeSettingDetail> ChargeSettingDetail_GetList(int intApartmentInfoID);

        /// <summary>
        /// 获得收费配置详细列表
        /// </summary>
        EntityChargeSettingDetail ChargeSettingDetail_GetByID(int intChargeSettingDetailID);

        /// <summary>
        /// 根据ID删除收费详细配置
        /// </summary>
        void ChargeSettingDetail_DeleteByID(string strOperateman, int intChargeSettingDetailID);

        /// <summary>
        /// 新增收费详细
        /// </summary>
        void ChargeSettingDetail_Insert(string strOperateman, EntityChargeSettingDetail objEntityChargeSettingDetail);

        /// <summary>
        ///  更新收费详细
        /// </summary>
        void ChargeSettingDetail_Update(string strOperateman, EntityChargeSettingDetail objEntityChargeSettingDetail);

        /// <summary>
        /// 根据ChargeSettingID返回收费项详细
        /// </summary>
        List<EntityChargeSettingDetail> ChargeSettingDetail_GetByChargeSettingID(int intChargeSettingID);

        /// <summary>
        /// 修改ChargeSettingID
        /// </summary>
        void ChargeSettingDetail_SetChargeSettingID(int intChargeSettingDetailID, int intNewChargeSettingID);

        /// <summary>
        /// 根据ID列表取对应的明细
        /// </summary>
        List<EntityChargeSettingDetail> ChargeSettingDetail_GetByChargeSettingIDs(List<int> listChargeSettingID);

        /// <summary>
        /// 取得显示用的客户信息
        /// </summary>
        List<ViewClient> Client_GetViewList(int intApartmentInfoID, List<int> listBuildingID,
            string strClientName, string strHouseCode, int? intFloor, decimal? decFloorArea, List<int> listBuildingStatus,
            int? intCompanyID, bool? blnIsLiving, int? intClientID, DateTime? dtmContractEndDate, string strClientMemo, string strCustomText1, string strCustomText2,
            List<int> listChargeSettingID);

        /// <summary>
        /// 新加房屋和住户
        /// </summary>
        void Client_AddHouseAndClient(string strOperateman, EntityHouse AddedHouse, EntityClient Addedclient,
            List<EntityFamilyMember> listFamilyMember,
            List<EntityClientChargeSettingRelation> listClientChargeSettingRelation);

        /// <summary>
        /// 取得房屋内当前住户
        /// </summary>
        EntityClient Client_GetCurrentClientByHouseID(int intHouseID);

        /// <summary>
        /// 修改房屋和住户
        /// </summary>
        void Client_EditHouseAndClient(string strOperateman, EntityHouse EditedHouse, EntityClient Editedclient, List<EntityFamilyMember> listFamilyMember, List<EntityClientChargeSettingRelation> listClientChargeSettingRelation);

        /// <summary>
        /// 根据房间不可返回住户
        /// </summary>
        List<EntityClient> Client_GetByHouseCode(string strHouseCode, int intApartmentInfoID, bool blnIsLiving);

        /// <summary>
        /// 批量为房屋的住户增加收费设置
        /// </summary>
        void Client_AddSettingDetail(string strOperateman, List<int> listClientID, List<EntityClientChargeSettingRelation> listClientChargeSettingRelation, bool blnLeaveOldSetting);

        /// <summary>
        /// 根据ID返回住户
        /// </summary>
        EntityClient Client_GetByID(int intClientID);

        /// <summary>
        /// 保存收费对象的信息
        /// </summary>
        int Client_SaveChargeClientData(ViewChargeClientData objViewChargeClientData);

        /// <summary>
        ///  自动收费
        /// </summary>
        List<ViewAutopayReport> Client_SaveAutopayData(List<ViewChargeClientData> listViewChargeClientData);

        /// <summary>
        ///  取得客户详细信息
        /// </summary>
        ViewClientDetail Client_GetViewClientDetail(int intClientID);

        /// <summary>
        /// 根据房屋ID取住户信息
        /// </summary>
        List<EntityClient> Client_GetListByHouseID(int intHouseID);

        /// <summary>
        /// 将客户设为当前住户
        /// </summary>
        void Client_SetCurrentLiving(int intClientID);

        /// <summary>
        /// 客户注销
        /// </summary>
        void Client_DeleteByID(string strOperateman, int intClientID);

        /// <summary>
        /// 批量设置住户备注
        /// </summary>
        void Client_SetBatchClientMemo(List<int> listClientID, string strClientMemo);

        /// <summary>
        /// 查询住户和收费设置的满足条件，用于发送短信和生成催缴单
        /// </summary>
        List<ViewClientAndSetting> Client_GetViewClientAndSetting(int intApartmentInfoID, DateTime? dtmMinChargeStartDay, DateTime? dtmMaxChargeStartDay,
            List<int> listBuildingID, int? intChargeSettingID, int? intChargeSettingDetailID, string strHouseCode, string strClientName, List<int> listBuildingStatus);

        /// <summary>
        /// 清空住户
        /// </summary>
        void Client_ClearClientInfo(string strOperateman, int intApartmentInfoID);

        /// <summary>
        ///  取得用于排序住户信息
        /// </summary>
        List<ViewSortClient> Client_GetSortClient(int intApartmentInfoID, string strClientName, string strHouseCode);

        /// <summary>
        ///  保存排序住户信息
        /// </summary>
        void Client_SortHouse(Dictionary<int, int> dicSort);

        /// <summary>
        /// 收费
        /// </summary>
        List<int> Client_ChargeBatch(List<ViewChargeItem> listChargeItem, int intApartmentInfoID, int intPayWay, int intTicketType, string strBatchMemo, string strOperateMan, bool blnSaveChange);

        /// <summary>
        /// 发送通用短信
        /// 返回发送条数
        /// </summary>
        string Client_SendCommonMsg(string strSenderName, int intApartmentInfoID, List<int> listClientID, string strMsgContent);

        /// <summary>
        /// 拷贝电话到一号机
        /// </summary>
        int Client_CopyPhoneToSmsPhone(int intApartmentInfoID);

        /// <summary>
        /// 获取合同到期提醒的数量
        /// </summary>
        int Client_GetContractPromptCount(int intApartmentInfoID);

        /// <summary>
        /// 取得欠费日期到了的人数
        /// </summary>
        int Client_GetHaveUnchargeClientCount(int intApartmentInfoID);

        /// <summary>
        /// 取得马上到欠费日期的人数
        /// </summary>
        int Client_GetWillUnchargeClientCount(int intApartmentInfoID);


        /// <summary>
        /// 根据住户ID取得住户账户
        /// </summary>
        List<EntityClientAccount> ClientAccount_GetByClientID(int intClientID);

        /// <summary>
        /// 取得总账户余额
        /// </summary>
        decimal ClientAccount_GetTotalAccountByClientID(int intClientID);

        /// <summary>
        /// 清空账户
        /// </summary>
        void ClientAccount_ClearAccount(string strOperateman, int intApartmentInfoID);

        /// <summary>
        /// 从Excel中导入账户信息
        /// </summary>
        Dictionary<int, string> ClientAccount_ImportAccountFromExcel(int intApartmentInfoID, List<ViewImportClientAccount> listViewImportClientAccount);

        /// <summary>
        /// 取得显示用的客户账户信息
        /// </summary>
        List<ViewClientAccount> ClientAccount_GetViewClientAccount(int intClientID);

        /// <summary>
        /// 硬改装账户
        /// </summary>
        void ClientAccount_Reassign(int intClientID, Dictionary<int, decimal> dicNewAccount);

        /// <summary>
        /// 根据住户ID取住户收费细节
        /// </summary>
        List<EntityClientChargeSettingRelationExt> ClientChargeSettingRelation_GetByClientID(int intClientID);

        /// <summary>
        /// 删除住户收费
        /// </summary>
        void ClientChargeSettingRelation_DeleteByID(string strOperateman, int intClientChargeSettingRelationID);

        /// <summary>
        /// 批量删除关联ID
        /// </summary>
        void ClientChargeSettingRelation_DeleteByRelationIDs(string strOperateman, List<int> listClientChargeSettingRelationID);

        /// <summary>
        /// 批量修改收费起始日
        /// </summary>
        void ClientChargeSettingRelation_BatchEditChargeStartDay(string strOperateman, List<int> listClientChargeSettingRelationID, DateTime dtmChargeStartDay);

        /// <summary>
        /// 修改收费终止日
        /// </summary>
        void ClientChargeSettingRelation_BatchEditChargeEndDay(string strOperateman, List<int> listClientChargeSettingRelationID, DateTime? dtmChargeEndDay);

        /// <summary>
        /// 批量修改收款详细
        /// </summary>
        void ClientChargeSettingRelation_BatchEditChargeSettingDetailID(string strOperateman, List<int> listClientChargeSettingRelationID, int intNewChargeSettingDetailID);

        /// <summary>
        /// 从Excel中导入
        /// </summary>
        Dictionary<int, string> ClientChargeSettingRelation_ImportRelationFromExcel(int intApartmentInfoID, List<ViewImportUnChargeByDate> listViewImportUnCharge);

        /// <summary>
        /// 根据起始日来调整收费时间
        /// </summary>
        void ClientChargeSettingRelation_AdjustChargeSettingDetai(int intOldChargeSettingDetailID, int intNewChargeSettingDetailID,
            DateTime dtmStartDate, List<int> listBuildingIDs);

        /// <summary>
        /// 清空清空所有缴费记录，但保留收费设置
        /// </summary>
        void ChargeBatch_ClearChargeBatchData(string strOperateman, int intApartmentInfoID);

        /// <summary>
        /// 取得缴费批次及详细
        /// </summary>
        ViewChargeBatchAndDetail ChargeBatch_GetChargeBatchAndDetail(int intChargeBatchID);

        /// <summary>
        /// 撤销缴费
        /// 返回新收费批次ID
        /// </summary>
        int ChargeBatch_UndoCharge(int intOldChargeBatchID, List<int> listChargeBatchDetailID, List<int> listChargePrepayDetailID,
            string strOperateMan, DateTime? dtmOperateDate, string strReturnReason);

        /// <summary>
        /// 从Excel中导入历史收费信息
        /// </summary>
        Dictionary<int, string> ChargeBatch_ImportChargedInfoFromExcel(int intApartmentInfoID, List<ViewImportChargedInfo> listViewImportChargedInfo);

        /// <summary>
        /// 修改收费批次
        /// </summary>
        void ChargeBatch_EditChargeBatch(int intChargeBatchID, DateTime dtmOperateDate, int intPayWay, int intTicketType, string strPrintSn, string strBatchMemo, string strOperateMan);

        /// <summary>
        /// 提交审核
        /// </summary>
        void ChargeBatch_SubmitAudit(List<int> listChargeBatchID);

        /// <summary>
        /// 取消提交
        /// </summary>
        void ChargeBatch_CancelSubmit(List<int> listChargeBatchID);

        /// <summary>
        /// 审核通过
        /// </summary>
        void ChargeBatch_AuditPass(List<int> listChargeBatchID, string strAuditMemo, string strAuditCode);

        /// <summary>
        /// 退回
        /// </summary>
        void ChargeBatch_AuditReturned(List<int> listChargeBatchID, string strAuditMemo);

        /// <summary>
        /// 执行缴费
        /// </summary>
        void ChargeBatch_DoEllavioCharge(int intClientID, DateTime dtmChargeEndDate, string transaction_id);

        /// <summary>
        /// 返回住户关联信息
        /// </summary>
        List<ViewClientRelated> ClientRelated_GetByClientID(int intClientID, int intApartmentInfoID, bool blnUpdateMoney);

        /// <summary>
        /// 刷新住户关联信息
        /// </summary>
        void ClientRelated_UpdateClientRelated(string strClientIDs, int intApartmentInfoID);

        /// <summary>
        /// 根据居民id返回关联信息
        /// </summary>
        EntityClientEllavioRelated ClientEllavioRelated_GetByResidentID(string strResidentId, string strAddressIds);

        /// <summary>
        /// 将居民绑定到账户
        /// </summary>
        string ClientEllavioRelated_BindResidentToGalderix(int intApartmentInfoID, string strResidentId, string strHouseCode, string strAddressIds);

        /// <summary>
        /// 将绑定的居民从账户上解除
        /// </summary>
        string ClientEllavioRelated_UnbindResidentFromGalderix(string strResidentId, string strAddressIds);

        /// <summary>
        /// 返回已经绑定的房屋编码
        /// </summary>
        List<string> ClientEllavioRelated_GetBindHouseCode(List<string> listResidentId);

        /// <summary>
        /// 返回关联的住户
        /// </summary>
        List<EntityClientEllavioRelated> ClientEllavioRelated_GetClientListByResidentID(string strResidentId);

        #region CustomerService 客户服务的相关操作
        /// <summary>
        /// 新增客户服务
        /// </summary>
        int CustomerService_Insert(EntityCustomerService objEntityCustomerService, bool blnPrint);

        /// <summary>
        /// 根据ID返回客户服务
        /// </summary>
        EntityCustomerService CustomerService_GetByID(int intCustomerServiceID);

        /// <summary>
        /// 查询服务
        /// </summary>
        List<ViewCustomerService> CustomerService_GetViewCustomerServiceList(int intApartmentInfoID, DateTime? dtmRegistStartDate, DateTime? dtmRegistEndDate,
            string strHouseCode, string strClientOrAreaName, List<int> listBuildingID, int? intServiceType, string strPrintSn, int? intStatus);

        /// <summary>
        /// 取得显示用的客户服务信息
        /// </summary>
        ViewCustomerServiceDetail CustomerService_GetViewCustomerServiceDetail(int intCustomerServiceID);

        /// <summary>
        ///  修改客户服务
        /// </summary>
        void CustomerService_Update(EntityCustomerService objEntityCustomerService, bool blnPrint);

        /// <summary>
        ///  清空服务登记
        /// </summary>
        void CustomerService_ClearService(string strOperateman, int intApartmentInfoID);

        #endregion

        #region DealCustomerService 处理客户服务的相关操作
        /// <summary>
        /// 根据客户服务ID取得处理详细
        /// </summary>
        EntityDealCustomerService DealCustomerService_GetByCustomerServiceID(int intCustomerServiceID);

        /// <summary>
        /// 修改处理客户服务
        /// </summary>
        void DealCustomerService_Update(EntityDealCustomerService objEntityDealCustomerService);

        #endregion

        /// <summary>
        /// 取得住户的家庭成员
        /// </summary>
        List<EntityFamilyMember> FamilyMember_GetByClientID(int intClientID);

        /// <summary>
        /// This is the only member that returns a System.IO.Stream rather than a Model type, and it
        /// selects the content by the file name string alone. Stream implements IDisposable, so
        /// whoever receives the returned object should dispose it after reading.
        /// </summary>
        Stream FileManage_GetStream(string strFileName);

        /// <summary>
        /// 根据一列条件生成收费列表
        /// </summary>
        List<ViewChargeItem> GenChargeItem_GetChargeItem(int intApartmentInfoID, List<int> listClientID,
            DateTime dtmGenStartDate, DateTime? dtmGenEndDate, List<int> listChargeSettingID, bool blnIgnoreUnchargeDate, out string strError);

        /// <summary>
        ///  取得自动缴费的项目
        /// </summary>
        List<ViewChargeItem> GenChargeItem_GetAutopayItem(int intApartmentInfoID, string strHouseCode, int? intBuildingID, int intAutopayYearMonth, List<int> listChargeSettingID);

        #region House 房屋操作
        /// <summary>
        /// 根据小区ID返回当前该小区拥有的房号
        /// </summary>
        List<string> House_GetCodes(int intApartmentInfoID);

        /// <summary>
        /// 返回住户总数
        /// </summary>
        int House_GetTotalCount();

        /// <summary>
        /// 根据ID取得房屋
        /// </summary>
        EntityHouse House_GetByID(int intHouseID);

        /// <summary>
        /// 导入Excel中住户信息
        /// </summary>
        void House_ImportClient(string strOperateman, List<ViewClientImport> listClientImport, int intApartmentInfoID);

        /// <summary>
        /// 根据计费id删除住户
        /// </summary>
        void House_DeleteByID(string strOperateman, int intHouseID);

        /// <summary>
        /// 根据ID批量删除住户
        /// </summary>
        void House_DeleteByHouseIDs(string strOperateman, List<int> listHouseID);

        /// <summary>
        /// 当前房间号在小区中是否已经存在
        /// 新增时intExcludeHouseID为null
        /// 修改时intExcludeHouseID为被修改的KeyID
        /// </summary>
        bool House_IsExistHousecode(string strHouseCode, int intApartmentInfoID, int? intExcludeHouseID);

        /// <summary>
        /// 根据住户取得房号
        /// </summary>
        EntityHouse House_GetHouseByClientID(int intClientID);

        /// <summary>
        /// 批量设置建筑状态
        /// </summary>
        void House_SetBatchBuildingStatus(List<int> listHouseID, int intBuildingStatus);

        /// <summary>
        /// 批量设置建筑面积
        /// </summary>
        void House_SetBatchFloorArea(string strOperateman, List<int> listHouseID, decimal decFloorArea);

        /// <summary>
        /// 批量设置套内面积
        /// </summary>
        void House_SetBatchInsideArea(string strOperateman, List<int> listHouseID, decimal decInsideArea);

        /// <summary>
        /// 批量设置公摊面积
        /// </summary>
        void House_SetBatchSharedArea(string strOperateman, List<int> listHouseID, decimal decSharedArea);

        /// <summary>
        /// 返回显示在下拉列表里的建筑状态列表，与住户使用状态不一样
        /// </summary>
        List<ViewBuildingStatus> House_GetBuildingStatusList(int intApartmentInfoID);

        /// <summary>
        /// 批量设置buildingid
        /// </summary>
        void House_SetBatchBuildingID(List<int> listHouseID, int intBuildingID);

        #endregion

        #region Meter 抄表相关操作
        /// <summary>
        /// 抄表输入列表
        /// </summary>
        List<ViewMeterInput> Meter_GetMeterInputList(int intApartmentInfoID, int intYearMonth, List<int> listChargeSettingID,
            List<int> listBuildingID, string strHouseCode);

        /// <summary>
        /// 保存表数据
        /// </summary>
        int Meter_SaveMeterData(ViewMeterInput objViewMeterInput, int intYearMonth);

        /// <summary>
        /// 移动表数据到某年月
        /// </summary>
        List<string> Meter_MoveDataToMonth(List<int> listMeterID, int intNewYearMonth);

        /// <summary>
        /// 删除抄表数据
        /// </summary>
        void Meter_EmptyData(List<int> listMeterID);

        /// <summary>
        /// 根据表ID返回对象
        /// </summary>
        EntityMeter Meter_GetByMeterID(int intMeterID);

        /// <summary>
        /// 导入抄表数据
        /// </summary>
        Dictionary<int, string> Meter_ImportMeterDataFromExcel(int intApartmentInfoID, int intMeterYearMonth, bool blnReplaceData, List<ViewImportMeter> listViewImportMeterInfo);

        /// <summary>
        /// 查询抄表数据
        /// </summary>
        List<ViewMeterInput> Meter_GetMeterQueryList(int intApartmentInfoID, int intBeginYearMonth, int intEndYearMonth, List<int> listChargeSettingID, List<int> listBuildingID, string strHouseCode);

        #endregion

        #region OperateLog 操作记录相关操作
        /// <summary>
        /// 清空操作日志
        /// </summary>
        void OperateLog_ClearOperateLog(int intApartmentInfoID);

        /// <summary>
        ///  取得操作日志
        /// </summary>
        List<ViewOperateLog> OperateLog_GetOperateLogList(int intApartmentInfoID, DateTime? dtmStartDate, DateTime? dtmEndDate,
            string strOperateType, string strOperateMan, string strKeyWord);

        /// <summary>
        ///  删除操作日志
        /// </summary>
        void OperateLog_DeleteByIDs(List<int> listOperateLogIDs);

        /// <summary>
        /// 插入操作记录
        /// </summary>
        void OperateLog_InsertOperateLog(string strOperateType, string strOperateMan, string strContent, int intApartmentInfoID);
        #endregion

        #region ParkArea 车库相关操作

        /// <summary>
        ///  返回车库类型列表
        /// </summary>
        List<EntityParkArea> ParkArea_GetParkAreaByApartmentInfoID(int intApartmentInfoID);

        /// <summary>
        /// 新增车库类型
        /// </summary>
        void ParkArea_Insert(EntityParkArea objEntityParkArea);

        /// <summary>
        /// 根据ID返回车库类型
        /// </summary>
        EntityParkArea ParkArea_GetByID(int intParkAreaID);

        /// <summary>
        /// 修改车库类型
        /// </summary>
        void ParkArea_Update(EntityParkArea objEntityParkArea);

        /// <summary>
        /// 根据ID删除车库类型
        /// </summary>
        void ParkArea_DeleteByID(string strOperateman, int intParkAreaID);

        /// <summary>
        /// 车库类型排序
        /// </summary>
        void ParkArea_SortParkArea(Dictionary<int, int> dicSort);

        /// <summary>
        /// 清空车库
        /// </summary>
        void ParkArea_ClearParkInfo(int intApartmentInfoID);
        #endregion

        #region ParkInfo 车库号操作
        /// <summary>
        /// 根据车库号删除当前车位信息
        /// </summary>
        void ParkInfo_DeleteByParkInfoID(int intParkInfoID);

        /// <summary>
        /// 根据ParkinfoID返回车位
        /// </summary>
        EntityParkInfo ParkInfo_GetByID(int intParkInfoID);

        /// <summary>
        /// 根据ID批量删除车位
        /// </summary>
        void ParkInfo_DeleteByParkInfoIDs(List<int> listParkInfoID);

        /// <summary>
        /// 批量设置面积
        /// </summary>
        void ParkInfo_SetBatchFloorArea(List<int> listParkInfoID, decimal decFloorArea);

        /// <summary>
        /// 批量设置车库状态
        /// </summary>
        void ParkInfo_SetBatchParkInfoStatus(List<int> listParkInfoID, int intParkStatus);

        /// <summary>
        /// 批量设置车库类型
        /// </summary>
        void ParkInfo_SetBatchAreaID(List<int> listParkInfoID, int intParkAreaID);

        /// <summary>
        /// 返回车位编号
        /// </summary>
        List<string> ParkInfo_GetParkCodes(int intApartmentInfoID);

        /// <summary>
        /// 导入车位信息
        /// </summary>
        void ParkInfo_ImportPark(List<ViewParkImport> listParkImport, int intApartmentInfoID);

        #endregion

        #region ParkUser 车库用户操作
        /// <summary>
        /// 取得显示用的车库用户信息
        /// </summary>
        List<ViewParkUser> ParkUser_GetViewParkUserList(int intApartmentInfoID, int? intParkAreaID,
            string strParkCode, string strHouseCode, string strCarOwnerName, string strCarMemo, int? intParkStatus,string strCarLicence);

        /// <summary>
        /// 新增车库及用户
        /// </summary>
        string ParkUser_AddParkInfoAndUser(int intApartmentInfoID, string strHouseCode, EntityParkInfo AddedParkInfo, EntityParkUser AddedParkUser);

        /// <summary>
        /// 根据车库ID取得车库用户
        /// </summary>
        List<EntityParkUser> ParkUser_GetListByParkInfoID(int intParkInfoID);

        /// <summary>
        /// 修改车库信息和用户
        /// </summary>
        string ParkUser_EditParkInfoAndUser(int intApartmentInfoID, string strHouseCode, EntityParkInfo EditedParkInfo, EntityParkUser EditedParkUser);

        /// <summary>
        /// 按车库用户id删除
        /// </summary>
        void ParkUser_DeleteByID(int intParkUserID);

        /// <summary>
        /// 设为当前用户
        /// </summary>
        void ParkUser_SetCurrentLiving(int intParkUserID);

        /// <summary>
        /// 取得用于排序的信息
        /// </summary>
        List<ViewSortParkUser> ParkUser_GetSortParkUser(int intApartmentInfoID);

        /// <summary>
        /// 保存排序信息
        /// </summary>
        void ParkUser_SortParkInfo(Dictionary<int, int> dicSort);

        /// <summary>
        /// 批量设置开始日期
        /// </summary>
        void ParkUser_SetBatchBeginDate(List<int> listParkUserID, DateTime dtmBeginDate);

        /// <summary>
        /// 批量设置结束日期
        /// </summary>
        void ParkUser_SetBatchEndDate(List<int> listParkUserID, DateTime dtmEndDate);
        #endregion

        #region PrintTempate 打印单据相关操作

        /// <summary>
        /// 取得打印模板列表
        /// </summary>
        List<EntityPrintTemplate> PrintTemplate_GetList();

        /// <summary>
        /// 读取支付宝控件支持的code文件
        /// </summary>
        string PrintTemplate_DownLoadFile(string strFileName);

        /// <summary>
        /// 保存文件至服务器
        /// </summary>
        void PrintTemplate_SaveFile(string strFileName, string strContent);

        /// <summary>
        /// 保存模板
        /// </summary>
        void PrintTemplate_SaveTemplate(EntityPrintTemplate objEntityPrintTemplate);
        #endregion

        #region

        /// <summary>
        /// 返回缴费记录
        /// </summary>
        List<ViewChargedHistory> Report_GetChargedHistory(int intApartmentInfoID, DateTime? dtmOperateStartDate, DateTime? dtmOperateEndDate,
            string strPrintSn, List<int> listBuildingID, List<int> listChargeSettingID, string strOperatorName, string strHouseCode,
            string strClientName, int? intClientID, int? intChargeStatus, string strOuterClientName, List<int> listPayWayID,
            ViewChargedHistory.OrderyWay enumOrderWay, int? intCompanyID, int? intTicketType, List<int> listAuditStatus,
            DateTime? dtmStartDateFrom, DateTime? dtmStartDateTo, string strBatchMemo);

        /// <summary>
        /// 返回按月查询
        /// </summary>
        List<ViewSettingByMonth> Report_GetViewSettingByMonth(int intApartmentInfoID, List<int> listBuildingID,
            List<int> listChargeSettingID, int intStartYearMonth, int intEndYearMonth,
            ViewSettingByMonth.ChargeStatus? enumChargeStatus, DateTime dtmOperateEndDate);

        /// <summary>
        /// 取得收费明细
        /// </summary>
        ViewChargeSettingByMonthDetail Report_GetViewChargeSettingByMonthDetail(int intClientID, int intYearMonth, int intChargeSettingID);

        /// <summary>
        /// 按天收费统计
        /// </summary>
        List<ViewMoneyByDay> Report_GetViewMoneyByDay(int intApartmentInfoID, DateTime dtmStartDay, DateTime dtmEndDay,
            List<int> listChargeSettingID, List<int> listBuildingID, List<int> listPayWayID, string strOperateMan,
            List<int> listAuditStatus, ViewMoneyByDay.DisplayWay enumDisplayWay);

        /// <summary>
        /// 按日汇总统计
        /// </summary>
        List<ViewMoneyByDay> Report_GetViewMoneyByDayAndApartment(DateTime dtmStartDay, DateTime dtmEndDay);

        /// <summary>
        /// 返回减免统计的明细
        /// </summary>
        List<ViewChargedHistory> Report_GetExemptDetail(int intApartmentInfoID, DateTime dtmStart, DateTime dtmEnd,
            List<int> listChargeSettingID, List<int> listBuildingID, List<int> listPayID, List<int> listAuditStatus, DateTime? dtmStartDateFrom, DateTime? dtmStartDateTo, string strExemptMemo);

        /// <summary>
        /// 楼栋缴费统计
        /// </summary>
        List<ViewMoneyByBuilding> Report_GetViewMoneyByBuilding(int intApartmentInfoID, DateTime dtmStartDay, DateTime dtmEndDay,
            List<int> listChargeSettingID, List<int> listBuildingID, List<int> listPayWayID);

        /// <summary>
        /// 返回预留款使用明细
        /// </summary>
        List<ViewChargedHistory> Report_GetUseAccountDetail(int intApartmentInfoID, DateTime dtmStart, DateTime dtmEnd,
            DateTime? dtmStartDateFrom, DateTime? dtmStartDateTo, List<int> listChargeSettingID, List<int> listBuildingID, string strHouseCode,
            List<int> listPayID, List<int> listAuditStatus);

        /// <summary>
        /// 返回滞纳金收入明细
        /// </summary>
        List<ViewChargedHistory> Report_GetLateFeeDetail(int intApartmentInfoID, DateTime dtmStart,
            DateTime dtmEnd, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listPayID, List<int> listAuditStatus);

        /// <summary>
        /// 取得欠费项目
        /// </summary>
        List<ViewChargeItem> Report_GetUnChargeList(int intApartmentInfoID, DateTime dtmStart, DateTime dtmEnd,
            List<int> listChargeSettingID, List<int> listBuildingID, string strHouseCode, List<int> listBuildingStatus, int? intCompanyID,
            string strClientName, bool blnIgnorePeridType, out string strError);

        /// <summary>
        /// 取的统计统计
        /// </summary>
        List<ViewChargeItem> Report_GetUnChargeEllavioList(int intApartmentInfoID, DateTime dtmStart, DateTime dtmEnd, int intOrderyWay,
            int intPageIndex, int intPageSzie, string strHouseCode, string strClientName, out int intTotalResult);

        /// <summary>
        /// 统计环比统计
        /// </summary>
        List<ViewChargeRate> Report_GetViewChargeRate(int intApartmentInfoID, DateTime dtmStartDate, DateTime dtmEndDate,
            DateTime dtmOperateEndDate, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listBuildingStatus);

        /// <summary>
        /// 返回小区下各个楼栋的统计率
        /// </summary>
        List<ViewChargeRate> Report_GetViewChargeRateByApartment(DateTime dtmStartDate, DateTime dtmEndDate, DateTime dtmOperateEndDate);

        /// <summary>
        /// 某个统计时间内已缴的账单
        /// </summary>
        List<ViewChargedHistory> Report_GetChargeRate_Charged_Detail(int intApartmentInfoID, DateTime? dtmStartDate, DateTime dtmEndDate,
            DateTime dtmOperateEndDate, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listBuildingStatus);

        /// <summary>
        /// 在某个缴费时间段内产生的缴费记录
        /// </summary>
        List<ViewChargedHistory> Report_GetChargeRate_Charged_DetailByOperateSpan(int intApartmentInfoID, DateTime? dtmStartDate, DateTime dtmEndDate,
            DateTime dtmOperateBeginDate, DateTime dtmOperateEndDate, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listBuildingStatus);

        /// <summary>
        ///  预收款明细
        /// </summary>
        List<ViewChargedHistory> Report_GetPrepayDetail(int intApartmentInfoID, DateTime dtmStart,
            DateTime dtmEnd, List<int> listChargeSettingID, List<int> listBuildingID);

        /// <summary>
        /// 发送欠费短信
        /// </summary>
        string Report_SendUnchargeSms(string strSenderName, int intApartmentInfoID, List<ViewChargeItem> listViewChargeItem, string strMsgContent);

        /// <summary>
        /// 返回短信发送记录
        /// </summary>
        List<EntityMsgLog> Report_GetMsgLogList(int intApartmentInfoID, string strSenderName, string strReceiverName,
            DateTime? dtmSendStartDate, DateTime? dtmSendEndDate, string strContent);

        /// <summary>
        /// 删除短信
        /// </summary>
        void Report_DeleteMsgLog(List<int> listMsgLogID);

        /// <summary>
        /// 统计率-应收对象明细表
        /// </summary>
        List<ViewShouldCharge> Report_GetChargeRate_ShouldCharge_Detail(int intApartmentInfoID,
            DateTime dtmStartDate, DateTime dtmEndDate, DateTime dtmOperateEndDate, List<int> listChargeSettingID, List<int> listBuildingID,
            int? intClientID, List<int> listBuildingStatus, string strHouseCode);

        /// <summary>
        /// 客户账余额查询
        /// </summary>
        List<ViewClientAccount> Report_GetViewClientAccountList(int intApartmentInfoID);

        /// <summary>
        /// 收费周期统计
        /// </summary>
        List<ViewMoneyByPeriod> Report_GetViewMoneyByPeriod(int intApartmentInfoID, DateTime dtmChargeStartDay,
            DateTime dtmChargeEndDay, DateTime dtmPeriodStartDay, DateTime dtmPeridEndDay, List<int> listChargeSettingID,
            List<int> listBuildingID, List<int> listPayWayID, List<int> listAuditStatus, List<int> listBuildingStatus);

        /// <summary>
        /// 周期缴费统计-数据查询
        /// </summary>
        List<ViewChargedHistory> Report_GetViewMoneyByPeriod_Detail(int intApartmentInfoID, DateTime dtmOperateStartDate, DateTime dtmOperateEndDate,
            DateTime? dtmPeriodStartDay, DateTime? dtmPeriodEndDay, List<int> listChargeSettingID,
            List<int> listBuildingID, List<int> listPayWayID, List<int> listAuditStatus, List<int> listBuildingStatus);

        /// <summary>
        /// 按客户统计
        /// </summary>
        List<ViewChargedHistory> Report_GetViewMoneyByClient(int intApartmentInfoID, DateTime dtmStartDay,
            DateTime dtmEndDay, List<int> listChargeSettingID, List<int> listBuildingID);

        /// <summary>
        /// 按照发送人来统计短信
        /// </summary>
        List<ViewMsgCount> Report_GetMsgCountBySender(int intApartmentInfoID, DateTime dtmOperateBeginDate,
            DateTime dtmOperateEndDate, int intMsgMaxCount);

        /// <summary>
        /// 按日期来统计
        /// </summary>
        List<ViewMsgCount> Report_GetMsgCountByDate(int intApartmentInfoID, DateTime dtmOperateBeginDate,
            DateTime dtmOperateEndDate, int intMsgMaxCount);

        /// <summary>
        /// 查询审核号列表
        /// </summary>
        List<ViewAuditCode> Report_GetViewAuditList(int intApartmentInfoID, DateTime dtmAuditStartDate, DateTime dtmAuditEndDate);

        /// <summary>
        /// 根据审核号查询凭证
        /// </summary>
        List<ViewAuditDetail> Report_GetViewAuditByCode(int intApartmentInfoID, string strAuditCode);

        /// <summary>
        ///  获得批次详细
        /// </summary>
        List<ViewChargedHistory> Report_GetUseAccountDetailByBatchIDs(List<int> listChargeBatchID);

        #endregion

        #region ReviewCustomerService 客户服务回访相关操作

        /// <summary>
        /// 根据客户服务ID取得回访详细
        /// </summary>
        EntityReviewCustomerService ReviewCustomerService_GetByCustomerServiceID(int intCustomerServiceID);

        /// <summary>
        /// 修改客户服务
        /// </summary>
        void ReviewCustomerService_Update(EntityReviewCustomerService objEntityReviewCustomerService);

        #endregion

        #region SystemVariable 系统变量
        /// <summary>
        /// 根据ID取得系统变量
        /// </summary>
        EntitySystemVariable SystemVariable_GetBySystemVariableID(int intSystemVariableID);

        /// <summary>
        /// 修改系统变量
        /// </summary>
        void SystemVariable_Update(EntitySystemVariable objEntitySystemVariable);

        #endregion

        #region TextValueConfig 文字内容设置

        /// <summary>
        /// 返回某种类型文字列表，eg 　催缴单
        /// </summary>
        List<EntityTextValueConfig> TextValueConfig_GetByConfigType(EntityTextValueConfig.EnumConfigType enumConfigType, int? intApartmentInfoID = null);

        /// <summary>
        /// 取得缴费的序列号，以字母a开始
        /// </summary>
        string TextValueConfig_GetNextPrintSnWithoutUpdate(int intApartmentInfoID);

        /// <summary>
        /// 更新序列号
        /// </summary>
        void TextValueConfig_UpdatePrintSn(int intApartmentInfoID, string strPrintSn);

        /// <summary>
        /// 更新序列号
        /// </summary>
        void TextValueConfig_UpdateServicePrintSn(int intApartmentInfoID, string strPrintSn);

        /// <summary>
        /// 取得金额保留小数位数
        /// </summary>
        int TextValueConfig_GetMoneyDecimal(int intApartmentInfoID);

        /// <summary>
        /// 保存小数的保留位数
        /// </summary>
        void TextValueConfig_SetMoneyDecimal(int intApartmentInfoID, int intDecimal);

        /// <summary>
        /// 修改配置
        /// </summary>
        void TextValueConfig_Update(EntityTextValueConfig objEntityTextValueConfig);

        /// <summary>
        /// 批量更改配置
        /// </summary>
        void TextValueConfig_UpdateTextValueConfigList(List<EntityTextValueConfig> listEntityTextValueConfig, int intApartmentInfoID);

        /// <summary>
        /// 新增文字内容
        /// </summary>
        void TextValueConfig_Insert(EntityTextValueConfig objEntityTextValueConfig);

        /// <summary>
        /// 获取发票号，用于客服
        /// </summary>
        string TextValueConfig_GetNextSerivceSnWithoutUpdate(int intApartmentInfoID);

        /// <summary>
        /// 获取客服发票
        /// </summary>
        string TextValueConfig_GetNextServiceSnWithUpdate(int intApartmentInfoID);

        /// <summary>
        /// 取得合同到期提前的天数
        /// </summary>
        int TextValueConfig_GetContractPromptDays(int intApartmentInfoID);

        /// <summary>
        /// 设置合同到期提前的天数
        /// </summary>
        void TextValueConfig_SetContractPromptDays(int intApartmentInfoID, int intContractPromptDays);

        /// <summary>
        /// 取得提前多少天可以欠费
        /// </summary>
        int TextValueConfig_GetUnchargePromptDays(int intApartmentInfoID);

        /// <summary>
        /// 设置提前多少天可以欠费
        /// </summary>
        void TextValueConfig_SetUnchargePromptDays(int intApartmentInfoID, int intUnchargePromptDays);

        /// <summary>
        ///  根据ID取得对象
        /// </summary>
        EntityTextValueConfig TextValueConfig_GetByTextValueID(int intTextValueID);

        /// <summary>
        /// 删除打印模板
        /// </summary>
        string TextValueConfig_DeleteByTextValueConfigID(int intTextValueConfigID);

        /// <summary>
        /// 返回是否自动入账
        /// </summary>
        bool TextValueConfig_GetSaveChange(int intApartmentInfoID);

        /// <summary>
        /// 设置是否自动入账
        /// </summary>
        void TextValueConfig_SetSaveChange(int intApartmentInfoID, bool blnSaveChange);

        /// <summary>
        /// 返回是否日结重排发票号
        /// </summary>
        bool TextValueConfig_GetSnByDate(int intApartmentInfoID);

        /// <summary>
        /// 设置是否日结重排发票号
        /// </summary>
        void TextValueConfig_SetSnByDate(int intApartmentInfoID, bool blnSnByDate);

        #endregion

        #region UnCharge 欠费相关操作

        /// <summary>
        /// 清除欠费
        /// </summary>
        void Uncharge_ClearUnCharge(string strOperateman, int intApartmentInfoID);

        /// <summary>
        /// 取得欠费列表
        /// </summary>
        List<ViewUnCharge> Uncharge_GetViewUnchargeList(int intApartmentInfoID, List<int> listBuildingID, List<int> ListChargeSettingID, int? intYearMonth, int? intChargeType,
            string strHouseCode, int? intUnChargeID, DateTime? dtmInputDate);

        /// <summary>
        /// 批量增加欠费
        /// </summary>
        void Uncharge_AddBatch(bool blnIsPrepay, string strHouseCode, int intApartmentInfoID, List<int> listBuildingID, List<int> listClientID, int intChargeSettingID,
            decimal? decUnitPrice, EntityUnCharge.EnumCountType? enumCountType, decimal? decPeriod, decimal? decShouldMoney, DateTime? dtmStartDate, DateTime? dtmEndDate, string strMemo);

        /// <summary>
        /// 根据IDs删除欠费
        /// </summary>
        void Uncharge_DeleteByIDs(List<int> listUnChargeID);

        /// <summary>
        /// 根据ID删除
        /// </summary>
        void Uncharge_DeleteByUnChargeID(int intUnChargeID);

        /// <summary>
        /// 根据ID取得欠费对象
        /// </summary>
        EntityUnCharge Uncharge_GetByUnChargeID(int intUnChargeID);

        /// <summary>
        /// 根据对象修改欠费
        /// </summary>
        ViewUnCharge Uncharge_UpdateUnCharge(EntityUnCharge objEntityUnCharge);

        /// <summary>
        /// 从Excel中批量导入欠费
        /// </summary>
        Dictionary<int, string> Uncharge_ImportUnchargeFromExcel(int intApartmentInfoID, List<ViewImportUnChargeByMoney> listViewImportUnCharge);

        /// <summary>
        /// 增加欠费
        /// </summary>
        void Uncharge_AddUnCharge(EntityUnCharge objEntityUnCharge);

        #endregion

        #region UserInfo 用户登陆相关操作

        /// <summary>
        /// 用户验证
        /// </summary>
        EntityUserInfo UserInfo_Validate(string strLoginName, string strPwd);

        /// <summary>
        /// 取得显示用的用户信息
        /// </summary>
        List<ViewUserInfo> UserInfo_GetViewUserInfo(int? intApartmentInfo);

        /// <summary>
        /// 新增用户
        /// </summary>
        void UserInfo_InsertUserInfo(EntityUserInfo objEntityUserInfo);

        /// <summary>
        /// 根据ID删除用户
        /// </summary>
        void UserInfo_DeleteByUserInfoId(int intUserInfoID);

        /// <summary>
        /// 新增用户
        /// </summary>
        int UserInfo_AddUser(EntityUserInfo objAddedUser, List<int> listApartmentInfoID, List<int> listAuthID);

        /// <summary>
        /// 根据ID取得用户
        /// </summary>
        EntityUserInfo UserInfo_GetByUserInfoID(int intUsrInfoID);

        /// <summary>
        /// 根据对象修改用户
        /// </summary>
        int UserInfo_EditUser(EntityUserInfo objEditedUser, List<int> listApartmentInfoID, List<int> listAuthID);

        /// <summary>
        /// 修改登陆口令
        /// </summary>
        int UserInfo_ChangePassword(int intUserInfoID, string strOldPwd, string strNewPwd);

        /// <summary>
        /// 批量设置用户权限
        /// </summary>
        void UserInfo_BatchEditUserAuth(List<int> listUserInfoID, List<int> listApartmentInfoID, List<int> listAuthID);

        /// <summary>
        /// 从某个用户中拷贝权限
        /// </summary>
        void UserInfo_CopyRightsFromUser(int intSrcUserID, List<int> listDstUserInfoID);

        #endregion

        #region 系统参数设置页面中的相关方法

        /// <summary>
        /// 取得备份文件的列表
        /// </summary>
        List<ViewFileInfo> SystemSetting_GetBackedFile();

        /// <summary>
        /// 备份数据库
        /// </summary>
        void SystemSetting_BackDataBase(string strFileName);

        /// <summary>
        /// 删除备份文件
        /// </summary>
        void SystemSetting_DeleteBakFile(string strDeleteFileName);

        /// <summary>
        /// 返回备份目录
        /// </summary>
        string SystemSetting_GetBakDirectory();

        /// <summary>
        /// 查询卡内余额
        /// </summary>
        string SystemSetting_QueryBalance(string strUserName, string strPwd);

        /// <summary>
        /// 根据一个sql语句返回一个dataset
        /// </summary>
        DataSet SystemSetting_GetTableBySql(string strSql);

        /// <summary>
        /// 执行一个sql
        /// </summary>
        int SystemSetting_ExeSql(string strSql);

        #endregion

    }
}
