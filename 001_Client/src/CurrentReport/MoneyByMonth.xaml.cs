/*
 * Shows a monthly spending report as a WPF user control. It builds a VMMoneyByMonth view model
 * from the grid and a link handler, and sets it as the DataContext. The query link refreshes that
 * view model. The detail links open separate windows for charge settings, exemptions, account use
 * and late fees. Each window reuses the view model's current filters and covers either one month
 * taken from the link or the whole query range. Export stops early when the bound table has no
 * data.
 */
using Client.CurrentReport.Views;
using Client.Utility;
using Model;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;


namespace Client.CurrentReport
{
    ///<summary>
    ///每月消费状况
    ///</summary>
    public partial class VMoneyByMonth : UserControl
    {
        /// <summary>
        /// Every handler reads its date range and selected IDs from this view model at click time,
        /// so each detail window matches the current filter selections.
        /// </summary>
        VMMoneyByMonth _View;

        public VMoneyByMonth()
        {
            this.InitializeComponent();
            // The view model receives the grid and this handler, so hyperlinks it creates in
            // gvChargedDay can route here; those links must carry a MoneyByDay_Content in Tag.
            _View = new VMMoneyByMonth(gvChargedDay, new RoutedEventHandler(linkViewContentDetail));
            this.DataContext = _View;
        }

        

        private void linkQuery_Click(object sender, RoutedEventArgs e)
        {
            // The busy state is set before Refresh so the user sees feedback while the query runs.
            UiServices.SetBusyState();
            _View.Refresh();
     
        }

        private void linkViewContentDetail(object sender, RoutedEventArgs e)
        {
            var link = sender as Hyperlink;
            // The Tag must hold a MoneyByDay_Content; any other value makes content null and the
            // next line throws.
            MoneyByDay_Content content = link.Tag as MoneyByDay_Content;


            // The detail window takes a list of setting IDs, but here it holds only this row's
            // single setting.
            List<int> list = new List<int>();
            list.Add(content.intChargeSettingID);

            VMoneyByDay_Setting_Detail productsPage;

            // With no operate day, the row spans the whole query, so the window runs from the
            // month start of dtmStartDay to the month end of dtmEndDay.
            if (content.dtmOperateDay == null)
            {
                productsPage = new VMoneyByDay_Setting_Detail(Gloabal.intApartmentInfoID, (DateTime)EnumHelper.FirstDayOfMonth(_View.dtmStartDay), (DateTime)EnumHelper.LastDayOfMonth(_View.dtmEndDay), list, _View.SelectedBuildingIDs, _View.SelectedPayIDs, content.enumSource, null, null, _View.SelectedAuditStatusIDs);
                productsPage.Show();
            }
            else
            {
                // With an operate day, the range starts on that exact day rather than its month
                // start, and ends at the last day of the same month.
                productsPage = new VMoneyByDay_Setting_Detail(Gloabal.intApartmentInfoID, (DateTime)content.dtmOperateDay, EnumHelper.LastDayOfMonth(content.dtmOperateDay.Value), list, _View.SelectedBuildingIDs, _View.SelectedPayIDs, content.enumSource, null, null, _View.SelectedAuditStatusIDs);
                productsPage.Show();
            }
        }

        private void linkExemptDetail_Click(object sender, RoutedEventArgs e)
        {
            var link = sender as Hyperlink;
            DateTime time;
            VMoneyByDay_Exempt_Detail productsPage;
            if (link.Tag != null)
            {
                // The Tag is parsed as a date string, and only its month is used, expanded to
                // first and last day.
                time = DateTime.Parse(link.Tag.ToString());
                productsPage = new VMoneyByDay_Exempt_Detail(Gloabal.intApartmentInfoID, (DateTime)EnumHelper.FirstDayOfMonth(time), (DateTime)EnumHelper.LastDayOfMonth(time), _View.SelectedSettingIDs, _View.SelectedBuildingIDs, _View.SelectedPayIDs, _View.SelectedAuditStatusIDs);
                productsPage.Show();
            }
            else
            {
                // With no Tag, the link stands for the whole range, from the month of dtmStartDay
                // to the month of dtmEndDay.
                productsPage = new VMoneyByDay_Exempt_Detail(Gloabal.intApartmentInfoID, (DateTime)EnumHelper.FirstDayOfMonth(_View.dtmStartDay), (DateTime)EnumHelper.LastDayOfMonth(_View.dtmEndDay), _View.SelectedSettingIDs, _View.SelectedBuildingIDs, _View.SelectedPayIDs, _View.SelectedAuditStatusIDs);
                productsPage.Show();
            }
        }

        private void linkUseAccountDetail_Click(object sender, RoutedEventArgs e)
        {
            var link = sender as Hyperlink;
            DateTime time;
            VMoneyByDay_UseAccount_Detail productsPage;
            if (link.Tag != null)
            {
                time = DateTime.Parse(link.Tag.ToString());
                // Unlike the exemption window, this constructor takes no apartment ID, only dates
                // and filters.
                productsPage = new VMoneyByDay_UseAccount_Detail((DateTime)EnumHelper.FirstDayOfMonth(time), (DateTime)EnumHelper.LastDayOfMonth(time), _View.SelectedSettingIDs, _View.SelectedBuildingIDs, _View.SelectedPayIDs, _View.SelectedAuditStatusIDs);
                productsPage.Show();
            }
            else
            {
                productsPage = new VMoneyByDay_UseAccount_Detail((DateTime)EnumHelper.FirstDayOfMonth(_View.dtmStartDay), (DateTime)EnumHelper.LastDayOfMonth(_View.dtmEndDay), _View.SelectedSettingIDs, _View.SelectedBuildingIDs, _View.SelectedPayIDs, _View.SelectedAuditStatusIDs);
                productsPage.Show();
            }
        }

        private void linkLatefeeDetail_Click(object sender, RoutedEventArgs e)
        {
            var link = sender as Hyperlink;
            DateTime time;
            VMoneyByDay_Latefee_Detail productsPage;
            if (link.Tag != null)
            {
                time = DateTime.Parse(link.Tag.ToString());
                // Uses the same month-or-whole-range rule as the exemption and account-use links.
                productsPage = new VMoneyByDay_Latefee_Detail((DateTime)EnumHelper.FirstDayOfMonth(time), (DateTime)EnumHelper.LastDayOfMonth(time), _View.SelectedSettingIDs, _View.SelectedBuildingIDs, _View.SelectedPayIDs, _View.SelectedAuditStatusIDs);
                productsPage.Show();
            }
            else
            {
                productsPage = new VMoneyByDay_Latefee_Detail((DateTime)EnumHelper.FirstDayOfMonth(_View.dtmStartDay), (DateTime)EnumHelper.LastDayOfMonth(_View.dtmEndDay), _View.SelectedSettingIDs, _View.SelectedBuildingIDs, _View.SelectedPayIDs, _View.SelectedAuditStatusIDs);
                productsPage.Show();
            }
        }

        private void linkExportExcel_Click(object sender, RoutedEventArgs e)
        {
            //没有数据时，不能导出excel
            if (_View.tblBind == null || _View.tblBind.Rows.Count == 1)
            {
                // A table holding only one row is treated as having no data, as is a null table.
                MessageBox.Show("没有需要导出的数据", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // The busy state is set only after the empty check, so an empty export shows just the
            // message.
            UiServices.SetBusyState();

            //导出excel
            _View.ExportExcel();
        }
    }
}
