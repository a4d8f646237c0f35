using System.Collections.Generic;
using Model;

namespace BLL
{
    /// <summary>
    /// 权限：the rights list and a user's rights.
    /// </summary>
    public class BAuth : BBase
    {
        /// <summary>
        /// 权限列表
        /// </summary>
        public List<EntityAuth> GetAll()
        {
            return m_DataMapper.QueryForList<EntityAuth>("SELECT * FROM TblAuth ORDER BY intSortNo, intAuthID");
        }

        /// <summary>
        /// 用户的权限; user -1 (系统管理员) holds every right.
        /// </summary>
        public List<EntityAuth> GetByUserInfoID(int intUserInfoID)
        {
            if (intUserInfoID == -1)
            {
                return GetAll();
            }
            return m_DataMapper.QueryForList<EntityAuth>(
                "SELECT a.* FROM TblAuth a JOIN TblUserAuth u ON u.intAuthID = a.intAuthID WHERE u.intUserInfoID = @p0" +
                " ORDER BY a.intSortNo, a.intAuthID", intUserInfoID);
        }
    }
}
