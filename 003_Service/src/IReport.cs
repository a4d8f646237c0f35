/*
 * Declares the WCF reporting contract, with most operations keyed by intApartmentInfoID and
 * returning charged-history, monthly, daily, per-building, per-period, charge-rate, uncharged,
 * message-log and audit views. Filters arrive as separate parameters: List<int> for sets of
 * buildings, charge settings, pay ways and audit statuses, DateTime? for optional date bounds, and
 * plain strings for text matches. A few operations take no apartment ID, and two return extra
 * values through out parameters. Every member carries [OperationContract].
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Entity = Model;

namespace Service
{
    [ServiceContract]
    public interface IReport
    {
        /// <summary>
        /// This is the widest query in the contract, with twenty parameters, including the
        /// OrderyWay enum nested in ViewChargedHistory and two DateTime? pairs, one for operate
        /// dates and one for start dates.
        /// </summary>
        [OperationContract]
        List<Entity.ViewChargedHistory> Report_GetChargedHistory(int intApartmentInfoID, DateTime? dtmOperateStartDate, DateTime? dtmOperateEndDate, string strPrintSn, List<int> listBuildingID, List<int> listChargeSettingI, string strOperatorName, string strHouseCode, string strClientName, int? intClientID, int? intChargeStatus, string strOuterClientName, List<int> listPayWayID, Entity.ViewChargedHistory.OrderyWay enumOrderWay, int? intCompanyID, int? intTicketType, List<int> listAuditStatus, DateTime? dtmStartDateFrom, DateTime? dtmStartDateTo, String strBatchMemo);

        /// <summary>
        /// Months are passed as ints in intStartYearMonth and intEndYearMonth rather than as
        /// DateTime, and the nullable ChargeStatus enum may be passed as null.
        /// </summary>
        [OperationContract]
        List<Entity.ViewSettingByMonth> Report_GetViewSettingByMonth(int intApartmentInfoID, List<int> listBuildingID, List<int> listChargeSettingID, int intStartYearMonth, int intEndYearMonth, Entity.ViewSettingByMonth.ChargeStatus? enumChargeStatus, DateTime dtmOperateEndDate);

        /// <summary>
        /// Takes one client, one year-month and one charge setting, and returns a single view
        /// rather than a list.
        /// </summary>
        [OperationContract]
        Entity.ViewChargeSettingByMonthDetail Report_GetViewChargeSettingByMonthDetail(int intClientID, int intYearMonth, int intChargeSettingID);

        /// <summary>
        /// The DisplayWay enum nested in ViewMoneyByDay is passed along with the filters, and
        /// strOperateMan is the only text filter here.
        /// </summary>
        [OperationContract]
        List<Entity.ViewMoneyByDay> Report_GetViewMoneyByDay(int intApartmentInfoID, DateTime dtmStartDay, DateTime dtmEndDay, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listPayWayID, string strOperateMan, List<int> listAuditStatus, Entity.ViewMoneyByDay.DisplayWay enumDisplayWay);

        /// <summary>
        /// Takes only a date range, with no apartment or list filters.
        /// </summary>
        [OperationContract]
        List<Entity.ViewMoneyByDay> Report_GetViewMoneyByDayAndApartment(DateTime dtmStartDay, DateTime dtmEndDay);

        [OperationContract]
        List<Entity.ViewMoneyByBuilding> Report_GetViewMoneyByBuilding(int intApartmentInfoID, DateTime dtmStartDay, DateTime dtmEndDay, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listPayWayID);

        /// <summary>
        /// Returns the same ViewChargedHistory row type as the charged-history query, narrowed here
        /// by an exempt-memo string and optional start-date bounds.
        /// </summary>
        [OperationContract]
        List<Entity.ViewChargedHistory> Report_GetExemptDetail(int intApartmentInfoID, DateTime dtmStart, DateTime dtmEnd, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listPayID, List<int> listAuditStatus, DateTime? dtmStartDateFrom, DateTime? dtmStartDateTo, String strExemptMemo);

        [OperationContract]
        List<Entity.ViewChargedHistory> Report_GetUseAccountDetail(int intApartmentInfoID, DateTime dtmStart, DateTime dtmEnd, DateTime? dtmStartDateFrom, DateTime? dtmStartDateTo, List<int> listChargeSettingID, List<int> listBuildingID, string strHouseCode, List<int> listPayID, List<int> listAuditStatus);

        [OperationContract]
        List<Entity.ViewChargedHistory> Report_GetLateFeeDetail(int intApartmentInfoID, DateTime dtmStart, DateTime dtmEnd, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listPayID, List<int> listAuditStatus);

        /// <summary>
        /// Besides the list, this operation hands a string back through the out strError parameter,
        /// so one WCF reply carries both values.
        /// </summary>
        [OperationContract]
        List<Entity.ViewChargeItem> Report_GetUnChargeList(int intApartmentInfoID, DateTime dtmStart, DateTime dtmEnd, List<int> listChargeSettingID, List<int> listBuildingID, string strHouseCode, List<int> listBuildingStatus, int? intCompanyID, string strClientName,bool blnIgnorePeridType, out string strError);

        /// <summary>
        /// This query is paged by intPageIndex and intPageSzie, takes intOrderyWay as a plain int
        /// rather than an enum, and returns an int through out intTotalResult beside the page.
        /// </summary>
        [OperationContract]
        List<Entity.ViewChargeItem> Report_GetUnChargeEllavioList(int intApartmentInfoID, DateTime dtmStart, DateTime dtmEnd, int intOrderyWay, int intPageIndex, int intPageSzie, string strHouseCode, string strClientName, out int intTotalResult);

        /// <summary>
        /// Takes three dates: a start date, an end date and a separate operate end date.
        /// </summary>
        [OperationContract]
        List<Entity.ViewChargeRate> Report_GetViewChargeRate(int intApartmentInfoID, DateTime dtmStartDate, DateTime dtmEndDate, DateTime dtmOperateEndDate, List<int> intChargeSettingID, List<int> listBuildingID, List<int> listBuildingStatus);

        [OperationContract]
        List<Entity.ViewChargeRate> Report_GetViewChargeRateByApartment(DateTime dtmStartDate, DateTime dtmEndDate, DateTime dtmOperateEndDate);

        /// <summary>
        /// Here dtmStartDate is nullable while the end date and operate end date are required; the
        /// ByOperateSpan variant below also takes an operate begin date.
        /// </summary>
        [OperationContract]
        List<Entity.ViewChargedHistory> Report_GetChargeRate_Charged_Detail(int intApartmentInfoID, DateTime? dtmStartDate, DateTime dtmEndDate, DateTime dtmOperateEndDate, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listBuildingStatus);
        [OperationContract]
        List<Entity.ViewChargedHistory> Report_GetChargeRate_Charged_DetailByOperateSpan(int intApartmentInfoID, DateTime? dtmStartDate, DateTime dtmEndDate, DateTime dtmOperateBeginDate, DateTime dtmOperateEndDate, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listBuildingStatus);

        [OperationContract]
        List<Entity.ViewChargedHistory> Report_GetPrepayDetail(int intApartmentInfoID, DateTime dtmStart, DateTime dtmEnd, List<int> listChargeSettingID, List<int> listBuildingID);

        /// <summary>
        /// Takes a whole list of ViewChargeItem rows, the row type the uncharged queries return,
        /// with one message content, and returns a String.
        /// </summary>
        [OperationContract]
        String Report_SendUnchargeSms(string strSenderName, int intApartmentInfoID, List<Entity.ViewChargeItem> listViewChargeItem, string strMsgContent);

        [OperationContract]
        List<Entity.EntityMsgLog> Report_GetMsgLogList(int intApartmentInfoID, string strSenderName, string strReceiverName, DateTime? dtmSendStartDate, DateTime? dtmSendEndDate, string strContent);

        /// <summary>
        /// Deletes message-log rows by a list of IDs, with no apartment ID.
        /// </summary>
        [OperationContract]
        void Report_DeleteMsgLog(List<int> listMsgLogID);

        /// <summary>
        /// Both a nullable intClientID and a house-code string can narrow this detail query.
        /// </summary>
        [OperationContract]
        List<Entity.ViewShouldCharge> Report_GetChargeRate_ShouldCharge_Detail(int intApartmentInfoID, DateTime dtmStartDate, DateTime dtmEndDate, DateTime dtmOperateEndDate, List<int> listChargeSettingID, List<int> listBuildingID, int? intClientID, List<int> listBuildingStatus, string strHouseCode);

        [OperationContract]
        List<Entity.ViewClientAccount> Report_GetViewClientAccountList(int intApartmentInfoID);

        /// <summary>
        /// Takes two date ranges, one for charge days and one for period days, plus the list
        /// filters.
        /// </summary>
        [OperationContract]
        List<Entity.ViewMoneyByPeriod> Report_GetViewMoneyByPeriod(int intApartmentInfoID, DateTime dtmChargeStartDay, DateTime dtmChargeEndDay, DateTime dtmPeriodStatDay, DateTime dtmPeridEndDay, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listPayWayID, List<int> listAuditStatus, List<int> listBuildingStatus);

        [OperationContract]
        List<Entity.ViewChargedHistory> Report_GetViewMoneyByPeriod_Detail(int intApartmentInfoID, DateTime dtmOperateStartDate, DateTime dtmOperateEndDate, DateTime? dtmPeriodStartDay, DateTime? dtmPeriodEndDay, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listPayWayID, List<int> listAuditStatus, List<int> listBuildingStatus);

        [OperationContract]
        List<Entity.ViewChargedHistory> Report_GetViewMoneyByClient(int intApartmentInfoID, DateTime dtmStartDay, DateTime dtmEndDay, List<int> listChargeSettingID, List<int> listBuildingID);

        /// <summary>
        /// Takes the same parameters as Report_GetMsgCountByDate below, including intMsgMaxCount.
        /// </summary>
        [OperationContract]
        List<Entity.ViewMsgCount> Report_GetMsgCountBySender(int intApartmentInfoID, DateTime dtmOperateBeginDate, DateTime dtmOperateEndDate, int intMsgMaxCount);
        [OperationContract]
        List<Entity.ViewMsgCount> Report_GetMsgCountByDate(int intApartmentInfoID, DateTime dtmOperateBeginDate, DateTime dtmOperateEndDate, int intMsgMaxCount);

        [OperationContract]
        List<Entity.ViewAuditCode> Report_GetViewAuditList(int intApartmentInfoID, DateTime dtmAuditStartDate, DateTime dtmAuditEndDate);

        /// <summary>
        /// Looks up audit detail rows by a string code rather than by an int ID.
        /// </summary>
        [OperationContract]
        List<Entity.ViewAuditDetail> Report_GetViewAuditByCode(int intApartmentInfoID, string strAuditCode);

        /// <summary>
        /// Takes only a list of batch IDs, with no apartment or date filters.
        /// </summary>
        [OperationContract]
        List<Entity.ViewChargedHistory> Report_GetUseAccountDetailByBatchIDs(List<int> listChargeBatchID);
    }
}
