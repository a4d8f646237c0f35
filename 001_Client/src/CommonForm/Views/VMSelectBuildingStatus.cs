/*
 * Checkbox list of building statuses with commit and undo: SaveChecked records the checked
 * statuses' values and a space-joined display name, and Restore resets every checkbox to the last
 * saved set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;

namespace Client.CommonForm.Views
{
    public class VMSelectBuildingStatus : ViewModelBase
    {
        public List<int> listSelectedStatusID;
        string _strDisplayStatusName;
        public  VMSelectBuildingStatus()
        {
            // Each status starts unchecked, matching the empty saved list.
            listBuildingStatus = Gloabal.listBuildingStatus.Select(c => new EntityTextValueConfigExt() { EntityTextValueConfig = c, IsSelected = false }).ToList();
            listSelectedStatusID = new List<int>();
        }
        public string strDisplayStatusName
        {
            get { return _strDisplayStatusName; }
            set { _strDisplayStatusName = value; }
        }
        List<EntityTextValueConfigExt> _listBuildingStatus;
        public List<EntityTextValueConfigExt> listBuildingStatus
        {
            get { return _listBuildingStatus; }
            set { _listBuildingStatus = value; }
        }
        public void SaveChecked()
        {
            // Clearing first means statuses that are now unchecked drop out.
            listSelectedStatusID.Clear();
            strDisplayStatusName = "";
            foreach (EntityTextValueConfigExt c in listBuildingStatus)
            {
                if (c.IsSelected)
                {
                    // Each name gets a trailing space: checking texts A and B gives "A B ".
                    strDisplayStatusName += c.EntityTextValueConfig.strText+" ";
                    listSelectedStatusID.Add(c.EntityTextValueConfig.intValue);
                }
            }
            OnPropertyChanged("strDisplayStatusName");
        }
        public void Restore()
        {
            foreach (EntityTextValueConfigExt c in listBuildingStatus)
            {
                // Matches by intValue, so statuses that share a value are checked together.
                c.IsSelected = listSelectedStatusID.Contains(c.EntityTextValueConfig.intValue);
            }
        }
    }
}
