/*
 * Records one service request raised at an estate, either by a client or, when intClientID is
 * null, about a public area, which has its own location and reporter fields. intVisitWay and
 * intServiceType hold config values, and intStatus holds an EnumStatus value kept as a plain int.
 * The constructor gives ModelBase the table and key column names. Each setter stores a new value
 * and raises OnPropertyChanged with its property's name only when the value differs from the
 * stored one.
 */
using System;

namespace Model
{
    /// <summary>
    /// 客服登记 (TblCustomerService): a service request of a client (intClientID) or of a public area (intClientID null).
    /// </summary>
    public class EntityCustomerService : ModelBase
    {
        public EntityCustomerService() : base("TblCustomerService", "intCustomerServiceID") { }

        /// <summary>
        /// 处理状态 (intStatus)
        /// </summary>
        public enum EnumStatus
        {
            /// <summary>
            /// Numbering starts at 1 and no member has the value 0. An entity whose intStatus was
            /// never set therefore holds 0, which matches no member, and casting it gives an
            /// unnamed EnumStatus value.
            /// </summary>
            未处理 = 1,
            撤销 = 2,
            /// <summary>
            /// 处理中 is 3 both here and in EnumDealStatus, but 处理完成 is 4 here and 1 there, so the
            /// numbers are not interchangeable. Copying 1 from a handling record into intStatus
            /// would read as 未处理.
            /// </summary>
            处理中 = 3,
            处理完成 = 4
        }

        private int _intCustomerServiceID;
        private int _intApartmentInfoID;
        /// <summary>
        /// This field is nullable because a public-area request has no client; a null here is what
        /// marks the request as one.
        /// </summary>
        private int? _intClientID;
        private string _strPublicAreaName;
        private string _strPublicAreaReporter;
        private string _strPhone;
        private int _intVisitWay;
        private int _intServiceType;
        private string _strRequestContent;
        private string _strRegistMemo;
        private string _strRegistPerson;
        /// <summary>
        /// This field is not nullable, so until it is assigned it holds DateTime.MinValue.
        /// </summary>
        private DateTime _dtmRegistTime;
        private int _intStatus;
        private string _strPrintSn;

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
        /// 所属小区ID
        /// </summary>
        public int intApartmentInfoID
        {
            get { return _intApartmentInfoID; }
            set
            {
                if (_intApartmentInfoID != value)
                {
                    _intApartmentInfoID = value;
                    base.OnPropertyChanged("intApartmentInfoID");
                }
            }
        }

        /// <summary>
        /// 来访客户ID, null = 公区请求
        /// </summary>
        public int? intClientID
        {
            get { return _intClientID; }
            set
            {
                // The comparison is lifted over null, so setting null on a public-area request
                // raises nothing, while switching between null and a client id raises a
                // notification.
                if (_intClientID != value)
                {
                    _intClientID = value;
                    base.OnPropertyChanged("intClientID");
                }
            }
        }

        /// <summary>
        /// 公区位置
        /// </summary>
        public string strPublicAreaName
        {
            get { return _strPublicAreaName; }
            set
            {
                if (_strPublicAreaName != value)
                {
                    _strPublicAreaName = value;
                    base.OnPropertyChanged("strPublicAreaName");
                }
            }
        }

        /// <summary>
        /// 报修人（公区）
        /// </summary>
        public string strPublicAreaReporter
        {
            get { return _strPublicAreaReporter; }
            set
            {
                if (_strPublicAreaReporter != value)
                {
                    _strPublicAreaReporter = value;
                    base.OnPropertyChanged("strPublicAreaReporter");
                }
            }
        }

        /// <summary>
        /// 联系方式
        /// </summary>
        public string strPhone
        {
            get { return _strPhone; }
            set
            {
                // String inequality compares contents ordinally. Assigning an equal phone string
                // raises nothing, while a change in case or spacing counts as a new value.
                if (_strPhone != value)
                {
                    _strPhone = value;
                    base.OnPropertyChanged("strPhone");
                }
            }
        }

        /// <summary>
        /// 来访方式：the intValue of a VisitWay config
        /// </summary>
        public int intVisitWay
        {
            get { return _intVisitWay; }
            set
            {
                // The stored number is matched against a VisitWay config's intValue, not a row id,
                // so 2 here means whichever config carries intValue 2.
                if (_intVisitWay != value)
                {
                    _intVisitWay = value;
                    base.OnPropertyChanged("intVisitWay");
                }
            }
        }

        /// <summary>
        /// 服务类别：the intValue of a ServiceType config
        /// </summary>
        public int intServiceType
        {
            get { return _intServiceType; }
            set
            {
                if (_intServiceType != value)
                {
                    _intServiceType = value;
                    base.OnPropertyChanged("intServiceType");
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
        /// 登记备注
        /// </summary>
        public string strRegistMemo
        {
            get { return _strRegistMemo; }
            set
            {
                if (_strRegistMemo != value)
                {
                    _strRegistMemo = value;
                    base.OnPropertyChanged("strRegistMemo");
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
                if (_dtmRegistTime != value)
                {
                    _dtmRegistTime = value;
                    base.OnPropertyChanged("dtmRegistTime");
                }
            }
        }

        /// <summary>
        /// 处理状态 (EnumStatus)
        /// </summary>
        public int intStatus
        {
            get { return _intStatus; }
            set
            {
                // Only the int is compared, so any number, whether or not it is an EnumStatus
                // member, is stored and notified when it differs.
                if (_intStatus != value)
                {
                    _intStatus = value;
                    base.OnPropertyChanged("intStatus");
                }
            }
        }

        /// <summary>
        /// 派工单打印流水号
        /// </summary>
        public string strPrintSn
        {
            get { return _strPrintSn; }
            set
            {
                if (_strPrintSn != value)
                {
                    // The literal "strPrintSn" must stay equal to the property name, or listeners
                    // that bind by name will not see the change.
                    _strPrintSn = value;
                    base.OnPropertyChanged("strPrintSn");
                }
            }
        }
    }
}
