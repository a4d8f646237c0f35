/*
 * Reads uncharged fee rows from an Excel sheet, checks them, and sends them to the server as one
 * import for the current apartment. In the OK handler, each sheet row is read cell by cell into a
 * ViewImportUnChargeByMoney record, and any cell that fails a check adds a line, with its cell
 * address, to txtPrompt. If any row fails, nothing is sent. Otherwise the user confirms, the whole
 * list goes to Gloabal.ApartmentServer, and any failed rows it returns are listed. Other buttons
 * pick the file, close the window, or save a copy of the bundled template.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Linq.Expressions;
using System.Windows.Forms;
using Model;
using System.IO;
using Client.Utility;
namespace Client.InitData
{
    /// <summary>
    /// VImportUnChargeInfoByMoney.xaml 的交互逻辑
    /// </summary>
    public partial class VImportUnChargeInfoByMoney : Window
    {
        /// <summary>
        /// Set to true only after a server import that returns no failed rows, and never reset
        /// here, so after the window closes a caller can read it to learn whether any import in
        /// this session succeeded.
        /// </summary>
        public bool blnImportedData = false;
        public VImportUnChargeInfoByMoney()
        {
            InitializeComponent();

            // The header shows the name from Gloabal.CurrentApartmentInfo, but the import call
            // later uses Gloabal.intApartmentInfoID, so the two global values must describe the
            // same apartment.
            tbCurApartmentName.Text = Gloabal.CurrentApartmentInfo.strApartmentName;
        }


        /// <summary>
        /// Runs in two phases: first every row is checked and collected, then the whole list is
        /// imported only when the error count is zero and the user confirms.
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (txtExcelFile.Text == string.Empty)
            {
                System.Windows.Forms.MessageBox.Show("请选择要导入的Excel文件");
                return;
            }
            if (!File.Exists(txtExcelFile.Text))
            {
                System.Windows.Forms.MessageBox.Show("不存在此数据文件!");
                return;
            }
            // This replaces the log from any earlier run; each check below appends one line to it.
            txtPrompt.Text = "数据有效性检查...\r\n\r\n";
            Int32 intErrorNums = 0;

            UiServices.SetBusyState();
            List<Model.ViewImportUnChargeByMoney> lstViewImportUnChargeByMoney = new List<ViewImportUnChargeByMoney>();

           

            // The reader is disposed when this block ends, so the sheet is only open while rows
            // are being checked.
            using (ExcelUtility objExcelUtility = new ExcelUtility(txtExcelFile.Text, txtSheetName.Text, false))
            {
                // The counter is incremented at the top of the loop, so the first row read is 3
                // and rows 1 and 2 are never read.
                int i = 2;
                // The cell address is the column letter plus the row number (row 3 gives "A3",
                // "B3" and so on), so the sheet must follow this fixed A to M layout, as in the
                // downloadable template.
                String strHouseCodeColumnName = "A" ;//房号
                String strChargeNameColumnName = "B";//费项名称
                String strUnitPriceColumnName = "C";//单价
                String strBegindataColumnName = "D";//起码
                String strEnddataColumnName ="E";//止码
                String strTimesColumnName ="F";
                String strWasteColumnName= "G";//损耗
                String strCountColumnName ="H";//数量
                String strShouldMoneyColumnName ="I";//挂帐金额
                String strDateBeginColumnName="J";
                String strDateEndColumnName = "K";
                String strYearMonthColumnName ="L" ;
                String strMemoColumnName = "M";
               
                String strCellValue = string.Empty;
                // The only exit is the first row whose house code is blank, so a blank row partway
                // down the sheet ends reading and later rows are ignored.
                while (true)
                {
                    i++;

                    // A new record for each row; optional numeric fields left blank stay without a
                    // value, which the meter check below depends on.
                    ViewImportUnChargeByMoney objViewImportUnChargeByMoney = new ViewImportUnChargeByMoney();

 
                        strCellValue = strHouseCodeColumnName + i.ToString();

                        String strHouseCode =objExcelUtility.GetValue(strCellValue).Trim() ;
                        if (strHouseCode == string.Empty)
                        {
                            break;
                        }
                        objViewImportUnChargeByMoney.strHouseCode = strHouseCode;

                        //一些验证

                        strCellValue = strChargeNameColumnName + i.ToString();

                        String strChargeName = objExcelUtility.GetValue(strCellValue).Trim();
                        if (strChargeName == string.Empty)
                        {
                            txtPrompt.Text += string.Format("错误!\t单元格{0}\t 未填写费项名称\r\n", strCellValue);
                            intErrorNums++;
                            // Every failed check ends with continue, so a row reports at most its
                            // first error and is never added to the list; intErrorNums therefore
                            // counts bad rows, not bad cells.
                            continue;
                        }
                        objViewImportUnChargeByMoney.strChargeName = strChargeName;


                        strCellValue = strUnitPriceColumnName + i.ToString();

                        String strUnitPrice = objExcelUtility.GetValue(strCellValue).Trim();
                        // Unit price is optional. When it is filled in, it must parse as a decimal
                        // under the current culture.
                        if (strUnitPrice != string.Empty)
                        {
                            //判断合法性
                            try
                            {
                                objViewImportUnChargeByMoney.decUnitPrice = Decimal.Parse(strUnitPrice);
                            }
                            catch
                            {
                                txtPrompt.Text += string.Format("错误!\t单元格{0}\t 单价不是数值\r\n", strCellValue);
                                intErrorNums++;
                                continue;
                            }
                        }
                        strCellValue = strBegindataColumnName + i.ToString();

                        String strBegindata = objExcelUtility.GetValue(strCellValue).Trim();
                        if (strBegindata != string.Empty)
                        {
                            //判断合法性
                            try
                            {
                                objViewImportUnChargeByMoney.decStartData = Decimal.Parse(strBegindata);
                            }
                            catch
                            {
                                txtPrompt.Text += string.Format("错误!\t单元格{0}\t 起码不是数值\r\n", strCellValue);
                                intErrorNums++;
                                continue;
                            }
                        }

                        strCellValue = strEnddataColumnName + i.ToString();

                        String strEnddata = objExcelUtility.GetValue(strCellValue).Trim();
                        if (strEnddata != string.Empty)
                        {
                            //判断合法性
                            try
                            {
                                objViewImportUnChargeByMoney.decEndData = Decimal.Parse(strEnddata);
                            }
                            catch
                            {
                                txtPrompt.Text += string.Format("错误!\t单元格{0}\t 止码不是数值\r\n", strCellValue);
                                intErrorNums++;
                                continue;
                            }
                        }
                        // This runs only when both readings are present and have already parsed.
                        // For example, a start reading of 120 and an end reading of 100 are
                        // rejected, and the address reported is the E cell, because strCellValue
                        // still points at it.
                        if (!string.IsNullOrEmpty(strEnddata) && !string.IsNullOrEmpty(strBegindata))
                        {
                            if (decimal.Parse(strEnddata) < decimal.Parse(strBegindata))
                            {
                                txtPrompt.Text += string.Format("错误!\t单元格{0}\t 止码不能小于起码\r\n", strCellValue);
                                intErrorNums++;
                                continue;
                            }
                        }

                        strCellValue = strTimesColumnName + i.ToString();

                        String strTimes= objExcelUtility.GetValue(strCellValue).Trim();
                        if (strTimes != string.Empty)
                        {
                            //判断合法性
                            try
                            {
                                objViewImportUnChargeByMoney.decTimes = Decimal.Parse(strTimes);
                            }
                            catch
                            {
                                txtPrompt.Text += string.Format("错误!\t单元格{0}\t 倍率不是数值\r\n", strCellValue);
                                intErrorNums++;
                                continue;
                            }
                        }

                        strCellValue = strWasteColumnName + i.ToString();

                        String strWaste = objExcelUtility.GetValue(strCellValue).Trim();
                        if (strWaste != string.Empty)
                        {
                            //判断合法性
                            try
                            {
                                objViewImportUnChargeByMoney.decWaste = Decimal.Parse(strWaste);
                            }
                            catch
                            {
                                txtPrompt.Text += string.Format("错误!\t单元格{0}\t 损耗不是数值\r\n", strCellValue);
                                intErrorNums++;
                                continue;
                            }
                        }
                        // Meter data is all-or-nothing: all four of start, end, rate and loss must
                        // be blank, or all four filled. For example, start and end filled with
                        // loss blank is rejected. The address in the message is the G cell, the
                        // last one read.
                        if (!objViewImportUnChargeByMoney.decStartData.HasValue
                            && !objViewImportUnChargeByMoney.decEndData.HasValue
                            && !objViewImportUnChargeByMoney.decTimes.HasValue
                            && !objViewImportUnChargeByMoney.decWaste.HasValue)
                        {
                        }
                        else{
                        if (objViewImportUnChargeByMoney.decStartData.HasValue
                            && objViewImportUnChargeByMoney.decEndData.HasValue
                            && objViewImportUnChargeByMoney.decTimes.HasValue
                            && objViewImportUnChargeByMoney.decWaste.HasValue)
                        {
                        }
                        else
                        {
                            txtPrompt.Text += string.Format("错误!\t单元格{0}\t 如果有抄表数据，必起码、止码、倍率、损耗都要录入数据\r\n", strCellValue);
                            intErrorNums++;
                            continue;
                        }
                        }
                        

                        strCellValue = strCountColumnName + i.ToString();

                        String strCount = objExcelUtility.GetValue(strCellValue).Trim();
                        if (strCount != string.Empty)
                        {
                            //判断合法性
                            try
                            {
                                objViewImportUnChargeByMoney.decCount = Decimal.Parse(strCount);
                            }
                            catch
                            {
                                txtPrompt.Text += string.Format("错误!\t单元格{0}\t 数量不是数值\r\n", strCellValue);
                                intErrorNums++;
                                continue;
                            }
                        }

                        strCellValue = strShouldMoneyColumnName + i.ToString();

                        String strShouldMoney = objExcelUtility.GetValue(strCellValue).Trim();
                        // The amount is required; a blank cell is an error, not zero.
                        if (strShouldMoney != string.Empty)
                        {
                            //判断合法性
                            try
                            {
                                objViewImportUnChargeByMoney.decShouldMoney = Decimal.Parse(strShouldMoney);
                            }
                            catch
                            {
                                txtPrompt.Text += string.Format("错误!\t单元格{0}\t 金额不是数值\r\n", strCellValue);
                                intErrorNums++;
                                continue;
                            }
                        }
                        else
                        {
                            txtPrompt.Text += string.Format("错误!\t单元格{0}\t 需要填写金额\r\n", strCellValue);
                            intErrorNums++;
                            continue;
                        }


                        strCellValue = strDateBeginColumnName + i.ToString();
                        String strDateBegin = objExcelUtility.GetValue(strCellValue).Trim();
                        if (strDateBegin != string.Empty)
                        {
                            try
                            {
                                objViewImportUnChargeByMoney.dtmStartDate = DateTime.Parse(strDateBegin);
                                // Years from 1980 to 3000 inclusive are accepted. The parsed date
                                // is already stored on the record, but on a failure the record is
                                // dropped anyway.
                                if (objViewImportUnChargeByMoney.dtmStartDate.Year <1980 || objViewImportUnChargeByMoney.dtmStartDate.Year > 3000)
                                {
                                     txtPrompt.Text += string.Format("错误!\t单元格{0}\t 开始时间必须在1980~3000年之间\r\n", strCellValue);
                                     intErrorNums++;
                                     continue;
                                }
                            }
                            catch
                            {
                                txtPrompt.Text += string.Format("错误!\t单元格{0}\t 开始时间格式不正确\r\n", strCellValue);
                                intErrorNums++;
                                continue;
                            }
                        }
                        else
                        {
                            txtPrompt.Text += string.Format("错误!\t单元格{0}\t 未填写开始时间\r\n", strCellValue);
                            intErrorNums++;
                            continue;
                        }

                        strCellValue = strDateEndColumnName + i.ToString();
                        String strDateEnd = objExcelUtility.GetValue(strCellValue).Trim();
                        if (strDateEnd != string.Empty)
                        {
                            try
                            {
                               objViewImportUnChargeByMoney.dtmEndDate = DateTime.Parse(strDateEnd);
                                 if (objViewImportUnChargeByMoney.dtmEndDate.Year <1980 || objViewImportUnChargeByMoney.dtmEndDate.Year > 3000)
                                 {
                                     txtPrompt.Text += string.Format("错误!\t单元格{0}\t 结束时间必须在1980~3000年之间\r\n", strCellValue);
                                     intErrorNums++;
                                     continue;
                                 }
                            }
                            catch
                            {
                                txtPrompt.Text += string.Format("错误!\t单元格{0}\t 结束时间格式不正确\r\n", strCellValue);
                                intErrorNums++;
                                continue;
                            }
                        }
                        else
                        {
                            txtPrompt.Text += string.Format("错误!\t单元格{0}\t 未填写结束时间\r\n", strCellValue);
                            intErrorNums++;
                            continue;
                        }
                        // Both strings already parsed above, so this cannot throw here. An end
                        // date on the same day as the start passes, and an earlier one is reported
                        // at the K cell.
                        if (DateTime.Parse(strDateEnd) < DateTime.Parse(strDateBegin))
                        {
                            txtPrompt.Text += string.Format("错误!\t单元格{0}\t 结束时间不能小于开始时间\r\n", strCellValue);
                            intErrorNums++;
                            continue;
                        }
                        strCellValue = strYearMonthColumnName + i.ToString();
                        String strYearMonth = objExcelUtility.GetValue(strCellValue).Trim();
                        // The billing month must parse as an integer. When it is blank, it is
                        // derived from the start date, which is why both dates are checked first.
                        if (strYearMonth != string.Empty)
                        {
                            try
                            {
                                objViewImportUnChargeByMoney.intYearMonth = int.Parse(strYearMonth);
                            }
                            catch
                            {
                                txtPrompt.Text += string.Format("错误!\t单元格{0}\t 所属月份格式不正确\r\n", strCellValue);
                                intErrorNums++;
                                continue;
                            }
                        }
                        else
                        {
                            // EnumHelper.intYearMonth turns the already-checked start date into
                            // the month value.
                            objViewImportUnChargeByMoney.intYearMonth = EnumHelper.intYearMonth(objViewImportUnChargeByMoney.dtmStartDate);
                        }

                        strCellValue = strMemoColumnName + i.ToString();
                        objViewImportUnChargeByMoney.strMemo = objExcelUtility.GetValue(strCellValue).Trim();

                        // Each record keeps its sheet row number, so results can point back to the
                        // spreadsheet.
                        objViewImportUnChargeByMoney.intRowIndex = i;
                        lstViewImportUnChargeByMoney.Add(objViewImportUnChargeByMoney);
                }

                // The count reported here is the number of rejected rows, as each row stops at its
                // first error.
                txtPrompt.Text += string.Format("\r\n\r\n 检查完成\t{0}个错误", intErrorNums);
            }

            String strMessage = string.Empty;

            // A single bad row blocks the whole import, so partial data is never sent; the user
            // must correct the sheet and run the check again.
            if (intErrorNums > 0)
            {
               
                strMessage = string.Format("检查到{0}个错误!请先修复错误,再进行数据导入", intErrorNums);
                System.Windows.Forms.MessageBox.Show(strMessage);
                return;
            }

            strMessage = "没有检测到数据错误!继续导入吗?";
            // On Cancel, the validation log stays on screen and nothing is sent.
            if (System.Windows.Forms.MessageBox.Show(strMessage,
                "确认", System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }

            UiServices.SetBusyState();
            // The whole list goes in one call. The returned dictionary maps a row key to a failure
            // message, and only an empty dictionary counts as success. If the sheet had no data
            // rows, an empty list is still sent, and success reports 0 rows.
            Dictionary<int, string> dicFailedRow = Gloabal.ApartmentServer.Uncharge_ImportUnchargeFromExcel(Gloabal.intApartmentInfoID, lstViewImportUnChargeByMoney);

            if (dicFailedRow.Count == 0)
            {
                int k = lstViewImportUnChargeByMoney.Count;
                txtPrompt.Text += string.Format("\r\n\r\n 成功导入{0}条数据!", k);
                // Clearing the path means a second click on OK fails the empty-path check, so the
                // same file is not imported twice by accident.
                txtExcelFile.Text = string.Empty;

                blnImportedData = true;
            }
            else
            {
                // On failure, the validation log is replaced by one line for each returned row key
                // and its message, and blnImportedData keeps its earlier value.
                txtPrompt.Text = "导入失败,原因是：\r\n";
                foreach (var k in dicFailedRow)
                {
                    txtPrompt.Text += string.Format("\r\n\r\n 行:{0}\t{1}", k.Key, k.Value);
                }
               

             
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The filter accepts both .xlsx and .xls; a cancelled dialog leaves the current path
        /// unchanged.
        /// </summary>
        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog objOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            objOpenFileDialog.Filter = "Excel文件 (*.xlsx,*.xls)|*.xlsx;*.xls";
            objOpenFileDialog.RestoreDirectory = true;
            if (objOpenFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtExcelFile.Text = objOpenFileDialog.FileName;
            }
        }

        /// <summary>
        /// Copies the template kept in the TemplateFile folder under the startup path to the
        /// location the user picks.
        /// </summary>
        private void btnDownLoadTemplate_Click(object sender, RoutedEventArgs e)
        {
            String strDefaultFileFullPath = System.Windows.Forms.Application.StartupPath + @"\TemplateFile\未收费数据导入模板(按挂帐).xls";


            System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();

            saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);//默认头文件为桌面      

            saveFileDialog.Filter = "Excel文件|*.xls";//可选择的文件后缀类型

            saveFileDialog.FileName = "未收费数据导入模板(按挂帐).xls";//没有设置文件名的情况下,最终获得的文件名

            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {

                // The overwrite argument is true, so an existing file at the chosen path is
                // replaced without a prompt.
                File.Copy(strDefaultFileFullPath, saveFileDialog.FileName, true);

            }
        }
    }
}
