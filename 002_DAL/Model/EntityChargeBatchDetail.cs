/*
 * Keeps one charged line of a batch as a record that reports its own changes. The constructor
 * gives ModelBase a table name and a key name. Each property setter stores a new value and then
 * calls OnPropertyChanged with the property's own name, but only when the new value differs from
 * the stored one. Nothing in the class computes money or checks ranges: amounts, meter readings,
 * dates and status are kept exactly as they are set. The two nullable links at the end tie the
 * line to a client fee relation and to an EntityUnCharge row, and each link may be set or left
 * empty on its own.
 */
using System;

namespace Model
{
    /// <summary>
    /// 收费明细: one charged item of a batch. decChargeMoney = decShouldMoney + decLateFee - decExemptMoney - decUseAccount.
    /// </summary>
    public class EntityChargeBatchDetail : ModelBase
    {
        /// <summary>
        /// The second string matches the key property name intChargeBatchDetailID letter for
        /// letter. Renaming that property without editing this literal leaves the two out of step.
        /// </summary>
        public EntityChargeBatchDetail() : base("TblChargeBatchDetail", "intChargeBatchDetailID") { }

        /// <summary>
        /// Backing fields start at their type defaults. The ints and the non-nullable amounts start
        /// at 0, the two dates at DateTime.MinValue, and the nullable inputs and links at null. A
        /// new line therefore reads as status 0 with zero money until it is filled in.
        /// </summary>
        private int _intChargeBatchDetailID;
        private int _intChargeBatchID;
        private int _intChargeSettingID;
        private int _intChargeStatus;
        private DateTime _dtmStartDate;
        private DateTime _dtmEndDate;
        private decimal? _decUnitPrice;
        private decimal? _decCount;
        private int? _intMeterID;
        private decimal? _decStartData;
        private decimal? _decEndData;
        private decimal? _decTimes;
        private decimal? _decWaste;
        private decimal _decShouldMoney;
        private decimal _decLateFee;
        private decimal _decExemptMoney;
        private decimal _decUseAccount;
        private decimal _decChargeMoney;
        private string _strMemo;
        private int? _intClientChargeSettingRelationID;
        private int? _intUnChargeID;

        public int intChargeBatchDetailID
        {
            get { return _intChargeBatchDetailID; }
            set
            {
                // The equality guard means that assigning the current id again raises no
                // notification. Only a real change reaches OnPropertyChanged, and the same pattern
                // repeats in every setter below.
                if (_intChargeBatchDetailID != value)
                {
                    _intChargeBatchDetailID = value;
                    // The property name is passed as a literal string, so it must be edited by
                    // hand whenever the property is renamed.
                    base.OnPropertyChanged("intChargeBatchDetailID");
                }
            }
        }

        /// <summary>
        /// When left unset, the batch link stays 0, because it is a plain int and not a nullable
        /// one.
        /// </summary>
        public int intChargeBatchID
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
        /// 收费状态 (EntityChargeBatch.EnumChargeStatus)
        /// </summary>
        public int intChargeStatus
        {
            get { return _intChargeStatus; }
            set
            {
                // The status is a plain int, so any value is stored without a check, including one
                // that EnumChargeStatus does not name.
                if (_intChargeStatus != value)
                {
                    _intChargeStatus = value;
                    base.OnPropertyChanged("intChargeStatus");
                }
            }
        }

        /// <summary>
        /// 费用开始时间
        /// </summary>
        public DateTime dtmStartDate
        {
            get { return _dtmStartDate; }
            set
            {
                // DateTime inequality compares ticks only. Assigning the same moment with a
                // different DateTimeKind therefore neither replaces the stored value nor raises a
                // notification.
                if (_dtmStartDate != value)
                {
                    _dtmStartDate = value;
                    base.OnPropertyChanged("dtmStartDate");
                }
            }
        }

        /// <summary>
        /// 费用结束时间
        /// </summary>
        public DateTime dtmEndDate
        {
            get { return _dtmEndDate; }
            set
            {
                // No rule here keeps dtmEndDate on or after dtmStartDate, so an end date earlier
                // than the start is stored as given.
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
                // For decimal?, the lifted != treats null and null as equal but null and 0 as
                // different. Clearing an already null price raises nothing, while setting 0 over
                // null raises a change.
                if (_decUnitPrice != value)
                {
                    _decUnitPrice = value;
                    base.OnPropertyChanged("decUnitPrice");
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
                // Decimal equality ignores scale. Assigning 2.00 over a stored 2.0 counts as no
                // change, and the field keeps its old scale.
                if (_decCount != value)
                {
                    _decCount = value;
                    base.OnPropertyChanged("decCount");
                }
            }
        }

        /// <summary>
        /// 抄表记录
        /// </summary>
        public int? intMeterID
        {
            get { return _intMeterID; }
            set
            {
                // When left null, the line points at no meter record. Null over null is no change,
                // and any id over null is a change.
                if (_intMeterID != value)
                {
                    _intMeterID = value;
                    base.OnPropertyChanged("intMeterID");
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
                // The start reading, end reading, multiplier and waste are four independent
                // nullable fields. Setting one never updates or clears another.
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
        /// 应收金额
        /// </summary>
        public decimal decShouldMoney
        {
            get { return _decShouldMoney; }
            set
            {
                // The money fields are non-nullable decimals, so an amount that was never set
                // reads as 0 and never as null.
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
        /// 冲销 (paid from the account)
        /// </summary>
        public decimal decUseAccount
        {
            get { return _decUseAccount; }
            set
            {
                // The account deduction is stored as given. A value larger than the other amounts
                // is not rejected, so the net result in decChargeMoney can go negative if a caller
                // sets it that way.
                if (_decUseAccount != value)
                {
                    _decUseAccount = value;
                    base.OnPropertyChanged("decUseAccount");
                }
            }
        }

        /// <summary>
        /// 实收金额
        /// </summary>
        public decimal decChargeMoney
        {
            get { return _decChargeMoney; }
            set
            {
                // The class stores this amount as given and does not recompute it when the other
                // four amounts change. By the class summary, 100 due plus a 5 late fee, minus 10
                // exempt and minus 20 from the account, should give 100 + 5 - 10 - 20 = 75;
                // keeping it in step is left to whoever sets the fields.
                if (_decChargeMoney != value)
                {
                    _decChargeMoney = value;
                    base.OnPropertyChanged("decChargeMoney");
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
                // String != compares contents, not references, so assigning an equal string raises
                // nothing. Null and the empty string count as different values.
                if (_strMemo != value)
                {
                    _strMemo = value;
                    base.OnPropertyChanged("strMemo");
                }
            }
        }

        /// <summary>
        /// the relation whose period this line pays; a period is paid while a line of status 1 covers it
        /// </summary>
        public int? intClientChargeSettingRelationID
        {
            get { return _intClientChargeSettingRelationID; }
            set
            {
                // This link and intUnChargeID are set independently. The class does not require
                // either one, and it does not stop both from being set.
                if (_intClientChargeSettingRelationID != value)
                {
                    _intClientChargeSettingRelationID = value;
                    base.OnPropertyChanged("intClientChargeSettingRelationID");
                }
            }
        }

        /// <summary>
        /// the EntityUnCharge row this line pays; the row is open while no line of status 1 points at it
        /// </summary>
        public int? intUnChargeID
        {
            get { return _intUnChargeID; }
            set
            {
                // Null over null raises nothing, so clearing an unset link is silent.
                if (_intUnChargeID != value)
                {
                    _intUnChargeID = value;
                    base.OnPropertyChanged("intUnChargeID");
                }
            }
        }
    }
}
