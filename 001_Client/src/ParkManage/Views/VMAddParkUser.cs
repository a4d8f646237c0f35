/*
 * Holds a new park and its first user for one park area so that a form can edit them, then sends
 * both to the server in one call along with the related house code. The constructor and Reset
 * build the same starting state: a park tied to the area's ID, and a user marked current whose
 * begin date is the moment of creation.
 */
using System;
using System.Collections.Generic;
using Model;
using Client.Utility;

namespace Client.ParkManage.Views
{
    public class VMAddParkUser : ViewModelBase
    {

        private List<EntityTextValueConfig> _listParkStatus;
        private EntityParkArea _AddedParkArea;
        private EntityParkInfo _AddedParkInfo;
        private EntityParkUser _AddedParkUser;
        private string _strHouseCode;

        public VMAddParkUser(EntityParkArea objEntityParkArea)
        {
            this.AddedParkArea = objEntityParkArea;
            this.AddedParkInfo = new EntityParkInfo() { intParkAreaID = objEntityParkArea.intParkAreaID };
            this.AddedParkUser = new EntityParkUser() { blnIsCurrentUser = true, dtmBeginDate = DateTime.Now };
            // Status options are loaded once here, and Reset does not reload them.
            listParkStatus = Gloabal.ApartmentServer.TextValueConfig_GetByConfigType(EntityTextValueConfig.EnumConfigType.ParkInfoStatus, null);
            
        }
        //保存
        public string Save(bool blnIsParkOwner)
        {
            // The owner flag is passed in rather than bound, and is set just before sending. The
            // server's string is returned to the caller as is.
            this.AddedParkUser.blnIsParkOwner = blnIsParkOwner;
            return Gloabal.ApartmentServer.ParkUser_AddParkInfoAndUser(Gloabal.intApartmentInfoID, strHouseCode, AddedParkInfo, AddedParkUser);
        }
        //还原
        public void Reset()
        {
            this.AddedParkInfo = new EntityParkInfo() { intParkAreaID = AddedParkArea.intParkAreaID};
            this.AddedParkUser = new EntityParkUser() { blnIsCurrentUser=true, dtmBeginDate = DateTime.Now};
            // The property setters raise no change notice, so these calls are what make bound
            // controls show the new objects. strHouseCode is not cleared.
            OnPropertyChanged("AddedParkInfo");
            OnPropertyChanged("AddedParkUser");
        }
        public List<EntityTextValueConfig> listParkStatus { get => _listParkStatus; set => _listParkStatus = value; }
        public EntityParkArea AddedParkArea { get => _AddedParkArea; set => _AddedParkArea = value; }
        public EntityParkInfo AddedParkInfo { get => _AddedParkInfo; set => _AddedParkInfo = value; }
        public EntityParkUser AddedParkUser { get => _AddedParkUser; set => _AddedParkUser = value; }
        public string strHouseCode { get => _strHouseCode; set => _strHouseCode = value; }
    }
}
