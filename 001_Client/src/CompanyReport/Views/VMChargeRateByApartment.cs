/*
 * Backs a charge-rate report. Refresh fetches ViewChargeRate rows from the server for three dates
 * and notifies the view. ExportExcel writes the currently loaded rows into an Excel worksheet. The
 * sheet gets a title row and a three-row merged header: receivable, received, unreceived and rate
 * groups; current versus history; count versus amount. One data row per list entry follows, in
 * columns A to Q. Refresh must run before ExportExcel, because the export iterates listChargeRate,
 * which is null until Refresh assigns it.
 */
using System;
using System.Collections.Generic;
using Client.ClientManage.Views;
using Model;
using DAL;
using Client.Utility;

namespace Client.CompanyReport.Views
{
    public class VMChargeRateByApartment : ViewModelBase
    {
        public VMChargeRateByApartment()
        {
           // The data range comes from the helpers' first and last day for today, and the operate
           // end is the current moment. All three nullable dates are set here so that Refresh's
           // .Value reads have values to start with.
           dtmDataStartDate = EnumHelper.FirstDayOfMonth(DateTime.Now);
            dtmDataEndDate = EnumHelper.LastDayOfMonth(DateTime.Now);
            dtmOperateEndDate = DateTime.Now;
        }

        public void Refresh()
        {

           // Each .Value throws InvalidOperationException if that date has been set to null. The
           // explicit OnPropertyChanged is needed because listChargeRate is an auto-property that
           // raises no notification of its own.
           listChargeRate= Gloabal.ApartmentServer.Report_GetViewChargeRateByApartment(dtmDataStartDate.Value, dtmDataEndDate.Value, dtmOperateEndDate.Value);
           OnPropertyChanged("listChargeRate");
        }

        public void ExportExcel()
        {

            ExcelUtility m_ExcelUtility;
            m_ExcelUtility = new ExcelUtility(null, null, true);
            bool ExcelAppVisible;
            // Remembers whether Excel was visible and hides it while cells are written. Visibility
            // is restored at the end only if it was visible here.
            ExcelAppVisible = m_ExcelUtility.m_ExcelApp.Visible;

            if (m_ExcelUtility.m_ExcelApp.Visible)
            {
                m_ExcelUtility.m_ExcelApp.Visible = false;
            }

            Microsoft.Office.Interop.Excel.Range objRange = null;
            // Missing.Value is the COM placeholder for an omitted optional argument. It fills the
            // value-type parameter of set_Value and the second cell of single-cell get_Range
            // calls.
            object objRefer = System.Reflection.Missing.Value;

            // 第一行.
            objRange = m_ExcelUtility.m_Worksheet.get_Range("A1", System.Reflection.Missing.Value);
            objRange.set_Value(objRefer, "收费率统计");
            // The title spans A1:Q1, the full width of the 17 report columns.
            m_ExcelUtility.Merge("A1", "Q1");
            objRange.VerticalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignCenter;
            objRange.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter;

            // 第二行.
            objRange = m_ExcelUtility.m_Worksheet.get_Range("A2", System.Reflection.Missing.Value);
            objRange.set_Value(objRefer, "小区名称");
            m_ExcelUtility.Merge("A2", "A4");

            objRange = m_ExcelUtility.m_Worksheet.get_Range("B2", System.Reflection.Missing.Value);
            objRange.set_Value(objRefer, "应收");
            m_ExcelUtility.Merge("B2", "E2");

            objRange = m_ExcelUtility.m_Worksheet.get_Range("F2", System.Reflection.Missing.Value);
            objRange.set_Value(objRefer, "已收");
            m_ExcelUtility.Merge("F2", "I2");

            objRange = m_ExcelUtility.m_Worksheet.get_Range("J2", System.Reflection.Missing.Value);
            objRange.set_Value(objRefer, "未收");
            m_ExcelUtility.Merge("J2", "M2");

            objRange = m_ExcelUtility.m_Worksheet.get_Range("N2", System.Reflection.Missing.Value);
            objRange.set_Value(objRefer, "收费率");
            m_ExcelUtility.Merge("N2", "Q2");

            // 第三行.
            objRange = m_ExcelUtility.m_Worksheet.get_Range("B3", System.Reflection.Missing.Value);
            objRange.set_Value(objRefer, "当期");
            m_ExcelUtility.Merge("B3", "C3");

            objRange = m_ExcelUtility.m_Worksheet.get_Range("D3", System.Reflection.Missing.Value);
            objRange.set_Value(objRefer, "历史");
            m_ExcelUtility.Merge("D3", "E3");

            objRange = m_ExcelUtility.m_Worksheet.get_Range("F3", System.Reflection.Missing.Value);
            objRange.set_Value(objRefer, "当期");
            m_ExcelUtility.Merge("F3", "G3");

            objRange = m_ExcelUtility.m_Worksheet.get_Range("H3", System.Reflection.Missing.Value);
            objRange.set_Value(objRefer, "历史");
            m_ExcelUtility.Merge("H3", "I3");

            objRange = m_ExcelUtility.m_Worksheet.get_Range("J3", System.Reflection.Missing.Value);
            objRange.set_Value(objRefer, "当期");
            m_ExcelUtility.Merge("J3", "K3");

            objRange = m_ExcelUtility.m_Worksheet.get_Range("L3", System.Reflection.Missing.Value);
            objRange.set_Value(objRefer, "历史");
            m_ExcelUtility.Merge("L3", "M3");

            objRange = m_ExcelUtility.m_Worksheet.get_Range("N3", System.Reflection.Missing.Value);
            objRange.set_Value(objRefer, "当期");
            m_ExcelUtility.Merge("N3", "O3");

            objRange = m_ExcelUtility.m_Worksheet.get_Range("P3", System.Reflection.Missing.Value);
            objRange.set_Value(objRefer, "历史");
            m_ExcelUtility.Merge("P3", "Q3");

           
            // 第四行.
            objRange = m_ExcelUtility.m_Worksheet.get_Range("B4", System.Reflection.Missing.Value);
            objRange.set_Value(objRefer, "客户数");            

            objRange = m_ExcelUtility.m_Worksheet.get_Range("C4", System.Reflection.Missing.Value);
            objRange.set_Value(objRefer, "金额");
            
            objRange = m_ExcelUtility.m_Worksheet.get_Range("D4", System.Reflection.Missing.Value);
            objRange.set_Value(objRefer, "客户数");
            
            objRange = m_ExcelUtility.m_Worksheet.get_Range("E4", System.Reflection.Missing.Value);
            objRange.set_Value(objRefer, "金额");
            
            objRange = m_ExcelUtility.m_Worksheet.get_Range("F4", System.Reflection.Missing.Value);
            objRange.set_Value(objRefer, "客户数");
            
            objRange = m_ExcelUtility.m_Worksheet.get_Range("G4", System.Reflection.Missing.Value);
            objRange.set_Value(objRefer, "金额");
            
            objRange = m_ExcelUtility.m_Worksheet.get_Range("H4", System.Reflection.Missing.Value);
            objRange.set_Value(objRefer, "客户数");
            
            objRange = m_ExcelUtility.m_Worksheet.get_Range("I4", System.Reflection.Missing.Value);
            objRange.set_Value(objRefer, "金额");
            
            objRange = m_ExcelUtility.m_Worksheet.get_Range("J4", System.Reflection.Missing.Value);
            objRange.set_Value(objRefer, "客户数");
            
            objRange = m_ExcelUtility.m_Worksheet.get_Range("K4", System.Reflection.Missing.Value);
            objRange.set_Value(objRefer, "金额");
            
            objRange = m_ExcelUtility.m_Worksheet.get_Range("L4", System.Reflection.Missing.Value);
            objRange.set_Value(objRefer, "客户数");
            
            objRange = m_ExcelUtility.m_Worksheet.get_Range("M4", System.Reflection.Missing.Value);
            objRange.set_Value(objRefer, "金额");
            
            objRange = m_ExcelUtility.m_Worksheet.get_Range("N4", System.Reflection.Missing.Value);
            objRange.set_Value(objRefer, "按客户");
            
            objRange = m_ExcelUtility.m_Worksheet.get_Range("O4", System.Reflection.Missing.Value);
            objRange.set_Value(objRefer, "按金额");
           
            objRange = m_ExcelUtility.m_Worksheet.get_Range("P4", System.Reflection.Missing.Value);
            objRange.set_Value(objRefer, "按客户");
            
            objRange = m_ExcelUtility.m_Worksheet.get_Range("Q4", System.Reflection.Missing.Value);
            objRange.set_Value(objRefer, "按金额");



            // Centering and bold apply to the whole header block A2:Q4 in one range rather than
            // cell by cell. The title in A1 got its own alignment earlier.
            m_ExcelUtility.SetAlignCenter("A2", "Q4");
            objRange = m_ExcelUtility.m_Worksheet.get_Range("A2", "Q4");
            objRange.Font.Bold = true;




            // Data starts at row 5, directly under the header. After the loop, rowNum is one past
            // the last written row, which the border range below relies on.
            int rowNum = 5;
            string rowString = "";           
            // Each entry fills one row whose columns match the header layout. For example, the
            // third entry goes to row 7, cells A7 through Q7.
            foreach (ViewChargeRate c in listChargeRate)
            {
                // 小区
                rowString = "A" + rowNum;
                objRange =m_ExcelUtility. m_Worksheet.get_Range(rowString, rowString);  
                string strApartment=c.strApartmentName;
                objRange.Value2 = strApartment;

                // 本月
                #region 本月
                // 应收
                #region 应收
                // 客户数
                rowString = "B" + rowNum;
                objRange = m_ExcelUtility.m_Worksheet.get_Range(rowString, rowString);
                objRange.Value2 = c.intThisShouldClientCount;
                // 金额                
                rowString = "C" + rowNum;
                objRange = m_ExcelUtility.m_Worksheet.get_Range(rowString, rowString);
                // Amounts are written as text formatted with N2, meaning group separators and two
                // decimals. For example, 12345.6 becomes "12,345.60" under a culture that groups
                // with commas. Client counts are written as numbers.
                objRange.Value2 = c.decThisShouldMoney.ToString("N2");
                #endregion

                // 本月历史应收
                #region 本月历史应收                
                // 客户数
                rowString = "D" + rowNum;
                objRange = m_ExcelUtility.m_Worksheet.get_Range(rowString, rowString);
                objRange.Value2 = c.intBeforeShouldClientCount;
                // 金额               
                rowString = "E" + rowNum;
                objRange = m_ExcelUtility.m_Worksheet.get_Range(rowString, rowString);
                objRange.Value2 = c.decBeforeShouldMoney.ToString("N2");
                #endregion

                // 本月已收
                #region 本月已收
                // 客户数                
                rowString = "F" + rowNum;
                objRange = m_ExcelUtility.m_Worksheet.get_Range(rowString, rowString);
                objRange.Value2 = c.intThisChargedClientCount;
                //金额                
                rowString = "G" + rowNum;
                objRange = m_ExcelUtility.m_Worksheet.get_Range(rowString, rowString);
                objRange.Value2 = c.decThisShouldChargedMoney.ToString("N2");
                #endregion

                // 本月历史已收
                #region 本月历史已收
                // 客户数                
                rowString = "H" + rowNum;
                objRange = m_ExcelUtility.m_Worksheet.get_Range(rowString, rowString);
                objRange.Value2 = c.intBeforeChargedClientCount;
                //金额                
                rowString = "I" + rowNum;
                objRange = m_ExcelUtility.m_Worksheet.get_Range(rowString, rowString);
                objRange.Value2 = c.decBeforeShouldChargedMoney.ToString("N2");
                #endregion

                // 本月未收
                #region 本月未收
                // 客户数                
                rowString = "J" + rowNum;
                objRange = m_ExcelUtility.m_Worksheet.get_Range(rowString, rowString);
                objRange.Value2 = c.intThisUnChargedClientCount_Total;
                //金额                
                rowString = "K" + rowNum;
                objRange = m_ExcelUtility.m_Worksheet.get_Range(rowString, rowString);
                objRange.Value2 = c.decThisUnChargedMoney_Total.ToString("N2");
                #endregion

                // 本月历史未收
                #region 本月历史未收
                // 客户数                
                rowString = "L" + rowNum;
                objRange = m_ExcelUtility.m_Worksheet.get_Range(rowString, rowString);
                objRange.Value2 = c.intBeforeUnChargedClientCount_Total;
                //金额                
                rowString = "M" + rowNum;
                objRange = m_ExcelUtility.m_Worksheet.get_Range(rowString, rowString);
                objRange.Value2 = c.decBeforeUnChargedMoney_Total.ToString("N2");
                #endregion
                #endregion

                // 收费率
                #region 收费率
                // 按客户                
                rowString = "N" + rowNum;
                objRange = m_ExcelUtility.m_Worksheet.get_Range(rowString, rowString);
                // The "p" percent format multiplies by 100 and shows two decimals by default, so
                // 0.8567 becomes about "85.67 %", with spacing and symbol placement set by the
                // current culture. Like the amounts, rates land in the sheet as text.
                objRange.Value2 = c.decThisClientRate.ToString("p");
                // 按金额                
                rowString = "O" + rowNum;
                objRange = m_ExcelUtility.m_Worksheet.get_Range(rowString, rowString);
                objRange.Value2 = c.decThisMoneyRate.ToString("p");
                // 按客户                
                rowString = "P" + rowNum;
                objRange = m_ExcelUtility.m_Worksheet.get_Range(rowString, rowString);
                objRange.Value2 = c.decBeforeClientRate.ToString("p");
                // 按金额                
                rowString = "Q" + rowNum;
                objRange = m_ExcelUtility.m_Worksheet.get_Range(rowString, rowString);
                objRange.Value2 = c.decBeforeMoneyRate.ToString("p");

                #endregion


                rowNum++;
            }

            // Borders cover the header and data, A2 through Q(rowNum-1). With an empty list,
            // rowNum stays 5 and the range is just the header A2:Q4.
            objRange = m_ExcelUtility.m_Worksheet.get_Range("A2", "Q" + (rowNum - 1));
            objRange.Borders.LineStyle = 1;
            // AutoFit runs after every value is written, so column widths fit the longest text,
            // including the formatted amount and percent strings.
            objRange.EntireColumn.AutoFit();

            // If Excel was hidden when the export started, it stays hidden after the sheet is
            // filled.
            if (ExcelAppVisible)
            {
                m_ExcelUtility.m_ExcelApp.Visible = true;
            }
        }
      

        /// <summary>
        /// Start of the data period passed as the first argument of the report query. Setting it
        /// from code raises no change notification.
        /// </summary>
        public DateTime? dtmDataStartDate
        {
            get;
            set;
        }

        /// <summary>
        /// End of the data period, the second query argument. Refresh reads .Value, so it must not
        /// be null at that point.
        /// </summary>
        public DateTime? dtmDataEndDate
        {
            get;
            set;
        }

        /// <summary>
        /// Third date argument of the report query. It defaults to the moment the view model is
        /// created.
        /// </summary>
        public DateTime? dtmOperateEndDate
        {
            get;
            set;
        }

        /// <summary>
        /// Null until Refresh assigns it. ExportExcel writes whatever list it holds at the time it
        /// is called.
        /// </summary>
        public List<ViewChargeRate> listChargeRate
        {
            get;
            set;
        }
    }
}
