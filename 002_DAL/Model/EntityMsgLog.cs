/*
 * Holds one TblMsgLog row describing one text message to one receiver. Its fields are the
 * community id, sender and receiver names, phone, content and send time. Every setter follows one
 * pattern: compare, store only on a change, then call ModelBase.OnPropertyChanged with the
 * property name. No formatting or validation is applied to the phone number or the content.
 */
using System;

namespace Model
{
    /// <summary>
    /// 短信记录：one SMS sent to one receiver.
    /// </summary>
    public class EntityMsgLog : ModelBase
    {
        /// <summary>
        /// Hands "TblMsgLog" and "intMsgLogID" to ModelBase, the latter matching the id property's
        /// name.
        /// </summary>
        public EntityMsgLog() : base("TblMsgLog", "intMsgLogID") { }

        private int _intMsgLogID;
        private int _intApartmentInfoID;
        private string _strSenderName;
        private string _strReceiverName;
        private string _strReceiverPhone;
        private string _strContent;
        /// <summary>
        /// DateTime is a value type, so a new log reads DateTime.MinValue until the send time is
        /// set.
        /// </summary>
        private DateTime _dtmSendDate;

        public int intMsgLogID
        {
            get { return _intMsgLogID; }
            set
            {
                if (_intMsgLogID != value)
                {
                    _intMsgLogID = value;
                    base.OnPropertyChanged("intMsgLogID");
                }
            }
        }

        /// <summary>
        /// 所属小区
        /// </summary>
        public int intApartmentInfoID
        {
            get { return _intApartmentInfoID; }
            set
            {
                // An unchanged id returns early without notifying.
                if (_intApartmentInfoID != value)
                {
                    _intApartmentInfoID = value;
                    base.OnPropertyChanged("intApartmentInfoID");
                }
            }
        }

        /// <summary>
        /// 发送人 (operator name)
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
        /// 接收人
        /// </summary>
        public string strReceiverName
        {
            get { return _strReceiverName; }
            set
            {
                if (_strReceiverName != value)
                {
                    _strReceiverName = value;
                    base.OnPropertyChanged("strReceiverName");
                }
            }
        }

        /// <summary>
        /// 短信号码
        /// </summary>
        public string strReceiverPhone
        {
            get { return _strReceiverPhone; }
            set
            {
                // String != is an exact ordinal content comparison. A number that differs only by
                // an added space counts as changed and notifies.
                if (_strReceiverPhone != value)
                {
                    _strReceiverPhone = value;
                    base.OnPropertyChanged("strReceiverPhone");
                }
            }
        }

        /// <summary>
        /// 短信内容
        /// </summary>
        public string strContent
        {
            get { return _strContent; }
            set
            {
                // Null and "" are different values here, so clearing the content from null to ""
                // raises a change.
                if (_strContent != value)
                {
                    _strContent = value;
                    base.OnPropertyChanged("strContent");
                }
            }
        }

        /// <summary>
        /// 发送时间
        /// </summary>
        public DateTime dtmSendDate
        {
            get { return _dtmSendDate; }
            set
            {
                // DateTime != compares ticks only. Assigning the same instant with a different
                // Kind is treated as no change, and the stored Kind stays.
                if (_dtmSendDate != value)
                {
                    _dtmSendDate = value;
                    base.OnPropertyChanged("dtmSendDate");
                }
            }
        }
    }
}
