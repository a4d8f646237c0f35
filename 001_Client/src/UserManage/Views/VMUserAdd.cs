using Model;

namespace Client.UserManage.Views
{
    /// <summary>
    /// 添加用户：the new user, and the compounds and rights to give it; only those the logged-in user holds are
    /// offered, none ticked.
    /// </summary>
    public class VMUserAdd : VMUserAuthBase
    {
        public VMUserAdd()
        {
            AddUserInfo = new EntityUserInfo();
        }

        /// <summary>
        /// 新用户
        /// </summary>
        public EntityUserInfo AddUserInfo { get; set; }

        /// <summary>
        /// 保存
        /// </summary>
        /// <returns>0 when added; otherwise the login name exists</returns>
        public int Save()
        {
            return Gloabal.ApartmentServer.UserInfo_AddUser(AddUserInfo, GetSelectedListApartmentInfoID(), GetSelectedListAuthID());
        }
    }
}
