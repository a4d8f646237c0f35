/*
 * Describes one fee setting of a compound as a record that reports its own changes. The
 * constructor passes ModelBase the setting table and key names. Each setter writes its field and
 * calls OnPropertyChanged only on a real change. A nested enum gives names and Description texts
 * to the three charge types. The charge type, period type and waste way are plain or nullable
 * ints, so nothing here checks that they stay inside their documented codes.
 */
using System;
using System.ComponentModel;

namespace Model
{
    /// <summary>
    /// 收费项目 (fee setting) of a compound. intChargeType: 1 周期性费用 (periodic), 2 临时性费用 (temporary), 3 押金 (deposit).
    /// </summary>
    public class EntityChargeSetting : ModelBase
    {
        /// <summary>
        /// The key string matches intChargeSettingID and is not tied to it by the compiler.
        /// </summary>
        public EntityChargeSetting() : base("TblChargeSetting", "intChargeSettingID") { }

        private int _intChargeSettingID;
        private int _intApartmentInfoID;
        private string _strChargeName;
        private int _intChargeType;
        private int _intSortNo;
        private bool _blnEnableLateFee;
        private bool _blnAutoLateFee;
        private int _intLateFeeBeginDays;
        private decimal _decLateFeeRate;
        private bool _blnChargeFromEndDate;
        private bool _blnAlwaysOnePeriod;
        private int? _intPeriodType;
        private int? _intWasteWay;
        private decimal _decWaste;
        private decimal _decTaxRate;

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
        /// 小区
        /// </summary>
        public int intApartmentInfoID
        {
            get { return _intApartmentInfoID; }
            set
            {
                // When left unset, the compound link stays 0.
                if (_intApartmentInfoID != value)
                {
                    _intApartmentInfoID = value;
                    base.OnPropertyChanged("intApartmentInfoID");
                }
            }
        }

        /// <summary>
        /// 收费项目名称, unique in the compound
        /// </summary>
        public string strChargeName
        {
            get { return _strChargeName; }
            set
            {
                // Name uniqueness within the compound is not checked here, so two settings with
                // the same name can both be built.
                if (_strChargeName != value)
                {
                    _strChargeName = value;
                    base.OnPropertyChanged("strChargeName");
                }
            }
        }

        /// <summary>
        /// 1 周期性费用, 2 临时性费用, 3 押金 (EnumChargetype)
        /// </summary>
        public int intChargeType
        {
            get { return _intChargeType; }
            set
            {
                // The field is a plain int. Casting a value outside 1..3 to EnumChargetype yields
                // an unnamed enum value and does not throw.
                if (_intChargeType != value)
                {
                    _intChargeType = value;
                    base.OnPropertyChanged("intChargeType");
                }
            }
        }

        /// <summary>
        /// 排序号, 0-based position written by ChargeSetting_Sort
        /// </summary>
        public int intSortNo
        {
            get { return _intSortNo; }
            set
            {
                // The value is stored as given. Gaps or duplicates among settings are not detected
                // here.
                if (_intSortNo != value)
                {
                    _intSortNo = value;
                    base.OnPropertyChanged("intSortNo");
                }
            }
        }

        /// <summary>
        /// 是否计算滞纳金
        /// </summary>
        public bool blnEnableLateFee
        {
            get { return _blnEnableLateFee; }
            set
            {
                // The late-fee flags are independent fields, so blnAutoLateFee can be true while
                // blnEnableLateFee is false. Nothing in this class prevents that combination.
                if (_blnEnableLateFee != value)
                {
                    _blnEnableLateFee = value;
                    base.OnPropertyChanged("blnEnableLateFee");
                }
            }
        }

        /// <summary>
        /// 滞纳金自动计算 (false: by hand)
        /// </summary>
        public bool blnAutoLateFee
        {
            get { return _blnAutoLateFee; }
            set
            {
                if (_blnAutoLateFee != value)
                {
                    _blnAutoLateFee = value;
                    base.OnPropertyChanged("blnAutoLateFee");
                }
            }
        }

        /// <summary>
        /// 滞纳金起算天数, counted from the start or end date
        /// </summary>
        public int intLateFeeBeginDays
        {
            get { return _intLateFeeBeginDays; }
            set
            {
                // Zero or negative day counts are stored without a check.
                if (_intLateFeeBeginDays != value)
                {
                    _intLateFeeBeginDays = value;
                    base.OnPropertyChanged("intLateFeeBeginDays");
                }
            }
        }

        /// <summary>
        /// 滞纳金日利率
        /// </summary>
        public decimal decLateFeeRate
        {
            get { return _decLateFeeRate; }
            set
            {
                // The rate is stored as given, and zero or negative rates are not rejected.
                if (_decLateFeeRate != value)
                {
                    _decLateFeeRate = value;
                    base.OnPropertyChanged("decLateFeeRate");
                }
            }
        }

        /// <summary>
        /// true: late fee counts from the period's end date, false: from its start date
        /// </summary>
        public bool blnChargeFromEndDate
        {
            get { return _blnChargeFromEndDate; }
            set
            {
                if (_blnChargeFromEndDate != value)
                {
                    _blnChargeFromEndDate = value;
                    base.OnPropertyChanged("blnChargeFromEndDate");
                }
            }
        }

        /// <summary>
        /// true: a whole period at a time; false: by days
        /// </summary>
        public bool blnAlwaysOnePeriod
        {
            get { return _blnAlwaysOnePeriod; }
            set
            {
                if (_blnAlwaysOnePeriod != value)
                {
                    _blnAlwaysOnePeriod = value;
                    base.OnPropertyChanged("blnAlwaysOnePeriod");
                }
            }
        }

        /// <summary>
        /// 1 当期, 2 上期, 3 下期; null reads as 1
        /// </summary>
        public int? intPeriodType
        {
            get { return _intPeriodType; }
            set
            {
                // Being nullable, this setter treats null over null as no change and 1 over null
                // as a change. A null value and an explicit 1 are therefore distinct stored
                // states.
                if (_intPeriodType != value)
                {
                    _intPeriodType = value;
                    base.OnPropertyChanged("intPeriodType");
                }
            }
        }

        /// <summary>
        /// 损耗方式: 1 固定, 2 比例, 3 手工
        /// </summary>
        public int? intWasteWay
        {
            get { return _intWasteWay; }
            set
            {
                // The way is nullable while decWaste is not, so a setting with no waste way still
                // carries a decWaste of 0.
                if (_intWasteWay != value)
                {
                    _intWasteWay = value;
                    base.OnPropertyChanged("intWasteWay");
                }
            }
        }

        /// <summary>
        /// 损耗 (fixed amount or 0..1 ratio, by intWasteWay)
        /// </summary>
        public decimal decWaste
        {
            get { return _decWaste; }
            set
            {
                // The same decimal is read as either an amount or a ratio, depending on
                // intWasteWay. The setter does not clamp it to 0..1 in either case.
                if (_decWaste != value)
                {
                    _decWaste = value;
                    base.OnPropertyChanged("decWaste");
                }
            }
        }

        /// <summary>
        /// 税率, 0..1
        /// </summary>
        public decimal decTaxRate
        {
            get { return _decTaxRate; }
            set
            {
                // The rate is not clamped, so a value above 1 or below 0 is stored as given.
                if (_decTaxRate != value)
                {
                    _decTaxRate = value;
                    base.OnPropertyChanged("decTaxRate");
                }
            }
        }

        /// <summary>
        /// 收费项目类型 (the values of intChargeType).
        /// </summary>
        public enum EnumChargetype
        {
            /// <summary>
            /// Numbering starts at 1, so default(EnumChargetype) is 0 and names no member. A new
            /// EntityChargeSetting's intChargeType is 0 in the same way. Each Description text
            /// equals its member name.
            /// </summary>
            [Description("周期性费用")]
            周期性费用 = 1,
            [Description("临时性费用")]
            临时性费用 = 2,
            [Description("押金")]
            押金 = 3
        }
    }
}
