/*
 * Shows how many text messages each sender sent in a date range and exports that list to Excel.
 * Refresh fetches the per-sender counts from the server, sums them into the total and notifies the
 * bound view. ExportExcel reads the list Refresh last loaded, so a query has to run before an
 * export.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace Client.CurrentReport.Views
{
    class VMSMCountBySender:ViewModelBase
    {
        public VMSMCountBySender()
        {
            this.dtmStartDay = DateTime.Now.Date;
            this.dtmEndDay = dtmStartDay;

            // Passed unchanged to the server on every Refresh, together with the apartment and the
            // date range.
            intMsgMaxCount = 58;
        }

        /// <summary>
        /// 数据刷新
        /// </summary>
        public void Refresh()
        {
            // Without a start day the range reaches back to 2000-01-01.
            System.DateTime dtmStartDate = new System.DateTime(2000, 1, 1);
            if (this.dtmStartDay != null)
                dtmStartDate = this.dtmStartDay.Value.Date;

            // Without an end day the range ends now. A chosen end day is stretched to its last
            // second, so an end day of the 5th becomes 23:59:59 on the 5th.
            System.DateTime dtmEndDate = System.DateTime.Now;
            if (this.dtmEndDay != null)
                dtmEndDate = this.dtmEndDay.Value.Date.AddDays(1).AddSeconds(-1);
            
            ListMsgCount=Gloabal.ApartmentServer.Report_GetMsgCountBySender(Gloabal.intApartmentInfoID, dtmStartDate, dtmEndDate, intMsgMaxCount);
                        
            // The total is summed from the per-sender counts returned by the server.
            this.intTotalMsgCount = ListMsgCount.Sum(c => c.intCount);

            // Both the list and the total are announced, so the view re-reads each of them.
            OnPropertyChanged("ListMsgCount");
            OnPropertyChanged("intTotalMsgCount");
        }

        /// <summary>
        /// 导出excel
        /// </summary>
        public void ExportExcel()
        {
            System.Data.DataTable dt = new System.Data.DataTable("短信发送统计(按发送人)");
            dt.Columns.Add("发送人");
            dt.Columns.Add("短信发送数量");

            // One spreadsheet row per sender, with the count written as text.
            foreach (var c in ListMsgCount)
            {
                System.Data.DataRow row = dt.NewRow();
                row.SetField("发送人", c.strSenderName);
                row.SetField("短信发送数量", c.intCount.ToString());

                dt.Rows.Add(row);
            }

            Utility.ExcelUtility ex = new Utility.ExcelUtility(null, null, true);
            ex.SetDataTable(dt, null);
        }

        public DateTime? dtmStartDay { get; set; }
        public DateTime? dtmEndDay { get; set; }
        public int intMsgMaxCount { get; set; }
        public int intTotalMsgCount { get; set; }

        public List<Model.ViewMsgCount> ListMsgCount { get; set; }
    }    
}
