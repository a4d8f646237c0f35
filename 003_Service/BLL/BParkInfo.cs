/*
 * Keeps a compound's parking spaces: single and batch edits, deletes that take each space's users
 * along, the list of space codes, and an import that adds or overwrites spaces and their current
 * users. A space belongs to a compound only through its area, so every per-compound query joins
 * TblParkArea on intApartmentInfoID. The internal static helpers take an IDataMapper and open no
 * transaction, so other classes run them inside their own: BParkArea calls DeleteParks, and
 * BParkUser calls NextSortNo, IsExistParkCode and GetLivingClientID. Batch statements split the id
 * list with BHouse.Chunks and number the placeholders with BHouse.Params.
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
    /// 车位 (TblParkInfo): spaces of the compound's parking areas; a space's users (TblParkUser) go with it.
    /// </summary>
    public class BParkInfo : BBase
    {
        public void InsertParkInfo(EntityParkInfo objEntityParkInfo)
        {
            m_DataMapper.Insert(objEntityParkInfo);
        }

        public List<EntityParkInfo> GetAll()
        {
            return m_DataMapper.QueryForAll<EntityParkInfo>();
        }

        /// <summary>
        /// 删除车位及其使用者
        /// </summary>
        public void DeleteByParkInfoID(int intParkInfoID)
        {
            // The single id goes through the same chunked delete as the batch path, so the space's
            // users are removed with it in one transaction.
            InTransaction(() => DeleteParks(m_DataMapper, new List<int> { intParkInfoID }));
        }

        public EntityParkInfo GetByParkInfoID(int intParkInfoID)
        {
            return m_DataMapper.QueryByPK<EntityParkInfo>(intParkInfoID);
        }

        public void UpdateParkInfo(EntityParkInfo objEntityParkInfo)
        {
            m_DataMapper.Update(objEntityParkInfo);
        }

        /// <summary>
        /// 批量删除车位及其使用者
        /// </summary>
        public void DeleteByParkInfoIDs(List<int> listParkInfoID)
        {
            InTransaction(() => DeleteParks(m_DataMapper, listParkInfoID));
        }

        public void SetBatchFloorArea(List<int> listParkInfoID, decimal decFloorArea)
        {
            SetBatch("decFloorArea", listParkInfoID, decFloorArea);
        }

        public void SetBatchParkInfoStatus(List<int> listParkInfoID, int intParkStatus)
        {
            SetBatch("intParkStatus", listParkInfoID, intParkStatus);
        }

        public void SetBatchAreaID(List<int> listParkInfoID, int intParkAreaID)
        {
            SetBatch("intParkAreaID", listParkInfoID, intParkAreaID);
        }

        /// <summary>
        /// 小区下已存在的所有车位编号
        /// </summary>
        public List<string> GetParkCodes(int intApartmentInfoID)
        {
            // `as string` turns a DBNull code into null, and the Where then drops it, so the list
            // holds only real codes in code order.
            return m_DataMapper.QueryForDataTable("SELECT p.strParkCode FROM TblParkInfo p JOIN TblParkArea a ON p.intParkAreaID = a.intParkAreaID "
                + "WHERE a.intApartmentInfoID = @p0 ORDER BY p.strParkCode", intApartmentInfoID)
                .AsEnumerable().Select(r => r[0] as string).Where(c => c != null).ToList();
        }

        /// <summary>
        /// 导入车位：per row the area by name (a new root area when the compound has none of that name), the space by
        /// code (an existing one is overwritten: the client's "replace" mode lets existing codes through) and its
        /// current user (overwritten, or added as the current one), linked to the living client of strRelatedHouseCode.
        /// The client has checked every row, so all rows are taken, in one transaction.
        /// </summary>
        public void ImportPark(List<ViewParkImport> listParkImport, int intApartmentInfoID)
        {
            InTransaction(() =>
            {
                // The compound's areas are read once; an area made for one row is appended below,
                // so later rows with the same name reuse it instead of creating another.
                List<EntityParkArea> listArea = m_DataMapper.QueryForList<EntityParkArea>(
                    "SELECT * FROM TblParkArea WHERE intApartmentInfoID = @p0 ORDER BY intSortNo, intParkAreaID", intApartmentInfoID);
                foreach (ViewParkImport objRow in listParkImport)
                {
                    // Names are compared exactly with ==; if two areas share a name, the first in
                    // sort order wins.
                    EntityParkArea objArea = listArea.FirstOrDefault(c => c.strAreaName == objRow.strAreaName);
                    if (objArea == null)
                    {
                        // With 3 areas at positions 0, 1 and 2, the new one gets 3 and goes last;
                        // no parent is set, so it is a root area.
                        objArea = new EntityParkArea { intApartmentInfoID = intApartmentInfoID, strAreaName = objRow.strAreaName, intSortNo = listArea.Count };
                        m_DataMapper.Insert(objArea);
                        listArea.Add(objArea);
                    }

                    // The code is looked up across the whole compound, not just the row's area, so
                    // an existing space is moved to the row's area at the assignment below. This
                    // runs inside the transaction, so a code that appears twice in the file finds
                    // the space the earlier row inserted and overwrites it.
                    EntityParkInfo objPark = m_DataMapper.QueryForObject<EntityParkInfo>("SELECT p.* FROM TblParkInfo p JOIN TblParkArea a ON p.intParkAreaID = a.intParkAreaID "
                        + "WHERE a.intApartmentInfoID = @p0 AND p.strParkCode = @p1", intApartmentInfoID, objRow.strParkCode);
                    bool blnNewPark = objPark == null;
                    if (blnNewPark)
                    {
                        // NextSortNo runs again for each new space and sees the rows already
                        // inserted in this transaction, so new spaces get consecutive numbers.
                        objPark = new EntityParkInfo { strParkCode = objRow.strParkCode, intSortNo = NextSortNo(m_DataMapper, intApartmentInfoID) };
                    }
                    objPark.intParkAreaID = objArea.intParkAreaID;
                    objPark.decFloorArea = objRow.decFloorArea;
                    objPark.intParkStatus = objRow.intParkStatus;
                    objPark.strParkMemo = objRow.strParkMemo;
                    if (blnNewPark)
                    {
                        m_DataMapper.Insert(objPark);
                    }
                    else
                    {
                        m_DataMapper.Update(objPark);
                    }

                    // A space that has just been inserted has no users, so the query is skipped.
                    // For an existing space, the first current user found is overwritten; the
                    // space's earlier, non-current users are left untouched.
                    EntityParkUser objUser = blnNewPark ? null : m_DataMapper.QueryForList<EntityParkUser>(
                        "SELECT * FROM TblParkUser WHERE intParkInfoID = @p0 AND blnIsCurrentUser = @p1", objPark.intParkInfoID, true).FirstOrDefault();
                    if (objUser == null)
                    {
                        objUser = new EntityParkUser { intParkInfoID = objPark.intParkInfoID, blnIsCurrentUser = true };
                    }
                    objUser.strCarOwnerName = objRow.strCarOwnerName;
                    objUser.strContactPhone = objRow.strContactPhone;
                    objUser.strIdentity = objRow.strIdentity;
                    objUser.strCarLicence = objRow.strCarLicence;
                    objUser.strCarInfo = objRow.strCarInfo;
                    objUser.strCarMemo = objRow.strCarMemo;
                    objUser.blnIsParkOwner = objRow.blnIsParkOwner;
                    objUser.dtmBeginDate = objRow.dtmBeginDate;
                    objUser.dtmEndDate = objRow.dtmEndDate;
                    // An empty house code clears the link. A code with no living client also gives
                    // null here without any error, because the rows were checked before the call.
                    objUser.intClientID = string.IsNullOrEmpty(objRow.strRelatedHouseCode) ? null : GetLivingClientID(m_DataMapper, objRow.strRelatedHouseCode, intApartmentInfoID);
                    // A user id of 0 means the user was created above and has not been stored yet.
                    if (objUser.intParkUserID == 0)
                    {
                        m_DataMapper.Insert(objUser);
                    }
                    else
                    {
                        m_DataMapper.Update(objUser);
                    }
                }
            });
        }

        #region 帮助方法

        private void SetBatch(string strColumn, List<int> listParkInfoID, object objValue)
        {
            foreach (List<int> listPart in BHouse.Chunks(listParkInfoID))
            {
                m_DataMapper.ExeNoQuery("UPDATE TblParkInfo SET " + strColumn + " = @p0 WHERE intParkInfoID IN (" + BHouse.Params(1, listPart.Count) + ")",
                    new object[] { objValue }.Concat(listPart.Cast<object>()).ToArray());
            }
        }

        /// <summary>
        /// 删除车位及其使用者，在调用者的事务中
        /// </summary>
        internal static void DeleteParks(IDataMapper objDataMapper, List<int> listParkInfoID)
        {
            // Within each chunk, users are deleted before their spaces, and both statements reuse
            // the same placeholders and values.
            foreach (List<int> listPart in BHouse.Chunks(listParkInfoID))
            {
                object[] arrValue = listPart.Cast<object>().ToArray();
                string strIn = " WHERE intParkInfoID IN (" + BHouse.Params(0, listPart.Count) + ")";
                objDataMapper.ExeNoQuery("DELETE FROM TblParkUser" + strIn, arrValue);
                objDataMapper.ExeNoQuery("DELETE FROM TblParkInfo" + strIn, arrValue);
            }
        }

        /// <summary>
        /// 新车位的排序号：after the compound's last space (1-based)
        /// </summary>
        internal static int NextSortNo(IDataMapper objDataMapper, int intApartmentInfoID)
        {
            // MAX covers the spaces in all the compound's areas. Numbers freed by deletes are not
            // reused: with a maximum of 7 the next number is 8, and a compound with no spaces gets
            // 1.
            object objMax = objDataMapper.ExecuteScalar("SELECT MAX(p.intSortNo) FROM TblParkInfo p JOIN TblParkArea a ON p.intParkAreaID = a.intParkAreaID "
                + "WHERE a.intApartmentInfoID = @p0", intApartmentInfoID);
            // A compound with no spaces gives null or DBNull from MAX; both count as 0.
            return (objMax == null || objMax is DBNull ? 0 : Convert.ToInt32(objMax)) + 1;
        }

        /// <summary>
        /// 车位编号在小区内是否已存在 (except the space intExcludeParkInfoID)
        /// </summary>
        internal static bool IsExistParkCode(IDataMapper objDataMapper, string strParkCode, int intApartmentInfoID, int intExcludeParkInfoID)
        {
            // Excluding the edited space's own id lets an edit keep its current code;
            // AddParkInfoAndUser passes 0 for a new space.
            return Convert.ToInt32(objDataMapper.ExecuteScalar("SELECT COUNT(*) FROM TblParkInfo p JOIN TblParkArea a ON p.intParkAreaID = a.intParkAreaID "
                + "WHERE a.intApartmentInfoID = @p0 AND p.strParkCode = @p1 AND p.intParkInfoID <> @p2", intApartmentInfoID, strParkCode, intExcludeParkInfoID)) > 0;
        }

        /// <summary>
        /// 客户编号（房号）的在住客户ID, null when the compound has no such house or nobody lives there
        /// </summary>
        internal static int? GetLivingClientID(IDataMapper objDataMapper, string strHouseCode, int intApartmentInfoID)
        {
            // If a house has several living clients, the ordering makes the lowest intClientID the
            // one returned.
            List<int> listClientID = objDataMapper.QueryForIntList("SELECT c.intClientID FROM TblClient c JOIN TblHouse h ON c.intHouseID = h.intHouseID "
                + "JOIN TblBuilding b ON h.intBuildingID = b.intBuildingID WHERE b.intApartmentInfoID = @p0 AND h.strHouseCode = @p1 AND c.blnIsLiving = @p2 "
                + "ORDER BY c.intClientID", intApartmentInfoID, strHouseCode, true);
            return listClientID.Count == 0 ? (int?)null : listClientID[0];
        }

        #endregion
    }
}
