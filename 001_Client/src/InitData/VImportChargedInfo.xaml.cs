/*
 * Imports already-charged records from an Excel sheet for the current apartment. The user picks a
 * file or saves a copy of the bundled template. OK then reads the sheet row by row, checks each
 * column and logs the first error of each row into txtPrompt. Only when no row has an error and
 * the user confirms is the collected list sent to the server in one call. The server returns
 * row-keyed messages, and an empty result closes the window after a success message.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.IO;
using Client.Utility;
using Model;
using Service;

namespace Client.InitData
{
    /// <summary>
    /// VImportChargedInfo.xaml 的交互逻辑
    /// </summary>
    public partial class VImportChargedInfo : Window
    {
        public VImportChargedInfo()
        {
            InitializeComponent();
            tbCurApartmentName.Text = Gloabal.CurrentApartmentInfo.strApartmentName;
        }

        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog OpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            // One filter entry lists both .xlsx and .xls, so either format can be picked.
            OpenFileDialog1.Filter = "Excel文件 (*.xlsx,*.xls)|*.xlsx;*.xls";
            OpenFileDialog1.RestoreDirectory = true;
            if (OpenFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.txtExcelFile.Text = OpenFileDialog1.FileName;
            }
        }

        private void btnDownLoadTemplate_Click(object sender, RoutedEventArgs e)
        {
            // The template is read from the TemplateFile folder under the application's startup
            // path; File.Copy throws if it is not there.
            string strOrginFile = System.Windows.Forms.Application.StartupPath + "\\TemplateFile\\已收费数据导入模板.xls";
            System.Windows.Forms.SaveFileDialog saveFileDlg = new System.Windows.Forms.SaveFileDialog();
            saveFileDlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            saveFileDlg.Filter = "Excel文件|*.xls";
            saveFileDlg.FileName = "已收费数据导入.xls";
            if (saveFileDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The third argument true overwrites an existing file of the same name at the
                // chosen location.
                System.IO.File.Copy(strOrginFile, saveFileDlg.FileName, true);
            }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // These two checks return before any Excel access; an empty path or a path to a
            // missing file only shows a message.
            if (this.txtExcelFile.Text == string.Empty)
            {
                System.Windows.Forms.MessageBox.Show("请选择要导入的Excel文件");
                return;
            }
            if (System.IO.File.Exists(txtExcelFile.Text) == false)
            {
                System.Windows.Forms.MessageBox.Show("不存在此数据文件!");
                return;
            }

            UiServices.SetBusyState();
            // txtPrompt is reset here, then gains one line per failing row and a final error
            // count.
            txtPrompt.Text = "数据有效性检查...\r\n\r\n";
            int intErrorCount = 0;
            List<ViewImportChargedInfo> listExcelInfo = new List<ViewImportChargedInfo>();


            // The sheet is opened by file path and by the sheet name typed in txtSheetName; the
            // using block disposes the reader after the scan, before anything is sent to the
            // server.
            using (ExcelUtility objExcelUtility = new ExcelUtility(this.txtExcelFile.Text, this.txtSheetName.Text, false))
            {
                // Starts at 2 and is incremented at the top of each pass, so the first row read is
                // 3, with cells A3, B3 and so on.
                int intRowCount = 2;
                // Column letters of the template fields; each cell address is a letter plus the
                // row number, e.g. "K5" for the amount of row 5.
                string STRHOUSECODE = "A";
                string STRCHARGENAME = "B";
                string DECUNITPRICE = "C";
                string DECSTARTDATA = "D";
                string DECENDDATA = "E";
                string DECTIMES = "F";
                string DECCOUNT = "G";
                string DECEXEMPTMONEY = "H";
                string DECUSEACCOUNT = "I";
                string DECLATEFEE = "J";
                string DECCHARGEMONEY = "K";
                string DTMSTARTDATE = "L";
                string DTMENDDATE = "M";
                string DTMOPERATEDATE = "N";
                string STROPERATEMAN = "O";
                string STRPRINTSN = "P";
                string STRBATCHMEMO = "Q";
                string SQLCELL = string.Empty;
                // Each pass builds one record. Any failed check logs its cell and calls continue,
                // which skips the rest of that row. At most one error is reported per row, and a
                // failing row is never added to the list.
                while (true)
                {
                    intRowCount++;
                    ViewImportChargedInfo objSingleInfo = new ViewImportChargedInfo();
                    SQLCELL = STRHOUSECODE + intRowCount.ToString();
                    string szValue = objExcelUtility.GetValue(SQLCELL).Trim();
                    // A blank house code in column A ends the whole scan, so rows after a gap are
                    // never read.
                    if (szValue == string.Empty)
                    {
                        break;
                    }
                    objSingleInfo.strHouseCode = szValue;

                    //费项名称
                    SQLCELL = STRCHARGENAME + intRowCount.ToString();
                    szValue = objExcelUtility.GetValue(SQLCELL).Trim();
                    if (szValue == string.Empty)
                    {
                        txtPrompt.Text += string.Format("错误!\t单元格{0}\t 未填写费项名称\r\n", SQLCELL);
                        intErrorCount++;
                        continue;
                    }
                    objSingleInfo.strChargeName = szValue;

                    //单价
                    SQLCELL = DECUNITPRICE + intRowCount.ToString();
                    // Unlike columns A and B, this value is parsed without trimming; a blank cell
                    // leaves the field unset.
                    szValue = objExcelUtility.GetValue(SQLCELL);
                    if (szValue != string.Empty)
                    {
                        try
                        {
                            objSingleInfo.decUnitPrice = decimal.Parse(szValue);
                        }
                        catch (Exception e2)
                        {
                            txtPrompt.Text += string.Format("错误!\t单元格{0}\t 单价不是数值\r\n", SQLCELL);
                            intErrorCount++;
                            continue;
                        }
                    }

                    //起码
                    SQLCELL = DECSTARTDATA + intRowCount.ToString();
                    szValue = objExcelUtility.GetValue(SQLCELL);
                    if (szValue != string.Empty)
                    {
                        try
                        {
                            objSingleInfo.decStartData = decimal.Parse(szValue);
                        }
                        catch (Exception e2)
                        {
                            txtPrompt.Text += string.Format("错误!\t单元格{0}\t 起码不是数值\r\n", SQLCELL);
                            intErrorCount++;
                            continue;
                        }
                    }

                    //止码
                    SQLCELL = DECENDDATA + intRowCount.ToString();
                    szValue = objExcelUtility.GetValue(SQLCELL);
                    if (szValue != string.Empty)
                    {
                        try
                        {
                            objSingleInfo.decEndData = decimal.Parse(szValue);
                        }
                        catch (Exception e2)
                        {
                            txtPrompt.Text += string.Format("错误!\t单元格{0}\t 止码不是数值\r\n", SQLCELL);
                            intErrorCount++;
                            continue;
                        }
                    }
                    
                    // szValue still holds the end reading here. The comparison runs only when both
                    // readings are given, e.g. start 120 with end 100 is rejected.
                    if (string.IsNullOrEmpty(szValue) == false 
                    && string.IsNullOrEmpty(objExcelUtility.GetValue(DECSTARTDATA + intRowCount.ToString())) == false)
                    {
                         
                        if (decimal.Parse(szValue) < decimal.Parse(objExcelUtility.GetValue(DECSTARTDATA + intRowCount.ToString())))
                        {
                            txtPrompt.Text += string.Format("错误!\t单元格{0}\t 止码不能小于起码\r\n", SQLCELL);
                            intErrorCount++;
                            continue;
                        }

                    }

                    //倍率
                    SQLCELL = DECTIMES + intRowCount.ToString();
                    szValue = objExcelUtility.GetValue(SQLCELL);
                    if (szValue != string.Empty)
                    {
                        try
                        {
                            objSingleInfo.decTimes = decimal.Parse(szValue);
                        }
                        catch (Exception e2)
                        {
                            txtPrompt.Text += string.Format("错误!\t单元格{0}\t 倍率不是数值\r\n", SQLCELL);
                            intErrorCount++;
                            continue;
                        }
                    }

                    //检查 起码 止码 倍率
                    if (objSingleInfo.decStartData == null && objSingleInfo.decEndData == null && objSingleInfo.decTimes == null)
                    {
                    }
                    else
                    {
                        // Together with the all-blank branch above, this makes meter readings
                        // all-or-nothing: start, end and multiplier must all be blank or all
                        // filled. The error names the multiplier cell, since SQLCELL was last set
                        // there.
                        if (objSingleInfo.decStartData != null && objSingleInfo.decEndData != null && objSingleInfo.decTimes != null)
                        {
                        }
                        else
                        {
                            txtPrompt.Text += string.Format("错误!\t单元格{0}\t 如果有抄表数据，必起码、止码、倍率都要录入数据\r\n", SQLCELL);
                            intErrorCount++;
                            continue;
                        }
                    }


                    //数量 检查起码、止码、倍率、数量
                    SQLCELL = DECCOUNT + intRowCount.ToString();
                    szValue = objExcelUtility.GetValue(SQLCELL);
                    if (szValue != string.Empty)
                    {
                        try
                        {
                            objSingleInfo.decCount = decimal.Parse(szValue);

                            // The count is checked only when meter readings exist. It must equal
                            // (end - start) × multiplier, e.g. start 100, end 150 and multiplier 2
                            // require a count of 100.
                            if (objSingleInfo.decStartData != null)//有抄表数据才检验
                            {
                                if (objSingleInfo.decCount != ((objSingleInfo.decEndData - objSingleInfo.decStartData) * objSingleInfo.decTimes))
                                {
                                    txtPrompt.Text += string.Format("错误!\t单元格{0}\t 录入的数量与抄表数据计算出来的结果不一致\r\n", SQLCELL);
                                    intErrorCount++;
                                    continue;
                                }
                            }
                        }
                        catch (Exception e2)
                        {
                            // Only a failed decimal parse of the count lands here; a mismatch with
                            // the readings is logged and skipped above.
                            txtPrompt.Text += string.Format("错误!\t单元格{0}\t 数量不是数值\r\n", SQLCELL);
                            intErrorCount++;
                            continue;
                        }
                    }





                   

                    //优惠
                    SQLCELL = DECEXEMPTMONEY + intRowCount.ToString();
                    objSingleInfo.decExemptMoney = 0;
                    szValue = objExcelUtility.GetValue(SQLCELL).Trim();
                    if (szValue != string.Empty)
                    {
                        try
                        {
                            objSingleInfo.decExemptMoney = decimal.Parse(szValue);
                        }
                        catch (Exception e2)
                        {
                            txtPrompt.Text += string.Format("错误!\t单元格{0}\t 优惠金额不是数值\r\n", SQLCELL);
                            intErrorCount++;
                            continue;
                        }
                    }




                    //DECUSEACCOUNT
                    SQLCELL = DECUSEACCOUNT + intRowCount.ToString();
                    objSingleInfo.decUseAccount = 0;
                    szValue = objExcelUtility.GetValue(SQLCELL).Trim();
                    if (szValue != string.Empty)
                    {
                        try
                        {
                            objSingleInfo.decUseAccount = decimal.Parse(szValue);
                        }
                        catch (Exception e2)
                        {
                            txtPrompt.Text += string.Format("错误!\t单元格{0}\t 冲销金额不是数值\r\n", SQLCELL);
                            intErrorCount++;
                            continue;
                        }
                    }


                    //违约金
                    SQLCELL = DECLATEFEE + intRowCount.ToString();
                    objSingleInfo.decLateFee = 0;
                    szValue = objExcelUtility.GetValue(SQLCELL).Trim();
                    if (szValue != string.Empty)
                    {
                        try
                        {
                            objSingleInfo.decLateFee = decimal.Parse(szValue);
                        }
                        catch (Exception e2)
                        {
                            txtPrompt.Text += string.Format("错误!\t单元格{0}\t 违约金不是数值\r\n", SQLCELL);
                            intErrorCount++;
                            continue;
                        }
                    }


                    //金额
                    SQLCELL = DECCHARGEMONEY + intRowCount.ToString();
                    szValue = objExcelUtility.GetValue(SQLCELL).Trim();
                    // The amount in column K is required; a blank cell is an error, not zero.
                    if (szValue != string.Empty)
                    {
                        try
                        {
                            objSingleInfo.decChargeMoney = decimal.Parse(szValue);
                        }
                        catch (Exception e2)
                        {
                            txtPrompt.Text += string.Format("错误!\t单元格{0}\t 金额不是数值\r\n", SQLCELL);
                            intErrorCount++;
                            continue;
                        }
                    }
                    else
                    {
                        txtPrompt.Text += string.Format("错误!\t单元格{0}\t 需要填写金额\r\n", SQLCELL);
                        intErrorCount++;
                        continue;
                    }

                    //开始时间
                    SQLCELL = DTMSTARTDATE + intRowCount.ToString();
                    szValue = objExcelUtility.GetValue(SQLCELL);
                    if (szValue != string.Empty)
                    {
                        try
                        {
                            objSingleInfo.dtmStartDate = DateTime.Parse(szValue);
                            // Dates must parse and fall in the years 1980 to 3000 inclusive; a
                            // year of 1979 or 3001 fails.
                            if (objSingleInfo.dtmStartDate.Year < 1980 || objSingleInfo.dtmStartDate.Year > 3000)
                            {
                                txtPrompt.Text += string.Format("错误!\t单元格{0}\t 开始时间必须在1980~3000年之间\r\n", SQLCELL);
                                intErrorCount++;
                                continue;
                            }
                        }
                        catch (Exception e2)
                        {
                            txtPrompt.Text += string.Format("错误!\t单元格{0}\t 开始时间格式不正确\r\n", SQLCELL);
                            intErrorCount++;
                            continue;
                        }
                    }
                    else
                    {
                        txtPrompt.Text += string.Format("错误!\t单元格{0}\t 未填写开始时间\r\n", SQLCELL);
                        intErrorCount++;
                        continue;
                    }
                    //结束时间
                    SQLCELL = DTMENDDATE + intRowCount.ToString();
                    szValue = objExcelUtility.GetValue(SQLCELL);
                    if (szValue != string.Empty)
                    {
                        try
                        {
                            objSingleInfo.dtmEndDate = DateTime.Parse(szValue);
                            if (objSingleInfo.dtmEndDate.Year < 1980 || objSingleInfo.dtmEndDate.Year > 3000)
                            {
                                txtPrompt.Text += string.Format("错误!\t单元格{0}\t 结束时间必须在1980~3000年之间\r\n", SQLCELL);
                                intErrorCount++;
                                continue;
                            }
                        }
                        catch (Exception e2)
                        {
                            txtPrompt.Text += string.Format("错误!\t单元格{0}\t 结束时间格式不正确\r\n", SQLCELL);
                            intErrorCount++;
                            continue;
                        }
                    }
                    else
                    {
                        txtPrompt.Text += string.Format("错误!\t单元格{0}\t 未填写结束时间\r\n", SQLCELL);
                        intErrorCount++;
                        continue;
                    }


                    //检查结束日期是否大于开始日期
                    if (DateTime.Parse(szValue) < DateTime.Parse(objExcelUtility.GetValue(DTMSTARTDATE + intRowCount.ToString())))
                    {
                        txtPrompt.Text += string.Format("错误!\t单元格{0}\t 结束时间不能小于开始时间\r\n", SQLCELL);
                        intErrorCount++;
                        continue;
                    }





                    //所属操作月份
                    SQLCELL = DTMOPERATEDATE + intRowCount.ToString();
                    // The operation date is required and checked the same way as the start and end
                    // dates.
                    szValue = objExcelUtility.GetValue(SQLCELL);
                    if (szValue != string.Empty)
                    {
                        try
                        {
                            objSingleInfo.dtmOperateDate = DateTime.Parse(szValue);
                            if (objSingleInfo.dtmOperateDate.Year < 1980 || objSingleInfo.dtmOperateDate.Year > 3000)
                            {
                                txtPrompt.Text += string.Format("错误!\t单元格{0}\t 操作时间必须在1980~3000年之间\r\n", SQLCELL);
                                intErrorCount++;
                                continue;
                            }
                        }
                        catch (Exception e2)
                        {
                            txtPrompt.Text += string.Format("错误!\t单元格{0}\t 所属操作时间格式不正确\r\n", SQLCELL);
                            intErrorCount++;
                            continue;
                        }
                    }
                    else
                    {
                        txtPrompt.Text += string.Format("错误!\t单元格{0}\t 操作时间不能为空\r\n", SQLCELL);
                        intErrorCount++;
                        continue;
                    }

                    //操作人
                    SQLCELL = STROPERATEMAN + intRowCount.ToString();
                    // The operator and serial number are required but are stored as read, without
                    // trimming.
                    szValue = objExcelUtility.GetValue(SQLCELL);
                    if (szValue == string.Empty)
                    {
                        txtPrompt.Text += string.Format("错误!\t单元格{0}\t 操作人不能为空\r\n", SQLCELL);
                        intErrorCount++;
                        continue;
                    }
                    else
                    {
                        objSingleInfo.strOperateMan = szValue;
                    }

                    //流水号
                    SQLCELL = STRPRINTSN + intRowCount.ToString();
                    szValue = objExcelUtility.GetValue(SQLCELL);
                    if (szValue == string.Empty)
                    {
                        txtPrompt.Text += string.Format("错误!\t单元格{0}\t 流水号不能为空\r\n", SQLCELL);
                        intErrorCount++;
                        continue;
                    }
                    else
                    {
                        objSingleInfo.strPrintSn = szValue;
                    }

                    //批备注
                    SQLCELL = STRBATCHMEMO + intRowCount.ToString();
                    szValue = objExcelUtility.GetValue(SQLCELL);
                    // An empty operator has already ended the row above, so the memo is stored for
                    // every row that reaches here, even when it is blank.
                    if (objSingleInfo.strOperateMan != string.Empty)
                    {
                        objSingleInfo.strBatchMemo = szValue;
                    }




                    //记录行号
                    objSingleInfo.intRowIndex = intRowCount;


                    // Only rows that passed every check reach this point, each carrying its sheet
                    // row number in intRowIndex.
                    listExcelInfo.Add(objSingleInfo);
                }
                // The count is of failing rows, not of cell errors, since each row stops at its
                // first error.
                txtPrompt.Text += string.Format("\r\n\r\n 检查完成\t{0}个错误", intErrorCount);
            }




            string szText=string.Empty;
            // Any error blocks the whole import; nothing is sent to the server until every row
            // passes.
            if (intErrorCount > 0)
            {
                szText = string.Format("检查到{0}个错误!请先修复错误,再进行数据导入", intErrorCount);
                System.Windows.Forms.MessageBox.Show(szText);
            }
            else
            {
                szText = "没有检测到数据错误!继续导入吗?";
                // Cancel returns with the window and its check log still shown.
                if (System.Windows.Forms.MessageBox.Show(szText, "确认", System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }
                UiServices.SetBusyState();

                // Captured before the server call; it is reported as the imported count only when
                // the server returns no errors.
                int intSuccessRowCount = listExcelInfo.Count;
                // The whole list goes to the server in one call. The result maps an integer key to
                // a message, and an empty dictionary means success.
                Dictionary<int, string> djsError = Gloabal.ApartmentServer.ChargeBatch_ImportChargedInfoFromExcel(Gloabal.intApartmentInfoID, listExcelInfo);




                if (djsError.Count == 0 )
                {
                    string szText2 = string.Format("\r\n\r\n 成功导入{0}条数据!", intSuccessRowCount);
                    System.Windows.Forms.MessageBox.Show(szText2, "", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    this.Close();
                }
                else
                {
                    // On failure the check log is replaced by the server's messages, and the
                    // window stays open for another attempt.
                    txtPrompt.Text = "导入失败,原因是：\r\n";
                    foreach (KeyValuePair<int, string> de in djsError)
                    {
                        // Each key is printed as a row number, e.g. a message keyed 5 shows as
                        // "行:5" followed by its text.
                        txtPrompt.Text += string.Format("\r\n\r\n 行:{0}\t{1}", de.Key, de.Value);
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
