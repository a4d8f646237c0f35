using System;
using System.Collections.Generic;
using System.Linq;
using Model;

namespace BLL
{
    /// <summary>
    /// 车区 (TblParkArea): the compound's parking areas, a tree through intParentAreaID, sorted by intSortNo (0-based).
    /// </summary>
    public class BParkArea : BBase
    {
        /// <summary>
        /// 添加车区, placed after the compound's other areas
        /// </summary>
        public void InsertParkArea(EntityParkArea objEntityParkArea)
        {
            objEntityParkArea.intSortNo = Convert.ToInt32(m_DataMapper.ExecuteScalar(
                "SELECT COUNT(*) FROM TblParkArea WHERE intApartmentInfoID = @p0", objEntityParkArea.intApartmentInfoID));
            m_DataMapper.Insert(objEntityParkArea);
        }

        public List<EntityParkArea> GetAll()
        {
            return m_DataMapper.QueryForAll<EntityParkArea>();
        }

        /// <summary>
        /// 删除车区及其车位（含使用者）. An area that still has sub-areas is not deleted (its children would drop out of
        /// the tree, which shows only areas reachable from a root).
        /// </summary>
        public void DeleteByParkAreaID(string strOperateman, int intParkAreaID)
        {
            EntityParkArea objArea = m_DataMapper.QueryByPK<EntityParkArea>(intParkAreaID);
            if (objArea == null
                || Convert.ToInt32(m_DataMapper.ExecuteScalar("SELECT COUNT(*) FROM TblParkArea WHERE intParentAreaID = @p0", intParkAreaID)) > 0)
            {
                return;
            }
            InTransaction(() =>
            {
                List<int> listParkInfoID = m_DataMapper.QueryForIntList("SELECT intParkInfoID FROM TblParkInfo WHERE intParkAreaID = @p0", intParkAreaID);
                BParkInfo.DeleteParks(m_DataMapper, listParkInfoID);
                m_DataMapper.Delete<EntityParkArea>(intParkAreaID);
                WriteOperateLog("车位管理", strOperateman, string.Format("删除车位区域：{0}（含{1}个车位）", objArea.strAreaName, listParkInfoID.Count), objArea.intApartmentInfoID);
            });
        }

        public EntityParkArea GetByParkAreaID(int intParkAreaID)
        {
            return m_DataMapper.QueryByPK<EntityParkArea>(intParkAreaID);
        }

        /// <summary>
        /// 修改车区（名称、上级车区）. A parent that is the area itself or one of its sub-areas would cut the branch off
        /// the tree, so the stored parent is kept then.
        /// </summary>
        public void UpdateParkArea(EntityParkArea objEntityParkArea)
        {
            List<EntityParkArea> listArea = GetParkAreaByApartmentInfoID(objEntityParkArea.intApartmentInfoID);
            int? intParentID = objEntityParkArea.intParentAreaID;
            while (intParentID.HasValue)
            {
                if (intParentID.Value == objEntityParkArea.intParkAreaID)
                {
                    EntityParkArea objStored = listArea.FirstOrDefault(c => c.intParkAreaID == objEntityParkArea.intParkAreaID);
                    objEntityParkArea.intParentAreaID = objStored == null ? null : objStored.intParentAreaID;
                    break;
                }
                EntityParkArea objParent = listArea.FirstOrDefault(c => c.intParkAreaID == intParentID.Value);
                intParentID = objParent == null ? null : objParent.intParentAreaID;
            }
            m_DataMapper.Update(objEntityParkArea);
        }

        public List<EntityParkArea> GetParkAreaByApartmentInfoID(int intApartmentInfoID)
        {
            return m_DataMapper.QueryForList<EntityParkArea>(
                "SELECT * FROM TblParkArea WHERE intApartmentInfoID = @p0 ORDER BY intSortNo, intParkAreaID", intApartmentInfoID);
        }

        /// <summary>
        /// 车区排序：key = area id, value = its 0-based position
        /// </summary>
        public void SortParkArea(Dictionary<int, int> dicSort)
        {
            SaveSortNo("TblParkArea", "intParkAreaID", dicSort);
        }

        /// <summary>
        /// 清空车位信息：the compound's areas, spaces and park users
        /// </summary>
        public void ClearParkInfo(int intApartmentInfoID)
        {
            InTransaction(() =>
            {
                string strParkIn = "intParkInfoID IN (SELECT p.intParkInfoID FROM TblParkInfo p JOIN TblParkArea a ON p.intParkAreaID = a.intParkAreaID WHERE a.intApartmentInfoID = @p0)";
                m_DataMapper.ExeNoQuery("DELETE FROM TblParkUser WHERE " + strParkIn, intApartmentInfoID);
                m_DataMapper.ExeNoQuery("DELETE FROM TblParkInfo WHERE intParkAreaID IN (SELECT intParkAreaID FROM TblParkArea WHERE intApartmentInfoID = @p0)", intApartmentInfoID);
                m_DataMapper.ExeNoQuery("DELETE FROM TblParkArea WHERE intApartmentInfoID = @p0", intApartmentInfoID);
            });
        }
    }
}
