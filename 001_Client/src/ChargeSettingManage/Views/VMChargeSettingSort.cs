/*
 * View model for the charge setting sort dialog. It fills an observable collection from the global
 * charge setting list and starts with the first row selected. The move methods reorder rows around
 * SelectedIndex, and Save sends each setting's final position to the server.
 */
using Model;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Client.ChargeSettingManage.Views
{
    /// <summary>
    /// description：排序 viewModel
    /// create date:2011-12-01
    /// </summary>
    public class VMChargeSettingSort : ViewModelBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public VMChargeSettingSort()
        {
            ListChargeSetting = Gloabal.ListChargeSetting.ToObservableCollection();
            SelectedIndex = 0;
        }
        int _selectedIndex;
         
        /// <summary>
        /// 选择行
        /// </summary>
        public int SelectedIndex
        {
            get { return _selectedIndex; }
            // The setter raises no notification.
            set { _selectedIndex = value; }
        }

        ObservableCollection<EntityChargeSetting> listChargeSetting;

        /// <summary>
        /// 上移一行
        /// </summary>
        public void MoveUp()
        {
            // The first row cannot move up. On an empty list SelectedIndex is 0, so this also
            // returns.
            if (SelectedIndex == 0)
            {
                return;
            }
            ListChargeSetting.Move(SelectedIndex, SelectedIndex - 1);
        }

        /// <summary>
        /// 下移一行
        /// </summary>
        public void MoveDown()
        {
            // The last row cannot move down. On an empty list Count - 1 is -1, so this returns.
            if (SelectedIndex >= ListChargeSetting.Count - 1)
            {
                return;
            }
            ListChargeSetting.Move(SelectedIndex, SelectedIndex + 1);
        }

        /// <summary>
        /// 置顶
        /// </summary>
        internal void MoveTop()
        {
            if (SelectedIndex == 0)
            {
                return;
            }
            ListChargeSetting.Move(SelectedIndex, 0);
          
        }

        /// <summary>
        /// 置底
        /// </summary>
        internal void MoveBottom()
        {
            if (SelectedIndex >= ListChargeSetting.Count - 1)
            {
                return;
            }
            // Moves the selected row to the end of the list. The guard above means it is never
            // already last.
            ListChargeSetting.Move(SelectedIndex, ListChargeSetting.Count - 1);
           
        }

        /// <summary>
        /// 保存
        /// </summary>
        public void Save()
        {
            Dictionary<int, int> dictSort = new Dictionary<int, int>();
            // Positions are zero-based and follow the current order. For example, settings with
            // ids 7, 3 and 9 in that order give {7:0, 3:1, 9:2}. A repeated id would throw in Add.
            for (int i = 0; i < ListChargeSetting.Count; i++)
            {
                EntityChargeSetting info = ListChargeSetting[i];
                dictSort.Add(info.intChargeSettingID, i);
            }
            // The whole map is sent in one call, and the server applies the new order.
            Gloabal.ApartmentServer.ChargeSetting_Sort(dictSort);
        }

        public ObservableCollection<EntityChargeSetting> ListChargeSetting
        {
            get { return listChargeSetting; }
            set { listChargeSetting = value; }
        }
    }
}
