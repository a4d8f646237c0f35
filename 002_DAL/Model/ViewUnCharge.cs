/*
 * Carries one arrears entry for display: its id, the client's house code and name, the fee's name
 * and type, the period, the meter readings, unit price and count, and the money owed with its late
 * fee and exemption, a memo and the entry time. Each property keeps a private field. Its setter
 * stores a new value and raises the base class's OnPropertyChanged with the property's own name,
 * but only when the value differs from the stored one. Listeners therefore hear of real changes
 * only, and setting the same value twice raises one notification.
 */
using System;

namespace Model
{
    /// <summary>
    /// 挂账 (arrears entry) with the client's code and name and the fee's name (Uncharge_GetViewUnchargeList).
    /// </summary>
    public class ViewUnCharge : ModelBase
    {
        public ViewUnCharge() : base() { }

        /// <summary>
        /// Backing fields of the properties below. The nullable ones may hold no value at all,
        /// while the money fields and the entry time read zero and DateTime.MinValue until set.
        /// </summary>
        private int _intUnChargeID;
        private string _strHouseCode;
        private string _strClientName;
        private string _strChargeName;
        private int _intChargeType;
        private DateTime? _dtmStartDate;
        private DateTime? _dtmEndDate;
        private decimal? _decUnitPrice;
        private decimal? _decStartData;
        private decimal? _decEndData;
        private decimal? _decCount;
        private decimal _decShouldMoney;
        private decimal _decLateFee;
        private decimal _decExemptMoney;
        private string _strMemo;
        private DateTime _dtmInputDate;

        public int intUnChargeID
        {
            get { return _intUnChargeID; }
            set
            {
                // String != compares contents, so assigning an equal string from another source
                // raises nothing, while null to empty text counts as a change.
                if (_intUnChargeID != value)
                {
                    _intUnChargeID = value;
                    // The name passed must match the property name exactly; renaming the property
                    // without this string leaves notifications naming a property that no longer
                    // exists.
                    base.OnPropertyChanged("intUnChargeID");
                }
            }
        }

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

        public string strChargeName
        {
            get { return _strChargeName; }
            set
            {
                if (_strChargeName != value)
                {
                    _strChargeName = value;
                    base.OnPropertyChanged("strChargeName");
                }
            }
        }

        /// <summary>
        /// EntityUnCharge.EnumChargetype
        /// </summary>
        public int intChargeType
        {
            get { return _intChargeType; }
            set
            {
                if (_intChargeType != value)
                {
                    _intChargeType = value;
                    base.OnPropertyChanged("intChargeType");
                }
            }
        }

        public DateTime? dtmStartDate
        {
            get { return _dtmStartDate; }
            set
            {
                // The lifted comparison on DateTime? treats two nulls as equal and null against
                // any date as different, so setting or clearing the date notifies, while setting
                // null again does not.
                if (_dtmStartDate != value)
                {
                    _dtmStartDate = value;
                    base.OnPropertyChanged("dtmStartDate");
                }
            }
        }

        public DateTime? dtmEndDate
        {
            get { return _dtmEndDate; }
            set
            {
                if (_dtmEndDate != value)
                {
                    _dtmEndDate = value;
                    base.OnPropertyChanged("dtmEndDate");
                }
            }
        }

        /// <summary>
        /// 单价
        /// </summary>
        public decimal? decUnitPrice
        {
            get { return _decUnitPrice; }
            set
            {
                // Decimal equality ignores scale: with 12.5 stored, assigning 12.50 compares
                // equal, so neither the field nor the listeners change and the old representation
                // stays.
                if (_decUnitPrice != value)
                {
                    _decUnitPrice = value;
                    base.OnPropertyChanged("decUnitPrice");
                }
            }
        }

        /// <summary>
        /// 起码
        /// </summary>
        public decimal? decStartData
        {
            get { return _decStartData; }
            set
            {
                if (_decStartData != value)
                {
                    _decStartData = value;
                    base.OnPropertyChanged("decStartData");
                }
            }
        }

        /// <summary>
        /// 止码
        /// </summary>
        public decimal? decEndData
        {
            get { return _decEndData; }
            set
            {
                if (_decEndData != value)
                {
                    _decEndData = value;
                    base.OnPropertyChanged("decEndData");
                }
            }
        }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal? decCount
        {
            get { return _decCount; }
            set
            {
                // Same nullable rule as the dates: null to 0 is a change and notifies, while 0 to
                // 0 is not.
                if (_decCount != value)
                {
                    _decCount = value;
                    base.OnPropertyChanged("decCount");
                }
            }
        }

        /// <summary>
        /// 应收金额
        /// </summary>
        public decimal decShouldMoney
        {
            get { return _decShouldMoney; }
            set
            {
                // The money fields cannot hold null; unset they read 0.
                if (_decShouldMoney != value)
                {
                    _decShouldMoney = value;
                    base.OnPropertyChanged("decShouldMoney");
                }
            }
        }

        /// <summary>
        /// 滞纳金
        /// </summary>
        public decimal decLateFee
        {
            get { return _decLateFee; }
            set
            {
                if (_decLateFee != value)
                {
                    _decLateFee = value;
                    base.OnPropertyChanged("decLateFee");
                }
            }
        }

        /// <summary>
        /// 减免金额
        /// </summary>
        public decimal decExemptMoney
        {
            get { return _decExemptMoney; }
            set
            {
                if (_decExemptMoney != value)
                {
                    _decExemptMoney = value;
                    base.OnPropertyChanged("decExemptMoney");
                }
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string strMemo
        {
            get { return _strMemo; }
            set
            {
                if (_strMemo != value)
                {
                    _strMemo = value;
                    base.OnPropertyChanged("strMemo");
                }
            }
        }

        /// <summary>
        /// 录入时间
        /// </summary>
        public DateTime dtmInputDate
        {
            get { return _dtmInputDate; }
            set
            {
                // DateTime equality compares ticks only, so a value with the same instant but a
                // different Kind is not stored and raises nothing.
                if (_dtmInputDate != value)
                {
                    _dtmInputDate = value;
                    base.OnPropertyChanged("dtmInputDate");
                }
            }
        }
    }
}
