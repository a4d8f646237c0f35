/*
 * Builds the receivable items for the clients of one compound. GetChargeItem and GetAutopayItem
 * first narrow the clients and the dates. Generate then loads every table it needs through a few
 * IN-list queries and walks each client in memory. For each client, a relation yields either one
 * item per uncharged meter reading or one item per due, unpaid period, and each is priced by a
 * PeriodPricer that shares the client's data and the common error buffer. Open arrears entries are
 * then copied as they are, and each client's items are sorted before they join the result.
 * Generate takes its mapper as a parameter, and QueryIn/QueryTableIn split long id lists into
 * chunks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using DAL;
using Model;

namespace BLL
{
    /// <summary>
    /// 应收项目生成：what clients of one compound owe. For each relation (EntityClientChargeSettingRelation) the
    /// periods of intIntervalMonth months from dtmChargeStartDay that are due and not yet paid (a period is paid
    /// while a batch detail of status 1 of the relation covers its first day), priced by the standard; for the
    /// standards counted by water, power or gas one item per uncharged meter reading; then the open arrears
    /// entries (EntityUnCharge rows no line of status 1 points at). Problems are collected in m_strError.
    /// </summary>
    public class BGenChargeItem : BBase
    {
        /// <summary>
        /// The compound GetChargeItem works on; GetAutopayItem takes its compound as a parameter
        /// instead and does not read this field.
        /// </summary>
        private readonly int m_intApartmentInfoID;

        /// <summary>
        /// 生成时遇到的问题 (one line each), passed to the caller as the operation's error text
        /// </summary>
        public StringBuilder m_strError = new StringBuilder();

        public BGenChargeItem(int intApartmentInfoID)
        {
            m_intApartmentInfoID = intApartmentInfoID;
        }

        /// <summary>
        /// 生成应收项目
        /// </summary>
        /// <param name="listClientID">the clients; null: every client of the compound</param>
        /// <param name="dtmStartDate">only items starting on or after this day (1900-01-01: all)</param>
        /// <param name="dtmEndDate">the day the periods are due by (null: today)</param>
        /// <param name="listChargeSettingID">only these fee settings (null or empty: all)</param>
        /// <param name="blnIgnorePeriodType">true: every period starting by dtmEndDate is due, whatever the setting's
        /// intPeriodType (1 当期: due once started; 2 上期: once ended; 3 下期: one period ahead)</param>
        /// <param name="blnWithoutUnCharge">true: the arrears entries are left out</param>
        /// <param name="blnIgnoreUnchargeDate">true: every open arrears entry, whatever its dates; false: those
        /// starting between dtmStartDate and dtmEndDate (or without dates)</param>
        public List<ViewChargeItem> GetChargeItem(List<int> listClientID, DateTime dtmStartDate, DateTime? dtmEndDate, List<int> listChargeSettingID,
            bool blnIgnorePeriodType, bool blnWithoutUnCharge, bool blnIgnoreUnchargeDate)
        {
            // Every call appends to the same m_strError, and nothing here clears it, so messages
            // from earlier calls on this object stay in the text.
            return Generate(m_DataMapper, m_intApartmentInfoID, listClientID, dtmStartDate, dtmEndDate, listChargeSettingID,
                blnIgnorePeriodType, blnWithoutUnCharge, blnIgnoreUnchargeDate, m_strError);
        }

        /// <summary>
        /// 自动冲销的应收项目：what the living clients of one house code, one building or the whole compound owe by the
        /// end of the month intAutopayYearMonth (yyyyMM), with each client's account balance (decClientAccount).
        /// </summary>
        public List<ViewChargeItem> GetAutopayItem(int intApartmentInfoID, string strHouseCode, int? intBuildingID, int intAutopayYearMonth, List<int> listChargeSettingID)
        {
            // Living clients of the compound. Each optional filter appends a parameter numbered by
            // the count of values already in the list, so @p0 and @p1 stay fixed, the house code
            // becomes @p2, and the building becomes @p2 or @p3.
            string strSql = "SELECT c.intClientID FROM TblClient c JOIN TblHouse h ON h.intHouseID = c.intHouseID"
                + " JOIN TblBuilding b ON b.intBuildingID = h.intBuildingID WHERE b.intApartmentInfoID = @p0 AND c.blnIsLiving = @p1";
            List<object> listValue = new List<object> { intApartmentInfoID, true };
            if (!string.IsNullOrEmpty(strHouseCode))
            {
                strSql += " AND h.strHouseCode = @p" + listValue.Count;
                listValue.Add(strHouseCode);
            }
            if (intBuildingID != null)
            {
                strSql += " AND h.intBuildingID = @p" + listValue.Count;
                listValue.Add(intBuildingID.Value);
            }
            List<int> listClientID = m_DataMapper.QueryForIntList(strSql, listValue.ToArray());
            // Generate reads only null as "every client", so an empty list would not widen the
            // search; returning here just saves the queries.
            if (listClientID.Count == 0)
            {
                return new List<ViewChargeItem>();
            }
            // intAutopayYearMonth is split as yyyyMM by /100 and %100, so a value ending in 03
            // gives the 1st of March and then that month's last day; a month part outside 1–12
            // makes the DateTime constructor throw. The call below keeps period types, includes
            // arrears and filters the arrears by date from 1900 to that month end.
            DateTime dtmMonthEnd = EnumHelper.LastDayOfMonth(new DateTime(intAutopayYearMonth / 100, intAutopayYearMonth % 100, 1));
            // a 预存 entry is paid into the account, never out of it: autopay saves every item as a batch detail
            return Generate(m_DataMapper, intApartmentInfoID, listClientID, new DateTime(1900, 1, 1), dtmMonthEnd, listChargeSettingID,
                false, false, false, m_strError).Where(c => c.intChargeType != (int)ViewChargeItem.EnumChargetype.预存).ToList();
        }

        /// <summary>
        /// The generation on any mapper (so that a writer can use it inside its own transaction).
        /// </summary>
        internal static List<ViewChargeItem> Generate(IDataMapper objDataMapper, int intApartmentInfoID, List<int> listClientID, DateTime dtmStartDate,
            DateTime? dtmEndDate, List<int> listChargeSettingID, bool blnIgnorePeriodType, bool blnWithoutUnCharge, bool blnIgnoreUnchargeDate, StringBuilder sbError)
        {
            List<ViewChargeItem> listItem = new List<ViewChargeItem>();
            // Both bounds drop the time of day, so a period starting on the due day itself counts
            // as started.
            DateTime dtmFrom = dtmStartDate.Date;
            DateTime dtmDueBy = (dtmEndDate ?? DateTime.Today).Date;
            // Decimal places for money in this compound; every rounding below uses them.
            int intMoneyDecimal = BTextValueConfig.GetMoneyDecimal(objDataMapper, intApartmentInfoID);

            // null means every client reached through house and building of the compound; a given
            // list is queried by id alone, with no join to the compound.
            List<EntityClient> listClient = listClientID == null
                ? objDataMapper.QueryForList<EntityClient>("SELECT c.* FROM TblClient c JOIN TblHouse h ON h.intHouseID = c.intHouseID"
                    + " JOIN TblBuilding b ON b.intBuildingID = h.intBuildingID WHERE b.intApartmentInfoID = @p0", intApartmentInfoID)
                : QueryIn<EntityClient>(objDataMapper, "SELECT * FROM TblClient WHERE intClientID IN ({0})", listClientID);
            // No clients means nothing to price, so every later query is skipped.
            if (listClient.Count == 0)
            {
                return listItem;
            }
            // All later queries are keyed by these ids and loaded at once, so the per-client loop
            // below works from memory.
            List<int> listID = listClient.Select(c => c.intClientID).ToList();
            // A client whose house row is not found gets a null objHouse below, and the
            // house-based quantities then count as missing.
            Dictionary<int, EntityHouse> dicHouse = QueryIn<EntityHouse>(objDataMapper, "SELECT * FROM TblHouse WHERE intHouseID IN ({0})",
                listClient.Select(c => c.intHouseID)).ToDictionary(c => c.intHouseID);
            // Settings and standards of this compound only; a relation that points at a standard
            // outside this set is reported below as missing.
            Dictionary<int, EntityChargeSetting> dicSetting = objDataMapper.QueryForList<EntityChargeSetting>(
                "SELECT * FROM TblChargeSetting WHERE intApartmentInfoID = @p0", intApartmentInfoID).ToDictionary(c => c.intChargeSettingID);
            Dictionary<int, EntityChargeSettingDetail> dicDetail = objDataMapper.QueryForList<EntityChargeSettingDetail>(
                "SELECT d.* FROM TblChargeSettingDetail d JOIN TblChargeSetting s ON s.intChargeSettingID = d.intChargeSettingID WHERE s.intApartmentInfoID = @p0",
                intApartmentInfoID).ToDictionary(c => c.intChargeSettingDetailID);
            // An empty filter list means no filter, not "no settings".
            bool blnAllSetting = listChargeSettingID == null || listChargeSettingID.Count == 0;
            // A setting counts only if it belongs to the compound and, with a filter, is in the
            // list; the arrears loop relies on this before it indexes dicSetting.
            Func<int, bool> IsWanted = intSettingID => dicSetting.ContainsKey(intSettingID) && (blnAllSetting || listChargeSettingID.Contains(intSettingID));

            List<EntityClientChargeSettingRelation> listRelation = QueryIn<EntityClientChargeSettingRelation>(objDataMapper,
                "SELECT * FROM TblClientChargeSettingRelation WHERE intClientID IN ({0})", listID);
            ILookup<int, EntityClientChargeSettingRelation> lookupRelation = listRelation.ToLookup(c => c.intClientID);
            // Status-1 batch details grouped by relation; the period walk treats a period as paid
            // when one of them covers the period's first day. The key is int? because the column
            // is nullable, and the int relation id converts to it implicitly on lookup.
            ILookup<int?, EntityChargeBatchDetail> lookupPaid = QueryIn<EntityChargeBatchDetail>(objDataMapper,
                "SELECT * FROM TblChargeBatchDetail WHERE intChargeStatus = 1 AND intClientChargeSettingRelationID IN ({0})",
                listRelation.Select(c => c.intClientChargeSettingRelationID)).ToLookup(c => c.intClientChargeSettingRelationID);
            // Readings that no status-1 batch detail references yet; only these can become meter
            // items.
            List<EntityMeter> listMeter = QueryIn<EntityMeter>(objDataMapper, "SELECT * FROM TblMeter m WHERE m.intClientID IN ({0})"
                + " AND NOT EXISTS (SELECT d.intChargeBatchDetailID FROM TblChargeBatchDetail d WHERE d.intMeterID = m.intMeterID AND d.intChargeStatus = 1)", listID);
            // Each client's TblClientAccount entries are summed in SQL; a client with no entries
            // gets 0 in NewItem.
            Dictionary<int, decimal> dicAccount = QueryTableIn(objDataMapper,
                "SELECT intClientID, SUM(decAccount) AS decAccount FROM TblClientAccount WHERE intClientID IN ({0}) GROUP BY intClientID", listID)
                .AsEnumerable().ToDictionary(r => Convert.ToInt32(r["intClientID"]), r => Convert.ToDecimal(r["decAccount"]));

            // Open arrears are entries referenced by neither a status-1 batch detail nor a
            // status-1 prepay detail. With blnWithoutUnCharge the empty list gives an empty
            // lookup, so the arrears loop runs zero times without a separate branch.
            ILookup<int, EntityUnCharge> lookupUnCharge = (blnWithoutUnCharge ? new List<EntityUnCharge>() : QueryIn<EntityUnCharge>(objDataMapper,
                "SELECT * FROM TblUnCharge u WHERE u.intClientID IN ({0})"
                + " AND NOT EXISTS (SELECT d.intChargeBatchDetailID FROM TblChargeBatchDetail d WHERE d.intUnChargeID = u.intUnChargeID AND d.intChargeStatus = 1)"
                + " AND NOT EXISTS (SELECT p.intChargePrepayDetailID FROM TblChargePrepayDetail p WHERE p.intUnChargeID = u.intUnChargeID AND p.intChargeStatus = 1)",
                listID)).ToLookup(c => c.intClientID);

            // grouped by client in house order, each client's items in date order
            foreach (EntityClient objClient in listClient.OrderBy(c => dicHouse.ContainsKey(c.intHouseID) ? dicHouse[c.intHouseID].intSortNo : 0)
                .ThenBy(c => dicHouse.ContainsKey(c.intHouseID) ? dicHouse[c.intHouseID].strHouseCode : "", StringComparer.Ordinal).ThenBy(c => c.intClientID))
            {
                EntityHouse objHouse;
                // TryGetValue leaves objHouse null when the house is missing; NewItem and strWho
                // both handle that.
                dicHouse.TryGetValue(objClient.intHouseID, out objHouse);
                // Each call makes a fresh item with the fields that all of this client's items
                // share, so pricing one item never changes another.
                Func<ViewChargeItem> NewItem = () => new ViewChargeItem
                {
                    intClientID = objClient.intClientID,
                    strHouseCode = objHouse == null ? null : objHouse.strHouseCode,
                    strClientName = objClient.strClientName,
                    decFloorArea = objHouse == null ? null : objHouse.decFloorArea,
                    strContactPhone = objClient.strPhone,
                    strSMPhone = objClient.strSMPhone,
                    strClientMemo = objClient.strClientMemo,
                    strCustomText1 = objClient.strCustomText1,
                    strCustomText2 = objClient.strCustomText2,
                    decClientAccount = dicAccount.ContainsKey(objClient.intClientID) ? dicAccount[objClient.intClientID] : 0
                };
                string strWho = "客户" + (objHouse == null ? "" : objHouse.strHouseCode) + objClient.strClientName;
                // Kept per client so the client's items can be sorted by date before they are
                // appended.
                List<ViewChargeItem> listClientItem = new List<ViewChargeItem>();

                foreach (EntityClientChargeSettingRelation objRelation in lookupRelation[objClient.intClientID])
                {
                    EntityChargeSettingDetail objDetail;
                    // A relation whose standard is not among the compound's standards is reported
                    // and skipped, not priced.
                    if (!dicDetail.TryGetValue(objRelation.intChargeSettingDetailID, out objDetail))
                    {
                        sbError.AppendLine(strWho + "的收费标准(" + objRelation.intChargeSettingDetailID + ")不存在");
                        continue;
                    }
                    // Relations of settings outside the filter are skipped without a message.
                    if (!IsWanted(objDetail.intChargeSettingID))
                    {
                        continue;
                    }
                    EntityChargeSetting objSetting = dicSetting[objDetail.intChargeSettingID];
                    // One pricer per relation holds the context that both meter and period pricing
                    // read.
                    PeriodPricer objPricer = new PeriodPricer(objSetting, objDetail, objRelation, objClient, objHouse, intMoneyDecimal, strWho, sbError);
                    // Standards counted by meter produce one item per reading instead of periods;
                    // the continue at the end keeps them out of the period walk.
                    if (objDetail.intCountType != null && BMeter.s_arrMeterCountType.Contains(objDetail.intCountType.Value))
                    {
                        // Only this standard's readings for this client, oldest month first.
                        foreach (EntityMeter objMeter in listMeter.Where(c => c.intChargeSettingDetailID == objDetail.intChargeSettingDetailID
                            && c.intClientID == objClient.intClientID).OrderBy(c => c.intYearMonth))
                        {
                            DateTime dtmMonth = new DateTime(objMeter.intYearMonth / 100, objMeter.intYearMonth % 100, 1);
                            // Readings outside dtmFrom..dtmDueBy, or without a start or end
                            // figure, are skipped silently; PriceMeter reads both figures with
                            // .Value.
                            if (dtmMonth < dtmFrom || dtmMonth > dtmDueBy || objMeter.decStartData == null || objMeter.decEndData == null)
                            {
                                continue;
                            }
                            ViewChargeItem objItem = NewItem();
                            objPricer.PriceMeter(objItem, objMeter, dtmMonth, EnumHelper.LastDayOfMonth(dtmMonth));
                            listClientItem.Add(objItem);
                        }
                        continue;
                    }
                    // Mode -3 takes its interval from the relation; every other mode takes it from
                    // the standard.
                    int? intInterval = objDetail.decMoney == -3 ? objRelation.intIntervalMonth : objDetail.intIntervalMonth;
                    // A zero or negative interval would produce the same period again and again
                    // and never end the walk, so the relation is reported and skipped.
                    if (intInterval == null || intInterval.Value <= 0)
                    {
                        sbError.AppendLine(strWho + "的" + objSetting.strChargeName + "没有收费周期");
                        continue;
                    }
                    List<EntityChargeBatchDetail> listPaid = lookupPaid[objRelation.intClientChargeSettingRelationID].ToList();
                    DateTime dtmFirst = objRelation.dtmChargeStartDay.Date;
                    // Walks periods k = 0, 1, 2… and stops at the first one that starts after the
                    // end day or is not yet due. Both tests only grow stricter as k rises, so no
                    // later period could pass them.
                    for (int k = 0; ; k++)
                    {
                        // Each start and end is computed from dtmFirst, and each end is the day
                        // before the next start, so periods neither gap nor overlap. For example,
                        // a first day on the 10th with interval 3 gives period 1 from the 10th
                        // three months on to the 9th six months on.
                        DateTime dtmPeriodStart = dtmFirst.AddMonths(k * intInterval.Value);
                        DateTime dtmPeriodEnd = dtmFirst.AddMonths((k + 1) * intInterval.Value).AddDays(-1);
                        // A period starting after the end day stops the walk; a period that starts
                        // on or before it is still charged, cut short below.
                        if (objRelation.dtmChargeEndDay != null && dtmPeriodStart > objRelation.dtmChargeEndDay.Value.Date)
                        {
                            break;
                        }
                        if (!IsDue(dtmPeriodStart, dtmPeriodEnd, intInterval.Value, objSetting.intPeriodType, dtmDueBy, blnIgnorePeriodType))
                        {
                            break;
                        }
                        // Periods before dtmFrom, and periods whose first day lies inside a paid
                        // range, are skipped while the walk goes on. A paid range that begins
                        // after the period's first day does not count.
                        if (dtmPeriodStart < dtmFrom || listPaid.Any(c => c.dtmStartDate.Date <= dtmPeriodStart && c.dtmEndDate.Date >= dtmPeriodStart))
                        {
                            continue;
                        }
                        ViewChargeItem objItem = NewItem();
                        // The item ends at the relation's end day when that day falls inside the
                        // period; dtmPeriodEnd is still passed as the full end, so PricePeriod can
                        // prorate.
                        DateTime dtmItemEnd = objRelation.dtmChargeEndDay != null && objRelation.dtmChargeEndDay.Value.Date < dtmPeriodEnd
                            ? objRelation.dtmChargeEndDay.Value.Date : dtmPeriodEnd;
                        objPricer.PricePeriod(objItem, dtmPeriodStart, dtmItemEnd, dtmPeriodEnd);
                        listClientItem.Add(objItem);
                    }
                }

                // Arrears of settings outside the compound or the filter are dropped, so the
                // dicSetting index below always finds its key.
                foreach (EntityUnCharge objUnCharge in lookupUnCharge[objClient.intClientID].Where(c => IsWanted(c.intChargeSettingID)))
                {
                    // When dates are checked, an entry without a start date is kept; one starting
                    // outside dtmFrom..dtmDueBy is skipped.
                    if (!blnIgnoreUnchargeDate && objUnCharge.dtmStartDate != null
                        && (objUnCharge.dtmStartDate.Value.Date < dtmFrom || objUnCharge.dtmStartDate.Value.Date > dtmDueBy))
                    {
                        continue;
                    }
                    EntityChargeSetting objSetting = dicSetting[objUnCharge.intChargeSettingID];
                    ViewChargeItem objItem = NewItem();
                    objItem.intChargeSettingID = objUnCharge.intChargeSettingID;
                    objItem.strSettingName = objSetting.strChargeName;
                    // A charge type of 0 on the entry falls back to the setting's type.
                    objItem.intChargeType = objUnCharge.intChargeType == 0 ? objSetting.intChargeType : objUnCharge.intChargeType;
                    objItem.intUnChargeID = objUnCharge.intUnChargeID;
                    objItem.dtmStartDate = objUnCharge.dtmStartDate;
                    objItem.dtmEndDate = objUnCharge.dtmEndDate;
                    objItem.decUnitPrice = objUnCharge.decUnitPrice;
                    objItem.decCount = objUnCharge.decCount;
                    objItem.decStartData = objUnCharge.decStartData;
                    objItem.decEndData = objUnCharge.decEndData;
                    objItem.decTimes = objUnCharge.decTimes;
                    objItem.decWaste = objUnCharge.decWaste;
                    // The entry's stored amounts are used as they are; no pricing or late fee is
                    // recomputed for arrears.
                    objItem.decMoney = objUnCharge.decShouldMoney;
                    objItem.decLateFee = objUnCharge.decLateFee;
                    objItem.decExemptMoney = objUnCharge.decExemptMoney;
                    objItem.strMemo = objUnCharge.strMemo;
                    listClientItem.Add(objItem);
                }

                // Undated items sort last, and ties go by the setting's intSortNo. OrderBy is
                // stable, so equal keys keep their generation order.
                listItem.AddRange(listClientItem.OrderBy(c => c.dtmStartDate ?? DateTime.MaxValue)
                    .ThenBy(c => dicSetting.ContainsKey(c.intChargeSettingID) ? dicSetting[c.intChargeSettingID].intSortNo : 0));
            }

            return listItem;
        }

        /// <summary>
        /// 是否到期：当期 (1, or null) once the period has started, 上期 (2) once it has ended, 下期 (3) one period ahead,
        /// counted on dtmDueBy.
        /// </summary>
        private static bool IsDue(DateTime dtmPeriodStart, DateTime dtmPeriodEnd, int intInterval, int? intPeriodType, DateTime dtmDueBy, bool blnIgnorePeriodType)
        {
            // For example, a quarterly period covering months 4–6 with dtmDueBy in month 5: 当期 is
            // due because the start is passed, 上期 is not because the end has not passed, and 下期 is
            // due. With dtmDueBy in month 2, only 下期 is due, since its start minus 3 months is
            // month 1.
            if (blnIgnorePeriodType || intPeriodType == null || intPeriodType == 1)
            {
                return dtmPeriodStart <= dtmDueBy;
            }
            if (intPeriodType == 2)
            {
                // Strictly before, so a period that ends on dtmDueBy itself is not yet due.
                return dtmPeriodEnd < dtmDueBy;
            }
            // Any other type value is handled as 下期.
            return dtmPeriodStart.AddMonths(-intInterval) <= dtmDueBy;
        }

        /// <summary>
        /// 计算一条应收的金额：by the standard's mode (decMoney: &gt;= 0 fixed, -1 unit price × quantity, -2 formula, -3 the
        /// relation's amount), rounded to the compound's money decimals, plus the automatic late fee.
        /// </summary>
        private class PeriodPricer
        {
            /// <summary>
            /// Fixed per relation; m_sbError is the caller's buffer, so pricing messages end up in
            /// the same text as Generate's.
            /// </summary>
            private readonly EntityChargeSetting m_Setting;
            private readonly EntityChargeSettingDetail m_Detail;
            private readonly EntityClientChargeSettingRelation m_Relation;
            private readonly EntityClient m_Client;
            private readonly EntityHouse m_House;
            private readonly int m_intDecimal;
            private readonly string m_strWho;
            private readonly StringBuilder m_sbError;

            public PeriodPricer(EntityChargeSetting objSetting, EntityChargeSettingDetail objDetail, EntityClientChargeSettingRelation objRelation,
                EntityClient objClient, EntityHouse objHouse, int intDecimal, string strWho, StringBuilder sbError)
            {
                m_Setting = objSetting;
                m_Detail = objDetail;
                m_Relation = objRelation;
                m_Client = objClient;
                m_House = objHouse;
                m_intDecimal = intDecimal;
                m_strWho = strWho;
                m_sbError = sbError;
            }

            /// <summary>
            /// A period of a relation. A period cut short by the relation's end day is charged whole
            /// (blnAlwaysOnePeriod) or by its share of the days.
            /// </summary>
            public void PricePeriod(ViewChargeItem objItem, DateTime dtmStart, DateTime dtmEnd, DateTime dtmFullEnd)
            {
                // Fill runs first because Finish reads the item's dates to compute the late fee.
                Fill(objItem, dtmStart, dtmEnd);
                // Quantity is computed in every mode, even the fixed ones that ignore it; its
                // message is written only for the modes that use it.
                decimal decMoney = Money(objItem, dtmStart, dtmEnd, Quantity(dtmStart, dtmEnd));
                if (dtmEnd < dtmFullEnd && !m_Setting.blnAlwaysOnePeriod)
                {
                    // Prorated by inclusive day counts: a 30-day period cut after 10 days is
                    // charged 10/30 of the amount. Finish rounds afterwards, so no precision is
                    // lost twice.
                    decMoney = decMoney * ((dtmEnd - dtmStart).Days + 1) / ((dtmFullEnd - dtmStart).Days + 1);
                }
                Finish(objItem, decMoney);
            }

            /// <summary>
            /// A month's meter reading: quantity = (end − start) × times + waste, the waste by the setting's
            /// intWasteWay (1 fixed decWaste, 2 decWaste × usage, 3 the reading's own).
            /// </summary>
            public void PriceMeter(ViewChargeItem objItem, EntityMeter objMeter, DateTime dtmStart, DateTime dtmEnd)
            {
                Fill(objItem, dtmStart, dtmEnd);
                // A missing multiplier counts as 1.
                decimal decTimes = objMeter.decTimes ?? 1;
                // For example, readings 100 → 130 with times 2 give a usage of 60.
                decimal decUsage = (objMeter.decEndData.Value - objMeter.decStartData.Value) * decTimes;
                // With a usage of 60: way 1 with decWaste 5 adds 5, and way 2 with decWaste 0.1
                // adds 6. Any other way takes the reading's own waste, or 0, so the quantity is
                // 65, 66 and so on.
                decimal decWaste = m_Setting.intWasteWay == 1 ? m_Setting.decWaste
                    : m_Setting.intWasteWay == 2 ? decUsage * m_Setting.decWaste
                    : objMeter.decWaste ?? 0;
                objItem.intMeterID = objMeter.intMeterID;
                objItem.decStartData = objMeter.decStartData;
                objItem.decEndData = objMeter.decEndData;
                objItem.decTimes = decTimes;
                objItem.decWaste = decWaste;
                Finish(objItem, Money(objItem, dtmStart, dtmEnd, decUsage + decWaste));
            }

            private void Fill(ViewChargeItem objItem, DateTime dtmStart, DateTime dtmEnd)
            {
                // Dates and ids come from the setting and the relation; the client fields were
                // already set by NewItem.
                objItem.intChargeSettingID = m_Setting.intChargeSettingID;
                objItem.strSettingName = m_Setting.strChargeName;
                objItem.intChargeType = m_Setting.intChargeType;
                objItem.intClientChargeSettingRelationID = m_Relation.intClientChargeSettingRelationID;
                objItem.dtmStartDate = dtmStart;
                objItem.dtmEndDate = dtmEnd;
            }

            private decimal Money(ViewChargeItem objItem, DateTime dtmStart, DateTime dtmEnd, decimal decQuantity)
            {
                // Fixed amount: the quantity is ignored and no unit price or count is put on the
                // item.
                if (m_Detail.decMoney >= 0)
                {
                    return m_Detail.decMoney;
                }
                if (m_Detail.decMoney == -3)
                {
                    // A missing relation amount is reported and counts 0.
                    if (m_Relation.decMoney == null)
                    {
                        m_sbError.AppendLine(m_strWho + "的" + m_Setting.strChargeName + "没有指定金额");
                    }
                    return m_Relation.decMoney ?? 0;
                }
                // A missing unit price counts 0; price and count are shown on the item for the
                // formula mode as well.
                decimal decPrice = m_Detail.decUnitPrice ?? 0;
                objItem.decUnitPrice = decPrice;
                objItem.decCount = decQuantity;
                if (m_Detail.decMoney == -2)
                {
                    decimal decMax, decMin, decCalc;
                    // The formula sees 数量, 单价 and the house code as its variables; the max, min
                    // and calc outputs are not used here.
                    object objResult = FormulaHelper.ComputeMoneyBySource(m_Detail.strFormulaSrc, new Dictionary<string, object>
                    {
                        { "数量", decQuantity }, { "单价", decPrice }, { "客户编号", m_House == null ? "" : m_House.strHouseCode }
                    }, out decMax, out decMin, out decCalc);
                    // Any result that is not a decimal is taken as an error text, reported, and
                    // counted as 0.
                    if (objResult is decimal)
                    {
                        return (decimal)objResult;
                    }
                    m_sbError.AppendLine(m_strWho + "的" + m_Setting.strChargeName + "：" + objResult);
                    return 0;
                }
                // -1, or any other negative mode except -2 and -3: price × quantity, for example
                // 2.5 × 80 = 200.
                return decPrice * decQuantity;
            }

            /// <summary>
            /// 数量 by the standard's count type; missing house or client data counts 0 and is reported.
            /// </summary>
            private decimal Quantity(DateTime dtmStart, DateTime dtmEnd)
            {
                // A standard without a count type counts per household, which gives 1.
                decimal? decQuantity = BGenChargeItem.Quantity(m_Detail.intCountType ?? (int)EntityUnCharge.EnumCountType.按户收取, m_Client, m_House, dtmStart, dtmEnd);
                // Reported only where the quantity affects the amount: negative modes other than
                // -3.
                if (decQuantity == null && m_Detail.decMoney < 0 && m_Detail.decMoney != -3)
                {
                    m_sbError.AppendLine(m_strWho + "没有" + EnumHelper.GetEnumDescription<EntityUnCharge.EnumCountType>(m_Detail.intCountType ?? (int)EntityUnCharge.EnumCountType.按户收取)
                        + "，" + m_Setting.strChargeName + "按0计算");
                }
                return decQuantity ?? 0;
            }

            private void Finish(ViewChargeItem objItem, decimal decMoney)
            {
                // AwayFromZero rounding: with 2 decimals, 12.345 becomes 12.35 rather than the
                // banker's 12.34.
                objItem.decMoney = Math.Round(decMoney, m_intDecimal, MidpointRounding.AwayFromZero);
                // The late fee is computed on the rounded amount; the dates are not null because
                // Fill set them.
                objItem.decLateFee = LateFee(m_Setting, objItem.dtmStartDate.Value, objItem.dtmEndDate.Value, objItem.decMoney, m_intDecimal);
            }
        }

        /// <summary>
        /// 数量 of a client by count type (1 per household, 2 population, 3/4/5 floor/inside/shared area, 9 the days from
        /// start to end, 10/11 custom data); null when the data is missing (the meter types have none here).
        /// </summary>
        internal static decimal? Quantity(int intCountType, EntityClient objClient, EntityHouse objHouse, DateTime? dtmStart, DateTime? dtmEnd)
        {
            switch (intCountType)
            {
                case (int)EntityUnCharge.EnumCountType.按户收取: return 1;
                case (int)EntityUnCharge.EnumCountType.人口: return objClient.decPopulation;
                case (int)EntityUnCharge.EnumCountType.建筑面积: return objHouse == null ? null : objHouse.decFloorArea;
                case (int)EntityUnCharge.EnumCountType.套内面积: return objHouse == null ? null : objHouse.decInsideArea;
                case (int)EntityUnCharge.EnumCountType.公摊面积: return objHouse == null ? null : objHouse.decSharedArea;
                // Inclusive count with the time of day dropped: a start and end on the same day
                // give 1.
                case (int)EntityUnCharge.EnumCountType.按天: return dtmStart == null || dtmEnd == null ? (decimal?)null : (dtmEnd.Value.Date - dtmStart.Value.Date).Days + 1;
                case (int)EntityUnCharge.EnumCountType.自定义数据1: return objClient.decCustomData1;
                case (int)EntityUnCharge.EnumCountType.自定义数据2: return objClient.decCustomData2;
                // Meter count types and unknown types have no quantity here.
                default: return null;
            }
        }

        /// <summary>
        /// 自动滞纳金 (blnEnableLateFee and blnAutoLateFee): from the period's end (blnChargeFromEndDate) or start date
        /// plus intLateFeeBeginDays, the days up to today × decLateFeeRate × money, rounded to the money decimals.
        /// </summary>
        internal static decimal LateFee(EntityChargeSetting objSetting, DateTime dtmStart, DateTime dtmEnd, decimal decMoney, int intDecimal)
        {
            // Both flags must be set, or no fee is charged.
            if (!objSetting.blnEnableLateFee || !objSetting.blnAutoLateFee)
            {
                return 0;
            }
            // For example, a period ending on the 10th with intLateFeeBeginDays 5 starts accruing
            // on the 15th. If today is the 25th, the fee is 10 days × rate 0.001 × 1000 = 10.
            DateTime dtmBegin = (objSetting.blnChargeFromEndDate ? dtmEnd : dtmStart).Date.AddDays(objSetting.intLateFeeBeginDays);
            // Before the begin day there is no fee; on the begin day itself the day count is 0, so
            // the fee is 0 as well.
            if (dtmBegin > DateTime.Today)
            {
                return 0;
            }
            // Counted up to today, not to dtmDueBy, so the same item shows a different fee on a
            // different day.
            return Math.Round((DateTime.Today - dtmBegin).Days * objSetting.decLateFeeRate * decMoney, intDecimal, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// A query with an IN list of ids: {0} in the SQL becomes @pN,@pN+1,… after the given values, run in chunks of
        /// at most 500 ids (SQL Server takes up to 2100 parameters).
        /// </summary>
        internal static List<T> QueryIn<T>(IDataMapper objDataMapper, string strSql, IEnumerable<int> listID, params object[] values) where T : ModelBase, new()
        {
            return QueryTableIn(objDataMapper, strSql, listID, values).ConvertToList<T>();
        }

        internal static DataTable QueryTableIn(IDataMapper objDataMapper, string strSql, IEnumerable<int> listID, params object[] values)
        {
            // Duplicates are removed so they use no parameters.
            List<int> listAll = listID.Distinct().ToList();
            DataTable tblResult = null;
            // The loop runs at least once, even with no ids, so the result is never null and keeps
            // the query's columns; 1200 ids, for example, run as chunks of 500, 500 and 200.
            for (int i = 0; i < listAll.Count || tblResult == null; i += 500)
            {
                List<int> listChunk = listAll.Skip(i).Take(500).ToList();
                if (listChunk.Count == 0)
                {
                    // A placeholder id keeps the IN list from being empty, which would be invalid
                    // SQL.
                    listChunk.Add(int.MinValue);
                }
                // The fixed values come first and the chunk's ids after them, matching the
                // numbering of the IN placeholders.
                List<object> listValue = new List<object>(values);
                // The placeholders start at values.Length, the position the first id takes in
                // listValue.
                string strIn = BHouse.Params(values.Length, listChunk.Count);
                listValue.AddRange(listChunk.Cast<object>());
                DataTable tblChunk = objDataMapper.QueryForDataTable(string.Format(strSql, strIn), listValue.ToArray());
                if (tblResult == null)
                {
                    tblResult = tblChunk;
                }
                else
                {
                    // Rows of later chunks are added to the first chunk's table.
                    tblResult.Merge(tblChunk);
                }
            }
            return tblResult;
        }
    }
}
