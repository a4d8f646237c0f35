/*
 * Manages a compound's charge settings through BBase's m_DataMapper. Reads filter by
 * intApartmentInfoID, and by type or name, and sort by intSortNo, then by id. Writes run inside
 * InTransaction and log an operation against the compound. Deleting one setting or a whole
 * compound goes through the static DeleteSettings, which passes the settings' standards to
 * BChargeSettingDetail.DeleteDetails and then removes every row naming the settings. A merge
 * repoints the referencing tables from source to target, folds client account balances together,
 * then deletes the source. Name uniqueness is checked only by IsChargeSettingNameExist, which
 * neither insert nor update calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DAL;
using Model;

namespace BLL
{
    /// <summary>
    /// 收费项目业务：the charge settings of a compound (intChargeType 1 周期性费用, 2 临时性费用, 3 押金), shown in
    /// intSortNo order, names unique in the compound. A setting owns its standards (TblChargeSettingDetail, and
    /// through them the clients' relations and meter readings) and is named by the charged lines, prepayments,
    /// arrears and account buckets.
    /// </summary>
    public class BChargeSetting : BBase
    {
        /// <summary>
        /// 添加收费项目：placed last in the sort order; returns the new intChargeSettingID.
        /// </summary>
        public int InsertChargeSetting(string strOperateman, EntityChargeSetting objEntityChargeSetting)
        {
            return InTransaction(() =>
            {
                // Reading MAX and inserting in one transaction means the sort number and the row
                // commit together. For example, with existing numbers 0 to 4, MAX is 4 and the new
                // setting gets 5.
                object objMax = m_DataMapper.ExecuteScalar("SELECT MAX(intSortNo) FROM TblChargeSetting WHERE intApartmentInfoID = @p0",
                    objEntityChargeSetting.intApartmentInfoID);
                // A compound with no settings makes MAX yield NULL. Both null and DBNull.Value are
                // tested, and either gives sort number 0.
                objEntityChargeSetting.intSortNo = objMax == null || objMax == DBNull.Value ? 0 : Convert.ToInt32(objMax) + 1;
                m_DataMapper.Insert(objEntityChargeSetting);
                WriteOperateLog("收费项目", strOperateman, "添加收费项目：" + objEntityChargeSetting.strChargeName, objEntityChargeSetting.intApartmentInfoID);
                // The value returned is the entity's intChargeSettingID as it stands after Insert.
                return objEntityChargeSetting.intChargeSettingID;
            });
        }

        /// <summary>
        /// 小区的收费项目，按排序号
        /// </summary>
        public List<EntityChargeSetting> GetAll(int intApartmentInfoID)
        {
            // intChargeSettingID is the second key, so settings sharing a sort number still come
            // back in a fixed order.
            return m_DataMapper.QueryForList<EntityChargeSetting>(
                "SELECT * FROM TblChargeSetting WHERE intApartmentInfoID = @p0 ORDER BY intSortNo, intChargeSettingID", intApartmentInfoID);
        }

        /// <summary>
        /// 删除收费项目：with its standards, the clients' relations to them, and its charged and uncharged data
        /// (the client warns "删除收费项目会删除相关的收费标准，已收未收费数据").
        /// </summary>
        public void DeleteByChargeSettingID(string strOperateman, int intChargeSettingID)
        {
            InTransaction(() =>
            {
                // The setting is loaded first so the log can name it. An unknown id returns
                // without deleting or logging anything.
                EntityChargeSetting objSetting = m_DataMapper.QueryByPK<EntityChargeSetting>(intChargeSettingID);
                if (objSetting == null)
                {
                    return;
                }
                // The single id goes through the same cascade that ClearChargeSetting uses for a
                // whole compound.
                DeleteSettings(m_DataMapper, new List<int> { intChargeSettingID });
                WriteOperateLog("收费项目", strOperateman, "删除收费项目：" + objSetting.strChargeName, objSetting.intApartmentInfoID);
            });
        }

        public EntityChargeSetting GetByChargeSettingID(int intChargeSettingID)
        {
            return m_DataMapper.QueryByPK<EntityChargeSetting>(intChargeSettingID);
        }

        /// <summary>
        /// 修改收费项目（名称、滞纳金、周期、损耗、税率……）
        /// </summary>
        public void UpdateChargeSetting(string strOperateman, EntityChargeSetting objEntityChargeSetting)
        {
            InTransaction(() =>
            {
                // The whole entity is written as passed in. Uniqueness of strChargeName is not
                // checked here.
                m_DataMapper.Update(objEntityChargeSetting);
                WriteOperateLog("收费项目", strOperateman, "修改收费项目：" + objEntityChargeSetting.strChargeName, objEntityChargeSetting.intApartmentInfoID);
            });
        }

        /// <summary>
        /// 收费项目名称在小区内是否已存在（intExcludeSettingID: the setting being edited, null on add）
        /// </summary>
        public bool IsChargeSettingNameExist(int intApartmentInfoID, string strChargeSettingName, int? intExcludeSettingID)
        {
            // A null exclusion id is sent as 0, so every same-named row counts unless one has id
            // 0. For example, when editing setting 7 named 物业费, row 7 is skipped and any other 物业费
            // row makes the count 1, giving true.
            object objCount = m_DataMapper.ExecuteScalar(
                "SELECT COUNT(*) FROM TblChargeSetting WHERE intApartmentInfoID = @p0 AND strChargeName = @p1 AND intChargeSettingID <> @p2",
                intApartmentInfoID, strChargeSettingName, intExcludeSettingID ?? 0);
            return Convert.ToInt32(objCount) > 0;
        }

        /// <summary>
        /// 排序：key = intChargeSettingID, value = sort no.
        /// </summary>
        public void SortChargeSettingInfo(Dictionary<int, int> dicSort)
        {
            SaveSortNo("TblChargeSetting", "intChargeSettingID", dicSort);
        }

        /// <summary>
        /// 某类型（周期性费用、临时性费用、押金）的收费项目
        /// </summary>
        public List<EntityChargeSetting> GetByChargeType(EntityChargeSetting.EnumChargetype enumChargeType, int intApartmentInfoID)
        {
            // The enum is cast to int because intChargeType is compared as an integer column.
            return m_DataMapper.QueryForList<EntityChargeSetting>(
                "SELECT * FROM TblChargeSetting WHERE intApartmentInfoID = @p0 AND intChargeType = @p1 ORDER BY intSortNo, intChargeSettingID",
                intApartmentInfoID, (int)enumChargeType);
        }

        /// <summary>
        /// 按名称取收费项目
        /// </summary>
        public List<EntityChargeSetting> GetBySettingNames(int intApartmentInfoID, List<string> listSettingName)
        {
            // An empty name list returns at once, because the query would otherwise need an IN
            // clause with no placeholders.
            if (listSettingName.Count == 0)
            {
                return new List<EntityChargeSetting>();
            }
            // The compound id takes @p0. Params starts at index 1, so the names fill the
            // placeholders after it: two names give the values [compound, name1, name2].
            List<object> listValue = new List<object> { intApartmentInfoID };
            listValue.AddRange(listSettingName);
            return m_DataMapper.QueryForList<EntityChargeSetting>(
                "SELECT * FROM TblChargeSetting WHERE intApartmentInfoID = @p0 AND strChargeName IN (" + BHouse.Params(1, listSettingName.Count) + ") ORDER BY intSortNo, intChargeSettingID",
                listValue.ToArray());
        }

        /// <summary>
        /// 临时性费用和押金类收费项目（收费时添加的临时收费项）
        /// </summary>
        public List<EntityChargeSetting> GetTempAndForgift(int intApartmentInfoID)
        {
            return m_DataMapper.QueryForList<EntityChargeSetting>(
                "SELECT * FROM TblChargeSetting WHERE intApartmentInfoID = @p0 AND intChargeType IN (@p1, @p2) ORDER BY intSortNo, intChargeSettingID",
                intApartmentInfoID, (int)EntityChargeSetting.EnumChargetype.临时性费用, (int)EntityChargeSetting.EnumChargetype.押金);
        }

        /// <summary>
        /// 抄表的收费项目：periodic settings with a standard counted by water, electricity or gas use
        /// </summary>
        public List<EntityChargeSetting> GetPeriodMeter(int intApartmentInfoID)
        {
            // The query finds settings owning at least one standard counted by water, electricity
            // or gas. An id repeats when a setting has several such standards, which Contains
            // tolerates.
            List<int> listMeterSettingID = m_DataMapper.QueryForIntList(
                "SELECT d.intChargeSettingID FROM TblChargeSettingDetail d JOIN TblChargeSetting s ON d.intChargeSettingID = s.intChargeSettingID " +
                "WHERE s.intApartmentInfoID = @p0 AND d.intCountType IN (@p1, @p2, @p3)", intApartmentInfoID,
                (int)EntityUnCharge.EnumCountType.用水量, (int)EntityUnCharge.EnumCountType.用电量, (int)EntityUnCharge.EnumCountType.用气量);
            // Filtering the periodic list in memory keeps its sort order. A metered standard under
            // a temporary or deposit setting is left out.
            return GetByChargeType(EntityChargeSetting.EnumChargetype.周期性费用, intApartmentInfoID)
                .Where(c => listMeterSettingID.Contains(c.intChargeSettingID)).ToList();
        }

        /// <summary>
        /// 清空小区的收费设置：every setting of the compound, with the same cascade as DeleteByChargeSettingID.
        /// </summary>
        public void ClearChargeSetting(string strOperateman, int intApartmentInfoID)
        {
            InTransaction(() =>
            {
                // The ids are read before the cascade, so the logged count is the number of
                // settings removed. An empty compound logs 0.
                List<int> listSettingID = m_DataMapper.QueryForIntList(
                    "SELECT intChargeSettingID FROM TblChargeSetting WHERE intApartmentInfoID = @p0", intApartmentInfoID);
                DeleteSettings(m_DataMapper, listSettingID);
                WriteOperateLog("清空数据", strOperateman, string.Format("清空收费设置：删除{0}个收费项目", listSettingID.Count), intApartmentInfoID);
            });
        }

        /// <summary>
        /// 合并收费项目：everything that names the source (standards, and with them the relations and readings; charged
        /// lines, prepayments, arrears, account buckets) moves to the target, then the source is deleted. A client's
        /// account on the source is added to its account on the target where it has one.
        /// </summary>
        public void MergeChargeSetting(int intSrcChargeSettingID, int intDstChargeSettingID)
        {
            // The same id is rejected because repointing a setting to itself and then deleting it
            // would lose all of its data.
            if (intSrcChargeSettingID == intDstChargeSettingID)
            {
                return;
            }
            InTransaction(() =>
            {
                // Moving TblChargeSettingDetail carries the relations and meter readings along,
                // since those point at standard ids. TblClientAccount is handled separately
                // because one client may hold rows on both settings.
                foreach (string strTable in new[] { "TblChargeSettingDetail", "TblChargeBatchDetail", "TblChargePrepayDetail", "TblUnCharge" })
                {
                    m_DataMapper.ExeNoQuery("UPDATE " + strTable + " SET intChargeSettingID = @p0 WHERE intChargeSettingID = @p1",
                        intDstChargeSettingID, intSrcChargeSettingID);
                }
                // The source and target accounts are loaded in one query. Matching clients are
                // then found in memory.
                List<EntityClientAccount> listAccount = m_DataMapper.QueryForList<EntityClientAccount>(
                    "SELECT * FROM TblClientAccount WHERE intChargeSettingID IN (@p0, @p1)", intSrcChargeSettingID, intDstChargeSettingID);
                foreach (EntityClientAccount objSrc in listAccount.Where(c => c.intChargeSettingID == intSrcChargeSettingID))
                {
                    // For example, client 5 has 100 on the source and 30 on the target, so the
                    // target becomes 130 and the source row is deleted. Client 6, with only a
                    // source row, simply has it repointed.
                    EntityClientAccount objDst = listAccount.FirstOrDefault(c => c.intChargeSettingID == intDstChargeSettingID && c.intClientID == objSrc.intClientID);
                    if (objDst == null)
                    {
                        objSrc.intChargeSettingID = intDstChargeSettingID;
                        m_DataMapper.Update(objSrc);
                    }
                    else
                    {
                        objDst.decAccount += objSrc.decAccount;
                        m_DataMapper.Update(objDst);
                        m_DataMapper.Delete<EntityClientAccount>(objSrc.intClientAccountID);
                    }
                }
                // Nothing names the source any more, so it is deleted directly rather than through
                // DeleteSettings.
                m_DataMapper.Delete<EntityChargeSetting>(intSrcChargeSettingID);
            });
        }

        #region 帮助方法

        /// <summary>
        /// 删除收费项目及其收费标准（含客户收费设置、抄表数据）、已收费明细、预存明细、欠费、帐户，
        /// and the charge batches left without any line; in the caller's transaction.
        /// </summary>
        internal static void DeleteSettings(IDataMapper objDataMapper, List<int> listSettingID)
        {
            // The ids are split by BHouse.Chunks, and each chunk gets its own IN clause and
            // parameter array.
            foreach (List<int> listPart in BHouse.Chunks(listSettingID))
            {
                object[] arrValue = listPart.Cast<object>().ToArray();
                string strIn = " WHERE intChargeSettingID IN (" + BHouse.Params(0, listPart.Count) + ")";
                // Standards go first, through DeleteDetails, which also removes the clients'
                // relations to them and their meter readings.
                BChargeSettingDetail.DeleteDetails(objDataMapper, objDataMapper.QueryForIntList("SELECT intChargeSettingDetailID FROM TblChargeSettingDetail" + strIn, arrValue));
                // Batch ids are collected before their lines are deleted, otherwise they could no
                // longer be found. Distinct merges a batch that holds both charged and prepaid
                // lines.
                List<int> listBatchID = objDataMapper.QueryForIntList("SELECT intChargeBatchID FROM TblChargeBatchDetail" + strIn, arrValue)
                    .Concat(objDataMapper.QueryForIntList("SELECT intChargeBatchID FROM TblChargePrepayDetail" + strIn, arrValue)).Distinct().ToList();
                // TblChargeSetting comes last, after every table that names the setting.
                foreach (string strTable in new[] { "TblChargeBatchDetail", "TblChargePrepayDetail", "TblUnCharge", "TblClientAccount", "TblChargeSetting" })
                {
                    objDataMapper.ExeNoQuery("DELETE FROM " + strTable + strIn, arrValue);
                }
                // Collected batches are chunked again. The NOT IN subqueries keep any batch that
                // still holds lines of other settings.
                foreach (List<int> listBatchPart in BHouse.Chunks(listBatchID))
                {
                    objDataMapper.ExeNoQuery("DELETE FROM TblChargeBatch WHERE intChargeBatchID IN (" + BHouse.Params(0, listBatchPart.Count) + ")" +
                        " AND intChargeBatchID NOT IN (SELECT intChargeBatchID FROM TblChargeBatchDetail)" +
                        " AND intChargeBatchID NOT IN (SELECT intChargeBatchID FROM TblChargePrepayDetail)", listBatchPart.Cast<object>().ToArray());
                }
            }
        }

        #endregion
    }
}
