/*
 * Declares the WCF contract for user accounts: login validation by name and password, login-name
 * existence checks, listing, inserting and deleting users, adding and editing a user together with
 * lists of apartment and authorization IDs, password changes, batch authorization and copying
 * rights from one user to others.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Entity = Model;
namespace Service
{
    [ServiceContract]
    public interface IUserInfo
    {
        [OperationContract]
        Entity.EntityUserInfo UserInfo_Validate(string strLoginName, string strPwd);

        [OperationContract]
        bool UserInfo_IsLoginNameExist(string strLoginName);

        /// <summary>
        /// intApartmentInfo is nullable, so a call may pass no apartment.
        /// </summary>
        [OperationContract]
        List<Entity.ViewUserInfo> UserInfo_GetViewUserInfo(int? intApartmentInfo);

        [OperationContract]
        void UserInfo_InsertUserInfo(Entity.EntityUserInfo objEntityUserInfo);

        [OperationContract]
        void UserInfo_DeleteByUserInfoId(int intUserInfoID);

        /// <summary>
        /// Add and edit both return an int and take the user entity together with the apartment and
        /// auth ID lists in one call.
        /// </summary>
        [OperationContract]
        int UserInfo_AddUser(Entity.EntityUserInfo objAddedUser, List<int> listApartmentInfoID, List<int> listAuthID);

        [OperationContract]
        Entity.EntityUserInfo UserInfo_GetByUserInfoID(int intUsrInfoID);

        [OperationContract]
        int UserInfo_EditUser(Entity.EntityUserInfo objEditedUser, List<int> listApartmentInfoID, List<int> listAuthID);

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="intUserInfoID">用户账号编号</param>
        /// <param name="strOldPwd">原密码</param>
        /// <param name="strNewPwd">新密码</param>
        [OperationContract]
        int UserInfo_ChangePassword(int intUserInfoID, string strOldPwd, string strNewPwd);

        /// <summary>
        /// 批量授权用户
        /// </summary>
        [OperationContract]
        void UserInfo_BatchEditUserAuth(List<int> listUserInfoID, List<int> listApartmentInfoID, List<int> listAuthID);

        /// <summary>
        /// 复制权限到其它用户
        /// </summary>
        [OperationContract]
        void UserInfo_CopyRightsFromUser(int intSrcUserID, List<int> listDstUserInfoID);

    }
}
