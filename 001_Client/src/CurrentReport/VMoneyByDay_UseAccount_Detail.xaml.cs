/*
 * Shows the account-use detail rows for a date range and set of filters. The constructor builds
 * the view model, which loads its rows at once, and binds it as the data context. Hyperlinks in
 * the rows open a charge-batch or client detail window from the id held in their Tag. Export
 * writes the loaded list to Excel.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;
using Client.CurrentReport.Views;

namespace Client.CurrentReport
{
    /// <summary>
    /// VMoneyByDay_UseAccount_Detail.xaml 的交互逻辑
    /// </summary>
    public partial class VMoneyByDay_UseAccount_Detail : Window
    {
        VMMoneyByDay_UseAccount_Detail _View;
        public VMoneyByDay_UseAccount_Detail(DateTime dtmStartDay, DateTime dtmEndDay, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listPayID, List<int> listAuditStatus)
        {
            InitializeComponent();
            _View = new VMMoneyByDay_UseAccount_Detail(dtmStartDay, dtmEndDay, listChargeSettingID, listBuildingID, listPayID, listAuditStatus);
            // Bindings in the window resolve against this view model, whose list and totals are
            // already filled by its constructor.
            this.DataContext = _View;
            this.Activate();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void linkViewChargeDetail(object sender, RoutedEventArgs e)
        {
            Hyperlink hyperlink = sender as Hyperlink;
            // The hyperlink's Tag must hold an integer id as text; a null Tag or a non-numeric
            // value throws here.
            int intChargeBatchID = int.Parse(hyperlink.Tag.ToString());
            Client.CommonForm.VChargedDetail view = new Client.CommonForm.VChargedDetail(intChargeBatchID);
            // Show is modeless, so several detail windows can stay open beside this one.
            view.Show();
        }

        private void linkViewClientDetail(object sender, RoutedEventArgs e)
        {
            Hyperlink hyperlink = sender as Hyperlink;
            // Same rule as the charge link: the Tag must be the client id written as a number.
            int intClientID = int.Parse(hyperlink.Tag.ToString());
            Client.CommonForm.VClientDetail view = new Client.CommonForm.VClientDetail(intClientID);
            view.Show();
        }

        private void btnExportExcel_Click(object sender, RoutedEventArgs e)
        {
            // Export is skipped silently when the list is empty, so no blank workbook is produced.
            if (this._View.listUseAccount != null && this._View.listUseAccount.Count > 0)
            {
                this._View.ExportExcel();
            }
        }
    }
}
