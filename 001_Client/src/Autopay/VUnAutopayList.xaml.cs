/*
 * Shows the report entries passed to the constructor and can export them to a spreadsheet. The
 * list is bound directly to the list view, and the export copies each entry into a four-column
 * DataTable of text that ExcelUtility receives.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows;
using Client.Utility;
using Model;

namespace Client.Autopay
{
    public partial class VUnAutopayList : Window
    {
        private List<ViewAutopayReport> listViewAutopayReport;

        public VUnAutopayList(List<ViewAutopayReport> objlistViewAutopayReport)
        {
            InitializeComponent();

            listViewAutopayReport = objlistViewAutopayReport;
            lvUnAutopay.ItemsSource = listViewAutopayReport;
            this.Activate();
        }

        /// <summary>
        /// Excel导出清单
        /// </summary>
        private void linkExportExcel_Click(object sender, RoutedEventArgs e)
        {
            UiServices.SetBusyState();
            var dt = new DataTable("未能自动扣款列表");
            dt.Columns.Add("客户编号");
            dt.Columns.Add("姓名");
            dt.Columns.Add("收费项目");
            dt.Columns.Add("收费金额");

            foreach (var item in listViewAutopayReport)
            {
                var newRow = dt.NewRow();
                // The leading apostrophe is the spreadsheet marker for text, so a code like 0012
                // keeps its leading zeros.
                newRow["客户编号"] = "'" + item.strHouseCode;
                newRow["姓名"] = item.strClientName;
                newRow["收费项目"] = item.strChargeName;
                // G29 drops the trailing zeros of a decimal, so 12.50 becomes 12.5.
                newRow["收费金额"] = item.decChargeMoney.ToString("G29");
                dt.Rows.Add(newRow);
            }
            var ex = new ExcelUtility(null, null, true);
            ex.SetDataTable(dt, null);
        }
    }
}
