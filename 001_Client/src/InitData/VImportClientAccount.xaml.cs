/*
 * Imports opening balances of client accounts for the current apartment from an Excel sheet. The
 * window lets the user pick a workbook or save a copy of the bundled blank template. On OK it
 * first reads every data row and checks it, logging each problem to the prompt box. Only when no
 * errors are found and the user confirms does it send the collected rows to the apartment server.
 * Errors the server reports per row are then listed in place of the validation log.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Forms;
using System.IO;
using DAL;
using Client.Utility;
using Model;

namespace Client.InitData
{
    /// <summary>VImportClientAccount.xaml 的交互逻辑</summary>
    public partial class VImportClientAccount : Window
    {
        public VImportClientAccount()
        {
            InitializeComponent();
            // Shows which apartment the import will go to, because the server call later uses the
            // global apartment ID rather than anything chosen in this window.
            tbCurApartmentName.Text = Gloabal.CurrentApartmentInfo.strApartmentName;
        }

        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog fd = new OpenFileDialog();
            fd.Filter = "Excel文件 (*.xlsx,*.xls)|*.xlsx;*.xls";
            fd.RestoreDirectory = true;
            if (fd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtExcelFile.Text = fd.FileName;
            }
        }

        private void btnDownLoadTemplate_Click(object sender, RoutedEventArgs e)
        {
            // The template is expected in a TemplateFile folder beside the executable. The copy
            // overwrites any file the user picked in the save dialog.
            string strTemplateFile = System.Windows.Forms.Application.StartupPath + @"\TemplateFile\客户帐户余额导入模板.xls";
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            saveFileDialog.Filter = "Excel文件|*.xls";
            saveFileDialog.FileName = @"客户帐户余额导入.xls";
            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                File.Copy(strTemplateFile, saveFileDialog.FileName, true);
            }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (txtExcelFile.Text == string.Empty)
            {
                System.Windows.Forms.MessageBox.Show("请选择要导入的Excel文件");return;
            }
            if (!File.Exists(txtExcelFile.Text))
            {
                System.Windows.Forms.MessageBox.Show("不存在此数据文件!");return;
            }
            
            txtPrompt.Text = "数据有效性检查...\r\n\r\n";

            // Counts rows that failed validation. Any count above zero blocks the import entirely,
            // so nothing is sent until the sheet is corrected.
            int intErrorCount = 0;
            UiServices.SetBusyState();
            //首先进行数据合法性检测.
            List<ViewImportClientAccount> lst = new List<ViewImportClientAccount>();
            using (ExcelUtility excelHelper = new ExcelUtility(txtExcelFile.Text, txtSheetName.Text, false))
            {
                // i starts at 2 and is incremented before use, so reading begins at row 3. Rows 1
                // and 2 are left for headers, and column A holds the house code, B the charge name
                // and C the amount.
                int i = 2; string cellA = "A", cellB = "B",cellC="C"; string cel = string.Empty;
                while (true)
                {
                    i++;
                    ViewImportClientAccount v = new ViewImportClientAccount();
                    cel = cellA + i;
                    string strHouseCode = excelHelper.GetValue(cel).Trim();
                    // The first row with a blank house code ends the scan. For example, with data
                    // in A3 to A5 and A6 empty, rows 3, 4 and 5 are read.
                    if (strHouseCode.Trim() == string.Empty)
                    {
                        break;
                    }
                    v.strHouseCode = strHouseCode.Trim();
                    cel = cellB + i;

                    string strChargeName = excelHelper.GetValue(cel).Trim();
                    if (strChargeName == string.Empty)
                    {
                        txtPrompt.Text += string.Format("错误!\t单元格{0}\t 未填写费项名称\r\n",cel);
                        intErrorCount++;
                    }
                    else
                    {
                        v.strChargeName = strChargeName;

                        cel = cellC + i;

                        string strAccount = excelHelper.GetValue(cel).Trim();
                        // A blank amount is accepted and leaves decAccount at its default value.
                        if (strAccount != string.Empty)
                        {
                            try
                            {
                                v.decAccount = Decimal.Parse(strAccount);
                            }
                            catch
                            {
                                txtPrompt.Text += string.Format("错误!\t单元格{0}\t 金额不是数值\r\n", cel);
                                intErrorCount++;
                                // A row whose amount cannot be parsed is counted as an error and
                                // never added to the list.
                                continue;
                            }
                        }
                        // The sheet row number is kept so that errors returned by the server can
                        // point back to the spreadsheet.
                        v.intRowIndex = i;
                        lst.Add(v);
                    }
                }
                txtPrompt.Text += string.Format("\r\n\r\n 检查完成\t{0}个错误",intErrorCount);
               
            }
            string strErrorMsg = string.Empty;
            if (intErrorCount > 0)
            {
                strErrorMsg = string.Format("检查到{0}个错误!请先修复错误,再进行数据导入", intErrorCount);
                System.Windows.Forms.MessageBox.Show(strErrorMsg);
                return;
            }
            else
            {
                strErrorMsg = "没有检测到数据错误!继续导入吗?";
                if (System.Windows.Forms.MessageBox.Show(strErrorMsg, "确认", MessageBoxButtons.OKCancel)==System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }
                UiServices.SetBusyState();
                Dictionary<int, string> d= Gloabal.ApartmentServer.ClientAccount_ImportAccountFromExcel(Gloabal.intApartmentInfoID, lst);
                // The server returns an empty dictionary on success. Otherwise it maps keys,
                // printed here as row numbers, to failure reasons.
                if (d.Count == 0)
                {
                    int intCounter = lst.Count;
                    txtPrompt.Text += string.Format("\r\n\r\n 成功导入{0}条数据!", intCounter);
                    // Clearing the path prevents the same file from being imported twice by
                    // pressing OK again.
                    txtExcelFile.Text = string.Empty;
                }
                else
                {
                    txtPrompt.Text = "导入失败,原因是：\r\n";
                    foreach (KeyValuePair<int, string>kv in d)
                    {
                        txtPrompt.Text += string.Format("\r\n\r\n 行:{0}\t{1}", kv.Key, kv.Value);
                    }
                }
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
