/*
 * Per-day money report screen. The constructor builds a VMMoneyByDay view model and makes it the
 * DataContext, and every handler reads its date range, selected filters and bound table. Each
 * detail hyperlink opens a detail window: a link whose Tag carries a day covers only that day, and
 * one without covers the view model's whole start–end range. Query and export hand the work to the
 * view model after setting the busy state.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Client.CurrentReport.Views;
using Client.Utility;

namespace Client.CurrentReport {
    /// <summary>
    /// vMoneyByDay.xaml 的交互逻辑
    /// </summary>
    public partial class VMoneyByDay : UserControl {
        /// <summary>
        /// Shared state for every handler: the date range, the selected ID filters and the bound
        /// result table.
        /// </summary>
        private VMMoneyByDay _View;

        public VMoneyByDay() {
            InitializeComponent();
            // Must run after InitializeComponent, because gvChargedDay only exists once that call
            // returns. The handler is passed in so the view model can attach linkViewContentDetail
            // to the links it creates.
            _View = new VMMoneyByDay(gvChargedDay, new RoutedEventHandler(linkViewContentDetail));
            this.DataContext = _View;
        }

        #region 按钮事件
        private void linkQuery_Click(object sender, RoutedEventArgs e) {
            // The busy state is set before Refresh so it covers the reload.
            UiServices.SetBusyState();
            _View.Refresh();
        }

        /// <summary>
        /// The link's Tag is expected to hold a MoneyByDay_Content row. Only that row's charge
        /// setting ID is passed, as a one-element list, together with the row's source.
        /// </summary>
        private void linkViewContentDetail(object sender, RoutedEventArgs e) {
            Hyperlink link = sender as Hyperlink;
            MoneyByDay_Content content = link.Tag as MoneyByDay_Content;
            List<int> ids = new List<int>();
            ids.Add(content.intChargeSettingID);
            // With no operate day, the window spans the view model's start–end range. Otherwise
            // both start and end are that one day.
            if (content.dtmOperateDay.HasValue == false) {
                VMoneyByDay_Setting_Detail detail = new VMoneyByDay_Setting_Detail(Gloabal.intApartmentInfoID, _View.dtmStartDay, _View.dtmEndDay, ids, _View.SelectedBuildingIDs, _View.SelectedPayIDs, content.enumSource, null, null, _View.SelectedAuditStatusIDs);
                detail.Show();
            } else {
                VMoneyByDay_Setting_Detail detail = new VMoneyByDay_Setting_Detail(Gloabal.intApartmentInfoID, content.dtmOperateDay.Value, content.dtmOperateDay.Value, ids, _View.SelectedBuildingIDs, _View.SelectedPayIDs, content.enumSource, null, null, _View.SelectedAuditStatusIDs);
                detail.Show();
            }
        }

        /// <summary>
        /// A non-null Tag is read as day text with DateTime.Parse and narrows the window to that
        /// day. A null Tag falls back to the full range. Unlike the content link, this filters by
        /// all selected setting IDs.
        /// </summary>
        private void linkExemptDetail_Click(object sender, RoutedEventArgs e) {
            Hyperlink link = sender as Hyperlink;
            if (link.Tag != null) {
                DateTime day = DateTime.Parse(link.Tag.ToString());

                VMoneyByDay_Exempt_Detail detail = new VMoneyByDay_Exempt_Detail(Gloabal.intApartmentInfoID, day, day, _View.SelectedSettingIDs, _View.SelectedBuildingIDs, _View.SelectedPayIDs, _View.SelectedAuditStatusIDs);
                detail.Show();
            } else {
                VMoneyByDay_Exempt_Detail detail = new VMoneyByDay_Exempt_Detail(Gloabal.intApartmentInfoID, _View.dtmStartDay, _View.dtmEndDay, _View.SelectedSettingIDs, _View.SelectedBuildingIDs, _View.SelectedPayIDs, _View.SelectedAuditStatusIDs);
                detail.Show();
            }
        }

        /// <summary>
        /// Same day-or-range choice as the exempt link, but this window takes no apartment ID.
        /// </summary>
        private void linkUseAccountDetail_Click(object sender, RoutedEventArgs e) {
            Hyperlink link = sender as Hyperlink;

            if (link.Tag != null) {
                DateTime day = DateTime.Parse(link.Tag.ToString());

                VMoneyByDay_UseAccount_Detail detail = new VMoneyByDay_UseAccount_Detail(day, day, _View.SelectedSettingIDs, _View.SelectedBuildingIDs, _View.SelectedPayIDs, _View.SelectedAuditStatusIDs);
                detail.Show();
            } else {
                VMoneyByDay_UseAccount_Detail detail = new VMoneyByDay_UseAccount_Detail(_View.dtmStartDay, _View.dtmEndDay, _View.SelectedSettingIDs, _View.SelectedBuildingIDs, _View.SelectedPayIDs, _View.SelectedAuditStatusIDs);
                detail.Show();
            }
        }

        /// <summary>
        /// Same pattern again, with no apartment ID.
        /// </summary>
        private void linkLatefeeDetail_Click(object sender, RoutedEventArgs e) {
            Hyperlink link = sender as Hyperlink;

            if (link.Tag != null) {
                DateTime day = DateTime.Parse(link.Tag.ToString());

                VMoneyByDay_Latefee_Detail detail = new VMoneyByDay_Latefee_Detail(day, day, _View.SelectedSettingIDs, _View.SelectedBuildingIDs, _View.SelectedPayIDs, _View.SelectedAuditStatusIDs);
                detail.Show();
            } else {
                VMoneyByDay_Latefee_Detail detail = new VMoneyByDay_Latefee_Detail(_View.dtmStartDay, _View.dtmEndDay, _View.SelectedSettingIDs, _View.SelectedBuildingIDs, _View.SelectedPayIDs, _View.SelectedAuditStatusIDs);
                detail.Show();
            }
        }

        private void linkExportExcel_Click(object sender, RoutedEventArgs e) {
            // A null table or one with exactly one row shows the message and stops, so ExportExcel
            // is never called.
            if (_View.tblBind == null || _View.tblBind.Rows.Count == 1) {
                MessageBox.Show("没有需要导出的数据", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            UiServices.SetBusyState();
            _View.ExportExcel();
        }
        #endregion        
    }
}
