using Model;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Client.ClientManage.Views
{
    /// <summary>
    /// Adds the same charge relations to several clients in one server call (by client ID).
    /// </summary>
    public class VMAddSettingForManyClient : ViewModelBase
    {
        private List<int> m_listClientID;

        public VMAddSettingForManyClient(string strTips, List<int> listClientID)
        {
            this.strTips = strTips;
            m_listClientID = listClientID;
            listClientChargeSettingRelation = new ObservableCollection<EntityClientChargeSettingRelationExt>();
            blnLeaveOldSetting = true;
        }

        /// <summary>
        /// The clients concerned, as the caller words them (at most ten names and the count)
        /// </summary>
        public string strTips { get; set; }

        public ObservableCollection<EntityClientChargeSettingRelationExt> listClientChargeSettingRelation { get; set; }

        /// <summary>
        /// true: the clients keep their relations to the same charge settings; false: those are replaced.
        /// </summary>
        public bool blnLeaveOldSetting { get; set; }

        public void Save()
        {
            Gloabal.ApartmentServer.Client_AddSettingDetail(Gloabal.LoginUser.strRealName, m_listClientID,
                listClientChargeSettingRelation.Select(c => c.EntityClientChargeSettingRelation).ToList(), blnLeaveOldSetting);
        }
    }
}
