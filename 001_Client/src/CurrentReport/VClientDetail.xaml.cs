/*
 * Shows the client list for a report, built from the contract end date and show-result flag passed
 * to its view model. A hyperlink per row opens a separate client detail window for the client ID
 * in its Tag. Query reloads the list, and export runs only when the list has rows.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Client.CurrentReport.Views;
using Client.CommonForm;
using Model;

namespace Client.CurrentReport
{
    /// <summary>
    /// VClientDetail.xaml 的交互逻辑
    /// </summary>
    public partial class VClientDetail : UserControl
    {
        VMClientDetail _View;
        public VClientDetail(DateTime? dtmContractEndDate,bool blnShowResult)
        {
            InitializeComponent();
            this._View = new VMClientDetail(dtmContractEndDate, blnShowResult);
            this.DataContext = _View;
        }

        private void linkViewClientDetail(object sender, RoutedEventArgs e)
        {
            var hlk = sender as Hyperlink;
            //取消客户编号为0的跳转
            if (hlk.Tag ==DBNull.Value)
            {
                return;
            }
            // The Tag is turned to text and parsed, so any other Tag must hold an integer value or
            // int.Parse throws.
            int intApartmentClientID = int.Parse(hlk.Tag.ToString());
            // The name is fully qualified because this class is also called VClientDetail; each
            // click opens a new window without blocking.
            Client.CommonForm.VClientDetail winClientDetail = new Client.CommonForm.VClientDetail(intApartmentClientID);
            winClientDetail.Show();
        }

        private void linkQuery_Click(object sender, RoutedEventArgs e)
        {
            _View.RefreshClientList();
        }

        private void linkExportExcel_Click(object sender, RoutedEventArgs e)
        {
            // A null list and an empty list both mean nothing to export, and the message is shown
            // instead.
            if (_View.ListClient == null || _View.ListClient.Count == 0)
            {
                MessageBox.Show("没有数据需要导出", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            _View.ExportExcel();
        }
    }
}
