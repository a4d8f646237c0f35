/*
 * Wraps one Excel instance, driven through COM interop, with one workbook and one active
 * worksheet, for reading template cells and writing exports. The constructor starts Excel, opens
 * or creates the workbook and picks the sheet. The other methods address cells by A1-style names
 * on that sheet, and Dispose closes without saving and quits Excel. Callers must call SaveAs
 * before Dispose to keep changes. SetDataTable builds cell names with IntToColumnName, which
 * limits a table to 130 columns.
 */
using System;
using System.Data;
using Excel = Microsoft.Office.Interop.Excel;
using System.IO;

namespace Client.Utility
{
    public class ExcelUtility : IDisposable
    {
        /// <summary>
        /// Public, as is m_Worksheet, so callers can use the Excel object model directly; both are
        /// null after Dispose.
        /// </summary>
        public Excel.Application m_ExcelApp = null;
        private Excel.Workbook m_Workbook = null;
        public Excel.Worksheet m_Worksheet = null;

        /// <summary>
        /// 新工作簿，显示：a new workbook in a visible Excel, for an export.
        /// </summary>
        public ExcelUtility() : this(null, null, true)
        {
        }

        /// <summary>        
        /// 构造函数        
        /// </summary>        
        /// <param name="strWorkbookPath">工作簿路径</param>        
        /// <param name="strSheet">工作簿中表的名称</param>      
        /// <param name="blnVisible">是否显示Exce;表格</param>
        public ExcelUtility(string strWorkbookPath, string strSheet, bool blnVisible)
        {
            m_ExcelApp = new Excel.Application();
            m_ExcelApp.Visible = blnVisible;
            // Alerts are off so that dialogs such as the overwrite prompt in SaveAs or the save
            // prompt on close do not block the automation.
            m_ExcelApp.DisplayAlerts = false;

            if (!string.IsNullOrEmpty(strWorkbookPath))
            {
                // Checked before opening so that the error message names the missing path.
                if (!File.Exists(strWorkbookPath))
                {
                    throw new Exception("未找到文件:" + strWorkbookPath);
                }
                m_Workbook = m_ExcelApp.Workbooks.Open(strWorkbookPath, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
            }
            else
            {
                // With no path given, a new blank workbook is added instead.
                m_Workbook = m_ExcelApp.Workbooks.Add(1);
            }
            if (!string.IsNullOrEmpty(strSheet))
            {
                try
                {
                    // Any failure to find the sheet by name is replaced with an exception that
                    // names the missing sheet.
                    m_Worksheet = m_Workbook.Sheets[strSheet];
                }
                catch
                {
                    throw new Exception("未找到表格名：" + strSheet);
                }
            }
            else
            {
                // Sheet indexes are 1-based, so this takes the first sheet.
                m_Worksheet = m_Workbook.Sheets.get_Item(1);
            }
        }


        /// <summary>        
        /// 释放        
        /// </summary>        
        public void Dispose()
        {
            if (m_ExcelApp != null)
            {
                // Close(false) discards unsaved changes; anything that must be kept has to be
                // saved with SaveAs first.
                m_Workbook.Close(false, System.Type.Missing, System.Type.Missing);
                m_ExcelApp.Workbooks.Close();
                m_ExcelApp.Application.Quit();
                m_ExcelApp.Quit();
                m_Worksheet = null;
                m_Workbook = null;
                m_ExcelApp = null;
                // References are dropped and a collection is forced so the COM wrappers holding
                // Excel can be released.
                GC.Collect();
            }
        }

        /// <summary>        
        /// 保存        
        /// </summary>        
        public void SaveAs(string strFileName)
        {
            // Arguments left as Missing take Excel's defaults, including the file format.
            m_Worksheet.SaveAs(strFileName, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
        }

        public void InsertValue(string strCell, object strContent)
        {
            Excel.Range range = m_Worksheet.Range[strCell, strCell];
            // Value2 writes the object as a raw value, without Date or Currency conversion.
            range.Value2 = strContent;
        }


        public string GetValue(string strCell)
        {
            Excel.Range range = m_Worksheet.Range[strCell, strCell];
            // Text is the cell's displayed text, so number formatting applies and a blank cell
            // yields an empty string.
            if (Convert.ToString(range.Text) == "")
            {
                return string.Empty;
            }
            return Convert.ToString(range.Text).ToString();
        }


        /// <summary>
        /// 导出表格：the column names in row 1 and the rows below them. With strSplit (e.g. "@" or "&amp;") a cell
        /// "12.5@3" shows 12.5 in the font colour of Excel's palette number 3 (red).
        /// </summary>
        public void SetDataTable(DataTable dt, string strSplit = null)
        {
            // The window is hidden while the cells are written and shown again at the end.
            bool blnVisible = m_ExcelApp.Visible;
            m_ExcelApp.Visible = false;
            for (int j = 0; j < dt.Columns.Count; j++)
            {
                InsertValue(IntToColumnName(j + 1) + "1", dt.Columns[j].ColumnName);
            }
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    // Data starts in row 2, under the header row; for example, i = 0 and j = 2
                    // give "C2".
                    string strCell = IntToColumnName(j + 1) + (i + 2);
                    object objValue = dt.Rows[i][j];
                    string strValue = Convert.ToString(objValue);
                    // LastIndexOf splits at the final separator, so with "@" the value "a@b@3"
                    // writes "a@b" and applies colour index 3.
                    int intSplit = string.IsNullOrEmpty(strSplit) ? -1 : strValue.LastIndexOf(strSplit);
                    int intColorIndex;
                    // The marked text is written as a string. A value without the separator, or
                    // with a non-integer suffix such as "x@y", is written as the original object
                    // unchanged.
                    if (intSplit >= 0 && int.TryParse(strValue.Substring(intSplit + strSplit.Length), out intColorIndex))
                    {
                        InsertValue(strCell, strValue.Substring(0, intSplit));
                        m_Worksheet.Range[strCell, strCell].Font.ColorIndex = intColorIndex;
                    }
                    else
                    {
                        InsertValue(strCell, objValue);
                    }
                }
            }
            if (dt.Columns.Count > 0)
            {
                // Autofits every column from A to the last one used, covering the header and all
                // data rows; skipped for a table with no columns.
                m_Worksheet.Range["A1", IntToColumnName(dt.Columns.Count) + (dt.Rows.Count + 1)].EntireColumn.AutoFit();
            }
            m_ExcelApp.Visible = blnVisible;
        }

        public void Merge(string strCellStart, string strCellEnd)
        {
            Excel.Range range = m_Worksheet.Range[strCellStart, strCellEnd];
            range.MergeCells = true;
        }


        /// <summary>        
        /// 设置线条        
        /// </summary>        
        /// <param name="strCellStart">起始格</param>        
        /// <param name="strCellEnd">结束格</param>
        public void SetLine(string strCellStart, string strCellEnd)
        {
            Excel.Range range = m_Worksheet.Range[strCellStart, strCellEnd];
            // Same effect as SetBorder: a continuous line style on the range's cell borders.
            range.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
        }


        /// <summary>        
        /// 设置字体        
        /// </summary>        
        /// <param name="strCellStart">起始格</param>        
        /// <param name="strCellEnd">结束格</param>       
        /// <param name="intSize">字体大小</param>
        public void SetFont(string strCellStart, string strCellEnd, int intSize)
        {
            Excel.Range range = m_Worksheet.Range[strCellStart, strCellEnd];
            // Besides setting the size, this also wraps text and centres it both ways, as
            // SetAlignCenter does.
            range.WrapText = true;
            range.Font.Size = intSize;
            range.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
            range.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
        }


        /// <summary>        
        /// 设置单元格居中        
        /// </summary>        
        /// <param name="strCellStart">起始格</param>        
        /// <param name="strCellEnd">结束格</param>        
        public void SetAlignCenter(string strCellStart, string strCellEnd)
        {
            Excel.Range range = m_Worksheet.Range[strCellStart, strCellEnd];
            range.WrapText = true;
            range.VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
            range.HorizontalAlignment = Excel.XlHAlign.xlHAlignCenter;
        }



        public void SetBorder(string strCellStart, string strCellEnd)
        {
            Excel.Range range = m_Worksheet.Range[strCellStart, strCellEnd];
            range.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
        }

        public void SetColor(string strCellStart, string strCellEnd, System.Drawing.Color objColor)
        {
            Excel.Range range = m_Worksheet.Range[strCellStart, strCellEnd];
            // Excel font colours take an OLE colour value, so the .NET colour is converted with
            // ColorTranslator.
            range.Font.Color = System.Drawing.ColorTranslator.ToOle(objColor);
        }


        #region 数字转换成字符串 如：4-AD
        /// <summary>   
        /// 数字转为相应的excel列号   
        /// </summary>   
        /// <param name="intTmp"></param>   
        /// <returns></returns>   
        public string IntToColumnName(int intTmp)
        {
            // Covers 1 to 130. Values 1 to 26 map to A to Z alone, and higher values get one
            // prefix letter, A to D, and are reduced into 1 to 26.
            string Num = ""; //AA-AZ,BA-BZ,CA-CZ,之内   
            if (intTmp > 26 && intTmp <= 52)
            {
                Num = "A";
                intTmp -= 26;
            }
            else if (intTmp > 52 && intTmp <= 78)
            {
                Num = "B";
                intTmp -= 52;
            }
            else if (intTmp > 78 && intTmp <= 104)
            {
                Num = "C";
                intTmp -= 78;
            }
            else if (intTmp > 104 && intTmp <= 130)
            {
                Num = "D";
                intTmp -= 104;
            }
            else if (intTmp > 130)
            {
                throw new Exception("列数最多只支持130");
            }
            // 65 is the character code of 'A'. For example, 30 gets "A" and becomes 30 - 26 = 4,
            // so 65 + 3 gives 'D' and the result is "AD"; likewise 130 gives "DZ".
            int n = 65 + intTmp - 1;
            string CellName = Num + ((char)n).ToString();
            return CellName;
        }
        #endregion 数字转换成字符串 如：4-AD
    }
}
