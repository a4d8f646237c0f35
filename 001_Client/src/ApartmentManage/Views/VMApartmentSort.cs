/*
 * Lets the user reorder the apartment list loaded from Gloabal.ApartmentServer and then send the
 * new order back. The constructor fills ListApartmentInfo and selects index 0. The Move methods
 * shift the item at SelectedIndex within the ObservableCollection. Save turns the current
 * positions into a map for ApartmentInfo_Sort.
 */
using System.Collections.Generic;
using Model;
using System.Collections.ObjectModel;
using Client.Utility;

namespace Client.ApartmentManage.Views
{
    public class VMApartmentSort : ViewModelBase 
    {
        private int _SelectedIndex;
        private ObservableCollection<EntityApartmentInfo> _ListApartmentInfo;
        public VMApartmentSort()
        {
            ListApartmentInfo = Gloabal.ApartmentServer.ApartmentInfo_GetList().ToObservableCollection();
            SelectedIndex = 0;
        }

        public int SelectedIndex
        {
            get { return _SelectedIndex; }
            set
            {
                _SelectedIndex = value;
            }
        }

        public void MoveUp()
        {
            if (SelectedIndex == 0)
            {
                return;
            }
            ListApartmentInfo.Move(SelectedIndex, SelectedIndex - 1);
            
        }

        public void MoveDown()
        {
            // The last item cannot move down; an empty list has Count - 1 equal to -1, so index 0
            // is caught here too.
            if (SelectedIndex >= ListApartmentInfo.Count - 1)
            {
                return;
            }
            ListApartmentInfo.Move(SelectedIndex, SelectedIndex + 1);
        }

        internal void MoveTop()
        {
            if (SelectedIndex == 0)
            {
                return;
            }
            // Moving to 0 shifts every item above the selection down by one; selecting index 2 of
            // [A,B,C] gives [C,A,B].
            ListApartmentInfo.Move(SelectedIndex, 0);
        }

        internal void MoveBottom()
        {
            if (SelectedIndex >= ListApartmentInfo.Count - 1)
            {
                return;
            }
            // Moving to the last index shifts the items below up by one; selecting index 0 of
            // [A,B,C] gives [B,C,A].
            ListApartmentInfo.Move(SelectedIndex, ListApartmentInfo.Count - 1);
        }

        public void Save()
        {
            Dictionary<int, int> dictSortNo = new Dictionary<int, int>();
            for (int i = 0; i < ListApartmentInfo.Count; i++)
            {
                EntityApartmentInfo appt = ListApartmentInfo[i];
                // Keys are apartment IDs and values are zero-based positions, so a list of id 7
                // then id 3 yields {7:0, 3:1}. A repeated ID would make Dictionary.Add throw.
                dictSortNo.Add(appt.intApartmentInfoID, i);
            }
            Gloabal.ApartmentServer.ApartmentInfo_Sort(dictSortNo);
        }

        public ObservableCollection<EntityApartmentInfo> ListApartmentInfo
        {
            get
            {
                return _ListApartmentInfo;
            }
            set
            {
                _ListApartmentInfo = value;
            }
        }
    }
}
