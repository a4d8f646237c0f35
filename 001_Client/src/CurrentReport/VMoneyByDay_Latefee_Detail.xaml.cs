/*
 * Shows a late-fee detail window for a day-range report. The constructor passes the date range and
 * the charge-setting, building, pay and audit-status ID lists to a VMMoneyByDay_LateFee_Detail
 * view model, which becomes the DataContext the XAML binds to. Row hyperlinks open charge or
 * client detail windows, and export goes through the same view model.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Client.Utility;
using Model;
using Client.CurrentReport.Views;
using System.Windows.Documents;

namespace Client.CurrentReport
{
    /// <summary>
    /// VMoneyByDay_Latefee_Detail.xaml 的交互逻辑
    /// </summary>
    public partial class VMoneyByDay_Latefee_Detail : Window
    {
        CurrentReport.Views.VMMoneyByDay_LateFee_Detail _View;
        public VMoneyByDay_Latefee_Detail(DateTime dtmStartDay, DateTime dtmEndDay, List<int> listChargeSettingID, List<int> listBuildingID,List<int> listPayID,List<int> listAuditStatus)
        {
            InitializeComponent();
            _View = new VMMoneyByDay_LateFee_Detail(dtmStartDay, dtmEndDay, listChargeSettingID, listBuildingID, listPayID, listAuditStatus);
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
            // The hyperlink's Tag must be set and must hold an integer ID as text, otherwise this
            // line throws before any window opens.
            int intValue = int.Parse(hyperlink.Tag.ToString());
            Client.CommonForm.VChargedDetail view = new Client.CommonForm.VChargedDetail(intValue);
            // Show opens the detail window without blocking, so several detail windows can stay
            // open beside this one.
            view.Show();
        }

        private void linkViewClientDetail(object sender, RoutedEventArgs e)
        {
            Hyperlink hyperlink = sender as Hyperlink;
            int intValue = int.Parse(hyperlink.Tag.ToString());
            Client.CommonForm.VClientDetail view = new Client.CommonForm.VClientDetail(intValue);
            view.Show();
        }

        private void btnExportExcel_Click(object sender, RoutedEventArgs e)
        {
            // Export runs only when the view model holds at least one late-fee row; with a null or
            // empty list the click does nothing.
            if (this._View.listLateFee != null && this._View.listLateFee.Count > 0)
            {
                this._View.ExportExcel();
            }
        }







    }
}
