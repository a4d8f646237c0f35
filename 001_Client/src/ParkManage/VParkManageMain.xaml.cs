/*
 * Code-behind for a park-space management screen: the constructor wires the house-code
 * autocomplete box, makes a VMParkManageMain the DataContext and fills the move-to-area submenu
 * from that view model's areas. Handlers for areas (add, edit, delete, sort) reload the area tree
 * through RefreshArea, while handlers for spaces reload the grid through RefreshParkInfo. The
 * batch handlers share one pattern: refuse when no row in ListViewParkUserExt is checked, ask for
 * a value in a dialog, collect IDs of the checked rows, send them to a Gloabal.ApartmentServer
 * batch method, then refresh. Which rows are checked lives on the view model's rows (IsSelected),
 * which the select-all, select-continuous and cancel handlers change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Client;
using DAL;
using Client.ClientManage;
using Client.ParkManage.Views;

namespace Client.ParkManage
{
    public partial class VParkManageMain : UserControl
    {
        /// <summary>
        /// The one view model for this screen, created in the constructor; every handler reads
        /// state from it and asks it to reload.
        /// </summary>
        private VMParkManageMain _View;

        public VParkManageMain()
        {
            this.InitializeComponent();
            // The same house-code list serves as the box's items and as its autocomplete source,
            // and AutoAppend fills in the rest of a matching code while typing.
            this.txtHouseCode.ItemsSource = Gloabal.listHouseCode;
            this.txtHouseCode.AutoCompleteManager.DataProvider = new dragonz.actb.provider.SimpleStaticDataProvider(Gloabal.listHouseCode);
            this.txtHouseCode.AutoCompleteManager.AutoAppend = true;

            // The view model must exist before BuildMoveToAreaMenu runs, because that method reads
            // _View.ListParkAreaExt.
            _View = new VMParkManageMain();
            this.DataContext = _View;

            BuildMoveToAreaMenu();
        }

        /// <summary>
        /// Fills the "move to area" submenu with one item per area as the tree now holds them.
        /// </summary>
        private void BuildMoveToAreaMenu()
        {
            // Clearing first keeps a rebuild from adding a second copy of every area item, each
            // with its own Click handler.
            this.menuMoveToArea.Items.Clear();
            foreach (EntityParkAreaExt objParkAreaExt in _View.ListParkAreaExt)
            {
                System.Windows.Controls.MenuItem objSubMenu = new MenuItem();
                objSubMenu.Header = objParkAreaExt.EntityParkArea.strAreaName;
                // The area ID is kept in Tag as a boxed int and read back in objSubMenu_Click
                // through ToString and int.Parse.
                objSubMenu.Tag = objParkAreaExt.EntityParkArea.intParkAreaID;
                objSubMenu.Click += new RoutedEventHandler(objSubMenu_Click);
                this.menuMoveToArea.Items.Add(objSubMenu);
            }
        }

        /// <summary>
        /// The submenu is rebuilt each time the batch menu opens, so areas added, renamed or deleted
        /// since are shown as they are.
        /// </summary>
        private void menuBatch_SubmenuOpened(object sender, RoutedEventArgs e)
        {
            // SubmenuOpened bubbles up from the nested submenus too; only the batch menu's own
            // opening counts.
            if (e.OriginalSource == sender)
            {
                BuildMoveToAreaMenu();
            }
        }



        //将选中的集合设置为指定区域
        private void objSubMenu_Click(object sender, RoutedEventArgs e)
        {
            // With no checked row the handler stops after the error message and sends nothing to
            // the server.
            if (_View.ListViewParkUserExt.Count(c => c.IsSelected) == 0)
            {
                MessageBox.Show("请勾选要设置的车位", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // These are park info (space) IDs, not user IDs; for example rows checked with IDs 5,
            // 8 and 9 give [5, 8, 9], all moved to the clicked area.
            List<int> listID = _View.ListViewParkUserExt.Where(c => c.IsSelected)
                                                        .Select(c => c.ViewParkUser.intParkInfoID)
                                                        .ToList();
            MenuItem objSubMenu = sender as MenuItem;
            // The Tag holds the area ID that was stored when this menu item was built.
            int intAreaID = int.Parse(objSubMenu.Tag.ToString());

            // The grid is reloaded after the server call so the rows show their new area.
            Client.Gloabal.ApartmentServer.ParkInfo_SetBatchAreaID(listID, intAreaID);

            _View.RefreshParkInfo();
        }


        #region 区域菜单
        /// <summary>
        /// 添加区域
        /// </summary>
        private void linkAddArea_Click(object sender, RoutedEventArgs e)
        {
            VAddParkArea v = new VAddParkArea();
            bool? blnResult = v.ShowDialog();
            if (blnResult == true)
            {
                // The tree is reloaded only when the dialog returns true; closing or cancelling it
                // leaves the tree as it was.
                _View.RefreshArea();
            }
        }



        /// <summary>
        /// 修改区域名称
        /// </summary>
        
        private void linkEditArea_Click(object sender, RoutedEventArgs e)
        {
            // The dialog edits whatever area is selected in the tree, identified by its ID.
            VEditParkArea v = new VEditParkArea(_View.SelectedParkAreaExt.EntityParkArea.intParkAreaID);
            bool? blnResult = v.ShowDialog();
            if (blnResult == true)
            {
                // The new name is copied straight into the in-memory area so the tree shows it
                // without a reload.
                _View.SelectedParkAreaExt.EntityParkArea.strAreaName = v.txtParkAreaName.Text;
                //刷新车辆区域
                if (_View.SelectedParkAreaExt.EntityParkArea.intParentAreaID != v._View.EditedParkArea.intParentAreaID)
                {
                    // A full RefreshArea is needed only when the parent changed, because the area
                    // then moves in the tree; for example parent 3 becoming 7 rebuilds the tree,
                    // while a rename under the same parent relies on the name copied above.
                    _View.RefreshArea();
                }
            }
        }



        //删除区域
        private void linkDeleteArea_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("删除区域将删除所有该区域的车位等 \r\n确认要删除区域：\"" + _View.SelectedParkAreaExt.EntityParkArea.strAreaName + "\"吗?", "确认", MessageBoxButton.OKCancel, MessageBoxImage.Exclamation) == MessageBoxResult.OK)
            {
                // Deleting first and refreshing after means the reloaded tree no longer holds the
                // removed area.
                _View.DeleteArea();
                _View.RefreshArea();
            }
        }
        #endregion


        //添加车位
        private void linkAddPark_Click(object sender, RoutedEventArgs e)
        {
            // The new space is created in the selected area; success is read from blnAdded rather
            // than from the dialog result.
            VAddParkUser v = new VAddParkUser(_View.SelectedParkAreaExt.EntityParkArea);
            v.ShowDialog();
            if (v.blnAdded == true)
            {
                _View.RefreshParkInfo();
            }
        }



        /// <summary>
        /// （批量）删除车位
        /// </summary>
        private void linkDeleteParkBatch_Click(object sender, RoutedEventArgs e)
        {
            // A null list and a list with nothing checked both stop here with a warning.
            if (_View.ListViewParkUserExt == null || _View.ListViewParkUserExt.Count(c=>c.IsSelected ) == 0)
            {
                MessageBox.Show("请勾选要删除的车位", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            if (MessageBox.Show("确认要删除吗?", "确认", MessageBoxButton.OKCancel, MessageBoxImage.Exclamation) == MessageBoxResult.OK)
            {
                // The view model deletes the checked rows; this handler makes no RefreshParkInfo
                // call of its own.
                _View.DeleteParkInfoBatch();
            }
        }


        /// <summary>
        /// 排序区域
        /// </summary>
        
        private void linkSortArea_Click(object sender, RoutedEventArgs e)
        {
            // After a confirmed reorder the tree is reloaded so areas appear in their new order.
            VSortArea v = new VSortArea();
            bool? blnResult = v.ShowDialog();
            if (blnResult == true)
            {
                _View.RefreshArea();
            }
        }



        //排序车位
        private void linkSortPark_Clik(object sender, RoutedEventArgs e)
        {
            // After a confirmed reorder the grid is reloaded so spaces appear in their new order.
            VSortParkUser v = new VSortParkUser();
            bool? blnResult = v.ShowDialog();
            if (blnResult == true)
            {
                _View.RefreshParkInfo();
            }
        }


        /// <summary>
        /// 批量修改_车位面积
        /// </summary>
        
        private void menuSetBatchFloorArea_Click(object sender, RoutedEventArgs e)
        {
            if (_View.ListViewParkUserExt == null || _View.ListViewParkUserExt.Count(c => c.IsSelected) == 0)
            {
                MessageBox.Show("请勾选要设置的车位", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // VSelectArea asks for one area value, read from m_decArea once the dialog returns
            // true.
            VSelectArea v = new VSelectArea("批量修改车位面积");
            bool? blnResult = v.ShowDialog();
            if (blnResult == true)
            {
                List<int> listID = _View.ListViewParkUserExt.Where(c => c.IsSelected)
                                                            .Select(c => c.ViewParkUser.intParkInfoID)
                                                            .ToList();
                Client.Gloabal.ApartmentServer.ParkInfo_SetBatchFloorArea(listID, v.m_decArea);
                _View.RefreshParkInfo();
            }
        }



        //批量修改_车位状态
        private void menuSetBatchParkStatus_Click(object sender, RoutedEventArgs e)
        {
            if (_View.ListViewParkUserExt == null || _View.ListViewParkUserExt.Count(c => c.IsSelected) == 0)
            {
                MessageBox.Show("请勾选要设置的车位", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            VSelectParkInfoStatus v = new VSelectParkInfoStatus();
            bool? blnResult = v.ShowDialog();
            if (blnResult == true)
            {
                // Single demands exactly one checked status option; none or several would make it
                // throw InvalidOperationException.
                int intParkInfoStatus = v._View.listParkInfoStatus.Single(c => c.blnIsChecked == true).EntityTextValueConfig.intValue;
                List<int> listID = _View.ListViewParkUserExt.Where(c => c.IsSelected)
                                                            .Select(c => c.ViewParkUser.intParkInfoID)
                                                            .ToList();
                Client.Gloabal.ApartmentServer.ParkInfo_SetBatchParkInfoStatus(listID, intParkInfoStatus);
                _View.RefreshParkInfo();
            }
        }


        private void menuExportExcel_Click(object sender, RoutedEventArgs e)
        {
            // Export needs rows to exist but does not look at which rows are checked.
            if (_View.ListViewParkUserExt == null || _View.ListViewParkUserExt.Count == 0)
            {
                MessageBox.Show("没有数据需要导出", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            _View.ExportExcel();
        }




        private void btnQuery_Click(object sender, RoutedEventArgs e)
        {
            // The flag is cleared before the refresh, so the query reloads with
            // blnHaveAreaIDFilter off.
            _View.blnHaveAreaIDFilter = false;
            _View.RefreshParkInfo();
        }

        private void trvArea_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Only area entries are acted on; any other kind of tree item is ignored.
            if (this.trvParkArea.SelectedItem is EntityParkAreaExt)
            {
                EntityParkAreaExt objArea = (EntityParkAreaExt)this.trvParkArea.SelectedItem;
                // Reselecting the area that is already selected does not assign
                // SelectedParkAreaExt again.
                if (objArea.EntityParkArea.intParkAreaID != _View.SelectedParkAreaExt.EntityParkArea.intParkAreaID)
                {
                    _View.SelectedParkAreaExt = (EntityParkAreaExt)(this.trvParkArea.SelectedItem);
                }
            }
        }




        private void linkSelectCotinouse_Click(object sender, RoutedEventArgs e)
        {
            // Checking of a continuous run of rows is left to the view model.
            _View.SelectContinous();
        }

        private void linkCancelSelect_Click(object sender, RoutedEventArgs e)
        {
            _View.CacelSelect();
        }

        private void linkEditPark_Click(object sender, RoutedEventArgs e)
        {
            Button actionButton = sender as Button;
            // This Tag is bound to the row's park info ID, the space the edit dialog opens (a space
            // without a user has one too).
            int intParkInfoID = int.Parse(actionButton.Tag.ToString());
            VEditParkUser v = new VEditParkUser(intParkInfoID);
            bool? blnResult = v.ShowDialog();
            if (blnResult == true)
            {
                _View.RefreshParkInfo();
            }
        }



        private void linkDeletePark_Click(object sender, RoutedEventArgs e)
        {
            // The button's Tag is read only after the user confirms the deletion.
            if (MessageBox.Show("确认要删除吗?", "确认", MessageBoxButton.OKCancel, MessageBoxImage.Exclamation) == MessageBoxResult.OK)
            {
                Button deleteActionButton = sender as Button;
                // This Tag is bound to the park info ID, which identifies the space itself.
                int intParkInfoID = int.Parse(deleteActionButton.Tag.ToString());
                _View.DeleteParkInfo(intParkInfoID);
            }
        }



        private void chkSelAllPark_Click(object sender, RoutedEventArgs e)
        {
            CheckBox chkSelAllPark = (CheckBox)sender;
            // IsChecked.Value assumes the box is checked or unchecked, never in its null
            // (indeterminate) state.
            _View.CheckAllPark(chkSelAllPark.IsChecked.Value);
        }



        private void menuSetBatchBeginDate_Click(object sender, RoutedEventArgs e)
        {
            if (_View.ListViewParkUserExt == null || _View.ListViewParkUserExt.Count(c => c.IsSelected) == 0)
            {
                MessageBox.Show("请勾选要设置的车位", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            VSelectDate v = new VSelectDate("批量修改开始日期");
            bool? blnResult = v.ShowDialog();
            if (blnResult == true)
            {
                // Dates belong to the space's user, so ParkUser IDs are sent and checked rows with
                // no user are skipped; three checked rows with one vacant space give two IDs.
                List<int> listID = _View.ListViewParkUserExt.Where(c => c.IsSelected && c.ViewParkUser.intParkUserID != null)
                                                            .Select(c => c.ViewParkUser.intParkUserID.Value)
                                                            .ToList();
                // SelectedDate.Value assumes the dialog only returns true with a date picked.
                Client.Gloabal.ApartmentServer.ParkUser_SetBatchBeginDate(listID, v.dtmSelectedDate.SelectedDate.Value);
                _View.RefreshParkInfo();
            }
        }



        private void menuSetBatchEndDate_Click(object sender, RoutedEventArgs e)
        {
            if (_View.ListViewParkUserExt == null || _View.ListViewParkUserExt.Count(c => c.IsSelected) == 0)
            {
                MessageBox.Show("请勾选要设置的车位", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            VSelectDate v = new VSelectDate("批量修改到期日期");
            bool? blnResult = v.ShowDialog();
            if (blnResult == true)
            {
                // As with the begin date, only checked rows that have a user contribute an ID, so
                // vacant spaces keep no end date.
                List<int> listID = _View.ListViewParkUserExt.Where(c => c.IsSelected && c.ViewParkUser.intParkUserID != null)
                                                            .Select(c => c.ViewParkUser.intParkUserID.Value)
                                                            .ToList();
                // The chosen date is applied to every collected user, and the grid is then
                // reloaded to show it.
                Client.Gloabal.ApartmentServer.ParkUser_SetBatchEndDate(listID, v.dtmSelectedDate.SelectedDate.Value);
                _View.RefreshParkInfo();
            }
        }

       
    }
}
