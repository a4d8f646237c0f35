/*
 * Backs the add-park-area dialog. The constructor creates a blank EntityParkArea tagged with the
 * current apartment and loads that apartment's existing areas from the server. Insert sends the
 * edited entity back. None of the properties raise change notification.
 */
namespace Client.ParkManage.Views
{
    using Model;
    using System.Collections.Generic;

    public class VMAddParkArea : ViewModelBase
    {
        private EntityParkArea _addedParkArea;

        private List<EntityParkArea> _listParkArea;

        private EntityParkArea _selectedParkArea;

        public EntityParkArea AddedParkArea
        {
            get => 
                this._addedParkArea;
            set => 
                this._addedParkArea = value;
        }

        public VMAddParkArea()
        {
            this.AddedParkArea = new EntityParkArea();
            // The apartment ID is read once here, so a later change to Gloabal.intApartmentInfoID
            // does not affect Insert.
            this.AddedParkArea.intApartmentInfoID = Gloabal.intApartmentInfoID;
            this.listParkArea = Gloabal.ApartmentServer.ParkArea_GetParkAreaByApartmentInfoID(Gloabal.intApartmentInfoID);
        }

        public void Insert()
        {
            // Sends whatever the bound fields hold; no checks are made in this class.
            Gloabal.ApartmentServer.ParkArea_Insert(this.AddedParkArea);
        }

        public List<EntityParkArea> listParkArea
        {
            get => 
                this._listParkArea;
            set => 
                this._listParkArea = value;
        }

        public EntityParkArea SelectedParkArea
        {
            get => 
                this._selectedParkArea;
            set => 
                this._selectedParkArea = value;
        }
    }
}
