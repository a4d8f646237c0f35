/*
 * Reorders the current apartment's park areas. The constructor loads them into an
 * ObservableCollection, so each Move is seen by the bound list. The four move methods act on the
 * item at SelectedIndex, which they read but never change. Save sends every area's final
 * zero-based position to the server.
 */
namespace Client.ParkManage.Views
{
    using Model;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    public class VMSortArea : ViewModelBase
    {
        private int _selectedIndex;

        private ObservableCollection<EntityParkArea> _listParkArea;

        public VMSortArea()
        {
            this.ListParkArea = EnumHelper.ToObservableCollection<EntityParkArea>(Gloabal.ApartmentServer.ParkArea_GetParkAreaByApartmentInfoID(Gloabal.intApartmentInfoID));
            // Selection starts on the first item.
            this.SelectedIndex = 0;
        }

        internal void MoveBottom()
        {
            // No-op when the item is already last. With 4 items and index 1, the item moves to
            // index 3.
            if (this.SelectedIndex < (this.ListParkArea.Count - 1)) {
                this.ListParkArea.Move(this.SelectedIndex, this.ListParkArea.Count - 1);
            }
        }

        public void MoveDown()
        {
            if (this.SelectedIndex < (this.ListParkArea.Count - 1)) {
                this.ListParkArea.Move(this.SelectedIndex, this.SelectedIndex + 1);
            }
        }

        internal void MoveTop()
        {
            // No-op when the item is already first.
            if (this.SelectedIndex != 0) {
                this.ListParkArea.Move(this.SelectedIndex, 0);
            }
        }

        public void MoveUp()
        {
            if (this.SelectedIndex != 0) {
                this.ListParkArea.Move(this.SelectedIndex, this.SelectedIndex - 1);
            }
        }

        public void Save()
        {
            // Maps each area's ID to its zero-based position, so [A(12), B(7)] becomes {12: 0, 7:
            // 1}. A duplicate intParkAreaID would make Add throw ArgumentException.
            Dictionary<int, int> dic = new Dictionary<int, int>();
            for (int i = 0; i < this.ListParkArea.Count; i++) {
                EntityParkArea parkArea = this.ListParkArea[i];
                dic.Add(parkArea.intParkAreaID, i);
            }
            Gloabal.ApartmentServer.ParkArea_SortParkArea(dic);
        }

        public int SelectedIndex
        {
            get => 
                this._selectedIndex;
            set => 
                this._selectedIndex = value;
        }

        public ObservableCollection<EntityParkArea> ListParkArea
        {
            get => 
                this._listParkArea;
            set => 
                this._listParkArea = value;
        }
    }
}
