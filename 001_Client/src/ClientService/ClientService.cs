namespace Client.ClientService
{
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="IAuth")]
    public interface IAuth
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuth/Auth_GetList", ReplyAction="http://tempuri.org/IAuth/Auth_GetListResponse")]
        Model.EntityAuth[] Auth_GetList();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IAuth/Auth_GetByUserInfoID", ReplyAction="http://tempuri.org/IAuth/Auth_GetByUserInfoIDResponse")]
        Model.EntityAuth[] Auth_GetByUserInfoID(int intUserInfoID);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="IBuilding")]
    public interface IBuilding
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBuilding/Building_GetByID", ReplyAction="http://tempuri.org/IBuilding/Building_GetByIDResponse")]
        Model.EntityBuilding Building_GetByID(int intBuildingID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBuilding/Building_GetByApartmentInfoID", ReplyAction="http://tempuri.org/IBuilding/Building_GetByApartmentInfoIDResponse")]
        Model.EntityBuilding[] Building_GetByApartmentInfoID(int intApartmentInfoID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBuilding/Building_DeleteByID", ReplyAction="http://tempuri.org/IBuilding/Building_DeleteByIDResponse")]
        void Building_DeleteByID(string strOperateman, int intBuildingID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBuilding/Building_Insert", ReplyAction="http://tempuri.org/IBuilding/Building_InsertResponse")]
        void Building_Insert(string strOperateman, Model.EntityBuilding objEntityBuilding);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBuilding/Building_Update", ReplyAction="http://tempuri.org/IBuilding/Building_UpdateResponse")]
        void Building_Update(string strOperateman, Model.EntityBuilding objEntityBuilding);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBuilding/Building_Sort", ReplyAction="http://tempuri.org/IBuilding/Building_SortResponse")]
        void Building_Sort(System.Collections.Generic.Dictionary<int, int> dicSort);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="IChargeBatch")]
    public interface IChargeBatch
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IChargeBatch/ChargeBatch_ClearChargeBatchData", ReplyAction="http://tempuri.org/IChargeBatch/ChargeBatch_ClearChargeBatchDataResponse")]
        void ChargeBatch_ClearChargeBatchData(string strOperateman, int intApartmentInfoID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IChargeBatch/ChargeBatch_GetChargeBatchAndDetail", ReplyAction="http://tempuri.org/IChargeBatch/ChargeBatch_GetChargeBatchAndDetailResponse")]
        Model.ViewChargeBatchAndDetail ChargeBatch_GetChargeBatchAndDetail(int intChargeBatchID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IChargeBatch/ChargeBatch_UndoCharge", ReplyAction="http://tempuri.org/IChargeBatch/ChargeBatch_UndoChargeResponse")]
        int ChargeBatch_UndoCharge(int intOldChargeBatchID, int[] listChargeBatchDetailID, int[] listChargePrepayDetailID, string strOperateMan, System.Nullable<System.DateTime> dtmOperateDate, string strReturnReason);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IChargeBatch/ChargeBatch_ImportChargedInfoFromExcel", ReplyAction="http://tempuri.org/IChargeBatch/ChargeBatch_ImportChargedInfoFromExcelResponse")]
        System.Collections.Generic.Dictionary<int, string> ChargeBatch_ImportChargedInfoFromExcel(int intApartmentInfoID, Model.ViewImportChargedInfo[] listViewImportChargedInfo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IChargeBatch/ChargeBatch_EditChargeBatch", ReplyAction="http://tempuri.org/IChargeBatch/ChargeBatch_EditChargeBatchResponse")]
        void ChargeBatch_EditChargeBatch(int intChargeBatchID, System.DateTime dtmOperateDate, int intPayWay, int intTicketType, string strPrintSn, string strBatchMemo, string strOperateMan);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IChargeBatch/ChargeBatch_SubmitAudit", ReplyAction="http://tempuri.org/IChargeBatch/ChargeBatch_SubmitAuditResponse")]
        void ChargeBatch_SubmitAudit(int[] listChargeBatchID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IChargeBatch/ChargeBatch_CancelSubmit", ReplyAction="http://tempuri.org/IChargeBatch/ChargeBatch_CancelSubmitResponse")]
        void ChargeBatch_CancelSubmit(int[] listChargeBatchID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IChargeBatch/ChargeBatch_AuditPass", ReplyAction="http://tempuri.org/IChargeBatch/ChargeBatch_AuditPassResponse")]
        void ChargeBatch_AuditPass(int[] listChargeBatchID, string strAuditMemo, string strAuditCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IChargeBatch/ChargeBatch_AuditReturned", ReplyAction="http://tempuri.org/IChargeBatch/ChargeBatch_AuditReturnedResponse")]
        void ChargeBatch_AuditReturned(int[] listChargeBatchID, string strAuditMemo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IChargeBatch/ChargeBatch_DoEllavioCharge", ReplyAction="http://tempuri.org/IChargeBatch/ChargeBatch_DoEllavioChargeResponse")]
        void ChargeBatch_DoEllavioCharge(int intClientID, System.DateTime dtmChargeEndDate, string transaction_id);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="IChargeSetting")]
    public interface IChargeSetting
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IChargeSetting/ChargeSetting_GetList", ReplyAction="http://tempuri.org/IChargeSetting/ChargeSetting_GetListResponse")]
        Model.EntityChargeSetting[] ChargeSetting_GetList(int intApartmentInfoID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IChargeSetting/ChargeSetting_GetByID", ReplyAction="http://tempuri.org/IChargeSetting/ChargeSetting_GetByIDResponse")]
        Model.EntityChargeSetting ChargeSetting_GetByID(int intChargeSettingID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IChargeSetting/ChargeSetting_DeleteByID", ReplyAction="http://tempuri.org/IChargeSetting/ChargeSetting_DeleteByIDResponse")]
        void ChargeSetting_DeleteByID(string strOperateman, int intChargeSettingID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IChargeSetting/ChargeSetting_Insert", ReplyAction="http://tempuri.org/IChargeSetting/ChargeSetting_InsertResponse")]
        int ChargeSetting_Insert(string strOperateman, Model.EntityChargeSetting objEntityChargeSetting);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IChargeSetting/ChargeSetting_Update", ReplyAction="http://tempuri.org/IChargeSetting/ChargeSetting_UpdateResponse")]
        void ChargeSetting_Update(string strOperateman, Model.EntityChargeSetting objEntityChargeSetting);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IChargeSetting/ChargeSetting_IsNameExist", ReplyAction="http://tempuri.org/IChargeSetting/ChargeSetting_IsNameExistResponse")]
        bool ChargeSetting_IsNameExist(int intApartmentInfoID, string strChargeSettingName, System.Nullable<int> intExcludeSettingID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IChargeSetting/ChargeSetting_Sort", ReplyAction="http://tempuri.org/IChargeSetting/ChargeSetting_SortResponse")]
        void ChargeSetting_Sort(System.Collections.Generic.Dictionary<int, int> dicSort);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IChargeSetting/ChargeSetting_GetByChargeType", ReplyAction="http://tempuri.org/IChargeSetting/ChargeSetting_GetByChargeTypeResponse")]
        Model.EntityChargeSetting[] ChargeSetting_GetByChargeType(Model.EntityChargeSetting.EnumChargetype enumChargeType, int intApartmentInfoID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IChargeSetting/ChargeSetting_GetBySettingNames", ReplyAction="http://tempuri.org/IChargeSetting/ChargeSetting_GetBySettingNamesResponse")]
        Model.EntityChargeSetting[] ChargeSetting_GetBySettingNames(int intApartmentInfoID, string[] listSettingName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IChargeSetting/ChargeSetting_GetTempAndForgift", ReplyAction="http://tempuri.org/IChargeSetting/ChargeSetting_GetTempAndForgiftResponse")]
        Model.EntityChargeSetting[] ChargeSetting_GetTempAndForgift(int intApartmentInfoID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IChargeSetting/ChargeSetting_GetMeter", ReplyAction="http://tempuri.org/IChargeSetting/ChargeSetting_GetMeterResponse")]
        Model.EntityChargeSetting[] ChargeSetting_GetMeter(int intApartmentInfoID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IChargeSetting/ChargeSetting_ClearChargeSetting", ReplyAction="http://tempuri.org/IChargeSetting/ChargeSetting_ClearChargeSettingResponse")]
        void ChargeSetting_ClearChargeSetting(string strOperateman, int intApartmentInfoID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IChargeSetting/ChargeSetting_MergeChargeSetting", ReplyAction="http://tempuri.org/IChargeSetting/ChargeSetting_MergeChargeSettingResponse")]
        void ChargeSetting_MergeChargeSetting(int intSrcChargeSettingID, int intDstChargeSettingID);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="IChargeSettingDetail")]
    public interface IChargeSettingDetail
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IChargeSettingDetail/ChargeSettingDetail_GetList", ReplyAction="http://tempuri.org/IChargeSettingDetail/ChargeSettingDetail_GetListResponse")]
        Model.EntityChargeSettingDetail[] ChargeSettingDetail_GetList(int intApartmentInfoID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IChargeSettingDetail/ChargeSettingDetail_GetByID", ReplyAction="http://tempuri.org/IChargeSettingDetail/ChargeSettingDetail_GetByIDResponse")]
        Model.EntityChargeSettingDetail ChargeSettingDetail_GetByID(int intChargeSettingDetailID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IChargeSettingDetail/ChargeSettingDetail_DeleteByID", ReplyAction="http://tempuri.org/IChargeSettingDetail/ChargeSettingDetail_DeleteByIDResponse")]
        void ChargeSettingDetail_DeleteByID(string strOperateman, int intChargeSettingDetailID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IChargeSettingDetail/ChargeSettingDetail_Insert", ReplyAction="http://tempuri.org/IChargeSettingDetail/ChargeSettingDetail_InsertResponse")]
        void ChargeSettingDetail_Insert(string strOperateman, Model.EntityChargeSettingDetail objEntityChargeSettingDetail);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IChargeSettingDetail/ChargeSettingDetail_Update", ReplyAction="http://tempuri.org/IChargeSettingDetail/ChargeSettingDetail_UpdateResponse")]
        void ChargeSettingDetail_Update(string strOperateman, Model.EntityChargeSettingDetail objEntityChargeSettingDetail);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IChargeSettingDetail/ChargeSettingDetail_GetByChargeSettingID", ReplyAction="http://tempuri.org/IChargeSettingDetail/ChargeSettingDetail_GetByChargeSettingIDResponse" +
            "")]
        Model.EntityChargeSettingDetail[] ChargeSettingDetail_GetByChargeSettingID(int intChargeSettingID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IChargeSettingDetail/ChargeSettingDetail_SetChargeSettingID", ReplyAction="http://tempuri.org/IChargeSettingDetail/ChargeSettingDetail_SetChargeSettingIDResponse" +
            "")]
        void ChargeSettingDetail_SetChargeSettingID(int intChargeSettingDetailID, int intNewChargeSettingID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IChargeSettingDetail/ChargeSettingDetail_GetByChargeSettingIDs", ReplyAction="http://tempuri.org/IChargeSettingDetail/ChargeSettingDetail_GetByChargeSettingIDsResponse" +
            "")]
        Model.EntityChargeSettingDetail[] ChargeSettingDetail_GetByChargeSettingIDs(int[] listChargeSettingID);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="IClient")]
    public interface IClient
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClient/Client_GetList", ReplyAction="http://tempuri.org/IClient/Client_GetListResponse")]
        Model.EntityClient[] Client_GetList();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClient/Client_GetByID", ReplyAction="http://tempuri.org/IClient/Client_GetByIDResponse")]
        Model.EntityClient Client_GetByID(int intClientID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClient/Client_DeleteByID", ReplyAction="http://tempuri.org/IClient/Client_DeleteByIDResponse")]
        void Client_DeleteByID(string strOperateman, int intClientID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClient/Client_Insert", ReplyAction="http://tempuri.org/IClient/Client_InsertResponse")]
        void Client_Insert(Model.EntityClient objEntityClient);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClient/Client_Update", ReplyAction="http://tempuri.org/IClient/Client_UpdateResponse")]
        void Client_Update(Model.EntityClient objEntityClient);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClient/Client_GetViewList", ReplyAction="http://tempuri.org/IClient/Client_GetViewListResponse")]
        Model.ViewClient[] Client_GetViewList(int intApartmentInfoID, int[] listBuildingID, string strClientName, string strHouseCode, System.Nullable<int> intFloor, System.Nullable<decimal> decFloorArea, int[] listBuildingStatus, System.Nullable<int> intCompanyID, System.Nullable<bool> blnIsLiving, System.Nullable<int> intClientID, System.Nullable<System.DateTime> dtmContractEndDate, string strClientMemo, string strCustomText1, string strCustomText2, int[] listChargeSettingID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClient/Client_AddHouseAndClient", ReplyAction="http://tempuri.org/IClient/Client_AddHouseAndClientResponse")]
        void Client_AddHouseAndClient(string strOperateman, Model.EntityHouse AddedHouse, Model.EntityClient Addedclient, Model.EntityFamilyMember[] listFamilyMember, Model.EntityClientChargeSettingRelation[] listClientChargeSettingRelation);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClient/Client_GetCurrentClientByHouseID", ReplyAction="http://tempuri.org/IClient/Client_GetCurrentClientByHouseIDResponse")]
        Model.EntityClient Client_GetCurrentClientByHouseID(int intHouseID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClient/Client_EditHouseAndClient", ReplyAction="http://tempuri.org/IClient/Client_EditHouseAndClientResponse")]
        void Client_EditHouseAndClient(string strOperateman, Model.EntityHouse EditedHouse, Model.EntityClient Editedclient, Model.EntityFamilyMember[] listFamilyMember, Model.EntityClientChargeSettingRelation[] listClientChargeSettingRelation);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClient/Client_GetByHouseCode", ReplyAction="http://tempuri.org/IClient/Client_GetByHouseCodeResponse")]
        Model.EntityClient[] Client_GetByHouseCode(string strHouseCode, int intApartmentInfoID, bool blnIsLiving);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClient/Client_AddSettingDetail", ReplyAction="http://tempuri.org/IClient/Client_AddSettingDetailResponse")]
        void Client_AddSettingDetail(string strOperateman, int[] listClientID, Model.EntityClientChargeSettingRelation[] listClientChargeSettingRelation, bool blnLeaveOldSetting);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClient/Client_SaveChargeClientData", ReplyAction="http://tempuri.org/IClient/Client_SaveChargeClientDataResponse")]
        int Client_SaveChargeClientData(Model.ViewChargeClientData objViewChargeClientData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClient/Client_SaveAutopayData", ReplyAction="http://tempuri.org/IClient/Client_SaveAutopayDataResponse")]
        Model.ViewAutopayReport[] Client_SaveAutopayData(Model.ViewChargeClientData[] listViewChargeClientData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClient/Client_GetViewClientDetail", ReplyAction="http://tempuri.org/IClient/Client_GetViewClientDetailResponse")]
        Model.ViewClientDetail Client_GetViewClientDetail(int intClientID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClient/Client_GetListByHouseID", ReplyAction="http://tempuri.org/IClient/Client_GetListByHouseIDResponse")]
        Model.EntityClient[] Client_GetListByHouseID(int intHouseID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClient/Client_SetCurrentLiving", ReplyAction="http://tempuri.org/IClient/Client_SetCurrentLivingResponse")]
        void Client_SetCurrentLiving(int intClientID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClient/Client_SetBatchClientMemo", ReplyAction="http://tempuri.org/IClient/Client_SetBatchClientMemoResponse")]
        void Client_SetBatchClientMemo(int[] listClientID, string strClientMemo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClient/Client_GetViewClientAndSetting", ReplyAction="http://tempuri.org/IClient/Client_GetViewClientAndSettingResponse")]
        Model.ViewClientAndSetting[] Client_GetViewClientAndSetting(int intApartmentInfoID, System.Nullable<System.DateTime> dtmMinChargeStartDay, System.Nullable<System.DateTime> dtmMaxChargeStartDay, int[] listBuildingID, System.Nullable<int> intChargeSettingID, System.Nullable<int> intChargeSettingDetailID, string strHouseCode, string strClientName, int[] listBuildingStatus);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClient/Client_ClearClientInfo", ReplyAction="http://tempuri.org/IClient/Client_ClearClientInfoResponse")]
        void Client_ClearClientInfo(string strOperateman, int intApartmentInfoID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClient/Client_GetSortClient", ReplyAction="http://tempuri.org/IClient/Client_GetSortClientResponse")]
        Model.ViewSortClient[] Client_GetSortClient(int intApartmentInfoID, string strClientName, string strHouseCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClient/Client_SortHouse", ReplyAction="http://tempuri.org/IClient/Client_SortHouseResponse")]
        void Client_SortHouse(System.Collections.Generic.Dictionary<int, int> dicSort);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClient/Client_ChargeBatch", ReplyAction="http://tempuri.org/IClient/Client_ChargeBatchResponse")]
        int[] Client_ChargeBatch(Model.ViewChargeItem[] listChargeItem, int intApartmentInfoID, int intPayWay, int intTicketType, string strBatchMemo, string strOperateMan, bool blnSaveChange);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClient/Client_SendCommonMsg", ReplyAction="http://tempuri.org/IClient/Client_SendCommonMsgResponse")]
        string Client_SendCommonMsg(string strSenderName, int intApartmentInfoID, int[] listClientID, string strMsgContent);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClient/Client_CopyPhoneToSmsPhone", ReplyAction="http://tempuri.org/IClient/Client_CopyPhoneToSmsPhoneResponse")]
        int Client_CopyPhoneToSmsPhone(int intApartmentInfoID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClient/Client_GetContractPromptCount", ReplyAction="http://tempuri.org/IClient/Client_GetContractPromptCountResponse")]
        int Client_GetContractPromptCount(int intApartmentInfoID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClient/Client_GetHaveUnchargeClientCount", ReplyAction="http://tempuri.org/IClient/Client_GetHaveUnchargeClientCountResponse")]
        int Client_GetHaveUnchargeClientCount(int intApartmentInfoID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClient/Client_GetWillUnchargeClientCount", ReplyAction="http://tempuri.org/IClient/Client_GetWillUnchargeClientCountResponse")]
        int Client_GetWillUnchargeClientCount(int intApartmentInfoID);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="IClientAccount")]
    public interface IClientAccount
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientAccount/ClientAccount_GetList", ReplyAction="http://tempuri.org/IClientAccount/ClientAccount_GetListResponse")]
        Model.EntityClientAccount[] ClientAccount_GetList();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientAccount/ClientAccount_GetByID", ReplyAction="http://tempuri.org/IClientAccount/ClientAccount_GetByIDResponse")]
        Model.EntityClientAccount ClientAccount_GetByID(int intClientAccountID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientAccount/ClientAccount_DeleteByID", ReplyAction="http://tempuri.org/IClientAccount/ClientAccount_DeleteByIDResponse")]
        void ClientAccount_DeleteByID(int intClientAccountID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientAccount/ClientAccount_Insert", ReplyAction="http://tempuri.org/IClientAccount/ClientAccount_InsertResponse")]
        void ClientAccount_Insert(Model.EntityClientAccount objEntityClientAccount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientAccount/ClientAccount_Update", ReplyAction="http://tempuri.org/IClientAccount/ClientAccount_UpdateResponse")]
        void ClientAccount_Update(Model.EntityClientAccount objEntityClientAccount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientAccount/ClientAccount_GetByClientID", ReplyAction="http://tempuri.org/IClientAccount/ClientAccount_GetByClientIDResponse")]
        Model.EntityClientAccount[] ClientAccount_GetByClientID(int intClientID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientAccount/ClientAccount_GetTotalAccountByClientID", ReplyAction="http://tempuri.org/IClientAccount/ClientAccount_GetTotalAccountByClientIDResponse")]
        decimal ClientAccount_GetTotalAccountByClientID(int intClientID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientAccount/ClientAccount_ClearAccount", ReplyAction="http://tempuri.org/IClientAccount/ClientAccount_ClearAccountResponse")]
        void ClientAccount_ClearAccount(string strOperateman, int intApartmentInfoID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientAccount/ClientAccount_ImportAccountFromExcel", ReplyAction="http://tempuri.org/IClientAccount/ClientAccount_ImportAccountFromExcelResponse")]
        System.Collections.Generic.Dictionary<int, string> ClientAccount_ImportAccountFromExcel(int intApartmentInfoID, Model.ViewImportClientAccount[] listViewImportClientAccount);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientAccount/ClientAccount_GetViewClientAccount", ReplyAction="http://tempuri.org/IClientAccount/ClientAccount_GetViewClientAccountResponse")]
        Model.ViewClientAccount[] ClientAccount_GetViewClientAccount(int intClientID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IClientAccount/ClientAccount_Reassign", ReplyAction="http://tempuri.org/IClientAccount/ClientAccount_ReassignResponse")]
        void ClientAccount_Reassign(int intClientID, System.Collections.Generic.Dictionary<int, decimal> dicNewAccount);
    }
}
