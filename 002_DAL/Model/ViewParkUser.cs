/*
 * Carries one row of a parking-space list. It holds the space's non-nullable ID together with its
 * area, code and status text, and the car, owner, house code and date range of its user. Every
 * property stores its value and calls the base OnPropertyChanged with its own name, but only when
 * the value actually changes. intParkUserID is the only nullable integer, while the strings and
 * dates may be null whether or not a user is present. Unlike the import row, the status here is
 * text, not a number.
 */
using System;

namespace Model
{
    /// <summary>
    /// 车位列表行 (ParkUser_GetViewParkUserList): a space with its area, status and current user (the user fields are null for a space without a user).
    /// </summary>
    public class ViewParkUser : ModelBase
    {
        /// <summary>
        /// Sets nothing, so intParkInfoID starts at 0 and every other field starts null.
        /// </summary>
        public ViewParkUser() { }

        /// <summary>
        /// Non-nullable, so an object that was never filled reads 0 here and cannot be told apart
        /// from a real ID of 0.
        /// </summary>
        private int _intParkInfoID;
        /// <summary>
        /// Nullable, so "no user" is kept as null instead of a sentinel number.
        /// </summary>
        private int? _intParkUserID;
        private string _strAreaName;
        private string _strParkCode;
        /// <summary>
        /// Status arrives as display text, so it is compared and stored as a string, not as a
        /// numeric value.
        /// </summary>
        private string _strParkStatus;
        private string _strCarLicence;
        private string _strHouseCode;
        private string _strCarOwnerName;
        private string _strContactPhone;
        private DateTime? _dtmBeginDate;
        private DateTime? _dtmEndDate;
        private string _strCarInfo;
        private string _strCarMemo;
        private string _strParkMemo;

        /// <summary>
        /// 车位ID
        /// </summary>
        public int intParkInfoID
        {
            get { return _intParkInfoID; }
            set
            {
                // Plain int comparison: writing the default 0 into a new object raises nothing.
                if (_intParkInfoID != value)
                {
                    _intParkInfoID = value;
                    base.OnPropertyChanged("intParkInfoID");
                }
            }
        }

        /// <summary>
        /// 使用者ID, null = 无使用者
        /// </summary>
        public int? intParkUserID
        {
            get { return _intParkUserID; }
            set
            {
                // Lifted comparison: moving from null to 7 notifies, while null to null is equal
                // and does not.
                if (_intParkUserID != value)
                {
                    _intParkUserID = value;
                    base.OnPropertyChanged("intParkUserID");
                }
            }
        }

        /// <summary>
        /// 区域
        /// </summary>
        public string strAreaName
        {
            get { return _strAreaName; }
            set
            {
                if (_strAreaName != value)
                {
                    _strAreaName = value;
                    base.OnPropertyChanged("strAreaName");
                }
            }
        }

        /// <summary>
        /// 车位号
        /// </summary>
        public string strParkCode
        {
            get { return _strParkCode; }
            set
            {
                if (_strParkCode != value)
                {
                    _strParkCode = value;
                    base.OnPropertyChanged("strParkCode");
                }
            }
        }

        /// <summary>
        /// 状态（文字）
        /// </summary>
        public string strParkStatus
        {
            get { return _strParkStatus; }
            set
            {
                // Case-sensitive value comparison: a status text differing only in letter case
                // still counts as a change.
                if (_strParkStatus != value)
                {
                    _strParkStatus = value;
                    base.OnPropertyChanged("strParkStatus");
                }
            }
        }

        /// <summary>
        /// 车牌号
        /// </summary>
        public string strCarLicence
        {
            get { return _strCarLicence; }
            set
            {
                if (_strCarLicence != value)
                {
                    _strCarLicence = value;
                    base.OnPropertyChanged("strCarLicence");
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
                if (_strHouseCode != value)
                {
                    _strHouseCode = value;
                    base.OnPropertyChanged("strHouseCode");
                }
            }
        }

        /// <summary>
        /// 车主姓名
        /// </summary>
        public string strCarOwnerName
        {
            get { return _strCarOwnerName; }
            set
            {
                if (_strCarOwnerName != value)
                {
                    _strCarOwnerName = value;
                    base.OnPropertyChanged("strCarOwnerName");
                }
            }
        }

        /// <summary>
        /// 联系电话
        /// </summary>
        public string strContactPhone
        {
            get { return _strContactPhone; }
            set
            {
                if (_strContactPhone != value)
                {
                    _strContactPhone = value;
                    base.OnPropertyChanged("strContactPhone");
                }
            }
        }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime? dtmBeginDate
        {
            get { return _dtmBeginDate; }
            set
            {
                // Only ticks are compared, so the same instant with another DateTimeKind is not a
                // change and the old Kind stays.
                if (_dtmBeginDate != value)
                {
                    _dtmBeginDate = value;
                    base.OnPropertyChanged("dtmBeginDate");
                }
            }
        }

        /// <summary>
        /// 到期时间
        /// </summary>
        public DateTime? dtmEndDate
        {
            get { return _dtmEndDate; }
            set
            {
                // Checked only against its own old value and never against dtmBeginDate, so the
                // two dates can be set in any order.
                if (_dtmEndDate != value)
                {
                    _dtmEndDate = value;
                    base.OnPropertyChanged("dtmEndDate");
                }
            }
        }

        /// <summary>
        /// 车辆信息
        /// </summary>
        public string strCarInfo
        {
            get { return _strCarInfo; }
            set
            {
                if (_strCarInfo != value)
                {
                    _strCarInfo = value;
                    base.OnPropertyChanged("strCarInfo");
                }
            }
        }

        /// <summary>
        /// 车主备注
        /// </summary>
        public string strCarMemo
        {
            get { return _strCarMemo; }
            set
            {
                if (_strCarMemo != value)
                {
                    _strCarMemo = value;
                    base.OnPropertyChanged("strCarMemo");
                }
            }
        }

        /// <summary>
        /// 车位备注
        /// </summary>
        public string strParkMemo
        {
            get { return _strParkMemo; }
            set
            {
                // Null and "" differ here, so clearing a memo from null to "" still notifies.
                if (_strParkMemo != value)
                {
                    _strParkMemo = value;
                    base.OnPropertyChanged("strParkMemo");
                }
            }
        }
    }
}
