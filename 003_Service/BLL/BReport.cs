using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DAL;
using Model;

namespace BLL
{
    /// <summary>
    /// 报表：what was taken (the charged lines: batch details and prepayments, a reversed line and its negated
    /// reversal both kept), what is owed (the charge-item engine BGenChargeItem), the accounts and the SMS log.
    /// Rules shared by the reports: an operate-date range covers the whole end day (&lt; end.Date + 1); a null or
    /// empty id list is no filter; a fee id of -1 stands for 不指定 (a prepayment without fee) or, in the charge-rate
    /// rows, for the totals row; a prepayment line is named "预交" + its fee (预交款 without one); rows come grouped by
    /// client where the screens fold them per client.
    /// </summary>
    public class BReport : BBase
    {
        private const string m_strNoSetting = "不指定";
        private const string m_strTotal = "合计";

        #region 已收费明细

        /// <summary>
        /// 已收费明细：the charged lines of the compound by every filter given (texts match a part, the operator
        /// exactly; dtmStartDateFrom/To bound the line's start date; company 0 = all), ordered by operate time, by
        /// receipt number (PrintSn) or by client code (ClientCode; the lines of 外单位 last), each batch's lines together.
        /// </summary>
        public List<ViewChargedHistory> GetChargedHistory(int intApartmentInfoID, DateTime? dtmOperateStartDate, DateTime? dtmOperateEndDate, string strPrintSn,
            List<int> listBuildingID, List<int> listChargeSettingID, string strOperatorName, string strHouseCode, string strClientName, int? intClientID,
            int? intChargeStatus, string strOuterClientName, List<int> listPayWayID, ViewChargedHistory.OrderyWay enumOrderWay, int? intCompanyID,
            int? intTicketType, List<int> listAuditStatus, DateTime? dtmStartDateFrom, DateTime? dtmStartDateTo, string strBatchMemo)
        {
            IEnumerable<Line> ieLine = Filter(GetLines(intApartmentInfoID, dtmOperateStartDate, dtmOperateEndDate, null),
                listChargeSettingID, listBuildingID, listPayWayID, listAuditStatus, null)
                .Where(c => Has(c.objView.strPrintSn, strPrintSn)
                    && (string.IsNullOrEmpty(strOperatorName) || c.objView.strOperateMan == strOperatorName)
                    && Has(c.objView.strHouseCode, strHouseCode)
                    && (Has(c.objView.strClientName, strClientName) || Has(c.objView.strOuterClientName, strClientName))
                    && (intClientID == null || c.objView.intClientID == intClientID)
                    && (intChargeStatus == null || c.objView.intChargeStatus == intChargeStatus)
                    && Has(c.objView.strOuterClientName, strOuterClientName)
                    && (intCompanyID == null || intCompanyID == 0 || (c.objClient != null && c.objClient.intCompanyID == intCompanyID))
                    && (intTicketType == null || c.objView.intTicketType == intTicketType)
                    && InStartDates(c, dtmStartDateFrom, dtmStartDateTo)
                    && Has(c.objView.strBatchMemo, strBatchMemo));
            if (enumOrderWay == ViewChargedHistory.OrderyWay.ClientCode)
            {
                ieLine = ieLine.OrderBy(c => c.objClient == null ? 1 : 0).ThenBy(c => c.objView.strHouseCode ?? "", StringComparer.Ordinal);
            }
            else if (enumOrderWay == ViewChargedHistory.OrderyWay.PrintSn)
            {
                ieLine = ieLine.OrderBy(c => c.objView.strPrintSn ?? "", StringComparer.Ordinal);
            }
            return Views(ieLine);
        }

        /// <summary>
        /// 减免明细：the lines with an exemption (batch details and prepayments), the memo matched as a part.
        /// </summary>
        public List<ViewChargedHistory> GetExemptDetail(int intApartmentInfoID, DateTime dtmStart, DateTime dtmEnd, List<int> listChargeSettingID,
            List<int> listBuildingID, List<int> listPayID, List<int> listAuditStatus, DateTime? dtmStartDateFrom, DateTime? dtmStartDateTo, string strExemptMemo)
        {
            return Views(Filter(GetLines(intApartmentInfoID, dtmStart, dtmEnd, null), listChargeSettingID, listBuildingID, listPayID, listAuditStatus, null)
                .Where(c => c.objView.decExemptMoney != 0 && InStartDates(c, dtmStartDateFrom, dtmStartDateTo) && Has(c.objView.strExemptMemo, strExemptMemo)));
        }

        /// <summary>
        /// 冲销明细：the batch details paid from the account (with the balance before and after their batch), grouped by
        /// client; a reversed line (2) and its reversal (3, negative) both show.
        /// </summary>
        public List<ViewChargedHistory> GetUseAccountDetail(int intApartmentInfoID, DateTime dtmStart, DateTime dtmEnd, DateTime? dtmStartDateFrom,
            DateTime? dtmStartDateTo, List<int> listChargeSettingID, List<int> listBuildingID, string strHouseCode, List<int> listPayID, List<int> listAuditStatus)
        {
            return Views(ByClient(Filter(GetLines(intApartmentInfoID, dtmStart, dtmEnd, null), listChargeSettingID, listBuildingID, listPayID, listAuditStatus, null)
                .Where(c => !c.blnPrepay && c.objView.decUseAccount != 0 && InStartDates(c, dtmStartDateFrom, dtmStartDateTo) && Has(c.objView.strHouseCode, strHouseCode))));
        }

        /// <summary>
        /// 冲销明细 of the given batches (any compound)
        /// </summary>
        public List<ViewChargedHistory> GetUseAccountDetailByBatchIDs(List<int> listChargeBatchID)
        {
            return Views(GetLines(null, null, null, listChargeBatchID ?? new List<int>()).Where(c => !c.blnPrepay && c.objView.decUseAccount != 0));
        }

        /// <summary>
        /// 滞纳金明细：the batch details with a late fee
        /// </summary>
        public List<ViewChargedHistory> GetLateFeeDetail(int intApartmentInfoID, DateTime dtmStart, DateTime dtmEnd, List<int> listChargeSettingID,
            List<int> listBuildingID, List<int> listPayID, List<int> listAuditStatus)
        {
            return Views(Filter(GetLines(intApartmentInfoID, dtmStart, dtmEnd, null), listChargeSettingID, listBuildingID, listPayID, listAuditStatus, null)
                .Where(c => !c.blnPrepay && c.objView.decLateFee != 0));
        }

        /// <summary>
        /// 预交明细：the prepayments into the clients' accounts (fee -1 = those without fee)
        /// </summary>
        public List<ViewChargedHistory> GetPrepayDetail(int intApartmentInfoID, DateTime dtmStart, DateTime dtmEnd, List<int> listChargeSettingID, List<int> listBuildingID)
        {
            return Views(Filter(GetLines(intApartmentInfoID, dtmStart, dtmEnd, null), listChargeSettingID, listBuildingID, null, null, null)
                .Where(c => c.blnPrepay));
        }

        /// <summary>
        /// 已收明细 (收费率): the batch details still charged (status 1) of clients whose period starts between
        /// dtmStartDate (null: any time before) and dtmEndDate, paid by the end of dtmOperateEndDate.
        /// </summary>
        public List<ViewChargedHistory> GetChargeRate_Charged_Detail(int intApartmentInfoID, DateTime? dtmStartDate, DateTime dtmEndDate, DateTime dtmOperateEndDate,
            List<int> listChargeSettingID, List<int> listBuildingID, List<int> listBuildingStatus, string strHouseCode, int? intClientID)
        {
            return GetChargeRate_Charged_DetailByOperateSpan(intApartmentInfoID, dtmStartDate, dtmEndDate, null, dtmOperateEndDate, listChargeSettingID,
                listBuildingID, listBuildingStatus, strHouseCode, intClientID);
        }

        /// <summary>
        /// 已收明细 (收费率) paid between dtmOperateBeginDate and the end of dtmOperateEndDate (the items paid after a
        /// cut-off, which were still owed on it)
        /// </summary>
        public List<ViewChargedHistory> GetChargeRate_Charged_DetailByOperateSpan(int intApartmentInfoID, DateTime? dtmStartDate, DateTime dtmEndDate,
            DateTime? dtmOperateBeginDate, DateTime dtmOperateEndDate, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listBuildingStatus,
            string strHouseCode, int? intClientID)
        {
            return Views(ByClient(Filter(GetLines(intApartmentInfoID, dtmOperateBeginDate, dtmOperateEndDate, null), listChargeSettingID, listBuildingID, null, null, listBuildingStatus)
                .Where(c => IsPaidLine(c) && InPeriod(c.objView.dtmStartDate.Value, dtmStartDate, dtmEndDate)
                    && Has(c.objView.strHouseCode, strHouseCode) && (intClientID == null || c.objView.intClientID == intClientID))));
        }

        #endregion

        #region 现金收入统计

        /// <summary>
        /// 现金收入(按日)：per day and fee (AccountWay, -1 不指定), pay way (ByPayway) or operator (AccountMan), the money
        /// taken, exempted, paid from accounts and the late fees; strOperateMan (exact) keeps one operator's takings.
        /// </summary>
        public List<ViewMoneyByDay> GetViewMoneyByDay(int intApartmentInfoID, DateTime dtmStartDay, DateTime dtmEndDay, List<int> listChargeSettingID,
            List<int> listBuildingID, List<int> listPayWayID, string strOperateMan, List<int> listAuditStatus, ViewMoneyByDay.DisplayWay enumDisplayWay)
        {
            List<Line> listLine = Filter(GetLines(intApartmentInfoID, dtmStartDay, dtmEndDay, null), listChargeSettingID, listBuildingID, listPayWayID, listAuditStatus, null)
                .Where(c => string.IsNullOrEmpty(strOperateMan) || c.objView.strOperateMan == strOperateMan).ToList();
            List<ViewMoneyByDay> listResult = new List<ViewMoneyByDay>();
            foreach (IGrouping<DateTime, Line> groupDay in listLine.GroupBy(c => c.objView.dtmOperateDate.Date).OrderBy(g => g.Key))
            {
                if (enumDisplayWay == ViewMoneyByDay.DisplayWay.ByPayway)
                {
                    listResult.AddRange(groupDay.GroupBy(c => c.objView.intPayWay).OrderBy(g => g.Key)
                        .Select(g => MoneyByDay(groupDay.Key, g, o => o.intPayWay = g.Key)));
                }
                else if (enumDisplayWay == ViewMoneyByDay.DisplayWay.AccountMan)
                {
                    listResult.AddRange(groupDay.GroupBy(c => c.objView.strOperateMan ?? "").OrderBy(g => g.Key, StringComparer.Ordinal)
                        .Select(g => MoneyByDay(groupDay.Key, g, o => o.strOperateMan = g.Key)));
                }
                else
                {
                    listResult.AddRange(groupDay.GroupBy(c => c.intChargeSettingID ?? -1).OrderBy(g => SettingSortNo(g.Key))
                        .Select(g => MoneyByDay(groupDay.Key, g, o => o.intChargeSettingID = g.Key)));
                }
            }
            return listResult;
        }

        /// <summary>
        /// 各小区按日收入：per day and compound, over all compounds
        /// </summary>
        public List<ViewMoneyByDay> GetViewMoneyByDayAndApartment(DateTime dtmStartDay, DateTime dtmEndDay)
        {
            return GetLines(null, dtmStartDay, dtmEndDay, null).GroupBy(c => new { c.objView.dtmOperateDate.Date, c.intApartmentInfoID })
                .OrderBy(g => g.Key.Date).ThenBy(g => g.Key.intApartmentInfoID)
                .Select(g => MoneyByDay(g.Key.Date, g, o => o.intApartmentInfoID = g.Key.intApartmentInfoID)).ToList();
        }

        /// <summary>
        /// 现金收入(按楼宇)：per building and fee (-1 不指定) of the clients' lines (外单位 has no building)
        /// </summary>
        public List<ViewMoneyByBuilding> GetViewMoneyByBuilding(int intApartmentInfoID, DateTime dtmStartDay, DateTime dtmEndDay, List<int> listChargeSettingID,
            List<int> listBuildingID, List<int> listPayWayID)
        {
            return Filter(GetLines(intApartmentInfoID, dtmStartDay, dtmEndDay, null), listChargeSettingID, listBuildingID, listPayWayID, null, null)
                .Where(c => c.objClient != null)
                .GroupBy(c => new { c.objClient.intBuildingID, intChargeSettingID = c.intChargeSettingID ?? -1 })
                .OrderBy(g => g.First().objClient.intBuildingSortNo).ThenBy(g => g.Key.intBuildingID).ThenBy(g => SettingSortNo(g.Key.intChargeSettingID))
                .Select(g => new ViewMoneyByBuilding
                {
                    intBuildingID = g.Key.intBuildingID,
                    strBuildingName = g.First().objClient.strBuildingName,
                    intChargeSettingID = g.Key.intChargeSettingID,
                    strChargeName = SettingName(g.Key.intChargeSettingID),
                    decChargeMoney = g.Sum(c => c.objView.decChargeMoney),
                    decExemptMoney = g.Sum(c => c.objView.decExemptMoney),
                    decUseAccount = g.Sum(c => c.objView.decUseAccount),
                    decLateFee = g.Sum(c => c.objView.decLateFee)
                }).ToList();
        }

        /// <summary>
        /// 现金收入(按客户)：one row per client and charge name with the sums, in house order (外单位 left out)
        /// </summary>
        public List<ViewChargedHistory> GetViewMoneyByClient(int intApartmentInfoID, DateTime dtmStartDay, DateTime dtmEndDay, List<int> listChargeSettingID,
            List<int> listBuildingID)
        {
            return ByClient(Filter(GetLines(intApartmentInfoID, dtmStartDay, dtmEndDay, null), listChargeSettingID, listBuildingID, null, null, null)
                .Where(c => c.objClient != null))
                .GroupBy(c => new { c.objClient.intClientID, c.objView.strChargeName })
                .Select(g => new ViewChargedHistory
                {
                    intClientID = g.Key.intClientID,
                    strHouseCode = g.First().objView.strHouseCode,
                    strClientName = g.First().objView.strClientName,
                    strChargeName = g.Key.strChargeName,
                    decShouldMoney = g.Sum(c => c.objView.decShouldMoney),
                    decChargeMoney = g.Sum(c => c.objView.decChargeMoney),
                    decExemptMoney = g.Sum(c => c.objView.decExemptMoney),
                    decUseAccount = g.Sum(c => c.objView.decUseAccount),
                    decLateFee = g.Sum(c => c.objView.decLateFee)
                }).ToList();
        }

        /// <summary>
        /// 现金收入(按区间)：per fee (-1 不指定), the money taken in the operate span, split by the period the line pays:
        /// current (starting between dtmPeriodStartDay and dtmPeridEndDay), before it, and ahead of it (预交: later
        /// periods and the prepayments into accounts), with the clients of each part.
        /// </summary>
        public List<ViewMoneyByPeriod> GetViewMoneyByPeriod(int intApartmentInfoID, DateTime dtmChargeStartDay, DateTime dtmChargeEndDay, DateTime dtmPeriodStartDay,
            DateTime dtmPeridEndDay, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listPayWayID, List<int> listAuditStatus, List<int> listBuildingStatus)
        {
            return Filter(GetLines(intApartmentInfoID, dtmChargeStartDay, dtmChargeEndDay, null), listChargeSettingID, listBuildingID, listPayWayID, listAuditStatus, listBuildingStatus)
                .GroupBy(c => c.intChargeSettingID ?? -1).OrderBy(g => SettingSortNo(g.Key))
                .Select(g =>
                {
                    List<Line> listCurrent = g.Where(c => PeriodOf(c, dtmPeriodStartDay, dtmPeridEndDay) == 0).ToList();
                    List<Line> listBefore = g.Where(c => PeriodOf(c, dtmPeriodStartDay, dtmPeridEndDay) < 0).ToList();
                    List<Line> listPrepay = g.Where(c => PeriodOf(c, dtmPeriodStartDay, dtmPeridEndDay) > 0).ToList();
                    return new ViewMoneyByPeriod
                    {
                        intChargeSettingID = g.Key,
                        strChargeName = SettingName(g.Key),
                        decTotalChargeMoney = g.Sum(c => c.objView.decChargeMoney),
                        decCurrentChargeMoney = listCurrent.Sum(c => c.objView.decChargeMoney),
                        decBeforeChargeMoney = listBefore.Sum(c => c.objView.decChargeMoney),
                        decPrepayChargeMoney = listPrepay.Sum(c => c.objView.decChargeMoney),
                        intTotalClientCount = g.Select(c => c.objView.intClientID).Distinct().Count(),
                        intCurrentClientCount = listCurrent.Select(c => c.objView.intClientID).Distinct().Count(),
                        intBeforeClientCount = listBefore.Select(c => c.objView.intClientID).Distinct().Count(),
                        intPrepayClientCount = listPrepay.Select(c => c.objView.intClientID).Distinct().Count()
                    };
                }).ToList();
        }

        /// <summary>
        /// 区间统计明细：the lines of GetViewMoneyByPeriod's parts: both period bounds = current, only the start = before
        /// it, only the end = ahead of it, none = all.
        /// </summary>
        public List<ViewChargedHistory> GetViewMoneyByPeriod_Detail(int intApartmentInfoID, DateTime dtmOperateStartDate, DateTime dtmOperateEndDate,
            DateTime? dtmPeriodStartDay, DateTime? dtmPeriodEndDay, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listPayWayID,
            List<int> listAuditStatus, List<int> listBuildingStatus)
        {
            return Views(Filter(GetLines(intApartmentInfoID, dtmOperateStartDate, dtmOperateEndDate, null), listChargeSettingID, listBuildingID, listPayWayID, listAuditStatus, listBuildingStatus)
                .Where(c =>
                {
                    if (dtmPeriodStartDay != null && dtmPeriodEndDay != null)
                    {
                        return PeriodOf(c, dtmPeriodStartDay.Value, dtmPeriodEndDay.Value) == 0;
                    }
                    if (dtmPeriodStartDay != null)
                    {
                        return PeriodOf(c, dtmPeriodStartDay.Value, DateTime.MaxValue) < 0;
                    }
                    if (dtmPeriodEndDay != null)
                    {
                        return PeriodOf(c, DateTime.MinValue, dtmPeriodEndDay.Value) > 0;
                    }
                    return true;
                }));
        }

        #endregion

        #region 审核批次

        /// <summary>
        /// 收入(按审核批次)：the audit codes of the batches passed (审核通过) between the two days, with their money
        /// </summary>
        public List<ViewAuditCode> GetViewAuditList(int intApartmentInfoID, DateTime dtmAuditStartDate, DateTime dtmAuditEndDate)
        {
            List<EntityChargeBatch> listBatch = m_DataMapper.QueryForList<EntityChargeBatch>(
                "SELECT * FROM TblChargeBatch WHERE intApartmentInfoID = @p0 AND intAuditStatus = @p1 AND dtmAuditPass >= @p2 AND dtmAuditPass < @p3",
                intApartmentInfoID, (int)EntityChargeBatch.EnumAuditStatus.审核通过, dtmAuditStartDate.Date, dtmAuditEndDate.Date.AddDays(1))
                .Where(c => !string.IsNullOrEmpty(c.strAuditCode)).ToList();
            Dictionary<int, decimal> dicMoney = BatchMoney(listBatch);
            return listBatch.GroupBy(c => c.strAuditCode).OrderBy(g => g.Min(c => c.dtmAuditPass))
                .Select(g => new ViewAuditCode { strAuditCode = g.Key, decChargeMoneyOfCode = g.Sum(c => dicMoney[c.intChargeBatchID]) }).ToList();
        }

        /// <summary>
        /// 审核批次明细：the batches of one audit code that GetViewAuditList counts (审核通过; a batch returned later keeps its code)
        /// </summary>
        public List<ViewAuditDetail> GetViewAuditByCode(int intApartmentInfoID, string strAuditCode)
        {
            List<EntityChargeBatch> listBatch = m_DataMapper.QueryForList<EntityChargeBatch>(
                "SELECT * FROM TblChargeBatch WHERE intApartmentInfoID = @p0 AND strAuditCode = @p1 AND intAuditStatus = @p2 ORDER BY dtmOperateDate, intChargeBatchID",
                intApartmentInfoID, strAuditCode ?? "", (int)EntityChargeBatch.EnumAuditStatus.审核通过);
            Dictionary<int, decimal> dicMoney = BatchMoney(listBatch);
            Dictionary<int, ClientInfo> dicClient = GetClients(intApartmentInfoID);
            return listBatch.Select(c =>
            {
                ClientInfo objClient = c.intClientID != null && dicClient.ContainsKey(c.intClientID.Value) ? dicClient[c.intClientID.Value] : null;
                return new ViewAuditDetail
                {
                    intChargeBatchID = c.intChargeBatchID,
                    dtmOperateDate = c.dtmOperateDate,
                    strHouseCode = objClient == null ? null : objClient.strHouseCode,
                    strClientName = objClient == null ? c.strOuterClientName : objClient.strClientName,
                    dtmAuditSend = c.dtmAuditSend ?? default(DateTime),
                    dtmAuditPass = c.dtmAuditPass ?? default(DateTime),
                    strAuditMemo = c.strAuditMemo,
                    decChargeMoneyOfBatch = dicMoney[c.intChargeBatchID],
                    strAuditCode = c.strAuditCode,
                    strPrintSn = c.strPrintSn
                };
            }).ToList();
        }

        #endregion

        #region 客户帐户

        /// <summary>
        /// 客户帐户余额：the clients' non-zero balances per fee (未指定 for the unassigned account), in house order
        /// </summary>
        public List<ViewClientAccount> GetViewClientAccountList(int intApartmentInfoID)
        {
            Dictionary<int, ClientInfo> dicClient = GetClients(intApartmentInfoID);
            return m_DataMapper.QueryForList<EntityClientAccount>("SELECT a.* FROM TblClientAccount a JOIN TblClient c ON a.intClientID = c.intClientID"
                + " JOIN TblHouse h ON c.intHouseID = h.intHouseID JOIN TblBuilding b ON h.intBuildingID = b.intBuildingID WHERE b.intApartmentInfoID = @p0", intApartmentInfoID)
                .GroupBy(c => new { c.intClientID, intChargeSettingID = c.intChargeSettingID ?? -1 })
                .Where(g => g.Sum(c => c.decAccount) != 0)
                .Select(g => new { objClient = dicClient[g.Key.intClientID], g.Key.intChargeSettingID, decAccount = g.Sum(c => c.decAccount) })
                .OrderBy(c => c.objClient.intHouseSortNo).ThenBy(c => c.objClient.strHouseCode ?? "", StringComparer.Ordinal).ThenBy(c => c.objClient.intClientID)
                .ThenBy(c => SettingSortNo(c.intChargeSettingID))
                .Select(c => new ViewClientAccount
                {
                    intClientID = c.objClient.intClientID,
                    strHouseCode = c.objClient.strHouseCode,
                    strClientName = c.objClient.strClientName,
                    intChargeSettingID = c.intChargeSettingID == -1 ? (int?)null : c.intChargeSettingID,
                    strChargeName = c.intChargeSettingID == -1 ? "未指定" : SettingName(c.intChargeSettingID),
                    decAccount = c.decAccount
                }).ToList();
        }

        #endregion

        #region 短信

        /// <summary>
        /// 短信记录：the compound's messages, newest first; names and content match a part, the dates are whole days.
        /// </summary>
        public List<EntityMsgLog> GetMsgLogList(int intApartmentInfoID, string strSenderName, string strReceiverName, DateTime? dtmSendStartDate,
            DateTime? dtmSendEndDate, string strContent)
        {
            return GetMsgLogs(intApartmentInfoID, dtmSendStartDate, dtmSendEndDate)
                .Where(c => Has(c.strSenderName, strSenderName) && Has(c.strReceiverName, strReceiverName) && Has(c.strContent, strContent))
                .OrderByDescending(c => c.dtmSendDate).ThenByDescending(c => c.intMsgLogID).ToList();
        }

        /// <summary>
        /// 删除短信记录
        /// </summary>
        public void DeleteMsgLog(List<int> listMsgLogID)
        {
            InTransaction(() =>
            {
                foreach (int intMsgLogID in listMsgLogID)
                {
                    m_DataMapper.Delete<EntityMsgLog>(intMsgLogID);
                }
            });
        }

        /// <summary>
        /// 短信条数(按日)：per send day, the messages counted in segments of intMsgMaxCount characters
        /// </summary>
        public List<ViewMsgCount> GetMsgCountByDate(int intApartmentInfoID, DateTime dtmOperateBeginDate, DateTime dtmOperateEndDate, int intMsgMaxCount)
        {
            return GetMsgLogs(intApartmentInfoID, dtmOperateBeginDate, dtmOperateEndDate).GroupBy(c => c.dtmSendDate.Date).OrderBy(g => g.Key)
                .Select(g => new ViewMsgCount { dtmSendDate = g.Key, intCount = g.Sum(c => Segments(c.strContent, intMsgMaxCount)) }).ToList();
        }

        /// <summary>
        /// 短信条数(按发送人)
        /// </summary>
        public List<ViewMsgCount> GetMsgCountBySender(int intApartmentInfoID, DateTime dtmOperateBeginDate, DateTime dtmOperateEndDate, int intMsgMaxCount)
        {
            return GetMsgLogs(intApartmentInfoID, dtmOperateBeginDate, dtmOperateEndDate).GroupBy(c => c.strSenderName ?? "").OrderBy(g => g.Key, StringComparer.Ordinal)
                .Select(g => new ViewMsgCount { strSenderName = g.Key, intCount = g.Sum(c => Segments(c.strContent, intMsgMaxCount)) }).ToList();
        }

        /// <summary>
        /// 发送欠费短信：one message per client of the items (with an SMS number), the template's {客户编号} {客户姓名}
        /// {费项名称} {欠费开始时间} {欠费结束时间} {欠费金额} {违约金} {实欠金额} filled as the preview does, sent through the
        /// SMS gateway and logged. Returns "" when all were sent, else the gateway's answer (those sent stay logged).
        /// </summary>
        public string SendUnchargeSms(string strSenderName, int intApartmentInfoID, List<ViewChargeItem> listViewChargeItem, string strMsgContent)
        {
            foreach (IGrouping<int?, ViewChargeItem> group in listViewChargeItem.Where(c => !string.IsNullOrEmpty(c.strSMPhone)).GroupBy(c => c.intClientID))
            {
                ViewChargeItem objFirst = group.First();
                System.Text.StringBuilder sbMsg = new System.Text.StringBuilder(strMsgContent ?? "");
                sbMsg.Replace("{客户编号}", objFirst.strHouseCode);
                sbMsg.Replace("{客户姓名}", objFirst.strClientName);
                sbMsg.Replace("{费项名称}", string.Join(",", group.Select(c => c.strSettingName).Distinct()));
                sbMsg.Replace("{欠费开始时间}", Day(group.Min(c => c.dtmStartDate)));
                sbMsg.Replace("{欠费结束时间}", Day(group.Max(c => c.dtmEndDate)));
                sbMsg.Replace("{欠费金额}", group.Sum(c => c.decMoney).ToString("G29"));
                sbMsg.Replace("{违约金}", group.Sum(c => c.decLateFee).ToString("G29"));
                sbMsg.Replace("{实欠金额}", (group.Sum(c => c.decMoney + c.decLateFee) - objFirst.decClientAccount).ToString("G29"));
                string strError = BClient.SendMsg(m_DataMapper, intApartmentInfoID, strSenderName, objFirst.strClientName, objFirst.strSMPhone, sbMsg.ToString());
                if (!string.IsNullOrEmpty(strError))
                {
                    return strError;
                }
            }
            return "";
        }

        #endregion

        #region 应收与欠费 (收费项目引擎)

        /// <summary>
        /// 欠费列表：what the clients chosen by the filters (texts match a part, company 0 = all, listClientID = only
        /// these) owe for the periods from dtmStart that are due by dtmEnd (blnIgnorePeridType: every period starting by
        /// dtmEnd, whatever the fee's period type), grouped by client in house order, each client's items in date order;
        /// strError: the engine's problems.
        /// </summary>
        public List<ViewChargeItem> GetUnChargeList(int intApartmentInfoID, DateTime dtmStart, DateTime dtmEnd, List<int> listChargeSettingID, List<int> listBuildingID,
            string strHouseCode, List<int> listBuildingStatus, int? intCompanyID, string strClientName, bool blnIgnorePeridType, List<int> listClientID, out string strError)
        {
            List<ClientInfo> listClient = GetClients(intApartmentInfoID).Values.Where(c => In(listBuildingID, c.intBuildingID) && Has(c.strHouseCode, strHouseCode)
                && In(listBuildingStatus, c.intBuildingStatus) && (intCompanyID == null || intCompanyID == 0 || c.intCompanyID == intCompanyID)
                && Has(c.strClientName, strClientName) && In(listClientID, c.intClientID)).ToList();
            strError = "";
            if (listClient.Count == 0)
            {
                return new List<ViewChargeItem>();
            }
            using (BGenChargeItem objGen = new BGenChargeItem(intApartmentInfoID))
            {
                List<ViewChargeItem> listItem = objGen.GetChargeItem(listClient.Select(c => c.intClientID).ToList(), dtmStart, dtmEnd, listChargeSettingID,
                    blnIgnorePeridType, false, false);
                strError = objGen.m_strError.ToString();
                return listItem;
            }
        }

        /// <summary>
        /// 欠费列表 for the external terminal: the clients owing by dtmEnd (house code and name match a part), ordered by
        /// intOrderyWay (EnumUnchargeOrderyWay: house code, earliest item, amount owed net of the account, largest
        /// first), one page of intPageSzie clients (intPageIndex from 1) with all their items; intTotalResult: the number
        /// of clients.
        /// </summary>
        public List<ViewChargeItem> GetUnChargeEllavioList(int intApartmentInfoID, DateTime dtmStart, DateTime dtmEnd, int intOrderyWay, int intPageIndex,
            int intPageSzie, string strHouseCode, string strClientName, out int intTotalResult)
        {
            string strError;
            List<IGrouping<int?, ViewChargeItem>> listGroup = GetUnChargeList(intApartmentInfoID, dtmStart, dtmEnd, null, null, strHouseCode, null, null,
                strClientName, false, null, out strError).GroupBy(c => c.intClientID).ToList();
            IEnumerable<IGrouping<int?, ViewChargeItem>> ieOrdered = listGroup;
            if (intOrderyWay == (int)EnumUnchargeOrderyWay.ByStartDate)
            {
                ieOrdered = listGroup.OrderBy(g => g.Min(c => c.dtmStartDate) ?? DateTime.MaxValue);
            }
            else if (intOrderyWay == (int)EnumUnchargeOrderyWay.ByMoney)
            {
                ieOrdered = listGroup.OrderByDescending(g => g.Sum(c => c.decMoney + c.decLateFee) - g.First().decClientAccount);
            }
            intTotalResult = listGroup.Count;
            return ieOrdered.Skip((intPageIndex - 1) * intPageSzie).Take(intPageSzie).SelectMany(g => g).ToList();
        }

        /// <summary>
        /// 应收明细：the items of the clients chosen whose period starts between the two days, as they stood at the end of
        /// dtmOperateEndDate: 1 paid (with the payment), 0 owed (still owed, or paid later); ordered by client, fee and
        /// start date.
        /// </summary>
        public List<ViewShouldCharge> GetChargeRate_ShouldCharge_Detail(int intApartmentInfoID, DateTime dtmStartDate, DateTime dtmEndDate, DateTime dtmOperateEndDate,
            List<int> listChargeSettingID, List<int> listBuildingID, int? intClientID, List<int> listBuildingStatus, string strHouseCode)
        {
            List<ClientInfo> listClient = GetClients(intApartmentInfoID).Values.Where(c => In(listBuildingID, c.intBuildingID) && In(listBuildingStatus, c.intBuildingStatus)
                && (intClientID == null || c.intClientID == intClientID) && Has(c.strHouseCode, strHouseCode)).ToList();
            return GetDues(intApartmentInfoID, dtmStartDate, dtmEndDate, dtmOperateEndDate, listChargeSettingID, listClient).Select(c => c.objView).ToList();
        }

        /// <summary>
        /// 收费率：per fee, then a totals row (-1, 合计), the items of this span (periods starting between the two days)
        /// and of the periods before it, as they stood at the end of dtmOperateEndDate: due, paid and owed, in clients and
        /// money; the rates are fractions (by client: the clients owing nothing of the part).
        /// </summary>
        public List<ViewChargeRate> GetViewChargeRate(int intApartmentInfoID, DateTime dtmStartDate, DateTime dtmEndDate, DateTime dtmOperateEndDate,
            List<int> listChargeSettingID, List<int> listBuildingID, List<int> listBuildingStatus)
        {
            List<ClientInfo> listClient = GetClients(intApartmentInfoID).Values.Where(c => In(listBuildingID, c.intBuildingID) && In(listBuildingStatus, c.intBuildingStatus)).ToList();
            List<Due> listThis = GetDues(intApartmentInfoID, dtmStartDate, dtmEndDate, dtmOperateEndDate, listChargeSettingID, listClient);
            List<Due> listBefore = GetDues(intApartmentInfoID, new DateTime(1900, 1, 1), dtmStartDate.Date.AddDays(-1), dtmOperateEndDate, listChargeSettingID, listClient);
            List<ViewChargeRate> listResult = listThis.Concat(listBefore).Select(c => c.intChargeSettingID).Distinct().OrderBy(c => SettingSortNo(c))
                .Select(intID => Rate(new ViewChargeRate { intChargeSettingID = intID, strChargeName = SettingName(intID) },
                    listThis.Where(c => c.intChargeSettingID == intID), listBefore.Where(c => c.intChargeSettingID == intID))).ToList();
            listResult.Add(Rate(new ViewChargeRate { intChargeSettingID = -1, strChargeName = m_strTotal }, listThis, listBefore));
            return listResult;
        }

        /// <summary>
        /// 各小区收费率：GetViewChargeRate with one row per compound (all fees and clients), then the totals row (-1, 合计)
        /// </summary>
        public List<ViewChargeRate> GetViewChargeRateByApartment(DateTime dtmStartDate, DateTime dtmEndDate, DateTime dtmOperateEndDate)
        {
            List<ViewChargeRate> listResult = new List<ViewChargeRate>();
            List<Due> listAllThis = new List<Due>();
            List<Due> listAllBefore = new List<Due>();
            foreach (EntityApartmentInfo objApartment in m_DataMapper.QueryForAll<EntityApartmentInfo>().OrderBy(c => c.intSortNo).ThenBy(c => c.intApartmentInfoID))
            {
                List<ClientInfo> listClient = GetClients(objApartment.intApartmentInfoID).Values.ToList();
                List<Due> listThis = GetDues(objApartment.intApartmentInfoID, dtmStartDate, dtmEndDate, dtmOperateEndDate, null, listClient);
                List<Due> listBefore = GetDues(objApartment.intApartmentInfoID, new DateTime(1900, 1, 1), dtmStartDate.Date.AddDays(-1), dtmOperateEndDate, null, listClient);
                listResult.Add(Rate(new ViewChargeRate { intApartmentInfoID = objApartment.intApartmentInfoID, strApartmentName = objApartment.strApartmentName },
                    listThis, listBefore));
                listAllThis.AddRange(listThis);
                listAllBefore.AddRange(listBefore);
            }
            listResult.Add(Rate(new ViewChargeRate { intApartmentInfoID = -1, strApartmentName = m_strTotal }, listAllThis, listAllBefore));
            return listResult;
        }

        /// <summary>
        /// 收费项目按月：per client, fee and month (of the period's start) the amount due, split into paid (ByCharged) and
        /// owed (ByReturned) as they stood at the end of dtmOperateEndDate; enumChargeStatus keeps one of them (null or
        /// All: both); grouped by client.
        /// </summary>
        public List<ViewSettingByMonth> GetViewSettingByMonth(int intApartmentInfoID, List<int> listBuildingID, List<int> listChargeSettingID, int intStartYearMonth,
            int intEndYearMonth, ViewSettingByMonth.ChargeStatus? enumChargeStatus, DateTime dtmOperateEndDate)
        {
            List<ClientInfo> listClient = GetClients(intApartmentInfoID).Values.Where(c => In(listBuildingID, c.intBuildingID)).ToList();
            DateTime dtmStart = new DateTime(intStartYearMonth / 100, intStartYearMonth % 100, 1);
            DateTime dtmEnd = EnumHelper.LastDayOfMonth(new DateTime(intEndYearMonth / 100, intEndYearMonth % 100, 1));
            return GetDues(intApartmentInfoID, dtmStart, dtmEnd, dtmOperateEndDate, listChargeSettingID, listClient)
                .GroupBy(c => new
                {
                    c.objClient.intClientID,
                    c.intChargeSettingID,
                    intYearMonth = EnumHelper.intYearMonth(c.objView.dtmStartDate.Value),
                    enumStatus = c.objView.intChargeStatus == 1 ? ViewSettingByMonth.ChargeStatus.ByCharged : ViewSettingByMonth.ChargeStatus.ByReturned
                })
                .Where(g => enumChargeStatus == null || enumChargeStatus == ViewSettingByMonth.ChargeStatus.All || g.Key.enumStatus == enumChargeStatus)
                .OrderBy(g => g.First().objClient.intHouseSortNo).ThenBy(g => g.First().objClient.strHouseCode ?? "", StringComparer.Ordinal)
                .ThenBy(g => g.Key.intClientID).ThenBy(g => SettingSortNo(g.Key.intChargeSettingID)).ThenBy(g => g.Key.intYearMonth)
                .Select(g => new ViewSettingByMonth
                {
                    intClientID = g.Key.intClientID,
                    strHouseCode = g.First().objClient.strHouseCode,
                    strClientName = g.First().objClient.strClientName,
                    intChargeSettingID = g.Key.intChargeSettingID,
                    strChargeName = SettingName(g.Key.intChargeSettingID),
                    intYearMonth = g.Key.intYearMonth,
                    decShouldMoney = g.Sum(c => c.objView.decShouldMoney),
                    enumChargeStatus = g.Key.enumStatus
                }).ToList();
        }

        /// <summary>
        /// 按月单元格明细：the client's charged lines of the fee whose period starts in the month (yyyyMM), reversed ones
        /// and reversals included
        /// </summary>
        public ViewChargeSettingByMonthDetail GetViewChargeSettingByMonthDetail(int intClientID, int intYearMonth, int intChargeSettingID)
        {
            int intApartmentInfoID = Convert.ToInt32(m_DataMapper.ExecuteScalar("SELECT intApartmentInfoID FROM TblChargeSetting WHERE intChargeSettingID = @p0",
                intChargeSettingID));
            DateTime dtmMonth = new DateTime(intYearMonth / 100, intYearMonth % 100, 1);
            return new ViewChargeSettingByMonthDetail
            {
                listViewChargedHistory = Views(GetLines(intApartmentInfoID, null, null, null).Where(c => !c.blnPrepay && c.objView.intClientID == intClientID
                    && c.intChargeSettingID == intChargeSettingID && InPeriod(c.objView.dtmStartDate.Value, dtmMonth, EnumHelper.LastDayOfMonth(dtmMonth))))
            };
        }

        /// <summary>
        /// an item due of a client, paid or owed as of a day
        /// </summary>
        private class Due
        {
            public ClientInfo objClient;
            public int intChargeSettingID;
            public ViewShouldCharge objView;
        }

        /// <summary>
        /// The items of the clients whose period starts between the two days, as they stood at the end of
        /// dtmOperateEndDate: the charged lines still standing (status 1; paid by then, or owed then when paid later) and
        /// what the engine finds owed now (every period starting by dtmEndDate, whatever the period type; arrears entries
        /// without dates have no period and are left out). Ordered by client, fee and start date; intID = position.
        /// </summary>
        private List<Due> GetDues(int intApartmentInfoID, DateTime dtmStartDate, DateTime dtmEndDate, DateTime dtmOperateEndDate, List<int> listChargeSettingID,
            List<ClientInfo> listClient)
        {
            List<Due> listDue = new List<Due>();
            if (listClient.Count == 0)
            {
                return listDue;
            }
            Dictionary<int, ClientInfo> dicClient = listClient.ToDictionary(c => c.intClientID);
            DateTime dtmPaidBefore = dtmOperateEndDate.Date.AddDays(1);
            foreach (Line objLine in Filter(GetLines(intApartmentInfoID, null, null, null), listChargeSettingID, null, null, null, null)
                .Where(c => IsPaidLine(c) && dicClient.ContainsKey(c.objClient.intClientID) && InPeriod(c.objView.dtmStartDate.Value, dtmStartDate, dtmEndDate)))
            {
                ViewChargedHistory objPaid = objLine.objView;
                bool blnPaid = objPaid.dtmOperateDate < dtmPaidBefore;
                listDue.Add(NewDue(objLine.objClient, objLine.intChargeSettingID.Value, new ViewShouldCharge
                {
                    strChargeName = objPaid.strChargeName,
                    dtmStartDate = objPaid.dtmStartDate,
                    dtmEndDate = objPaid.dtmEndDate,
                    decShouldMoney = objPaid.decShouldMoney,
                    decUnChargeMoney = blnPaid ? 0 : objPaid.decShouldMoney,
                    intChargeStatus = blnPaid ? 1 : 0,
                    decChargeMoney = blnPaid ? objPaid.decChargeMoney : (decimal?)null,
                    decUseAccount = blnPaid ? objPaid.decUseAccount : (decimal?)null,
                    decLateFee = blnPaid ? objPaid.decLateFee : (decimal?)null,
                    decExemptMoney = blnPaid ? objPaid.decExemptMoney : (decimal?)null,
                    strOperateMan = blnPaid ? objPaid.strOperateMan : null,
                    dtmOperateDate = blnPaid ? objPaid.dtmOperateDate : (DateTime?)null,
                    strPrintSn = blnPaid ? objPaid.strPrintSn : null,
                    intChargeBatchID = blnPaid ? objPaid.intChargeBatchID : (int?)null
                }));
            }
            using (BGenChargeItem objGen = new BGenChargeItem(intApartmentInfoID))
            {
                foreach (ViewChargeItem objItem in objGen.GetChargeItem(listClient.Select(c => c.intClientID).ToList(), dtmStartDate, dtmEndDate, listChargeSettingID,
                    true, false, false).Where(c => c.dtmStartDate != null && InPeriod(c.dtmStartDate.Value, dtmStartDate, dtmEndDate)))
                {
                    listDue.Add(NewDue(dicClient[objItem.intClientID.Value], objItem.intChargeSettingID, new ViewShouldCharge
                    {
                        strChargeName = objItem.strSettingName,
                        dtmStartDate = objItem.dtmStartDate,
                        dtmEndDate = objItem.dtmEndDate ?? objItem.dtmStartDate,
                        decShouldMoney = objItem.decMoney,
                        decUnChargeMoney = objItem.decMoney,
                        intChargeStatus = 0
                    }));
                }
            }
            listDue = listDue.OrderBy(c => c.objClient.intHouseSortNo).ThenBy(c => c.objClient.strHouseCode ?? "", StringComparer.Ordinal)
                .ThenBy(c => c.objClient.intClientID).ThenBy(c => SettingSortNo(c.intChargeSettingID)).ThenBy(c => c.intChargeSettingID)
                .ThenBy(c => c.objView.dtmStartDate).ToList();
            for (int i = 0; i < listDue.Count; i++)
            {
                listDue[i].objView.intID = i;
            }
            return listDue;
        }

        private static Due NewDue(ClientInfo objClient, int intChargeSettingID, ViewShouldCharge objView)
        {
            objView.intClientID = objClient.intClientID;
            objView.strHouseCode = objClient.strHouseCode;
            objView.strClientName = objClient.strClientName;
            return new Due { objClient = objClient, intChargeSettingID = intChargeSettingID, objView = objView };
        }

        /// <summary>
        /// fills a charge-rate row from the items of this span and of the periods before it
        /// </summary>
        private static ViewChargeRate Rate(ViewChargeRate objRate, IEnumerable<Due> ieThis, IEnumerable<Due> ieBefore)
        {
            List<ViewShouldCharge> listThis = ieThis.Select(c => c.objView).ToList();
            List<ViewShouldCharge> listBefore = ieBefore.Select(c => c.objView).ToList();
            objRate.intThisShouldClientCount = listThis.Select(c => c.intClientID).Distinct().Count();
            objRate.decThisShouldMoney = listThis.Sum(c => c.decShouldMoney);
            objRate.intThisChargedClientCount = listThis.Where(c => c.intChargeStatus == 1).Select(c => c.intClientID).Distinct().Count();
            objRate.decThisShouldChargedMoney = listThis.Where(c => c.intChargeStatus == 1).Sum(c => c.decShouldMoney);
            objRate.intThisUnChargedClientCount_Total = listThis.Where(c => c.intChargeStatus == 0).Select(c => c.intClientID).Distinct().Count();
            objRate.decThisUnChargedMoney_Total = listThis.Where(c => c.intChargeStatus == 0).Sum(c => c.decShouldMoney);
            objRate.intBeforeShouldClientCount = listBefore.Select(c => c.intClientID).Distinct().Count();
            objRate.decBeforeShouldMoney = listBefore.Sum(c => c.decShouldMoney);
            objRate.intBeforeChargedClientCount = listBefore.Where(c => c.intChargeStatus == 1).Select(c => c.intClientID).Distinct().Count();
            objRate.decBeforeShouldChargedMoney = listBefore.Where(c => c.intChargeStatus == 1).Sum(c => c.decShouldMoney);
            objRate.intBeforeUnChargedClientCount_Total = listBefore.Where(c => c.intChargeStatus == 0).Select(c => c.intClientID).Distinct().Count();
            objRate.decBeforeUnChargedMoney_Total = listBefore.Where(c => c.intChargeStatus == 0).Sum(c => c.decShouldMoney);
            objRate.decThisClientRate = Fraction(objRate.intThisShouldClientCount - objRate.intThisUnChargedClientCount_Total, objRate.intThisShouldClientCount);
            objRate.decThisMoneyRate = Fraction(objRate.decThisShouldChargedMoney, objRate.decThisShouldMoney);
            objRate.decBeforeClientRate = Fraction(objRate.intBeforeShouldClientCount - objRate.intBeforeUnChargedClientCount_Total, objRate.intBeforeShouldClientCount);
            objRate.decBeforeMoneyRate = Fraction(objRate.decBeforeShouldChargedMoney, objRate.decBeforeShouldMoney);
            return objRate;
        }

        private static decimal Fraction(decimal decPart, decimal decWhole)
        {
            return decWhole == 0 ? 0 : Math.Round(decPart / decWhole, 4);
        }

        #endregion

        #region 读取

        /// <summary>
        /// a client with its house and building (for the filters and the names on the lines)
        /// </summary>
        private class ClientInfo
        {
            public int intClientID;
            public string strHouseCode;
            public string strClientName;
            public string strClientMemo;
            public int? intCompanyID;
            public int intHouseSortNo;
            public int? intBuildingStatus;
            public int intBuildingID;
            public string strBuildingName;
            public int intBuildingSortNo;
        }

        /// <summary>
        /// a charged line (batch detail or prepayment) with what the filters need
        /// </summary>
        private class Line
        {
            public ViewChargedHistory objView;
            public int intApartmentInfoID;
            /// <summary>null: 不指定 (a prepayment without fee)</summary>
            public int? intChargeSettingID;
            public bool blnPrepay;
            /// <summary>null: 外单位</summary>
            public ClientInfo objClient;
        }

        private Dictionary<int, EntityChargeSetting> m_dicSetting;

        private Dictionary<int, EntityChargeSetting> Settings
        {
            get
            {
                if (m_dicSetting == null)
                {
                    m_dicSetting = m_DataMapper.QueryForAll<EntityChargeSetting>().ToDictionary(c => c.intChargeSettingID);
                }
                return m_dicSetting;
            }
        }

        private string SettingName(int intChargeSettingID)
        {
            EntityChargeSetting objSetting;
            return Settings.TryGetValue(intChargeSettingID, out objSetting) ? objSetting.strChargeName : m_strNoSetting;
        }

        /// <summary>
        /// the fee's place in the lists; 不指定 last
        /// </summary>
        private int SettingSortNo(int intChargeSettingID)
        {
            EntityChargeSetting objSetting;
            return Settings.TryGetValue(intChargeSettingID, out objSetting) ? objSetting.intSortNo : int.MaxValue;
        }

        /// <summary>
        /// the clients of a compound (null: of all compounds) by id
        /// </summary>
        private Dictionary<int, ClientInfo> GetClients(int? intApartmentInfoID)
        {
            string strSql = "SELECT c.intClientID, c.strClientName, c.strClientMemo, c.intCompanyID, h.strHouseCode, h.intSortNo AS intHouseSortNo, h.intBuildingStatus,"
                + " b.intBuildingID, b.strBuildingName, b.intSortNo AS intBuildingSortNo FROM TblClient c JOIN TblHouse h ON c.intHouseID = h.intHouseID"
                + " JOIN TblBuilding b ON h.intBuildingID = b.intBuildingID";
            DataTable dt = intApartmentInfoID == null ? m_DataMapper.QueryForDataTable(strSql)
                : m_DataMapper.QueryForDataTable(strSql + " WHERE b.intApartmentInfoID = @p0", intApartmentInfoID.Value);
            return dt.AsEnumerable().Select(dr => new ClientInfo
            {
                intClientID = Convert.ToInt32(dr["intClientID"]),
                strHouseCode = dr["strHouseCode"] as string,
                strClientName = dr["strClientName"] as string,
                strClientMemo = dr["strClientMemo"] as string,
                intCompanyID = dr["intCompanyID"] is DBNull ? (int?)null : Convert.ToInt32(dr["intCompanyID"]),
                intHouseSortNo = Convert.ToInt32(dr["intHouseSortNo"]),
                intBuildingStatus = dr["intBuildingStatus"] is DBNull ? (int?)null : Convert.ToInt32(dr["intBuildingStatus"]),
                intBuildingID = Convert.ToInt32(dr["intBuildingID"]),
                strBuildingName = dr["strBuildingName"] as string,
                intBuildingSortNo = Convert.ToInt32(dr["intBuildingSortNo"])
            }).ToDictionary(c => c.intClientID);
        }

        private const string m_strBatchColumns = "b.intApartmentInfoID, b.intClientID, b.strOuterClientName, b.strOperateMan, b.dtmOperateDate, b.intPayWay,"
            + " b.intTicketType, b.strPrintSn, b.strBatchMemo, b.decLastAccount, b.decThisAccount, b.intAuditStatus";

        /// <summary>
        /// The charged lines of a compound (null: all compounds) operated between the two days (null: no bound; the end
        /// day included), or of the given batches, in operate order, each batch's details then its prepayments.
        /// </summary>
        private List<Line> GetLines(int? intApartmentInfoID, DateTime? dtmOperateStart, DateTime? dtmOperateEnd, List<int> listChargeBatchID)
        {
            if (listChargeBatchID != null && listChargeBatchID.Count == 0)
            {
                return new List<Line>();
            }
            List<object> listValue = new List<object>();
            string strWhere = " WHERE 1 = 1";
            if (intApartmentInfoID != null)
            {
                strWhere += " AND b.intApartmentInfoID = @p" + listValue.Count;
                listValue.Add(intApartmentInfoID.Value);
            }
            if (dtmOperateStart != null)
            {
                strWhere += " AND b.dtmOperateDate >= @p" + listValue.Count;
                listValue.Add(dtmOperateStart.Value.Date);
            }
            if (dtmOperateEnd != null)
            {
                strWhere += " AND b.dtmOperateDate < @p" + listValue.Count;
                listValue.Add(dtmOperateEnd.Value.Date.AddDays(1));
            }
            if (listChargeBatchID != null)
            {
                strWhere += " AND b.intChargeBatchID IN (" + BHouse.Params(listValue.Count, listChargeBatchID.Count) + ")";
                listValue.AddRange(listChargeBatchID.Cast<object>());
            }
            DataTable dtDetail = m_DataMapper.QueryForDataTable("SELECT d.intChargeBatchDetailID, d.intChargeBatchID, d.intChargeSettingID, d.intChargeStatus,"
                + " d.dtmStartDate, d.dtmEndDate, d.decUnitPrice, d.decCount, d.decStartData, d.decEndData, d.decShouldMoney, d.decLateFee, d.decExemptMoney,"
                + " d.decUseAccount, d.decChargeMoney, d.strMemo AS strDetailMemo, b.strChargeExemptMemo AS strExemptMemo, " + m_strBatchColumns
                + " FROM TblChargeBatchDetail d JOIN TblChargeBatch b ON d.intChargeBatchID = b.intChargeBatchID" + strWhere
                + " ORDER BY d.intChargeBatchDetailID", listValue.ToArray());
            DataTable dtPrepay = m_DataMapper.QueryForDataTable("SELECT p.intChargeBatchID, p.intChargeSettingID, p.intChargeStatus, p.decChargeMoney,"
                + " p.decExemptMoney, p.strPrepayExemptMemo AS strExemptMemo, " + m_strBatchColumns
                + " FROM TblChargePrepayDetail p JOIN TblChargeBatch b ON p.intChargeBatchID = b.intChargeBatchID" + strWhere
                + " ORDER BY p.intChargePrepayDetailID", listValue.ToArray());
            Dictionary<int, ClientInfo> dicClient = GetClients(intApartmentInfoID);

            List<Line> listLine = new List<Line>();
            foreach (DataRow dr in dtDetail.Rows.Cast<DataRow>().Concat(dtPrepay.Rows.Cast<DataRow>()))
            {
                bool blnPrepay = dr.Table == dtPrepay;
                Line objLine = new Line
                {
                    objView = dr.ConvertToEntity<ViewChargedHistory>(),
                    intApartmentInfoID = Convert.ToInt32(dr["intApartmentInfoID"]),
                    intChargeSettingID = dr["intChargeSettingID"] is DBNull ? (int?)null : Convert.ToInt32(dr["intChargeSettingID"]),
                    blnPrepay = blnPrepay
                };
                ViewChargedHistory objView = objLine.objView;
                if (objView.intClientID != null)
                {
                    dicClient.TryGetValue(objView.intClientID.Value, out objLine.objClient);
                }
                if (objLine.objClient != null)
                {
                    objView.strHouseCode = objLine.objClient.strHouseCode;
                    objView.strClientName = objLine.objClient.strClientName;
                    objView.strClientMemo = objLine.objClient.strClientMemo;
                }
                if (string.IsNullOrEmpty(objView.strOuterClientName))
                {
                    objView.strOuterClientName = null;
                }
                if (blnPrepay)
                {
                    objView.strChargeName = "预交" + (objLine.intChargeSettingID == null ? "款" : SettingName(objLine.intChargeSettingID.Value));
                    objView.decShouldMoney = objView.decChargeMoney + objView.decExemptMoney;
                }
                else
                {
                    objView.strChargeName = SettingName(objLine.intChargeSettingID.Value);
                }
                listLine.Add(objLine);
            }
            return listLine.OrderBy(c => c.objView.dtmOperateDate).ThenBy(c => c.objView.intChargeBatchID).ThenBy(c => c.blnPrepay).ToList();
        }

        private List<EntityMsgLog> GetMsgLogs(int intApartmentInfoID, DateTime? dtmStart, DateTime? dtmEnd)
        {
            List<object> listValue = new List<object> { intApartmentInfoID };
            string strSql = "SELECT * FROM TblMsgLog WHERE intApartmentInfoID = @p0";
            if (dtmStart != null)
            {
                strSql += " AND dtmSendDate >= @p" + listValue.Count;
                listValue.Add(dtmStart.Value.Date);
            }
            if (dtmEnd != null)
            {
                strSql += " AND dtmSendDate < @p" + listValue.Count;
                listValue.Add(dtmEnd.Value.Date.AddDays(1));
            }
            return m_DataMapper.QueryForList<EntityMsgLog>(strSql, listValue.ToArray());
        }

        /// <summary>
        /// the money taken by each batch (its details and prepayments)
        /// </summary>
        private Dictionary<int, decimal> BatchMoney(List<EntityChargeBatch> listBatch)
        {
            List<Line> listLine = GetLines(null, null, null, listBatch.Select(c => c.intChargeBatchID).ToList());
            return listBatch.ToDictionary(c => c.intChargeBatchID, c => listLine.Where(l => l.objView.intChargeBatchID == c.intChargeBatchID).Sum(l => l.objView.decChargeMoney));
        }

        #endregion

        #region 规则

        private static bool In(List<int> listID, int? intID)
        {
            return listID == null || listID.Count == 0 || (intID != null && listID.Contains(intID.Value));
        }

        private static bool Has(string strText, string strPart)
        {
            return string.IsNullOrEmpty(strPart) || (strText ?? "").Contains(strPart);
        }

        /// <summary>
        /// the filters shared by the reports: fee (-1 不指定), building, pay way, audit status, building status
        /// </summary>
        private static IEnumerable<Line> Filter(IEnumerable<Line> ieLine, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listPayWayID,
            List<int> listAuditStatus, List<int> listBuildingStatus)
        {
            return ieLine.Where(c => In(listChargeSettingID, c.intChargeSettingID ?? -1)
                && In(listBuildingID, c.objClient == null ? (int?)null : c.objClient.intBuildingID)
                && In(listPayWayID, c.objView.intPayWay)
                && In(listAuditStatus, c.objView.intAuditStatus)
                && In(listBuildingStatus, c.objClient == null ? null : c.objClient.intBuildingStatus));
        }

        /// <summary>
        /// the line's start date between the two days (a bound given leaves out the prepayments)
        /// </summary>
        private static bool InStartDates(Line objLine, DateTime? dtmFrom, DateTime? dtmTo)
        {
            DateTime? dtmStart = objLine.objView.dtmStartDate;
            return (dtmFrom == null || (dtmStart != null && dtmStart.Value >= dtmFrom.Value.Date))
                && (dtmTo == null || (dtmStart != null && dtmStart.Value < dtmTo.Value.Date.AddDays(1)));
        }

        /// <summary>
        /// a period starting between the two days (start null: any time before)
        /// </summary>
        private static bool InPeriod(DateTime dtmPeriodStart, DateTime? dtmStart, DateTime dtmEnd)
        {
            return (dtmStart == null || dtmPeriodStart.Date >= dtmStart.Value.Date) && dtmPeriodStart.Date <= dtmEnd.Date;
        }

        /// <summary>
        /// a client's batch detail that is still charged (not undone, not an undoing line)
        /// </summary>
        private static bool IsPaidLine(Line objLine)
        {
            return !objLine.blnPrepay && objLine.objClient != null && objLine.objView.intChargeStatus == (int)EntityChargeBatch.EnumChargeStatus.正常;
        }

        /// <summary>
        /// the period a line pays against a period span: -1 before it, 0 in it, 1 ahead of it (later periods and
        /// prepayments)
        /// </summary>
        private static int PeriodOf(Line objLine, DateTime dtmPeriodStart, DateTime dtmPeriodEnd)
        {
            if (objLine.blnPrepay || objLine.objView.dtmStartDate == null)
            {
                return 1;
            }
            DateTime dtmStart = objLine.objView.dtmStartDate.Value.Date;
            return dtmStart < dtmPeriodStart.Date ? -1 : dtmStart > dtmPeriodEnd.Date ? 1 : 0;
        }

        /// <summary>
        /// the lines grouped by client in house order (外单位 last), keeping their order within a client
        /// </summary>
        private static IEnumerable<Line> ByClient(IEnumerable<Line> ieLine)
        {
            return ieLine.OrderBy(c => c.objClient == null ? 1 : 0).ThenBy(c => c.objClient == null ? 0 : c.objClient.intHouseSortNo)
                .ThenBy(c => c.objView.strHouseCode ?? "", StringComparer.Ordinal).ThenBy(c => c.objView.intClientID ?? 0);
        }

        private static List<ViewChargedHistory> Views(IEnumerable<Line> ieLine)
        {
            return ieLine.Select(c => c.objView).ToList();
        }

        private static ViewMoneyByDay MoneyByDay(DateTime dtmDay, IEnumerable<Line> ieLine, Action<ViewMoneyByDay> SetKey)
        {
            ViewMoneyByDay objView = new ViewMoneyByDay
            {
                dtmOperateDate = dtmDay,
                decChargeMoney = ieLine.Sum(c => c.objView.decChargeMoney),
                decExemptMoney = ieLine.Sum(c => c.objView.decExemptMoney),
                decUseAccount = ieLine.Sum(c => c.objView.decUseAccount),
                decLateFee = ieLine.Sum(c => c.objView.decLateFee)
            };
            SetKey(objView);
            return objView;
        }

        private static string Day(DateTime? dtm)
        {
            return dtm == null ? "" : dtm.Value.ToString("yyyy-MM-dd");
        }

        /// <summary>
        /// 短信条数 of one message: segments of intMsgMaxCount characters, at least one
        /// </summary>
        private static int Segments(string strContent, int intMsgMaxCount)
        {
            int intLength = (strContent ?? "").Length;
            return Math.Max(1, (intLength + intMsgMaxCount - 1) / intMsgMaxCount);
        }

        #endregion
    }
}
