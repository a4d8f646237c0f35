/*
 * Keeps the charge relations between clients and charge standards. The plain insert, read and
 * update calls pass entities straight to m_DataMapper. The batch edits, the bulk delete and the
 * standard adjustment run inside InTransaction, with the operate-log entry written in the same
 * call. Batch statements go through ExeForRelations, which splits the id list into parts and
 * appends an IN list after the statement's own parameters. WriteRelationLog gets its text from
 * LogTarget, which reads each relation's house code, charge name and compound by joining the
 * current rows, so it has to run while those rows still exist. The Excel import checks every row
 * against the compound's houses, living clients and standards before it inserts anything.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Model;

namespace BLL
{
    /// <summary>
    /// 客户收费设置业务：which client pays which standard (intChargeSettingDetailID) from dtmChargeStartDay to
    /// dtmChargeEndDay (null = open), with the per-client period and amount of a 按客户 (-3) standard.
    /// </summary>
    public class BClientChargeSettingRelation : BBase
    {
        /// <summary>
        /// Inserts the entity as given, with no check and no log entry, unlike the batch methods
        /// below.
        /// </summary>
        public void InsertClientChargeSettingRelation(EntityClientChargeSettingRelation objEntityClientChargeSettingRelation)
        {
            m_DataMapper.Insert(objEntityClientChargeSettingRelation);
        }

        public List<EntityClientChargeSettingRelation> GetAll()
        {
            return m_DataMapper.QueryForAll<EntityClientChargeSettingRelation>();
        }

        /// <summary>
        /// 删除一条客户收费设置；blnWriteLog: write the operate-log row (the service always does)
        /// </summary>
        public void DeleteByClientChargeSettingRelationID(string strOperateman, int intClientChargeSettingRelationID, bool blnWriteLog)
        {
            // The log is written before the delete because LogTarget finds the house code and
            // charge name by joining this relation's row, which is gone afterwards.
            InTransaction(() =>
            {
                if (blnWriteLog)
                {
                    WriteRelationLog(strOperateman, "删除客户收费设置：", new List<int> { intClientChargeSettingRelationID });
                }
                m_DataMapper.Delete<EntityClientChargeSettingRelation>(intClientChargeSettingRelationID);
            });
        }

        public EntityClientChargeSettingRelation GetByClientChargeSettingRelationID(int intClientChargeSettingRelationID)
        {
            return m_DataMapper.QueryByPK<EntityClientChargeSettingRelation>(intClientChargeSettingRelationID);
        }

        public void UpdateClientChargeSettingRelation(EntityClientChargeSettingRelation objEntityClientChargeSettingRelation)
        {
            m_DataMapper.Update(objEntityClientChargeSettingRelation);
        }

        /// <summary>
        /// 客户的收费设置，带收费项目名称和收费标准的单价、计量方式、金额（按客户的标准取客户自己的金额），按收费项目排序
        /// </summary>
        public List<EntityClientChargeSettingRelationExt> GetRelationExtByClientID(int intClientID)
        {
            // All of the client's relations keyed by id, so each joined row below can be paired
            // with its full entity; a relation whose standard or charge item is missing drops out
            // of the inner joins and so out of the result.
            Dictionary<int, EntityClientChargeSettingRelation> dicRelation = m_DataMapper.QueryForList<EntityClientChargeSettingRelation>(
                "SELECT * FROM TblClientChargeSettingRelation WHERE intClientID = @p0", intClientID).ToDictionary(c => c.intClientChargeSettingRelationID);
            List<EntityClientChargeSettingRelationExt> listResult = new List<EntityClientChargeSettingRelationExt>();
            // Sorted by the charge item's intSortNo, then its id, then the start day and the
            // relation id, so one item's periods follow each other in time.
            foreach (DataRow row in m_DataMapper.QueryForDataTable(
                "SELECT r.intClientChargeSettingRelationID, s.strChargeName, d.decUnitPrice, d.intCountType, d.decMoney FROM TblClientChargeSettingRelation r " +
                "JOIN TblChargeSettingDetail d ON r.intChargeSettingDetailID = d.intChargeSettingDetailID JOIN TblChargeSetting s ON d.intChargeSettingID = s.intChargeSettingID " +
                "WHERE r.intClientID = @p0 ORDER BY s.intSortNo, s.intChargeSettingID, r.dtmChargeStartDay, r.intClientChargeSettingRelationID", intClientID).Rows)
            {
                EntityClientChargeSettingRelation objRelation = dicRelation[Convert.ToInt32(row["intClientChargeSettingRelationID"])];
                // A standard whose decMoney is -3 is charged per client, so the relation's own
                // amount is shown instead; e.g. a standard of 50 shows 50, while a standard of -3
                // on a relation with 80 shows 80.
                decimal decDetailMoney = Convert.ToDecimal(row["decMoney"]);
                listResult.Add(new EntityClientChargeSettingRelationExt
                {
                    EntityClientChargeSettingRelation = objRelation,
                    strChargeName = row["strChargeName"].ToString(),
                    decUnitPrice = row["decUnitPrice"] == DBNull.Value ? (decimal?)null : Convert.ToDecimal(row["decUnitPrice"]),
                    intCountType = row["intCountType"] == DBNull.Value ? (int?)null : Convert.ToInt32(row["intCountType"]),
                    decMoney = decDetailMoney == -3 ? objRelation.decMoney : decDetailMoney
                });
            }
            return listResult;
        }

        /// <summary>
        /// 批量删除客户收费设置
        /// </summary>
        public void DeleteByRelationIDs(string strOperateman, List<int> listClientChargeSettingRelationID)
        {
            InTransaction(() =>
            {
                // Logged before the delete for the same reason as the single delete: the log text
                // is read from the rows being removed.
                WriteRelationLog(strOperateman, "批量删除客户收费设置：", listClientChargeSettingRelationID);
                ExeForRelations("DELETE FROM TblClientChargeSettingRelation", listClientChargeSettingRelationID);
            });
        }

        /// <summary>
        /// 批量修改收费开始日期
        /// </summary>
        public void BatchEditChargeStartDay(string strOperateman, List<int> listClientChargeSettingRelationID, DateTime dtmChargeStartDay)
        {
            InTransaction(() =>
            {
                // Only the date part is stored; the log comes after the update and still finds the
                // rows, since an update does not remove them.
                ExeForRelations("UPDATE TblClientChargeSettingRelation SET dtmChargeStartDay = @p0", listClientChargeSettingRelationID, dtmChargeStartDay.Date);
                WriteRelationLog(strOperateman, string.Format("批量修改收费开始日期为{0:yyyy-MM-dd}：", dtmChargeStartDay), listClientChargeSettingRelationID);
            });
        }

        /// <summary>
        /// 批量修改收费截止日期；null = no end
        /// </summary>
        public void BatchEditChargeEndDay(string strOperateman, List<int> listClientChargeSettingRelationID, DateTime? dtmChargeEndDay)
        {
            InTransaction(() =>
            {
                // Without an end day a null value is written, which clears the end day so the
                // relation stays open.
                ExeForRelations("UPDATE TblClientChargeSettingRelation SET dtmChargeEndDay = @p0", listClientChargeSettingRelationID,
                    dtmChargeEndDay.HasValue ? (object)dtmChargeEndDay.Value.Date : null);
                WriteRelationLog(strOperateman, dtmChargeEndDay.HasValue ? string.Format("批量修改收费截止日期为{0:yyyy-MM-dd}：", dtmChargeEndDay.Value) : "批量清除收费截止日期：",
                    listClientChargeSettingRelationID);
            });
        }

        /// <summary>
        /// 从Excel导入客户收费设置（按时间的未收费数据）：each row names a house code, whose living client gets a
        /// relation to the standard from the start day. Nothing is imported unless every row is valid; the result is
        /// {intRowIndex → reason}, empty when all rows were taken.
        /// </summary>
        public Dictionary<int, string> ImportRelationFromExcel(int intApartmentInfoID, List<ViewImportUnChargeByDate> listViewImportUnCharge)
        {
            // Row index → the first reason that row failed; a later row with the same index
            // overwrites an earlier entry.
            Dictionary<int, string> dicError = new Dictionary<int, string>();
            Dictionary<string, int> dicHouseID = new Dictionary<string, int>();
            foreach (DataRow row in m_DataMapper.QueryForDataTable(
                "SELECT h.intHouseID, h.strHouseCode FROM TblHouse h JOIN TblBuilding b ON h.intBuildingID = b.intBuildingID WHERE b.intApartmentInfoID = @p0",
                intApartmentInfoID).Rows)
            {
                // Indexer assignment: if two houses in the compound share a code, the one read
                // last wins.
                dicHouseID[row["strHouseCode"].ToString()] = Convert.ToInt32(row["intHouseID"]);
            }
            Dictionary<int, int> dicLivingClientID = new Dictionary<int, int>();
            foreach (DataRow row in m_DataMapper.QueryForDataTable(
                "SELECT c.intHouseID, c.intClientID FROM TblClient c JOIN TblHouse h ON c.intHouseID = h.intHouseID JOIN TblBuilding b ON h.intBuildingID = b.intBuildingID " +
                "WHERE b.intApartmentInfoID = @p0 AND c.blnIsLiving = @p1 ORDER BY c.intClientID", intApartmentInfoID, true).Rows)
            {
                // TryAdd keeps the first client per house; with the ORDER BY, that is the living
                // client with the lowest id.
                dicLivingClientID.TryAdd(Convert.ToInt32(row["intHouseID"]), Convert.ToInt32(row["intClientID"]));
            }
            // Ids of every standard under one of this compound's charge items; a standard of
            // another compound fails the third check below.
            HashSet<int> setDetailID = new HashSet<int>(m_DataMapper.QueryForIntList(
                "SELECT d.intChargeSettingDetailID FROM TblChargeSettingDetail d JOIN TblChargeSetting s ON d.intChargeSettingID = s.intChargeSettingID WHERE s.intApartmentInfoID = @p0",
                intApartmentInfoID));

            List<EntityClientChargeSettingRelation> listRelation = new List<EntityClientChargeSettingRelation>();
            foreach (ViewImportUnChargeByDate objRow in listViewImportUnCharge)
            {
                int intHouseID, intClientID;
                // A null house code is looked up as an empty string, so TryGetValue never receives
                // a null key; the checks run in order and only the first failure of a row is
                // recorded.
                if (!dicHouseID.TryGetValue(objRow.strHouseCode ?? "", out intHouseID))
                {
                    dicError[objRow.intRowIndex] = string.Format("住户编号{0}在本小区不存在", objRow.strHouseCode);
                }
                else if (!dicLivingClientID.TryGetValue(intHouseID, out intClientID))
                {
                    dicError[objRow.intRowIndex] = string.Format("住户编号{0}没有在住的客户", objRow.strHouseCode);
                }
                else if (!setDetailID.Contains(objRow.intChargeSettingDetailID))
                {
                    dicError[objRow.intRowIndex] = string.Format("收费标准编号{0}在本小区不存在", objRow.intChargeSettingDetailID);
                }
                else
                {
                    // Dates are cut to the day; the period and amount are copied as given,
                    // whatever kind of standard it is.
                    listRelation.Add(new EntityClientChargeSettingRelation
                    {
                        intClientID = intClientID,
                        intChargeSettingDetailID = objRow.intChargeSettingDetailID,
                        dtmChargeStartDay = objRow.dtmChargeStartDay.Date,
                        dtmChargeEndDay = objRow.dtmChargeEndDay.HasValue ? objRow.dtmChargeEndDay.Value.Date : (DateTime?)null,
                        intIntervalMonth = objRow.intIntervalMonth,
                        decMoney = objRow.decMoney
                    });
                }
            }
            // One bad row blocks the whole import: e.g. 100 rows with one unknown house code
            // insert nothing and return a single entry.
            if (dicError.Count == 0)
            {
                InTransaction(() =>
                {
                    foreach (EntityClientChargeSettingRelation objRelation in listRelation)
                    {
                        m_DataMapper.Insert(objRelation);
                    }
                });
            }
            return dicError;
        }

        /// <summary>
        /// 批量修改收费标准
        /// </summary>
        public void BatchEditChargeSettingDetailID(string strOperateman, List<int> listClientChargeSettingRelationID, int intNewChargeSettingDetailID)
        {
            // The update runs before the log, so the log, which reads the charge name through each
            // relation's current standard, names the new item.
            InTransaction(() =>
            {
                ExeForRelations("UPDATE TblClientChargeSettingRelation SET intChargeSettingDetailID = @p0", listClientChargeSettingRelationID, intNewChargeSettingDetailID);
                // If the new standard is not found, the log still names its id, with an empty
                // description.
                EntityChargeSettingDetail objDetail = m_DataMapper.QueryByPK<EntityChargeSettingDetail>(intNewChargeSettingDetailID);
                WriteRelationLog(strOperateman, string.Format("批量修改收费标准为{0}（编号{1}）：",
                    objDetail == null ? "" : BChargeSettingDetail.Describe(objDetail), intNewChargeSettingDetailID), listClientChargeSettingRelationID);
            });
        }

        /// <summary>
        /// 费用标准调整：the relations on the old standard of the clients in the given buildings change to the new
        /// standard from dtmStartDate. A relation running on that day ends the day before and a copy on the new
        /// standard starts on it (to the old end day); one starting on or after it is switched over; one that ended
        /// before it stays.
        /// </summary>
        public void AdjustChargeSettingDetai(int intOldChargeSettingDetailID, int intNewChargeSettingDetailID, DateTime dtmStartDate, List<int> listBuildingIDs)
        {
            // No buildings means nothing to change, and it avoids building an empty IN list.
            if (listBuildingIDs == null || listBuildingIDs.Count == 0)
            {
                return;
            }
            // Start days and end days are compared and set by date only.
            DateTime dtmStart = dtmStartDate.Date;
            InTransaction(() =>
            {
                // Buildings are queried part by part; the old standard is @p0 and the building ids
                // follow from @p1.
                foreach (List<int> listPart in BHouse.Chunks(listBuildingIDs))
                {
                    List<object> listValue = new List<object> { intOldChargeSettingDetailID };
                    listValue.AddRange(listPart.Cast<object>());
                    List<EntityClientChargeSettingRelation> listRelation = m_DataMapper.QueryForList<EntityClientChargeSettingRelation>(
                        "SELECT r.* FROM TblClientChargeSettingRelation r JOIN TblClient c ON r.intClientID = c.intClientID JOIN TblHouse h ON c.intHouseID = h.intHouseID " +
                        "WHERE r.intChargeSettingDetailID = @p0 AND h.intBuildingID IN (" + BHouse.Params(1, listPart.Count) + ")", listValue.ToArray());
                    foreach (EntityClientChargeSettingRelation objRelation in listRelation)
                    {
                        // A relation that ended before the start day stays on the old standard.
                        if (objRelation.dtmChargeEndDay.HasValue && objRelation.dtmChargeEndDay.Value.Date < dtmStart)
                        {
                            continue;
                        }
                        // A relation starting on or after the start day has no days left on the
                        // old standard, so its standard is switched in place.
                        if (objRelation.dtmChargeStartDay.Date >= dtmStart)
                        {
                            objRelation.intChargeSettingDetailID = intNewChargeSettingDetailID;
                            m_DataMapper.Update(objRelation);
                            continue;
                        }
                        // Otherwise the relation spans the start day and is split: e.g. one from
                        // day 1 to day 30 with the start on day 10 keeps days 1 to 9 on the old
                        // standard, and the copy covers days 10 to 30 on the new one; an open end
                        // stays open on the copy.
                        EntityClientChargeSettingRelation objNew = objRelation.Clone();
                        objNew.intChargeSettingDetailID = intNewChargeSettingDetailID;
                        objNew.dtmChargeStartDay = dtmStart;
                        objRelation.dtmChargeEndDay = dtmStart.AddDays(-1);
                        m_DataMapper.Update(objRelation);
                        m_DataMapper.Insert(objNew);
                    }
                }
            });
        }

        #region 帮助方法

        /// <summary>
        /// Runs "strSql WHERE intClientChargeSettingRelationID IN (...)" over the ids, part by part; the SQL names
        /// arrValue as @p0, @p1, ... and the ids follow them.
        /// </summary>
        private void ExeForRelations(string strSql, List<int> listRelationID, params object[] arrValue)
        {
            // The leading values keep their numbers in every part: with one value, it is @p0 and a
            // part of three ids takes @p1 to @p3; the values are sent again with each part.
            foreach (List<int> listPart in BHouse.Chunks(listRelationID))
            {
                m_DataMapper.ExeNoQuery(strSql + " WHERE intClientChargeSettingRelationID IN (" + BHouse.Params(arrValue.Length, listPart.Count) + ")",
                    arrValue.Concat(listPart.Cast<object>()).ToArray());
            }
        }

        /// <summary>
        /// "house code 项目名称, ..." of the relations and their compound, for the operate log
        /// </summary>
        private string LogTarget(List<int> listRelationID, out int intApartmentInfoID)
        {
            // Stays 0 if none of the relations is found through the joins.
            intApartmentInfoID = 0;
            List<string> listText = new List<string>();
            foreach (List<int> listPart in BHouse.Chunks(listRelationID))
            {
                // Relations whose client, house, building, standard or charge item is missing drop
                // out of the inner joins and are not named in the log.
                foreach (DataRow row in m_DataMapper.QueryForDataTable(
                    "SELECT b.intApartmentInfoID, h.strHouseCode, s.strChargeName FROM TblClientChargeSettingRelation r " +
                    "JOIN TblClient c ON r.intClientID = c.intClientID JOIN TblHouse h ON c.intHouseID = h.intHouseID JOIN TblBuilding b ON h.intBuildingID = b.intBuildingID " +
                    "JOIN TblChargeSettingDetail d ON r.intChargeSettingDetailID = d.intChargeSettingDetailID JOIN TblChargeSetting s ON d.intChargeSettingID = s.intChargeSettingID " +
                    "WHERE r.intClientChargeSettingRelationID IN (" + BHouse.Params(0, listPart.Count) + ")", listPart.Cast<object>().ToArray()).Rows)
                {
                    // Each row overwrites it, so the compound of the last row read is the one the
                    // log entry is filed under.
                    intApartmentInfoID = Convert.ToInt32(row["intApartmentInfoID"]);
                    listText.Add(row["strHouseCode"] + " " + row["strChargeName"]);
                }
            }
            return string.Join("，", listText);
        }

        /// <summary>
        /// 写操作日志：the action and the relations it touched
        /// </summary>
        private void WriteRelationLog(string strOperateman, string strAction, List<int> listRelationID)
        {
            int intApartmentInfoID;
            // LogTarget also returns the compound id that WriteOperateLog files the entry under.
            string strTarget = LogTarget(listRelationID, out intApartmentInfoID);
            WriteOperateLog("客户收费标准", strOperateman, strAction + strTarget, intApartmentInfoID);
        }

        #endregion
    }
}
