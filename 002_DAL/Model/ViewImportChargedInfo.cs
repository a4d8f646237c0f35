/*
 * Carries one imported charge row as bindable properties: its sheet position, house code and
 * charge name, optional meter figures and quantity, fixed money amounts, period and charge dates,
 * operator, serial number and memo. The meter figures are nullable, so a row without them keeps
 * null. The exempt, offset, late-fee and charge amounts are plain decimals that default to 0. Each
 * setter stores a value and raises the base class's change notification only when it differs from
 * the current one.
 */
using System;

namespace Model
{
    /// <summary>
    /// One checked row of the charged-data import sheet (已收费数据导入, ChargeBatch_ImportChargedInfoFromExcel).
    /// </summary>
    public class ViewImportChargedInfo : ModelBase
    {
        /// <summary>
        /// Explicitly chains to ModelBase's parameterless constructor, which the compiler would
        /// call anyway, and sets no field here.
        /// </summary>
        public ViewImportChargedInfo() : base() { }

        /// <summary>
        /// Defaults to 0 until assigned, so a row whose index was never set cannot be told apart
        /// from an index of 0.
        /// </summary>
        private int _intRowIndex;
        private string _strHouseCode;
        private string _strChargeName;
        /// <summary>
        /// This field and the four below it use decimal?, so an absent value can stay null rather
        /// than being read as 0.
        /// </summary>
        private decimal? _decUnitPrice;
        private decimal? _decStartData;
        private decimal? _decEndData;
        private decimal? _decTimes;
        private decimal? _decCount;
        /// <summary>
        /// This field and the next three are plain decimal, so once stored, an absent amount cannot
        /// be told apart from 0.
        /// </summary>
        private decimal _decExemptMoney;
        private decimal _decUseAccount;
        private decimal _decLateFee;
        private decimal _decChargeMoney;
        /// <summary>
        /// Non-nullable dates default to DateTime.MinValue, which is what an unassigned start, end
        /// or charge date reads as.
        /// </summary>
        private DateTime _dtmStartDate;
        private DateTime _dtmEndDate;
        private DateTime _dtmOperateDate;
        private string _strOperateMan;
        private string _strPrintSn;
        private string _strBatchMemo;

        /// <summary>
        /// sheet row, the key of the server's error list
        /// </summary>
        public int intRowIndex
        {
            get { return _intRowIndex; }
            set
            {
                if (_intRowIndex != value)
                {
                    _intRowIndex = value;
                    base.OnPropertyChanged("intRowIndex");
                }
            }
        }

        /// <summary>
        /// The house code is not parsed or normalised here. Codes that differ only in case or
        /// surrounding spaces are stored and compared as different strings.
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
        /// 费项名称
        /// </summary>
        public string strChargeName
        {
            get { return _strChargeName; }
            set
            {
                if (_strChargeName != value)
                {
                    // The name is stored as given and compared ordinally, so a different spelling
                    // of the same charge counts as a change.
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
                // This is a lifted decimal? comparison. Null to 0 notifies, while 3.5 to 3.50 is
                // equal, so the field keeps 3.5 and nothing is raised.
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
        /// 优惠金额
        /// </summary>
        public decimal decExemptMoney
        {
            get { return _decExemptMoney; }
            set
            {
                // Plain decimal inequality, so assigning 0 to a fresh row is silent because the
                // field already defaults to 0.
                if (_decExemptMoney != value)
                {
                    _decExemptMoney = value;
                    base.OnPropertyChanged("decExemptMoney");
                }
            }
        }

        /// <summary>
        /// 冲销金额
        /// </summary>
        public decimal decUseAccount
        {
            get { return _decUseAccount; }
            set
            {
                if (_decUseAccount != value)
                {
                    _decUseAccount = value;
                    base.OnPropertyChanged("decUseAccount");
                }
            }
        }

        /// <summary>
        /// 违约金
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
        /// 金额
        /// </summary>
        public decimal decChargeMoney
        {
            get { return _decChargeMoney; }
            set
            {
                if (_decChargeMoney != value)
                {
                    _decChargeMoney = value;
                    base.OnPropertyChanged("decChargeMoney");
                }
            }
        }

        /// <summary>
        /// The period start and end are stored independently. The setters do not check that the end
        /// date is on or after the start.
        /// </summary>
        public DateTime dtmStartDate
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
        /// 收费时间
        /// </summary>
        public DateTime dtmOperateDate
        {
            get { return _dtmOperateDate; }
            set
            {
                if (_dtmOperateDate != value)
                {
                    _dtmOperateDate = value;
                    base.OnPropertyChanged("dtmOperateDate");
                }
            }
        }

        /// <summary>
        /// 收费人
        /// </summary>
        public string strOperateMan
        {
            get { return _strOperateMan; }
            set
            {
                if (_strOperateMan != value)
                {
                    _strOperateMan = value;
                    base.OnPropertyChanged("strOperateMan");
                }
            }
        }

        /// <summary>
        /// 流水号
        /// </summary>
        public string strPrintSn
        {
            get { return _strPrintSn; }
            set
            {
                if (_strPrintSn != value)
                {
                    // The serial number is kept as text exactly as assigned, including any leading
                    // zeros.
                    _strPrintSn = value;
                    base.OnPropertyChanged("strPrintSn");
                }
            }
        }

        /// <summary>
        /// 备注
        /// </summary>
        public string strBatchMemo
        {
            get { return _strBatchMemo; }
            set
            {
                // The memo is free text, and this setter applies no length limit.
                if (_strBatchMemo != value)
                {
                    _strBatchMemo = value;
                    base.OnPropertyChanged("strBatchMemo");
                }
            }
        }
    }
}
