/*
 * Holds one row of the arrears-by-amount import sheet as a bindable object. The row carries a row
 * index, a house code and a charge name, optional meter figures, a required amount, a date span, a
 * year-month and a memo. Every property follows one pattern: the getter returns its private field,
 * and the setter writes the field and calls OnPropertyChanged with the property's own name only
 * when the new value differs. No property depends on another, so they can be set in any order, and
 * nothing here checks one field against another.
 */
using System;

namespace Model
{
    /// <summary>
    /// One checked row of the arrears-by-amount import sheet: an arrears entry (Uncharge_ImportUnchargeFromExcel).
    /// </summary>
    public class ViewImportUnChargeByMoney : ModelBase
    {
        /// <summary>
        /// Runs the parameterless ModelBase constructor. Afterwards the ints and decShouldMoney are
        /// 0, the strings and nullable decimals are null, and both dates are DateTime.MinValue.
        /// </summary>
        public ViewImportUnChargeByMoney() : base() { }

        private int _intRowIndex;
        private string _strHouseCode;
        private string _strChargeName;
        /// <summary>
        /// The meter figures are nullable, so a row that only gives an amount can leave all five
        /// empty. decShouldMoney is a plain decimal and reads 0 when never set.
        /// </summary>
        private decimal? _decUnitPrice;
        private decimal? _decStartData;
        private decimal? _decEndData;
        private decimal? _decTimes;
        private decimal? _decWaste;
        private decimal? _decCount;
        private decimal _decShouldMoney;
        private DateTime _dtmStartDate;
        private DateTime _dtmEndDate;
        private int _intYearMonth;
        private string _strMemo;

        /// <summary>
        /// sheet row, the key of the server's error list
        /// </summary>
        public int intRowIndex
        {
            get { return _intRowIndex; }
            set
            {
                // The guard means repeated equal assignments make one call at most: setting
                // intRowIndex to 5 twice calls OnPropertyChanged once.
                if (_intRowIndex != value)
                {
                    _intRowIndex = value;
                    // The name passed is a plain string the compiler does not check, so renaming
                    // the property means editing this literal too; the same holds for every setter
                    // below.
                    base.OnPropertyChanged("intRowIndex");
                }
            }
        }

        public string strHouseCode
        {
            get { return _strHouseCode; }
            set
            {
                // String != compares text case-sensitively. A new instance with the same
                // characters makes no call, "A" after "a" does, and null after an empty string
                // also does because the two differ.
                if (_strHouseCode != value)
                {
                    _strHouseCode = value;
                    base.OnPropertyChanged("strHouseCode");
                }
            }
        }

        /// <summary>
        /// 费项名称
        /// </summary>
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
        /// 单价
        /// </summary>
        public decimal? decUnitPrice
        {
            get { return _decUnitPrice; }
            set
            {
                // The lifted != on decimal? treats two nulls as equal and null as unequal to any
                // number, so null over null makes no call and null over 0 does. Decimal equality
                // ignores scale, so assigning 2.50 while 2.5 is stored makes no call and the field
                // keeps 2.5.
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
        /// 倍率
        /// </summary>
        public decimal? decTimes
        {
            get { return _decTimes; }
            set
            {
                if (_decTimes != value)
                {
                    _decTimes = value;
                    base.OnPropertyChanged("decTimes");
                }
            }
        }

        /// <summary>
        /// 损耗
        /// </summary>
        public decimal? decWaste
        {
            get { return _decWaste; }
            set
            {
                if (_decWaste != value)
                {
                    _decWaste = value;
                    base.OnPropertyChanged("decWaste");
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
                if (_decCount != value)
                {
                    _decCount = value;
                    base.OnPropertyChanged("decCount");
                }
            }
        }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal decShouldMoney
        {
            get { return _decShouldMoney; }
            set
            {
                if (_decShouldMoney != value)
                {
                    _decShouldMoney = value;
                    base.OnPropertyChanged("decShouldMoney");
                }
            }
        }

        public DateTime dtmStartDate
        {
            get { return _dtmStartDate; }
            set
            {
                // An unset date reads as DateTime.MinValue, not null. DateTime != compares ticks
                // only and ignores Kind, so an assignment that changes only the Kind is dropped
                // and the old Kind stays.
                if (_dtmStartDate != value)
                {
                    _dtmStartDate = value;
                    base.OnPropertyChanged("dtmStartDate");
                }
            }
        }

        public DateTime dtmEndDate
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
        /// 所属月份 yyyyMM
        /// </summary>
        public int intYearMonth
        {
            get { return _intYearMonth; }
            set
            {
                // Only equality is checked; any int is stored, including one not in yyyyMM form.
                if (_intYearMonth != value)
                {
                    _intYearMonth = value;
                    base.OnPropertyChanged("intYearMonth");
                }
            }
        }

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
    }
}
