using System;

namespace Model
{
    /// <summary>
    /// 抄表输入行 (Meter_GetMeterInputList): usage = (decEndData - decStartData) x decTimes + decWaste.
    /// </summary>
    public class ViewMeterInput : ModelBase
    {
        public ViewMeterInput() { }

        private int _intID;
        private decimal? _decStartData;
        private decimal? _decEndData;
        private decimal? _decTimes;
        private decimal? _decWaste;
        private int _intChargeStatus;
        private bool _blnIsSelected;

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
                if (_blnIsSelected != value)
                {
                    _blnIsSelected = value;
                    base.OnPropertyChanged("blnIsSelected");
                }
            }
        }
    }
}
