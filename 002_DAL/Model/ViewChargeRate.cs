/*
 * Carries one row of the charge-rate report, keyed by a charge setting or by a compound. For the
 * current period and the periods before it, a row records how many clients owed, paid and did not
 * pay, and the matching amounts. It also holds a client-based rate and a money-based rate for each
 * period. Each property is a field behind a setter that raises OnPropertyChanged under its own
 * name only when the value actually differs. Nothing in the class computes, totals or checks a
 * value: counts, amounts and rates are kept exactly as assigned and are not linked to one another.
 */
using System;

namespace Model
{
    /// <summary>
    /// 收费率统计：per charge setting (Report_GetViewChargeRate) or per compound (Report_GetViewChargeRateByApartment),
    /// for the current period (This) and the periods before it (Before). Rates are fractions (0.85 = 85%).
    /// </summary>
    public class ViewChargeRate : ModelBase
    {
        /// <summary>
        /// Leaves every field at its default: both IDs 0, names null, counts 0, and amounts and
        /// rates 0m. A fresh row is therefore not the -1 total row until a caller sets that ID.
        /// </summary>
        public ViewChargeRate() : base() { }

        /// <summary>
        /// Both the setting key and the compound key exist on every row; the class does not require
        /// either pair to be filled, nor does it keep them exclusive.
        /// </summary>
        private int _intChargeSettingID;
        private string _strChargeName;
        private int _intApartmentInfoID;
        private string _strApartmentName;
        /// <summary>
        /// Counts are ints and amounts are decimals. The due, charged and uncharged figures for a
        /// period are independent fields, so a caller that changes one has to keep the others and
        /// the rates in step.
        /// </summary>
        private int _intThisShouldClientCount;
        private decimal _decThisShouldMoney;
        private int _intBeforeShouldClientCount;
        private decimal _decBeforeShouldMoney;
        private int _intThisChargedClientCount;
        private decimal _decThisShouldChargedMoney;
        private int _intBeforeChargedClientCount;
        private decimal _decBeforeShouldChargedMoney;
        private int _intThisUnChargedClientCount_Total;
        private decimal _decThisUnChargedMoney_Total;
        private int _intBeforeUnChargedClientCount_Total;
        private decimal _decBeforeUnChargedMoney_Total;
        /// <summary>
        /// The rates are stored fractions and are never derived here. A filler that divides 17
        /// charged clients by 20 due stores 0.85; a row with 0 clients due holds whatever rate was
        /// assigned to it.
        /// </summary>
        private decimal _decThisClientRate;
        private decimal _decThisMoneyRate;
        private decimal _decBeforeClientRate;
        private decimal _decBeforeMoneyRate;

        /// <summary>
        /// 收费项目ID (hyperlink Tag); -1 = 合计, all selected settings
        /// </summary>
        public int intChargeSettingID
        {
            get { return _intChargeSettingID; }
            set
            {
                if (_intChargeSettingID != value)
                {
                    _intChargeSettingID = value;
                    // Listeners receive only this string, so it has to match the property name; a
                    // mismatch would leave bound cells stale without any error.
                    base.OnPropertyChanged("intChargeSettingID");
                }
            }
        }

        /// <summary>
        /// 收费项目名称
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
        /// 小区ID (by-compound report, hyperlink Tag); -1 = all
        /// </summary>
        public int intApartmentInfoID
        {
            get { return _intApartmentInfoID; }
            set
            {
                if (_intApartmentInfoID != value)
                {
                    // An int compare, so moving a row from a real compound ID to -1, or back,
                    // raises a notification like any other change.
                    _intApartmentInfoID = value;
                    base.OnPropertyChanged("intApartmentInfoID");
                }
            }
        }

        /// <summary>
        /// 小区名称 (by-compound report)
        /// </summary>
        public string strApartmentName
        {
            get { return _strApartmentName; }
            set
            {
                if (_strApartmentName != value)
                {
                    // String != compares content; null and the empty string differ, so clearing a
                    // name to "" notifies even when the old value was null.
                    _strApartmentName = value;
                    base.OnPropertyChanged("strApartmentName");
                }
            }
        }

        /// <summary>
        /// 应收·当期·客户数
        /// </summary>
        public int intThisShouldClientCount
        {
            get { return _intThisShouldClientCount; }
            set
            {
                if (_intThisShouldClientCount != value)
                {
                    _intThisShouldClientCount = value;
                    base.OnPropertyChanged("intThisShouldClientCount");
                }
            }
        }

        /// <summary>
        /// 应收·当期·金额
        /// </summary>
        public decimal decThisShouldMoney
        {
            get { return _decThisShouldMoney; }
            set
            {
                // Decimal != ignores scale: assigning 1500.00m over a stored 1500m raises nothing
                // and keeps 1500m, which still prints as "1500" through decimal.ToString().
                if (_decThisShouldMoney != value)
                {
                    _decThisShouldMoney = value;
                    base.OnPropertyChanged("decThisShouldMoney");
                }
            }
        }

        /// <summary>
        /// 应收·历史·客户数
        /// </summary>
        public int intBeforeShouldClientCount
        {
            get { return _intBeforeShouldClientCount; }
            set
            {
                if (_intBeforeShouldClientCount != value)
                {
                    _intBeforeShouldClientCount = value;
                    base.OnPropertyChanged("intBeforeShouldClientCount");
                }
            }
        }

        /// <summary>
        /// 应收·历史·金额
        /// </summary>
        public decimal decBeforeShouldMoney
        {
            get { return _decBeforeShouldMoney; }
            set
            {
                if (_decBeforeShouldMoney != value)
                {
                    _decBeforeShouldMoney = value;
                    base.OnPropertyChanged("decBeforeShouldMoney");
                }
            }
        }

        /// <summary>
        /// 已收·当期·客户数
        /// </summary>
        public int intThisChargedClientCount
        {
            get { return _intThisChargedClientCount; }
            set
            {
                if (_intThisChargedClientCount != value)
                {
                    _intThisChargedClientCount = value;
                    base.OnPropertyChanged("intThisChargedClientCount");
                }
            }
        }

        /// <summary>
        /// 已收·当期·金额
        /// </summary>
        public decimal decThisShouldChargedMoney
        {
            get { return _decThisShouldChargedMoney; }
            set
            {
                if (_decThisShouldChargedMoney != value)
                {
                    // Stored independently of decThisShouldMoney; setting the charged amount does
                    // not update the uncharged total or decThisMoneyRate.
                    _decThisShouldChargedMoney = value;
                    base.OnPropertyChanged("decThisShouldChargedMoney");
                }
            }
        }

        /// <summary>
        /// 已收·历史·客户数
        /// </summary>
        public int intBeforeChargedClientCount
        {
            get { return _intBeforeChargedClientCount; }
            set
            {
                if (_intBeforeChargedClientCount != value)
                {
                    _intBeforeChargedClientCount = value;
                    base.OnPropertyChanged("intBeforeChargedClientCount");
                }
            }
        }

        /// <summary>
        /// 已收·历史·金额
        /// </summary>
        public decimal decBeforeShouldChargedMoney
        {
            get { return _decBeforeShouldChargedMoney; }
            set
            {
                if (_decBeforeShouldChargedMoney != value)
                {
                    _decBeforeShouldChargedMoney = value;
                    base.OnPropertyChanged("decBeforeShouldChargedMoney");
                }
            }
        }

        /// <summary>
        /// 未收·当期·客户数
        /// </summary>
        public int intThisUnChargedClientCount_Total
        {
            get { return _intThisUnChargedClientCount_Total; }
            set
            {
                if (_intThisUnChargedClientCount_Total != value)
                {
                    // The _Total suffix is part of the property name, so the literal passed here
                    // has to carry it as well, or listeners watching this name would not be told.
                    _intThisUnChargedClientCount_Total = value;
                    base.OnPropertyChanged("intThisUnChargedClientCount_Total");
                }
            }
        }

        /// <summary>
        /// 未收·当期·金额
        /// </summary>
        public decimal decThisUnChargedMoney_Total
        {
            get { return _decThisUnChargedMoney_Total; }
            set
            {
                if (_decThisUnChargedMoney_Total != value)
                {
                    _decThisUnChargedMoney_Total = value;
                    base.OnPropertyChanged("decThisUnChargedMoney_Total");
                }
            }
        }

        /// <summary>
        /// 未收·历史·客户数
        /// </summary>
        public int intBeforeUnChargedClientCount_Total
        {
            get { return _intBeforeUnChargedClientCount_Total; }
            set
            {
                if (_intBeforeUnChargedClientCount_Total != value)
                {
                    // The same rule applies here: the string is the full name, suffix included.
                    _intBeforeUnChargedClientCount_Total = value;
                    base.OnPropertyChanged("intBeforeUnChargedClientCount_Total");
                }
            }
        }

        /// <summary>
        /// 未收·历史·金额
        /// </summary>
        public decimal decBeforeUnChargedMoney_Total
        {
            get { return _decBeforeUnChargedMoney_Total; }
            set
            {
                if (_decBeforeUnChargedMoney_Total != value)
                {
                    _decBeforeUnChargedMoney_Total = value;
                    base.OnPropertyChanged("decBeforeUnChargedMoney_Total");
                }
            }
        }

        /// <summary>
        /// 收费率·当期·按客户
        /// </summary>
        public decimal decThisClientRate
        {
            get { return _decThisClientRate; }
            set
            {
                if (_decThisClientRate != value)
                {
                    // Rate setters notify only for themselves; a change in a count or an amount
                    // raises no notification for any rate, because each rate is a separate stored
                    // field.
                    _decThisClientRate = value;
                    base.OnPropertyChanged("decThisClientRate");
                }
            }
        }

        /// <summary>
        /// 收费率·当期·按金额
        /// </summary>
        public decimal decThisMoneyRate
        {
            get { return _decThisMoneyRate; }
            set
            {
                if (_decThisMoneyRate != value)
                {
                    _decThisMoneyRate = value;
                    base.OnPropertyChanged("decThisMoneyRate");
                }
            }
        }

        /// <summary>
        /// 收费率·历史·按客户
        /// </summary>
        public decimal decBeforeClientRate
        {
            get { return _decBeforeClientRate; }
            set
            {
                if (_decBeforeClientRate != value)
                {
                    // The class accepts any decimal, including values above 1 or below 0, because
                    // it does not check the range of a rate.
                    _decBeforeClientRate = value;
                    base.OnPropertyChanged("decBeforeClientRate");
                }
            }
        }

        /// <summary>
        /// 收费率·历史·按金额
        /// </summary>
        public decimal decBeforeMoneyRate
        {
            get { return _decBeforeMoneyRate; }
            set
            {
                if (_decBeforeMoneyRate != value)
                {
                    // Last of the four rates; like the others, it is kept exactly as the report
                    // row's filler assigned it.
                    _decBeforeMoneyRate = value;
                    base.OnPropertyChanged("decBeforeMoneyRate");
                }
            }
        }
    }
}
