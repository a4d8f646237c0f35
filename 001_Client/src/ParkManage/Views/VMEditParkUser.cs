using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Model;

namespace Client.ParkManage.Views
{
    /// <summary>
    /// Edits one parking space and one of its users (the current one when the dialog opens). The
    /// space's users are listed; setting the current one and deleting one go to the server at once,
    /// the space and the shown user are saved on OK.
    /// </summary>
    public class VMEditParkUser : ViewModelBase
    {
        private EntityParkUser _EditedParkUser;
        private string _strHouseCode;

        public VMEditParkUser(int intParkInfoID)
        {
            EditedParkInfo = Gloabal.ApartmentServer.ParkInfo_GetByID(intParkInfoID);
            listParkStatus = Gloabal.ApartmentServer.TextValueConfig_GetByConfigType(EntityTextValueConfig.EnumConfigType.ParkInfoStatus, null);
            listParkUser = Gloabal.ApartmentServer.ParkUser_GetListByParkInfoID(intParkInfoID).ToObservableCollection();

            // A space without any user starts with a new one.
            EntityParkUser objCurrent = listParkUser.FirstOrDefault(c => c.blnIsCurrentUser);
            if (objCurrent != null)
            {
                SelectEditedUser(objCurrent.intParkUserID);
            }
            else
            {
                NewUser();
            }
        }

        /// <summary>
        /// 保存车位及当前显示的使用者
        /// </summary>
        /// <returns>"" or null when saved, otherwise the message shown</returns>
        public string Save()
        {
            return Gloabal.ApartmentServer.ParkUser_EditParkInfoAndUser(Gloabal.intApartmentInfoID, strHouseCode, EditedParkInfo, EditedParkUser);
        }

        /// <summary>
        /// 设为当前使用者
        /// </summary>
        public void SetCurrentLiving(int intParkUserID)
        {
            Gloabal.ApartmentServer.ParkUser_SetCurrentLiving(intParkUserID);
            // The listed users (the shown one among them) follow what the server now holds.
            foreach (EntityParkUser c in listParkUser)
            {
                c.blnIsCurrentUser = c.intParkUserID == intParkUserID;
            }
        }

        /// <summary>
        /// 删除使用者; when it is the one shown, the current user is shown instead
        /// </summary>
        public void DeleteUser(int intParkUserID)
        {
            Gloabal.ApartmentServer.ParkUser_DeleteByID(intParkUserID);
            listParkUser.Remove(listParkUser.Single(c => c.intParkUserID == intParkUserID));
            if (EditedParkUser.intParkUserID == intParkUserID)
            {
                SelectEditedUser(listParkUser.Single(c => c.blnIsCurrentUser).intParkUserID);
            }
        }

        /// <summary>
        /// 新使用者: shown for entry and added on OK, as the current user from now (as VMAddParkUser)
        /// </summary>
        public void NewUser()
        {
            EditedParkUser = new EntityParkUser() { intParkInfoID = EditedParkInfo.intParkInfoID, blnIsCurrentUser = true, dtmBeginDate = DateTime.Now };
            strHouseCode = null;
        }

        /// <summary>
        /// 显示一个使用者, with the house code of its client
        /// </summary>
        public void SelectEditedUser(int intParkUserID)
        {
            EditedParkUser = listParkUser.Single(c => c.intParkUserID == intParkUserID);
            string strCode = null;
            if (EditedParkUser.intClientID.HasValue)
            {
                ViewClient objClient = Gloabal.ApartmentServer.Client_GetViewList(Gloabal.intApartmentInfoID, null, null, null, null, null, null, null, null,
                    EditedParkUser.intClientID, null, null, null, null, null).FirstOrDefault();
                if (objClient != null)
                {
                    strCode = objClient.strHouseCode;
                }
            }
            strHouseCode = strCode;
        }

        public EntityParkInfo EditedParkInfo { get; set; }

        public EntityParkUser EditedParkUser
        {
            get { return _EditedParkUser; }
            set
            {
                _EditedParkUser = value;
                OnPropertyChanged("EditedParkUser");
                OnPropertyChanged("blnIsParkOwner");
                OnPropertyChanged("blnIsNotParkOwner");
            }
        }

        /// <summary>
        /// 是否车位业主 of the shown user, for the two radio buttons
        /// </summary>
        public bool blnIsParkOwner
        {
            get { return EditedParkUser.blnIsParkOwner; }
            set
            {
                if (value)
                {
                    EditedParkUser.blnIsParkOwner = true;
                    OnPropertyChanged("blnIsNotParkOwner");
                }
            }
        }

        public bool blnIsNotParkOwner
        {
            get { return !EditedParkUser.blnIsParkOwner; }
            set
            {
                if (value)
                {
                    EditedParkUser.blnIsParkOwner = false;
                    OnPropertyChanged("blnIsParkOwner");
                }
            }
        }

        /// <summary>
        /// 客户编号 linking the shown user to the house's living client (empty = none)
        /// </summary>
        public string strHouseCode
        {
            get { return _strHouseCode; }
            set
            {
                _strHouseCode = value;
                OnPropertyChanged("strHouseCode");
            }
        }

        public ObservableCollection<EntityParkUser> listParkUser { get; set; }

        public List<EntityTextValueConfig> listParkStatus { get; set; }
    }
}
