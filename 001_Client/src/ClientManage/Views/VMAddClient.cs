/*
 * View model for entering a new house with its client, family members and charge-setting
 * relations, then saving them all in one server call. The constructor seeds the house with the
 * given building and marks the client as living. It loads lookup lists from Gloabal and hooks the
 * relation collection so each item's relation ID always equals its index. Save sends everything
 * and refreshes the house codes, and Reset starts a fresh entry in the same building.
 */
using Model;
using Service;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Client.ClientManage.Views
{
    public class VMAddClient : ViewModelBase
    {
        public VMAddClient(int intBuildingID)
        {
            AddedHouse = new EntityHouse()
            {
                 intBuildingID = intBuildingID
            };
            Addedclient = new EntityClient()
            {
                blnIsLiving = true
            };

            listBuilding = Gloabal.ListBuilding;
            listCompany = Gloabal.listCompany;
            listBuildingStatus = Gloabal.listBuildingStatus;
            // Family relation options come from the server's text-value config for that type, not
            // from a cached Gloabal list.
            listFamilyRelation = Gloabal.ApartmentServer.TextValueConfig_GetByConfigType(EntityTextValueConfig.EnumConfigType.家庭关系, null); ;
            listFamilyMember = new ObservableCollection<EntityFamilyMember>();
            listClientChargeSettingRelation = new ObservableCollection<EntityClientChargeSettingRelationExt>();
            // Subscribed after the collection is created, so every later add or remove renumbers
            // the IDs that RemoveRelation looks up.
            listClientChargeSettingRelation.CollectionChanged += listClientChargeSettingRelation_CollectionChanged;
        }

        /// <summary>
        /// Renumbers on any change, so the IDs are list positions, not database keys: with items 0,
        /// 1 and 2, removing 1 leaves the former 2 as 1.
        /// </summary>
        void listClientChargeSettingRelation_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            for (int i = 0; i < listClientChargeSettingRelation.Count; i++)
            {
                listClientChargeSettingRelation[i].EntityClientChargeSettingRelation.intClientChargeSettingRelationID = i;
            }
        }
        EntityHouse _AddedHouse;
        public EntityHouse AddedHouse
        {
            get { return _AddedHouse; }
            set { _AddedHouse = value; }
        }
        EntityClient _Addedclient;
        public EntityClient Addedclient
        {
            get { return _Addedclient; }
            set { _Addedclient = value; }
        }
        List<EntityBuilding> listdong;
        public List<EntityBuilding> listBuilding
        {
            get { return listdong; }
            set { listdong = value; }
        }
        List<EntityTextValueConfig> listdanwei;
        public List<EntityTextValueConfig> listCompany
        {
            get { return listdanwei; }
            set { listdanwei = value; }
        }
        List<EntityTextValueConfig> listzhuangtai;
        public List<EntityTextValueConfig> listBuildingStatus
        {
            get { return listzhuangtai; }
            set { listzhuangtai = value; }
        }
        ObservableCollection<EntityFamilyMember> listjiashireyuan;
        public ObservableCollection<EntityFamilyMember> listFamilyMember
        {
            get { return listjiashireyuan; }
            set { listjiashireyuan = value; }
        }
        List<EntityTextValueConfig> listGuanxi;
        public List<EntityTextValueConfig> listFamilyRelation
        {
            get { return listGuanxi; }
            set { listGuanxi = value; }
        }
        ObservableCollection<EntityClientChargeSettingRelationExt> listChargeSetting;
        public ObservableCollection<EntityClientChargeSettingRelationExt> listClientChargeSettingRelation
        {
            get { return listChargeSetting; }
            set { listChargeSetting = value; }
        }
        public void Save()
        {
            // Only the inner relation entities are sent, still carrying their position-based IDs;
            // the login user's real name goes first.
            Gloabal.ApartmentServer.Client_AddHouseAndClient(Gloabal.LoginUser.strRealName,
                     AddedHouse,
                     Addedclient, listFamilyMember.ToList(), listClientChargeSettingRelation.Select(c => c.EntityClientChargeSettingRelation).ToList());
            Gloabal.RefreshHousecode();
        }
        /// <summary>
        /// Single throws if no relation, or more than one, has this ID; the removal then triggers
        /// renumbering.
        /// </summary>
        public void RemoveRelation(int intRelationID)
        {
            listClientChargeSettingRelation.Remove(listClientChargeSettingRelation.Single(c => c.EntityClientChargeSettingRelation.intClientChargeSettingRelationID == intRelationID));
        }
        public void Reset()
        {
            // The building ID is read from the old house before it is replaced, keeping the entry
            // in the same building.
            AddedHouse = new EntityHouse()
            {
                intBuildingID = AddedHouse.intBuildingID
            };
            Addedclient = new EntityClient()
            {
                blnIsLiving = true
            };
            listFamilyMember.Clear();
            // Raised by hand because the property setters do not notify bindings.
            OnPropertyChanged("AddedHouse");
            OnPropertyChanged("Addedclient");
        }
    }
}
