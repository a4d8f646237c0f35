/*
 * A window that reads rows of house code, charge setting detail ID, start and end dates, month
 * interval, money and memo from an Excel sheet and imports them for the current apartment. The
 * Browse handler fills the file path box, and the template button copies a blank workbook out of
 * the program folder. The OK handler checks every row first and writes each error to the prompt
 * box. The rows are sent to the apartment server only when no error was found and the user
 * confirms. The server answers with a dictionary of failures, and an empty dictionary counts as
 * success.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Client.Utility;
using Model;
using System.IO;
using System.Windows.Forms;

namespace Client.InitData
{
    /// <summary>
    /// VImportUnChargeInfoByDate.xaml 的交互逻辑
    /// </summary>
    public partial class VImportUnChargeInfoByDate : Window
    {
        public VImportUnChargeInfoByDate()
        {
            InitializeComponent();
            // Reads the global current apartment, so that must be set before this window is
            // created.
            this.tbCurApartmentName.Text = Gloabal.CurrentApartmentInfo.strApartmentName;
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (this.txtExcelFile.Text == string.Empty)
            {
                System.Windows.Forms.MessageBox.Show("请选择要导入的Excel文件");
                return;
            }
            if (!File.Exists(this.txtExcelFile.Text))
            {
                System.Windows.Forms.MessageBox.Show("不存在此数据文件!");
                return;
            }
            //开始验证数据
            this.txtPrompt.Text = "数据有效性检查...\r\n\r\n";
            // Counts errors across all rows. Any value above zero blocks the import.
            int intErrCount = 0;
            UiServices.SetBusyState();
            List<ViewImportUnChargeByDate> eilist = new List<ViewImportUnChargeByDate>();

            // The using block disposes the workbook before the import result is shown. The sheet
            // name comes straight from the text box.
            using (ExcelUtility eu = new ExcelUtility(this.txtExcelFile.Text, this.txtSheetName.Text, false))
            {
                //从第三行开始
                int intRowIndex = 2;
                string strHouseCodeColumnName = "A";
                string strChargeSettingDetailIDColumnName = "B";
                string strStartDayColumnName = "C";
                string strEndDayColumnName = "D";
                string strIntervalMonthColumnName = "E";
                string strMoneyColumnName = "F";
                string strMemoColumnName = "G";
                string strCellName = string.Empty;
                // The loop ends only at the first row whose column A is blank after trimming. A
                // blank house code in the middle of the sheet therefore hides every row below it.
                while (true)
                {
                    // The row number goes up at the top of the loop, so each continue still moves
                    // on to the next row. Starting from 2, the first row read is 3.
                    intRowIndex++;
                    var ei = new Model.ViewImportUnChargeByDate();

                    //住户编号
                    strCellName = strHouseCodeColumnName + intRowIndex.ToString();
                    string strhousecode = eu.GetValue(strCellName).Trim();
                    if (strhousecode == string.Empty)
                    {
                        break;
                    }
                    ei.strHouseCode = strhousecode;

                    //收费标准编号
                    strCellName = strChargeSettingDetailIDColumnName + intRowIndex.ToString();
                    string strchargesettingdetailid = eu.GetValue(strCellName).Trim();
                    if (strchargesettingdetailid == string.Empty)
                    {
                        this.txtPrompt.Text += string.Format("错误!\t单元格{0}\t 未填写收费标准编号\r\n", strCellName);
                        intErrCount++;
                        // Skipping the row with continue reports only the first bad cell of that
                        // row, and the row never reaches the list.
                        continue;
                    }
                    // int.Parse rejects fractions and text. For example, "12.5" in column B is
                    // logged as not an integer.
                    try { ei.intChargeSettingDetailID = int.Parse(strchargesettingdetailid); }
                    catch { this.txtPrompt.Text += string.Format("错误!\t单元格{0}\t 收费标准编号不是整数\r\n", strCellName); intErrCount++; continue; }

                    //开始时间
                    strCellName = strStartDayColumnName + intRowIndex.ToString();
                    string strstartday = eu.GetValue(strCellName).Trim();
                    if (strstartday == string.Empty)
                    {
                        this.txtPrompt.Text += string.Format("错误!\t单元格{0}\t 未填写开始时间\r\n", strCellName);
                        intErrCount++;
                        continue;
                    }
                    try
                    {
                        ei.dtmChargeStartDay = DateTime.Parse(strstartday);
                        // Both bounds are inclusive. A start date of 1979-12-31 is rejected here,
                        // while 1980-01-01 passes.
                        if (ei.dtmChargeStartDay < new DateTime(1980, 1, 1) || ei.dtmChargeStartDay > new DateTime(3000, 1, 1))
                        {
                            this.txtPrompt.Text += string.Format("错误!\t单元格{0}\t 开始时间必须在1980-3000年之间\r\n", strCellName);
                            intErrCount++;
                            continue;
                        }
                    }
                    catch { this.txtPrompt.Text += string.Format("错误!\t单元格{0}\t 开始时间不是日期\r\n", strCellName); intErrCount++; continue; }

                    //结束时间
                    strCellName = strEndDayColumnName + intRowIndex.ToString();
                    string strendday = eu.GetValue(strCellName).Trim();
                    // The end date is optional. When it is blank, the end date keeps whatever
                    // default the model gives it.
                    if (strendday != string.Empty)
                    {
                        try
                        {
                            ei.dtmChargeEndDay = DateTime.Parse(strendday);
                            // Order is checked before range. A start of 2020-05-01 with an end of
                            // 2020-04-30 reports that the end is earlier than the start.
                            if (ei.dtmChargeEndDay < ei.dtmChargeStartDay)
                            {
                                this.txtPrompt.Text += string.Format("错误!\t单元格{0}\t 结束时间不能小于开始时间\r\n", strCellName);
                                intErrCount++;
                                continue;
                            }

                            if (ei.dtmChargeEndDay < new DateTime(1980, 1, 1) || ei.dtmChargeEndDay > new DateTime(3000, 1, 1))
                            {
                                this.txtPrompt.Text += string.Format("错误!\t单元格{0}\t 结束时间必须在1980-3000年之间\r\n", strCellName);
                                intErrCount++;
                                continue;
                            }
                        }
                        catch { this.txtPrompt.Text += string.Format("错误!\t单元格{0}\t 结束时间不是日期\r\n", strCellName); intErrCount++; continue; }
                    }

                    //每几月计费一次
                    strCellName = strIntervalMonthColumnName + intRowIndex.ToString();
                    // Unlike columns A to D, this value is not trimmed. A cell holding only spaces
                    // is not empty, so it fails parsing and is logged as an error.
                    string strintervalmonth = eu.GetValue(strCellName);
                    if (strintervalmonth != string.Empty)
                    {
                        try { ei.intIntervalMonth = int.Parse(strintervalmonth); }
                        catch { this.txtPrompt.Text += string.Format("错误!\t单元格{0}\t 每几月计费一次不是数值\r\n", strCellName); intErrCount++; continue; }
                    }

                    //总金额
                    strCellName = strMoneyColumnName + intRowIndex.ToString();
                    string strmoney = eu.GetValue(strCellName);
                    if (strmoney != string.Empty)
                    {
                        // decimal.Parse follows the current culture, so the decimal separator must
                        // match the machine's settings.
                        try { ei.decMoney = decimal.Parse(strmoney); }
                        catch { this.txtPrompt.Text += string.Format("错误!\t单元格{0}\t 总金额不是数值\r\n", strCellName); intErrCount++; continue; }
                    }

                    //备注
                    strCellName = strMemoColumnName + intRowIndex.ToString();
                    ei.strMemo = eu.GetValue(strCellName).Trim();

                    // Keeps the sheet row number on each item, so the server can report failures
                    // by row.
                    ei.intRowIndex = intRowIndex;

                    eilist.Add(ei);
                }
                // The summary is added even when no rows were read at all. In that case the count
                // is 0 and the import would send an empty list.
                this.txtPrompt.Text += string.Format("\r\n\r\n 检查完成\t{0}个错误", intErrCount);
            }

            //如果验证错误,则退出
            string strMsg = string.Empty;
            // After any error the collected list is thrown away, and nothing is sent.
            if (intErrCount > 0)
            {
                strMsg = string.Format("检查到{0}个错误!请先修复错误,再进行数据导入", intErrCount);
                System.Windows.Forms.MessageBox.Show(strMsg);
            }
            else
            {
                strMsg = "没有检测到数据错误!继续导入吗?";
                if (System.Windows.Forms.MessageBox.Show(strMsg, "确认", MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }
                //检查都通过了,继续
                else
                {
                    UiServices.SetBusyState();

                    // Sends every checked row in one call, together with the global apartment ID.
                    // Each dictionary entry pairs a row with a failure reason.
                    Dictionary<int, string> dic = Gloabal.ApartmentServer.ClientChargeSettingRelation_ImportRelationFromExcel(Gloabal.intApartmentInfoID, eilist);
                    //如果导入完成,则显示导入结果
                    if (dic.Count == 0)
                    {
                        // Success is counted from the local list, because an empty reply carries
                        // no count.
                        int intdiccount = eilist.Count;
                        this.txtPrompt.Text += string.Format("\r\n\r\n 成功导入{0}条数据!", intdiccount);
                        // With the path cleared, a second OK click stops at the empty-path check
                        // instead of importing the same file again.
                        this.txtExcelFile.Text = string.Empty;
                    }
                    else
                    {
                        // Replaces the whole prompt, so the validation log is lost and only the
                        // server's reasons remain.
                        this.txtPrompt.Text = "导入失败,原因是：\r\n";
                        foreach (var kv in dic)
                        {
                            this.txtPrompt.Text += string.Format("\r\n\r\n 行:{0}\t{1}", kv.Key, kv.Value);
                        }
                    }
                }
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            var ofd = new OpenFileDialog();
            // Only .xlsx and .xls files are offered for selection.
            ofd.Filter = "Excel文件 (*.xlsx,*.xls)|*.xlsx;*.xls";
            ofd.RestoreDirectory = true;
            if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.txtExcelFile.Text = ofd.FileName;
            }
        }

        private void btnDownLoadTemplate_Click(object sender, RoutedEventArgs e)
        {
            //默认的文件夹
            string strDefaultSource = System.Windows.Forms.Application.StartupPath + @"\TemplateFile\" + "未收费数据导入(按时间)模板.xls";
            // The template is read from the TemplateFile folder under the program's startup path.
            var fbd = new SaveFileDialog();
            fbd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            fbd.Filter = "Excel文件|*.xls";
            fbd.FileName = "未收费数据导入(按时间)模板.xls";
            if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Passing true replaces any existing file at the chosen path.
                File.Copy(strDefaultSource, fbd.FileName, true);
            }
        }
    }
}
