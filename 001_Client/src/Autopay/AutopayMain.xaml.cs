/*
 * Drives a batch over charge items. A wizard dialog collects a house code, building ID, date and
 * charge-setting IDs, and VMAutopayMain.Refresh then loads the matching items into
 * listViewChargeItem. The user ticks items, either singly or with check-all, clear or
 * select-continuous helpers on the view model. Start saves the ticked items through SaveData. If
 * any reports come back, they are shown in a VUnAutopayList dialog.
 */
namespace Client.Autopay
{
    using Client.Autopay.Views;
    using Client.ChargeClient.Views;
    using Model;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;

    public partial class AutopayMain : UserControl
    {
        private VMAutopayMain _View;

        public AutopayMain()
        {
            this.InitializeComponent();
            this._View = new VMAutopayMain();
            base.DataContext = this._View;
        }

        private void btnStart_Click(object sender, RoutedEventArgs e)
        {
            // At least one item must be ticked before confirmation is even asked.
            if (this._View.listViewChargeItem.Where<ViewChargeItemExt>(c=>c.blnChecked).Count() == 0) {
                MessageBox.Show("请选择要冲销的项", "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            } else {
                // The empty branch means Cancel or closing the box does nothing.
                if (MessageBox.Show("确认要冲销吗?", "确认", MessageBoxButton.OKCancel, MessageBoxImage.Question) != MessageBoxResult.OK) {
                } else {
                    // SaveData returns report rows, and the follow-up dialog opens only when at
                    // least one row came back.
                    List<ViewAutopayReport> refreshList = this._View.SaveData();
                    if (refreshList.Count > 0) {
                        VUnAutopayList windowUnAutopayList = new VUnAutopayList(refreshList);
                        windowUnAutopayList.ShowDialog();
                    }
                }
            }
        }

        private void btnWizard_Click(object sender, RoutedEventArgs e)
        {
            VAutopayWizard dialog = new VAutopayWizard();
            bool? nullable = dialog.ShowDialog();
            if ((nullable.GetValueOrDefault() && nullable.HasValue)) {
                // The date reaches Refresh as the integer produced by EnumHelper.intYearMonth, not
                // as a DateTime.
                this._View.Refresh(dialog.strHouseCode, dialog.intBuildingID, EnumHelper.intYearMonth(dialog.dtmAutopayDate), dialog.listChargeSettingID);
                // Both null and empty count as "nothing to process"; the user is warned, but the
                // empty result stays loaded.
                if ((this._View.listViewChargeItem == null || this._View.listViewChargeItem.Count == 0)) {
                    MessageBox.Show("没有数据需要冲销！", "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }
        }

        private void chkCheckAll_Click(object sender, RoutedEventArgs e)
        {
            CheckBox checkBox = (CheckBox) sender;
            // Assumes a two-state checkbox, because .Value on a null IsChecked throws
            // InvalidOperationException.
            this._View.CheckAll(checkBox.IsChecked.Value);
        }

        private void linkCancelSelect_Click(object sender, RoutedEventArgs e)
        {
            this._View.CacelSelect();
        }

        private void linkSelectCotinouse_Click(object sender, RoutedEventArgs e)
        {
            this._View.SelectContinous();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }
    }
}
