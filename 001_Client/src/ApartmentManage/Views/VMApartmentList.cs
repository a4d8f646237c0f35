/*
 * Keeps the apartment list shown by the view, loaded from Gloabal.ApartmentServer when the model
 * is built and again on Refresh. Deleting calls the server first and then removes the matching
 * item from the same collection, so bound lists update through ObservableCollection without a
 * reload. The ListApartmentInfo setter raises no change event, so any code that swaps the
 * collection must notify itself, as Refresh does.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Model;

namespace Client.ApartmentManage.Views
{
    public class VMApartmentList : ViewModelBase
    {
        public VMApartmentList()
        {
            // No binding exists yet while the constructor runs, so assigning without a
            // notification is enough here.
            ListApartmentInfo = Gloabal.ApartmentServer.ApartmentInfo_GetList().ToObservableCollection<EntityApartmentInfo>();
        }

        public void Refresh()
        {
            ListApartmentInfo = Gloabal.ApartmentServer.ApartmentInfo_GetList().ToObservableCollection<EntityApartmentInfo>();
            // The setter raises no event, so without this call bound controls would keep showing
            // the old collection after a reload.
            this.OnPropertyChanged("ListApartmentInfo");
        }

        /// <summary>
        /// 小区信息列表
        /// </summary>
        private ObservableCollection<EntityApartmentInfo> _ListApartmentInfo;
        /// <summary>
        /// 小区信息列表
        /// </summary>
        public ObservableCollection<EntityApartmentInfo> ListApartmentInfo
        {
            get { return _ListApartmentInfo; }
            set { _ListApartmentInfo = value; }
        }
        /// <summary>
        /// 根据ID删除小区
        /// </summary>
        /// <param name="intApartmentInfoID"></param>
        public void DeleteApartment(int intApartmentInfoID)
        {
            Gloabal.ApartmentServer.ApartmentInfo_DeleteByID(intApartmentInfoID);
            // Single throws InvalidOperationException unless exactly one loaded item has this ID,
            // and the server delete above has already run by then.
            ListApartmentInfo.Remove(ListApartmentInfo.Single(c => c.intApartmentInfoID == intApartmentInfoID));
        }
    }
}
