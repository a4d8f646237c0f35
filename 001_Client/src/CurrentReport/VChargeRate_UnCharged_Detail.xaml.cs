/*
 * Report window listing uncharged items and charge history for the given apartment, period, charge
 * settings, buildings, operate dates and building statuses. The constructor passes all filters to
 * VMChargeRate_UnCharged_Detail, which serves as the binding source. Hyperlinks in the lists carry
 * a record ID in their Tag and open client or charge detail windows. The export buttons check that
 * the matching list has rows before asking the view model to write the Excel file.
 */
using Client.CurrentReport.Views;
using Model;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Client.CurrentReport
{
    /// <summary>
    /// Interaction logic for VChargeRate_UnCharged_Detail.xaml
    /// </summary>
    public partial class VChargeRate_UnCharged_Detail : Window
    {
        Views.VMChargeRate_UnCharged_Detail _View;
        public VChargeRate_UnCharged_Detail(int intApartmentInfoID, DateTime dtmStart, DateTime dtmEnd, List<int> listChargeSettingID
            , List<int> listBuildingID, DateTime dtmOperateBeginDate, DateTime dtmOperateEndDate, List<int> listBuildingStatus)
        {
            InitializeComponent();
            _View = new Views.VMChargeRate_UnCharged_Detail(intApartmentInfoID, dtmStart, dtmEnd, listChargeSettingID, listBuildingID,
                dtmOperateBeginDate, dtmOperateEndDate, listBuildingStatus);
            this.DataContext = _View;
            // Brings the new window to the foreground.
            Activate();
        }


        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void linkViewClientDetail(object sender, RoutedEventArgs e)
        {
            Hyperlink linkv = (sender as Hyperlink);

            // A DBNull tag means the row has no client, so no detail window opens.
            if (linkv.Tag == DBNull.Value)
                return;

            // The tag's string form must parse as an integer; int.Parse throws otherwise.
            int intClientInfoID = int.Parse(linkv.Tag.ToString());
            CommonForm.VClientDetail w = new CommonForm.VClientDetail(intClientInfoID);
            // Show is non-modal, so several client detail windows can be open at once.
            w.Show();

        }

        private void btnExportUnchargeExcel_Click(object sender, RoutedEventArgs e)
        {
            // A null or empty uncharged list shows a message instead of exporting.
            if (_View.listViewChargeItem == null || _View.listViewChargeItem.Count == 0)
            {
                MessageBox.Show("没有数据需要导出", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            _View.ExportUnchargeExcel();


        }

        private void btnExportChargedExcel_Click(object sender, RoutedEventArgs e)
        {
            // The charge history export has the same empty-list check.
            if (_View.listViewChargeHistory == null || _View.listViewChargeHistory.Count == 0)
            {
                MessageBox.Show("没有数据需要导出", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            _View.ExportChargedExcel();
        }

        private void linkViewChargeDetail(object sender, RoutedEventArgs e)
        {
            Hyperlink linkv = (sender as Hyperlink);
            // Unlike the client link, this tag is parsed with no DBNull check first.
            int intChargeRecordID = int.Parse(linkv.Tag.ToString());
            CommonForm.VChargedDetail v = new CommonForm.VChargedDetail(intChargeRecordID);
            v.Show();
        }
    }
}
