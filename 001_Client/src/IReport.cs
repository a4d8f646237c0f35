using System;


[System.ServiceModel.ServiceContractAttribute(ConfigurationName="IReport")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
public interface IReport
{
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReport/Report_GetChargedHistory", ReplyAction="http://tempuri.org/IReport/Report_GetChargedHistoryResponse")]
    Model.ViewChargedHistory[] Report_GetChargedHistory(
                int intApartmentInfoID, 
                System.Nullable<System.DateTime> dtmOperateStartDate, 
                System.Nullable<System.DateTime> dtmOperateEndDate, 
                string strPrintSn, 
                int[] listBuildingID, 
                int[] listChargeSettingI, 
                string strOperatorName, 
                string strHouseCode, 
                string strClientName, 
                System.Nullable<int> intClientID, 
                System.Nullable<int> intChargeStatus, 
                string strOuterClientName, 
                int[] listPayWayID, 
                Model.ViewChargedHistory.OrderyWay enumOrderWay, 
                System.Nullable<int> intCompanyID, 
                System.Nullable<int> intTicketType, 
                int[] listAuditStatus, 
                System.Nullable<System.DateTime> dtmStartDateFrom, 
                System.Nullable<System.DateTime> dtmStartDateTo, 
                string strBatchMemo);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReport/Report_GetViewSettingByMonth", ReplyAction="http://tempuri.org/IReport/Report_GetViewSettingByMonthResponse")]
    Model.ViewSettingByMonth[] Report_GetViewSettingByMonth(
                int intApartmentInfoID, 
                int[] listBuildingID, 
                int[] listChargeSettingID, 
                int intStartYearMonth, 
                int intEndYearMonth, 
                System.Nullable<Model.ViewSettingByMonth.ChargeStatus> enumChargeStatus, 
                System.DateTime dtmOperateEndDate);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReport/Report_GetViewChargeSettingByMonthDetail", ReplyAction="http://tempuri.org/IReport/Report_GetViewChargeSettingByMonthDetailResponse")]
    Model.ViewChargeSettingByMonthDetail Report_GetViewChargeSettingByMonthDetail(
                int intClientID, 
                int intYearMonth, 
                int intChargeSettingID);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReport/Report_GetViewMoneyByDay", ReplyAction="http://tempuri.org/IReport/Report_GetViewMoneyByDayResponse")]
    Model.ViewMoneyByDay[] Report_GetViewMoneyByDay(
                int intApartmentInfoID, 
                System.DateTime dtmStartDay, 
                System.DateTime dtmEndDay, 
                int[] listChargeSettingID, 
                int[] listBuildingID, 
                int[] listPayWayID, 
                string strOperateMan, 
                int[] listAuditStatus, 
                Model.ViewMoneyByDay.DisplayWay enumDisplayWay);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReport/Report_GetViewMoneyByDayAndApartment", ReplyAction="http://tempuri.org/IReport/Report_GetViewMoneyByDayAndApartmentResponse")]
    Model.ViewMoneyByDay[] Report_GetViewMoneyByDayAndApartment(System.DateTime dtmStartDay, System.DateTime dtmEndDay);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReport/Report_GetViewMoneyByBuilding", ReplyAction="http://tempuri.org/IReport/Report_GetViewMoneyByBuildingResponse")]
    Model.ViewMoneyByBuilding[] Report_GetViewMoneyByBuilding(
                int intApartmentInfoID, 
                System.DateTime dtmStartDay, 
                System.DateTime dtmEndDay, 
                int[] listChargeSettingID, 
                int[] listBuildingID, 
                int[] listPayWayID);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReport/Report_GetExemptDetail", ReplyAction="http://tempuri.org/IReport/Report_GetExemptDetailResponse")]
    Model.ViewChargedHistory[] Report_GetExemptDetail(
                int intApartmentInfoID, 
                System.DateTime dtmStart, 
                System.DateTime dtmEnd, 
                int[] listChargeSettingID, 
                int[] listBuildingID, 
                int[] listPayID, 
                int[] listAuditStatus, 
                System.Nullable<System.DateTime> dtmStartDateFrom, 
                System.Nullable<System.DateTime> dtmStartDateTo, 
                string strExemptMemo);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReport/Report_GetUseAccountDetail", ReplyAction="http://tempuri.org/IReport/Report_GetUseAccountDetailResponse")]
    Model.ViewChargedHistory[] Report_GetUseAccountDetail(
                int intApartmentInfoID, 
                System.DateTime dtmStart, 
                System.DateTime dtmEnd, 
                System.Nullable<System.DateTime> dtmStartDateFrom, 
                System.Nullable<System.DateTime> dtmStartDateTo, 
                int[] listChargeSettingID, 
                int[] listBuildingID, 
                string strHouseCode, 
                int[] listPayID, 
                int[] listAuditStatus);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReport/Report_GetLateFeeDetail", ReplyAction="http://tempuri.org/IReport/Report_GetLateFeeDetailResponse")]
    Model.ViewChargedHistory[] Report_GetLateFeeDetail(
                int intApartmentInfoID, 
                System.DateTime dtmStart, 
                System.DateTime dtmEnd, 
                int[] listChargeSettingID, 
                int[] listBuildingID, 
                int[] listPayID, 
                int[] listAuditStatus);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReport/Report_GetUnChargeList", ReplyAction="http://tempuri.org/IReport/Report_GetUnChargeListResponse")]
    Model.ViewChargeItem[] Report_GetUnChargeList(
                out string strError, 
                int intApartmentInfoID, 
                System.DateTime dtmStart, 
                System.DateTime dtmEnd, 
                int[] listChargeSettingID, 
                int[] listBuildingID, 
                string strHouseCode, 
                int[] listBuildingStatus, 
                System.Nullable<int> intCompanyID, 
                string strClientName, 
                bool blnIgnorePeridType);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReport/Report_GetUnChargeEllavioList", ReplyAction="http://tempuri.org/IReport/Report_GetUnChargeEllavioListResponse")]
    Model.ViewChargeItem[] Report_GetUnChargeEllavioList(out int intTotalResult, int intApartmentInfoID, System.DateTime dtmStart, System.DateTime dtmEnd, int intOrderyWay, int intPageIndex, int intPageSzie, string strHouseCode, string strClientName);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReport/Report_GetViewChargeRate", ReplyAction="http://tempuri.org/IReport/Report_GetViewChargeRateResponse")]
    Model.ViewChargeRate[] Report_GetViewChargeRate(
                int intApartmentInfoID, 
                System.DateTime dtmStartDate, 
                System.DateTime dtmEndDate, 
                System.DateTime dtmOperateEndDate, 
                int[] intChargeSettingID, 
                int[] listBuildingID, 
                int[] listBuildingStatus);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReport/Report_GetViewChargeRateByApartment", ReplyAction="http://tempuri.org/IReport/Report_GetViewChargeRateByApartmentResponse")]
    Model.ViewChargeRate[] Report_GetViewChargeRateByApartment(
                System.DateTime dtmStartDate, 
                System.DateTime dtmEndDate, 
                System.DateTime dtmOperateEndDate);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReport/Report_GetChargeRate_Charged_Detail", ReplyAction="http://tempuri.org/IReport/Report_GetChargeRate_Charged_DetailResponse")]
    Model.ViewChargedHistory[] Report_GetChargeRate_Charged_Detail(
                int intApartmentInfoID, 
                System.Nullable<System.DateTime> dtmStartDate, 
                System.DateTime dtmEndDate, 
                System.DateTime dtmOperateEndDate, 
                int[] listChargeSettingID, 
                int[] listBuildingID, 
                int[] listBuildingStatus);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReport/Report_GetChargeRate_Charged_DetailByOperateSpan", ReplyAction="http://tempuri.org/IReport/Report_GetChargeRate_Charged_DetailByOperateSpanResponse")]
    Model.ViewChargedHistory[] Report_GetChargeRate_Charged_DetailByOperateSpan(
                int intApartmentInfoID, 
                System.Nullable<System.DateTime> dtmStartDate, 
                System.DateTime dtmEndDate, 
                System.DateTime dtmOperateBeginDate, 
                System.DateTime dtmOperateEndDate, 
                int[] listChargeSettingID, 
                int[] listBuildingID, 
                int[] listBuildingStatus);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReport/Report_GetPrepayDetail", ReplyAction="http://tempuri.org/IReport/Report_GetPrepayDetailResponse")]
    Model.ViewChargedHistory[] Report_GetPrepayDetail(
                int intApartmentInfoID, 
                System.DateTime dtmStart, 
                System.DateTime dtmEnd, 
                int[] listChargeSettingID, 
                int[] listBuildingID);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReport/Report_SendUnchargeSms", ReplyAction="http://tempuri.org/IReport/Report_SendUnchargeSmsResponse")]
    string Report_SendUnchargeSms(string strSenderName, int intApartmentInfoID, Model.ViewChargeItem[] listViewChargeItem, string strMsgContent);

    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReport/Report_GetMsgLogList", ReplyAction="http://tempuri.org/IReport/Report_GetMsgLogListResponse")]
    Model.EntityMsgLog[] Report_GetMsgLogList(int intApartmentInfoID, string strSenderName, string strReceiverName, System.Nullable<System.DateTime> dtmSendStartDate, System.Nullable<System.DateTime> dtmSendEndDate, string strContent);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReport/Report_DeleteMsgLog", ReplyAction="http://tempuri.org/IReport/Report_DeleteMsgLogResponse")]
    void Report_DeleteMsgLog(int[] listMsgLogID);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReport/Report_GetChargeRate_ShouldCharge_Detail", ReplyAction="http://tempuri.org/IReport/Report_GetChargeRate_ShouldCharge_DetailResponse")]
    Model.ViewShouldCharge[] Report_GetChargeRate_ShouldCharge_Detail(
                int intApartmentInfoID, 
                System.DateTime dtmStartDate, 
                System.DateTime dtmEndDate, 
                System.DateTime dtmOperateEndDate, 
                int[] listChargeSettingID, 
                int[] listBuildingID, 
                System.Nullable<int> intClientID, 
                int[] listBuildingStatus, 
                string strHouseCode);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReport/Report_GetViewClientAccountList", ReplyAction="http://tempuri.org/IReport/Report_GetViewClientAccountListResponse")]
    Model.ViewClientAccount[] Report_GetViewClientAccountList(int intApartmentInfoID);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReport/Report_GetViewMoneyByPeriod", ReplyAction="http://tempuri.org/IReport/Report_GetViewMoneyByPeriodResponse")]
    Model.ViewMoneyByPeriod[] Report_GetViewMoneyByPeriod(
                int intApartmentInfoID, 
                System.DateTime dtmChargeStartDay, 
                System.DateTime dtmChargeEndDay, 
                System.DateTime dtmPeriodStatDay, 
                System.DateTime dtmPeridEndDay, 
                int[] listChargeSettingID, 
                int[] listBuildingID, 
                int[] listPayWayID, 
                int[] listAuditStatus, 
                int[] listBuildingStatus);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReport/Report_GetViewMoneyByPeriod_Detail", ReplyAction="http://tempuri.org/IReport/Report_GetViewMoneyByPeriod_DetailResponse")]
    Model.ViewChargedHistory[] Report_GetViewMoneyByPeriod_Detail(
                int intApartmentInfoID, 
                System.DateTime dtmOperateStartDate, 
                System.DateTime dtmOperateEndDate, 
                System.Nullable<System.DateTime> dtmPeriodStartDay, 
                System.Nullable<System.DateTime> dtmPeriodEndDay, 
                int[] listChargeSettingID, 
                int[] listBuildingID, 
                int[] listPayWayID, 
                int[] listAuditStatus, 
                int[] listBuildingStatus);

    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReport/Report_GetViewMoneyByClient", ReplyAction="http://tempuri.org/IReport/Report_GetViewMoneyByClientResponse")]
    Model.ViewChargedHistory[] Report_GetViewMoneyByClient(int intApartmentInfoID, System.DateTime dtmStartDay, System.DateTime dtmEndDay, int[] listChargeSettingID, int[] listBuildingID);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReport/Report_GetMsgCountBySender", ReplyAction="http://tempuri.org/IReport/Report_GetMsgCountBySenderResponse")]
    Model.ViewMsgCount[] Report_GetMsgCountBySender(
                int intApartmentInfoID, 
                System.DateTime dtmOperateBeginDate, 
                System.DateTime dtmOperateEndDate, 
                int intMsgMaxCount);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReport/Report_GetMsgCountByDate", ReplyAction="http://tempuri.org/IReport/Report_GetMsgCountByDateResponse")]
    Model.ViewMsgCount[] Report_GetMsgCountByDate(
                int intApartmentInfoID, 
                System.DateTime dtmOperateBeginDate, 
                System.DateTime dtmOperateEndDate, 
                int intMsgMaxCount);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReport/Report_GetViewAuditList", ReplyAction="http://tempuri.org/IReport/Report_GetViewAuditListResponse")]
    Model.ViewAuditCode[] Report_GetViewAuditList(int intApartmentInfoID, System.DateTime dtmAuditStartDate, System.DateTime dtmAuditEndDate);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReport/Report_GetViewAuditByCode", ReplyAction="http://tempuri.org/IReport/Report_GetViewAuditByCodeResponse")]
    Model.ViewAuditDetail[] Report_GetViewAuditByCode(int intApartmentInfoID, string strAuditCode);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReport/Report_GetUseAccountDetailByBatchIDs", ReplyAction="http://tempuri.org/IReport/Report_GetUseAccountDetailByBatchIDsResponse")]
    Model.ViewChargedHistory[] Report_GetUseAccountDetailByBatchIDs(
                int[] listChargeBatchID);
}
