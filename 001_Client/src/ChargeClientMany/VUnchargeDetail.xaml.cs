/*
 * A dialog listing uncharged charge items, held by a VMUnchargeDetail built from the supplied
 * list. The OK and Cancel buttons set DialogResult, which closes the window when it is shown
 * modally and tells the caller the outcome. The delete button passes its Tag to RemoveItem. Two
 * menu handlers open selection dialogs seeded from the current items and pass the choices back to
 * the view model to filter what is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Client.ChargeClientMany.Views;
using Client.ChargeClient.Views;

namespace Client.ChargeClientMany
{
    /// <summary>
    /// VUnchargeDetail.xaml 的交互逻辑
    /// </summary>
    public partial class VUnchargeDetail : Window
    {
        public VMUnchargeDetail _View;

        public VUnchargeDetail(List<ViewChargeItemExt> listViewChargeItemExt)
        {
            this.InitializeComponent();

            _View = new VMUnchargeDetail(listViewChargeItemExt);

            this.DataContext = _View;
            // Brings the window to the foreground once it is bound.
            this.Activate();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void btnDeleteChargeItem_Click(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;
            // Throws if the Tag is null or not an integer.
            int intTag = int.Parse(button.Tag.ToString());
            _View.RemoveItem(intTag);
        }

        private void menuShowChargeItemByDate_Click(object sender, RoutedEventArgs e)
        {
            // With no items there is nothing to filter, so no dialog opens.
            if (_View.listViewChargeItemExt == null ||
                _View.listViewChargeItemExt.Count == 0)
            {
                return;
            }

            // The earliest start and the latest end across all items seed the date dialog. Min and
            // Max skip nulls and return null only if every value is null.
            DateTime? dtmMinCiDate = _View.listViewChargeItemExt.Min(c => c.ViewChargeItem.dtmStartDate);
            DateTime? dtmMaxCiDate = _View.listViewChargeItemExt.Max(c => c.ViewChargeItem.dtmEndDate);
            ChargeClient.VSelectGenDate dialog = new ChargeClient.VSelectGenDate(dtmMinCiDate, dtmMaxCiDate);

            if (dialog.ShowDialog() == true)
            {
                // Either picker date may be null when passed on.
                _View.ShowChargeItemByDate(dialog.dtpStartDate.SelectedDate, dialog.dtpEndDate.SelectedDate);
            }
        }

        private void menuShowChargeItemByChargeSettingIDs_Click(object sender, RoutedEventArgs e)
        {
            if (_View.listViewChargeItemExt == null ||
                _View.listViewChargeItemExt.Count == 0)
            {
                return;
            }

            // Builds one entry per distinct setting ID, keeping the first name seen. Items with
            // IDs 5, 5 and 7 give two entries.
            Dictionary<int, string> dicAllCiSetting = new Dictionary<int, string>();
            foreach (ViewChargeItemExt chargeItemExt in _View.listViewChargeItemExt)
            {
                if (!dicAllCiSetting.ContainsKey(chargeItemExt.ViewChargeItem.intChargeSettingID))
                {
                    dicAllCiSetting.Add(chargeItemExt.ViewChargeItem.intChargeSettingID, chargeItemExt.ViewChargeItem.strSettingName);
                }
            }

            ChargeClient.VSelectChargeSetting dialog = new ChargeClient.VSelectChargeSetting(dicAllCiSetting);
            if (dialog.ShowDialog() == true)
            {
                // Receives the setting IDs chosen in the dialog.
                _View.ShowChargeItemBySettingIDs(dialog.listSelectedSettingID);
            }
        }
    }
}
