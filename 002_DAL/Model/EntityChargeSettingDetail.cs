/*
 * Keeps one charge standard of a fee setting as a record that reports its own changes. The
 * constructor names the standard table and key for ModelBase, and each setter raises
 * OnPropertyChanged only when the value changes. decMoney also serves as a mode code, so which of
 * the other fields matter depends on it. The class keeps all of them regardless and enforces no
 * link between them.
 */
using System;

namespace Model
{
    /// <summary>
    /// 收费标准 (standard) of a fee setting. decMoney is also the mode: -1 单价×数量, -2 自定义公式 (strFormulaSrc), -3 按客户 (amount per relation), &gt; 0 指定金额.
    /// </summary>
    public class EntityChargeSettingDetail : ModelBase
    {
        /// <summary>
        /// The key string matches intChargeSettingDetailID and is edited by hand.
        /// </summary>
        public EntityChargeSettingDetail() : base("TblChargeSettingDetail", "intChargeSettingDetailID") { }

        private int _intChargeSettingDetailID;
        private int _intChargeSettingID;
        private decimal _decMoney;
        private decimal? _decUnitPrice;
        private int? _intCountType;
        private int? _intIntervalMonth;
        private string _strFormulaSrc;

        public int intChargeSettingDetailID
        {
            get { return _intChargeSettingDetailID; }
            set
            {
                if (_intChargeSettingDetailID != value)
                {
                    _intChargeSettingDetailID = value;
                    base.OnPropertyChanged("intChargeSettingDetailID");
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
        /// -1 standard, -2 formula, -3 per client, &gt; 0 fixed amount
        /// </summary>
        public decimal decMoney
        {
            get { return _decMoney; }
            set
            {
                // Because decMoney is non-nullable, a new standard starts at 0. That is none of
                // the listed modes: not -1, -2 or -3, and not greater than 0. Values such as -4
                // are stored just as readily.
                if (_decMoney != value)
                {
                    _decMoney = value;
                    base.OnPropertyChanged("decMoney");
                }
            }
        }

        /// <summary>
        /// 单价 (standard mode)
        /// </summary>
        public decimal? decUnitPrice
        {
            get { return _decUnitPrice; }
            set
            {
                // The unit price may be set in any mode. A standard with decMoney 50 can still
                // carry a price, and this class keeps it.
                if (_decUnitPrice != value)
                {
                    _decUnitPrice = value;
                    base.OnPropertyChanged("decUnitPrice");
                }
            }
        }

        /// <summary>
        /// 计量方式 1..11 (see EntityUnCharge.EnumCountType)
        /// </summary>
        public int? intCountType
        {
            get { return _intCountType; }
            set
            {
                // Codes outside 1..11 are stored without a check.
                if (_intCountType != value)
                {
                    _intCountType = value;
                    base.OnPropertyChanged("intCountType");
                }
            }
        }

        /// <summary>
        /// 收费周期 (months)
        /// </summary>
        public int? intIntervalMonth
        {
            get { return _intIntervalMonth; }
            set
            {
                // Any int, including 0 or a negative one, is stored. No month range check is made
                // here.
                if (_intIntervalMonth != value)
                {
                    _intIntervalMonth = value;
                    base.OnPropertyChanged("intIntervalMonth");
                }
            }
        }

        /// <summary>
        /// 自定义公式: C# with return, parameters 数量, 单价, 客户编号
        /// </summary>
        public string strFormulaSrc
        {
            get { return _strFormulaSrc; }
            set
            {
                // The formula text is kept as an opaque string. Nothing here compiles, runs or
                // validates it.
                if (_strFormulaSrc != value)
                {
                    _strFormulaSrc = value;
                    base.OnPropertyChanged("strFormulaSrc");
                }
            }
        }
    }
}
