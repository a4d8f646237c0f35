/*
 * Keeps the houses of an estate's buildings and the clients living in them, through the shared
 * m_DataMapper inherited from BBase. Imports find or create buildings, houses and each house's
 * living client, and write one operate log for the whole import. Deletes cascade from houses to
 * their clients, then to the clients' charge batches and dependent tables, with children removed
 * before parents. Batch setters update one TblHouse column over id lists cut into IN lists of at
 * most 500 parameters. The internal static helpers take the mapper as an argument and open no
 * transaction, so their callers' InTransaction covers them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DAL;
using Model;

namespace BLL
{
    /// <summary>
    /// 房屋业务：houses of the estate's buildings; the house code (客户编号) is unique within an estate.
    /// </summary>
    public class BHouse : BBase
    {
        /// <summary>
        /// 客户的附属数据表：rows keyed by intClientID that go when the client goes.
        /// </summary>
        private static readonly string[] s_arrClientTables = { "TblFamilyMember", "TblClientChargeSettingRelation", "TblClientAccount", "TblUnCharge",
            "TblClientEllavioRelated", "TblClientRelated", "TblMeter" };

        /// <summary>
        /// House-code uniqueness is not checked here; IsExistHousecode is the separate check.
        /// </summary>
        public void InsertHouse(EntityHouse objEntityHouse)
        {
            m_DataMapper.Insert(objEntityHouse);
        }

        public List<EntityHouse> GetAll()
        {
            return m_DataMapper.QueryForAll<EntityHouse>();
        }

        /// <summary>
        /// 删除房屋：with its clients and their data
        /// </summary>
        public void DeleteByHouseID(string strOperateman, int intHouseID)
        {
            // The delete and its log run in DeleteByHouseIDs' transaction; an unknown id deletes
            // nothing and writes no log.
            DeleteByHouseIDs(strOperateman, new List<int> { intHouseID });
        }

        public EntityHouse GetByHouseID(int intHouseID)
        {
            return m_DataMapper.QueryByPK<EntityHouse>(intHouseID);
        }

        public void UpdateHouse(EntityHouse objEntityHouse)
        {
            m_DataMapper.Update(objEntityHouse);
        }

        /// <summary>
        /// 小区的所有客户编号（房号），按排序号
        /// </summary>
        public List<string> GetHouseCodes(int intApartmentInfoID)
        {
            // The order comes from GetHousesOfApartment: by intSortNo, then by house code.
            return GetHousesOfApartment(intApartmentInfoID).Select(c => c.strHouseCode).ToList();
        }

        /// <summary>
        /// 所有小区的房屋数
        /// </summary>
        public int GetTotalCount()
        {
            // Counts houses across every apartment, not just one.
            return Convert.ToInt32(m_DataMapper.ExecuteScalar("SELECT COUNT(*) FROM TblHouse"));
        }

        /// <summary>
        /// 导入客户：buildings are found by name (created when missing); a new house code adds a house and its living
        /// client, an existing one updates the house and its living client (adding one when the house has none).
        /// </summary>
        public void ImportClient(string strOperateman, List<ViewClientImport> listClientImport, int intApartmentInfoID)
        {
            // Every building, house and client write of the import, plus the log, happens inside
            // this one InTransaction call.
            InTransaction(() =>
            {
                List<EntityBuilding> listBuilding = m_DataMapper.QueryForList<EntityBuilding>(
                    "SELECT * FROM TblBuilding WHERE intApartmentInfoID = @p0", intApartmentInfoID);
                // New buildings get sort numbers after the highest existing one. For example,
                // existing 0, 1, 4 give 5, 6, … and an apartment with no buildings starts at 0.
                int intBuildingSortNo = listBuilding.Count == 0 ? 0 : listBuilding.Max(c => c.intSortNo) + 1;
                Dictionary<string, EntityHouse> dicHouse = new Dictionary<string, EntityHouse>();
                foreach (EntityHouse objHouse in GetHousesOfApartment(intApartmentInfoID))
                {
                    // If the apartment already has two houses with the same code, the later one in
                    // sort order replaces the earlier one in the dictionary.
                    dicHouse[objHouse.strHouseCode] = objHouse;
                }
                // House sort numbers start at 1 for an empty apartment; otherwise they continue
                // from the maximum plus one.
                int intHouseSortNo = dicHouse.Count == 0 ? 1 : dicHouse.Values.Max(c => c.intSortNo) + 1;
                int intAdded = 0;
                foreach (ViewClientImport objRow in listClientImport)
                {
                    // Buildings are matched by exact, case-sensitive name equality.
                    EntityBuilding objBuilding = listBuilding.FirstOrDefault(c => c.strBuildingName == objRow.strBuildingName);
                    if (objBuilding == null)
                    {
                        objBuilding = new EntityBuilding { intApartmentInfoID = intApartmentInfoID, strBuildingName = objRow.strBuildingName, intSortNo = intBuildingSortNo++ };
                        m_DataMapper.Insert(objBuilding);
                        // Adding the new building to the list lets later rows with the same name
                        // reuse it instead of inserting it again.
                        listBuilding.Add(objBuilding);
                    }
                    EntityHouse objHouse;
                    EntityClient objClient = null;
                    if (dicHouse.TryGetValue(objRow.strHouseCode, out objHouse))
                    {
                        // If a house has several living clients, only the first one returned is
                        // updated.
                        objClient = m_DataMapper.QueryForList<EntityClient>(
                            "SELECT * FROM TblClient WHERE intHouseID = @p0 AND blnIsLiving = @p1", objHouse.intHouseID, true).FirstOrDefault();
                    }
                    else
                    {
                        objHouse = new EntityHouse { strHouseCode = objRow.strHouseCode, intSortNo = intHouseSortNo++ };
                        // intAdded counts only houses created by this import.
                        intAdded++;
                    }
                    objHouse.intBuildingID = objBuilding.intBuildingID;
                    objHouse.decFloorArea = objRow.decFloorArea;
                    objHouse.decInsideArea = objRow.decInsideArea;
                    objHouse.decSharedArea = objRow.decSharedArea;
                    objHouse.intFloor = objRow.intFloor;
                    objHouse.intBuildingStatus = objRow.intBuildingStatus;
                    // An intHouseID of 0 marks a house not yet saved. Registering it in dicHouse
                    // makes a repeated code later in the import update this house rather than add
                    // another.
                    if (objHouse.intHouseID == 0)
                    {
                        m_DataMapper.Insert(objHouse);
                        dicHouse[objHouse.strHouseCode] = objHouse;
                    }
                    else
                    {
                        m_DataMapper.Update(objHouse);
                    }
                    if (objClient == null)
                    {
                        // The new client takes objHouse.intHouseID, which is only set after the
                        // house insert above, so this step must follow it.
                        objClient = new EntityClient { intHouseID = objHouse.intHouseID, blnIsLiving = true };
                    }
                    objClient.strClientName = objRow.strClientName;
                    objClient.strIdentity = objRow.strIdentity;
                    objClient.strPhone = objRow.strPhone;
                    objClient.decPopulation = objRow.decPopulation;
                    objClient.strSMPhone = objRow.strSMPhone;
                    objClient.intCompanyID = objRow.intCompanyID;
                    objClient.strClientMemo = objRow.strMemo;
                    objClient.decCustomData1 = objRow.decCustomData1;
                    objClient.decCustomData2 = objRow.decCustomData2;
                    objClient.strBankCode = objRow.strBankCode;
                    objClient.strBankAccount = objRow.strBankAccount;
                    objClient.strCustomText1 = objRow.strCustomText1;
                    objClient.strCustomText2 = objRow.strCustomText2;
                    if (objClient.intClientID == 0)
                    {
                        m_DataMapper.Insert(objClient);
                    }
                    else
                    {
                        m_DataMapper.Update(objClient);
                    }
                }
                // For example, 10 rows with 3 new codes log "导入客户10条：新增3户，更新7户". Repeated codes
                // within the import count as updates.
                WriteOperateLog("客户", strOperateman, string.Format("导入客户{0}条：新增{1}户，更新{2}户", listClientImport.Count, intAdded, listClientImport.Count - intAdded), intApartmentInfoID);
            });
        }

        /// <summary>
        /// 批量删除房屋：with their clients and the clients' data
        /// </summary>
        public void DeleteByHouseIDs(string strOperateman, List<int> listHouseID)
        {
            InTransaction(() =>
            {
                // A null result is treated as empty, and ids with no house are silently ignored.
                List<EntityHouse> listHouse = m_DataMapper.QueryByPKs<EntityHouse>(listHouseID) ?? new List<EntityHouse>();
                if (listHouse.Count == 0)
                {
                    return;
                }
                // The log's apartment comes from the first house alone, even when houses from
                // several apartments are deleted.
                int intApartmentInfoID = GetApartmentInfoID(listHouse[0].intBuildingID);
                // Only ids of houses that were actually loaded are passed on, so deletion and log
                // cover the same houses.
                DeleteHouses(m_DataMapper, listHouse.Select(c => c.intHouseID).ToList());
                WriteOperateLog("客户", strOperateman, "删除客户：" + string.Join(",", listHouse.Select(c => c.strHouseCode)), intApartmentInfoID);
            });
        }

        /// <summary>
        /// 客户编号在小区中是否已存在（intExcludeHouseID: the house being edited, null when adding）
        /// </summary>
        public bool IsExistHousecode(string strHouseCode, int intApartmentInfoID, int? intExcludeHouseID)
        {
            return IsExistHousecode(m_DataMapper, strHouseCode, intApartmentInfoID, intExcludeHouseID);
        }

        public EntityHouse GetHouseByClientID(int intClientID)
        {
            return m_DataMapper.QueryForObject<EntityHouse>(
                "SELECT h.* FROM TblHouse h JOIN TblClient c ON c.intHouseID = h.intHouseID WHERE c.intClientID = @p0", intClientID);
        }

        public void SetBatchBuildingStatus(List<int> listHouseID, int intBuildingStatus)
        {
            // Unlike the area setters, no operate log is written here.
            SetBatch("intBuildingStatus", listHouseID, intBuildingStatus);
        }

        public void SetBatchFloorArea(string strOperateman, List<int> listHouseID, decimal decFloorArea)
        {
            // The Chinese field name passed here is what the operate log shows.
            SetBatchArea(strOperateman, "decFloorArea", "建筑面积", listHouseID, decFloorArea);
        }

        public void SetBatchInsideArea(string strOperateman, List<int> listHouseID, decimal decInsideArea)
        {
            SetBatchArea(strOperateman, "decInsideArea", "套内面积", listHouseID, decInsideArea);
        }

        public void SetBatchSharedArea(string strOperateman, List<int> listHouseID, decimal decSharedArea)
        {
            SetBatchArea(strOperateman, "decSharedArea", "公摊面积", listHouseID, decSharedArea);
        }

        /// <summary>
        /// 入住状态统计：houses per building and status; a house without a known status counts as 无状态
        /// </summary>
        public List<ViewBuildingStatus> GetBuildingStatusList(int intApartmentInfoID)
        {
            // Rows are grouped by building and raw status value, and ordered by the building's
            // sort number.
            DataTable dt = m_DataMapper.QueryForDataTable(
                "SELECT b.strBuildingName, h.intBuildingStatus, COUNT(*) AS intCount FROM TblHouse h JOIN TblBuilding b ON h.intBuildingID = b.intBuildingID "
                + "WHERE b.intApartmentInfoID = @p0 GROUP BY b.intBuildingID, b.strBuildingName, b.intSortNo, h.intBuildingStatus ORDER BY b.intSortNo, b.intBuildingID",
                intApartmentInfoID);
            // This maps status codes to the display texts configured for this apartment.
            Dictionary<int, string> dicStatus = BParkUser.GetConfigTexts(m_DataMapper, EntityTextValueConfig.EnumConfigType.BuildingStatus, intApartmentInfoID);
            List<ViewBuildingStatus> listResult = new List<ViewBuildingStatus>();
            foreach (DataRow dr in dt.Rows)
            {
                string strStatus;
                // Both a null status and a code without a configured text become 无状态, so one
                // building can produce several 无状态 rows from SQL.
                if (dr["intBuildingStatus"] is DBNull || !dicStatus.TryGetValue(Convert.ToInt32(dr["intBuildingStatus"]), out strStatus))
                {
                    strStatus = "无状态";
                }
                // Rows with the same building name and status text are merged. For example, null
                // with 2 houses plus unconfigured code 9 with 3 houses give one row of 无状态 with 5.
                // Two buildings sharing a name also merge into one row.
                ViewBuildingStatus objRow = listResult.FirstOrDefault(c => c.strBuildingName == Convert.ToString(dr["strBuildingName"]) && c.strBuildingStatus == strStatus);
                if (objRow == null)
                {
                    listResult.Add(new ViewBuildingStatus { strBuildingName = Convert.ToString(dr["strBuildingName"]), strBuildingStatus = strStatus, intCount = Convert.ToInt32(dr["intCount"]) });
                }
                else
                {
                    objRow.intCount += Convert.ToInt32(dr["intCount"]);
                }
            }
            return listResult;
        }

        public void SetBatchBuildingID(List<int> listHouseID, int intBuildingID)
        {
            // No log is written, and the target building is not checked against the houses'
            // apartment.
            SetBatch("intBuildingID", listHouseID, intBuildingID);
        }

        #region 内部

        private List<EntityHouse> GetHousesOfApartment(int intApartmentInfoID)
        {
            // The join on TblBuilding restricts the result to houses whose building belongs to the
            // apartment.
            return m_DataMapper.QueryForList<EntityHouse>(
                "SELECT h.* FROM TblHouse h JOIN TblBuilding b ON h.intBuildingID = b.intBuildingID WHERE b.intApartmentInfoID = @p0 ORDER BY h.intSortNo, h.strHouseCode",
                intApartmentInfoID);
        }

        private void SetBatch(string strColumn, List<int> listHouseID, object objValue)
        {
            InTransaction(() =>
            {
                // An empty id list yields no chunk, so no SQL runs.
                foreach (List<int> listPart in Chunks(listHouseID))
                {
                    // The new value is bound as @p0 and the ids from @p1 on; for example, 3 ids
                    // give "IN (@p1,@p2,@p3)".
                    List<object> listValue = new List<object> { objValue };
                    listValue.AddRange(listPart.Cast<object>());
                    // The column name is written into the SQL text rather than bound as a
                    // parameter; the callers in this class pass fixed TblHouse column names.
                    m_DataMapper.ExeNoQuery("UPDATE TblHouse SET " + strColumn + " = @p0 WHERE intHouseID IN (" + Params(1, listPart.Count) + ")", listValue.ToArray());
                }
            });
        }

        private void SetBatchArea(string strOperateman, string strColumn, string strName, List<int> listHouseID, decimal decArea)
        {
            InTransaction(() =>
            {
                // The update runs first, and the houses are then reloaded so the log lists codes
                // only for ids that exist.
                SetBatch(strColumn, listHouseID, decArea);
                List<EntityHouse> listHouse = m_DataMapper.QueryByPKs<EntityHouse>(listHouseID) ?? new List<EntityHouse>();
                if (listHouse.Count > 0)
                {
                    // Format G29 drops trailing zeros, so 12.50 is logged as "12.5".
                    WriteOperateLog("客户", strOperateman, string.Format("批量修改{0}为{1}：{2}", strName, decArea.ToString("G29"), string.Join(",", listHouse.Select(c => c.strHouseCode))),
                        GetApartmentInfoID(listHouse[0].intBuildingID));
                }
            });
        }

        /// <summary>
        /// "@pN,@pN+1,..." for an IN list of intCount values whose first value is @p{intFirst}
        /// </summary>
        internal static string Params(int intFirst, int intCount)
        {
            // For example, Params(0, 3) gives "@p0,@p1,@p2", and a count of 0 gives an empty
            // string.
            return string.Join(",", Enumerable.Range(intFirst, intCount).Select(i => "@p" + i));
        }

        /// <summary>
        /// ids in parts small enough for one IN list
        /// </summary>
        internal static IEnumerable<List<int>> Chunks(List<int> listID)
        {
            // For example, 1201 ids come out as parts of 500, 500 and 201.
            for (int i = 0; i < listID.Count; i += 500)
            {
                yield return listID.Skip(i).Take(500).ToList();
            }
        }

        internal static bool IsExistHousecode(IDataMapper objDataMapper, string strHouseCode, int intApartmentInfoID, int? intExcludeHouseID)
        {
            // When adding, @p2 is 0, which excludes nothing as long as no house has id 0; when
            // editing, the edited house's own row is not counted.
            object objCount = objDataMapper.ExecuteScalar(
                "SELECT COUNT(*) FROM TblHouse h JOIN TblBuilding b ON h.intBuildingID = b.intBuildingID WHERE b.intApartmentInfoID = @p0 AND h.strHouseCode = @p1 AND h.intHouseID <> @p2",
                intApartmentInfoID, strHouseCode, intExcludeHouseID ?? 0);
            return Convert.ToInt32(objCount) > 0;
        }

        /// <summary>
        /// 删除房屋及其客户（客户的附属数据一并删除），在调用者的事务中
        /// </summary>
        internal static void DeleteHouses(IDataMapper objDataMapper, List<int> listHouseID)
        {
            foreach (List<int> listPart in Chunks(listHouseID))
            {
                object[] arrValue = listPart.Cast<object>().ToArray();
                // The clients of this chunk's houses and their data are removed before the house
                // rows themselves.
                DeleteClients(objDataMapper, objDataMapper.QueryForIntList("SELECT intClientID FROM TblClient WHERE intHouseID IN (" + Params(0, listPart.Count) + ")", arrValue));
                objDataMapper.ExeNoQuery("DELETE FROM TblHouse WHERE intHouseID IN (" + Params(0, listPart.Count) + ")", arrValue);
            }
        }

        /// <summary>
        /// 删除客户及其附属数据（家庭成员、收费设置、帐户、欠费、收费记录……），在调用者的事务中
        /// </summary>
        internal static void DeleteClients(IDataMapper objDataMapper, List<int> listClientID)
        {
            foreach (List<int> listPart in Chunks(listClientID))
            {
                object[] arrValue = listPart.Cast<object>().ToArray();
                // The same IN list and the same arrValue serve every delete in this chunk, all
                // numbered from @p0.
                string strIn = " WHERE intClientID IN (" + Params(0, listPart.Count) + ")";
                // Batch details are found through TblChargeBatch, so the two deletes below must
                // run before TblChargeBatch rows go at 326; otherwise the subquery finds nothing
                // and the details remain.
                string strBatchIn = " WHERE intChargeBatchID IN (SELECT intChargeBatchID FROM TblChargeBatch" + strIn + ")";
                objDataMapper.ExeNoQuery("DELETE FROM TblChargeBatchDetail" + strBatchIn, arrValue);
                objDataMapper.ExeNoQuery("DELETE FROM TblChargePrepayDetail" + strBatchIn, arrValue);
                objDataMapper.ExeNoQuery("DELETE FROM TblChargeBatch" + strIn, arrValue);
                // Every dependent table is cleared before TblClient, so no client row is removed
                // while these rows still hold its intClientID.
                foreach (string strTable in s_arrClientTables)
                {
                    objDataMapper.ExeNoQuery("DELETE FROM " + strTable + strIn, arrValue);
                }
                objDataMapper.ExeNoQuery("DELETE FROM TblClient" + strIn, arrValue);
            }
        }

        #endregion
    }
}
