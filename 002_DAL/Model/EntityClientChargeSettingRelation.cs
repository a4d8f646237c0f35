/*
 * Holds one period in which a client is charged under one charge-setting detail. The period runs
 * from dtmChargeStartDay to dtmChargeEndDay, or has no end while that is null. intIntervalMonth
 * and decMoney are nullable, so a relation can carry its own cycle and amount or leave them empty.
 * The constructor gives ModelBase the table and key column names. Each setter writes its field and
 * raises OnPropertyChanged with its property's name only when the value actually changes.
 */
using System;

namespace Model
{
    /// <summary>
    /// 客户收费设置: a client charged by one standard from dtmChargeStartDay (to dtmChargeEndDay, or open).
    /// </summary>
    public class EntityClientChargeSettingRelation : ModelBase
    {
        public EntityClientChargeSettingRelation() : base("TblClientChargeSettingRelation", "intClientChargeSettingRelationID") { }

        private int _intClientChargeSettingRelationID;
        private int _intClientID;
        private int _intChargeSettingDetailID;
        /// <summary>
        /// This field is not nullable, so an entity that has not been filled holds
        /// DateTime.MinValue here rather than an empty value.
        /// </summary>
        private DateTime _dtmChargeStartDay;
        private DateTime? _dtmChargeEndDay;
        private int? _intIntervalMonth;
        private decimal? _decMoney;

        public int intClientChargeSettingRelationID
        {
            get { return _intClientChargeSettingRelationID; }
            set
            {
                if (_intClientChargeSettingRelationID != value)
                {
                    _intClientChargeSettingRelationID = value;
                    base.OnPropertyChanged("intClientChargeSettingRelationID");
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

        /// <summary>
        /// 收费开始时间
        /// </summary>
        public DateTime dtmChargeStartDay
        {
            get { return _dtmChargeStartDay; }
            set
            {
                // DateTime inequality compares ticks only, so a value with the same ticks but a
                // different Kind is treated as unchanged, and its Kind is not stored.
                if (_dtmChargeStartDay != value)
                {
                    _dtmChargeStartDay = value;
                    base.OnPropertyChanged("dtmChargeStartDay");
                }
            }
        }

        /// <summary>
        /// 收费截止时间, null = no end
        /// </summary>
        public DateTime? dtmChargeEndDay
        {
            get { return _dtmChargeEndDay; }
            set
            {
                // The comparison is lifted over null, so clearing an end that is already open
                // (null over null) raises nothing, while setting an end date on an open relation
                // raises a change.
                if (_dtmChargeEndDay != value)
                {
                    _dtmChargeEndDay = value;
                    base.OnPropertyChanged("dtmChargeEndDay");
                }
            }
        }

        /// <summary>
        /// 周期 per client (standard mode -3)
        /// </summary>
        public int? intIntervalMonth
        {
            get { return _intIntervalMonth; }
            set
            {
                if (_intIntervalMonth != value)
                {
                    _intIntervalMonth = value;
                    base.OnPropertyChanged("intIntervalMonth");
                }
            }
        }

        /// <summary>
        /// 金额 per client (standard mode -3)
        /// </summary>
        public decimal? decMoney
        {
            get { return _decMoney; }
            set
            {
                // The decimal comparison ignores scale here too, so setting 50.00 over a stored
                // 50.0 stores nothing new and raises nothing.
                if (_decMoney != value)
                {
                    _decMoney = value;
                    base.OnPropertyChanged("decMoney");
                }
            }
        }
    }
}
