/*
 * Holds one meter-reading row for a list: both readings, the multiplier, the loss, the usage, the
 * charge status, a selection flag and the client and charge details around them. Each setter
 * stores its value and calls OnPropertyChanged with the property's name only when the value
 * changes. The usage in decCount is a separate stored field. Changing a reading, the multiplier or
 * the loss does not touch it, so code that edits any of those must set decCount itself if the row
 * is to stay consistent.
 */
using System;

namespace Model
{
    /// <summary>
    /// 抄表输入行 (Meter_GetMeterInputList): usage = (decEndData - decStartData) x decTimes + decWaste.
    /// </summary>
    public class ViewMeterInput : ModelBase
    {
        /// <summary>
        /// The empty body still runs the parameterless ModelBase constructor implicitly. The
        /// decimal? fields start null, the ints at 0 and blnIsSelected at false, so a new row
        /// counts as unchecked.
        /// </summary>
        public ViewMeterInput() { }

        private int _intID;
        private decimal? _decStartData;
        private decimal? _decEndData;
        private decimal? _decTimes;
        private decimal? _decWaste;
        private int _intChargeStatus;
        private bool _blnIsSelected;
        private int _intClientID;
        private int _intChargeSettingDetailID;
        private int _intYearMonth;
        private string _strHouseCode;
        private string _strClientName;
        private string _strChargeName;
        private decimal? _decCount;

        /// <summary>
        /// 抄表记录ID (Meter_MoveDataToMonth / Meter_EmptyData take these)
        /// </summary>
        public int intID
        {
            get { return _intID; }
            set
            {
                if (_intID != value)
                {
                    _intID = value;
                    base.OnPropertyChanged("intID");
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
                // With decimal?, a null reading stored over a null one makes no call, while
                // clearing a reading that held 0 does, since null differs from 0.
                if (_decStartData != value)
                {
                    _decStartData = value;
                    base.OnPropertyChanged("decStartData");
                }
            }
        }

        /// <summary>
        /// 止数, not below decStartData
        /// </summary>
        public decimal? decEndData
        {
            get { return _decEndData; }
            set
            {
                // Any value is stored here, including null or one below decStartData; nothing in
                // this class compares the two readings, so that rule must be kept by whoever sets
                // them.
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
        /// 收费状态：1 = 未收费 (only these rows may be emptied)
        /// </summary>
        public int intChargeStatus
        {
            get { return _intChargeStatus; }
            set
            {
                // Any int is accepted; the meaning of values other than 1 is not set out in this
                // class.
                if (_intChargeStatus != value)
                {
                    _intChargeStatus = value;
                    base.OnPropertyChanged("intChargeStatus");
                }
            }
        }

        /// <summary>
        /// 是否勾选
        /// </summary>
        public bool blnIsSelected
        {
            get { return _blnIsSelected; }
            set
            {
                // Ticking a row that is already ticked makes no call, because only a real change
                // reaches OnPropertyChanged.
                if (_blnIsSelected != value)
                {
                    _blnIsSelected = value;
                    base.OnPropertyChanged("blnIsSelected");
                }
            }
        }

        /// <summary>
        /// 客户ID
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
        /// 收费标准ID (a standard counted by water, electricity or gas)
        /// </summary>
        public int intChargeSettingDetailID
        {
            get { return _intChargeSettingDetailID; }
            set
            {
                // A plain int whose default is 0, so a row whose standard was never set and one
                // holding 0 look alike.
                if (_intChargeSettingDetailID != value)
                {
                    _intChargeSettingDetailID = value;
                    base.OnPropertyChanged("intChargeSettingDetailID");
                }
            }
        }

        /// <summary>
        /// 抄表年月 yyyyMM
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
        /// 客户编号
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
        /// 客户名称
        /// </summary>
        public string strClientName
        {
            get { return _strClientName; }
            set
            {
                if (_strClientName != value)
                {
                    _strClientName = value;
                    base.OnPropertyChanged("strClientName");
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
        /// 用量 = (止数 - 起数) x 倍率 + 损耗, null while a reading is missing
        /// </summary>
        public decimal? decCount
        {
            get { return _decCount; }
            set
            {
                // Assigning the same usage twice makes no call. For example, 12.0 over a stored 12
                // counts as equal, and the field keeps 12.
                if (_decCount != value)
                {
                    _decCount = value;
                    base.OnPropertyChanged("decCount");
                }
            }
        }
    }
}
