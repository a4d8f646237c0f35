using System.Collections.Generic;

namespace Client.UserManage.Views
{
    /// <summary>
    /// 批量修改：gives the ticked users the same compounds and rights (in place of their own); only those the
    /// logged-in user holds are offered, none ticked.
    /// </summary>
    public class VMUserBatchEdit : VMUserAuthBase
    {
        private List<int> _listUserInfoID;

        public VMUserBatchEdit(List<int> listUserInfoID)
        {
            _listUserInfoID = listUserInfoID;
        }

        /// <summary>
        /// 保存
        /// </summary>
        public void Save()
        {
            Gloabal.ApartmentServer.UserInfo_BatchEditUserAuth(_listUserInfoID, GetSelectedListApartmentInfoID(), GetSelectedListAuthID());
        }
    }
}
