/*
 * Thin data access for family members: insert, update, delete, and lookups by key, by client or
 * over all rows. Each method passes straight to the mapper inherited from BBase and adds no checks
 * of its own, so errors such as a missing row come from that mapper. GetByClientID sorts by id, so
 * a client's members always come back in the same order.
 */
using System.Collections.Generic;
using Model;

namespace BLL
{
    /// <summary>
    /// 家庭成员业务
    /// </summary>
    public class BFamilyMember : BBase
    {
        public void InsertFamilyMember(EntityFamilyMember objEntityFamilyMember)
        {
            m_DataMapper.Insert(objEntityFamilyMember);
        }

        public List<EntityFamilyMember> GetAll()
        {
            return m_DataMapper.QueryForAll<EntityFamilyMember>();
        }

        public void DeleteByFamilyMemberID(int intFamilyMemberID)
        {
            m_DataMapper.Delete<EntityFamilyMember>(intFamilyMemberID);
        }

        public EntityFamilyMember GetByFamilyMemberID(int intFamilyMemberID)
        {
            return m_DataMapper.QueryByPK<EntityFamilyMember>(intFamilyMemberID);
        }

        public void UpdateFamilyMember(EntityFamilyMember objEntityFamilyMember)
        {
            m_DataMapper.Update(objEntityFamilyMember);
        }

        /// <summary>
        /// 客户的家庭成员
        /// </summary>
        public List<EntityFamilyMember> GetByClientID(int intClientID)
        {
            return m_DataMapper.QueryForList<EntityFamilyMember>(
                "SELECT * FROM TblFamilyMember WHERE intClientID = @p0 ORDER BY intFamilyMemberID", intClientID);
        }
    }
}
