namespace Client.新服务
{
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="IClientChargeSettingRelation")]
    public interface IClientChargeSettingRelation
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientChargeSettingRelation/ClientChargeSettingRelation_GetList", ReplyAction="http://tempuri.org/IClientChargeSettingRelation/ClientChargeSettingRelation_GetListResponse" +
            "")]
        Model.EntityClientChargeSettingRelation[] ClientChargeSettingRelation_GetList();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientChargeSettingRelation/ClientChargeSettingRelation_GetByID", ReplyAction="http://tempuri.org/IClientChargeSettingRelation/ClientChargeSettingRelation_GetByIDResponse" +
            "")]
        Model.EntityClientChargeSettingRelation ClientChargeSettingRelation_GetByID(int intClientChargeSettingRelationID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientChargeSettingRelation/ClientChargeSettingRelation_DeleteByID", ReplyAction="http://tempuri.org/IClientChargeSettingRelation/ClientChargeSettingRelation_DeleteByIDResponse" +
            "")]
        void ClientChargeSettingRelation_DeleteByID(string strOperateman, int intClientChargeSettingRelationID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientChargeSettingRelation/ClientChargeSettingRelation_Insert", ReplyAction="http://tempuri.org/IClientChargeSettingRelation/ClientChargeSettingRelation_InsertResponse" +
            "")]
        void ClientChargeSettingRelation_Insert(Model.EntityClientChargeSettingRelation objEntityClientChargeSettingRelation);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientChargeSettingRelation/ClientChargeSettingRelation_Update", ReplyAction="http://tempuri.org/IClientChargeSettingRelation/ClientChargeSettingRelation_UpdateResponse" +
            "")]
        void ClientChargeSettingRelation_Update(Model.EntityClientChargeSettingRelation objEntityClientChargeSettingRelation);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientChargeSettingRelation/ClientChargeSettingRelation_GetByClient" +
            "ID", ReplyAction="http://tempuri.org/IClientChargeSettingRelation/ClientChargeSettingRelation_GetByClient" +
            "IDResponse")]
        Model.EntityClientChargeSettingRelationExt[] ClientChargeSettingRelation_GetByClientID(int intClientID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientChargeSettingRelation/ClientChargeSettingRelation_DeleteByR" +
            "elationIDs", ReplyAction="http://tempuri.org/IClientChargeSettingRelation/ClientChargeSettingRelation_DeleteByR" +
            "elationIDsResponse")]
        void ClientChargeSettingRelation_DeleteByRelationIDs(string strOperateman, int[] listClientChargeSettingRelationID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientChargeSettingRelation/ClientChargeSettingRelation_BatchEditCh" +
            "argeStartDay", ReplyAction="http://tempuri.org/IClientChargeSettingRelation/ClientChargeSettingRelation_BatchEditCh" +
            "argeStartDayResponse")]
        void ClientChargeSettingRelation_BatchEditChargeStartDay(string strOperateman, int[] listClientChargeSettingRelationID, System.DateTime dtmChargeStartDay);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientChargeSettingRelation/ClientChargeSettingRelation_BatchEditCh" +
            "argeEndDay", ReplyAction="http://tempuri.org/IClientChargeSettingRelation/ClientChargeSettingRelation_BatchEditCh" +
            "argeEndDayResponse")]
        void ClientChargeSettingRelation_BatchEditChargeEndDay(string strOperateman, int[] listClientChargeSettingRelationID, System.Nullable<System.DateTime> dtmChargeEndDay);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientChargeSettingRelation/ClientChargeSettingRelation_ImportRela" +
            "tionFromExcel", ReplyAction="http://tempuri.org/IClientChargeSettingRelation/ClientChargeSettingRelation_ImportRela" +
            "tionFromExcelResponse")]
        System.Collections.Generic.Dictionary<int, string> ClientChargeSettingRelation_ImportRelationFromExcel(int intApartmentInfoID, Model.ViewImportUnChargeByDate[] listViewImportUnCharge);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientChargeSettingRelation/ClientChargeSettingRelation_BatchEditCh" +
            "argeSettingDetailID", ReplyAction="http://tempuri.org/IClientChargeSettingRelation/ClientChargeSettingRelation_BatchEditCh" +
            "argeSettingDetailIDResponse")]
        void ClientChargeSettingRelation_BatchEditChargeSettingDetailID(string strOperateman, int[] listClientChargeSettingRelationID, int intNewChargeSettingDetailID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientChargeSettingRelation/ClientChargeSettingRelation_AdjustChar" +
            "geSettingDetai", ReplyAction="http://tempuri.org/IClientChargeSettingRelation/ClientChargeSettingRelation_AdjustChar" +
            "geSettingDetaiResponse")]
        void ClientChargeSettingRelation_AdjustChargeSettingDetai(int intOldChargeSettingDetailID, int intNewChargeSettingDetailID, System.DateTime dtmStartDate, int[] listBuildingIDs);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="IClientEllavioRelated")]
    public interface IClientEllavioRelated
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientEllavioRelated/ClientEllavioRelated_GetByResidentID", ReplyAction="http://tempuri.org/IClientEllavioRelated/ClientEllavioRelated_GetByResidentIDResponse" +
            "")]
        Model.EntityClientEllavioRelated ClientEllavioRelated_GetByResidentID(string strResidentId, string strAddressIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientEllavioRelated/ClientEllavioRelated_BindResidentToGalderix", ReplyAction="http://tempuri.org/IClientEllavioRelated/ClientEllavioRelated_BindResidentToGalderixResponse" +
            "")]
        string ClientEllavioRelated_BindResidentToGalderix(int intApartmentInfoID, string strResidentId, string strHouseCode, string strAddressIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientEllavioRelated/ClientEllavioRelated_UnbindResidentFromGalderix", ReplyAction="http://tempuri.org/IClientEllavioRelated/ClientEllavioRelated_UnbindResidentFromGalderixResponse" +
            "")]
        string ClientEllavioRelated_UnbindResidentFromGalderix(string strResidentId, string strAddressIds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientEllavioRelated/ClientEllavioRelated_GetBindHouseCode", ReplyAction="http://tempuri.org/IClientEllavioRelated/ClientEllavioRelated_GetBindHouseCodeResponse" +
            "")]
        string[] ClientEllavioRelated_GetBindHouseCode(string[] listResidentId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientEllavioRelated/ClientEllavioRelated_GetClientListByResidentID", ReplyAction="http://tempuri.org/IClientEllavioRelated/ClientEllavioRelated_GetClientListByResidentIDResponse" +
            "")]
        Model.EntityClientEllavioRelated[] ClientEllavioRelated_GetClientListByResidentID(string strResidentId);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="IClientRelated")]
    public interface IClientRelated
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientRelated/ClientRelated_GetByClientID", ReplyAction="http://tempuri.org/IClientRelated/ClientRelated_GetByClientIDResponse" +
            "")]
        Model.ViewClientRelated[] ClientRelated_GetByClientID(int intClientID, int intApartmentInfoID, bool blnUpdateMoney);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientRelated/ClientRelated_UpdateClientRelated", ReplyAction="http://tempuri.org/IClientRelated/ClientRelated_UpdateClientRelatedResponse" +
            "")]
        void ClientRelated_UpdateClientRelated(string strClientIDs, int intApartmentInfoID);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ICustomerService")]
    public interface ICustomerService
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/CustomerService_Insert", ReplyAction="http://tempuri.org/ICustomerService/CustomerService_InsertResponse" +
            "")]
        int CustomerService_Insert(Model.EntityCustomerService objEntityCustomerService, bool blnPrint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/CustomerService_GetByID", ReplyAction="http://tempuri.org/ICustomerService/CustomerService_GetByIDResponse" +
            "")]
        Model.EntityCustomerService CustomerService_GetByID(int intCustomerServiceID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/CustomerService_GetViewCustomerServiceList", ReplyAction="http://tempuri.org/ICustomerService/CustomerService_GetViewCustomerServiceListRespon" +
            "se")]
        Model.ViewCustomerService[] CustomerService_GetViewCustomerServiceList(int intApartmentInfoID, System.Nullable<System.DateTime> dtmRegistStartDate, System.Nullable<System.DateTime> dtmRegistEndDate, string strHouseCode, string strClientOrAreaName, int[] listBuildingID, System.Nullable<int> intServiceType, string strPrintSn, System.Nullable<int> intStatus);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/CustomerService_GetViewCustomerServiceDetail", ReplyAction="http://tempuri.org/ICustomerService/CustomerService_GetViewCustomerServiceDetailRes" +
            "ponse")]
        Model.ViewCustomerServiceDetail CustomerService_GetViewCustomerServiceDetail(int intCustomerServiceID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/CustomerService_Update", ReplyAction="http://tempuri.org/ICustomerService/CustomerService_UpdateResponse" +
            "")]
        void CustomerService_Update(Model.EntityCustomerService objEntityCustomerService, bool blnPrint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ICustomerService/CustomerService_ClearService", ReplyAction="http://tempuri.org/ICustomerService/CustomerService_ClearServiceResponse" +
            "")]
        void CustomerService_ClearService(string strOperateman, int intApartmentInfoID);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="IDealCustomerService")]
    public interface IDealCustomerService
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDealCustomerService/DealCustomerService_GetByCustomerServiceID", ReplyAction="http://tempuri.org/IDealCustomerService/DealCustomerService_GetByCustomerServiceIDRespon" +
            "se")]
        Model.EntityDealCustomerService DealCustomerService_GetByCustomerServiceID(int intCustomerServiceID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDealCustomerService/DealCustomerService_Update", ReplyAction="http://tempuri.org/IDealCustomerService/DealCustomerService_UpdateResponse" +
            "")]
        void DealCustomerService_Update(Model.EntityDealCustomerService objEntityDealCustomerService);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="IFamilyMember")]
    public interface IFamilyMember
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFamilyMember/FamilyMember_GetList", ReplyAction="http://tempuri.org/IFamilyMember/FamilyMember_GetListResponse" +
            "")]
        Model.EntityFamilyMember[] FamilyMember_GetList();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFamilyMember/FamilyMember_GetByID", ReplyAction="http://tempuri.org/IFamilyMember/FamilyMember_GetByIDResponse" +
            "")]
        Model.EntityFamilyMember FamilyMember_GetByID(int intFamilyMemberID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFamilyMember/FamilyMember_DeleteByID", ReplyAction="http://tempuri.org/IFamilyMember/FamilyMember_DeleteByIDResponse" +
            "")]
        void FamilyMember_DeleteByID(int intFamilyMemberID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFamilyMember/FamilyMember_Insert", ReplyAction="http://tempuri.org/IFamilyMember/FamilyMember_InsertResponse" +
            "")]
        void FamilyMember_Insert(Model.EntityFamilyMember objEntityFamilyMember);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFamilyMember/FamilyMember_Update", ReplyAction="http://tempuri.org/IFamilyMember/FamilyMember_UpdateResponse" +
            "")]
        void FamilyMember_Update(Model.EntityFamilyMember objEntityFamilyMember);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFamilyMember/FamilyMember_GetByClientID", ReplyAction="http://tempuri.org/IFamilyMember/FamilyMember_GetByClientIDResponse" +
            "")]
        Model.EntityFamilyMember[] FamilyMember_GetByClientID(int intClientID);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="IFileManage")]
    public interface IFileManage
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IFileManage/FileManage_GetStream", ReplyAction="http://tempuri.org/IFileManage/FileManage_GetStreamResponse")]
        System.IO.Stream FileManage_GetStream(string strFileName);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="IGenChargeItem")]
    public interface IGenChargeItem
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGenChargeItem/GenChargeItem_GetChargeItem", ReplyAction="http://tempuri.org/IGenChargeItem/GenChargeItem_GetChargeItemResponse" +
            "")]
        Model.ViewChargeItem[] GenChargeItem_GetChargeItem(out string strError, int intApartmentInfoID, int[] listClientID, System.DateTime dtmStartDate, System.Nullable<System.DateTime> dtmEndDate, int[] listChargeSettingID, bool blnIgnoreUnchargeDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IGenChargeItem/GenChargeItem_GetAutopayItem", ReplyAction="http://tempuri.org/IGenChargeItem/GenChargeItem_GetAutopayItemResponse" +
            "")]
        Model.ViewChargeItem[] GenChargeItem_GetAutopayItem(int intApartmentInfoID, string strHouseCode, System.Nullable<int> intBuildingID, int intAutopayYearMonth, int[] listChargeSettingID);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="IHouse")]
    public interface IHouse
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHouse/House_GetList", ReplyAction="http://tempuri.org/IHouse/House_GetListResponse")]
        Model.EntityHouse[] House_GetList();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHouse/House_GetByID", ReplyAction="http://tempuri.org/IHouse/House_GetByIDResponse")]
        Model.EntityHouse House_GetByID(int intHouseID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHouse/House_DeleteByID", ReplyAction="http://tempuri.org/IHouse/House_DeleteByIDResponse")]
        void House_DeleteByID(string strOperateman, int intHouseID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHouse/House_DeleteByHouseIDs", ReplyAction="http://tempuri.org/IHouse/House_DeleteByHouseIDsResponse")]
        void House_DeleteByHouseIDs(string strOperateman, int[] listHouseID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHouse/House_Insert", ReplyAction="http://tempuri.org/IHouse/House_InsertResponse")]
        void House_Insert(Model.EntityHouse objEntityHouse);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHouse/House_Update", ReplyAction="http://tempuri.org/IHouse/House_UpdateResponse")]
        void House_Update(Model.EntityHouse objEntityHouse);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHouse/House_GetCodes", ReplyAction="http://tempuri.org/IHouse/House_GetCodesResponse")]
        string[] House_GetCodes(int intApartmentInfoID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHouse/House_GetTotalCount", ReplyAction="http://tempuri.org/IHouse/House_GetTotalCountResponse")]
        int House_GetTotalCount();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHouse/House_ImportClient", ReplyAction="http://tempuri.org/IHouse/House_ImportClientResponse")]
        void House_ImportClient(string strOperateman, Model.ViewClientImport[] listClientImport, int intApartmentInfoID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHouse/House_IsExistHousecode", ReplyAction="http://tempuri.org/IHouse/House_IsExistHousecodeResponse")]
        bool House_IsExistHousecode(string strHouseCode, int intApartmentInfoID, System.Nullable<int> intExcludeHouseID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHouse/House_GetHouseByClientID", ReplyAction="http://tempuri.org/IHouse/House_GetHouseByClientIDResponse")]
        Model.EntityHouse House_GetHouseByClientID(int intClientID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHouse/House_SetBatchBuildingStatus", ReplyAction="http://tempuri.org/IHouse/House_SetBatchBuildingStatusResponse")]
        void House_SetBatchBuildingStatus(int[] listHouseID, int intBuildingStatus);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHouse/House_SetBatchFloorArea", ReplyAction="http://tempuri.org/IHouse/House_SetBatchFloorAreaResponse")]
        void House_SetBatchFloorArea(string strOperateman, int[] listHouseID, decimal decFloorArea);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHouse/House_SetBatchInsideArea", ReplyAction="http://tempuri.org/IHouse/House_SetBatchInsideAreaResponse")]
        void House_SetBatchInsideArea(string strOperateman, int[] listHouseID, decimal decInsideArea);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHouse/House_SetBatchSharedArea", ReplyAction="http://tempuri.org/IHouse/House_SetBatchSharedAreaResponse")]
        void House_SetBatchSharedArea(string strOperateman, int[] listHouseID, decimal decSharedArea);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHouse/House_GetBuildingStatusList", ReplyAction="http://tempuri.org/IHouse/House_GetBuildingStatusListResponse")]
        Model.ViewBuildingStatus[] House_GetBuildingStatusList(int intApartmentInfoID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IHouse/House_SetBatchBuildingID", ReplyAction="http://tempuri.org/IHouse/House_SetBatchBuildingIDResponse")]
        void House_SetBatchBuildingID(int[] listHouseID, int intBuildingID);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="IMeter")]
    public interface IMeter
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMeter/Meter_GetMeterInputList", ReplyAction="http://tempuri.org/IMeter/Meter_GetMeterInputListResponse")]
        Model.ViewMeterInput[] Meter_GetMeterInputList(int intApartmentInfoID, int intYearMonth, int[] listChargeSettingID, int[] listBuildingID, string strHouseCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMeter/Meter_SaveMeterData", ReplyAction="http://tempuri.org/IMeter/Meter_SaveMeterDataResponse")]
        int Meter_SaveMeterData(Model.ViewMeterInput objViewMeterInput, int intYearMonth);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMeter/Meter_MoveDataToMonth", ReplyAction="http://tempuri.org/IMeter/Meter_MoveDataToMonthResponse")]
        string[] Meter_MoveDataToMonth(int[] listMeterID, int intNewYearMonth);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMeter/Meter_EmptyData", ReplyAction="http://tempuri.org/IMeter/Meter_EmptyDataResponse")]
        void Meter_EmptyData(int[] listMeterID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMeter/Meter_GetByMeterID", ReplyAction="http://tempuri.org/IMeter/Meter_GetByMeterIDResponse")]
        Model.EntityMeter Meter_GetByMeterID(int intMeterID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMeter/Meter_ImportMeterDataFromExcel", ReplyAction="http://tempuri.org/IMeter/Meter_ImportMeterDataFromExcelResponse")]
        System.Collections.Generic.Dictionary<int, string> Meter_ImportMeterDataFromExcel(int intApartmentInfoID, int intMeterYearMonth, bool blnReplaceData, Model.ViewImportMeter[] listViewImportMeterInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMeter/Meter_GetMeterQueryList", ReplyAction="http://tempuri.org/IMeter/Meter_GetMeterQueryListResponse")]
        Model.ViewMeterInput[] Meter_GetMeterQueryList(int intApartmentInfoID, int intBeginYearMonth, int intEndYearMonth, int[] listChargeSettingID, int[] listBuildingID, string strHouseCode);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="IOperateLog")]
    public interface IOperateLog
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOperateLog/OperateLog_ClearOperateLog", ReplyAction="http://tempuri.org/IOperateLog/OperateLog_ClearOperateLogResponse")]
        void OperateLog_ClearOperateLog(int intApartmentInfoID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOperateLog/OperateLog_GetOperateLogList", ReplyAction="http://tempuri.org/IOperateLog/OperateLog_GetOperateLogListResponse")]
        Model.ViewOperateLog[] OperateLog_GetOperateLogList(int intApartmentInfoID, System.Nullable<System.DateTime> dtmStartDate, System.Nullable<System.DateTime> dtmEndDate, string strOperateType, string strOperateMan, string strKeyWord);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOperateLog/OperateLog_DeleteByIDs", ReplyAction="http://tempuri.org/IOperateLog/OperateLog_DeleteByIDsResponse")]
        void OperateLog_DeleteByIDs(int[] listOperateLogIDs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IOperateLog/OperateLog_InsertOperateLog", ReplyAction="http://tempuri.org/IOperateLog/OperateLog_InsertOperateLogResponse")]
        void OperateLog_InsertOperateLog(string strOperateType, string strOperateMan, string strContent, int intApartmentInfoID);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="IParkArea")]
    public interface IParkArea
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IParkArea/ParkArea_GetList", ReplyAction="http://tempuri.org/IParkArea/ParkArea_GetListResponse")]
        Model.EntityParkArea[] ParkArea_GetList();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IParkArea/ParkArea_GetByID", ReplyAction="http://tempuri.org/IParkArea/ParkArea_GetByIDResponse")]
        Model.EntityParkArea ParkArea_GetByID(int intParkAreaID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IParkArea/ParkArea_DeleteByID", ReplyAction="http://tempuri.org/IParkArea/ParkArea_DeleteByIDResponse")]
        void ParkArea_DeleteByID(string strOperateman, int intParkAreaID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IParkArea/ParkArea_Insert", ReplyAction="http://tempuri.org/IParkArea/ParkArea_InsertResponse")]
        void ParkArea_Insert(Model.EntityParkArea objEntityParkArea);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IParkArea/ParkArea_Update", ReplyAction="http://tempuri.org/IParkArea/ParkArea_UpdateResponse")]
        void ParkArea_Update(Model.EntityParkArea objEntityParkArea);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IParkArea/ParkArea_GetParkAreaByApartmentInfoID", ReplyAction="http://tempuri.org/IParkArea/ParkArea_GetParkAreaByApartmentInfoIDResponse")]
        Model.EntityParkArea[] ParkArea_GetParkAreaByApartmentInfoID(int intApartmentInfoID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IParkArea/ParkArea_SortParkArea", ReplyAction="http://tempuri.org/IParkArea/ParkArea_SortParkAreaResponse")]
        void ParkArea_SortParkArea(System.Collections.Generic.Dictionary<int, int> dicSort);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IParkArea/ParkArea_ClearParkInfo", ReplyAction="http://tempuri.org/IParkArea/ParkArea_ClearParkInfoResponse")]
        void ParkArea_ClearParkInfo(int intApartmentInfoID);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="IParkInfo")]
    public interface IParkInfo
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IParkInfo/ParkInfo_GetList", ReplyAction="http://tempuri.org/IParkInfo/ParkInfo_GetListResponse")]
        Model.EntityParkInfo[] ParkInfo_GetList();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IParkInfo/ParkInfo_GetByID", ReplyAction="http://tempuri.org/IParkInfo/ParkInfo_GetByIDResponse")]
        Model.EntityParkInfo ParkInfo_GetByID(int intParkInfoID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IParkInfo/ParkInfo_DeleteByID", ReplyAction="http://tempuri.org/IParkInfo/ParkInfo_DeleteByIDResponse")]
        void ParkInfo_DeleteByID(int intParkInfoID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IParkInfo/ParkInfo_Insert", ReplyAction="http://tempuri.org/IParkInfo/ParkInfo_InsertResponse")]
        void ParkInfo_Insert(Model.EntityParkInfo objEntityParkInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IParkInfo/ParkInfo_Update", ReplyAction="http://tempuri.org/IParkInfo/ParkInfo_UpdateResponse")]
        void ParkInfo_Update(Model.EntityParkInfo objEntityParkInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IParkInfo/ParkInfo_DeleteByParkInfoID", ReplyAction="http://tempuri.org/IParkInfo/ParkInfo_DeleteByParkInfoIDResponse")]
        void ParkInfo_DeleteByParkInfoID(int intParkInfoID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IParkInfo/ParkInfo_DeleteByParkInfoIDs", ReplyAction="http://tempuri.org/IParkInfo/ParkInfo_DeleteByParkInfoIDsResponse")]
        void ParkInfo_DeleteByParkInfoIDs(int[] listParkInfoID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IParkInfo/ParkInfo_SetBatchFloorArea", ReplyAction="http://tempuri.org/IParkInfo/ParkInfo_SetBatchFloorAreaResponse")]
        void ParkInfo_SetBatchFloorArea(int[] listParkInfoID, decimal decFloorArea);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IParkInfo/ParkInfo_SetBatchParkInfoStatus", ReplyAction="http://tempuri.org/IParkInfo/ParkInfo_SetBatchParkInfoStatusResponse")]
        void ParkInfo_SetBatchParkInfoStatus(int[] listParkInfoID, int intParkStatus);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IParkInfo/ParkInfo_SetBatchAreaID", ReplyAction="http://tempuri.org/IParkInfo/ParkInfo_SetBatchAreaIDResponse")]
        void ParkInfo_SetBatchAreaID(int[] listParkInfoID, int intParkAreaID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IParkInfo/ParkInfo_GetParkCodes", ReplyAction="http://tempuri.org/IParkInfo/ParkInfo_GetParkCodesResponse")]
        string[] ParkInfo_GetParkCodes(int intApartmentInfoID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IParkInfo/ParkInfo_ImportPark", ReplyAction="http://tempuri.org/IParkInfo/ParkInfo_ImportParkResponse")]
        void ParkInfo_ImportPark(Model.ViewParkImport[] listParkImport, int intApartmentInfoID);
    }
}
