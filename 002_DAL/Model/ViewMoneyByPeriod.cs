/*
 * Carries one charge setting's income for a chosen operate span, as a total amount and client
 * count plus the same two figures split into current, earlier and prepaid periods. Each setter
 * keeps its value and calls OnPropertyChanged with the property's name only when the value
 * differs. Every figure is stored independently: nothing here adds the three period amounts or
 * counts into the totals, or checks that they agree. Code that changes one part must therefore
 * also update the total if it relies on them matching.
 */
using System;

namespace Model
{
    /// <summary>
    /// 现金收入统计(按区间统计)：per charge setting, the money taken in the operate span, split by the fee period (Report_GetViewMoneyByPeriod).
    /// </summary>
    public class ViewMoneyByPeriod : ModelBase
    {
        /// <summary>
        /// After construction intChargeSettingID is null, which already reads as 不指定, while all
        /// amounts and counts are 0.
        /// </summary>
        public ViewMoneyByPeriod() : base() { }

        /// <summary>
        /// Nullable here, unlike the plain int ids of the other report rows, so "not specified" can
        /// arrive as either null or -1 and a check has to test both.
        /// </summary>
        private int? _intChargeSettingID;
        private string _strChargeName;
        private decimal _decTotalChargeMoney;
        private decimal _decCurrentChargeMoney;
        private decimal _decBeforeChargeMoney;
        private decimal _decPrepayChargeMoney;
        private int _intTotalClientCount;
        private int _intCurrentClientCount;
        private int _intBeforeClientCount;
        private int _intPrepayClientCount;

        /// <summary>
        /// 收费项目ID; null or -1 = 不指定 (skipped by the tax report)
        /// </summary>
        public int? intChargeSettingID
        {
            get { return _intChargeSettingID; }
            set
            {
                // Lifted comparison: null over null makes no call, but -1 over null does, because
                // the two markers are different values even though they mean the same.
                if (_intChargeSettingID != value)
                {
                    _intChargeSettingID = value;
                    base.OnPropertyChanged("intChargeSettingID");
                }
            }
        }

        /// <summary>
        /// 收费项目
        /// </summary>
        public string strChargeName
        {
            get { return _strChargeName; }
            set
            {
                // Free text set alongside the id; the name and the id are not checked against each
                // other.
                if (_strChargeName != value)
                {
                    _strChargeName = value;
                    base.OnPropertyChanged("strChargeName");
                }
            }
        }

        /// <summary>
        /// 收费金额 (all periods)
        /// </summary>
        public decimal decTotalChargeMoney
        {
            get { return _decTotalChargeMoney; }
            set
            {
                // Stored as assigned. With current 300, before 50 and prepay 150, the total still
                // holds whatever was set, not 500, because no setter adds the parts.
                if (_decTotalChargeMoney != value)
                {
                    _decTotalChargeMoney = value;
                    base.OnPropertyChanged("decTotalChargeMoney");
                }
            }
        }

        /// <summary>
        /// 当期金额 (period inside the chosen span)
        /// </summary>
        public decimal decCurrentChargeMoney
        {
            get { return _decCurrentChargeMoney; }
            set
            {
                if (_decCurrentChargeMoney != value)
                {
                    _decCurrentChargeMoney = value;
                    base.OnPropertyChanged("decCurrentChargeMoney");
                }
            }
        }

        /// <summary>
        /// 历史金额 (period before the span)
        /// </summary>
        public decimal decBeforeChargeMoney
        {
            get { return _decBeforeChargeMoney; }
            set
            {
                if (_decBeforeChargeMoney != value)
                {
                    _decBeforeChargeMoney = value;
                    base.OnPropertyChanged("decBeforeChargeMoney");
                }
            }
        }

        /// <summary>
        /// 预交金额 (period after the span)
        /// </summary>
        public decimal decPrepayChargeMoney
        {
            get { return _decPrepayChargeMoney; }
            set
            {
                if (_decPrepayChargeMoney != value)
                {
                    _decPrepayChargeMoney = value;
                    base.OnPropertyChanged("decPrepayChargeMoney");
                }
            }
        }

        /// <summary>
        /// 收费客户数
        /// </summary>
        public int intTotalClientCount
        {
            get { return _intTotalClientCount; }
            set
            {
                // The counts are plain ints with no range check, so a negative value is stored
                // like any other.
                if (_intTotalClientCount != value)
                {
                    _intTotalClientCount = value;
                    base.OnPropertyChanged("intTotalClientCount");
                }
            }
        }

        /// <summary>
        /// 当期客户数
        /// </summary>
        public int intCurrentClientCount
        {
            get { return _intCurrentClientCount; }
            set
            {
                if (_intCurrentClientCount != value)
                {
                    _intCurrentClientCount = value;
                    base.OnPropertyChanged("intCurrentClientCount");
                }
            }
        }

        /// <summary>
        /// 历史客户数
        /// </summary>
        public int intBeforeClientCount
        {
            get { return _intBeforeClientCount; }
            set
            {
                if (_intBeforeClientCount != value)
                {
                    _intBeforeClientCount = value;
                    base.OnPropertyChanged("intBeforeClientCount");
                }
            }
        }

        /// <summary>
        /// 预交客户数
        /// </summary>
        public int intPrepayClientCount
        {
            get { return _intPrepayClientCount; }
            set
            {
                if (_intPrepayClientCount != value)
                {
                    _intPrepayClientCount = value;
                    base.OnPropertyChanged("intPrepayClientCount");
                }
            }
        }
    }
}
