/*
 * Code-behind for a WPF report window. The constructor passes the filter arguments to
 * VMChargeRate_ShouldCharge_Detail and binds it as DataContext: apartment info id, date range,
 * operate end date, charge setting, building and status id lists, and an optional client id. Two
 * hyperlink handlers read an integer id from the clicked link's Tag and open a client-detail or
 * charged-detail window. The export button sets the busy state and then calls ExportExcel on the
 * view model.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Model;
using Microsoft.Win32;
using Client.Utility;
using System.Windows.Threading;
using Client.CurrentReport.Views;


namespace Client.CurrentReport
{
    /// <summary>
    /// VChargeRate_ShouldCharge_Detail.xaml 的交互逻辑
    /// </summary>
    public partial class VChargeRate_ShouldCharge_Detail : Window
    {
        VMChargeRate_ShouldCharge_Detail _View;
       
        public VChargeRate_ShouldCharge_Detail(int intApartmentInfoID, DateTime dtmStartDate, DateTime dtmEndDate,
            DateTime dtmOperateEndDate, List<int> listChargeSettingID, List<int> listBuildingID, int? intClientID, List<int> listBuildingStatus)
        {
            InitializeComponent();
            _View = new Client.CurrentReport.Views.VMChargeRate_ShouldCharge_Detail(intApartmentInfoID, dtmStartDate, dtmEndDate, dtmOperateEndDate,
                 listChargeSettingID, listBuildingID, intClientID, listBuildingStatus);
            this.DataContext = _View;
            this.Activate();
        }

        private void linkViewClientDetail(object sender, RoutedEventArgs e)
        {
            Hyperlink link = sender as Hyperlink;
            // The sender must be a Hyperlink whose Tag holds an integer or numeric text. A null
            // Tag or non-numeric value throws here.
            int intClientIID = int.Parse(link.Tag.ToString());

            Client.CommonForm.VClientDetail view = new Client.CommonForm.VClientDetail(intClientIID);
            // Show does not block, so several detail windows can stay open beside this report.
            view.Show();
        }

        private void linkViewChargeDetail(object sender, RoutedEventArgs e)
        {
            Hyperlink link = sender as Hyperlink;
            // Uses the same Tag convention as the client link, but here the id is passed to
            // VChargedDetail.
            int intID = int.Parse(link.Tag.ToString());

            Client.CommonForm.VChargedDetail view = new Client.CommonForm.VChargedDetail(intID);
            view.Show();
        } 

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        } 

        private void btnExportExcel_Click(object sender, RoutedEventArgs e)
        {
            UiServices.SetBusyState();
            _View.ExportExcel(); 
        }
    }
}
