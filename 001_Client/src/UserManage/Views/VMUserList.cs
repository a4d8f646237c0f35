using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Model;

namespace Client.UserManage.Views
{
    /// <summary>
    /// 用户列表：the login users of one compound (null: of all compounds), each with a tick for the batch jobs.
    /// </summary>
    public class VMUserList : ViewModelBase
    {
        private int? _intApartmentInfoID;
        private ObservableCollection<ViewUserInfo> _listUserInfo;

        public VMUserList(int? intApartmentInfoID)
        {
            _intApartmentInfoID = intApartmentInfoID;
            Refresh();
        }

        /// <summary>
        /// 用户列表
        /// </summary>
        public ObservableCollection<ViewUserInfo> listUserInfo
        {
            get { return _listUserInfo; }
            set
            {
                _listUserInfo = value;
                OnPropertyChanged("listUserInfo");
            }
        }

        /// <summary>
        /// 刷新
        /// </summary>
        public void Refresh()
        {
            listUserInfo = Gloabal.ApartmentServer.UserInfo_GetViewUserInfo(_intApartmentInfoID).ToObservableCollection();
        }

        /// <summary>
        /// 删除用户
        /// </summary>
        public void DeleteUserInfo(int intUserInfoID)
        {
            Gloabal.ApartmentServer.UserInfo_DeleteByUserInfoId(intUserInfoID);
            Refresh();
        }

        /// <summary>
        /// 勾选的用户
        /// </summary>
        public List<int> GetSelectedUserID()
        {
            return listUserInfo.Where(c => c.blnChecked).Select(c => c.intUserInfoID).ToList();
        }

        /// <summary>
        /// 全选/全不选
        /// </summary>
        public void CheckAll(bool blnChecked)
        {
            foreach (ViewUserInfo objViewUserInfo in listUserInfo)
            {
                objViewUserInfo.blnChecked = blnChecked;
            }
        }
    }
}
