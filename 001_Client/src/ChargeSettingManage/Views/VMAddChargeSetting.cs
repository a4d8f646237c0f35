/*
 * View model for adding a charge setting: it starts from an entity with fixed defaults for the
 * current apartment, checks name clashes and inserts through Gloabal.ApartmentServer, and Reset
 * swaps in a fresh entity.
 */
using Model;
using DAL;

namespace Client.ChargeSettingManage.Views
{
    public class VMAddChargeSetting : ViewModelBase
    {
        private EntityChargeSetting _EntityChargeSetting;
        public VMAddChargeSetting()
        {
            EntityChargeSetting = new EntityChargeSetting() 
            {
                blnEnableLateFee = false,
                intApartmentInfoID = Gloabal.intApartmentInfoID,
                intChargeType = 1,
                blnChargeFromEndDate = true,
                blnAlwaysOnePeriod = true
            };
        }

        public EntityChargeSetting EntityChargeSetting
        {
            get { return _EntityChargeSetting; }
            set { _EntityChargeSetting = value; }
        }


        public bool IsChargeSettingNameExist(string strChargeSettingName)
        {
            return Gloabal.ApartmentServer.ChargeSetting_IsNameExist(Gloabal.intApartmentInfoID, strChargeSettingName, default(int?));
        }

        internal int Insert()
        {
           // The logged-in user's real name is sent together with the entity, and the server's int
           // result is returned unchanged.
           return Gloabal.ApartmentServer.ChargeSetting_Insert(Gloabal.LoginUser.strRealName, EntityChargeSetting);
        }

        internal void Reset()
        {
            EntityChargeSetting = new EntityChargeSetting() 
            {
                blnEnableLateFee = false,
                intApartmentInfoID = Gloabal.intApartmentInfoID,
                intChargeType = EntityChargeSetting.intChargeType,
                blnChargeFromEndDate = true,
                blnAlwaysOnePeriod = true
            };
            // The property setter raises no notification, so without this call bindings would keep
            // showing the old entity.
            OnPropertyChanged("EntityChargeSetting");
        }
    }
}
