/*
 * Imports meter readings from an Excel sheet into the current apartment. The user picks a file, a
 * sheet name and a data year-month. OK then checks every row on the client and writes each error
 * into txtPrompt, and it sends nothing while any error remains. A clean sheet goes to
 * Gloabal.ApartmentServer in one call, along with a flag saying whether to replace existing data.
 * The window closes with DialogResult true only if the server refuses no row; otherwise it stays
 * open and lists the refused rows.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.ServiceModel;
using Model;
using dragonz.actb.provider;
using Client.Utility;


namespace Client.MeterInput
{
    public partial class VMeterInport : Window
    {
        public VMeterInport()
        {

            InitializeComponent();

        }

        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
            // Only .xlsx and .xls files are offered, and RestoreDirectory puts the process's
            // current directory back after the dialog closes.
            dialog.Filter = @"Excel文件 (*.xlsx,*.xls)|*.xlsx;*.xls";
            dialog.RestoreDirectory = true;
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtExcelFile.Text = dialog.FileName;
            }
        }

        /// <summary>
        /// Reads the sheet from row 3 (rows 1 and 2 are headers) until column A is blank: A house code, B charge
        /// name (both required), C start, D end (required), E multiplier, F waste. Any error blocks the import;
        /// otherwise, after a confirmation, the rows go to the server in one call, which may still refuse rows.
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // These checks run in order and each one returns before the busy state is set, so only
            // the first missing input is reported.
            if (!dpDataYearMonth.SelectedDate.HasValue)
            {
                System.Windows.Forms.MessageBox.Show("请选择数据年月");
                return;
            }
            if (txtExcelFile.Text == string.Empty)
            {
                System.Windows.Forms.MessageBox.Show("请选择要导入的Excel文件");
                return;
            }
            if (!System.IO.File.Exists(txtExcelFile.Text))
            {
                System.Windows.Forms.MessageBox.Show("不存在此数据文件!");
                return;
            }
            UiServices.SetBusyState();

            txtPrompt.Text = "数据有效性检查...\r\n\r\n";
            int intErrorCount = 0;
            List<ViewImportMeter> listModel = new List<ViewImportMeter>();
            // The using block disposes the workbook reader before the confirmation and the server
            // call.
            using (ExcelUtility excelUtility = new ExcelUtility(txtExcelFile.Text, txtSheetName.Text, false))
            {
                // The loop increments first, so the first row read is 3.
                int intRow = 2;
                string strCellAddr;
                while (true)
                {
                    intRow++;
                    strCellAddr = "A" + intRow;
                    string strHouseCode = excelUtility.GetValue(strCellAddr).Trim();
                    // The first blank column-A cell ends the scan; for example, if rows 3 to 5 are
                    // filled, row 6 is blank and row 7 is filled, row 7 is never read.
                    if (strHouseCode == string.Empty)
                    {
                        break;
                    }
                    strCellAddr = "B" + intRow;
                    string strChargeName = excelUtility.GetValue(strCellAddr).Trim();
                    if (strChargeName == string.Empty)
                    {
                        // After an error the scan moves on to the next row, so a single pass
                        // reports every faulty row.
                        txtPrompt.Text += string.Format("错误!\t单元格{0}\t 未填写收费项目\r\n", strCellAddr);
                        intErrorCount++;
                        continue;
                    }
                    ViewImportMeter obj = new ViewImportMeter();
                    obj.intRowIndex = intRow;
                    obj.strHouseCode = strHouseCode;
                    obj.strChargeName = strChargeName;
                    // C start, D end, E multiplier, F waste: blank is allowed except for the end reading.
                    string[] arrColumn = { "C", "D", "E", "F" };
                    decimal?[] arrValue = new decimal?[4];
                    bool blnError = false;
                    // The first non-numeric cell stops the checks for that row, so each row adds
                    // at most one error.
                    for (int i = 0; i < arrColumn.Length; i++)
                    {
                        strCellAddr = arrColumn[i] + intRow;
                        string strValue = excelUtility.GetValue(strCellAddr).Trim();
                        if (strValue == string.Empty)
                        {
                            continue;
                        }
                        decimal decValue;
                        // decimal.TryParse uses the current culture, so the accepted decimal
                        // separator depends on the machine's settings.
                        if (!decimal.TryParse(strValue, out decValue))
                        {
                            txtPrompt.Text += string.Format("错误!\t单元格{0}\t 不是数值\r\n", strCellAddr);
                            blnError = true;
                            break;
                        }
                        arrValue[i] = decValue;
                    }
                    if (blnError)
                    {
                        intErrorCount++;
                        continue;
                    }
                    if (!arrValue[1].HasValue)
                    {
                        txtPrompt.Text += string.Format("错误!\t单元格{0}\t 未填写止数\r\n", "D" + intRow);
                        intErrorCount++;
                        continue;
                    }
                    // Start and end are compared only when a start is given: C=120 with D=100 is
                    // rejected, while a blank C with D=100 is accepted and sent with a null start.
                    if (arrValue[0].HasValue && arrValue[1] < arrValue[0])
                    {
                        txtPrompt.Text += string.Format("错误!\t单元格{0}\t 止数小于起数\r\n", "D" + intRow);
                        intErrorCount++;
                        continue;
                    }
                    obj.decStartData = arrValue[0];
                    obj.decEndData = arrValue[1];
                    obj.decTimes = arrValue[2];
                    obj.decWaste = arrValue[3];
                    listModel.Add(obj);
                }
                txtPrompt.Text += string.Format("\r\n\r\n 检查完成\t{0}个错误", intErrorCount);
            }

            // Any error blocks the whole import, including the rows that passed.
            if (intErrorCount > 0)
            {
                System.Windows.Forms.MessageBox.Show(string.Format("检查到{0}个错误!请先修复错误,再进行数据导入", intErrorCount));
                return;
            }
            // Cancelling leaves the window open with the check report still shown.
            if (System.Windows.Forms.MessageBox.Show("没有检测到数据错误!继续导入吗?", "确认", System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }
            UiServices.SetBusyState();
            // The replace flag is true whenever rbNotReplaceData is not checked, including when
            // its IsChecked value is null.
            Dictionary<int, string> dicError = Gloabal.ApartmentServer.Meter_ImportMeterDataFromExcel(Gloabal.intApartmentInfoID,
                EnumHelper.intYearMonth(dpDataYearMonth.SelectedDate.Value), rbNotReplaceData.IsChecked != true, listModel);
            // The result is keyed by the row number each refused row was sent with; for example,
            // 10 rows sent with 2 refused gives a prompt reporting 8 imported and listing the 2
            // refused rows.
            if (dicError.Count == 0)
            {
                MessageBox.Show(string.Format("成功导入{0}条数据!", listModel.Count), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                // Setting DialogResult closes a window that was opened with ShowDialog and hands
                // true back to the caller.
                this.DialogResult = true;
                return;
            }
            // The rows listed were refused; the others are imported.
            txtPrompt.Text = string.Format("导入{0}条数据，以下{1}行未导入：\r\n", listModel.Count - dicError.Count, dicError.Count);
            foreach (KeyValuePair<int, string> kv in dicError)
            {
                txtPrompt.Text += string.Format("\r\n 行:{0}\t{1}", kv.Key, kv.Value);
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Closing without setting DialogResult leaves the result unset, so a ShowDialog caller
            // does not get true.
            this.Close();
        }
    }
}
