/*
 * Shows the detailed takings of one compound between two operating dates, filtered by charge
 * settings, buildings, pay ways, source, operator, client and audit status. Both shorter
 * constructors chain into the full one, and it builds the view model and makes it the window's
 * DataContext. Hyperlinks in the list carry an ID in their Tag and open a client or charge detail
 * window for it. Export works through the same view model and is skipped when there are no rows.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Client.CurrentReport.Views;
using System.Windows.Controls;
using Model;
using System.Windows.Documents;

namespace Client.CurrentReport
{
    public partial class VMoneyByDay_Setting_Detail : Window
    {
        /// <summary>
        /// Set once in the full constructor; the export handler reads its charge history list and
        /// calls it to export.
        /// </summary>
        VMMoneyByDay_Setting_Detail _View = null;

        /// <summary>
        /// Every constructor ends here; the two shorter overloads pass null for each filter they
        /// don't take, and the compound overload also passes AllSoure as the source.
        /// </summary>
        public VMoneyByDay_Setting_Detail(int intApartmentInfoID
            , DateTime dtmOperateStartDate
            , DateTime dtmOperateEndDate
            , List<int> listChargeSettingID
            , List<int> listBuildingID
            , List<int> listPayWayID
            , ViewMoneyByDay.EnumSource enumSource
            , string strOperateMan
            , int? intClientID
            , List<int> listAuditStatus
            )
        {
            InitializeComponent();

            _View = new VMMoneyByDay_Setting_Detail(intApartmentInfoID
                , dtmOperateStartDate
                , dtmOperateEndDate
                , listChargeSettingID
                , listBuildingID
                , listPayWayID
                , enumSource
                , strOperateMan
                , intClientID
                , listAuditStatus
                );

            // Bindings declared on the window resolve against this view model from now on.
            this.DataContext = _View;

            // Tries to bring the new window to the foreground.
            this.Activate();
        }

        /// <summary>
        /// One operator's takings (cash by operator): no client and no audit-status filter.
        /// </summary>
        public VMoneyByDay_Setting_Detail(int intApartmentInfoID, DateTime dtmOperateStartDate, DateTime dtmOperateEndDate, List<int> listChargeSettingID,
            List<int> listBuildingID, List<int> listPayWayID, ViewMoneyByDay.EnumSource enumSource, string strOperateMan)
            : this(intApartmentInfoID, dtmOperateStartDate, dtmOperateEndDate, listChargeSettingID, listBuildingID, listPayWayID, enumSource, strOperateMan, null, null)
        {
        }

        /// <summary>
        /// All takings of one compound between the two days (cash by compound).
        /// </summary>
        public VMoneyByDay_Setting_Detail(int intApartmentInfoID, DateTime dtmOperateStartDate, DateTime dtmOperateEndDate)
            : this(intApartmentInfoID, dtmOperateStartDate, dtmOperateEndDate, null, null, null, ViewMoneyByDay.EnumSource.AllSoure, null, null, null)
        {
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void linkViewClientDetail(object sender, RoutedEventArgs e)
        {
            Hyperlink hl = sender as Hyperlink;
            // The Tag holds the client ID, read back as text, so a Tag of "1024" opens the detail
            // of client 1024; a null or non-numeric Tag makes this line throw.
            int intClientID = int.Parse(hl.Tag.ToString());
            CommonForm.VClientDetail vClientDetail = new CommonForm.VClientDetail(intClientID);
            // Show is non-modal, so several detail windows can stay open beside this one.
            vClientDetail.Show();
        }

        private void linkViewChargeDetail(object sender, RoutedEventArgs e)
        {
            Hyperlink hl = sender as Hyperlink;
            // Same Tag rule as the client link: the charge ID is read back as text and parsed, and
            // a null or non-numeric Tag makes this line throw.
            int intChargedID = int.Parse(hl.Tag.ToString());
            CommonForm.VChargedDetail vChargeDetail = new CommonForm.VChargedDetail(intChargedID);
            vChargeDetail.Show();
        }

        private void btnExportExcel_Click(object sender, RoutedEventArgs e)
        {
            // With a null or empty history list the click does nothing and gives no message.
            if (_View.listViewChargeHistory != null && _View.listViewChargeHistory.Count > 0)
            {
                _View.ExportExcel();
            }
        }
    }
}
