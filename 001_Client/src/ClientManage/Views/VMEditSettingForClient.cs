using Model;
using System.Linq;

namespace Client.ClientManage.Views
{
    /// <summary>
    /// Edits one charge relation of a client: the plan and detail it points at, the per-client period and
    /// amount, and the start and end dates. Works on a copy, so a cancelled edit leaves the listed row as it was.
    /// The members are those of VMAddSettingForClient.
    /// </summary>
    public class VMEditSettingForClient : VMAddSettingForClient
    {
        public VMEditSettingForClient(EntityClientChargeSettingRelationExt objRelation)
            : base(objRelation)
        {
            // The caller passes a shallow clone; the relation inside is cloned too, so the dialog never writes
            // into the row shown in the caller's list.
            EditedClientChargeSettingRelation.EntityClientChargeSettingRelation = objRelation.EntityClientChargeSettingRelation.Clone();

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

        /// <summary>
        /// The relation being edited (the one VMAddSettingForClient's members work on).
        /// </summary>
        public EntityClientChargeSettingRelationExt EditedClientChargeSettingRelation
        {
            get { return AddedClientChargeSettingRelation; }
            set { AddedClientChargeSettingRelation = value; }
        }
    }
}
