/*
 * Code-behind for the charge setting screen. It has a tree of charge settings and a list of the
 * selected setting's details. Each handler opens a dialog or asks for confirmation, then tells the
 * VMChargeSettingMain to reload or change data. Handlers that rename or delete a setting also
 * reload Gloabal.ListChargeSetting, the global list other views read. A context menu on the detail
 * list builds a submenu for moving details to another setting of the same charge type.
 */
using Client.ChargeSettingManage.Views;
using Client.Autopay.Views;
using Model;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
namespace Client.ChargeSettingManage
{
    /// <summary>
    /// description：收费设置主界面
    /// create date:2011-12-01
    /// </summary>
    public partial class VChargeSettingMain : UserControl
    {
        /// <summary>
        /// 视图对象
        /// </summary>
        VMChargeSettingMain _View;

        /// <summary>
        /// 构造函数
        /// </summary>
        public VChargeSettingMain()
        {
            InitializeComponent();
            _View = new VMChargeSettingMain();
            this.DataContext = _View;
        }

        /// <summary>
        /// 添加收费项目
        /// </summary>
        private void menuAddChargeSetting_Click(object sender, RoutedEventArgs e)
        {
            VAddChargeSetting win = new VAddChargeSetting();
            win.ShowDialog();
            // Reloads only when the dialog reports an addition. Closing it without adding skips
            // the server call.
            if (win.blnAdded)
            {
                _View.RefreshChargeSetting();
            }

        }

        /// <summary>
        /// 修改收费项目
        /// </summary>
        private void btnEditChargeSetting_Click(object sender, RoutedEventArgs e)
        {
            // Needs a selected charge setting, because the setting's id is read from
            // SelectedChargeSetting.
            VEditChargeSetting win = new VEditChargeSetting(_View.SelectedChargeSetting.EntityChargeSetting.intChargeSettingID);
            if (win.ShowDialog() == true)
            {
                // The new name is copied into the tree's entity so the tree shows it without a
                // reload.
                _View.SelectedChargeSetting.EntityChargeSetting.strChargeName = win.txtChargeName.Text;
               
                // Reloaded so views that read the global list, such as ConvertStatusToBool, see
                // the change.
                Gloabal.ListChargeSetting = Gloabal.ApartmentServer.ChargeSetting_GetList(Gloabal.intApartmentInfoID);
            }
        }

        private void trvChargeSetting_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Only EntityChargeSettingExt nodes count as a selection. Selecting any other node
            // clears IsSelectedChargeSetting but leaves SelectedChargeSetting as it was.
            if (trvChargeSetting.SelectedItem is EntityChargeSettingExt)
            {
                _View.SelectedChargeSetting=(EntityChargeSettingExt)trvChargeSetting.SelectedItem;   
                _View.IsSelectedChargeSetting = true;
            }
            else
            {
                _View.IsSelectedChargeSetting = false;
              
            }

        }

       

        /// <summary>
        /// 删除收费项目
        /// </summary>
        private void linkDeleteDetail_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            // The clicked button's Tag carries the detail id, and it must parse as an int.
            int intChargeSettingDetailID = int.Parse(btn.Tag.ToString());

            DeleteChargeSettingDetail(intChargeSettingDetailID);
        }

        private void linkDeleteChargeSetting_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("删除收费项目会删除相关的收费标准，已收未收费数据，确认要删除吗", "警告", MessageBoxButton.OKCancel, MessageBoxImage.Warning) == MessageBoxResult.OK)
            {    
                _View.DeleteSelectedChargeSetting();

                // Reloaded after the deletion so the global list no longer holds the deleted
                // setting.
                Gloabal.ListChargeSetting = Gloabal.ApartmentServer.ChargeSetting_GetList(Gloabal.intApartmentInfoID);
            }
        }
        /// <summary>
        ///显示排序窗口
        /// </summary>
        private void linkSortChargeSetting_Click(object sender, RoutedEventArgs e)
        {

            // The sort dialog is not opened when there are no settings. A message is shown
            // instead.
            if (_View.ListChargeSetting == null || _View.ListChargeSetting.Count == 0)
            {
                MessageBox.Show("没有收费项目需要排序", "", MessageBoxButton.OK, MessageBoxImage.Error); 
                return;
            }

            VChargeSettingSort win = new VChargeSettingSort();
            if (win.ShowDialog() == true)
            {
                // The tree is reloaded only when the sort dialog returns true.
                _View.RefreshChargeSetting();
            }
        }

        private void linkAddSettingDetail_Click(object sender, RoutedEventArgs e)//添加收费标准
        {
            // Opens the add dialog for the selected setting and reloads details only when the
            // dialog sets blnAddedData.
            VAddChargeSettingDetail win = new VAddChargeSettingDetail(_View.SelectedChargeSetting.EntityChargeSetting.intChargeSettingID);
            win.ShowDialog();
            if (win.blnAddedData)
            {
                _View.RefreshChargeSettingDetail();
            }
        }

        #region charge setting detail
        private void linkEditChargeSettingDetail_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            int intChargeSettingDetailID = int.Parse(btn.Tag.ToString());

          EditChargeSettingDetail(intChargeSettingDetailID);
        }

        private void menuDeleteDetail_Click(object sender, RoutedEventArgs e)
        {
            // The menu and double-click handlers do nothing when no detail row is selected.
            if (_View.SelectedSettingDetail == null)
            {
                return;
            }
            DeleteChargeSettingDetail(_View.SelectedSettingDetail.intChargeSettingDetailID);
        }

        private void menuEditDetail_Click(object sender, RoutedEventArgs e)
        {
            if (_View.SelectedSettingDetail == null)
            {
                return;
            }
            EditChargeSettingDetail(_View.SelectedSettingDetail.intChargeSettingDetailID);
        }

        private void listSettingDetail_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (_View.SelectedSettingDetail == null)
            {
                return;
            }
            EditChargeSettingDetail(_View.SelectedSettingDetail.intChargeSettingDetailID);
        }
        #endregion

        #region 帮助方法
        /// <summary>
        /// 编辑收费标准
        /// </summary>
        /// <param name="intChargeSettingDetailID"></param>
        private void EditChargeSettingDetail(int intChargeSettingDetailID)
        {
            VEditChargeSettingDetail win = new VEditChargeSettingDetail(intChargeSettingDetailID);
           
            if (win.ShowDialog() == true)
            {
                // Shared by the button, menu and double-click paths. Details are reloaded only
                // when the edit dialog returns true.
                _View.RefreshChargeSettingDetail();
            }
        }


        /// <summary>
        /// 删除收费标准
        /// </summary>
        private void DeleteChargeSettingDetail(int intChargeSettingDetailID)
        {
            if (MessageBox.Show("删除收费标准后，所有使用了此标准的已收费数据，客户资料中的收费标准都将删除，确认要删除吗?", "确认", MessageBoxButton.OKCancel, MessageBoxImage.Warning) == MessageBoxResult.OK)
            {
                // Runs only after the user confirms with OK.
                _View.DeleteSettingDetail( intChargeSettingDetailID);
            }
        }     

        /// <summary>
        /// 显示收费设置，移动到其它收费项目
        /// </summary>
        private void ContextSettingDetail_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // This event fires whenever the menu's visibility changes, so the rebuild below is
            // guarded.
            ContextMenu contextMenu = (ContextMenu)sender;
            foreach (var item in contextMenu.Items)
            {
                if (!(item is MenuItem))
                {
                    continue;
                }
                MenuItem menuItem = (MenuItem)item;
                if (menuItem.Name != "menuMoveToSetting")
                {
                    continue;
                }

                // The move item's Tag holds the id of the setting its submenu was last built for.
                // If that setting is still selected, the method stops and keeps the existing
                // submenu.
                if (menuItem.Tag != null && menuItem.Tag.ToString() == _View.SelectedChargeSetting.EntityChargeSetting.intChargeSettingID.ToString())
                {
                    return;
                }

                menuItem.Items.Clear();

                // Adds one entry per other setting with the same charge type as the selected one.
                // The selected setting itself is excluded.
                foreach (EntityChargeSetting info in _View.ListChargeSetting.Where(c => c.intChargeType == _View.SelectedChargeSetting.EntityChargeSetting.intChargeType && c.intChargeSettingID != _View.SelectedChargeSetting.EntityChargeSetting.intChargeSettingID))
                {
                    MenuItem itemSub = new MenuItem();
                    itemSub.Header = info.strChargeName;
                    itemSub.Tag = info.intChargeSettingID;
                    itemSub.Click += new RoutedEventHandler(itemSub_Click);
                    menuItem.Items.Add(itemSub);

                }

                // Recorded after the rebuild so the next opening for the same setting reuses this
                // submenu.
                menuItem.Tag = _View.SelectedChargeSetting.EntityChargeSetting.intChargeSettingID;
            }

        }
        /// <summary>
        /// 移动到收费项目
        /// </summary>
        private void itemSub_Click(object sender, RoutedEventArgs e)
        {
            MenuItem item = (MenuItem)sender;

            // The Tag holds the target setting's id as set when the submenu was built. It is
            // turned to text and parsed back to an int.
            int intChargeSettingID = int.Parse(item.Tag.ToString());

            _View.MoveToChargeSetting(intChargeSettingID);
        }

       

        #endregion
    }
}
