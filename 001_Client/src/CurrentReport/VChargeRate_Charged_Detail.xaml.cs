/*
 * Shows a detail window whose content comes from a VMChargeRate_Charged_Detail built from the
 * constructor's apartment ID, dates and ID-list filters and set as the DataContext. Hyperlinks in
 * the bound view carry a numeric ID in their Tag, which the click handlers parse to open a
 * charge-transaction or client detail window. Export hands off to the view model only after
 * checking that its listViewChargeHistory has rows.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Client.Utility;
using Client.CurrentReport.Views;

namespace Client.CurrentReport
{
    public partial class VChargeRate_Charged_Detail : Window
    {
        /// <summary>
        /// Created once in the constructor; the export handler reads its list and calls its
        /// ExportExcel.
        /// </summary>
        private VMChargeRate_Charged_Detail _View;
        /// <summary>
        /// 构造
        /// </summary>
        public VChargeRate_Charged_Detail(int intApartmentInfoID, DateTime? dtmStartDate,
            DateTime dtmEndDate, DateTime dtmOperateEndDate, List<int> listChargeSettingID, List<int> listBuildingID, List<int> listBuildingStatus)
        {
            InitializeComponent();

            // 数据初始化
            _View = new VMChargeRate_Charged_Detail(intApartmentInfoID, dtmStartDate,dtmEndDate,dtmOperateEndDate, listChargeSettingID, listBuildingID, listBuildingStatus);
            this.DataContext = _View;

            // 置顶
            this.Activate();
        }

        /// <summary>
        /// 确定按钮
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 查看计费流水详细信息
        /// </summary>
        private void linkViewChargeDetail(object sender, RoutedEventArgs e)
        {
            Hyperlink hyperlink = sender as Hyperlink;

            // Tag must hold text that parses as an int: a null Tag fails on ToString and
            // non-numeric text makes int.Parse throw.
            int intTransationID = int.Parse(hyperlink.Tag.ToString());
            Client.CommonForm.VChargedDetail findV = new CommonForm.VChargedDetail(intTransationID);
            findV.Show();

        }

        /// <summary>
        /// 查看客户详细信息
        /// </summary>
        private void linkViewClientDetail(object sender, RoutedEventArgs e)
        {
            Hyperlink hyperlink = sender as Hyperlink;

            int intClientID = int.Parse(hyperlink.Tag.ToString());

            // This local _View hides the field of the same name inside this method; it holds the
            // client detail window, not the view model.
            Client.CommonForm.VClientDetail _View = new CommonForm.VClientDetail(intClientID);
            _View.Show();
        }

        //导出Excel
        private void btnExportExcel_Click(object sender, RoutedEventArgs e)
        {
            // A null or empty list stops here with an error message box, so ExportExcel is only
            // reached when there are rows to export.
            if (_View.listViewChargeHistory == null || _View.listViewChargeHistory.Count == 0)
            {
                MessageBox.Show("没有数据需要导出", "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            _View.ExportExcel();
        }
    }
}
