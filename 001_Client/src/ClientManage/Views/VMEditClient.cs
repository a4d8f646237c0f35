/*
 * Edits one house and one of its clients. The constructor loads the house, the lookup lists and
 * every client the house has had, then opens the living client, or the first client, or a new one.
 * Picking, adding or deleting a client reloads that client's family members, charge relations and
 * related clients through LoadClientData. Save sends the house, the client and both lists in one
 * server call. New charge relations get negative IDs so that rows can be told apart before they
 * are stored.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Model;

namespace Client.ClientManage.Views
{
    /// <summary>
    /// Edits a house and one of its clients (the living one at first): the client's family members, charge
    /// relations and related clients; lists every client the house has had.
    /// </summary>
    public class VMEditClient : ViewModelBase
    {
        public VMEditClient(int intHouseID)
        {
            // The house is loaded first, because RefreshClientList and NewClient both read its
            // intHouseID.
            EditedHouse = Gloabal.ApartmentServer.House_GetByID(intHouseID);

            listBuilding = Gloabal.ListBuilding;
            listCompany = Gloabal.listCompany;
            listBuildingStatus = Gloabal.listBuildingStatus;
            listFamilyRelation = Gloabal.ApartmentServer.TextValueConfig_GetByConfigType(EntityTextValueConfig.EnumConfigType.家庭关系, null);

            // The client list must be loaded before a client is chosen. The order of choice is the
            // living client, then any client, then a new client for an empty house.
            RefreshClientList();
            EntityClient objClient = listClient.FirstOrDefault(c => c.blnIsLiving) ?? listClient.FirstOrDefault();
            if (objClient == null)
            {
                NewClient();
            }
            else
            {
                SelectEditedClient(objClient.intClientID);
            }
        }

        #region 属性

        public EntityHouse EditedHouse { get; set; }

        private EntityClient _EditedClient;
        public EntityClient EditedClient
        {
            get { return _EditedClient; }
            set { _EditedClient = value; OnPropertyChanged("EditedClient"); }
        }

        /// <summary>
        /// 房屋的全部客户（在住及以往）
        /// </summary>
        public ObservableCollection<EntityClient> listClient { get; set; }

        public List<EntityBuilding> listBuilding { get; set; }
        public List<EntityTextValueConfig> listCompany { get; set; }
        public List<EntityTextValueConfig> listBuildingStatus { get; set; }
        public List<EntityTextValueConfig> listFamilyRelation { get; set; }

        public ObservableCollection<EntityFamilyMember> listFamilyMember { get; set; }

        /// <summary>
        /// The client's charge relations. A relation added here has no stored ID yet; it gets a negative one so
        /// that the row's edit and delete buttons can find it, and the server inserts it.
        /// </summary>
        public ObservableCollection<EntityClientChargeSettingRelationExt> listClientChargeSettingRelation { get; set; }

        /// <summary>
        /// 相关客户 (without the client itself)
        /// </summary>
        public List<ViewClientRelated> listClientRelated { get; set; }

        #endregion

        #region 方法

        private void RefreshClientList()
        {
            // The whole collection is replaced rather than refilled, so bindings follow it only
            // through the OnPropertyChanged call below.
            listClient = Gloabal.ApartmentServer.Client_GetListByHouseID(EditedHouse.intHouseID).ToObservableCollection();
            OnPropertyChanged("listClient");
        }

        /// <summary>
        /// Loads the client's family members, charge relations and related clients.
        /// </summary>
        private void LoadClientData()
        {
            int intClientID = EditedClient.intClientID;
            // ID 0 marks a client that has not been saved yet. It has nothing stored on the
            // server, so it starts with empty lists.
            if (intClientID == 0)
            {
                listFamilyMember = new ObservableCollection<EntityFamilyMember>();
                listClientChargeSettingRelation = new ObservableCollection<EntityClientChargeSettingRelationExt>();
                listClientRelated = new List<ViewClientRelated>();
            }
            else
            {
                listFamilyMember = Gloabal.ApartmentServer.FamilyMember_GetByClientID(intClientID).ToObservableCollection();
                listClientChargeSettingRelation = Gloabal.ApartmentServer.ClientChargeSettingRelation_GetByClientID(intClientID).ToObservableCollection();
                listClientRelated = Gloabal.ApartmentServer.ClientRelated_GetByClientID(intClientID, Gloabal.intApartmentInfoID, false);
            }
            // The handler is attached to the collection that was just created. The collection from
            // an earlier load is dropped along with its handler.
            listClientChargeSettingRelation.CollectionChanged += listClientChargeSettingRelation_CollectionChanged;
            OnPropertyChanged("listFamilyMember");
            OnPropertyChanged("listClientChargeSettingRelation");
            OnPropertyChanged("listClientRelated");
        }

        void listClientChargeSettingRelation_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // NewItems is null for removals and resets, so only additions are handled here.
            if (e.NewItems == null) return;
            foreach (EntityClientChargeSettingRelationExt objNew in e.NewItems)
            {
                // Only a new relation (ID 0) is numbered. A relation with a stored ID keeps it.
                if (objNew.EntityClientChargeSettingRelation.intClientChargeSettingRelationID == 0)
                {
                    // The new item is already in the collection when this runs, so the minimum
                    // includes its own 0. For example, IDs {5, 8, -1, 0} give min(0, -1) - 1 = -2,
                    // and a further addition gives -3. Math.Min keeps the result negative even
                    // when every stored ID is positive.
                    objNew.EntityClientChargeSettingRelation.intClientChargeSettingRelationID =
                        Math.Min(0, listClientChargeSettingRelation.Min(c => c.EntityClientChargeSettingRelation.intClientChargeSettingRelationID)) - 1;
                }
            }
        }

        /// <summary>
        /// 查看（编辑）房屋的某个客户
        /// </summary>
        public void SelectEditedClient(int intClientID)
        {
            // Single requires intClientID to be in listClient exactly once. The clone keeps edits
            // off the listed client until Save.
            EditedClient = listClient.Single(c => c.intClientID == intClientID).Clone();
            LoadClientData();
        }

        /// <summary>
        /// 新客户入住: a new client of the house, living once saved
        /// </summary>
        public void NewClient()
        {
            EditedClient = new EntityClient() { intHouseID = EditedHouse.intHouseID, blnIsLiving = true };
            LoadClientData();
        }

        /// <summary>
        /// 设为在住客户
        /// </summary>
        public void SetCurrentLiving(int intClientID)
        {
            Gloabal.ApartmentServer.Client_SetCurrentLiving(intClientID);
            RefreshClientList();
            // An unsaved new client keeps blnIsLiving true. A saved client's flag is set to match
            // the server change, so a later Save does not undo it.
            if (EditedClient.intClientID != 0)
            {
                EditedClient.blnIsLiving = EditedClient.intClientID == intClientID;
            }
        }

        /// <summary>
        /// 删除客户 (not the living one; the window checks that)
        /// </summary>
        public void DeleteClient(int intClientID)
        {
            Gloabal.ApartmentServer.Client_DeleteByID(Gloabal.LoginUser.strRealName, intClientID);
            RefreshClientList();
            // Only when the deleted client was the one being edited is a client chosen again, by
            // the constructor's rule.
            if (EditedClient.intClientID == intClientID)
            {
                EntityClient objClient = listClient.FirstOrDefault(c => c.blnIsLiving) ?? listClient.FirstOrDefault();
                if (objClient == null)
                {
                    NewClient();
                }
                else
                {
                    SelectEditedClient(objClient.intClientID);
                }
            }
        }

        /// <summary>
        /// 设置相关客户: strClientIDs is "@id@@id@…" (with the client itself), as VSelectRelatedClient returns it.
        /// </summary>
        public void SetRelatedClient(string strClientIDs)
        {
            // Relations are stored by client ID, so a client with ID 0 has nothing to relate yet.
            if (EditedClient.intClientID == 0)
            {
                MessageBox.Show("请先保存此客户，再设定相关客户", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            Gloabal.ApartmentServer.ClientRelated_UpdateClientRelated(strClientIDs, Gloabal.intApartmentInfoID);
            // The list is reloaded from the server, not built from strClientIDs, so it reflects
            // what was stored.
            listClientRelated = Gloabal.ApartmentServer.ClientRelated_GetByClientID(EditedClient.intClientID, Gloabal.intApartmentInfoID, false);
            OnPropertyChanged("listClientRelated");
        }

        /// <summary>
        /// 保存房屋、客户、家庭成员及收费设置
        /// </summary>
        public void Save()
        {
            // Relations with negative IDs are sent along with the stored ones. A new client still
            // has ID 0, so the server sees it as an insert.
            Gloabal.ApartmentServer.Client_EditHouseAndClient(Gloabal.LoginUser.strRealName, EditedHouse, EditedClient,
                listFamilyMember.ToList(), listClientChargeSettingRelation.Select(c => c.EntityClientChargeSettingRelation).ToList());
            // Gloabal's house-code data is refreshed after the save, as the delete methods of
            // VMClientManageMain also do.
            Gloabal.RefreshHousecode();
        }

        #endregion
    }
}
