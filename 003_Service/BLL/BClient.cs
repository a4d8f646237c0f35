/*
 * Manages the clients and houses of one estate. Most multi-step writes run inside InTransaction
 * and end with an operate-log line. List queries start from a parameter list holding the estate as
 * @p0 and append clauses through InFilter, LikeFilter and EqualFilter, which are handed that same
 * list so the @p numbers stay in step. Several lists are then completed in memory from extra
 * queries keyed by client id. The SMS members send through Sms.SmsGateway and log each sent
 * message. The home-page counts build on BClientRelated.GetOwedMoney over the estate's living
 * clients.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using DAL;
using Model;

namespace BLL
{
    /// <summary>
    /// 客户（住户）业务：clients and their houses — add/edit in one go, lists, sort order, batch edits, deletes,
    /// the home-page counts and messages (the charging members are in BClient.Charge.cs).
    /// </summary>
    public partial class BClient : BBase
    {
        #region 客户

        public void InsertClient(EntityClient objEntityClient)
        {
            m_DataMapper.Insert(objEntityClient);
        }

        public List<EntityClient> GetAll()
        {
            return m_DataMapper.QueryForAll<EntityClient>();
        }

        /// <summary>
        /// 删除客户及其帐户、收费等数据；房屋没有客户了则房屋也删除
        /// </summary>
        public void DeleteByClientID(string strOperateman, int intClientID)
        {
            InTransaction(() =>
            {
                EntityClient objClient = m_DataMapper.QueryByPK<EntityClient>(intClientID);
                if (objClient == null)
                {
                    return;
                }
                // The house is read before its clients are deleted, because the log text, the
                // empty-house check and the estate id all need it afterwards.
                EntityHouse objHouse = m_DataMapper.QueryByPK<EntityHouse>(objClient.intHouseID);
                BHouse.DeleteClients(m_DataMapper, new List<int> { intClientID });
                // A client whose house row is missing is still deleted, but nothing is logged.
                if (objHouse == null)
                {
                    return;
                }
                string strContent = string.Format("删除客户：{0} {1}", objHouse.strHouseCode, objClient.strClientName);
                // The count is taken after the deletion. Zero means the deleted client was the
                // house's last one, so the house is deleted too and the log says so.
                if (Convert.ToInt32(m_DataMapper.ExecuteScalar("SELECT COUNT(*) FROM TblClient WHERE intHouseID = @p0", objHouse.intHouseID)) == 0)
                {
                    BHouse.DeleteHouses(m_DataMapper, new List<int> { objHouse.intHouseID });
                    strContent += "（房屋一并删除）";
                }
                WriteOperateLog("客户", strOperateman, strContent, GetApartmentInfoID(objHouse.intBuildingID));
            });
        }

        public EntityClient GetByClientID(int intClientID)
        {
            return m_DataMapper.QueryByPK<EntityClient>(intClientID);
        }

        public void UpdateClient(EntityClient objEntityClient)
        {
            m_DataMapper.Update(objEntityClient);
        }

        /// <summary>
        /// 客户列表：the estate's clients narrowed by every filter given (null / empty = no filter; texts match
        /// a part; dtmContractEndDate = contracts ending on or before that day; listChargeSettingID = clients
        /// charged by one of these settings).
        /// </summary>
        public List<ViewClient> GetViewClientList(int intApartmentInfoID, List<int> listBuildingID, string strClientName, string strHouseCode, int? intFloor,
            decimal? decFloorArea, List<int> listBuildingStatus, int? intCompanyID, bool? blnIsLiving, int? intClientID, DateTime? dtmContractEndDate,
            string strClientMemo, string strCustomText1, string strCustomText2, List<int> listChargeSettingID)
        {
            // listValue holds the parameters in @p order. Hand-built clauses add their value and
            // then name it @p(Count − 1), so after the estate at @p0 the first added value is @p1.
            List<object> listValue = new List<object> { intApartmentInfoID };
            string strSql = "SELECT c.intClientID, c.intHouseID, b.strBuildingName, h.strHouseCode, c.strClientName, h.intFloor, c.strPhone AS strContactPhone, c.strSMPhone, "
                + "h.decFloorArea, h.intBuildingStatus, c.strIdentity, c.strClientMemo, c.strCustomText1, c.strCustomText2, c.dtmContractEndDate "
                + "FROM TblClient c JOIN TblHouse h ON c.intHouseID = h.intHouseID JOIN TblBuilding b ON h.intBuildingID = b.intBuildingID WHERE b.intApartmentInfoID = @p0";
            strSql += InFilter("h.intBuildingID", listBuildingID, listValue);
            strSql += LikeFilter("c.strClientName", strClientName, listValue);
            strSql += LikeFilter("h.strHouseCode", strHouseCode, listValue);
            strSql += EqualFilter("h.intFloor", intFloor, listValue);
            strSql += EqualFilter("h.decFloorArea", decFloorArea, listValue);
            strSql += InFilter("h.intBuildingStatus", listBuildingStatus, listValue);
            // 0 is the "全部" entry of the company list (VMClientDetail)
            strSql += EqualFilter("c.intCompanyID", intCompanyID == 0 ? null : intCompanyID, listValue);
            strSql += EqualFilter("c.blnIsLiving", blnIsLiving, listValue);
            strSql += EqualFilter("c.intClientID", intClientID, listValue);
            if (dtmContractEndDate != null)
            {
                // Adding a day and comparing with < keeps contracts that end at any time on the
                // given day. The time of day passed in is dropped first.
                listValue.Add(dtmContractEndDate.Value.Date.AddDays(1));
                strSql += " AND c.dtmContractEndDate < @p" + (listValue.Count - 1);
            }
            strSql += LikeFilter("c.strClientMemo", strClientMemo, listValue);
            strSql += LikeFilter("c.strCustomText1", strCustomText1, listValue);
            strSql += LikeFilter("c.strCustomText2", strCustomText2, listValue);
            if (listChargeSettingID != null && listChargeSettingID.Count > 0)
            {
                // The subquery's WHERE 1 = 1 gives the InFilter clause a condition to attach to,
                // as the estate condition does in the outer query.
                strSql += " AND c.intClientID IN (SELECT r.intClientID FROM TblClientChargeSettingRelation r JOIN TblChargeSettingDetail d ON r.intChargeSettingDetailID = d.intChargeSettingDetailID WHERE 1 = 1"
                    + InFilter("d.intChargeSettingID", listChargeSettingID, listValue) + ")";
            }
            // Ordered by house sort number, then house code, then client id, so the clients of one
            // house stay together in a fixed order.
            strSql += " ORDER BY h.intSortNo, h.strHouseCode, c.intClientID";
            DataTable dt = m_DataMapper.QueryForDataTable(strSql, listValue.ToArray());
            List<ViewClient> listClient = dt.ConvertToList<ViewClient>();
            // An empty result skips the three lookups below.
            if (listClient.Count == 0)
            {
                return listClient;
            }

            Dictionary<int, string> dicStatus = BParkUser.GetConfigTexts(m_DataMapper, EntityTextValueConfig.EnumConfigType.BuildingStatus, intApartmentInfoID);
            // Items are matched to rows by index, which needs ConvertToList to give one item per
            // row in row order. A null status, or a status with no configured text, leaves
            // strBuildingStatus unset.
            for (int i = 0; i < listClient.Count; i++)
            {
                string strStatus;
                if (!(dt.Rows[i]["intBuildingStatus"] is DBNull) && dicStatus.TryGetValue(Convert.ToInt32(dt.Rows[i]["intBuildingStatus"]), out strStatus))
                {
                    listClient[i].strBuildingStatus = strStatus;
                }
            }

            // Sums every account row of each client, the setting accounts and the unassigned one
            // together. The query covers the whole estate rather than only the filtered clients,
            // and a client without account rows keeps its default balance.
            Dictionary<int, decimal> dicAccount = new Dictionary<int, decimal>();
            foreach (DataRow dr in m_DataMapper.QueryForDataTable(
                "SELECT a.intClientID, SUM(a.decAccount) AS decAccount FROM TblClientAccount a JOIN TblClient c ON a.intClientID = c.intClientID JOIN TblHouse h ON c.intHouseID = h.intHouseID "
                + "JOIN TblBuilding b ON h.intBuildingID = b.intBuildingID WHERE b.intApartmentInfoID = @p0 GROUP BY a.intClientID", intApartmentInfoID).Rows)
            {
                dicAccount[Convert.ToInt32(dr["intClientID"])] = Convert.ToDecimal(dr["decAccount"]);
            }

            // 当前收费项目：settings of the relations that have not ended
            DateTime dtmToday = DateTime.Today;
            Dictionary<int, List<string>> dicSetting = new Dictionary<int, List<string>>();
            // dtmChargeEndDay is part of the DISTINCT, so one setting can come back once per
            // relation end day. The Contains check below keeps each name once per client, in
            // setting sort order.
            foreach (DataRow dr in m_DataMapper.QueryForDataTable(
                "SELECT DISTINCT r.intClientID, s.strChargeName, s.intSortNo, r.dtmChargeEndDay FROM TblClientChargeSettingRelation r "
                + "JOIN TblChargeSettingDetail d ON r.intChargeSettingDetailID = d.intChargeSettingDetailID JOIN TblChargeSetting s ON d.intChargeSettingID = s.intChargeSettingID "
                + "WHERE s.intApartmentInfoID = @p0 ORDER BY s.intSortNo", intApartmentInfoID).Rows)
            {
                // A null end day counts as open. A relation ending today is still current; one
                // that ended before today is skipped.
                if (!(dr["dtmChargeEndDay"] is DBNull) && Convert.ToDateTime(dr["dtmChargeEndDay"]) < dtmToday)
                {
                    continue;
                }
                int intID = Convert.ToInt32(dr["intClientID"]);
                if (!dicSetting.ContainsKey(intID))
                {
                    dicSetting[intID] = new List<string>();
                }
                if (!dicSetting[intID].Contains(Convert.ToString(dr["strChargeName"])))
                {
                    dicSetting[intID].Add(Convert.ToString(dr["strChargeName"]));
                }
            }

            foreach (ViewClient objClient in listClient)
            {
                decimal decAccount;
                if (dicAccount.TryGetValue(objClient.intClientID, out decAccount))
                {
                    objClient.decClientAccount = decAccount;
                }
                List<string> listName;
                if (dicSetting.TryGetValue(objClient.intClientID, out listName))
                {
                    // Names are joined with commas. A client with no current setting keeps the
                    // default strCurrentSettingName.
                    objClient.strCurrentSettingName = string.Join(",", listName);
                }
            }
            return listClient;
        }

        /// <summary>
        /// 新增房屋及客户：house, its client, family members and charge-setting relations in one transaction
        /// (the relations' ids are list positions, not keys). The house code must be new in the estate.
        /// </summary>
        public void AddHouseAndClient(string strOperateman, EntityHouse AddedHouse, EntityClient Addedclient, List<EntityFamilyMember> listFamilyMember,
            List<EntityClientChargeSettingRelation> listClientChargeSettingRelation)
        {
            InTransaction(() =>
            {
                int intApartmentInfoID = GetApartmentInfoID(AddedHouse.intBuildingID);
                // Passing null as the excluded house id checks the code against every house of the
                // estate.
                if (BHouse.IsExistHousecode(m_DataMapper, AddedHouse.strHouseCode, intApartmentInfoID, null))
                {
                    throw new Exception("此客户编号已存在");
                }
                // The new house goes to the end of the estate's sort order: the highest intSortNo
                // plus one, or 1 in an estate with no houses yet.
                AddedHouse.intSortNo = Convert.ToInt32(m_DataMapper.ExecuteScalar(
                    "SELECT COALESCE(MAX(h.intSortNo), 0) FROM TblHouse h JOIN TblBuilding b ON h.intBuildingID = b.intBuildingID WHERE b.intApartmentInfoID = @p0", intApartmentInfoID)) + 1;
                // The inserts follow the keys: the house id goes into the client, then the client
                // id into each family member and relation. A null member or relation list is
                // treated as empty.
                m_DataMapper.Insert(AddedHouse);
                Addedclient.intHouseID = AddedHouse.intHouseID;
                m_DataMapper.Insert(Addedclient);
                foreach (EntityFamilyMember objMember in listFamilyMember ?? new List<EntityFamilyMember>())
                {
                    objMember.intClientID = Addedclient.intClientID;
                    m_DataMapper.Insert(objMember);
                }
                foreach (EntityClientChargeSettingRelation objRelation in listClientChargeSettingRelation ?? new List<EntityClientChargeSettingRelation>())
                {
                    objRelation.intClientID = Addedclient.intClientID;
                    m_DataMapper.Insert(objRelation);
                }
                WriteOperateLog("客户", strOperateman, string.Format("添加客户：{0} {1}", AddedHouse.strHouseCode, Addedclient.strClientName), intApartmentInfoID);
            });
        }

        /// <summary>
        /// 房屋的当前居住客户
        /// </summary>
        public EntityClient GetCurrentClientByHouseID(int intHouseID)
        {
            return m_DataMapper.QueryForObject<EntityClient>("SELECT * FROM TblClient WHERE intHouseID = @p0 AND blnIsLiving = @p1", intHouseID, true);
        }

        /// <summary>
        /// 修改房屋及客户：updates the house and the client (a client without id is a new resident of the house),
        /// and makes the client's family members and relations those given (ids of the client's own rows are
        /// updated, others inserted, the client's rows not given deleted). A living client leaves the others of
        /// the house not living.
        /// </summary>
        public void EditHouseAndClient(string strOperateman, EntityHouse EditedHouse, EntityClient Editedclient, List<EntityFamilyMember> listFamilyMember,
            List<EntityClientChargeSettingRelation> listClientChargeSettingRelation)
        {
            InTransaction(() =>
            {
                int intApartmentInfoID = GetApartmentInfoID(EditedHouse.intBuildingID);
                // Passing the house's own id excludes it from the check, so keeping the same code
                // is allowed.
                if (BHouse.IsExistHousecode(m_DataMapper, EditedHouse.strHouseCode, intApartmentInfoID, EditedHouse.intHouseID))
                {
                    throw new Exception("此客户编号已存在");
                }
                m_DataMapper.Update(EditedHouse);
                Editedclient.intHouseID = EditedHouse.intHouseID;
                // An id of 0 marks a new client of this house. The code below uses intClientID
                // after the insert, for the living update and for the member and relation rows.
                if (Editedclient.intClientID == 0)
                {
                    m_DataMapper.Insert(Editedclient);
                }
                else
                {
                    m_DataMapper.Update(Editedclient);
                }
                // The statement clears the living flag of every other client of the house. A
                // client saved as not living leaves the others unchanged.
                if (Editedclient.blnIsLiving)
                {
                    m_DataMapper.ExeNoQuery("UPDATE TblClient SET blnIsLiving = @p0 WHERE intHouseID = @p1 AND intClientID <> @p2", false, EditedHouse.intHouseID, Editedclient.intClientID);
                }

                // Deletions come first. The client's stored members whose ids are missing from the
                // given list are deleted. Then a given member is updated when its id is among the
                // stored ones and inserted otherwise. For example, stored 1, 2, 3 and given 2 plus
                // a new member with id 0 deletes 1 and 3, updates 2 and inserts the new one.
                List<int> listOldMemberID = m_DataMapper.QueryForIntList("SELECT intFamilyMemberID FROM TblFamilyMember WHERE intClientID = @p0", Editedclient.intClientID);
                List<EntityFamilyMember> listMember = listFamilyMember ?? new List<EntityFamilyMember>();
                foreach (int intOldID in listOldMemberID.Where(id => !listMember.Exists(c => c.intFamilyMemberID == id)))
                {
                    m_DataMapper.Delete<EntityFamilyMember>(intOldID);
                }
                foreach (EntityFamilyMember objMember in listMember)
                {
                    objMember.intClientID = Editedclient.intClientID;
                    if (listOldMemberID.Contains(objMember.intFamilyMemberID))
                    {
                        m_DataMapper.Update(objMember);
                    }
                    else
                    {
                        m_DataMapper.Insert(objMember);
                    }
                }

                // Relations are synchronised the same way as the family members above: delete the
                // missing ones, then update known ids and insert the rest.
                List<int> listOldRelationID = m_DataMapper.QueryForIntList(
                    "SELECT intClientChargeSettingRelationID FROM TblClientChargeSettingRelation WHERE intClientID = @p0", Editedclient.intClientID);
                List<EntityClientChargeSettingRelation> listRelation = listClientChargeSettingRelation ?? new List<EntityClientChargeSettingRelation>();
                foreach (int intOldID in listOldRelationID.Where(id => !listRelation.Exists(c => c.intClientChargeSettingRelationID == id)))
                {
                    m_DataMapper.Delete<EntityClientChargeSettingRelation>(intOldID);
                }
                foreach (EntityClientChargeSettingRelation objRelation in listRelation)
                {
                    objRelation.intClientID = Editedclient.intClientID;
                    if (listOldRelationID.Contains(objRelation.intClientChargeSettingRelationID))
                    {
                        m_DataMapper.Update(objRelation);
                    }
                    else
                    {
                        m_DataMapper.Insert(objRelation);
                    }
                }
                WriteOperateLog("客户", strOperateman, string.Format("修改客户：{0} {1}", EditedHouse.strHouseCode, Editedclient.strClientName), intApartmentInfoID);
            });
        }

        /// <summary>
        /// 客户编号（房号）的客户：the living ones (blnIsLiving true) or the others
        /// </summary>
        public List<EntityClient> GetByHouseCode(string strHouseCode, int intApartmentInfoID, bool blnIsLiving)
        {
            // The same house code in another estate is not matched. With blnIsLiving false only
            // former clients come back, not the current one.
            return m_DataMapper.QueryForList<EntityClient>(
                "SELECT c.* FROM TblClient c JOIN TblHouse h ON c.intHouseID = h.intHouseID JOIN TblBuilding b ON h.intBuildingID = b.intBuildingID "
                + "WHERE h.strHouseCode = @p0 AND b.intApartmentInfoID = @p1 AND c.blnIsLiving = @p2 ORDER BY c.intClientID", strHouseCode, intApartmentInfoID, blnIsLiving);
        }

        /// <summary>
        /// 批量添加收费设置：each relation is added to every client; without blnLeaveOldSetting the clients'
        /// relations to the same charge settings are removed first.
        /// </summary>
        public void AddSettingDetail(string strOperateman, List<int> listClientID, List<EntityClientChargeSettingRelation> listClientChargeSettingRelation, bool blnLeaveOldSetting)
        {
            // Null or empty lists return before any transaction or log line.
            if (listClientID == null || listClientID.Count == 0 || listClientChargeSettingRelation == null || listClientChargeSettingRelation.Count == 0)
            {
                return;
            }
            InTransaction(() =>
            {
                // The settings to replace are found through the setting details of the given
                // relations. The ?? guards treat a null query result as no rows.
                List<int> listDetailID = listClientChargeSettingRelation.Select(c => c.intChargeSettingDetailID).Distinct().ToList();
                List<EntityChargeSettingDetail> listDetail = m_DataMapper.QueryByPKs<EntityChargeSettingDetail>(listDetailID) ?? new List<EntityChargeSettingDetail>();
                List<int> listSettingID = listDetail.Select(c => c.intChargeSettingID).Distinct().ToList();
                List<EntityChargeSetting> listSetting = m_DataMapper.QueryByPKs<EntityChargeSetting>(listSettingID) ?? new List<EntityChargeSetting>();
                // When no setting is found nothing is deleted, even when blnLeaveOldSetting is
                // false.
                if (!blnLeaveOldSetting && listSettingID.Count > 0)
                {
                    // Client ids are sent in chunks. Each statement numbers the chunk's client ids
                    // first and the setting ids after them, so a chunk of 3 clients with 2
                    // settings uses @p0 to @p2 for the clients and @p3 and @p4 for the settings,
                    // matching the order of listValue.
                    foreach (List<int> listPart in BHouse.Chunks(listClientID))
                    {
                        List<object> listValue = listPart.Cast<object>().ToList();
                        listValue.AddRange(listSettingID.Cast<object>());
                        m_DataMapper.ExeNoQuery("DELETE FROM TblClientChargeSettingRelation WHERE intClientID IN (" + BHouse.Params(0, listPart.Count) + ") AND intChargeSettingDetailID IN "
                            + "(SELECT intChargeSettingDetailID FROM TblChargeSettingDetail WHERE intChargeSettingID IN (" + BHouse.Params(listPart.Count, listSettingID.Count) + "))", listValue.ToArray());
                    }
                }
                // Fresh rows are inserted for every client and relation pair, so 3 clients and 2
                // relations make 6 rows. The given relation objects only supply values and are not
                // saved themselves.
                foreach (int intClientID in listClientID)
                {
                    foreach (EntityClientChargeSettingRelation objRelation in listClientChargeSettingRelation)
                    {
                        m_DataMapper.Insert(new EntityClientChargeSettingRelation
                        {
                            intClientID = intClientID,
                            intChargeSettingDetailID = objRelation.intChargeSettingDetailID,
                            dtmChargeStartDay = objRelation.dtmChargeStartDay,
                            dtmChargeEndDay = objRelation.dtmChargeEndDay,
                            intIntervalMonth = objRelation.intIntervalMonth,
                            decMoney = objRelation.decMoney
                        });
                    }
                }
                // The log takes the estate of the first setting found, or 0 when none was found.
                WriteOperateLog("客户收费标准", strOperateman, string.Format("为{0}位客户{1}收费设置：{2}", listClientID.Count, blnLeaveOldSetting ? "添加" : "替换",
                    string.Join(",", listSetting.Select(c => c.strChargeName))), listSetting.Count == 0 ? 0 : listSetting[0].intApartmentInfoID);
            });
        }

        /// <summary>
        /// 客户详情：the client, its house and its account lines
        /// </summary>
        public ViewClientDetail GetViewClientDetail(int intClientID)
        {
            EntityClient objClient = m_DataMapper.QueryByPK<EntityClient>(intClientID);
            if (objClient == null)
            {
                // An unknown client id gives null rather than an empty detail.
                return null;
            }
            // The LEFT JOIN keeps account lines without a setting, i.e. the unassigned account,
            // with a null strChargeName.
            return new ViewClientDetail
            {
                ClientDetail = objClient,
                HouseDetail = m_DataMapper.QueryByPK<EntityHouse>(objClient.intHouseID),
                listClientAccount = m_DataMapper.QueryForList<ViewClientAccount>(
                    "SELECT a.intClientAccountID, a.intClientID, h.strHouseCode, c.strClientName, a.intChargeSettingID, s.strChargeName, a.decAccount "
                    + "FROM TblClientAccount a JOIN TblClient c ON a.intClientID = c.intClientID JOIN TblHouse h ON c.intHouseID = h.intHouseID "
                    + "LEFT JOIN TblChargeSetting s ON a.intChargeSettingID = s.intChargeSettingID WHERE a.intClientID = @p0 ORDER BY a.intClientAccountID", intClientID)
            };
        }

        /// <summary>
        /// 房屋的所有客户（现在的在前）
        /// </summary>
        public List<EntityClient> GetListByHouseID(int intHouseID)
        {
            // blnIsLiving DESC puts living clients (true) first, and within each group the clients
            // follow their ids.
            return m_DataMapper.QueryForList<EntityClient>("SELECT * FROM TblClient WHERE intHouseID = @p0 ORDER BY blnIsLiving DESC, intClientID", intHouseID);
        }

        /// <summary>
        /// 设为当前住户：the house's other clients no longer live there
        /// </summary>
        public void SetCurrentLiving(int intClientID)
        {
            InTransaction(() =>
            {
                EntityClient objClient = m_DataMapper.QueryByPK<EntityClient>(intClientID);
                if (objClient == null)
                {
                    return;
                }
                // One statement sets the chosen client living and every other client of the same
                // house not living. An unknown id changes nothing.
                m_DataMapper.ExeNoQuery("UPDATE TblClient SET blnIsLiving = CASE WHEN intClientID = @p0 THEN 1 ELSE 0 END WHERE intHouseID = @p1", intClientID, objClient.intHouseID);
            });
        }

        public void SetBatchClientMemo(List<int> listClientID, string strClientMemo)
        {
            InTransaction(() =>
            {
                foreach (List<int> listPart in BHouse.Chunks(listClientID))
                {
                    // The memo is @p0, so each chunk's ids are numbered from @p1, e.g. a chunk of
                    // 3 ids uses @p1 to @p3.
                    List<object> listValue = new List<object> { strClientMemo };
                    listValue.AddRange(listPart.Cast<object>());
                    m_DataMapper.ExeNoQuery("UPDATE TblClient SET strClientMemo = @p0 WHERE intClientID IN (" + BHouse.Params(1, listPart.Count) + ")", listValue.ToArray());
                }
            });
        }

        /// <summary>
        /// 客户与收费设置：one row per relation of the estate's clients, narrowed by the charge start day range
        /// (whole days), buildings, setting, standard, house code / name (a part) and house statuses.
        /// </summary>
        public List<ViewClientAndSetting> GetViewClientAndSetting(int intApartmentInfoID, DateTime? dtmMinChargeStartDay, DateTime? dtmMaxChargeStartDay, List<int> listBuildingID,
            int? intChargeSettingID, int? intChargeSettingDetailID, string strHouseCode, string strClientName, List<int> listBuildingStatus)
        {
            List<object> listValue = new List<object> { intApartmentInfoID };
            // The relation id comes back as intClientAndSettingID. The join to the setting detail
            // is what makes the d.intChargeSettingID filter possible.
            string strSql = "SELECT r.intClientChargeSettingRelationID AS intClientAndSettingID, c.intClientID, h.strHouseCode, c.strClientName, r.dtmChargeStartDay "
                + "FROM TblClientChargeSettingRelation r JOIN TblClient c ON r.intClientID = c.intClientID JOIN TblHouse h ON c.intHouseID = h.intHouseID "
                + "JOIN TblBuilding b ON h.intBuildingID = b.intBuildingID JOIN TblChargeSettingDetail d ON r.intChargeSettingDetailID = d.intChargeSettingDetailID "
                + "WHERE b.intApartmentInfoID = @p0";
            // The start-day range takes whole days. The lower bound is the given day at midnight,
            // inclusive, and the upper bound is the day after the given one, compared with <.
            // Relations starting at any time on either end day are therefore included.
            if (dtmMinChargeStartDay != null)
            {
                listValue.Add(dtmMinChargeStartDay.Value.Date);
                strSql += " AND r.dtmChargeStartDay >= @p" + (listValue.Count - 1);
            }
            if (dtmMaxChargeStartDay != null)
            {
                listValue.Add(dtmMaxChargeStartDay.Value.Date.AddDays(1));
                strSql += " AND r.dtmChargeStartDay < @p" + (listValue.Count - 1);
            }
            strSql += InFilter("h.intBuildingID", listBuildingID, listValue);
            strSql += EqualFilter("d.intChargeSettingID", intChargeSettingID, listValue);
            strSql += EqualFilter("r.intChargeSettingDetailID", intChargeSettingDetailID, listValue);
            strSql += LikeFilter("h.strHouseCode", strHouseCode, listValue);
            strSql += LikeFilter("c.strClientName", strClientName, listValue);
            strSql += InFilter("h.intBuildingStatus", listBuildingStatus, listValue);
            strSql += " ORDER BY h.intSortNo, h.strHouseCode, r.dtmChargeStartDay, r.intClientChargeSettingRelationID";
            return m_DataMapper.QueryForList<ViewClientAndSetting>(strSql, listValue.ToArray());
        }

        /// <summary>
        /// 清空客户资料：every house of the estate with its clients and their data (the buildings stay)
        /// </summary>
        public void ClearClientInfo(string strOperateman, int intApartmentInfoID)
        {
            InTransaction(() =>
            {
                List<int> listHouseID = m_DataMapper.QueryForIntList(
                    "SELECT h.intHouseID FROM TblHouse h JOIN TblBuilding b ON h.intBuildingID = b.intBuildingID WHERE b.intApartmentInfoID = @p0", intApartmentInfoID);
                // Every house of the estate is passed to BHouse.DeleteHouses at once. The log
                // counts houses, not clients.
                BHouse.DeleteHouses(m_DataMapper, listHouseID);
                WriteOperateLog("清空数据", strOperateman, string.Format("清空客户资料：{0}户", listHouseID.Count), intApartmentInfoID);
            });
        }

        /// <summary>
        /// 排序用的房屋列表：one row per house with its living client, in sort order
        /// </summary>
        public List<ViewSortClient> GetSortClient(int intApartmentInfoID, string strClientName, string strHouseCode)
        {
            // @p1 is true and sits in the LEFT JOIN, so a house without a living client still
            // gives one row with null client columns. A house with two living clients gives two
            // rows.
            List<object> listValue = new List<object> { intApartmentInfoID, true };
            string strSql = "SELECT h.intHouseID, h.intSortNo, h.strHouseCode, c.intClientID, c.strClientName FROM TblHouse h JOIN TblBuilding b ON h.intBuildingID = b.intBuildingID "
                + "LEFT JOIN TblClient c ON c.intHouseID = h.intHouseID AND c.blnIsLiving = @p1 WHERE b.intApartmentInfoID = @p0";
            // The name filter sits in WHERE, so when it is given, houses without a living client
            // drop out because their name is null.
            strSql += LikeFilter("c.strClientName", strClientName, listValue);
            strSql += LikeFilter("h.strHouseCode", strHouseCode, listValue);
            strSql += " ORDER BY h.intSortNo, h.strHouseCode";
            DataTable dt = m_DataMapper.QueryForDataTable(strSql, listValue.ToArray());
            List<ViewSortClient> listResult = dt.ConvertToList<ViewSortClient>();
            for (int i = 0; i < listResult.Count; i++)
            {
                // ClientInfo is the house code plus the client name. For a house without a client,
                // Convert.ToString turns the DBNull into an empty string and Trim removes the
                // trailing space.
                listResult[i].ClientInfo = (Convert.ToString(dt.Rows[i]["strHouseCode"]) + " " + Convert.ToString(dt.Rows[i]["strClientName"])).Trim();
            }
            return listResult;
        }

        /// <summary>
        /// 房屋排序：key = intHouseID, value = 排序号
        /// </summary>
        public void SortHouse(Dictionary<int, int> dicSort)
        {
            SaveSortNo("TblHouse", "intHouseID", dicSort);
        }

        #endregion

        #region 短信

        /// <summary>
        /// 发送通用短信 to each client's SMS number (clients without one are skipped), logging each message sent.
        /// Returns "" when all went out, otherwise the gateway's error (the messages before it are sent and logged).
        /// </summary>
        public string SendCommonMsg(string strSenderName, int intApartmentInfoID, List<int> listClientID, string strMsgContent)
        {
            // A null id list and a null query result both become empty lists, in which case the
            // method returns "".
            List<EntityClient> listClient = m_DataMapper.QueryByPKs<EntityClient>(listClientID ?? new List<int>()) ?? new List<EntityClient>();
            foreach (EntityClient objClient in listClient.Where(c => !string.IsNullOrEmpty(c.strSMPhone)))
            {
                // The first gateway error stops the loop, and the clients after it get no message.
                string strError = SendMsg(m_DataMapper, intApartmentInfoID, strSenderName, objClient.strClientName, objClient.strSMPhone, strMsgContent);
                if (!string.IsNullOrEmpty(strError))
                {
                    return strError;
                }
            }
            return "";
        }

        /// <summary>
        /// Sends one message through the SMS gateway and logs it (TblMsgLog); returns the gateway's error, with nothing
        /// logged, or "" when sent.
        /// </summary>
        internal static string SendMsg(IDataMapper objDataMapper, int intApartmentInfoID, string strSenderName, string strReceiverName, string strReceiverPhone,
            string strContent)
        {
            // An empty or null result counts as sent. Only then is the log row written.
            string strError = Sms.SmsGateway.Send(strReceiverPhone, strContent);
            if (!string.IsNullOrEmpty(strError))
            {
                return strError;
            }
            objDataMapper.Insert(new EntityMsgLog
            {
                intApartmentInfoID = intApartmentInfoID,
                strSenderName = strSenderName,
                strReceiverName = strReceiverName,
                strReceiverPhone = strReceiverPhone,
                strContent = strContent,
                dtmSendDate = DateTime.Now
            });
            return "";
        }

        /// <summary>
        /// 抽取短信号码：for the estate's clients without an SMS number, the first mobile number (11 digits
        /// starting with 1) found in the phone becomes the SMS number. Returns how many were copied.
        /// </summary>
        public int CopyPhoneToSmsPhone(int intApartmentInfoID)
        {
            return InTransaction(() =>
            {
                List<EntityClient> listClient = m_DataMapper.QueryForList<EntityClient>(
                    "SELECT c.* FROM TblClient c JOIN TblHouse h ON c.intHouseID = h.intHouseID JOIN TblBuilding b ON h.intBuildingID = b.intBuildingID WHERE b.intApartmentInfoID = @p0",
                    intApartmentInfoID);
                int intCount = 0;
                // Only clients with an empty SMS number and a non-empty phone are looked at, so an
                // existing SMS number is never overwritten.
                foreach (EntityClient objClient in listClient.Where(c => string.IsNullOrEmpty(c.strSMPhone) && !string.IsNullOrEmpty(c.strPhone)))
                {
                    // The lookarounds reject an 11-digit run that sits inside a longer run of
                    // digits, so a 12-digit number gives no match. When the phone text holds
                    // several numbers, the first one that qualifies is used.
                    Match objMatch = Regex.Match(objClient.strPhone, @"(?<!\d)1\d{10}(?!\d)");
                    if (objMatch.Success)
                    {
                        m_DataMapper.ExeNoQuery("UPDATE TblClient SET strSMPhone = @p0 WHERE intClientID = @p1", objMatch.Value, objClient.intClientID);
                        // The count covers only the clients actually updated.
                        intCount++;
                    }
                }
                return intCount;
            });
        }

        #endregion

        #region 首页提示

        /// <summary>
        /// 合同快到期的客户数：contracts ending on or before today + the estate's contract prompt days (the list
        /// the home page opens, VClientDetail, shows the same clients)
        /// </summary>
        public int GetContractPromptCount(int intApartmentInfoID)
        {
            int intDays;
            using (BTextValueConfig objBTextValueConfig = new BTextValueConfig())
            {
                intDays = objBTextValueConfig.GetContractPromptDays(intApartmentInfoID);
            }
            // With 30 prompt days the bound is today + 31 compared with <, which counts contracts
            // ending by the end of day 30. Contracts that already ended are counted too, clients
            // without an end date are not, and former residents count as well as living ones.
            return Convert.ToInt32(m_DataMapper.ExecuteScalar(
                "SELECT COUNT(*) FROM TblClient c JOIN TblHouse h ON c.intHouseID = h.intHouseID JOIN TblBuilding b ON h.intBuildingID = b.intBuildingID "
                + "WHERE b.intApartmentInfoID = @p0 AND c.dtmContractEndDate < @p1", intApartmentInfoID, DateTime.Today.AddDays(intDays + 1)));
        }

        /// <summary>
        /// 已欠费的客户数：clients that owe something up to today
        /// </summary>
        public int GetHaveUnchargeClientCount(int intApartmentInfoID)
        {
            // Only living clients are checked, and a client missing from the result counts as
            // owing nothing.
            return BClientRelated.GetOwedMoney(m_DataMapper, intApartmentInfoID, GetClientIDs(intApartmentInfoID), DateTime.Today).Count(c => c.Value > 0);
        }

        /// <summary>
        /// 将要欠费的客户数：clients that owe nothing today but will within the estate's uncharge prompt days
        /// </summary>
        public int GetWillUnchargeClientCount(int intApartmentInfoID)
        {
            int intDays;
            using (BTextValueConfig objBTextValueConfig = new BTextValueConfig())
            {
                intDays = objBTextValueConfig.GetUnchargePromptDays(intApartmentInfoID);
            }
            List<int> listClientID = GetClientIDs(intApartmentInfoID);
            Dictionary<int, decimal> dicNow = BClientRelated.GetOwedMoney(m_DataMapper, intApartmentInfoID, listClientID, DateTime.Today);
            Dictionary<int, decimal> dicThen = BClientRelated.GetOwedMoney(m_DataMapper, intApartmentInfoID, listClientID, DateTime.Today.AddDays(intDays));
            // A client is counted when it owes something at today plus the prompt days but not
            // today. With 7 prompt days, a client owing 0 now and 50 seven days ahead is counted,
            // while one already owing today is not. A client missing from dicNow owes nothing now.
            return dicThen.Count(c => c.Value > 0 && !(dicNow.ContainsKey(c.Key) && dicNow[c.Key] > 0));
        }

        #endregion

        #region 内部

        /// <summary>
        /// 小区的在住客户
        /// </summary>
        private List<int> GetClientIDs(int intApartmentInfoID)
        {
            // Former residents (blnIsLiving false) are left out, so neither owed count includes
            // them.
            return m_DataMapper.QueryForIntList(
                "SELECT c.intClientID FROM TblClient c JOIN TblHouse h ON c.intHouseID = h.intHouseID JOIN TblBuilding b ON h.intBuildingID = b.intBuildingID "
                + "WHERE b.intApartmentInfoID = @p0 AND c.blnIsLiving = @p1", intApartmentInfoID, true);
        }

        #endregion
    }
}
