/*
 * Holds one row of parking-space import data in fifteen backing fields. Each field is exposed
 * through a property whose setter stores the value and calls the base OnPropertyChanged with the
 * property's name, but only when the new value differs from the stored one. No setter validates,
 * trims or converts its input, so any defaulting or range checking must happen before assignment.
 * Texts are plain strings, and area, dates and status are nullable so an empty cell can stay null.
 * The owner flag is a non-nullable bool that stays false unless set.
 */
using System;

namespace Model
{
    /// <summary>
    /// 导入车位的一行 (VImportParkInfo → ParkInfo_ImportPark): a space and its user read from Excel.
    /// </summary>
    public class ViewParkImport : ModelBase
    {
        /// <summary>
        /// Calls no setter, so every string and nullable field starts null, blnIsParkOwner starts
        /// false, and construction raises no change notification.
        /// </summary>
        public ViewParkImport() { }

        private string _strAreaName;
        private string _strParkCode;
        /// <summary>
        /// Nullable so a blank area can stay null rather than read as 0; null and 0 compare as
        /// different.
        /// </summary>
        private decimal? _decFloorArea;
        private string _strCarLicence;
        private string _strCarInfo;
        private string _strCarOwnerName;
        private string _strContactPhone;
        /// <summary>
        /// A non-nullable bool, so it cannot record an unknown answer: an unset row reads as false.
        /// </summary>
        private bool _blnIsParkOwner;
        private string _strIdentity;
        private DateTime? _dtmBeginDate;
        private DateTime? _dtmEndDate;
        private string _strRelatedHouseCode;
        private string _strParkMemo;
        private string _strCarMemo;
        /// <summary>
        /// Holds a numeric status value rather than display text; null means no value was given.
        /// </summary>
        private int? _intParkStatus;

        /// <summary>
        /// 车位分区名称 (A)
        /// </summary>
        public string strAreaName
        {
            get { return _strAreaName; }
            set
            {
                // String inequality is by value and case-sensitive, so assigning "A1" over "a1"
                // notifies, while re-assigning an equal string does not; null and "" count as
                // different.
                if (_strAreaName != value)
                {
                    _strAreaName = value;
                    base.OnPropertyChanged("strAreaName");
                }
            }
        }

        /// <summary>
        /// 车位编号 (B)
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
        /// 车位面积 (C)
        /// </summary>
        public decimal? decFloorArea
        {
            get { return _decFloorArea; }
            set
            {
                // Decimal comparison ignores scale: with 12.5 stored, assigning 12.50 compares
                // equal, so the field keeps 12.5 and no notification is raised.
                if (_decFloorArea != value)
                {
                    _decFloorArea = value;
                    base.OnPropertyChanged("decFloorArea");
                }
            }
        }

        /// <summary>
        /// 车牌号 (D), "无" when blank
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
        /// 车辆信息 (E)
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
        /// 车主 (F)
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
        /// 手机 (G)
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
        /// 是否产权人 (H)
        /// </summary>
        public bool blnIsParkOwner
        {
            get { return _blnIsParkOwner; }
            set
            {
                // With the default false stored, assigning false does nothing; only a real flip
                // notifies.
                if (_blnIsParkOwner != value)
                {
                    _blnIsParkOwner = value;
                    base.OnPropertyChanged("blnIsParkOwner");
                }
            }
        }

        /// <summary>
        /// 身份证号 (I)
        /// </summary>
        public string strIdentity
        {
            get { return _strIdentity; }
            set
            {
                if (_strIdentity != value)
                {
                    _strIdentity = value;
                    base.OnPropertyChanged("strIdentity");
                }
            }
        }

        /// <summary>
        /// 开始时间 (J)
        /// </summary>
        public DateTime? dtmBeginDate
        {
            get { return _dtmBeginDate; }
            set
            {
                // DateTime equality compares ticks only, so assigning the same instant with a
                // different Kind counts as no change and the stored Kind is kept.
                if (_dtmBeginDate != value)
                {
                    _dtmBeginDate = value;
                    base.OnPropertyChanged("dtmBeginDate");
                }
            }
        }

        /// <summary>
        /// 结束时间 (K)
        /// </summary>
        public DateTime? dtmEndDate
        {
            get { return _dtmEndDate; }
            set
            {
                // This setter checks only its own old value and never compares against
                // dtmBeginDate, so any pair of dates is stored as given.
                if (_dtmEndDate != value)
                {
                    _dtmEndDate = value;
                    base.OnPropertyChanged("dtmEndDate");
                }
            }
        }

        /// <summary>
        /// 关联客户编号 (L)
        /// </summary>
        public string strRelatedHouseCode
        {
            get { return _strRelatedHouseCode; }
            set
            {
                if (_strRelatedHouseCode != value)
                {
                    _strRelatedHouseCode = value;
                    base.OnPropertyChanged("strRelatedHouseCode");
                }
            }
        }

        /// <summary>
        /// 车位备注 (M)
        /// </summary>
        public string strParkMemo
        {
            get { return _strParkMemo; }
            set
            {
                if (_strParkMemo != value)
                {
                    _strParkMemo = value;
                    base.OnPropertyChanged("strParkMemo");
                }
            }
        }

        /// <summary>
        /// 车辆备注 (N)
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
        /// 车位状态 intValue (O)
        /// </summary>
        public int? intParkStatus
        {
            get { return _intParkStatus; }
            set
            {
                // Lifted comparison: null != 0 is true, so going from no status to 0 notifies,
                // while assigning null over null does not.
                if (_intParkStatus != value)
                {
                    _intParkStatus = value;
                    // The name is passed as a hand-written literal, so it has to be kept equal to
                    // the property name if either is renamed.
                    base.OnPropertyChanged("intParkStatus");
                }
            }
        }
    }
}
