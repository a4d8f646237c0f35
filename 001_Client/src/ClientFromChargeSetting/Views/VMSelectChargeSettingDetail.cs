/*
 * View model for picking a periodic charge setting and then one of its details. Setting
 * SelectedChargeSetting fetches that setting's details from the server into listSettingDetail and
 * raises the list's change notice. SelectedChargeSettingDetail only stores the chosen detail and
 * raises no notice.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Model;

namespace Client.ClientFromChargeSetting.Views
{
    public class VMSelectChargeSettingDetail : ViewModelBase
    {
        public VMSelectChargeSettingDetail()
        {
            // Loads only periodic (周期性费用) charge items for the current estate, once at construction; the
            // list is never reloaded afterwards.
            listChargeSetting = Gloabal.ApartmentServer.ChargeSetting_GetByChargeType(EntityChargeSetting.EnumChargetype.周期性费用, Gloabal.intApartmentInfoID);
        }

        private EntityChargeSetting _SelectedChargeSetting;
        private EntityChargeSettingDetail _SelectedChargeSettingDetail;
        private List<EntityChargeSetting> _listChargeSetting;

        public List<EntityChargeSetting> listChargeSetting
        {
            get { return _listChargeSetting; }
            set { _listChargeSetting = value; }
        }

        public EntityChargeSetting SelectedChargeSetting
        {
            get { return _SelectedChargeSetting; }
            set
            {
                _SelectedChargeSetting = value;
                // When the value is null the old detail list is kept, but the notice is still
                // raised, so the bound list goes on showing the previous setting's details.
                if (value != null)
                {
                    listSettingDetail = Gloabal.ApartmentServer.ChargeSettingDetail_GetByChargeSettingID(value.intChargeSettingID).ToObservableCollection();
                }
                OnPropertyChanged("listSettingDetail");

            }
        }
        public EntityChargeSettingDetail SelectedChargeSettingDetail
        {
            get { return _SelectedChargeSettingDetail; }
            set { _SelectedChargeSettingDetail = value; }
        }
        private ObservableCollection<EntityChargeSettingDetail> _listSettingDetail;
        /// <summary>
        /// The setter raises no notice, so an assignment from outside does not update bindings;
        /// only the SelectedChargeSetting setter announces a new list.
        /// </summary>
        public ObservableCollection<EntityChargeSettingDetail> listSettingDetail
        {
            get { return _listSettingDetail; }
            set { _listSettingDetail = value; }
        }
    }
}
