/*
 * Holds one TblMeter reading row: start and end figures, multiplier and loss, all nullable, tied
 * to a client id and a charge-standard detail id. Each setter stores the value and calls
 * ModelBase.OnPropertyChanged with the property name, but only when the new value differs from the
 * stored one. The class derives no usage from the figures and doesn't compare the end figure with
 * the start.
 */
using System;

namespace Model
{
    /// <summary>
    /// 抄表数据 (TblMeter): one month's meter reading of a client for a standard. It is charged while a batch detail of status 1 has its intMeterID.
    /// </summary>
    public class EntityMeter : ModelBase
    {
        /// <summary>
        /// Hands "TblMeter" and "intMeterID" to ModelBase. The second string names the id property
        /// below and must follow it on a rename.
        /// </summary>
        public EntityMeter() : base("TblMeter", "intMeterID") { }

        private int _intMeterID;
        /// <summary>
        /// This field is not nullable, so a new instance reads 0 here until a year-month is
        /// assigned.
        /// </summary>
        private int _intYearMonth;
        /// <summary>
        /// The four figures are decimal? and start null, which lets an unread value differ from a
        /// reading of 0.
        /// </summary>
        private decimal? _decStartData;
        private decimal? _decEndData;
        private decimal? _decTimes;
        private decimal? _decWaste;
        /// <summary>
        /// Both ids are plain ints that default to 0, and nothing here checks that they refer to
        /// existing rows.
        /// </summary>
        private int _intClientID;
        private int _intChargeSettingDetailID;

        /// <summary>
        /// 抄表记录ID
        /// </summary>
        public int intMeterID
        {
            get { return _intMeterID; }
            set
            {
                if (_intMeterID != value)
                {
                    _intMeterID = value;
                    base.OnPropertyChanged("intMeterID");
                }
            }
        }

        /// <summary>
        /// 抄表年月 (EnumHelper.intYearMonth)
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

        /// <summary>
        /// 起数
        /// </summary>
        public decimal? decStartData
        {
            get { return _decStartData; }
            set
            {
                // Decimal comparison ignores trailing zeros. Setting 120.0 over a stored 120
                // counts as no change, so the stored scale stays and no event is raised.
                if (_decStartData != value)
                {
                    _decStartData = value;
                    base.OnPropertyChanged("decStartData");
                }
            }
        }

        /// <summary>
        /// 止数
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
                // Null over null is no change. Assigning 1 over null notifies, because a lifted !=
                // treats null as different from any number.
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
        /// 客户
        /// </summary>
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

        /// <summary>
        /// 收费标准 (a standard counted by water, power or gas)
        /// </summary>
        public int intChargeSettingDetailID
        {
            get { return _intChargeSettingDetailID; }
            set
            {
                // The literal passed to OnPropertyChanged must match this property's name for
                // listeners to see the right property.
                if (_intChargeSettingDetailID != value)
                {
                    _intChargeSettingDetailID = value;
                    base.OnPropertyChanged("intChargeSettingDetailID");
                }
            }
        }
    }
}
