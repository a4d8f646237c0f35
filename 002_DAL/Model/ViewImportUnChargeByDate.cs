/*
 * Holds one imported row that binds a house code to a charge-setting detail ID from a start day.
 * It also carries an optional end day, month interval, total amount and memo as bindable
 * properties. Optional values use nullable types, so absence stays null. Every setter raises the
 * base class's change notification only when the assigned value differs.
 */
using System;

namespace Model
{
    /// <summary>
    /// One checked row of the arrears-by-date import sheet: a charge-setting relation from a start day (ClientChargeSettingRelation_ImportRelationFromExcel).
    /// </summary>
    public class ViewImportUnChargeByDate : ModelBase
    {
        public ViewImportUnChargeByDate() : base() { }

        private int _intRowIndex;
        private string _strHouseCode;
        /// <summary>
        /// An int, not nullable, so an unassigned detail ID reads as 0.
        /// </summary>
        private int _intChargeSettingDetailID;
        private DateTime _dtmChargeStartDay;
        /// <summary>
        /// Nullable, so an absent end day stays null. The start day above is a plain DateTime
        /// defaulting to DateTime.MinValue.
        /// </summary>
        private DateTime? _dtmChargeEndDay;
        /// <summary>
        /// Nullable int. The setter rejects neither 0 nor negative values; it only compares and
        /// stores.
        /// </summary>
        private int? _intIntervalMonth;
        private decimal? _decMoney;
        private string _strMemo;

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
        /// 收费标准编号
        /// </summary>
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
        /// The setters do not compare start and end days, so an end day before the start is stored
        /// as given.
        /// </summary>
        public DateTime dtmChargeStartDay
        {
            get { return _dtmChargeStartDay; }
            set
            {
                if (_dtmChargeStartDay != value)
                {
                    _dtmChargeStartDay = value;
                    base.OnPropertyChanged("dtmChargeStartDay");
                }
            }
        }

        public DateTime? dtmChargeEndDay
        {
            get { return _dtmChargeEndDay; }
            set
            {
                // Lifted comparison: clearing a set end day to null notifies, and assigning null
                // when it is already null does not.
                if (_dtmChargeEndDay != value)
                {
                    _dtmChargeEndDay = value;
                    base.OnPropertyChanged("dtmChargeEndDay");
                }
            }
        }

        /// <summary>
        /// 每几月计费一次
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
        /// 总金额
        /// </summary>
        public decimal? decMoney
        {
            get { return _decMoney; }
            set
            {
                // For decimal? the scale is ignored. Assigning 100.0 over 100.00 counts as equal,
                // so the stored 100.00 and its scale remain.
                if (_decMoney != value)
                {
                    _decMoney = value;
                    base.OnPropertyChanged("decMoney");
                }
            }
        }

        public string strMemo
        {
            get { return _strMemo; }
            set
            {
                // The memo string is stored as given. Null and the empty string differ, so
                // switching between them notifies.
                if (_strMemo != value)
                {
                    _strMemo = value;
                    base.OnPropertyChanged("strMemo");
                }
            }
        }
    }
}
