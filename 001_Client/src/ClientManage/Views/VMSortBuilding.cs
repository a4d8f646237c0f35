/*
 * Lets the user reorder buildings. The constructor turns Gloabal.ListBuilding into an
 * ObservableCollection, so each Move raises a collection change that a bound list can follow.
 * MoveUp, MoveDown, MoveTop and MoveBottom shift the item at SelectedIndex. Save then sends every
 * building's ID mapped to its current zero-based position to the server.
 */
using System.Collections.Generic;
using Model;
using System.Collections.ObjectModel;
using Client.Utility;

namespace Client.ClientManage.Views
{
    public class VMSortBuilding : ViewModelBase
    {
        public VMSortBuilding()
        {
            ListBuildingInfo = Gloabal.ListBuilding.ToObservableCollection();
            SelectedIndex = 0;
        }
        private int _SelectedIndex;

        public int SelectedIndex
        {
            get { return _SelectedIndex; }
            set { _SelectedIndex = value; }
        }
        private ObservableCollection<EntityBuilding> _ListBuildingInfo;

        public void MoveUp()
        {
            // Index 0 is already the top. Without this guard, Move(0, -1) would throw
            // ArgumentOutOfRangeException.
            if (SelectedIndex == 0) return;

            ListBuildingInfo.Move(SelectedIndex, SelectedIndex - 1);
        }

        public void MoveDown()
        {
            // For an empty list Count - 1 is -1, so the guard also stops the move.
            if (SelectedIndex >= ListBuildingInfo.Count - 1) return;

            ListBuildingInfo.Move(SelectedIndex, SelectedIndex + 1);
        }

        internal void MoveTop()
        {
            if (SelectedIndex == 0) return;

            ListBuildingInfo.Move(SelectedIndex, 0);
        }

        internal void MoveBottom()
        {
            if (SelectedIndex >= ListBuildingInfo.Count - 1) return;

            ListBuildingInfo.Move(SelectedIndex, this.ListBuildingInfo.Count - 1);
        }


        public void Save()
        {
            Dictionary<int, int> dic = new Dictionary<int, int>();
            for (int i = 0; i < ListBuildingInfo.Count; i++)
            {
                EntityBuilding entityBuilding = ListBuildingInfo[i];
                // Positions are zero-based. For buildings with IDs [7, 3, 9] in that order, the
                // dictionary becomes {7:0, 3:1, 9:2}. Dictionary.Add throws if the same building
                // ID appears twice in the list.
                dic.Add(entityBuilding.intBuildingID, i);
            }

            Gloabal.ApartmentServer.Building_Sort(dic);


        }


        public ObservableCollection<EntityBuilding> ListBuildingInfo
        {
            get { return _ListBuildingInfo; }
            set { _ListBuildingInfo = value; }
        }
    }
}
