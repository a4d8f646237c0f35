using System.Collections.Generic;
using System.Linq;
using Model;

namespace BLL
{
    /// <summary>
    /// 登录用户：log in, add, edit and delete users with the compounds and rights they hold, passwords.
    /// </summary>
    public class BUserInfo : BBase
    {
        /// <summary>
        /// 登录验证：the user whose login name and password match, or null. The password is compared exactly as
        /// typed (case counts); the login name as the database compares names.
        /// </summary>
        public EntityUserInfo ValidateUser(string strLoginName, string strPwd)
        {
            return m_DataMapper.QueryForList<EntityUserInfo>("SELECT * FROM TblUserInfo WHERE strLoginName = @p0", strLoginName)
                .FirstOrDefault(c => (c.strPwd ?? "") == (strPwd ?? ""));
        }

        /// <summary>
        /// 登录名是否已存在
        /// </summary>
        public bool IsLoginNameExist(string strLoginName)
        {
            return IsLoginNameUsed(strLoginName, null);
        }

        /// <summary>
        /// 用户列表: all users (null), or the users who may see the compound (user -1 sees every compound).
        /// </summary>
        public List<ViewUserInfo> GetViewUserInfo(int? intApartmentInfo)
        {
            if (intApartmentInfo == null)
            {
                return m_DataMapper.QueryForList<ViewUserInfo>("SELECT * FROM TblUserInfo ORDER BY intUserInfoID");
            }
            return m_DataMapper.QueryForList<ViewUserInfo>(
                "SELECT * FROM TblUserInfo WHERE intUserInfoID = -1" +
                " OR intUserInfoID IN (SELECT intUserInfoID FROM TblUserApartment WHERE intApartmentInfoID = @p0)" +
                " ORDER BY intUserInfoID", intApartmentInfo.Value);
        }

        /// <summary>
        /// 新增用户 (the row only)
        /// </summary>
        public void InsertUserInfo(EntityUserInfo objEntityUserInfo)
        {
            m_DataMapper.Insert(objEntityUserInfo);
        }

        /// <summary>
        /// 删除用户及其小区和权限
        /// </summary>
        public void DeleteUserInfoById(int intUserInfoID)
        {
            InTransaction(() =>
            {
                m_DataMapper.ExeNoQuery("DELETE FROM TblUserApartment WHERE intUserInfoID = @p0", intUserInfoID);
                m_DataMapper.ExeNoQuery("DELETE FROM TblUserAuth WHERE intUserInfoID = @p0", intUserInfoID);
                m_DataMapper.Delete<EntityUserInfo>(intUserInfoID);
            });
        }

        /// <summary>
        /// 新增用户，及其可操作的小区和权限
        /// </summary>
        /// <returns>0 when added; -1 when the login name exists</returns>
        public int AddUser(EntityUserInfo objAddedUser, List<int> listApartmentInfoID, List<int> listAuthID)
        {
            if (IsLoginNameUsed(objAddedUser.strLoginName, null))
            {
                return -1;
            }
            InTransaction(() =>
            {
                m_DataMapper.Insert(objAddedUser);
                SetRights(objAddedUser.intUserInfoID, listApartmentInfoID, listAuthID);
            });
            return 0;
        }

        /// <summary>
        /// 根据id取用户
        /// </summary>
        public EntityUserInfo GetByUserInfoID(int intUsrInfoID)
        {
            return m_DataMapper.QueryByPK<EntityUserInfo>(intUsrInfoID);
        }

        /// <summary>
        /// 修改用户：the row (password as typed), and its compounds and rights replaced by the lists.
        /// </summary>
        /// <returns>0 when saved; -1 when another user has the login name</returns>
        public int EditUser(EntityUserInfo objEditedUser, List<int> listApartmentInfoID, List<int> listAuthID)
        {
            if (IsLoginNameUsed(objEditedUser.strLoginName, objEditedUser.intUserInfoID))
            {
                return -1;
            }
            InTransaction(() =>
            {
                m_DataMapper.Update(objEditedUser);
                SetRights(objEditedUser.intUserInfoID, listApartmentInfoID, listAuthID);
            });
            return 0;
        }

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <returns>0 when changed; -1 when the old password is wrong</returns>
        public int ChangePassword(int intUserInfoID, string strOldPwd, string strNewPwd)
        {
            EntityUserInfo objUser = m_DataMapper.QueryByPK<EntityUserInfo>(intUserInfoID);
            if (objUser == null || (objUser.strPwd ?? "") != (strOldPwd ?? ""))
            {
                return -1;
            }
            m_DataMapper.ExeNoQuery("UPDATE TblUserInfo SET strPwd = @p0 WHERE intUserInfoID = @p1", strNewPwd, intUserInfoID);
            return 0;
        }

        /// <summary>
        /// 批量授权：every user's compounds and rights replaced by the lists.
        /// </summary>
        public void BatchEditUserAuth(List<int> listUserInfoID, List<int> listApartmentInfoID, List<int> listAuthID)
        {
            InTransaction(() =>
            {
                foreach (int intUserInfoID in listUserInfoID)
                {
                    SetRights(intUserInfoID, listApartmentInfoID, listAuthID);
                }
            });
        }

        /// <summary>
        /// 复制权限：each target user gets the source user's compounds and rights in place of its own.
        /// </summary>
        public void CopyRightsFromUser(int intSrcUserID, List<int> listDstUserInfoID)
        {
            InTransaction(() =>
            {
                List<int> listApartmentInfoID = m_DataMapper.QueryForIntList(
                    "SELECT intApartmentInfoID FROM TblUserApartment WHERE intUserInfoID = @p0", intSrcUserID);
                List<int> listAuthID = m_DataMapper.QueryForIntList(
                    "SELECT intAuthID FROM TblUserAuth WHERE intUserInfoID = @p0", intSrcUserID);
                foreach (int intUserInfoID in listDstUserInfoID)
                {
                    SetRights(intUserInfoID, listApartmentInfoID, listAuthID);
                }
            });
        }

        private bool IsLoginNameUsed(string strLoginName, int? intExcludeUserInfoID)
        {
            return m_DataMapper.QueryForIntList("SELECT intUserInfoID FROM TblUserInfo WHERE strLoginName = @p0", strLoginName)
                .Any(c => c != intExcludeUserInfoID);
        }

        /// <summary>
        /// Replaces the user's compound and right rows by the lists.
        /// </summary>
        private void SetRights(int intUserInfoID, List<int> listApartmentInfoID, List<int> listAuthID)
        {
            m_DataMapper.ExeNoQuery("DELETE FROM TblUserApartment WHERE intUserInfoID = @p0", intUserInfoID);
            m_DataMapper.ExeNoQuery("DELETE FROM TblUserAuth WHERE intUserInfoID = @p0", intUserInfoID);
            foreach (int intApartmentInfoID in listApartmentInfoID.Distinct())
            {
                m_DataMapper.Insert(new EntityUserApartment { intUserInfoID = intUserInfoID, intApartmentInfoID = intApartmentInfoID });
            }
            foreach (int intAuthID in listAuthID.Distinct())
            {
                m_DataMapper.Insert(new EntityUserAuth { intUserInfoID = intUserInfoID, intAuthID = intAuthID });
            }
        }
    }
}
