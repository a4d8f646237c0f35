/*
 * Keeps the buildings of one compound: adding with a name check and a place at the end of the sort
 * order, listing in sort order, editing and re-sorting. Deleting a building also removes every
 * building below it through intParentBuildingID, together with the houses those buildings hold.
 * Each write runs in one transaction on the object's mapper and writes its operation log row in
 * that same transaction, so a failure rolls back the change and its log together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;

namespace BLL
{
    /// <summary>
    /// 楼宇业务：buildings of an estate, a tree through intParentBuildingID, shown in intSortNo order.
    /// </summary>
    public class BBuilding : BBase
    {
        /// <summary>
        /// 添加楼宇：the name must not exist yet in the estate; the new building goes to the end of the sort order.
        /// </summary>
        public void InsertBuilding(string strOperateman, EntityBuilding objEntityBuilding)
        {
            InTransaction(() =>
            {
                List<EntityBuilding> listBuilding = GetBuildingByApartmentInfoID(objEntityBuilding.intApartmentInfoID);
                // Names compare exactly and case-sensitively, and only within the same compound;
                // the exception rolls the transaction back before any insert.
                if (listBuilding.Exists(c => c.strBuildingName == objEntityBuilding.strBuildingName))
                {
                    throw new Exception("已存在此名称的楼宇，请修改楼宇名称");
                }
                // Example: sort numbers 0, 3 and 5 give 6; a compound with no buildings gives 0.
                objEntityBuilding.intSortNo = listBuilding.Count == 0 ? 0 : listBuilding.Max(c => c.intSortNo) + 1;
                m_DataMapper.Insert(objEntityBuilding);
                WriteOperateLog("楼宇", strOperateman, "添加楼宇：" + objEntityBuilding.strBuildingName, objEntityBuilding.intApartmentInfoID);
            });
        }

        /// <summary>
        /// 小区的楼宇，按排序号
        /// </summary>
        public List<EntityBuilding> GetBuildingByApartmentInfoID(int intApartmentInfoID)
        {
            return m_DataMapper.QueryForList<EntityBuilding>(
                "SELECT * FROM TblBuilding WHERE intApartmentInfoID = @p0 ORDER BY intSortNo, intBuildingID", intApartmentInfoID);
        }

        /// <summary>
        /// 删除楼宇：with its sub-buildings and everything they hold (houses, clients and their charge data).
        /// </summary>
        public void DeleteByBuildingID(string strOperateman, int intBuildingID)
        {
            InTransaction(() =>
            {
                EntityBuilding objBuilding = m_DataMapper.QueryByPK<EntityBuilding>(intBuildingID);
                if (objBuilding == null)
                {
                    // An unknown id ends quietly, with no delete and no log row.
                    return;
                }
                List<EntityBuilding> listAll = GetBuildingByApartmentInfoID(objBuilding.intApartmentInfoID);
                List<int> listBuildingID = new List<int> { intBuildingID };
                // Breadth-first walk: the list grows while the index runs over it. For B1 with
                // children B2 and B3, and B3's child B4, it ends as [B1, B2, B3, B4]. The Contains
                // test stops a parent loop from adding an id twice.
                for (int i = 0; i < listBuildingID.Count; i++)
                {
                    listBuildingID.AddRange(listAll.Where(c => c.intParentBuildingID == listBuildingID[i] && !listBuildingID.Contains(c.intBuildingID)).Select(c => c.intBuildingID));
                }
                List<int> listHouseID = m_DataMapper.QueryForIntList(
                    "SELECT intHouseID FROM TblHouse WHERE intBuildingID IN (" + BHouse.Params(0, listBuildingID.Count) + ")", listBuildingID.Cast<object>().ToArray());
                // Houses and what hangs off them go before the buildings that own them.
                BHouse.DeleteHouses(m_DataMapper, listHouseID);
                foreach (int intID in listBuildingID)
                {
                    m_DataMapper.Delete<EntityBuilding>(intID);
                }
                // Count − 1 leaves out the building itself.
                WriteOperateLog("楼宇", strOperateman, string.Format("删除楼宇：{0}（含{1}个子楼宇，{2}户）", objBuilding.strBuildingName, listBuildingID.Count - 1, listHouseID.Count), objBuilding.intApartmentInfoID);
            });
        }

        public EntityBuilding GetByBuildingID(int intBuildingID)
        {
            return m_DataMapper.QueryByPK<EntityBuilding>(intBuildingID);
        }

        /// <summary>
        /// 修改楼宇（名称、上级楼宇）
        /// </summary>
        public void UpdateBuilding(string strOperateman, EntityBuilding objEntityBuilding)
        {
            InTransaction(() =>
            {
                m_DataMapper.Update(objEntityBuilding);
                // The log names the new name only; the old one is not read.
                WriteOperateLog("楼宇", strOperateman, "修改楼宇：" + objEntityBuilding.strBuildingName, objEntityBuilding.intApartmentInfoID);
            });
        }

        /// <summary>
        /// 楼宇排序：key = intBuildingID, value = 排序号
        /// </summary>
        public void SortBuilding(Dictionary<int, int> dicSort)
        {
            SaveSortNo("TblBuilding", "intBuildingID", dicSort);
        }
    }
}
