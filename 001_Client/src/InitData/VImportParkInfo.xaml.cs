/*
 * Reads a park-space spreadsheet chosen by the user, checks it row by row, and lists each problem
 * in the prompt text. It sends the accepted rows to the server only when no row failed. The browse
 * handler fills the path box, and the template handler copies a blank workbook out for filling in.
 * The OK handler reads that path and the sheet name, builds a list of ViewParkImport objects and
 * disposes the spreadsheet reader. It then asks for confirmation before passing the list to
 * ParkInfo_ImportPark with the current apartment ID. Checking and importing share only the list
 * and the error count built within that one call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Client.Utility;
using Model;
using MessageBox = System.Windows.Forms.MessageBox;
namespace Client.InitData
{
    /// <summary>
    /// VImportParkInfo.xaml 的交互逻辑
    /// </summary>
    public partial class VImportParkInfo : Window
    {
        public VImportParkInfo()
        {
            InitializeComponent();
            // Shows the current apartment's name so the user can see where the parks will be
            // imported.
            tbCurApartmentName.Text = Gloabal.CurrentApartmentInfo.strApartmentName;
        }

        private void btnDownLoadTemplate_Click(object sender, RoutedEventArgs e)
        {
            // The template is read from a TemplateFile folder beside the running executable. If
            // that file is missing, File.Copy throws, and this handler does not catch it.
            string strTemplatePath = System.Windows.Forms.Application.StartupPath + "\\TemplateFile\\车位资料导入模板.xls";
            System.Windows.Forms.SaveFileDialog objSaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            objSaveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            objSaveFileDialog.Filter = "Excel文件|*.xls";
            objSaveFileDialog.FileName = "车位资料导入模板.xls";
            if (objSaveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The overwrite flag is true, so a file already at the chosen path is replaced.
                File.Copy(strTemplatePath, objSaveFileDialog.FileName, true);                
            }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Both path checks return before the busy state is set or any server call is made, so
            // a bad path costs only a message.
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
            // Sets the busy state for the long read-and-check loop. The prompt text is reset here,
            // so each run starts with a fresh report.
            UiServices.SetBusyState();
            txtPrompt.Text = "数据有效性检查...\r\n\r\n";
            int intErrorCount = 0;
            //检查错误数据
            //必须存在车位编号
            //excel中以存在此车位编号
            //系统中已存在此车位编号
            //链接用户必须存在
            //车位状态必须存在
            //车位面积必须是数值
            List<ViewParkImport> listParkImport = new List<ViewParkImport>();
            // Existing park codes and the allowed park status entries are fetched once before the
            // loop. Each row is then checked against these in-memory lists rather than by a server
            // call per row.
            List<string> listParkCode = Gloabal.ApartmentServer.ParkInfo_GetParkCodes(Gloabal.intApartmentInfoID);
            List<EntityTextValueConfig> listCarStatus = Gloabal.ApartmentServer.TextValueConfig_GetByConfigType(EntityTextValueConfig.EnumConfigType.ParkInfoStatus, null);
            // The reader is opened here and disposed in the finally block below, so the workbook
            // is released even if a cell read throws out of the loop.
            ExcelUtility objExcelUtility = new ExcelUtility(txtExcelFile.Text, txtSheetName.Text, false);
            try
            {
                // The row starts at 2 and is incremented at the top of each pass, so the first row
                // read is row 3 and rows 1 and 2 are never looked at. Each column letter below is
                // joined with the row number to form a cell address; for example, column B on the
                // first pass gives B3.
                int intRow = 2;
                string strAreaName = "A";
                string strParkCode = "B";
                string strArea = "C";
                string strCarLicence = "D";
                string strCarInfo = "E";
                string strOwnerName = "F";
                string strMobile = "G";
                string strIsParkOwner = "H";
                string strIdentity = "I";
                string strBeginDate = "J";
                string strEndDate = "K";
                string strRelatedHouseCode = "L";
                string strParkMemo = "M";
                string strCarMemo = "N";
                string strParkStatus = "O";
                string strCell = string.Empty;
                // The loop stops at the first row whose column A cell is empty, so rows after such
                // a gap are not read. Every failed check records a message naming the cell, counts
                // one error and uses continue. As a result, a row reports only its first problem
                // and is left out of the list.
                while (true)
                {
                    intRow++;
                    ViewParkImport objParkImport = new ViewParkImport();
                    //车位分区名称
                    strCell = strAreaName + intRow;
                    string strTempAreaName = objExcelUtility.GetValue(strCell).Trim();
                    if (strTempAreaName == string.Empty)
                    {
                        //没有数据循环结束
                        break;
                    }
                    objParkImport.strAreaName = strTempAreaName;
                    //车位编号
                    strCell = strParkCode + intRow;
                    string strTempParkCode = objExcelUtility.GetValue(strCell).Trim();
                    if (strTempParkCode == string.Empty)
                    {
                        txtPrompt.Text += string.Format("错误!\t单元格{0}\t 未填写车位编号\r\n", strCell);
                        intErrorCount++;
                        continue;
                    }
                    // Duplicates are looked for only among rows already accepted into
                    // listParkImport. A row that failed an earlier check is not in that list, so a
                    // later row with the same code is not reported as its duplicate.
                    if (listParkImport.Count(c => c.strParkCode == strTempParkCode) > 0)
                    {
                        txtPrompt.Text += string.Format("错误!\t单元格{0}\t Excel中已存在此车位编号\r\n", strCell);
                        intErrorCount++;
                        continue;
                    }
                    // Codes already stored for this apartment are rejected only when the
                    // not-replace option is checked; with the other option, such rows pass and are
                    // sent to the server with the rest. IsChecked is a nullable bool, hence the
                    // comparison with true.
                    if (rbNotReplacePark.IsChecked == true && listParkCode.Contains(strTempParkCode))
                    {
                        txtPrompt.Text += string.Format("错误!\t单元格{0}\t 本系统中已存在此车位编号\r\n", strCell);
                        intErrorCount++;
                        continue;
                    }
                    objParkImport.strParkCode = strTempParkCode;
                    //车位面积
                    strCell = strArea + intRow;
                    string strTempArea = objExcelUtility.GetValue(strCell).Trim();
                    // An empty area cell is allowed and leaves decFloorArea at whatever a new
                    // ViewParkImport starts with. decimal.Parse uses the current culture, so a
                    // value such as 12.5 is read by the machine's number format.
                    if (strTempArea != string.Empty)
                    {
                        try
                        {
                            objParkImport.decFloorArea = decimal.Parse(strTempArea);
                        }
                        catch
                        {
                            txtPrompt.Text += string.Format("错误!\t单元格{0}\t 车位面积不是数值\r\n", strCell);
                            intErrorCount++;
                            continue;
                        }
                    }
                    //车牌号
                    strCell = strCarLicence + intRow;
                    string strTempCarLicence = objExcelUtility.GetValue(strCell).Trim();
                    // An empty licence cell is stored as a fixed placeholder text rather than as
                    // an empty string.
                    if (strTempCarLicence == string.Empty)
                    {
                        objParkImport.strCarLicence = "无";
                    }
                    else
                    {
                        objParkImport.strCarLicence = strTempCarLicence;
                    }
                    //车辆信息
                    strCell = strCarInfo + intRow;
                    objParkImport.strCarInfo = objExcelUtility.GetValue(strCell).Trim();
                    //业主
                    strCell = strOwnerName + intRow;
                    objParkImport.strCarOwnerName = objExcelUtility.GetValue(strCell).Trim();
                    //手机
                    strCell = strMobile + intRow;
                    objParkImport.strContactPhone = objExcelUtility.GetValue(strCell).Trim();
                    //是否产权人
                    strCell = strIsParkOwner + intRow;
                    string tempIsParkOwner = objExcelUtility.GetValue(strCell).Trim();
                    // Only the two exact texts on this line are accepted; any other non-empty
                    // value counts as an error. An empty cell leaves blnIsParkOwner unset.
                    if (tempIsParkOwner != string.Empty)
                    {
                        if (tempIsParkOwner != "是" && tempIsParkOwner != "否")
                        {
                            txtPrompt.Text += string.Format("错误!\t单元格{0}\t 是否产权人只能填写\"是\"或\"否\"\r\n", strCell);
                            intErrorCount++;
                            continue;
                        }
                        else
                        {
                            if (tempIsParkOwner == "是")
                            {
                                objParkImport.blnIsParkOwner = true;
                            }
                            else
                            {
                                objParkImport.blnIsParkOwner = false;
                            }
                        }
                    }
                    //身份ID
                    strCell = strIdentity + intRow;
                    objParkImport.strIdentity = objExcelUtility.GetValue(strCell).Trim();
                    //开始时间
                    strCell = strBeginDate + intRow;
                    string tempBegindate = objExcelUtility.GetValue(strCell).Trim();
                    if (tempBegindate != string.Empty)
                    {
                        try
                        {
                            // DateTime.Parse follows the current culture, and text that is not a
                            // date throws and is reported by the catch below. A parsed date must
                            // lie within the 1980 and 3000 bounds on the next line, with both
                            // bounds allowed.
                            objParkImport.dtmBeginDate = DateTime.Parse(tempBegindate);
                            if (objParkImport.dtmBeginDate < new DateTime(1980, 1, 1) || objParkImport.dtmBeginDate > new DateTime(3000, 1, 1))
                            {
                                txtPrompt.Text += string.Format("错误!\t单元格{0}\t 开始时间必须在1980-3000年之间\r\n", strCell);
                                intErrorCount++;
                                continue;
                            }
                        }
                        catch
                        {
                            txtPrompt.Text += string.Format("错误!\t单元格{0}\t 开始时间不是日期\r\n", strCell);
                            intErrorCount++;
                            continue;
                        }
                    }
                    //结束时间
                    strCell = strEndDate + intRow;
                    string tempEndDate = objExcelUtility.GetValue(strCell).Trim();
                    // The end date follows the same parse and range rule as the start date.
                    if (string.IsNullOrEmpty(tempEndDate) == false)
                    {
                        try
                        {
                            objParkImport.dtmEndDate = DateTime.Parse(tempEndDate);
                            if (objParkImport.dtmEndDate < new DateTime(1980, 1, 1) || objParkImport.dtmEndDate > new DateTime(3000, 1, 1))
                            {
                                txtPrompt.Text += string.Format("错误!\t单元格{0}\t 结束时间必须在1980-3000年之间\r\n", strCell);
                                intErrorCount++;
                                continue;
                            }
                        }
                        catch
                        {
                            txtPrompt.Text += string.Format("错误!\t单元格{0}\t 结束时间不是日期\r\n", strCell);
                            intErrorCount++;
                            continue;
                        }
                    }
                    //客户编号
                    strCell = strRelatedHouseCode + intRow;
                    string strTempHouseCode = objExcelUtility.GetValue(strCell).Trim();
                    // A related house code is optional, but when one is given it must be in
                    // Gloabal.listHouseCode, which this method neither loads nor refreshes.
                    if (string.IsNullOrEmpty(strTempHouseCode)==false && Gloabal.listHouseCode.Contains(strTempHouseCode) == false)
                    {
                        txtPrompt.Text += string.Format("错误!\t单元格{0}\t 客户资料中无此关联客户编号\r\n", strCell);
                        intErrorCount++;
                        continue;
                    }
                    // Reads the same cell again instead of reusing strTempHouseCode; the stored
                    // value is the same trimmed text.
                    objParkImport.strRelatedHouseCode = objExcelUtility.GetValue(strCell).Trim();
                    //备注
                    strCell = strParkMemo + intRow;
                    objParkImport.strParkMemo = objExcelUtility.GetValue(strCell).Trim();
                    //车辆备注
                    strCell = strCarMemo + intRow;
                    objParkImport.strCarMemo = objExcelUtility.GetValue(strCell).Trim();
                    //车位状态
                    strCell = strParkStatus + intRow;
                    string strTempCarStatus = objExcelUtility.GetValue(strCell).Trim();
                    if (string.IsNullOrEmpty(strTempCarStatus) == false)
                    {
                        // The status is matched by its display text against the config list
                        // fetched before the loop, and the stored value is that entry's intValue.
                        // Single throws if more than one entry shares the text, and only the
                        // finally block runs on the way out.
                        if (listCarStatus.Count(c => c.strText == strTempCarStatus)==0)
                        {
                            txtPrompt.Text += string.Format("错误!\t单元格{0}\t 找不到此车位状态\r\n", strCell);
                            intErrorCount++;
                            continue;
                        }
                        else
                        {
                            objParkImport.intParkStatus = listCarStatus.Single(c => c.strText == strTempCarStatus).intValue;
                        }
                    }
                    // Reached only when every check on the row has passed.
                    listParkImport.Add(objParkImport);
                }
                txtPrompt.Text += string.Format("\r\n\r\n 检查完成\t{0}个错误",intErrorCount);
            }
            finally
            {
                if (objExcelUtility != null)
                {
                    objExcelUtility.Dispose();
                }
            }

            string strMessage = string.Empty;
            // The import is all or nothing: one error anywhere blocks it, even though the valid
            // rows are already in listParkImport.
            if (intErrorCount > 0)
            {
                strMessage = string.Format("检查到{0}个错误!请先修复错误,再进行数据导入", intErrorCount);
                MessageBox.Show(strMessage);
                return;
            }
            else
            {
                strMessage = "没有检测到数据错误!继续导入吗?";
                // Choosing Cancel leaves the window open with its report, so the check can be run
                // again.
                if (MessageBox.Show(strMessage, "确认", System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }
                UiServices.SetBusyState();
                // The count is taken before the server call, and nothing returned by that call is
                // read. The success message therefore reports the number of rows sent.
                int intImportCount = listParkImport.Count;
                Gloabal.ApartmentServer.ParkInfo_ImportPark(listParkImport,Gloabal.intApartmentInfoID);              
                System.Windows.MessageBox.Show(string.Format(" 成功导入{0}条数据!,请重新进入\"物业管理->车位管理\"菜单查看", intImportCount), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                this.Close();
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog objOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            // Accepts both .xlsx and .xls files, while the downloadable template is .xls only.
            objOpenFileDialog.Filter = "Excel文件 (*.xlsx,*.xls)|*.xlsx;*.xls";
            objOpenFileDialog.RestoreDirectory = true;
            if (objOpenFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtExcelFile.Text = objOpenFileDialog.FileName;
            }
        }
    }
}
