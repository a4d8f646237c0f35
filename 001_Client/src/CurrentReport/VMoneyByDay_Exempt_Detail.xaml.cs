/*
 * Shows exemption details for a date range, bound to a VMMoneyByDay_Exempt_Detail built from the
 * constructor's apartment ID, start and end days and ID-list filters. Hyperlink handlers read a
 * numeric ID from the link's Tag to open client or charge-transaction detail windows. Export is
 * handed to the view model only when its listExempt has rows.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Client.CurrentReport.Views;
using Client.Utility;
using Model;

namespace Client.CurrentReport
{
    public partial class VMoneyByDay_Exempt_Detail : Window
    {
        private VMMoneyByDay_Exempt_Detail _View;
        public VMoneyByDay_Exempt_Detail(int intApartmentInfoID , DateTime dtmStartDay, DateTime dtmEndDay,List<int>listChargeSettingID,List<int>listBuildingID, List<int> listPayID,List<int> listAuditStatus)
        {
            InitializeComponent();

            // 数据初始化
            _View = new VMMoneyByDay_Exempt_Detail( intApartmentInfoID, dtmStartDay, dtmEndDay, listChargeSettingID, listBuildingID, listPayID, listAuditStatus);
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
        /// 查看客户详细信息
        /// </summary>
        private void linkViewClientDetail(object sender, RoutedEventArgs e)
        {
            Hyperlink hyperlink = sender as Hyperlink;

            // A row with no client carries DBNull in Tag; returning here keeps that value away
            // from int.Parse.
            if (hyperlink.Tag == DBNull.Value) return;

            int intClientID = int.Parse(hyperlink.Tag.ToString());

            Client.CommonForm.VClientDetail _View = new CommonForm.VClientDetail(intClientID);
            _View.Show();
        }

        /// <summary>
        /// 查看计费流水详细信息
        /// </summary>
        private void linkViewChargeDetail(object sender, RoutedEventArgs e)
        {
            Hyperlink hyperlink = sender as Hyperlink;

            // Unlike the client link, this one has no DBNull check, so the Tag must parse as an
            // int.
            int intTransationID = int.Parse(hyperlink.Tag.ToString());
            Client.CommonForm.VChargedDetail findV = new CommonForm.VChargedDetail(intTransationID);
            findV.Show();

        }

        /// <summary>
        /// 导出Excel
        /// </summary>
        private void btnExportExcel_Click(object sender, RoutedEventArgs e)
        {
            // With a null or empty listExempt the click does nothing and shows no message.
            if (_View.listExempt != null && _View.listExempt.Count > 0)
            {
                _View.ExportExcel();
            }
        }
    }
}
