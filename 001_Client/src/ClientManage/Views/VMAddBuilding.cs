/*
 * Prepares a new EntityBuilding stamped with the current apartment info ID from Gloabal, and
 * exposes the Gloabal building list (the same reference, not a new list). Insert sends the
 * prepared entity to the server together with the logged-in user's real name.
 */
using System.Collections.Generic;
using DAL;
using Model;

namespace Client.ClientManage.Views
{
    public class VMAddBuilding:ViewModelBase
    {
        private EntityBuilding _AddedBuilding;

        public EntityBuilding AddedBuilding
        {
            get { return _AddedBuilding; }
            set { _AddedBuilding = value; }
        }

        public VMAddBuilding()
        {
            AddedBuilding = new EntityBuilding() { intApartmentInfoID = Gloabal.intApartmentInfoID };
            listBuilding = Gloabal.ListBuilding;
        }
        private List<EntityBuilding> _listBuilding;

        public void Insert()
        {
            // The same AddedBuilding instance is sent on every call, so calling Insert twice sends
            // whatever field values it currently holds both times.
            Gloabal.ApartmentServer.Building_Insert(Gloabal.LoginUser.strRealName, AddedBuilding);
        } 
        public List<EntityBuilding> listBuilding
        {
            get { return _listBuilding; }
            set { _listBuilding = value; }
        }
       

        private EntityBuilding _SelectedBuilding;

        public EntityBuilding SelectedBuilding
        {
            get { return _SelectedBuilding; }
            set { _SelectedBuilding = value; }
        }


    }
}
