/*
 * Builds the list of building statuses for a picker. Each entry from the global status list is
 * cloned into an unselected wrapper, and a placeholder entry with value -1 and text 无状态 is then
 * added.
 */
using System.Collections.Generic;
using Service;
using System.Windows;
using Model;
using Client.CommonForm.Views;

namespace Client.ClientManage.Views
{
    public class VMSelectBuildingStatus
    {

        public VMSelectBuildingStatus()
        {
            listBuildingStatus = new List<EntityTextValueConfigExt>();

            foreach (var ss in Gloabal.listBuildingStatus)
            {
                EntityTextValueConfigExt etv = new EntityTextValueConfigExt()
                {
                    EntityTextValueConfig = ss.Clone(),
                    IsSelected = false

                };
                listBuildingStatus.Add(etv);
            }

            EntityTextValueConfigExt eTemp = new EntityTextValueConfigExt();
            eTemp.IsSelected = false;
            eTemp.EntityTextValueConfig = new EntityTextValueConfig()
            {
                intValue = -1,
                strText = "无状态"
            };

            // Inserting at index 0 after the loop puts the -1 placeholder ahead of every
            // configured status.
            listBuildingStatus.Insert(0, eTemp);
        }

        public List<EntityTextValueConfigExt> listBuildingStatus { get; set; }
    }
}
