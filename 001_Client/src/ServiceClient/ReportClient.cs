namespace Client.ServiceClient {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class ReportClient : System.ServiceModel.ClientBase<Client.ServiceClient.IReport>, Client.ServiceClient.IReport {
        
        public ReportClient() {
        }
        
        public ReportClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ReportClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ReportClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ReportClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public Model.ViewChargedHistory[] Report_GetChargedHistory(int intApartmentInfoID, System.Nullable<System.DateTime> dtmOperateStartDate, System.Nullable<System.DateTime> dtmOperateEndDate, string strPrintSn, int[] listBuildingID, int[] listChargeSettingI, string strOperatorName, string strHouseCode, string strClientName, System.Nullable<int> intClientID, System.Nullable<int> intChargeStatus, string strOuterClientName, int[] listPayWayID, Model.ViewChargedHistory.OrderyWay enumOrderWay, System.Nullable<int> intCompanyID, System.Nullable<int> intTicketType, int[] listAuditStatus, System.Nullable<System.DateTime> dtmStartDateFrom, System.Nullable<System.DateTime> dtmStartDateTo, string strBatchMemo) {
            return base.Channel.Report_GetChargedHistory(intApartmentInfoID, dtmOperateStartDate, dtmOperateEndDate, strPrintSn, listBuildingID, listChargeSettingI, strOperatorName, strHouseCode, strClientName, intClientID, intChargeStatus, strOuterClientName, listPayWayID, enumOrderWay, intCompanyID, intTicketType, listAuditStatus, dtmStartDateFrom, dtmStartDateTo, strBatchMemo);
        }
        
        public Model.ViewSettingByMonth[] Report_GetViewSettingByMonth(int intApartmentInfoID, int[] listBuildingID, int[] listChargeSettingID, int intStartYearMonth, int intEndYearMonth, System.Nullable<Model.ViewSettingByMonth.ChargeStatus> enumChargeStatus, System.DateTime dtmOperateEndDate) {
            return base.Channel.Report_GetViewSettingByMonth(intApartmentInfoID, listBuildingID, listChargeSettingID, intStartYearMonth, intEndYearMonth, enumChargeStatus, dtmOperateEndDate);
        }
        
        public Model.ViewChargeSettingByMonthDetail Report_GetViewChargeSettingByMonthDetail(int intClientID, int intYearMonth, int intChargeSettingID) {
            return base.Channel.Report_GetViewChargeSettingByMonthDetail(intClientID, intYearMonth, intChargeSettingID);
        }
        
        public Model.ViewMoneyByDay[] Report_GetViewMoneyByDay(int intApartmentInfoID, System.DateTime dtmStartDay, System.DateTime dtmEndDay, int[] listChargeSettingID, int[] listBuildingID, int[] listPayWayID, string strOperateMan, int[] listAuditStatus, Model.ViewMoneyByDay.DisplayWay enumDisplayWay) {
            return base.Channel.Report_GetViewMoneyByDay(intApartmentInfoID, dtmStartDay, dtmEndDay, listChargeSettingID, listBuildingID, listPayWayID, strOperateMan, listAuditStatus, enumDisplayWay);
        }
        
        public Model.ViewMoneyByDay[] Report_GetViewMoneyByDayAndApartment(System.DateTime dtmStartDay, System.DateTime dtmEndDay) {
            return base.Channel.Report_GetViewMoneyByDayAndApartment(dtmStartDay, dtmEndDay);
        }
        
        public Model.ViewMoneyByBuilding[] Report_GetViewMoneyByBuilding(int intApartmentInfoID, System.DateTime dtmStartDay, System.DateTime dtmEndDay, int[] listChargeSettingID, int[] listBuildingID, int[] listPayWayID) {
            return base.Channel.Report_GetViewMoneyByBuilding(intApartmentInfoID, dtmStartDay, dtmEndDay, listChargeSettingID, listBuildingID, listPayWayID);
        }
        
        public Model.ViewChargedHistory[] Report_GetExemptDetail(int intApartmentInfoID, System.DateTime dtmStart, System.DateTime dtmEnd, int[] listChargeSettingID, int[] listBuildingID, int[] listPayID, int[] listAuditStatus, System.Nullable<System.DateTime> dtmStartDateFrom, System.Nullable<System.DateTime> dtmStartDateTo, string strExemptMemo) {
            return base.Channel.Report_GetExemptDetail(intApartmentInfoID, dtmStart, dtmEnd, listChargeSettingID, listBuildingID, listPayID, listAuditStatus, dtmStartDateFrom, dtmStartDateTo, strExemptMemo);
        }
        
        public Model.ViewChargedHistory[] Report_GetUseAccountDetail(int intApartmentInfoID, System.DateTime dtmStart, System.DateTime dtmEnd, System.Nullable<System.DateTime> dtmStartDateFrom, System.Nullable<System.DateTime> dtmStartDateTo, int[] listChargeSettingID, int[] listBuildingID, string strHouseCode, int[] listPayID, int[] listAuditStatus) {
            return base.Channel.Report_GetUseAccountDetail(intApartmentInfoID, dtmStart, dtmEnd, dtmStartDateFrom, dtmStartDateTo, listChargeSettingID, listBuildingID, strHouseCode, listPayID, listAuditStatus);
        }
        
        public Model.ViewChargedHistory[] Report_GetLateFeeDetail(int intApartmentInfoID, System.DateTime dtmStart, System.DateTime dtmEnd, int[] listChargeSettingID, int[] listBuildingID, int[] listPayID, int[] listAuditStatus) {
            return base.Channel.Report_GetLateFeeDetail(intApartmentInfoID, dtmStart, dtmEnd, listChargeSettingID, listBuildingID, listPayID, listAuditStatus);
        }
        
        public Model.ViewChargeItem[] Report_GetUnChargeList(out string strError, int intApartmentInfoID, System.DateTime dtmStart, System.DateTime dtmEnd, int[] listChargeSettingID, int[] listBuildingID, string strHouseCode, int[] listBuildingStatus, System.Nullable<int> intCompanyID, string strClientName, bool blnIgnorePeridType) {
            return base.Channel.Report_GetUnChargeList(out strError, intApartmentInfoID, dtmStart, dtmEnd, listChargeSettingID, listBuildingID, strHouseCode, listBuildingStatus, intCompanyID, strClientName, blnIgnorePeridType);
        }
        
        public Model.ViewChargeItem[] Report_GetUnChargeEllavioList(out int intTotalResult, int intApartmentInfoID, System.DateTime dtmStart, System.DateTime dtmEnd, int intOrderyWay, int intPageIndex, int intPageSzie, string strHouseCode, string strClientName) {
            return base.Channel.Report_GetUnChargeEllavioList(out intTotalResult, intApartmentInfoID, dtmStart, dtmEnd, intOrderyWay, intPageIndex, intPageSzie, strHouseCode, strClientName);
        }
        
        public Model.ViewChargeRate[] Report_GetViewChargeRate(int intApartmentInfoID, System.DateTime dtmStartDate, System.DateTime dtmEndDate, System.DateTime dtmOperateEndDate, int[] intChargeSettingID, int[] listBuildingID, int[] listBuildingStatus) {
            return base.Channel.Report_GetViewChargeRate(intApartmentInfoID, dtmStartDate, dtmEndDate, dtmOperateEndDate, intChargeSettingID, listBuildingID, listBuildingStatus);
        }
        
        public Model.ViewChargeRate[] Report_GetViewChargeRateByApartment(System.DateTime dtmStartDate, System.DateTime dtmEndDate, System.DateTime dtmOperateEndDate) {
            return base.Channel.Report_GetViewChargeRateByApartment(dtmStartDate, dtmEndDate, dtmOperateEndDate);
        }
        
        public Model.ViewChargedHistory[] Report_GetChargeRate_Charged_Detail(int intApartmentInfoID, System.Nullable<System.DateTime> dtmStartDate, System.DateTime dtmEndDate, System.DateTime dtmOperateEndDate, int[] listChargeSettingID, int[] listBuildingID, int[] listBuildingStatus) {
            return base.Channel.Report_GetChargeRate_Charged_Detail(intApartmentInfoID, dtmStartDate, dtmEndDate, dtmOperateEndDate, listChargeSettingID, listBuildingID, listBuildingStatus);
        }
        
        public Model.ViewChargedHistory[] Report_GetChargeRate_Charged_DetailByOperateSpan(int intApartmentInfoID, System.Nullable<System.DateTime> dtmStartDate, System.DateTime dtmEndDate, System.DateTime dtmOperateBeginDate, System.DateTime dtmOperateEndDate, int[] listChargeSettingID, int[] listBuildingID, int[] listBuildingStatus) {
            return base.Channel.Report_GetChargeRate_Charged_DetailByOperateSpan(intApartmentInfoID, dtmStartDate, dtmEndDate, dtmOperateBeginDate, dtmOperateEndDate, listChargeSettingID, listBuildingID, listBuildingStatus);
        }
        
        public Model.ViewChargedHistory[] Report_GetPrepayDetail(int intApartmentInfoID, System.DateTime dtmStart, System.DateTime dtmEnd, int[] listChargeSettingID, int[] listBuildingID) {
            return base.Channel.Report_GetPrepayDetail(intApartmentInfoID, dtmStart, dtmEnd, listChargeSettingID, listBuildingID);
        }
        
        public string Report_SendUnchargeSms(string strSenderName, int intApartmentInfoID, Model.ViewChargeItem[] listViewChargeItem, string strMsgContent) {
            return base.Channel.Report_SendUnchargeSms(strSenderName, intApartmentInfoID, listViewChargeItem, strMsgContent);
        }
        
        public Model.EntityMsgLog[] Report_GetMsgLogList(int intApartmentInfoID, string strSenderName, string strReceiverName, System.Nullable<System.DateTime> dtmSendStartDate, System.Nullable<System.DateTime> dtmSendEndDate, string strContent) {
            return base.Channel.Report_GetMsgLogList(intApartmentInfoID, strSenderName, strReceiverName, dtmSendStartDate, dtmSendEndDate, strContent);
        }
        
        public void Report_DeleteMsgLog(int[] listMsgLogID) {
            base.Channel.Report_DeleteMsgLog(listMsgLogID);
        }
        
        public Model.ViewShouldCharge[] Report_GetChargeRate_ShouldCharge_Detail(int intApartmentInfoID, System.DateTime dtmStartDate, System.DateTime dtmEndDate, System.DateTime dtmOperateEndDate, int[] listChargeSettingID, int[] listBuildingID, System.Nullable<int> intClientID, int[] listBuildingStatus, string strHouseCode) {
            return base.Channel.Report_GetChargeRate_ShouldCharge_Detail(intApartmentInfoID, dtmStartDate, dtmEndDate, dtmOperateEndDate, listChargeSettingID, listBuildingID, intClientID, listBuildingStatus, strHouseCode);
        }
        
        public Model.ViewClientAccount[] Report_GetViewClientAccountList(int intApartmentInfoID) {
            return base.Channel.Report_GetViewClientAccountList(intApartmentInfoID);
        }
        
        public Model.ViewMoneyByPeriod[] Report_GetViewMoneyByPeriod(int intApartmentInfoID, System.DateTime dtmChargeStartDay, System.DateTime dtmChargeEndDay, System.DateTime dtmPeriodStatDay, System.DateTime dtmPeridEndDay, int[] listChargeSettingID, int[] listBuildingID, int[] listPayWayID, int[] listAuditStatus, int[] listBuildingStatus) {
            return base.Channel.Report_GetViewMoneyByPeriod(intApartmentInfoID, dtmChargeStartDay, dtmChargeEndDay, dtmPeriodStatDay, dtmPeridEndDay, listChargeSettingID, listBuildingID, listPayWayID, listAuditStatus, listBuildingStatus);
        }
        
        public Model.ViewChargedHistory[] Report_GetViewMoneyByPeriod_Detail(int intApartmentInfoID, System.DateTime dtmOperateStartDate, System.DateTime dtmOperateEndDate, System.Nullable<System.DateTime> dtmPeriodStartDay, System.Nullable<System.DateTime> dtmPeriodEndDay, int[] listChargeSettingID, int[] listBuildingID, int[] listPayWayID, int[] listAuditStatus, int[] listBuildingStatus) {
            return base.Channel.Report_GetViewMoneyByPeriod_Detail(intApartmentInfoID, dtmOperateStartDate, dtmOperateEndDate, dtmPeriodStartDay, dtmPeriodEndDay, listChargeSettingID, listBuildingID, listPayWayID, listAuditStatus, listBuildingStatus);
        }
        
        public Model.ViewChargedHistory[] Report_GetViewMoneyByClient(int intApartmentInfoID, System.DateTime dtmStartDay, System.DateTime dtmEndDay, int[] listChargeSettingID, int[] listBuildingID) {
            return base.Channel.Report_GetViewMoneyByClient(intApartmentInfoID, dtmStartDay, dtmEndDay, listChargeSettingID, listBuildingID);
        }
        
        public Model.ViewMsgCount[] Report_GetMsgCountBySender(int intApartmentInfoID, System.DateTime dtmOperateBeginDate, System.DateTime dtmOperateEndDate, int intMsgMaxCount) {
            return base.Channel.Report_GetMsgCountBySender(intApartmentInfoID, dtmOperateBeginDate, dtmOperateEndDate, intMsgMaxCount);
        }
        
        public Model.ViewMsgCount[] Report_GetMsgCountByDate(int intApartmentInfoID, System.DateTime dtmOperateBeginDate, System.DateTime dtmOperateEndDate, int intMsgMaxCount) {
            return base.Channel.Report_GetMsgCountByDate(intApartmentInfoID, dtmOperateBeginDate, dtmOperateEndDate, intMsgMaxCount);
        }
        
        public Model.ViewAuditCode[] Report_GetViewAuditList(int intApartmentInfoID, System.DateTime dtmAuditStartDate, System.DateTime dtmAuditEndDate) {
            return base.Channel.Report_GetViewAuditList(intApartmentInfoID, dtmAuditStartDate, dtmAuditEndDate);
        }
        
        public Model.ViewAuditDetail[] Report_GetViewAuditByCode(int intApartmentInfoID, string strAuditCode) {
            return base.Channel.Report_GetViewAuditByCode(intApartmentInfoID, strAuditCode);
        }
        
        public Model.ViewChargedHistory[] Report_GetUseAccountDetailByBatchIDs(int[] listChargeBatchID) {
            return base.Channel.Report_GetUseAccountDetailByBatchIDs(listChargeBatchID);
        }
    }
}
