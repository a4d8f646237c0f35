/*
 * Holds one 挂账 row of TblUnCharge as a bindable model. Each private field backs one property, and
 * every setter stores the new value and calls OnPropertyChanged with that property's name only
 * when the value differs, so assigning an equal value raises nothing. Dates, unit price and the
 * meter figures are nullable, while the three money amounts and the input time always hold a
 * value. Two nested enums list the codes behind intChargeType and behind a standard's count type.
 */
using System;
using System.ComponentModel;

namespace Model
{
    /// <summary>
    /// 挂账 (arrears entry): an amount a client owes outside the generated periods; charged as a ViewChargeItem carrying intUnChargeID.
    /// </summary>
    public class EntityUnCharge : ModelBase
    {
        /// <summary>
        /// Hands ModelBase the table TblUnCharge and its key column, the column behind
        /// intUnChargeID.
        /// </summary>
        public EntityUnCharge() : base("TblUnCharge", "intUnChargeID") { }

        private int _intUnChargeID;
        private int _intClientID;
        private int _intChargeSettingID;
        private int _intChargeType;
        /// <summary>
        /// Holds a month as a number such as 202403 for March 2024, the form
        /// EnumHelper.intYearMonth builds as Year * 100 + Month.
        /// </summary>
        private int _intYearMonth;
        private DateTime? _dtmStartDate;
        private DateTime? _dtmEndDate;
        /// <summary>
        /// Null means not entered. The setters compare with the lifted != of nullable types, so
        /// null to null raises nothing, while null to 0 or 0 to null counts as a change and
        /// notifies.
        /// </summary>
        private decimal? _decUnitPrice;
        private decimal? _decStartData;
        private decimal? _decEndData;
        private decimal? _decTimes;
        private decimal? _decWaste;
        private decimal? _decCount;
        /// <summary>
        /// Not nullable, so each of the three amounts starts at 0 on a new entry until assigned.
        /// </summary>
        private decimal _decShouldMoney;
        private decimal _decLateFee;
        private decimal _decExemptMoney;
        private string _strMemo;
        /// <summary>
        /// Not nullable either, so it reads DateTime.MinValue until assigned.
        /// </summary>
        private DateTime _dtmInputDate;
        /// <summary>
        /// Null when no batch split left this entry.
        /// </summary>
        private int? _intChargeBatchID;

        public int intUnChargeID
        {
            get { return _intUnChargeID; }
            set
            {
                if (_intUnChargeID != value)
                {
                    _intUnChargeID = value;
                    // The literal must equal the property name for bindings to match it. Renaming
                    // the property leaves this string unchanged, and every setter below repeats
                    // the same pattern.
                    base.OnPropertyChanged("intUnChargeID");
                }
            }
        }

        public int intClientID
        {
            get { return _intClientID; }
            set
            {
                if (_intClientID != value)
                {
                    _intClientID = value;
                    base.OnPropertyChanged("intClientID");
                }
            }
        }

        public int intChargeSettingID
        {
            get { return _intChargeSettingID; }
            set
            {
                if (_intChargeSettingID != value)
                {
                    _intChargeSettingID = value;
                    base.OnPropertyChanged("intChargeSettingID");
                }
            }
        }

        /// <summary>
        /// EnumChargetype
        /// </summary>
        public int intChargeType
        {
            // Stored as a plain int. ToEnum<EntityUnCharge.EnumChargetype>() turns it into a
            // member, and a code outside 1-5, including the default 0, stays a bare number whose
            // ToDescriptionString is just its digits.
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

        /// <summary>
        /// 所属月份 yyyyMM
        /// </summary>
        public int intYearMonth
        {
            get { return _intYearMonth; }
            set
            {
                if (_intYearMonth != value)
                {
                    _intYearMonth = value;
                    base.OnPropertyChanged("intYearMonth");
                }
            }
        }

        public DateTime? dtmStartDate
        {
            get { return _dtmStartDate; }
            set
            {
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
        /// 数量 = (止码 - 起码) × 倍率 + 损耗
        /// </summary>
        public decimal? decCount
        {
            // The property only stores the count and computes nothing. Worked through the formula
            // above, 起码 100, 止码 150, 倍率 2 and 损耗 3 give (150 - 100) × 2 + 3 = 103.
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
        /// 应收金额
        /// </summary>
        public decimal decShouldMoney
        {
            // Kept as decimal, so amounts in cents add exactly: 0.1 + 0.2 is exactly 0.3, which
            // double would not give.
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
                if (_dtmInputDate != value)
                {
                    _dtmInputDate = value;
                    base.OnPropertyChanged("dtmInputDate");
                }
            }
        }

        /// <summary>
        /// the batch whose split left this entry (an unchecked remainder); undoing the line it was split from removes it while open
        /// </summary>
        public int? intChargeBatchID
        {
            get { return _intChargeBatchID; }
            set
            {
                if (_intChargeBatchID != value)
                {
                    _intChargeBatchID = value;
                    base.OnPropertyChanged("intChargeBatchID");
                }
            }
        }

        /// <summary>
        /// 收费类型 of an entry (intChargeType), the same codes as ViewChargeItem.EnumChargetype.
        /// </summary>
        public enum EnumChargetype
        {
            /// <summary>
            /// Code 1 agrees with Model.Enum.ChargeType.UnitCost and
            /// EnumChargeType.ByTimes_eachDay, and 3 agrees with ChargeType.Fixed and
            /// EnumCharge.ChargeType.Forgift. Renumbering a member here breaks that agreement with
            /// the ints already stored in intChargeType.
            /// </summary>
            [Description("周期性费用")]
            周期性费用 = 1,
            [Description("临时性费用")]
            临时性费用 = 2,
            [Description("押金")]
            押金 = 3,
            [Description("预存")]
            预存 = 4,
            /// <summary>
            /// 预存 (4) and 缓交 (5) have no counterpart in the other charge-type enums of this model.
            /// </summary>
            [Description("缓交")]
            缓交 = 5
        }

        /// <summary>
        /// 计量方式 (intCountType of a standard): what the unit price is multiplied by.
        /// </summary>
        public enum EnumCountType
        {
            /// <summary>
            /// Each Description text equals its member name, so ToDescriptionString gives the same
            /// Chinese text whether it reads the attribute or falls back to the name.
            /// </summary>
            [Description("按户收取")]
            按户收取 = 1,
            [Description("人口")]
            人口 = 2,
            [Description("建筑面积")]
            建筑面积 = 3,
            [Description("套内面积")]
            套内面积 = 4,
            [Description("公摊面积")]
            公摊面积 = 5,
            [Description("用水量")]
            用水量 = 6,
            [Description("用电量")]
            用电量 = 7,
            [Description("用气量")]
            用气量 = 8,
            [Description("按天")]
            按天 = 9,
            [Description("自定义数据1")]
            自定义数据1 = 10,
            [Description("自定义数据2")]
            自定义数据2 = 11
        }
    }
}
