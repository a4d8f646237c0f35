/*
 * View model for editing one building. The constructor loads the building by id from
 * Gloabal.ApartmentServer and takes the shared Gloabal.ListBuilding as the list of choices. When
 * the building has a parent id, it preselects the matching list entry. Update sends EditedBuilding
 * back with the logged-in user's real name. blnIsRootBuilding and blnIsSubBuilding both derive
 * from whether intParentBuildingID is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;

namespace Client.ClientManage.Views
{
    public class VMEditBuilding : ViewModelBase
    {
        public VMEditBuilding(int intBuildingID)
        {
            EditedBuilding = Gloabal.ApartmentServer.Building_GetByID(intBuildingID);

            listBuilding = Gloabal.ListBuilding;
            if (this.EditedBuilding.intParentBuildingID != null)
            {
                // Single throws if the parent id is missing from Gloabal.ListBuilding or appears
                // in it more than once.
                this.SelectedBuilding = listBuilding.Single(c => c.intBuildingID == this.EditedBuilding.intParentBuildingID);
            } 
        }

        private EntityBuilding _EditedBuilding;
        public EntityBuilding EditedBuilding 
        { 
            set { _EditedBuilding = value; } 
            get { return _EditedBuilding; }
        }
         
        public void Update()
        {
            Gloabal.ApartmentServer.Building_Update(Gloabal.LoginUser.strRealName, this.EditedBuilding);
        }

        public bool blnIsRootBuilding
        {
            get
            { 
                return (this.EditedBuilding.intParentBuildingID == null);
            } 
        }

        public bool blnIsSubBuilding
        {
            get
            {
                return (!this.blnIsRootBuilding);
            }
        }

        private List<EntityBuilding> _BuildingSource;
        public List<EntityBuilding> listBuilding
        {
            get { return _BuildingSource; }
            set { _BuildingSource = value; }
        }

        private EntityBuilding _SelectedBuilding;
        public EntityBuilding SelectedBuilding
        {
            get { return _SelectedBuilding; }
            set { _SelectedBuilding = value; }
        }
    }
}
