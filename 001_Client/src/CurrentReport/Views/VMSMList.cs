/*
 * Loads a message log for the current apartment, filtered by sender, receiver, date range and
 * keywords. Each entry is wrapped with a selection flag so the view can tick rows. Selection
 * helpers set every flag, clear them, or fill the gap between the first and last ticked rows.
 * DeleteMsg sends the ticked IDs to the server and then removes those rows from the local
 * collection. ExportExcel writes the loaded rows to a DataTable for ExcelUtility. Only the per-row
 * flag raises its own notification; the list and count are announced from Refresh.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using Model;
using System.Data;
using System.Windows.Forms;
using Client.Utility;

namespace Client.CurrentReport.Views
{
    /// <summary>
    /// 短信日志界面的VM
    /// </summary>
    class VMSMList : ViewModelBase
    {
        #region Property

        private DateTime? _dtmStartDay;
        public DateTime? dtmStartDay
        {
            get { return _dtmStartDay; }
            set { _dtmStartDay = value; }
        }

        private DateTime? _dtmEndDay;
        public DateTime? dtmEndDay
        {
            get { return _dtmEndDay; }
            set { _dtmEndDay = value; }
        }

        private string _strKeyWords;
        public string strKeyWords
        {
            get { return _strKeyWords; }
            set { _strKeyWords = value; }
        }

        private string _strSenderName;
        public string strSenderName
        {
            get { return _strSenderName; }
            set { _strSenderName = value; }
        }

        private string _strReceiverName;
        public string strReceiverName
        {
            get { return _strReceiverName; }
            set { _strReceiverName = value; }
        }

        private ObservableCollection<EntityMsgLogExt> _ListMsgLog;
        public ObservableCollection<EntityMsgLogExt> ListMsgLog
        {
            get { return _ListMsgLog; }
            set { _ListMsgLog = value; }
        }

        /// <summary>
        /// Computed from the collection on each read, so it is 0 before the first Refresh.
        /// </summary>
        public int intTotalMsgCount
        {
            get
            {
                if (ListMsgLog == null)
                {
                    return 0;
                }
                return ListMsgLog.Count;
            }
        }

      
        #endregion

        #region Method

        public VMSMList()
        {
            // Both ends default to the same moment, including the current time of day.
            dtmStartDay = DateTime.Now;
            dtmEndDay = dtmStartDay;
        }

        /// <summary>
        /// Each server row is wrapped unticked in a new collection, so any selection made before a
        /// refresh is lost.
        /// </summary>
        public void Refresh()
        {
            //此处转换为有IsSelected属性的对象集合
            ListMsgLog = Gloabal.ApartmentServer
        .Report_GetMsgLogList(Gloabal.intApartmentInfoID,
        strSenderName, strReceiverName, dtmStartDay, dtmEndDay, strKeyWords)
        .Select(c => new EntityMsgLogExt { EntityMsgLog = c, IsSelected = false })
            .ToObservableCollection();

            OnPropertyChanged("ListMsgLog");
            OnPropertyChanged("intTotalMsgCount");
        }

        /// <summary>
        /// Requires a prior Refresh: unlike CacelSelect, it iterates ListMsgLog without a null
        /// check. Each flag change reaches the view through EntityMsgLogExt.
        /// </summary>
        public void SelectAll(bool blnSelected)
        {
            foreach (var tmp in ListMsgLog)
            {
                tmp.IsSelected = blnSelected;
            }
        }

        public void CacelSelect()
        {
            if (ListMsgLog != null)
            {
                foreach (var tmp in ListMsgLog)
                {
                    tmp.IsSelected = false;
                }
            }

        }

        /// <summary>
        /// Ticks every row between the first and last ticked rows, inclusive. With ticks at indexes
        /// 2 and 5, rows 2 to 5 end up ticked. With fewer than two ticks, nothing changes.
        /// </summary>
        public void SelectContinous()
        {
            if (ListMsgLog.Count(c => c.IsSelected == true) < 2)
            {
                return;
            }
            int intStart = ListMsgLog.IndexOf(ListMsgLog.First(c => c.IsSelected == true));
            int intEnd = ListMsgLog.IndexOf(ListMsgLog.Last(c => c.IsSelected == true));

            for (int i = intStart; i <= intEnd; i++)
            {
                ListMsgLog[i].IsSelected = true;
            }
        }

        public void DeleteMsg()
        {
            // The server delete runs first, so if it throws, no rows leave the local collection.
            // Rows are then removed locally without another fetch.
            Gloabal.ApartmentServer.Report_DeleteMsgLog(ListMsgLog.Where(c => c.IsSelected == true)
                .Select(c => c.EntityMsgLog.intMsgLogID).ToList());

            // Walking backwards keeps unvisited indexes valid: removing row 3 shifts only the rows
            // after it, which were already checked.
            for (int i = ListMsgLog.Count - 1; i >= 0; i--)
            {
                EntityMsgLogExt entity = ListMsgLog[i];
                if (entity.IsSelected)
                {
                    ListMsgLog.RemoveAt(i);
                }
            }
        }

        public void ExportExcel()
        {
            DataTable dataTable = new DataTable("短信日志");
            dataTable.Columns.Add("操作时间");
            dataTable.Columns.Add("发送人");
            dataTable.Columns.Add("接收人");
            dataTable.Columns.Add("短信号码");
            dataTable.Columns.Add("短信内容");

            foreach (var detail in ListMsgLog)
            {
                DataRow dataRow = dataTable.NewRow();
                dataRow.SetField("操作时间", detail.EntityMsgLog.dtmSendDate.ToString("yyyy-MM-dd HH:mm:ss"));
                dataRow.SetField("发送人", detail.EntityMsgLog.strSenderName);
                dataRow.SetField("接收人", detail.EntityMsgLog.strReceiverName);
                // The apostrophe keeps the phone number as text in the spreadsheet, so leading
                // zeros survive.
                dataRow.SetField("短信号码", "'" + detail.EntityMsgLog.strReceiverPhone);
                dataRow.SetField("短信内容", detail.EntityMsgLog.strContent);
                dataTable.Rows.Add(dataRow);

            }

            ExcelUtility excel = new ExcelUtility();
            excel.SetDataTable(dataTable);
        }
        #endregion




    }


    /// <summary>
    /// Pairs one log entry with a selection flag that raises its own change notification. Ticks set
    /// from code, as in SelectAll or SelectContinous, therefore show in the view.
    /// </summary>
    public class EntityMsgLogExt : ViewModelBase
    {
        private bool _IsSelected;
        public bool IsSelected
        {
            get { return _IsSelected; }
            set
            {
                _IsSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        private EntityMsgLog _EntityMsgLog;
        public EntityMsgLog EntityMsgLog
        {
            get { return _EntityMsgLog; }
            set { _EntityMsgLog = value; }
        }
    }
}
