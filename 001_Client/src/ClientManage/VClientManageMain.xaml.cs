/*
 * Code-behind for a WPF user control that manages buildings and the clients (houses) listed under
 * them. The constructor makes a VMClientManageMain the DataContext and sets up house-code
 * autocomplete; every handler then reads or changes that one view model, mainly
 * SelectedBuildingExt and ListClient. Batch actions collect the rows whose IsSelected is true, map
 * them to intHouseID or intClientID to suit the server call, send them through
 * Gloabal.ApartmentServer and then call RefreshClientList. Building actions open modal dialogs and
 * reload the tree only when the dialog reports success. Many handlers stop with a message box when
 * no building or client is selected.
 */
using Client.ClientManage.Views;
using Client.CommonForm.Views;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using dragonz.actb.control;
using System.Windows.Controls.Primitives;
using Model;
using dragonz.actb.provider;

namespace Client.ClientManage
{
    /// <summary>
    /// VClientManageMain.xaml 的交互逻辑
    /// </summary>
    public partial class VClientManageMain : UserControl
    {
        /// <summary>
        /// Created once in the constructor and shared by every handler below, which all use it
        /// without a null check.
        /// </summary>
        VMClientManageMain _View;

        public VClientManageMain()
        {
            this.InitializeComponent();

            // _View has to exist before RefreshMoveToBuildingMenu runs at the end of the
            // constructor, because that method reads _View.ListBuilding.
            _View = new VMClientManageMain();
            this.DataContext = _View;
            txtHouseCode.ItemsSource = Gloabal.listHouseCode;
            // The list and the autocomplete provider both use Gloabal.listHouseCode, and
            // AutoAppend is switched on for the autocomplete manager.
            txtHouseCode.AutoCompleteManager.DataProvider = new SimpleStaticDataProvider(Gloabal.listHouseCode);
            txtHouseCode.AutoCompleteManager.AutoAppend = true;

            //菜单相关
            RefreshMoveToBuildingMenu();
        }
        #region 右键菜单点击事件

        private void RefreshMoveToBuildingMenu()
        {
            // Clearing first keeps repeated refreshes from stacking duplicate entries; each
            // refresh builds new MenuItem objects, so the old Click subscriptions go away with the
            // old items.
            this.menuMoveToBuilding.Items.Clear();
            foreach (var objBuilding in _View.ListBuilding)
            {
                // Move-to-building submenus are built from ListBuilding as it now is, and again
                // each time the batch menu opens. Each Tag holds that building's intBuildingID.
                MenuItem objSubMenu = new MenuItem();
                objSubMenu.Header = objBuilding.strBuildingName;
                objSubMenu.Tag = objBuilding.intBuildingID;
                // Every submenu shares one handler, so the target building is known only from the
                // item's Tag.
                objSubMenu.Click +=new RoutedEventHandler(objSubMenu_Click);
                this.menuMoveToBuilding.Items.Add(objSubMenu);
            }
        }

        /// <summary>
        /// Buildings added, renamed, sorted or deleted since the last opening are shown as they are.
        /// </summary>
        private void menuBatch_SubmenuOpened(object sender, RoutedEventArgs e)
        {
            // SubmenuOpened bubbles up from the nested submenus too; only the batch menu's own
            // opening counts.
            if (e.OriginalSource == sender)
            {
                RefreshMoveToBuildingMenu();
            }
        }

        void objSubMenu_Click(object sender, RoutedEventArgs e)
        {
            // Selection comes from the IsSelected flag on the view-model rows, not from the grid's
            // own selection.
            if (_View.ListClient.Count(c => c.IsSelected == true) == 0)
            {
                MessageBox.Show("请勾选要设置的客户", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // House_SetBatchBuildingID takes house IDs, so ticked rows are mapped to intHouseID;
            // rows for houses 5, 8 and 9 become the list [5, 8, 9].
            var select = _View.ListClient.Where(c => c.IsSelected == true).Select(c => c.ViewClient.intHouseID).ToList();
            MenuItem menu = sender as MenuItem;
            // The Tag holds the int set in RefreshMoveToBuildingMenu; ToString and int.Parse turn
            // it back into a number.
            int intBuildingID = int.Parse(menu.Tag.ToString());
            Gloabal.ApartmentServer.House_SetBatchBuildingID( select, intBuildingID);
            // Reloading after the server call lets the moved houses show their new building.
            _View.RefreshClientList();
        }

        #endregion

        #region 控件事件
        private void trvBuilding_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Tree selections that are not EntityBuildingExt are ignored, and the current
            // SelectedBuildingExt stays as it was.
            if (trvBuilding.SelectedItem is EntityBuildingExt)
            {
                // Buildings are compared by intBuildingID rather than by reference, so another
                // object for the same building does not cause a new assignment.
                EntityBuildingExt objEditBuilding = (EntityBuildingExt)trvBuilding.SelectedItem;
                //可能切换楼层
                if (_View.SelectedBuildingExt == null || objEditBuilding.EntityBuilding.intBuildingID != _View.SelectedBuildingExt.EntityBuilding.intBuildingID)
                {
                    _View.SelectedBuildingExt = ((EntityBuildingExt)trvBuilding.SelectedItem);
                }
            }
        }

    

    #endregion

    #region 链接点击事件
    private void btnQuery_Click(object sender, RoutedEventArgs e)
        {
            // The flag is set to false before the refresh, so this query runs with
            // blnHaveBuildingIDFilter off.
            _View.blnHaveBuildingIDFilter = false;
            _View.RefreshClientList();
        }
       
        private void linkAddBuilding_Click(object sender, RoutedEventArgs e)
        {
            VAddBuilding objAdd = new VAddBuilding();
            // ShowDialog returns a nullable bool; only an explicit true reloads the tree, so
            // cancelling or closing the dialog changes nothing.
            if (objAdd.ShowDialog()==true)
            {
                _View.RefreshBuilding();
            }
        }

        private void linkDeleteBuilding_Click(object sender, RoutedEventArgs e)
        {
            if (_View.SelectedBuildingExt == null)
            {
                MessageBox.Show("请选择要删除的楼宇", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // The confirmation names the selected building, and the delete runs only when OK is
            // pressed.
            if (MessageBox.Show(  "删除楼宇将删除所有楼宇的相关数据，如收费数据，客户资料等 \r\n确认要删除楼宇：\""
                + _View.SelectedBuildingExt.EntityBuilding.strBuildingName 
                + "\"吗?", "确认"
                , MessageBoxButton.OKCancel, MessageBoxImage.Warning) ==
                MessageBoxResult.OK)
            {
                // DeleteBuilding takes no argument and is called while SelectedBuildingExt is
                // still set; the tree is reloaded only after it.
                _View.DeleteBuilding();
                _View.RefreshBuilding();
            }
        }

        private void linkEditBuilding_Click(object sender, RoutedEventArgs e)
        {
            if (_View.SelectedBuildingExt == null)
            {
                MessageBox.Show("请选择要修改的楼宇", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            VEditBuilding objEdit = new VEditBuilding(_View.SelectedBuildingExt.EntityBuilding.intBuildingID);
            if (objEdit.ShowDialog() == true)
            {
                // The new name is copied onto the entity already in the tree. A full
                // RefreshBuilding follows only when the dialog's parent ID differs from the
                // entity's, because only then does the node change place.
                _View.SelectedBuildingExt.EntityBuilding.strBuildingName = objEdit.txtBuildingName.Text;
                if (_View.SelectedBuildingExt.EntityBuilding.intParentBuildingID != objEdit._View.EditedBuilding.intParentBuildingID)
                {
                    _View.RefreshBuilding ();
                }
               
            }
        }

        private void linkSortBuilding_Click(object sender, RoutedEventArgs e)
        {
            VSortBuilding v = new VSortBuilding();
            if (v.ShowDialog() == true)
            {
                _View.RefreshBuilding();
            }
        }

        private void linkEditClient_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            // The edit button's Tag is bound to ViewClient.intHouseID: VEditClient edits a house and its
            // residents.
            int intHouseID = int.Parse(btn.Tag.ToString());
            // A true result from the edit dialog reloads the client list.
            VEditClient objEditClient = new VEditClient( intHouseID);
            if (objEditClient.ShowDialog() == true)
            {
                _View.RefreshClientList();
            }
        }

        private void linkDeleteClient_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("删除客户将删除相应的收费据，确认要删除吗?", "确认"
                , MessageBoxButton.OKCancel, MessageBoxImage.Warning) ==
                MessageBoxResult.OK)
            {
                Button btn = sender as Button;
                // The button's Tag is parsed and passed to DeleteHouse; no client-list refresh is
                // called here.
                int intClientID = int.Parse(btn.Tag.ToString());
                _View.DeleteHouse(intClientID);
            }
        }

        private void chkSelAllClient_Click(object sender, RoutedEventArgs e)
        {

            CheckBox chk = (CheckBox)sender;
            // Value needs IsChecked to be non-null, which holds only while the checkbox is not in
            // its indeterminate state.
            _View.CheckAllClient(chk.IsChecked.Value);

        }
        /// <summary>
        /// 批量删除客户
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkDeleteClientBatch_Click(object sender, RoutedEventArgs e)
        {
            // A null list and an empty selection both end in the same warning.
            if (_View.ListClient == null || _View.ListClient.Count(c => c.IsSelected == true) == 0)
            {
                MessageBox.Show("请勾选要删除的客户", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            if (MessageBox.Show("删除客户将删除相应的收费据，确认要删除吗?", "确认"
                               , MessageBoxButton.OKCancel, MessageBoxImage.Warning) ==
                               MessageBoxResult.OK)
            {
                // DeleteHouseBatch takes no arguments and works from the view model's own state.
                _View.DeleteHouseBatch();
            }
        }

        private void linkAddClient_Click(object sender, RoutedEventArgs e)
        {
            if (_View.SelectedBuildingExt == null)
            {
                MessageBox.Show("请选择要在哪栋楼宇添加客户", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            VAddClient objAdd = new VAddClient(_View.SelectedBuildingExt.EntityBuilding.intBuildingID);
            objAdd.ShowDialog();
            // Success is read from the dialog's blnAdded field, not from ShowDialog's result, so
            // the list reloads whenever a client was added, however the dialog was closed.
            if (objAdd.blnAdded)
            {
                _View.RefreshClientList();
            }
        }

        private void menuAddSettingDetail_Click(object sender, RoutedEventArgs e)
        {
            if (_View.ListClient.Count(c => c.IsSelected == true) == 0)
            {
                MessageBox.Show("请勾选要操作的客户", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // The settings dialog works on client IDs, unlike the house-based batch setters.
            var select = _View.ListClient.Where(c => c.IsSelected == true).Select(c => c.ViewClient.intClientID).ToList();
            //加入设置
            string strTips = string.Empty;
            // The prompt lists at most ten names, each followed by a space, then adds "..." when
            // more are selected and finally the total; with 12 ticked rows it shows ten names,
            // "..." and the count 12.
            var select10 = _View.ListClient.Where(c => c.IsSelected == true).Take(10).Select(c=> c.ViewClient);//取前十个客户
            foreach (var objItem in select10)
            {
                strTips += objItem.strClientName + " ";
            }
            if (select.Count > 10)
            {
                strTips += "...";
            }
            strTips += string.Format("共{0}位客户", select.Count);
            
            VAddSettingForManyClient v = new VAddSettingForManyClient(strTips  ,select);
            if (v.ShowDialog() == true)
            {
                _View.RefreshClientList();
            }
        }

        private void menuSetBatchBuildingStatus_Click(object sender, RoutedEventArgs e)
        {
            if (_View.ListClient == null || _View.ListClient.Count(c => c.IsSelected == true) == 0)
            {
                MessageBox.Show("请勾选要设置的客户", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Nothing is sent unless the status dialog returns true.
            VSelectBuildingStatus v = new VSelectBuildingStatus();
            if (v.ShowDialog() == true)
            {
                // The dialog lets exactly one status be chosen.
                int intBuildingStatus = v._View.listBuildingStatus.Single(c => c.IsSelected == true).EntityTextValueConfig.intValue;
                // Building status is set per house, so house IDs are sent.
                var select = _View.ListClient.Where(c => c.IsSelected == true).Select(c => c.ViewClient.intHouseID).ToList();
                Gloabal.ApartmentServer.House_SetBatchBuildingStatus(select, intBuildingStatus);
                _View.RefreshClientList();
            }
        }

        private void menuSetBatchFloorArea_Click(object sender, RoutedEventArgs e)
        {
            if (_View.ListClient == null || _View.ListClient.Count(c => c.IsSelected == true) == 0)
            {
                MessageBox.Show("请勾选要设置的客户", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            VSelectArea v = new VSelectArea("批量修改建筑面积");
            if (v.ShowDialog() == true)
            {
                var select = _View.ListClient.Where(c => c.IsSelected == true).Select(c => c.ViewClient.intHouseID).ToList();
                // The area setters send the logged-in user's strRealName together with the house
                // IDs and the area the dialog returns in m_decArea.
                Gloabal.ApartmentServer.House_SetBatchFloorArea(Gloabal.LoginUser.strRealName,select, v.m_decArea);
                _View.RefreshClientList();
            }
        }

        private void menuSetBatchInsideArea_Click(object sender, RoutedEventArgs e)
        {
            if (_View.ListClient == null || _View.ListClient.Count(c => c.IsSelected == true) == 0)
            {
                MessageBox.Show("请勾选要设置的客户", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // The dialog title uses Gloabal.objDisplayAlias, so it shows the configured label for
            // inside area instead of fixed text.
            VSelectArea v = new VSelectArea("批量修改" + Gloabal.objDisplayAlias.decInsideArea);
            if (v.ShowDialog() == true)
            {
                var select = _View.ListClient.Where(c => c.IsSelected == true).Select(c => c.ViewClient.intHouseID).ToList();
                Gloabal.ApartmentServer.House_SetBatchInsideArea(Gloabal.LoginUser.strRealName, select, v.m_decArea);
                _View.RefreshClientList();
            }
        }

        private void menuSetBatchSharedArea_Click(object sender, RoutedEventArgs e)
        {
            if (_View.ListClient == null || _View.ListClient.Count(c => c.IsSelected == true) == 0)
            {
                MessageBox.Show("请勾选要设置的客户", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // Same pattern as the floor- and inside-area handlers, with the shared-area alias in
            // the title.
            VSelectArea v = new VSelectArea("批量修改" + Gloabal.objDisplayAlias.decSharedArea);
            if (v.ShowDialog() == true)
            {
                var select = _View.ListClient.Where(c => c.IsSelected == true).Select(c => c.ViewClient.intHouseID).ToList();
                Gloabal.ApartmentServer.House_SetBatchSharedArea(Gloabal.LoginUser.strRealName,select, v.m_decArea);
                _View.RefreshClientList();
            }
        }

        private void menuSetBatchClientMemo_Click(object sender, RoutedEventArgs e)
        {
            if (_View.ListClient == null || _View.ListClient.Count(c => c.IsSelected == true) == 0)
            {
                MessageBox.Show("请勾选要设置的客户", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            
            VSelectClientMemo v = new VSelectClientMemo();
            if (v.ShowDialog() == true)
            {
                // The memo belongs to the client, so client IDs are sent with the dialog's text.
                var select = _View.ListClient.Where(c => c.IsSelected == true).Select(c => c.ViewClient.intClientID).ToList();
                Gloabal.ApartmentServer.Client_SetBatchClientMemo( select, v.txtClientMemo.Text);
                _View.RefreshClientList();
            }
        }

        private void menuClientFromChargeSetting_Click(object sender, RoutedEventArgs e)
        {
            Client.ClientFromChargeSetting.VMain v = new ClientFromChargeSetting.VMain();
            // The dialog's result is ignored and the client list is not reloaded afterwards.
            v.ShowDialog();
        }
        #endregion

       

        private void linkSortClient_Clik(object sender, RoutedEventArgs e)
        {
            VSortClient v = new VSortClient();
            if ( v.ShowDialog()== true)
            {
                _View.RefreshClientList();
            }
        }

        private void linkClientAccount_Click(object sender, RoutedEventArgs e)
        {
            Hyperlink hy = sender as Hyperlink;
            // The hyperlink's Tag is parsed as the client ID for the account-detail dialog.
            int intClientID = int.Parse(hy.Tag.ToString());
            Client.CommonForm.VClientAccountDetail v = new CommonForm.VClientAccountDetail(intClientID);
            v.ShowDialog();
        }

        private void linkSelectCotinouse_Click(object sender, RoutedEventArgs e)
        {
            // Both selection helpers are left to the view model, which changes the IsSelected
            // flags that the batch handlers read.
            _View.SelectContinous();
        }

        private void linkCancelSelect_Click(object sender, RoutedEventArgs e)
        {
            _View.CacelSelect();
        }

        private void menuSendClientMsg_Click(object sender, RoutedEventArgs e)
        {
            if (_View.ListClient.Count(c => c.IsSelected == true) == 0)
            {
                MessageBox.Show("请选择要发送短信的客户", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // Counts ticked rows with no SMS phone. All empty stops here; some empty asks before
            // going on; none empty goes straight to the dialog. With 5 ticked and 2 empty, the
            // prompt names 2, and OK passes the other 3.
            int intEmptyCount = _View.ListClient.Count(c => c.IsSelected == true && string.IsNullOrEmpty(c.ViewClient.strSMPhone));
            if (intEmptyCount == _View.ListClient.Count(c => c.IsSelected == true))
            {
                //所有都空
                MessageBox.Show("没有客户录入短信号码，不能发送短信", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            if (intEmptyCount > 0)
            {
                string strTips = string.Format("有{0}个客户没有录入短信号码，继续对其它客户发送短信吗", intEmptyCount);
                if (MessageBox.Show(strTips, "", MessageBoxButton.OKCancel, MessageBoxImage.Hand) != MessageBoxResult.OK)
                {
                    return;
                }
            }
            // Only ticked rows that have an SMS phone are passed, as pairs of intClientID and
            // strClientName.
            var lisstSetOwner = _View.ListClient.Where(c => c.IsSelected == true && !string.IsNullOrEmpty(c.ViewClient.strSMPhone)).Select(c => new KeyValuePair<int, string>(c.ViewClient.intClientID, c.ViewClient.strClientName)).ToList();
            VSendClientMsg v = new VSendClientMsg(lisstSetOwner);
            v.ShowDialog();
        }

        /// <summary>
        /// 抽取
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuParsePhone_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("确实要抽取吗？", "", MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK)
            {
                // The server call is scoped by Gloabal.intApartmentInfoID, not by the ticked rows,
                // and its returned count is shown to the user.
                int intCount = Gloabal.ApartmentServer.Client_CopyPhoneToSmsPhone(Gloabal.intApartmentInfoID);
                MessageBox.Show("一共抽取了" + intCount.ToString() + "个短信号码", "", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        private void menuExportExcel_Click(object sender, RoutedEventArgs e)
        {
            // Export is refused when the list is null or empty; otherwise ExportExcel runs on the
            // view model's data.
            if (_View.ListClient == null || _View.ListClient.Count == 0)
            {
                MessageBox.Show("没有数据需要导出", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            _View.ExportExcel();
        }

    }
}
