/*
 * Holds the handling record attached to one service request through intCustomerServiceID. It
 * records who handled the request and who entered the record, when handling began and ended, what
 * was done, and the reason when the request was closed by force. intDealStatus stores an
 * EnumDealStatus value as a plain int. The constructor gives ModelBase the table and key column
 * names. Each setter raises OnPropertyChanged with its property's name only when the value
 * changes.
 */
using System;

namespace Model
{
    /// <summary>
    /// 客服处理 (TblDealCustomerService): the handling record of one service request.
    /// </summary>
    public class EntityDealCustomerService : ModelBase
    {
        public EntityDealCustomerService() : base("TblDealCustomerService", "intDealCustomerServiceID") { }

        /// <summary>
        /// 处理状态 (intDealStatus)
        /// </summary>
        public enum EnumDealStatus
        {
            /// <summary>
            /// These numbers differ from EnumStatus on the request: 处理完成 is 1 here but 4 there,
            /// while 处理中 is 3 in both. No member has the value 0, so an unset intDealStatus matches
            /// no member.
            /// </summary>
            处理完成 = 1,
            强行关闭 = 2,
            处理中 = 3
        }

        private int _intDealCustomerServiceID;
        /// <summary>
        /// This is a plain int, so a record not yet linked to a request reads 0.
        /// </summary>
        private int _intCustomerServiceID;
        private int _intDealStatus;
        private string _strDealPerson;
        private string _strWriteDealPerson;
        /// <summary>
        /// Both times are nullable, so a record can leave either one empty instead of holding
        /// DateTime.MinValue.
        /// </summary>
        private DateTime? _dtmDealBeginTime;
        private DateTime? _dtmDealEndTime;
        private string _strCloseReason;
        private string _strDealContent;

        /// <summary>
        /// 处理记录ID
        /// </summary>
        public int intDealCustomerServiceID
        {
            get { return _intDealCustomerServiceID; }
            set
            {
                if (_intDealCustomerServiceID != value)
                {
                    _intDealCustomerServiceID = value;
                    base.OnPropertyChanged("intDealCustomerServiceID");
                }
            }
        }

        /// <summary>
        /// 客服记录ID
        /// </summary>
        public int intCustomerServiceID
        {
            get { return _intCustomerServiceID; }
            set
            {
                if (_intCustomerServiceID != value)
                {
                    _intCustomerServiceID = value;
                    base.OnPropertyChanged("intCustomerServiceID");
                }
            }
        }

        /// <summary>
        /// 处理状态 (EnumDealStatus: 1 处理完成, 2 强行关闭, 3 处理中)
        /// </summary>
        public int intDealStatus
        {
            get { return _intDealStatus; }
            set
            {
                // Only the int is compared and any number is accepted, so writing 2 (强行关闭) over 2
                // raises nothing, while writing 1 over 3 raises a notification.
                if (_intDealStatus != value)
                {
                    _intDealStatus = value;
                    base.OnPropertyChanged("intDealStatus");
                }
            }
        }

        /// <summary>
        /// 处理人
        /// </summary>
        public string strDealPerson
        {
            get { return _strDealPerson; }
            set
            {
                if (_strDealPerson != value)
                {
                    _strDealPerson = value;
                    base.OnPropertyChanged("strDealPerson");
                }
            }
        }

        /// <summary>
        /// 登记人（录入处理记录的人）
        /// </summary>
        public string strWriteDealPerson
        {
            get { return _strWriteDealPerson; }
            set
            {
                if (_strWriteDealPerson != value)
                {
                    _strWriteDealPerson = value;
                    base.OnPropertyChanged("strWriteDealPerson");
                }
            }
        }

        /// <summary>
        /// 处理开始时间
        /// </summary>
        public DateTime? dtmDealBeginTime
        {
            get { return _dtmDealBeginTime; }
            set
            {
                // The comparison is lifted over null, so clearing a begin time that is already
                // empty raises nothing, while setting a time on an empty one raises a
                // notification.
                if (_dtmDealBeginTime != value)
                {
                    _dtmDealBeginTime = value;
                    base.OnPropertyChanged("dtmDealBeginTime");
                }
            }
        }

        /// <summary>
        /// 处理完成时间
        /// </summary>
        public DateTime? dtmDealEndTime
        {
            get { return _dtmDealEndTime; }
            set
            {
                if (_dtmDealEndTime != value)
                {
                    _dtmDealEndTime = value;
                    base.OnPropertyChanged("dtmDealEndTime");
                }
            }
        }

        /// <summary>
        /// 关闭原因（强行关闭时必填）
        /// </summary>
        public string strCloseReason
        {
            get { return _strCloseReason; }
            set
            {
                // Strings compare by content, so assigning the same close reason again raises
                // nothing.
                if (_strCloseReason != value)
                {
                    _strCloseReason = value;
                    base.OnPropertyChanged("strCloseReason");
                }
            }
        }

        /// <summary>
        /// 处理内容
        /// </summary>
        public string strDealContent
        {
            get { return _strDealContent; }
            set
            {
                if (_strDealContent != value)
                {
                    _strDealContent = value;
                    base.OnPropertyChanged("strDealContent");
                }
            }
        }
    }
}
