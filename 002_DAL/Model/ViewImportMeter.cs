using System;

namespace Model
{
    /// <summary>
    /// 导入抄表数据的一行 (Meter_ImportMeterDataFromExcel): one checked row of the meter sheet, laid out like the
    /// arrears import (ViewImportUnChargeByMoney): 客户编号, 收费项目, 起数, 止数, 倍率, 损耗. The month is the
    /// import's (VMeterInport dpDataYearMonth).
    /// </summary>
    public class ViewImportMeter : ModelBase
    {
        public ViewImportMeter() { }

        private int _intRowIndex;
        private string _strHouseCode;
        private string _strChargeName;
        private decimal? _decStartData;
        private decimal? _decEndData;
        private decimal? _decTimes;
        private decimal? _decWaste;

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
        /// 收费项目名称 (a setting with a meter-read standard)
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
    }
}
