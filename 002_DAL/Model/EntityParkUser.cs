/*
 * Holds one TblParkUser row: the user of a parking space, whether they are its current user and
 * its owner, the use period, car-owner contact and car details, and an optional link to a client.
 * Each setter compares with the stored value and only on a change stores it and calls
 * ModelBase.OnPropertyChanged with the property name. The class doesn't enforce a single current
 * user per space, nor that the begin date precedes the end date. Those rules rest with the code
 * that fills these rows.
 */
using System;

namespace Model
{
    /// <summary>
    /// 车位使用者 (TblParkUser): a user (car owner) of a parking space; blnIsCurrentUser marks the current one.
    /// </summary>
    public class EntityParkUser : ModelBase
    {
        /// <summary>
        /// Hands "TblParkUser" and "intParkUserID" to ModelBase. The second string matches the id
        /// property's name.
        /// </summary>
        public EntityParkUser() : base("TblParkUser", "intParkUserID") { }

        private int _intParkUserID;
        private int _intParkInfoID;
        /// <summary>
        /// Both flags default to false, so a new user row is neither current user nor owner until
        /// set.
        /// </summary>
        private bool _blnIsCurrentUser;
        private bool _blnIsParkOwner;
        /// <summary>
        /// Nullable dates let a start or expiry stay open as null rather than DateTime.MinValue.
        /// </summary>
        private DateTime? _dtmBeginDate;
        private DateTime? _dtmEndDate;
        private string _strCarOwnerName;
        private string _strContactPhone;
        private string _strIdentity;
        private string _strCarLicence;
        private string _strCarInfo;
        private string _strCarMemo;
        /// <summary>
        /// A nullable client id lets a car owner exist with no client link.
        /// </summary>
        private int? _intClientID;

        /// <summary>
        /// 使用者ID
        /// </summary>
        public int intParkUserID
        {
            get { return _intParkUserID; }
            set
            {
                if (_intParkUserID != value)
                {
                    _intParkUserID = value;
                    base.OnPropertyChanged("intParkUserID");
                }
            }
        }

        /// <summary>
        /// 车位ID
        /// </summary>
        public int intParkInfoID
        {
            get { return _intParkInfoID; }
            set
            {
                if (_intParkInfoID != value)
                {
                    _intParkInfoID = value;
                    base.OnPropertyChanged("intParkInfoID");
                }
            }
        }

        /// <summary>
        /// 是否当前使用者
        /// </summary>
        public bool blnIsCurrentUser
        {
            get { return _blnIsCurrentUser; }
            set
            {
                // Setting true over true raises nothing. Clearing the flag on a space's previous
                // current user is not done here and needs its own assignment.
                if (_blnIsCurrentUser != value)
                {
                    _blnIsCurrentUser = value;
                    base.OnPropertyChanged("blnIsCurrentUser");
                }
            }
        }

        /// <summary>
        /// 是否车位业主（产权人）
        /// </summary>
        public bool blnIsParkOwner
        {
            get { return _blnIsParkOwner; }
            set
            {
                if (_blnIsParkOwner != value)
                {
                    _blnIsParkOwner = value;
                    base.OnPropertyChanged("blnIsParkOwner");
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
                // Lifted DateTime? comparison: null against a date differs, but two dates equal in
                // ticks with different Kind count as no change.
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
                // An end date earlier than dtmBeginDate is accepted as is.
                if (_dtmEndDate != value)
                {
                    _dtmEndDate = value;
                    base.OnPropertyChanged("dtmEndDate");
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
                // Phone text is compared exactly, so formatting changes such as an added dash
                // notify.
                if (_strContactPhone != value)
                {
                    _strContactPhone = value;
                    base.OnPropertyChanged("strContactPhone");
                }
            }
        }

        /// <summary>
        /// 身份证号
        /// </summary>
        public string strIdentity
        {
            get { return _strIdentity; }
            set
            {
                // Compared by exact ordinal content, so re-entering the same number in a different
                // letter case stores it and notifies.
                if (_strIdentity != value)
                {
                    _strIdentity = value;
                    base.OnPropertyChanged("strIdentity");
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
                // Null and "" are distinct, so blanking an unset licence to "" raises a change.
                if (_strCarLicence != value)
                {
                    _strCarLicence = value;
                    base.OnPropertyChanged("strCarLicence");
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
        /// 关联客户ID (the living client of the house code given on add/edit/import), null = 无关联客户
        /// </summary>
        public int? intClientID
        {
            get { return _intClientID; }
            set
            {
                // Setting null clears the link and notifies if an id was stored. 0 is a distinct
                // non-null value, not "no client".
                if (_intClientID != value)
                {
                    _intClientID = value;
                    base.OnPropertyChanged("intClientID");
                }
            }
        }
    }
}
