/*
 * Holds one operate-log entry for a list: its id, type, operator, time and content, plus a check
 * flag. Each setter stores the value and calls OnPropertyChanged with its own name only on a
 * change, and the log fields and the check flag do not affect each other.
 */
using System;

namespace Model
{
    /// <summary>
    /// 操作日志列表的一行 (OperateLog_GetOperateLogList), with the list's check box.
    /// </summary>
    public class ViewOperateLog : ModelBase
    {
        /// <summary>
        /// After the base constructor the fields keep their defaults: null strings, 0 for the id,
        /// DateTime.MinValue for the time and false for the check flag.
        /// </summary>
        public ViewOperateLog() : base() { }

        private int _intOperateLogID;
        private string _strOperateType;
        private string _strOperateMan;
        private DateTime _dtmOperateDate;
        private string _strContent;
        /// <summary>
        /// Starts false, so every newly built row is unticked.
        /// </summary>
        private bool _blnChecked;

        public int intOperateLogID
        {
            get { return _intOperateLogID; }
            set
            {
                // A plain int with no check beyond equality, so uniqueness across rows is up to
                // the code that fills the list.
                if (_intOperateLogID != value)
                {
                    _intOperateLogID = value;
                    base.OnPropertyChanged("intOperateLogID");
                }
            }
        }

        /// <summary>
        /// 操作类型, e.g. 收费项目, 补打收据
        /// </summary>
        public string strOperateType
        {
            get { return _strOperateType; }
            set
            {
                if (_strOperateType != value)
                {
                    _strOperateType = value;
                    base.OnPropertyChanged("strOperateType");
                }
            }
        }

        /// <summary>
        /// 操作人
        /// </summary>
        public string strOperateMan
        {
            get { return _strOperateMan; }
            set
            {
                if (_strOperateMan != value)
                {
                    _strOperateMan = value;
                    base.OnPropertyChanged("strOperateMan");
                }
            }
        }

        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime dtmOperateDate
        {
            get { return _dtmOperateDate; }
            set
            {
                // DateTime comparison ignores Kind, so a time re-assigned with only a different
                // Kind is not stored.
                if (_dtmOperateDate != value)
                {
                    _dtmOperateDate = value;
                    base.OnPropertyChanged("dtmOperateDate");
                }
            }
        }

        /// <summary>
        /// 操作内容
        /// </summary>
        public string strContent
        {
            get { return _strContent; }
            set
            {
                if (_strContent != value)
                {
                    _strContent = value;
                    base.OnPropertyChanged("strContent");
                }
            }
        }

        /// <summary>
        /// 是否勾选 (list only, not read from the database)
        /// </summary>
        public bool blnChecked
        {
            get { return _blnChecked; }
            set
            {
                // Ticking a row that is already ticked makes no call.
                if (_blnChecked != value)
                {
                    _blnChecked = value;
                    base.OnPropertyChanged("blnChecked");
                }
            }
        }
    }
}
