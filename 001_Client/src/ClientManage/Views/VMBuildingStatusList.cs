using System;
using System.Collections.Generic;
using System.Linq;
using Model;
using System.Collections.ObjectModel;

namespace Client.ClientManage.Views
{
    public class VMBuildingStatusList : ViewModelBase 
    {
        public VMBuildingStatusList()
        {
            // Starts from the cached global list, so opening the dialog makes no server call.
            listBuildingStatus = Gloabal.listBuildingStatus.ToObservableCollection();
        }

        /// <summary>
        /// 重新加载状态列表
        /// </summary>
        public void Refresh()
        {
            listBuildingStatus = Gloabal.ApartmentServer.TextValueConfig_GetByConfigType(EntityTextValueConfig.EnumConfigType.BuildingStatus).ToObservableCollection();
            // Keeps the global cache in step with the server, so later dialogs start from the
            // reloaded statuses.
            Gloabal.listBuildingStatus = listBuildingStatus.ToList();

            // The listBuildingStatus setter raises no change notice, so the binding only sees the
            // new collection after this call.
            OnPropertyChanged("listBuildingStatus");
        }

        public void DeleteBuildingStatus(int intTextValueID)
        {
            Gloabal.ApartmentServer.TextValueConfig_DeleteByTextValueConfigID(intTextValueID);

            // The server delete runs first; Single throws if the ID is absent locally or appears
            // twice.
            listBuildingStatus.Remove(listBuildingStatus.Single(c=>c.intTextValueID == intTextValueID));
        }


        ObservableCollection<EntityTextValueConfig> _listBuildingStatus;

        public ObservableCollection<EntityTextValueConfig> listBuildingStatus
        {
            get { return _listBuildingStatus; }
            set { _listBuildingStatus = value; }
        }
        
    }
}
