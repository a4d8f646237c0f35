/*
 * Imports client (house) records from an Excel sheet into the current apartment compound. The
 * template button copies a bundled .xls to a path the user picks, and Browse fills the file box.
 * OK reads the sheet row by row from row 3 until column A is blank, checks each cell and lists
 * every rejected row with its cell address in txtPrompt. Rows that pass become ViewClientImport
 * records. The records are sent to the server in one call only if no row failed, the user confirms
 * and the unregistered-copy limit is not exceeded; the cached house codes and buildings are then
 * reloaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;
using DAL;
using Service;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Text.RegularExpressions;
using Client.Utility;

namespace Client.InitData
{
    /// <summary>
    /// ImportClientInfo.xaml 的交互逻辑
    /// </summary>
    public partial class ImportClientInfo : Window
    {
        public ImportClientInfo()
        {
            InitializeComponent();
            // Shows which compound the import targets; the import call uses the same
            // Gloabal.intApartmentInfoID.
            tbCurApartmentName.Text = Gloabal.CurrentApartmentInfo.strApartmentName;
        }

        private void btnDownLoadTemplate_Click(object sender, RoutedEventArgs e)
        {
            // The template is looked up in TemplateFile under the program's startup folder.
            string strSourceFile = System.Windows.Forms.Application.StartupPath + "\\TemplateFile\\客户资料导入模板.xls";

            System.Windows.Forms.SaveFileDialog fdlg = new System.Windows.Forms.SaveFileDialog();
            fdlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

            fdlg.Filter = "Excel文件|*.xls";
            fdlg.FileName = "客户资料导入.xls";
            if (fdlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The third argument true overwrites a file already at the chosen path; File.Copy
                // throws if the bundled template is absent.
                System.IO.File.Copy(strSourceFile, fdlg.FileName, true);
            }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            // Both checks run before the sheet is opened, so an empty or wrong path gives a
            // message instead of an exception from ExcelUtility.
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
            // Codes of houses already in this compound; they are consulted only when the "do not
            // replace" option is checked.
            List<string> listAllHouseCode = Gloabal.ApartmentServer.House_GetCodes(Gloabal.intApartmentInfoID);

            List<ViewClientImport> listModel = new List<ViewClientImport>();

            List<EntityTextValueConfig> listCompany = Gloabal.listCompany;
            List<EntityTextValueConfig> listBuildingStatus = Gloabal.listBuildingStatus;
            // The using block disposes ExcelUtility right after reading, before any message box or
            // server call.
            using (ExcelUtility excelUtility = new ExcelUtility(txtExcelFile.Text, txtSheetName.Text, false))
            {
                // intRow is raised at the top of the loop, so the first row read is 3, and every
                // continue still moves on to the next row.
                int intRow = 2;
                // Fixed column layout A to T; a cell address is letter plus row, e.g. "B" and row
                // 3 give "B3".
                string strBuildingNameColumn = "A";
                string strClientCodeColumn = "B";
                string strClientNameColumn = "C";
                string strFloorAreaColumn = "D";
                string strInsideAreaColumn = "E";
                string strSharedAreaColumn = "F";
                string strFloorColumn = "G";
                string strIdentityColumn = "H";
                string strPhoneColumn = "I";
                string strPopulationColumn = "J";
                string strSMPhoneColumn = "K";
                string strCompanyColumn = "L";
                string strMemoColumn = "M";
                string strCustomData1Column = "N";
                string strCustomData2Column = "O";
                string strBankCodeColumn = "P";
                string strBankAccountColumn = "Q";
                string strBuildingStatusColumn = "R";
                string strCustomText1Column = "S";
                string strCustomText2Column = "T";
                string strCellAddr;
                while (true)
                {
                    intRow++;
                    strCellAddr = strBuildingNameColumn + intRow;
                    string strBuildingName = excelUtility.GetValue(strCellAddr).Trim();
                    // The first blank building-name cell ends the scan, so rows after a blank A
                    // cell are never read even if they hold data.
                    if (strBuildingName == string.Empty)
                    {
                        break;
                    }
                    strCellAddr = strClientCodeColumn + intRow;
                    string strClientCode = excelUtility.GetValue(strCellAddr).Trim();
                    // Each failed check appends one message, raises intErrorCount and skips the
                    // rest of the row, so only the first problem in a row is reported.
                    if (strClientCode == string.Empty)
                    {
                        txtPrompt.Text += string.Format("错误!\t单元格{0}\t 未填写客户编号\r\n", strCellAddr);
                        intErrorCount++;
                        continue;
                    }
                    // Only rows already accepted into listModel are compared, with an exact string
                    // match on the client code.
                    if (listModel.Count(c => c.strHouseCode == strClientCode) > 0)
                    {
                        txtPrompt.Text += string.Format("错误!\t单元格{0}\t Excel中已存在此客户编号\r\n", strCellAddr);
                        intErrorCount++;
                        continue;
                    }
                    // With "do not replace" checked, a code already in the compound is an error;
                    // otherwise such codes pass through to the import call.
                    if (rbNotReplaceClient.IsChecked ?? false)
                    {
                        if (listAllHouseCode.Contains(strClientCode))
                        {
                            txtPrompt.Text += string.Format("错误!\t单元格{0}\t 本系统中已存在此客户编号\r\n", strCellAddr);
                            intErrorCount++;
                            continue;
                        }
                    }
                    strCellAddr = strClientNameColumn + intRow;
                    string strClientName = excelUtility.GetValue(strCellAddr).Trim();

                    strCellAddr = strFloorAreaColumn + intRow;
                    string strFloorArea = excelUtility.GetValue(strCellAddr).Trim();
                    // decimal.Parse uses the current culture; the value is only validated here and
                    // parsed again when the record is built, and an empty cell leaves the field
                    // unset.
                    if (strFloorArea != string.Empty)
                    {
                        try
                        {
                            decimal.Parse(strFloorArea);
                        }
                        catch
                        {
                            txtPrompt.Text += string.Format("错误!\t单元格{0}\t 收费面积不是数值\r\n", strCellAddr);
                            intErrorCount++;
                            continue;
                        }
                    }

                    strCellAddr = strInsideAreaColumn + intRow;
                    string strInsideArea = excelUtility.GetValue(strCellAddr).Trim();
                    if (strInsideArea != string.Empty)
                    {
                        try
                        {
                            decimal.Parse(strInsideArea);
                        }
                        catch
                        {
                            txtPrompt.Text += string.Format("错误!\t单元格{0}\t 收费面积不是数值\r\n", strCellAddr);
                            intErrorCount++;
                            continue;
                        }
                    }

                    strCellAddr = strSharedAreaColumn + intRow;
                    string strSharedArea = excelUtility.GetValue(strCellAddr).Trim();
                    if (strSharedArea != string.Empty)
                    {
                        try
                        {
                            decimal.Parse(strSharedArea);
                        }
                        catch
                        {
                            txtPrompt.Text += string.Format("错误!\t单元格{0}\t 收费面积不是数值\r\n", strCellAddr);
                            intErrorCount++;
                            continue;
                        }
                    }
                    strCellAddr = strFloorColumn + intRow;
                    string strFloor = excelUtility.GetValue(strCellAddr).Trim();
                    if (strFloor != string.Empty)
                    {
                        try
                        {
                            // Floor must parse as an int, so "3" passes but "3.5" or "3.0" fails.
                            int.Parse(strFloor);
                        }
                        catch
                        {
                            txtPrompt.Text += string.Format("错误!\t单元格{0}\t 楼层不是数值\r\n", strCellAddr);
                            intErrorCount++;
                            continue;
                        }
                    }
 

                    strCellAddr = strIdentityColumn + intRow;
                    string strIdentity = excelUtility.GetValue(strCellAddr).Trim();
                    strCellAddr = strPhoneColumn + intRow;
                    string strPhone = excelUtility.GetValue(strCellAddr).Trim();

                    strCellAddr = strPopulationColumn + intRow;
                    string strPopulation = excelUtility.GetValue(strCellAddr).Trim();
                    if (strPopulation != string.Empty)
                    {
                        try
                        {
                            // Population is checked as a decimal, so a fractional value such as
                            // 2.5 is accepted.
                            decimal.Parse(strPopulation);
                        }
                        catch
                        {
                            txtPrompt.Text += string.Format("错误!\t单元格{0}\t 人口数不是数值\r\n", strCellAddr);
                            intErrorCount++;
                            continue;
                        }
                    }

                    strCellAddr = strSMPhoneColumn + intRow;
                    string strSMPhone = excelUtility.GetValue(strCellAddr).Trim();
                    if (strSMPhone != string.Empty)
                    {
                        // The whole cell must be 11 digits: "12345678901" passes, while a 12-digit
                        // value or one with a dash or space fails.
                        Regex reg = new Regex(@"^\d{11}$");
                        if (!reg.IsMatch(strSMPhone))
                        {
                            txtPrompt.Text += string.Format("错误!\t单元格{0}\t 短信号码数必须是11位数字\r\n", strCellAddr);
                            intErrorCount++;
                            continue;
                        }
                    }
                    strCellAddr = strCompanyColumn + intRow;
                    string strCompany = excelUtility.GetValue(strCellAddr).Trim();
                    int? intCompanyID = null;
                    #region 单位名称
                    if (!string.IsNullOrEmpty(strCompany))
                    {

                        // The company name must match exactly one entry of Gloabal.listCompany by
                        // text; no match or several matches rejects the row.
                        int intFindCount = listCompany.Count(c => c.strText == strCompany);
                        if (intFindCount == 0)
                        {
                            txtPrompt.Text += string.Format("错误!\t单元格{0}\t 找不到此单位，请先维护好工作单位\r\n", strCellAddr);
                            intErrorCount++;
                            continue;
                        }
                        if (intFindCount > 1)
                        {
                            txtPrompt.Text += string.Format("错误!\t单元格{0}\t 单位名称有重复，请检查所在单位名称列表\r\n", strCellAddr);
                            intErrorCount++;
                            continue;
                        }
                        // After the count check Single finds exactly one entry; its intTextValueID
                        // is stored, whereas building status below stores intValue.
                        intCompanyID = listCompany.Single(c => c.strText == strCompany).intTextValueID;
                    }
                    #endregion
                    strCellAddr = strMemoColumn + intRow;
                    string strMemo = excelUtility.GetValue(strCellAddr).Trim();
                    strCellAddr = strCustomData1Column + intRow;
                    string strCustomData1 = excelUtility.GetValue(strCellAddr).Trim();
                    decimal? decCustomData1 = null;
                    if (strCustomData1 != string.Empty)
                    {
                        try
                        {
                            // Custom data A and B follow the same rule as the areas: empty stays
                            // null and a non-numeric value rejects the row.
                            decCustomData1 = decimal.Parse(strCustomData1);
                        }
                        catch
                        {
                            txtPrompt.Text += string.Format("错误!\t单元格{0}\t 数据A不是数值\r\n", strCellAddr);
                            intErrorCount++;
                            continue;
                        }
                    }
                    strCellAddr = strCustomData2Column + intRow;
                    string strCustomData2 = excelUtility.GetValue(strCellAddr).Trim();
                    decimal? decCustomData2 = null;
                    if (strCustomData2 != string.Empty)
                    {
                        try
                        {
                            decCustomData2 = decimal.Parse(strCustomData2);
                        }
                        catch
                        {
                            txtPrompt.Text += string.Format("错误!\t单元格{0}\t 数据B不是数值\r\n", strCellAddr);
                            intErrorCount++;
                            continue;
                        }
                    }
                    strCellAddr = strBankCodeColumn + intRow;
                    // Bank code and account are taken as trimmed text with no further check.
                    string strBankCode = excelUtility.GetValue(strCellAddr).Trim(); ;
                    strCellAddr = strBankAccountColumn + intRow;
                    string strBankAccount = excelUtility.GetValue(strCellAddr).Trim();

 

                    strCellAddr = strBuildingStatusColumn + intRow;
                    string strBuildingStatus = excelUtility.GetValue(strCellAddr).Trim();
                    int? intBuildingStatus = null;
                    #region 入住状态
                    // Building status is resolved against Gloabal.listBuildingStatus the same way
                    // as the company: exactly one text match is required.
                    if (!string.IsNullOrEmpty(strBuildingStatus))
                    {
                        int intFindCount = listBuildingStatus.Count(c => c.strText == strBuildingStatus);
                        if (intFindCount == 0)
                        {
                            txtPrompt.Text += string.Format("错误!\t单元格{0}\t 找不到此入住状态，请先维护好入住状态\r\n", strCellAddr);
                            intErrorCount++;
                            continue;
                        }
                        if (intFindCount > 1)
                        {
                            txtPrompt.Text += string.Format("错误!\t单元格{0}\t 入住状态有重复，请检查入住状态列表\r\n", strCellAddr);
                            intErrorCount++;
                            continue;
                        }
                        intBuildingStatus = listBuildingStatus.Single(c => c.strText == strBuildingStatus).intValue;
                    }
                    #endregion
                    strCellAddr = strCustomText1Column + intRow;
                    string strCustomText1 = excelUtility.GetValue(strCellAddr).Trim();
                    strCellAddr = strCustomText2Column + intRow;
                    string strCustomText2 = excelUtility.GetValue(strCellAddr).Trim();

                    // Reached only when every check on the row passed; optional numeric fields are
                    // set only for non-empty cells and otherwise keep their defaults.
                    var obj = new ViewClientImport();
                    obj.strBuildingName = strBuildingName;
                    obj.strHouseCode = strClientCode;
                    obj.strClientName = strClientName;
                    if (strFloorArea != string.Empty)
                    {
                        obj.decFloorArea = decimal.Parse(strFloorArea);
                    }
                    if (strInsideArea != string.Empty)
                    {
                        obj.decInsideArea = decimal.Parse(strInsideArea);
                    }
                    if (strSharedArea != string.Empty)
                    {
                        obj.decSharedArea = decimal.Parse(strSharedArea);
                    }
                    if (strFloor != string.Empty)
                    {
                        obj.intFloor = int.Parse(strFloor);
                    }
                    obj.strIdentity = strIdentity;
                    obj.strPhone = strPhone;
                    if (strPopulation != string.Empty)
                    {
                        obj.decPopulation = decimal.Parse(strPopulation);
                    }

                    obj.intCompanyID = intCompanyID;
                    obj.strMemo = strMemo;
                    obj.strSMPhone = strSMPhone;
                    if (strCustomData1 != string.Empty)
                    {
                        obj.decCustomData1 = decimal.Parse(strCustomData1);
                    }
                    if (strCustomData2 != string.Empty)
                    {
                        obj.decCustomData2 = decimal.Parse(strCustomData2.Trim());
                    }
                    obj.strBankCode = strBankCode;
                    obj.strBankAccount = strBankAccount;
                    obj.intBuildingStatus = intBuildingStatus;
                    obj.strCustomText1 = strCustomText1;
                    obj.strCustomText2 = strCustomText2;
                    listModel.Add(obj);
                }
                // The summary line is appended after the last row, whether or not errors were
                // found.
                txtPrompt.Text += string.Format("\r\n\r\n 检查完成\t{0}个错误", intErrorCount);
            }

            string strMsg = string.Empty;
            // A single error anywhere blocks the whole import, so no partial set of rows is sent.
            if (intErrorCount > 0)
            {
                strMsg = string.Format("检查到{0}个错误!请先修复错误,再进行数据导入", intErrorCount);
                System.Windows.Forms.MessageBox.Show(strMsg);
                return;
            }
            strMsg = string.Format("没有检测到数据错误!继续导入吗?");
            if (System.Windows.Forms.MessageBox.Show(strMsg, "确认",System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }
            
            RegistStatus objRegistStatus = Gloabal.ApartmentServer.ApartmentInfo_IsRegisted();
            if (objRegistStatus.m_EnumRegistStatus != RegistStatus.EnumRegistStatus.HavedPurchase && objRegistStatus.m_EnumRegistStatus != RegistStatus.EnumRegistStatus.HavedBoughtYearService)
            {
                // Unless the registration status is HavedPurchase or HavedBoughtYearService,
                // existing houses plus new rows may not exceed 50: 45 existing and 5 rows pass, 45
                // and 6 rows are refused.
                if (Gloabal.ApartmentServer.House_GetTotalCount() + listModel.Count >50)
                {
                    System.Windows.Forms.MessageBox.Show(string.Format("您还未购买本软件，只能维护{0}个客户!", 50));
                    return;
                }
            }
            UiServices.SetBusyState();

            // The success message reports the number of records sent, not a count returned by the
            // server.
            int intImportCount = listModel.Count;
            Gloabal.ApartmentServer.House_ImportClient(Gloabal.LoginUser.strRealName, listModel, Gloabal.intApartmentInfoID);
            MessageBox.Show(string.Format(" 成功导入{0}条数据!,请重新进入\"当前小区设置->客户资料维护\"菜单查看", intImportCount), "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            Gloabal.RefreshHousecode();//导入成功，刷新下所有房的编号，且要求客户编号不能重复
            // The server adds the buildings the sheet names that the compound lacks: reload the cached ones.
            Gloabal.ListBuilding = Gloabal.ApartmentServer.Building_GetByApartmentInfoID(Gloabal.intApartmentInfoID);
            Close(); 

        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog();
            // Both .xlsx and .xls are offered, though the template is .xls; RestoreDirectory puts
            // the working directory back after the dialog closes.
            ofd.Filter = "Excel文件 (*.xlsx,*.xls)|*.xlsx;*.xls";
            ofd.RestoreDirectory = true;
            if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                txtExcelFile.Text = ofd.FileName;
            }
        }
    }
}
