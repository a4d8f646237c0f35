using Model;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace Client.ClientManage.Views
{
    /// <summary>
    /// Edits one charge relation of a client: the plan and detail it points at, the per-client period and
    /// amount, and the start and end dates. Works on a copy, so a cancelled edit leaves the listed row as it was.
    /// </summary>
    public class VMEditSettingForClient : ViewModelBase
    {
        public VMEditSettingForClient(EntityClientChargeSettingRelationExt objRelation)
        {
            // The caller passes a shallow clone; the relation inside is cloned too, so the dialog never writes
            // into the row shown in the caller's list.
            EditedClientChargeSettingRelation = objRelation;
            EditedClientChargeSettingRelation.EntityClientChargeSettingRelation = objRelation.EntityClientChargeSettingRelation.Clone();

            listChargeSetting = Gloabal.ApartmentServer.ChargeSetting_GetByChargeType(EntityChargeSetting.EnumChargetype.周期性费用, Gloabal.intApartmentInfoID);
            EntityChargeSettingDetail objDetail = Gloabal.ApartmentServer.ChargeSettingDetail_GetByID(EditedClientChargeSettingRelation.EntityClientChargeSettingRelation.intChargeSettingDetailID);
            if (objDetail != null)
            {
                _SelectedChargeSetting = listChargeSetting.FirstOrDefault(c => c.intChargeSettingID == objDetail.intChargeSettingID);
                if (_SelectedChargeSetting != null)
                {
                    listSettingDetail = Gloabal.ApartmentServer.ChargeSettingDetail_GetByChargeSettingID(_SelectedChargeSetting.intChargeSettingID).ToObservableCollection();
                    _SelectedChargeSettingDetail = listSettingDetail.FirstOrDefault(c => c.intChargeSettingDetailID == objDetail.intChargeSettingDetailID);
                }
            }
        }

        public List<EntityChargeSetting> listChargeSetting { get; set; }

        EntityChargeSetting _SelectedChargeSetting;
        public EntityChargeSetting SelectedChargeSetting
        {
            get { return _SelectedChargeSetting; }
            set
            {
                _SelectedChargeSetting = value;
                if (value != null)
                {
                    EditedClientChargeSettingRelation.strChargeName = value.strChargeName;
                    listSettingDetail = Gloabal.ApartmentServer.ChargeSettingDetail_GetByChargeSettingID(value.intChargeSettingID).ToObservableCollection();
                }
                OnPropertyChanged("listSettingDetail");
            }
        }

        EntityChargeSettingDetail _SelectedChargeSettingDetail;
        public EntityChargeSettingDetail SelectedChargeSettingDetail
        {
            get { return _SelectedChargeSettingDetail; }
            set
            {
                _SelectedChargeSettingDetail = value;
                if (value != null)
                {
                    EditedClientChargeSettingRelation.EntityClientChargeSettingRelation.intChargeSettingDetailID = value.intChargeSettingDetailID;
                    EditedClientChargeSettingRelation.decUnitPrice = value.decUnitPrice;
                    EditedClientChargeSettingRelation.intCountType = value.intCountType;
                    EditedClientChargeSettingRelation.decMoney = value.decMoney;
                }
                OnPropertyChanged("InputMoneyVisible");
            }
        }

        /// <summary>
        /// The period and amount boxes are shown only for a detail whose amount is entered per client (-3).
        /// </summary>
        public Visibility InputMoneyVisible
        {
            get
            {
                if (SelectedChargeSettingDetail != null && SelectedChargeSettingDetail.decMoney == -3)
                    return Visibility.Visible;
                return Visibility.Collapsed;
            }
        }

        public EntityClientChargeSettingRelationExt EditedClientChargeSettingRelation { get; set; }

        public ObservableCollection<EntityChargeSettingDetail> listSettingDetail { get; set; }
    }
}
