/*
 * Holds one customer-service record as flat bindable properties covering registration, handling
 * and review. These include identifiers and client text, who registered it and when, the service
 * type and status as display text, the handling person and times, the review time and grade, and
 * the request, follow-up and result texts. Every setter compares against its backing field, stores
 * only a different value, then passes the property's name to the base class's change notification,
 * so an unchanged assignment raises nothing. Fields keep their type defaults until assigned.
 */
using System;

namespace Model
{
    /// <summary>
    /// 客服记录列表行 (CustomerService_GetViewCustomerServiceList), also the registration part of ViewCustomerServiceDetail.
    /// </summary>
    public class ViewCustomerService : ModelBase
    {
        /// <summary>
        /// Sets nothing. The ID starts at 0, the registration time at DateTime.MinValue, and every
        /// string and nullable field at null until a caller assigns it.
        /// </summary>
        public ViewCustomerService() { }

        private int _intCustomerServiceID;
        /// <summary>
        /// Nullable, so a record without a client can be told apart from a client whose ID is 0.
        /// </summary>
        private int? _intClientID;
        private string _strHouseCode;
        private string _strClientName;
        private string _strClientOrAreaName;
        private string _strRegistPerson;
        /// <summary>
        /// Not nullable, unlike the handling and review times below, so an unassigned registration
        /// time reads as DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _dtmRegistTime;
        private string _strServiceType;
        private string _strStatus;
        private string _strPrintSn;
        private string _strDealPerson;
        /// <summary>
        /// For this and the two time fields below, null means no value has been assigned.
        /// </summary>
        private DateTime? _dtmDealBeginTime;
        private DateTime? _dtmDealEndTime;
        private DateTime? _dtmReviewTime;
        private string _strReviewGrade;
        private string _strRequestContent;
        private string _strTrack;
        private string _strDealContent;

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
                    // The string passed must spell the property's own name, because it is the only
                    // link between this change and this property. Renaming the property without
                    // updating the literal leaves notifications carrying the old name.
                    base.OnPropertyChanged("intCustomerServiceID");
                }
            }
        }

        /// <summary>
        /// 客户ID, null = 公区请求
        /// </summary>
        public int? intClientID
        {
            get { return _intClientID; }
            set
            {
                // The comparison is lifted over int?: null to null is equal and silent, while null
                // to 0 or 0 to null counts as a change and notifies.
                if (_intClientID != value)
                {
                    _intClientID = value;
                    base.OnPropertyChanged("intClientID");
                }
            }
        }

        /// <summary>
        /// 客户编号
        /// </summary>
        public string strHouseCode
        {
            get { return _strHouseCode; }
            set
            {
                // String != compares contents ordinally, so assigning an equal string from another
                // source is silent. Null and the empty string differ, so switching between them
                // notifies.
                if (_strHouseCode != value)
                {
                    _strHouseCode = value;
                    base.OnPropertyChanged("strHouseCode");
                }
            }
        }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string strClientName
        {
            get { return _strClientName; }
            set
            {
                if (_strClientName != value)
                {
                    _strClientName = value;
                    base.OnPropertyChanged("strClientName");
                }
            }
        }

        /// <summary>
        /// 姓名或位置
        /// </summary>
        public string strClientOrAreaName
        {
            get { return _strClientOrAreaName; }
            set
            {
                if (_strClientOrAreaName != value)
                {
                    _strClientOrAreaName = value;
                    base.OnPropertyChanged("strClientOrAreaName");
                }
            }
        }

        /// <summary>
        /// 登记人
        /// </summary>
        public string strRegistPerson
        {
            get { return _strRegistPerson; }
            set
            {
                if (_strRegistPerson != value)
                {
                    _strRegistPerson = value;
                    base.OnPropertyChanged("strRegistPerson");
                }
            }
        }

        /// <summary>
        /// 登记时间
        /// </summary>
        public DateTime dtmRegistTime
        {
            get { return _dtmRegistTime; }
            set
            {
                // DateTime equality compares ticks only and ignores Kind. Assigning the same
                // instant marked local instead of unspecified is treated as unchanged, and the
                // stored Kind stays as it was.
                if (_dtmRegistTime != value)
                {
                    _dtmRegistTime = value;
                    base.OnPropertyChanged("dtmRegistTime");
                }
            }
        }

        /// <summary>
        /// 服务类型（文字）
        /// </summary>
        public string strServiceType
        {
            get { return _strServiceType; }
            set
            {
                if (_strServiceType != value)
                {
                    _strServiceType = value;
                    base.OnPropertyChanged("strServiceType");
                }
            }
        }

        /// <summary>
        /// 处理状态（文字）
        /// </summary>
        public string strStatus
        {
            get { return _strStatus; }
            set
            {
                if (_strStatus != value)
                {
                    _strStatus = value;
                    base.OnPropertyChanged("strStatus");
                }
            }
        }

        /// <summary>
        /// 打印流水号
        /// </summary>
        public string strPrintSn
        {
            get { return _strPrintSn; }
            set
            {
                // Compared by content like the other strings. The serial number is text, so any
                // leading zeros are kept and count in the comparison.
                if (_strPrintSn != value)
                {
                    _strPrintSn = value;
                    base.OnPropertyChanged("strPrintSn");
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
        /// 处理开始时间
        /// </summary>
        public DateTime? dtmDealBeginTime
        {
            get { return _dtmDealBeginTime; }
            set
            {
                // Lifted comparison on DateTime?: clearing a set begin time to null notifies, and
                // assigning null when it is already null does not.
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
        /// 回访时间
        /// </summary>
        public DateTime? dtmReviewTime
        {
            get { return _dtmReviewTime; }
            set
            {
                if (_dtmReviewTime != value)
                {
                    _dtmReviewTime = value;
                    base.OnPropertyChanged("dtmReviewTime");
                }
            }
        }

        /// <summary>
        /// 业主意见（满意度文字）
        /// </summary>
        public string strReviewGrade
        {
            get { return _strReviewGrade; }
            set
            {
                if (_strReviewGrade != value)
                {
                    _strReviewGrade = value;
                    base.OnPropertyChanged("strReviewGrade");
                }
            }
        }

        /// <summary>
        /// 来访内容
        /// </summary>
        public string strRequestContent
        {
            get { return _strRequestContent; }
            set
            {
                if (_strRequestContent != value)
                {
                    _strRequestContent = value;
                    base.OnPropertyChanged("strRequestContent");
                }
            }
        }

        /// <summary>
        /// 跟进情况
        /// </summary>
        public string strTrack
        {
            get { return _strTrack; }
            set
            {
                // The follow-up text is replaced as a whole string rather than appended to, so a
                // caller adding a note must assign the combined text.
                if (_strTrack != value)
                {
                    _strTrack = value;
                    base.OnPropertyChanged("strTrack");
                }
            }
        }

        /// <summary>
        /// 处理结果
        /// </summary>
        public string strDealContent
        {
            get { return _strDealContent; }
            set
            {
                // Like every string setter here, it accepts null and does no trimming or length
                // check, so whatever text the caller assigns is stored unchanged.
                if (_strDealContent != value)
                {
                    _strDealContent = value;
                    base.OnPropertyChanged("strDealContent");
                }
            }
        }
    }
}
