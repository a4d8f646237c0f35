/*
 * Manages clients' prepaid balances, stored as TblClientAccount rows keyed by client and fee
 * setting, with a null setting for the unassigned balance. Plain reads and writes go straight to
 * the inherited m_DataMapper. Clearing, importing and reassigning run their writes inside
 * InTransaction. The internal static helpers take the mapper as an argument, so they run on
 * whichever mapper the caller passes. Import resolves its rows through LivingClientID and
 * SettingIDsByName and then credits them through AddToAccount. Dictionaries exchanged with callers
 * use the key -1 for the unassigned account.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DAL;
using Model;

namespace BLL
{
    /// <summary>
    /// 客户帐户：a client's prepaid balances (TblClientAccount), one per fee setting and one unassigned
    /// (intChargeSettingID null, the key -1 in the dictionaries the client sends).
    /// </summary>
    public class BClientAccount : BBase
    {
        private const string ClientsOfApartment = "SELECT c.intClientID FROM TblClient c JOIN TblHouse h ON h.intHouseID = c.intHouseID"
            + " JOIN TblBuilding b ON b.intBuildingID = h.intBuildingID WHERE b.intApartmentInfoID = @p0";

        public void InsertClientAccount(EntityClientAccount objEntityClientAccount)
        {
            m_DataMapper.Insert(objEntityClientAccount);
        }

        public List<EntityClientAccount> GetAll()
        {
            return m_DataMapper.QueryForAll<EntityClientAccount>();
        }

        public void DeleteByClientAccountID(int intClientAccountID)
        {
            m_DataMapper.Delete<EntityClientAccount>(intClientAccountID);
        }

        public EntityClientAccount GetByClientAccountID(int intClientAccountID)
        {
            return m_DataMapper.QueryByPK<EntityClientAccount>(intClientAccountID);
        }

        public void UpdateClientAccount(EntityClientAccount objEntityClientAccount)
        {
            m_DataMapper.Update(objEntityClientAccount);
        }

        public List<EntityClientAccount> GetByClientID(int intClientID)
        {
            // Returns every row of the client, which can include several rows for one fee setting;
            // GetViewClientAccount sums such rows.
            return m_DataMapper.QueryForList<EntityClientAccount>("SELECT * FROM TblClientAccount WHERE intClientID = @p0", intClientID);
        }

        /// <summary>
        /// 帐户余额合计 (0 without accounts)
        /// </summary>
        public decimal GetTotalAccountByClientID(int intClientID)
        {
            // The sum is computed in SQL with COALESCE, so a client without rows gets 0 rather
            // than a database null.
            return GetTotal(m_DataMapper, intClientID);
        }

        /// <summary>
        /// 清空小区的帐户余额
        /// </summary>
        public void ClearAccount(string strOperateman, int intApartmentInfoID)
        {
            InTransaction(() =>
            {
                // The rows are deleted rather than set to zero, and the log entry is written
                // within the same InTransaction call.
                m_DataMapper.ExeNoQuery("DELETE FROM TblClientAccount WHERE intClientID IN (" + ClientsOfApartment + ")", intApartmentInfoID);
                WriteOperateLog("清空数据", strOperateman, "清空了小区的全部客户帐户余额", intApartmentInfoID);
            });
        }

        /// <summary>
        /// 从Excel导入帐户余额：each row's amount is added to the account of the living client of its house code, for the
        /// fee named (none: unassigned). Nothing is imported while a row fails.
        /// </summary>
        /// <returns>{row → reason}; empty: all rows taken</returns>
        public Dictionary<int, string> ImportAccountFromExcel(int intApartmentInfoID, List<ViewImportClientAccount> listViewImportClientAccount)
        {
            Dictionary<int, string> dicError = new Dictionary<int, string>();
            // Loaded once per import. Because SettingIDsByName assigns by indexer, a name shared
            // by two settings maps to whichever of them was read last.
            Dictionary<string, int> dicSetting = SettingIDsByName(m_DataMapper, intApartmentInfoID);
            // Holds one (client, setting) pair per row that passed, in row order, with null
            // standing for the unassigned account.
            List<KeyValuePair<int, int?>> listTarget = new List<KeyValuePair<int, int?>>();
            foreach (ViewImportClientAccount objRow in listViewImportClientAccount)
            {
                int? intClientID = LivingClientID(m_DataMapper, intApartmentInfoID, objRow.strHouseCode);
                if (intClientID == null)
                {
                    // Both a house code with no living client and one with several living clients
                    // end up here.
                    dicError[objRow.intRowIndex] = "客户编号" + objRow.strHouseCode + "没有唯一的入住客户";
                    continue;
                }
                int? intSettingID = null;
                // A row with a null or empty fee name goes to the unassigned account.
                if (!string.IsNullOrEmpty(objRow.strChargeName))
                {
                    if (!dicSetting.ContainsKey(objRow.strChargeName))
                    {
                        dicError[objRow.intRowIndex] = "收费项目" + objRow.strChargeName + "不存在";
                        continue;
                    }
                    intSettingID = dicSetting[objRow.strChargeName];
                }
                listTarget.Add(new KeyValuePair<int, int?>(intClientID.Value, intSettingID));
            }
            // Every row is checked before anything is written, so a single bad row means the
            // import writes nothing.
            if (dicError.Count > 0)
            {
                return dicError;
            }
            InTransaction(() =>
            {
                for (int i = 0; i < listTarget.Count; i++)
                {
                    // Uses index i in both lists. This only works because, when no row failed,
                    // each row added exactly one target in order. Rows for the same client and fee
                    // add up: 100 then 50 leave one account raised by 150, because the second call
                    // finds the row that the first call inserted.
                    AddToAccount(m_DataMapper, listTarget[i].Key, listTarget[i].Value, listViewImportClientAccount[i].decAccount);
                }
            });
            return dicError;
        }

        /// <summary>
        /// 客户帐户明细：the unassigned account, then one row per periodic fee of the compound and per other fee the client
        /// has an account for; rows without a stored account have intClientAccountID 0 and balance 0.
        /// </summary>
        public List<ViewClientAccount> GetViewClientAccount(int intClientID)
        {
            // If the client, house or building is missing, the names stay null and no fee settings
            // load, so only the unassigned row is returned.
            EntityClient objClient = m_DataMapper.QueryByPK<EntityClient>(intClientID);
            EntityHouse objHouse = objClient == null ? null : m_DataMapper.QueryByPK<EntityHouse>(objClient.intHouseID);
            EntityBuilding objBuilding = objHouse == null ? null : m_DataMapper.QueryByPK<EntityBuilding>(objHouse.intBuildingID);
            List<EntityClientAccount> listAccount = GetByClientID(intClientID);
            List<EntityChargeSetting> listSetting = objBuilding == null ? new List<EntityChargeSetting>()
                : m_DataMapper.QueryForList<EntityChargeSetting>("SELECT * FROM TblChargeSetting WHERE intApartmentInfoID = @p0 ORDER BY intSortNo",
                    objBuilding.intApartmentInfoID);
            List<ViewClientAccount> listView = new List<ViewClientAccount>();
            Action<int?, string> Add = (intSettingID, strChargeName) =>
            {
                // Lifted int? equality makes null match null, so Add(null, ...) collects the
                // unassigned rows. When several rows match, the view shows the first row's ID but
                // the sum of all their balances.
                List<EntityClientAccount> listOwn = listAccount.Where(c => c.intChargeSettingID == intSettingID).ToList();
                listView.Add(new ViewClientAccount
                {
                    intClientAccountID = listOwn.Count == 0 ? 0 : listOwn[0].intClientAccountID,
                    intClientID = intClientID,
                    strHouseCode = objHouse == null ? null : objHouse.strHouseCode,
                    strClientName = objClient == null ? null : objClient.strClientName,
                    intChargeSettingID = intSettingID,
                    strChargeName = strChargeName,
                    decAccount = listOwn.Sum(c => c.decAccount)
                });
            };
            Add(null, "未指定");
            // Periodic fees are always listed, while other fees are listed only when the client
            // has a row for them. An account whose setting is not among the compound's settings
            // gets no row in the view.
            foreach (EntityChargeSetting objSetting in listSetting.Where(c => c.intChargeType == (int)EntityChargeSetting.EnumChargetype.周期性费用
                || listAccount.Any(a => a.intChargeSettingID == c.intChargeSettingID)))
            {
                Add(objSetting.intChargeSettingID, objSetting.strChargeName);
            }
            return listView;
        }

        /// <summary>
        /// 重新分配帐户余额：the client's accounts become the given ones (key intChargeSettingID, -1 unassigned). The total
        /// must stay the same.
        /// </summary>
        public void Reassign(int intClientID, Dictionary<int, decimal> dicNewAccount)
        {
            InTransaction(() =>
            {
                // Checked inside the transaction, so the exception stops it before the delete.
                // Example: 100 unassigned plus 50 on fee 3 makes 150. The input {-1: 30, 3: 120}
                // passes, and {-1: 30, 3: 100} throws.
                if (dicNewAccount.Values.Sum() != GetTotal(m_DataMapper, intClientID))
                {
                    throw new Exception("重新分配后的帐户余额合计必须与原合计相同");
                }
                // All of the client's rows are removed, duplicates included, so afterwards each
                // key has at most one row.
                m_DataMapper.ExeNoQuery("DELETE FROM TblClientAccount WHERE intClientID = @p0", intClientID);
                // Zero amounts are not stored. GetViewClientAccount still shows those fees, with
                // ID 0 and balance 0.
                foreach (KeyValuePair<int, decimal> kv in dicNewAccount.Where(c => c.Value != 0))
                {
                    m_DataMapper.Insert(new EntityClientAccount
                    {
                        intClientID = intClientID,
                        intChargeSettingID = kv.Key == -1 ? (int?)null : kv.Key,
                        decAccount = kv.Value
                    });
                }
            });
        }

        /// <summary>
        /// 帐户余额合计 on another class's mapper
        /// </summary>
        internal static decimal GetTotal(IDataMapper objDataMapper, int intClientID)
        {
            return Convert.ToDecimal(objDataMapper.ExecuteScalar("SELECT COALESCE(SUM(decAccount), 0) FROM TblClientAccount WHERE intClientID = @p0", intClientID));
        }

        /// <summary>
        /// The balances by account (null: unassigned) on another class's mapper
        /// </summary>
        internal static Dictionary<int, decimal> GetBalances(IDataMapper objDataMapper, int intClientID)
        {
            // Rows are grouped with ?? -1, which merges duplicate rows and uses the same -1 key
            // that Reassign accepts.
            return objDataMapper.QueryForList<EntityClientAccount>("SELECT * FROM TblClientAccount WHERE intClientID = @p0", intClientID)
                .GroupBy(c => c.intChargeSettingID ?? -1).ToDictionary(g => g.Key, g => g.Sum(c => c.decAccount));
        }

        /// <summary>
        /// 存入 (or, negative, 取出) money on one account of a client, on another class's mapper
        /// </summary>
        internal static void AddToAccount(IDataMapper objDataMapper, int intClientID, int? intChargeSettingID, decimal decMoney)
        {
            // A separate IS NULL branch is needed because = NULL never matches in SQL, and @p1
            // goes unused in that branch. If several rows match, the one with the lowest ID
            // receives the change.
            EntityClientAccount objAccount = objDataMapper.QueryForList<EntityClientAccount>(
                "SELECT * FROM TblClientAccount WHERE intClientID = @p0 AND " + (intChargeSettingID == null ? "intChargeSettingID IS NULL" : "intChargeSettingID = @p1")
                + " ORDER BY intClientAccountID", intClientID, intChargeSettingID).FirstOrDefault();
            if (objAccount == null)
            {
                // With no account yet, the new row holds decMoney itself, so a negative amount
                // creates a negative balance.
                objDataMapper.Insert(new EntityClientAccount { intClientID = intClientID, intChargeSettingID = intChargeSettingID, decAccount = decMoney });
            }
            else
            {
                objAccount.decAccount += decMoney;
                objDataMapper.Update(objAccount);
            }
        }

        /// <summary>
        /// The living client of a house code in the compound, null unless there is exactly one
        /// </summary>
        internal static int? LivingClientID(IDataMapper objDataMapper, int intApartmentInfoID, string strHouseCode)
        {
            List<int> listID = objDataMapper.QueryForIntList("SELECT c.intClientID FROM TblClient c JOIN TblHouse h ON h.intHouseID = c.intHouseID"
                + " JOIN TblBuilding b ON b.intBuildingID = h.intBuildingID WHERE b.intApartmentInfoID = @p0 AND h.strHouseCode = @p1 AND c.blnIsLiving = @p2",
                intApartmentInfoID, strHouseCode ?? "", true);
            // Returns the ID only when the query finds exactly one living client. Zero matches or
            // several matches both give null.
            return listID.Count == 1 ? listID[0] : (int?)null;
        }

        /// <summary>
        /// The compound's fee settings by name
        /// </summary>
        internal static Dictionary<string, int> SettingIDsByName(IDataMapper objDataMapper, int intApartmentInfoID)
        {
            Dictionary<string, int> dicSetting = new Dictionary<string, int>();
            foreach (EntityChargeSetting objSetting in objDataMapper.QueryForList<EntityChargeSetting>(
                "SELECT * FROM TblChargeSetting WHERE intApartmentInfoID = @p0", intApartmentInfoID))
            {
                // Assigning through the indexer means duplicate names overwrite each other instead
                // of throwing.
                dicSetting[objSetting.strChargeName] = objSetting.intChargeSettingID;
            }
            return dicSetting;
        }
    }
}
