/*
 * View model for editing one park area. The constructor loads the area and every park area of the
 * current apartment, and it preselects the parent when one exists. Update sends the edited entity
 * back to the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Client.Utility;
using System.Windows;
using Model;

namespace Client.ParkManage.Views
{
    public class VMEditParkArea : ViewModelBase
    {
        EntityParkArea _EditedParkArea;
        public EntityParkArea EditedParkArea
        {
            get { return _EditedParkArea; }
            set { _EditedParkArea = value; }
        }


        public VMEditParkArea(int intParkAreaID)
        {
            EditedParkArea = Gloabal.ApartmentServer.ParkArea_GetByID(intParkAreaID);

            listParkArea = Gloabal.ApartmentServer.ParkArea_GetParkAreaByApartmentInfoID(Gloabal.intApartmentInfoID);
            if (EditedParkArea.intParentAreaID.HasValue)
            {
                // Single expects exactly one area in the apartment list to have the parent's ID.
                SelectedParkArea = listParkArea.Single(c => c.intParkAreaID == EditedParkArea.intParentAreaID);
            }
        }

        public void Update()
        {
            Gloabal.ApartmentServer.ParkArea_Update(EditedParkArea);
        }

        
        public bool blnIsRootParkArea
        {
            get
            {
                // An area without a parent ID is a root; blnIsSubParkArea is simply the negation.
                return !EditedParkArea.intParentAreaID.HasValue;
            }
        }

        public bool blnIsSubParkArea
        {
            get
            {
                return !blnIsRootParkArea;
            }
        }

        List<EntityParkArea> _listParkArea;

        public List<EntityParkArea> listParkArea
        {
            get { return _listParkArea; }
            set { _listParkArea = value; }
        }
        EntityParkArea _SelectedParkArea;

        /// <summary>
        /// Set in the constructor from the parent ID; Update does not copy it back into
        /// EditedParkArea.
        /// </summary>
        public EntityParkArea SelectedParkArea
        {
            get { return _SelectedParkArea; }
            set { _SelectedParkArea = value; }
        }

       
    }
}
