/*
 * Keeps the arrears entries of TblUnCharge: lists a compound's open ones, adds them singly, in
 * batches over the compound's clients or from imported rows, and edits, deletes or clears them. An
 * entry counts as open only while the OpenOnly fragment finds no charged line pointing at it, so
 * the list, and the view UpdateUnCharge returns, show open entries only, while the three deletes
 * act on any entry. Multi-row writes run inside InTransaction on the shared m_DataMapper. The
 * batch add and the import get their lookups from BGenChargeItem, BTextValueConfig and
 * BClientAccount on that same mapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DAL;
using Model;

namespace BLL
{
    /// <summary>
    /// 挂账：arrears entries (TblUnCharge), amounts a client owes outside the generated periods. An entry is open while no
    /// charged line (status 1) points at it; charging closes it and undoing the charge opens it again.
    /// </summary>
    public class BUnCharge : BBase
    {
        /// <summary>
        /// Appended to a WHERE clause whose TblUnCharge alias is u. Both NOT EXISTS checks must
        /// hold, so a status-1 line in either the charge batch details or the prepay details closes
        /// the entry.
        /// </summary>
        internal const string OpenOnly = " AND NOT EXISTS (SELECT d.intChargeBatchDetailID FROM TblChargeBatchDetail d WHERE d.intUnChargeID = u.intUnChargeID AND d.intChargeStatus = 1)"
            + " AND NOT EXISTS (SELECT p.intChargePrepayDetailID FROM TblChargePrepayDetail p WHERE p.intUnChargeID = u.intUnChargeID AND p.intChargeStatus = 1)";

        /// <summary>
        /// 清空小区的挂账
        /// </summary>
        public void ClearUnCharge(string strOperateman, int intApartmentInfoID)
        {
            // The delete and its log line run in one InTransaction call. The delete removes every
            // entry of the compound's clients, open or closed.
            InTransaction(() =>
            {
                m_DataMapper.ExeNoQuery("DELETE FROM TblUnCharge WHERE intClientID IN (SELECT c.intClientID FROM TblClient c"
                    + " JOIN TblHouse h ON h.intHouseID = c.intHouseID JOIN TblBuilding b ON b.intBuildingID = h.intBuildingID WHERE b.intApartmentInfoID = @p0)",
                    intApartmentInfoID);
                WriteOperateLog("清空数据", strOperateman, "清空了小区的全部挂账记录", intApartmentInfoID);
            });
        }

        /// <summary>
        /// 挂账列表：the compound's open entries, filtered by buildings, fees, month (yyyyMM), type, house code, entry and the
        /// day they were entered (each filter null or empty: any), by house and start date.
        /// </summary>
        public List<ViewUnCharge> GetViewUnchargeList(int intApartmentInfoID, List<int> listBuildingID, List<int> ListChargeSettingID, int? intYearMonth,
            int? intChargeType, string strHouseCode, int? intUnChargeID, DateTime? dtmInputDate)
        {
            // @p0 is the compound. Each filter below adds its values after it, so the placeholder
            // numbers follow the order in which the filters are appended.
            List<object> listValue = new List<object> { intApartmentInfoID };
            // P stores a value and returns its placeholder: with buildings 3 and 5 and a month
            // given, the SQL gets @p1 and @p2 for the buildings and @p3 for the month.
            Func<object, string> P = value =>
            {
                listValue.Add(value);
                return "@p" + (listValue.Count - 1);
            };
            string strSql = "SELECT u.intUnChargeID, h.strHouseCode, c.strClientName, s.strChargeName, u.intChargeType, u.dtmStartDate, u.dtmEndDate,"
                + " u.decUnitPrice, u.decStartData, u.decEndData, u.decCount, u.decShouldMoney, u.decLateFee, u.decExemptMoney, u.strMemo, u.dtmInputDate"
                + " FROM TblUnCharge u JOIN TblClient c ON c.intClientID = u.intClientID JOIN TblHouse h ON h.intHouseID = c.intHouseID"
                + " JOIN TblBuilding b ON b.intBuildingID = h.intBuildingID LEFT JOIN TblChargeSetting s ON s.intChargeSettingID = u.intChargeSettingID"
                + " WHERE b.intApartmentInfoID = @p0" + OpenOnly;
            if (listBuildingID != null && listBuildingID.Count > 0)
            {
                // ToList runs P once per id in list order, so each id gets its own placeholder
                // inside IN (...).
                strSql += " AND h.intBuildingID IN (" + string.Join(",", listBuildingID.Select(c => P(c)).ToList()) + ")";
            }
            if (ListChargeSettingID != null && ListChargeSettingID.Count > 0)
            {
                strSql += " AND u.intChargeSettingID IN (" + string.Join(",", ListChargeSettingID.Select(c => P(c)).ToList()) + ")";
            }
            if (intYearMonth != null)
            {
                strSql += " AND u.intYearMonth = " + P(intYearMonth.Value);
            }
            if (intChargeType != null)
            {
                strSql += " AND u.intChargeType = " + P(intChargeType.Value);
            }
            if (!string.IsNullOrEmpty(strHouseCode))
            {
                strSql += " AND h.strHouseCode = " + P(strHouseCode);
            }
            if (intUnChargeID != null)
            {
                strSql += " AND u.intUnChargeID = " + P(intUnChargeID.Value);
            }
            if (dtmInputDate != null)
            {
                // A half-open range over the whole day, so entries made at any time of that day
                // match and none from the next day do.
                strSql += " AND u.dtmInputDate >= " + P(dtmInputDate.Value.Date) + " AND u.dtmInputDate < " + P(dtmInputDate.Value.Date.AddDays(1));
            }
            // Houses keep their intSortNo order before their code; the id breaks ties between
            // entries with the same start date.
            strSql += " ORDER BY h.intSortNo, h.strHouseCode, u.dtmStartDate, u.intUnChargeID";
            return m_DataMapper.QueryForList<ViewUnCharge>(strSql, listValue.ToArray());
        }

        /// <summary>
        /// 批量挂账：one entry of the fee for each living client of the house code, else of the clients given, else of the
        /// buildings given, else of the whole compound. The amount is decShouldMoney when given, otherwise unit price ×
        /// the client's quantity of the count type × periods (rounded to the money decimals). A prepay entry (预存) is
        /// charged as a prepayment into the account.
        /// </summary>
        public void AddBatch(bool blnIsPrepay, string strHouseCode, int intApartmentInfoID, List<int> listBuildingID, List<int> listClientID,
            int intChargeSettingID, decimal? decUnitPrice, EntityUnCharge.EnumCountType? enumCountType, decimal? decPeriod, decimal? decShouldMoney,
            DateTime? dtmStartDate, DateTime? dtmEndDate, string strMemo)
        {
            InTransaction(() =>
            {
                string strSql = "SELECT c.* FROM TblClient c JOIN TblHouse h ON h.intHouseID = c.intHouseID JOIN TblBuilding b ON b.intBuildingID = h.intBuildingID"
                    + " WHERE b.intApartmentInfoID = @p0 AND c.blnIsLiving = @p1";
                // strHouseCode is always passed as @p2, but the SQL only refers to it when the
                // code is not empty.
                List<EntityClient> listClient = m_DataMapper.QueryForList<EntityClient>(
                    string.IsNullOrEmpty(strHouseCode) ? strSql : strSql + " AND h.strHouseCode = @p2", intApartmentInfoID, true, strHouseCode);
                // Without a house code, client ids take precedence over buildings. The id list
                // replaces the living-client list outright, with no living or compound filter,
                // while buildings only narrow that list.
                if (string.IsNullOrEmpty(strHouseCode))
                {
                    if (listClientID != null && listClientID.Count > 0)
                    {
                        listClient = BGenChargeItem.QueryIn<EntityClient>(m_DataMapper, "SELECT * FROM TblClient WHERE intClientID IN ({0})", listClientID);
                    }
                    else if (listBuildingID != null && listBuildingID.Count > 0)
                    {
                        List<int> listHouseID = BGenChargeItem.QueryIn<EntityHouse>(m_DataMapper, "SELECT * FROM TblHouse WHERE intBuildingID IN ({0})", listBuildingID)
                            .Select(c => c.intHouseID).ToList();
                        listClient = listClient.Where(c => listHouseID.Contains(c.intHouseID)).ToList();
                    }
                }
                // Read once for the whole batch; its charge type goes on every entry that is not a
                // prepay.
                EntityChargeSetting objSetting = m_DataMapper.QueryByPK<EntityChargeSetting>(intChargeSettingID);
                // Rounding places for the amounts, 2 while the compound has no setting.
                int intMoneyDecimal = BTextValueConfig.GetMoneyDecimal(m_DataMapper, intApartmentInfoID);
                foreach (EntityClient objClient in listClient)
                {
                    // intYearMonth comes from the start date, or from now when no start date is
                    // given.
                    EntityUnCharge objUnCharge = new EntityUnCharge
                    {
                        intClientID = objClient.intClientID,
                        intChargeSettingID = intChargeSettingID,
                        intChargeType = blnIsPrepay ? (int)EntityUnCharge.EnumChargetype.预存 : objSetting.intChargeType,
                        intYearMonth = EnumHelper.intYearMonth(dtmStartDate ?? DateTime.Now),
                        dtmStartDate = dtmStartDate,
                        dtmEndDate = dtmEndDate,
                        strMemo = strMemo,
                        dtmInputDate = DateTime.Now
                    };
                    // A given amount is stored as it is, leaving unit price and count unset.
                    if (decShouldMoney != null)
                    {
                        objUnCharge.decShouldMoney = decShouldMoney.Value;
                    }
                    else
                    {
                        EntityHouse objHouse = m_DataMapper.QueryByPK<EntityHouse>(objClient.intHouseID);
                        // The quantity of the count type (per household by default) for this
                        // client's house and dates, 0 when it yields null, times the periods (1 by
                        // default).
                        decimal decCount = (BGenChargeItem.Quantity((int?)enumCountType ?? (int)EntityUnCharge.EnumCountType.按户收取, objClient, objHouse, dtmStartDate, dtmEndDate) ?? 0) * (decPeriod ?? 1);
                        objUnCharge.decUnitPrice = decUnitPrice;
                        objUnCharge.decCount = decCount;
                        // Rounded away from zero: unit price 0.25 × count 5 = 1.25 becomes 1.3
                        // with one decimal place, where banker's rounding would give 1.2. A
                        // missing unit price gives 0.
                        objUnCharge.decShouldMoney = Math.Round((decUnitPrice ?? 0) * decCount, intMoneyDecimal, MidpointRounding.AwayFromZero);
                    }
                    m_DataMapper.Insert(objUnCharge);
                }
            });
        }

        /// <summary>
        /// Deletes the listed entries in one transaction, charged or not; an empty list deletes
        /// nothing.
        /// </summary>
        public void DeleteByIDs(List<int> listUnChargeID)
        {
            InTransaction(() =>
            {
                foreach (int intUnChargeID in listUnChargeID)
                {
                    m_DataMapper.Delete<EntityUnCharge>(intUnChargeID);
                }
            });
        }

        /// <summary>
        /// Deletes one entry outside any transaction, whatever its charge state.
        /// </summary>
        public void DeleteByUnChargeID(int intUnChargeID)
        {
            m_DataMapper.Delete<EntityUnCharge>(intUnChargeID);
        }

        /// <summary>
        /// 修改挂账, returning it as the list shows it
        /// </summary>
        public ViewUnCharge UpdateUnCharge(EntityUnCharge objEntityUnCharge)
        {
            m_DataMapper.Update(objEntityUnCharge);
            // The compound is found through the entry's client, house and building, so intClientID
            // must be set on the entity.
            int intApartmentInfoID = Convert.ToInt32(m_DataMapper.ExecuteScalar("SELECT b.intApartmentInfoID FROM TblClient c"
                + " JOIN TblHouse h ON h.intHouseID = c.intHouseID JOIN TblBuilding b ON b.intBuildingID = h.intBuildingID WHERE c.intClientID = @p0",
                objEntityUnCharge.intClientID));
            // Reuses the list query filtered to this one entry, so the result is null once the
            // entry is no longer open.
            return GetViewUnchargeList(intApartmentInfoID, null, null, null, null, null, objEntityUnCharge.intUnChargeID, null).FirstOrDefault();
        }

        public EntityUnCharge GetByUnChargeID(int intUnChargeID)
        {
            return m_DataMapper.QueryByPK<EntityUnCharge>(intUnChargeID);
        }

        /// <summary>
        /// 从Excel导入挂账 (by amount): one entry per row for the living client of its house code and the fee named. Nothing is
        /// imported while a row fails.
        /// </summary>
        /// <returns>{row → reason}; empty: all rows taken</returns>
        public Dictionary<int, string> ImportUnchargeFromExcel(int intApartmentInfoID, List<ViewImportUnChargeByMoney> listViewImportUnCharge)
        {
            Dictionary<int, string> dicError = new Dictionary<int, string>();
            // Fee ids by name for the compound, looked up once for all rows.
            Dictionary<string, int> dicSetting = BClientAccount.SettingIDsByName(m_DataMapper, intApartmentInfoID);
            List<EntityUnCharge> listUnCharge = new List<EntityUnCharge>();
            foreach (ViewImportUnChargeByMoney objRow in listViewImportUnCharge)
            {
                // A null id is reported as no unique living client for the house code.
                int? intClientID = BClientAccount.LivingClientID(m_DataMapper, intApartmentInfoID, objRow.strHouseCode);
                if (intClientID == null)
                {
                    // Keyed by the row's own index. Each failing row gets one message, because the
                    // loop moves on after the first problem it finds.
                    dicError[objRow.intRowIndex] = "客户编号" + objRow.strHouseCode + "没有唯一的入住客户";
                    continue;
                }
                // The null check comes first because Dictionary.ContainsKey throws on a null key.
                // A row that fails on its client is never checked for its fee.
                if (objRow.strChargeName == null || !dicSetting.ContainsKey(objRow.strChargeName))
                {
                    dicError[objRow.intRowIndex] = "收费项目" + objRow.strChargeName + "不存在";
                    continue;
                }
                EntityChargeSetting objSetting = m_DataMapper.QueryByPK<EntityChargeSetting>(dicSetting[objRow.strChargeName]);
                // Row values are copied as given; the fee id and charge type come from the named
                // fee setting.
                listUnCharge.Add(new EntityUnCharge
                {
                    intClientID = intClientID.Value,
                    intChargeSettingID = objSetting.intChargeSettingID,
                    intChargeType = objSetting.intChargeType,
                    intYearMonth = objRow.intYearMonth,
                    dtmStartDate = objRow.dtmStartDate,
                    dtmEndDate = objRow.dtmEndDate,
                    decUnitPrice = objRow.decUnitPrice,
                    decStartData = objRow.decStartData,
                    decEndData = objRow.decEndData,
                    decTimes = objRow.decTimes,
                    decWaste = objRow.decWaste,
                    decCount = objRow.decCount,
                    decShouldMoney = objRow.decShouldMoney,
                    strMemo = objRow.strMemo,
                    dtmInputDate = DateTime.Now
                });
            }
            // Rows are checked first and written only when all of them passed, in one transaction,
            // so a failing row leaves the table unchanged.
            if (dicError.Count == 0)
            {
                InTransaction(() => listUnCharge.ForEach(c => m_DataMapper.Insert(c)));
            }
            return dicError;
        }

        /// <summary>
        /// 添加挂账 (entered now unless an entry time is given)
        /// </summary>
        public void AddUnCharge(EntityUnCharge objEntityUnCharge)
        {
            // default(DateTime) marks an unset time; any other value, even an old one, is kept.
            if (objEntityUnCharge.dtmInputDate == default(DateTime))
            {
                objEntityUnCharge.dtmInputDate = DateTime.Now;
            }
            m_DataMapper.Insert(objEntityUnCharge);
        }
    }
}
