/*
 * View model for the building status list, kept in step with the shared cache
 * Gloabal.listBuildingStatus. The constructor copies the cache without a server call. Refresh
 * reloads all BuildingStatus entries from the server and replaces both the list and the cache, and
 * DeleteBuildingStatus removes one entry on the server and then locally.
 */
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
            listBuildingStatus = Gloabal.listBuildingStatus.ToObservableCollection();
        }

        /// <summary>
        /// 重新加载状态列表
        /// </summary>
        public void Refresh()
        {
            listBuildingStatus = Gloabal.ApartmentServer.TextValueConfig_GetByConfigType(EntityTextValueConfig.EnumConfigType.BuildingStatus).ToObservableCollection();
            Gloabal.listBuildingStatus = listBuildingStatus.ToList();

            // The listBuildingStatus setter raises no change notification, so bindings only see
            // the new collection after this call.
            OnPropertyChanged("listBuildingStatus");
        }

        /// <summary>
        /// The server refuses to delete a status that houses still have and then returns their count;
        /// only a deleted status leaves the list and the cache (Gloabal.listBuildingStatus).
        /// </summary>
        public string DeleteBuildingStatus(int intTextValueID)
        {
            string strResult = Gloabal.ApartmentServer.TextValueConfig_DeleteByTextValueConfigID(intTextValueID);
            if (!string.IsNullOrEmpty(strResult))
            {
                return strResult;
            }

            // Single throws if the ID is not in the list exactly once; removing from the
            // ObservableCollection lets bound views see the change without a new notification.
            listBuildingStatus.Remove(listBuildingStatus.Single(c=>c.intTextValueID == intTextValueID));
            Gloabal.listBuildingStatus = listBuildingStatus.ToList();
            return string.Empty;
        }


        ObservableCollection<EntityTextValueConfig> _listBuildingStatus;

        public ObservableCollection<EntityTextValueConfig> listBuildingStatus
        {
            get { return _listBuildingStatus; }
            set { _listBuildingStatus = value; }
        }
        
    }
}
