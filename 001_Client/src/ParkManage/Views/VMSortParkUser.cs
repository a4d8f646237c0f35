/*
 * Holds the park users of the current apartment in an editable order for sorting by drag. The
 * constructor loads them and numbers them 1..n. MoveSelectedTo, SetContinuous and UnSelected work
 * on the blnSelected flags and on the list order. Save sends each intParkInfoID with its current
 * sort number back to the server. intSortNo is rewritten only by the constructor and by
 * MoveSelectedTo, so after any move it matches each item's position plus one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using System.Windows;
using Client.Utility;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using Model;

namespace Client.ParkManage.Views
{
    /// <summary>
    /// 停车管理模块 - 对车主进行排序
    /// </summary>
    public class VMSortParkUser
    {
        private ObservableCollection<ViewSortParkUser> _listParkUser;

        /// 车主集合
        /// <summary>
        /// 车主集合
        /// </summary>
        public ObservableCollection<ViewSortParkUser> listParkUser
        {
            get { return _listParkUser; }
            set { _listParkUser = value; }
        }

        public VMSortParkUser()
        {
            List<ViewSortParkUser> listParkUser_Original = Gloabal.ApartmentServer.ParkUser_GetSortParkUser(Gloabal.intApartmentInfoID);

            //做一个简单的处理，将排序号设为1,2,3……
            for (int intI = 0; intI < listParkUser_Original.Count; intI++)
            {
                listParkUser_Original[intI].intSortNo = intI + 1;
            }

            listParkUser = EnumHelper.ToObservableCollection(listParkUser_Original);
        }

        /// 将选择的更换车主拖动指定的排序号位置
        /// <summary>
        /// 将选择的更换车主拖动指定的排序号位置
        /// <example>
        /// 例如：（1，2，3为不相关的车主，2，3被选中。将2，3拖动到1的位置）
        /// 1
        /// 2
        /// 3
        /// 2和3都移到1的位置上去，然后再根据listParkUser重新排序
        /// </example> 
        /// </summary>
        /// <param name="intNewSortNo">拖动到的位置所在的车主的排序位置</param>
        public void MoveSelectedTo(int intNewSortNo)
        {
            Queue<ViewSortParkUser> queSelected = new Queue<ViewSortParkUser>();

            //先删除要移动的车主
            for (int intI = listParkUser.Count - 1; intI >= 0; intI--)
            {
                var objViewSortParkUser = listParkUser[intI];

                if (objViewSortParkUser.blnSelected)
                {
                    listParkUser.Remove(objViewSortParkUser);
                    queSelected.Enqueue(objViewSortParkUser);
                }
            }

            //找到目标车主移动到哪
            int intSelect = listParkUser.IndexOf(listParkUser.Single(c => c.intSortNo == intNewSortNo));
            while (queSelected.Count > 0)
            {
                // Each item is inserted at the same index, which pushes the ones before it down.
                // For example, for [1,2,3,4,5] with 2 and 4 selected and target 5, the remaining
                // list is [1,3,5] and the index is 2. Inserting 4 and then 2 gives [1,3,2,4,5].
                listParkUser.Insert(intSelect, queSelected.Dequeue());
            }

            //最后重新设置序号
            for (int intI = 0; intI < listParkUser.Count; intI++)
            {
                listParkUser[intI].blnSelected = false;
                listParkUser[intI].intSortNo = intI + 1;
            }
        }

        /// 将第一个和最后一个选中的车主之间的车主全部设置为选中
        /// <summary>
        /// 将第一个和最后一个选中的车主之间的车主全部设置为选中
        /// <example>
        /// 例如：（1，2，3，4为车主，1和3被选中）
        /// 1
        /// 2
        /// 3
        /// 4
        /// 2也被设置为选中，4不变
        /// </example> 
        /// </summary>
        public void SetContinuous()
        {
            // With no selection or only one selected item there is no range to fill, so nothing
            // changes.
            if (listParkUser.Count(c => c.blnSelected) < 2)
            {
                return;
            }
            int intStartSelected = listParkUser.IndexOf(listParkUser.First(c => c.blnSelected));
            int intEndSelected = listParkUser.IndexOf(listParkUser.Last(c => c.blnSelected));
            // The range includes both ends. Items after the last selected one are not touched.
            for (int intI = intStartSelected; intI <= intEndSelected; intI++)
            {
                listParkUser[intI].blnSelected = true;
            }
        }

        /// 将全部车主设置为不选中
        /// <summary>
        /// 将全部车主设置为不选中
        /// <example>
        /// 例如：（下面的是车主的排序号，方形框住的是选中的）
        /// 1 ☐
        /// 2 ☐
        /// 3 ☐
        /// 2、3被设置为不选中
        /// </example> 
        /// </summary>
        public void UnSelected()
        {
            foreach (ViewSortParkUser objViewSortParkUser_Selected in listParkUser)
            {
                objViewSortParkUser_Selected.blnSelected = false;
            }
        }

        /// 保存排序
        /// <summary>
        /// 保存排序
        /// </summary>
        public void Save()
        {
            // Keyed by intParkInfoID. Add throws if two items have the same ID.
            Dictionary<int, int> dicParkInfo = new Dictionary<int, int>(listParkUser.Count);
            foreach (ViewSortParkUser objViewSortParkUser in listParkUser)
            {
                dicParkInfo.Add(objViewSortParkUser.intParkInfoID, objViewSortParkUser.intSortNo);
            }
            Gloabal.ApartmentServer.ParkUser_SortParkInfo(dicParkInfo);
        }
    }
}
