using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DAL;
using Model;

namespace BLL
{
    /// <summary>
    /// 车位使用者 (TblParkUser): the history of a space's users; blnIsCurrentUser marks the current one, intClientID links
    /// the user to the living client of a house code. Also the space list and the space sort.
    /// </summary>
    public class BParkUser : BBase
    {
        public void InsertParkUser(EntityParkUser objEntityParkUser)
        {
            m_DataMapper.Insert(objEntityParkUser);
        }

        public List<EntityParkUser> GetAll()
        {
            return m_DataMapper.QueryForAll<EntityParkUser>();
        }

        /// <summary>
        /// 删除使用者; the space's current user is not deleted
        /// </summary>
        public void DeleteByParkUserID(int intParkUserID)
        {
            EntityParkUser objUser = m_DataMapper.QueryByPK<EntityParkUser>(intParkUserID);
            if (objUser != null && !objUser.blnIsCurrentUser)
            {
                m_DataMapper.Delete<EntityParkUser>(intParkUserID);
            }
        }

        public EntityParkUser GetByParkUserID(int intParkUserID)
        {
            return m_DataMapper.QueryByPK<EntityParkUser>(intParkUserID);
        }

        public void UpdateParkUser(EntityParkUser objEntityParkUser)
        {
            m_DataMapper.Update(objEntityParkUser);
        }

        /// <summary>
        /// 车位列表：every space of the compound with its area, status text and current user (user fields null without
        /// one), in the space order. Filters: area (null = all), status (null = all); the texts match a part
        /// (empty = no filter); the house code is the one of the current user's client.
        /// </summary>
        public List<ViewParkUser> GetViewParkUserList(int intApartmentInfoID, int? intParkAreaID, string strParkCode, string strHouseCode, string strCarOwnerName,
            string strCarMemo, int? intParkStatus, string strCarLicence)
        {
            List<object> listValue = new List<object> { intApartmentInfoID, true };
            string strSql = "SELECT p.intParkInfoID, u.intParkUserID, a.strAreaName, p.strParkCode, p.intParkStatus, u.strCarLicence, h.strHouseCode, u.strCarOwnerName, "
                + "u.strContactPhone, u.dtmBeginDate, u.dtmEndDate, u.strCarInfo, u.strCarMemo, p.strParkMemo "
                + "FROM TblParkInfo p JOIN TblParkArea a ON p.intParkAreaID = a.intParkAreaID "
                + "LEFT JOIN TblParkUser u ON u.intParkInfoID = p.intParkInfoID AND u.blnIsCurrentUser = @p1 "
                + "LEFT JOIN TblClient c ON u.intClientID = c.intClientID LEFT JOIN TblHouse h ON c.intHouseID = h.intHouseID "
                + "WHERE a.intApartmentInfoID = @p0";
            strSql += EqualFilter("p.intParkAreaID", intParkAreaID, listValue);
            strSql += LikeFilter("p.strParkCode", strParkCode, listValue);
            strSql += LikeFilter("h.strHouseCode", strHouseCode, listValue);
            strSql += LikeFilter("u.strCarOwnerName", strCarOwnerName, listValue);
            strSql += LikeFilter("u.strCarMemo", strCarMemo, listValue);
            strSql += EqualFilter("p.intParkStatus", intParkStatus, listValue);
            strSql += LikeFilter("u.strCarLicence", strCarLicence, listValue);
            strSql += " ORDER BY p.intSortNo, p.strParkCode, p.intParkInfoID";

            DataTable dt = m_DataMapper.QueryForDataTable(strSql, listValue.ToArray());
            List<ViewParkUser> listView = dt.ConvertToList<ViewParkUser>();
            Dictionary<int, string> dicStatus = GetConfigTexts(m_DataMapper, EntityTextValueConfig.EnumConfigType.ParkInfoStatus, intApartmentInfoID);
            for (int i = 0; i < listView.Count; i++)
            {
                object objStatus = dt.Rows[i]["intParkStatus"];
                string strStatus;
                if (!(objStatus is DBNull) && dicStatus.TryGetValue(Convert.ToInt32(objStatus), out strStatus))
                {
                    listView[i].strParkStatus = strStatus;
                }
            }
            return listView;
        }

        /// <summary>
        /// 添加车位及其使用者 (the space's current user). The space code is unique in the compound; a house code, when
        /// given, links the user to the house's living client.
        /// </summary>
        /// <returns>"" when added, otherwise the message shown</returns>
        public string AddParkInfoAndUser(int intApartmentInfoID, string strHouseCode, EntityParkInfo AddedParkInfo, EntityParkUser AddedParkUser)
        {
            string strError = Check(intApartmentInfoID, strHouseCode, AddedParkInfo, 0);
            if (strError != "")
            {
                return strError;
            }
            InTransaction(() =>
            {
                AddedParkInfo.intSortNo = BParkInfo.NextSortNo(m_DataMapper, intApartmentInfoID);
                m_DataMapper.Insert(AddedParkInfo);
                AddedParkUser.intParkInfoID = AddedParkInfo.intParkInfoID;
                AddedParkUser.intClientID = ClientOf(intApartmentInfoID, strHouseCode);
                AddedParkUser.blnIsCurrentUser = true;
                m_DataMapper.Insert(AddedParkUser);
            });
            return "";
        }

        public List<EntityParkUser> GetListByParkInfoID(int intParkInfoID)
        {
            return m_DataMapper.QueryForList<EntityParkUser>("SELECT * FROM TblParkUser WHERE intParkInfoID = @p0 ORDER BY intParkUserID", intParkInfoID);
        }

        /// <summary>
        /// 修改车位及一个使用者: the space, and the user shown (a new one, id 0, is added to the space's history; when it
        /// is marked current the space's other users are not). Same rules as AddParkInfoAndUser.
        /// </summary>
        /// <returns>"" when saved, otherwise the message shown</returns>
        public string EditParkInfoAndUser(int intApartmentInfoID, string strHouseCode, EntityParkInfo EditedParkInfo, EntityParkUser EditedParkUser)
        {
            string strError = Check(intApartmentInfoID, strHouseCode, EditedParkInfo, EditedParkInfo.intParkInfoID);
            if (strError != "")
            {
                return strError;
            }
            InTransaction(() =>
            {
                m_DataMapper.Update(EditedParkInfo);
                if (EditedParkUser == null)
                {
                    return;
                }
                EditedParkUser.intParkInfoID = EditedParkInfo.intParkInfoID;
                EditedParkUser.intClientID = ClientOf(intApartmentInfoID, strHouseCode);
                if (EditedParkUser.intParkUserID == 0)
                {
                    m_DataMapper.Insert(EditedParkUser);
                }
                else
                {
                    m_DataMapper.Update(EditedParkUser);
                }
                if (EditedParkUser.blnIsCurrentUser)
                {
                    m_DataMapper.ExeNoQuery("UPDATE TblParkUser SET blnIsCurrentUser = @p0 WHERE intParkInfoID = @p1 AND intParkUserID <> @p2",
                        false, EditedParkInfo.intParkInfoID, EditedParkUser.intParkUserID);
                }
            });
            return "";
        }

        /// <summary>
        /// 设为当前使用者：this user current, the space's other users not
        /// </summary>
        public void SetCurrentLiving(int intParkUserID)
        {
            EntityParkUser objUser = m_DataMapper.QueryByPK<EntityParkUser>(intParkUserID);
            if (objUser == null)
            {
                return;
            }
            InTransaction(() =>
            {
                m_DataMapper.ExeNoQuery("UPDATE TblParkUser SET blnIsCurrentUser = @p0 WHERE intParkInfoID = @p1", false, objUser.intParkInfoID);
                m_DataMapper.ExeNoQuery("UPDATE TblParkUser SET blnIsCurrentUser = @p0 WHERE intParkUserID = @p1", true, intParkUserID);
            });
        }

        /// <summary>
        /// 车位排序列表：every space of the compound in its order, with area, code and current owner
        /// </summary>
        public List<ViewSortParkUser> GetSortParkUser(int intApartmentInfoID)
        {
            return m_DataMapper.QueryForList<ViewSortParkUser>("SELECT p.intParkInfoID, p.intSortNo, a.strAreaName, p.strParkCode, u.strCarOwnerName "
                + "FROM TblParkInfo p JOIN TblParkArea a ON p.intParkAreaID = a.intParkAreaID "
                + "LEFT JOIN TblParkUser u ON u.intParkInfoID = p.intParkInfoID AND u.blnIsCurrentUser = @p1 "
                + "WHERE a.intApartmentInfoID = @p0 ORDER BY p.intSortNo, p.strParkCode, p.intParkInfoID", intApartmentInfoID, true);
        }

        /// <summary>
        /// 车位排序：key = space id (ParkInfo), value = its 1-based position
        /// </summary>
        public void SortParkInfo(Dictionary<int, int> dicSort)
        {
            SaveSortNo("TblParkInfo", "intParkInfoID", dicSort);
        }

        public void SetBatchBeginDate(List<int> listParkUserID, DateTime dtmBeginDate)
        {
            SetBatch("dtmBeginDate", listParkUserID, dtmBeginDate);
        }

        public void SetBatchEndDate(List<int> listParkUserID, DateTime dtmEndDate)
        {
            SetBatch("dtmEndDate", listParkUserID, dtmEndDate);
        }

        #region 帮助方法

        private void SetBatch(string strColumn, List<int> listParkUserID, object objValue)
        {
            foreach (List<int> listPart in BHouse.Chunks(listParkUserID))
            {
                m_DataMapper.ExeNoQuery("UPDATE TblParkUser SET " + strColumn + " = @p0 WHERE intParkUserID IN (" + BHouse.Params(1, listPart.Count) + ")",
                    new object[] { objValue }.Concat(listPart.Cast<object>()).ToArray());
            }
        }

        /// <summary>
        /// "" or the message: space code taken in the compound, or a house code with no living client
        /// </summary>
        private string Check(int intApartmentInfoID, string strHouseCode, EntityParkInfo objPark, int intExcludeParkInfoID)
        {
            if (BParkInfo.IsExistParkCode(m_DataMapper, objPark.strParkCode, intApartmentInfoID, intExcludeParkInfoID))
            {
                return string.Format("车位编号\"{0}\"已存在", objPark.strParkCode);
            }
            if (!string.IsNullOrEmpty(strHouseCode) && BParkInfo.GetLivingClientID(m_DataMapper, strHouseCode, intApartmentInfoID) == null)
            {
                return string.Format("客户编号\"{0}\"不存在或没有在住客户", strHouseCode);
            }
            return "";
        }

        private int? ClientOf(int intApartmentInfoID, string strHouseCode)
        {
            return string.IsNullOrEmpty(strHouseCode) ? null : BParkInfo.GetLivingClientID(m_DataMapper, strHouseCode, intApartmentInfoID);
        }

        /// <summary>
        /// 配置项 intValue → 文字: the compound's entries, else the shared ones (no compound)
        /// </summary>
        internal static Dictionary<int, string> GetConfigTexts(IDataMapper objDataMapper, EntityTextValueConfig.EnumConfigType enumType, int intApartmentInfoID)
        {
            Dictionary<int, string> dicText = new Dictionary<int, string>();
            List<EntityTextValueConfig> listConfig = objDataMapper.QueryForList<EntityTextValueConfig>(
                "SELECT * FROM TblTextValueConfig WHERE intConfigType = @p0 AND (intApartmentInfoID = @p1 OR intApartmentInfoID IS NULL) ORDER BY intTextValueID",
                (int)enumType, intApartmentInfoID);
            foreach (EntityTextValueConfig objConfig in listConfig.OrderBy(c => c.intApartmentInfoID == null ? 1 : 0))
            {
                if (!dicText.ContainsKey(objConfig.intValue))
                {
                    dicText.Add(objConfig.intValue, objConfig.strText);
                }
            }
            return dicText;
        }

        #endregion
    }
}
