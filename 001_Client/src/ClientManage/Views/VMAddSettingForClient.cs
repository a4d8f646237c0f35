/*
 * View model for picking a periodic charge plan and one of its details for a client, filling an
 * EntityClientChargeSettingRelationExt as the choices are made. Choosing a plan copies its name
 * into the relation and loads that plan's details from the server. Choosing a detail copies its
 * ID, unit price, count type and money into the relation and updates whether the money input is
 * shown. A plan must be chosen before a detail, because the details come from the chosen plan.
 */
using Model;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace Client.ClientManage.Views
{
    public class VMAddSettingForClient : ViewModelBase
    {
        /// <summary>
        /// Starts with an empty relation for a new assignment.
        /// </summary>
        public VMAddSettingForClient()
            : this(new EntityClientChargeSettingRelationExt())
        {
        }

        /// <summary>
        /// Offers the plans for the given relation: a new one, or the copy VMEditSettingForClient edits.
        /// </summary>
        protected VMAddSettingForClient(EntityClientChargeSettingRelationExt objRelation)
        {
            // Only periodic plans (EnumChargetype.周期性费用) of the current apartment are offered.
            listChargeSetting = Gloabal.ApartmentServer.ChargeSetting_GetByChargeType(EntityChargeSetting.EnumChargetype.周期性费用, Gloabal.intApartmentInfoID);
            AddedClientChargeSettingRelation = objRelation;
        }
        List<EntityChargeSetting> _listChargeSetting;
        public List<EntityChargeSetting> listChargeSetting
        {
            get { return _listChargeSetting; }
            set { _listChargeSetting = value; }
        }
        /// <summary>
        /// Protected, so a derived class can set the backing field directly, which bypasses the
        /// setter's copying and reloading.
        /// </summary>
        protected EntityChargeSetting _SelectedChargeSetting;
         public EntityChargeSetting SelectedChargeSetting
        {
            get { return _SelectedChargeSetting; }
            set
            {
                _SelectedChargeSetting = value;
                if (value != null)
                {
                    AddedClientChargeSettingRelation.strChargeName = _SelectedChargeSetting.strChargeName;
                    listSettingDetail = Gloabal.ApartmentServer.ChargeSettingDetail_GetByChargeSettingID(value.intChargeSettingID).ToObservableCollection();
                }
                // Raised even when value is null, in which case the previous detail list stays in
                // place.
                OnPropertyChanged("listSettingDetail");
            }
        }
         /// <summary>
         /// Visible only while a detail is selected and its decMoney equals -3; collapsed when
         /// nothing is selected or for any other value.
         /// </summary>
         public Visibility InputMoneyVisible
         {
             get
             {
                 if (SelectedChargeSettingDetail == null)
                     return Visibility.Collapsed;
                 if ( SelectedChargeSettingDetail.decMoney == -3)
                     return Visibility.Visible;
                 else return Visibility.Collapsed;
             }
         }
        protected EntityChargeSettingDetail _SelectedChargeSettingDetail;
         public EntityChargeSettingDetail SelectedChargeSettingDetail
         {
             get { return _SelectedChargeSettingDetail; }
             set { 
                 // The combo box sets null when the detail list is replaced; only a chosen detail is
                 // copied into the relation.
                 _SelectedChargeSettingDetail = value;
                 if (value != null)
                 {
                     // The detail ID goes into the inner relation entity, while the price fields
                     // go onto the wrapper.
                     AddedClientChargeSettingRelation.EntityClientChargeSettingRelation.intChargeSettingDetailID = value.intChargeSettingDetailID;
                     AddedClientChargeSettingRelation.decUnitPrice = _SelectedChargeSettingDetail.decUnitPrice;
                     AddedClientChargeSettingRelation.intCountType = _SelectedChargeSettingDetail.intCountType;
                     AddedClientChargeSettingRelation.decMoney = _SelectedChargeSettingDetail.decMoney;
                 }
                 // Raised on every set, including null, so the money input collapses when the
                 // selection is cleared.
                 OnPropertyChanged("InputMoneyVisible");
             }
         }
         
         EntityClientChargeSettingRelationExt _AddedClientChargeSettingRelation;
         public EntityClientChargeSettingRelationExt AddedClientChargeSettingRelation
         {
             get { return _AddedClientChargeSettingRelation; }
             set { _AddedClientChargeSettingRelation = value; }
         }
         ObservableCollection<EntityChargeSettingDetail> _listSettingDetail;
         public ObservableCollection<EntityChargeSettingDetail> listSettingDetail
         {
             get { return _listSettingDetail; }
             set { _listSettingDetail = value; }
         }
    }
}
