/*
 * Window for listing client charge-setting rows and editing them one at a time or in batches. All
 * data and actions live in a VMMain view model, which is created once and serves as the
 * DataContext. Each handler checks that rows exist or are ticked through their blnIsSelected flag,
 * and asks for confirmation or opens a sub-dialog. Only then does it call the matching view-model
 * method. After the add-detail dialog returns true, the list is reloaded with Refresh.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Client.CommonForm;
using Client.ClientFromChargeSetting.Views;
using Client.ClientManage;

namespace Client.ClientFromChargeSetting
{
    /// <summary>
    /// VMain.xaml 的交互逻辑
    /// </summary>
    public partial class VMain : Window
    {
        /// <summary>
        /// Every handler reads this same instance, so listViewClientAndSetting is the list the
        /// bindings display.
        /// </summary>
        VMMain _View;

        public VMain()
        {
            InitializeComponent();
            _View = new VMMain();
            this.DataContext = _View;
            this.Activate();//获取焦点            
        }

        //全选
        private void chkSelAllClient_Click(object sender, RoutedEventArgs e)
        {
            CheckBox chkSelHead = sender as CheckBox;
            // If the header checkbox were three-state and null, .Value would throw; a two-state
            // box passes true or false.
            _View.CheckAll(chkSelHead.IsChecked.Value);
        }

        //查看详细
        private void btnViewDetail(object sender, RoutedEventArgs e)
        {
        }

        //删除
        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("确认要删除吗", "", MessageBoxButton.OKCancel, MessageBoxImage.Question) != MessageBoxResult.OK)
            {
                return;
            }
            Button btn = sender as Button;

            // The button's Tag holds the row's ID. int.Parse throws if the Tag is not integer
            // text, and a null Tag throws before that; in both cases the user has already
            // confirmed.
            int intClientAndSettingID = int.Parse(btn.Tag.ToString());

            this._View.DeleteChargeRelation(intClientAndSettingID);
        }

        //查询
        private void linkQuery_Click(object sender, RoutedEventArgs e)
        {
            _View.Refresh();
        }

        //批量删除
        private void linkBatchDelete_Click(object sender, RoutedEventArgs e)
        {
            // The null check runs before Count, so an unloaded list and a list with no ticked rows
            // give the same warning.
            if (_View.listViewClientAndSetting == null || _View.listViewClientAndSetting.Count(c => c.blnIsSelected) == 0)
            {
                MessageBox.Show("请选择要删除的项", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            if (MessageBox.Show("确认要删除吗", "", MessageBoxButton.OKCancel, MessageBoxImage.Question) != MessageBoxResult.OK)
            {
                return;
            }
            // BatchDelete takes no arguments, so it works from the same blnIsSelected flags that
            // were checked above.
            _View.BatchDelete();
        }

        //批量修改开始时间
        private void menuBatchEditStartDay_Click(object sender, RoutedEventArgs e)
        {
            if (_View.listViewClientAndSetting == null || _View.listViewClientAndSetting.Count(c => c.blnIsSelected) == 0)
            {
                MessageBox.Show("请选择要修改的项", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            VSelectChargeStartDay win = new VSelectChargeStartDay();

            if (win.ShowDialog() == true)
            {
                // .Value throws on an empty SelectedDate, so this relies on the dialog returning
                // true only when a date has been picked.
                _View.BatchEditChargeStartDay(win.dtpChargeStartDay.SelectedDate.Value);
            }
        }

        //批量修改结束时间
        private void menuBatchEditEndDay_Click(object sender, RoutedEventArgs e)
        {
            if (_View.listViewClientAndSetting == null || _View.listViewClientAndSetting.Count(c => c.blnIsSelected) == 0)
            {
                MessageBox.Show("请选择要修改的项", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            VSelectChargeEndDay win = new VSelectChargeEndDay();

            if (win.ShowDialog() == true)
            {
                bool blnReslt;

                // Every ticked row is checked before anything is saved. The first row whose start
                // day is later than the new end day shows its house code and stops the whole
                // batch. A null end day passes every row, so clearing the end date is allowed.
                foreach (var item in _View.listViewClientAndSetting.Where(c => c.blnIsSelected))
                {
                    blnReslt = win.dtmChargeEndDay.HasValue ? item.dtmChargeStartDay <= win.dtmChargeEndDay : true;

                    if (!blnReslt)
                    {
                        MessageBox.Show("设置的结束时间不能小于开始时间，编号是：" + item.strHouseCode, "", MessageBoxButton.OK, MessageBoxImage.Hand);
                        return;
                    }
                }

                _View.BatchEditChargeEndDay(win.dtmChargeEndDay);
            }
        }

        //导出excel
        private void linkExportExcel_Click(object sender, RoutedEventArgs e)
        {
            // Only a null or empty list is refused here; no rows need to be ticked.
            if (_View.listViewClientAndSetting == null || _View.listViewClientAndSetting.Count == 0)
            {
                MessageBox.Show("没有数据需要导出", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            _View.ExportExcel();
        }

        //连续设置
        private void btnContinuous_Click(object sender, RoutedEventArgs e)
        {
            _View.SetContinuous();
        }

        //取消连续设置
        private void btnUnSelected_Click(object sender, RoutedEventArgs e)
        {
            _View.UnSelected();
        }

        //返回
        private void linkReturn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        //新增收费设置明细
        private void menuAddSettingDetail_Click(object sender, RoutedEventArgs e)
        {
            if (_View.listViewClientAndSetting == null || _View.listViewClientAndSetting.Count(c => c.blnIsSelected) == 0)
            {
                MessageBox.Show("请勾选要操作的客户", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Distinct removes repeated client IDs among the ticked rows, so the count is of
            // clients, not rows.
            var listClientIDs = _View.listViewClientAndSetting.Where(c => c.blnIsSelected).Select(c => c.intClientID).Distinct().ToList();//选中的客户

            string clientNames = string.Empty;
            // Names are de-duplicated separately and capped at ten for the caption. For example,
            // twelve distinct clients give ten names, then "...", then the count 12.
            var listClienNames = _View.listViewClientAndSetting.Where(c => c.blnIsSelected).Select(c => c.strClientName).Distinct().Take(10);
            foreach (var item in listClienNames)
            {
                clientNames += item + " ";
            }
            if (listClientIDs.Count > 10)
            {
                clientNames += "...";
            }
            clientNames += string.Format("共{0}位客户", listClientIDs.Count);

            VAddSettingForManyClient win = new VAddSettingForManyClient(clientNames, listClientIDs);

            if (win.ShowDialog() == true)
            {
                _View.Refresh();
            }
        }

        //批量修改收费设置明细
        private void menuBatchEditChargeSettingDetail_Click(object sender, RoutedEventArgs e)
        {
            if (_View.listViewClientAndSetting == null || _View.listViewClientAndSetting.Count(c => c.blnIsSelected) == 0)
            {
                MessageBox.Show("请勾选要操作的客户", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            VSelectChargeSettingDetail win = new VSelectChargeSettingDetail();

            if (win.ShowDialog() == true)
            {
                // Only the chosen detail's ID is passed on, so SelectedChargeSettingDetail must be
                // non-null whenever the dialog returns true.
                _View.BatchEditChargeSettingDetail(win._View.SelectedChargeSettingDetail.intChargeSettingDetailID);
            }
        }

  
    }
}
