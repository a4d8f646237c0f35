/*
 * Holds the apartment's clients in display order for manual sorting, numbering them 1 to n. Users
 * mark rows; selection can be widened into a contiguous block, and the marked rows can be moved in
 * front of a target row. Every move renumbers the whole list. Save sends the house ID to sort
 * number map to the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;
using System.Collections.ObjectModel;

namespace Client.ClientManage.Views
{
    public class VMSortClient
    {
        public VMSortClient()
        {
            // The two null arguments are passed through as given; the returned order becomes the
            // starting sort order.
            List<ViewSortClient> listData = Gloabal.ApartmentServer.Client_GetSortClient(Gloabal.intApartmentInfoID, null, null);
            for (int i = 0; i < listData.Count;i++)
            {
                // Numbers start at 1, so intSortNo is always the row's index plus one.
                listData[i].intSortNo = i +1;
            }
           
              
            listClient = listData.ToObservableCollection();
        }



 
        /// <summary>
        /// 移动客户
        /// </summary>
        /// <param name="intNewSortNo"></param>
        public void MoveSelectedTo(int intNewSortNo)
        {
            // Rows are scanned from the end, so removing one does not shift rows not yet visited,
            // and the queue holds the selected rows in reverse order.
            var queue = new Queue<ViewSortClient>();
            for (var i = listClient.Count - 1; i >= 0; i--)
            {
                var project = listClient[i];
                if (project.blnSelected)
                {
                    listClient.Remove(project);
                    queue.Enqueue(project);
                }
            }

            // The target must be an unselected row, because selected rows are already removed;
            // otherwise Single finds no match and throws.
            int index = listClient.IndexOf(listClient.Single(c => c.intSortNo == intNewSortNo));

            while (queue.Count > 0)
            {
                // Each insert at the same index pushes earlier inserts down, so the reverse queue
                // restores the original order: with A B C D E, B and D selected and target E, the
                // list becomes A C B D E.
                listClient.Insert(index, queue.Dequeue());
            }
            for (int i = 0; i < listClient.Count; i++)
            {
                listClient[i].blnSelected = false;
                // Renumbering makes sort numbers match positions again, and clearing the selection
                // readies the list for the next move.
                listClient[i].intSortNo = i + 1;
            }
        }

        /// <summary>
        /// 设置连续性
        /// </summary>
        public void SetContinuous()
        {

            // With fewer than two selected rows there is no range to fill.
            if (listClient.Count(c => c.blnSelected) < 2)
            {
              
                return;
            }

            var iFirst = listClient.IndexOf(listClient.First(c =>c.blnSelected));
            var iLast = listClient.IndexOf(listClient.Last(c => c.blnSelected));
            // Every row between the first and last selected row is marked; selecting rows 3 and 7
            // selects rows 3 through 7.
            for (int i = iFirst; i <= iLast; ++i)
            {
                listClient[i].blnSelected = true;
            }
        }

        /// <summary>
        /// 取消选择
        /// </summary>
        public void UnSelected()
        {
            foreach (var cl in listClient)
            {
                cl.blnSelected = false;
            }
            
        }
        /// <summary>
        /// 保存
        /// </summary>
        public  void Save()
        {
            Dictionary<int, int> dHouseSort = new Dictionary<int, int>(listClient.Count);
            foreach (var ci in listClient)
            {
                // Dictionary.Add throws if two rows share a house ID.
                dHouseSort.Add(ci.intHouseID, ci.intSortNo);
            }
            Gloabal.ApartmentServer.Client_SortHouse(dHouseSort);
          
        }

        private ObservableCollection<ViewSortClient> listClient_;
        public ObservableCollection<ViewSortClient> listClient
        {
            get { return listClient_; }
            set { listClient_ = value; }
        }
    }
}
