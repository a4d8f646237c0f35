/*
 * Holds one row of the message count report: a date, a sender name and a count, where a by-date
 * row uses the date and a by-sender row uses the name. Each setter stores the new value and calls
 * OnPropertyChanged with its name only when it differs from the old one.
 */
using System;

namespace Model
{
    /// <summary>
    /// 短信发送统计的一行：the number of messages sent per day (Report_GetMsgCountByDate) or per sender
    /// (Report_GetMsgCountBySender).
    /// </summary>
    public class ViewMsgCount : ModelBase
    {
        public ViewMsgCount() : base() { }

        private DateTime _dtmSendDate;
        private string _strSenderName;
        private int _intCount;

        /// <summary>
        /// 发送日期 (by-date rows)
        /// </summary>
        public DateTime dtmSendDate
        {
            get { return _dtmSendDate; }
            set
            {
                // A field the filling query leaves unset keeps its default, DateTime.MinValue for
                // the date or null for the name, so a reader must know which report filled the
                // row.
                if (_dtmSendDate != value)
                {
                    _dtmSendDate = value;
                    base.OnPropertyChanged("dtmSendDate");
                }
            }
        }

        /// <summary>
        /// 发送人 (by-sender rows)
        /// </summary>
        public string strSenderName
        {
            get { return _strSenderName; }
            set
            {
                if (_strSenderName != value)
                {
                    _strSenderName = value;
                    base.OnPropertyChanged("strSenderName");
                }
            }
        }

        /// <summary>
        /// 短信条数
        /// </summary>
        public int intCount
        {
            get { return _intCount; }
            set
            {
                if (_intCount != value)
                {
                    _intCount = value;
                    base.OnPropertyChanged("intCount");
                }
            }
        }
    }
}
