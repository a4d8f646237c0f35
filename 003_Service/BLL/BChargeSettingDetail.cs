/*
 * Keeps the charge standards under a charge setting through m_DataMapper. Add, update and delete
 * run in InTransaction and log through WriteDetailLog, which looks up the parent setting for its
 * name and compound and uses Describe to render the price. Reads return the standards of one
 * setting, of many settings in chunks, or of a whole compound in the settings' order.
 * DeleteDetails is the shared cascade, also called from BChargeSetting.DeleteSettings: it removes
 * the client relations and meter readings that name the standards, then the standards themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DAL;
using Model;

namespace BLL
{
    /// <summary>
    /// 收费标准业务：the standards of a charge setting. decMoney is also the price mode (-1 单价×数量 by intCountType,
    /// -2 公式 strFormulaSrc, -3 按客户 with the amount on each client's relation, &gt; 0 指定金额); clients are charged
    /// by a standard through their charge-setting relations.
    /// </summary>
    public class BChargeSettingDetail : BBase
    {
        /// <summary>
        /// 添加收费标准
        /// </summary>
        public void InsertChargeSettingDetail(string strOperateman, EntityChargeSettingDetail objEntityChargeSettingDetail)
        {
            InTransaction(() =>
            {
                m_DataMapper.Insert(objEntityChargeSettingDetail);
                // The log is written after Insert, so its 编号 shows the intChargeSettingDetailID
                // that the entity holds after Insert.
                WriteDetailLog(strOperateman, "添加", objEntityChargeSettingDetail);
            });
        }

        /// <summary>
        /// 小区所有收费项目的收费标准，按收费项目排序
        /// </summary>
        public List<EntityChargeSettingDetail> GetAll(int intApartmentInfoID)
        {
            // Sorting by the parent's intSortNo groups the standards in the order their settings
            // are shown. The detail id orders standards within one setting.
            return m_DataMapper.QueryForList<EntityChargeSettingDetail>(
                "SELECT d.* FROM TblChargeSettingDetail d JOIN TblChargeSetting s ON d.intChargeSettingID = s.intChargeSettingID " +
                "WHERE s.intApartmentInfoID = @p0 ORDER BY s.intSortNo, s.intChargeSettingID, d.intChargeSettingDetailID", intApartmentInfoID);
        }

        /// <summary>
        /// 删除收费标准：the clients' relations to it and its meter readings go with it (the client warns so).
        /// </summary>
        public void DeleteByChargeSettingDetailID(string strOperateman, int intChargeSettingDetailID)
        {
            InTransaction(() =>
            {
                // The standard is loaded first so the log can describe what was removed. An
                // unknown id returns without any change or log.
                EntityChargeSettingDetail objDetail = m_DataMapper.QueryByPK<EntityChargeSettingDetail>(intChargeSettingDetailID);
                if (objDetail == null)
                {
                    return;
                }
                DeleteDetails(m_DataMapper, new List<int> { intChargeSettingDetailID });
                WriteDetailLog(strOperateman, "删除", objDetail);
            });
        }

        public EntityChargeSettingDetail GetByChargeSettingDetailID(int intChargeSettingDetailID)
        {
            return m_DataMapper.QueryByPK<EntityChargeSettingDetail>(intChargeSettingDetailID);
        }

        /// <summary>
        /// 修改收费标准
        /// </summary>
        public void UpdateChargeSettingDetail(string strOperateman, EntityChargeSettingDetail objEntityChargeSettingDetail)
        {
            InTransaction(() =>
            {
                m_DataMapper.Update(objEntityChargeSettingDetail);
                WriteDetailLog(strOperateman, "修改", objEntityChargeSettingDetail);
            });
        }

        public List<EntityChargeSettingDetail> GetByChargeSettingID(int intChargeSettingID)
        {
            return m_DataMapper.QueryForList<EntityChargeSettingDetail>(
                "SELECT * FROM TblChargeSettingDetail WHERE intChargeSettingID = @p0 ORDER BY intChargeSettingDetailID", intChargeSettingID);
        }

        /// <summary>
        /// 移动收费标准到另一收费项目：the relations and readings keep pointing at the standard, so they move with it.
        /// </summary>
        public void SetChargeSettingID(int intChargeSettingDetailID, int intNewChargeSettingID)
        {
            // A single UPDATE that writes no operation log. Rows pointing at the standard by its
            // own id need no change.
            m_DataMapper.ExeNoQuery("UPDATE TblChargeSettingDetail SET intChargeSettingID = @p0 WHERE intChargeSettingDetailID = @p1",
                intNewChargeSettingID, intChargeSettingDetailID);
        }

        /// <summary>
        /// 多个收费项目的收费标准
        /// </summary>
        public List<EntityChargeSettingDetail> GetByChargeSettingIDs(List<int> listChargeSettingID)
        {
            List<EntityChargeSettingDetail> listResult = new List<EntityChargeSettingDetail>();
            foreach (List<int> listPart in BHouse.Chunks(listChargeSettingID))
            {
                // Each chunk is queried and appended in turn, so ordering by detail id holds
                // within a chunk rather than across the whole result.
                listResult.AddRange(m_DataMapper.QueryForList<EntityChargeSettingDetail>(
                    "SELECT * FROM TblChargeSettingDetail WHERE intChargeSettingID IN (" + BHouse.Params(0, listPart.Count) + ") ORDER BY intChargeSettingDetailID",
                    listPart.Cast<object>().ToArray()));
            }
            return listResult;
        }

        #region 帮助方法

        /// <summary>
        /// 删除收费标准及引用它们的客户收费设置、抄表数据，在调用者的事务中
        /// </summary>
        internal static void DeleteDetails(IDataMapper objDataMapper, List<int> listDetailID)
        {
            foreach (List<int> listPart in BHouse.Chunks(listDetailID))
            {
                object[] arrValue = listPart.Cast<object>().ToArray();
                string strIn = " WHERE intChargeSettingDetailID IN (" + BHouse.Params(0, listPart.Count) + ")";
                // Rows naming the standards are deleted before the standards themselves.
                objDataMapper.ExeNoQuery("DELETE FROM TblClientChargeSettingRelation" + strIn, arrValue);
                objDataMapper.ExeNoQuery("DELETE FROM TblMeter" + strIn, arrValue);
                objDataMapper.ExeNoQuery("DELETE FROM TblChargeSettingDetail" + strIn, arrValue);
            }
        }

        /// <summary>
        /// 收费标准的说明，如 "物业费 单价1.5×建筑面积"
        /// </summary>
        internal static string Describe(EntityChargeSettingDetail objDetail)
        {
            // decMoney -1 means unit price times a count type. For example, price 1.5 and type
            // 建筑面积 give "单价1.5×建筑面积". G29 drops trailing zeros, and a missing price or type leaves
            // its slot empty.
            if (objDetail.decMoney == -1)
            {
                string strCountType = objDetail.intCountType.HasValue ? ((EntityUnCharge.EnumCountType)objDetail.intCountType.Value).ToString() : "";
                return string.Format("单价{0}×{1}", objDetail.decUnitPrice.HasValue ? objDetail.decUnitPrice.Value.ToString("G29") : "", strCountType);
            }
            if (objDetail.decMoney == -2)
            {
                return "自定义公式";
            }
            if (objDetail.decMoney == -3)
            {
                return "按客户";
            }
            // Any other value, including 0 and negatives besides -1, -2 and -3, is treated as a
            // fixed amount. For example, 120.00 prints as 指定金额120.
            return "指定金额" + objDetail.decMoney.ToString("G29");
        }

        private void WriteDetailLog(string strOperateman, string strAction, EntityChargeSettingDetail objDetail)
        {
            // If the parent setting is not found, the log gets an empty name and compound 0.
            EntityChargeSetting objSetting = m_DataMapper.QueryByPK<EntityChargeSetting>(objDetail.intChargeSettingID);
            WriteOperateLog("收费标准", strOperateman,
                string.Format("{0}收费标准：{1} {2}（编号{3}）", strAction, objSetting == null ? "" : objSetting.strChargeName, Describe(objDetail), objDetail.intChargeSettingDetailID),
                objSetting == null ? 0 : objSetting.intApartmentInfoID);
        }

        #endregion
    }
}
