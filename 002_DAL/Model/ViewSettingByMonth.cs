using System;

namespace Model
{
    /// <summary>
    /// 收费项目按月查询：the amount due of one client for one charge setting in one month, paid or not (Report_GetViewSettingByMonth).
    /// Rows come grouped by client.
    /// </summary>
    public class ViewSettingByMonth : ModelBase
    {
        public ViewSettingByMonth() : base() { }

        /// <summary>
        /// 收费状态; the client's intChargeStatus is converted with ToEnum, and All is sent as null (no filter)
        /// </summary>
        public enum ChargeStatus
        {
            /// <summary>
            /// 全部
            /// </summary>
            All = 0,

            /// <summary>
            /// 已收
            /// </summary>
            ByCharged = 1,

            /// <summary>
            /// 未收
            /// </summary>
            ByReturned = 2
        }

        private int _intClientID;
        private string _strHouseCode;
        private string _strClientName;
        private int _intChargeSettingID;
        private string _strChargeName;
        private int _intYearMonth;
        private decimal _decShouldMoney;
        private ChargeStatus _enumChargeStatus;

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
        /// 姓名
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
        /// 收费项目ID
        /// </summary>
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
        /// 收费项目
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
        /// 年月 yyyyMM, e.g. 202403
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
        /// 应收金额
        /// </summary>
        public decimal decShouldMoney
        {
            get { return _decShouldMoney; }
            set
            {
                if (_decShouldMoney != value)
                {
                    _decShouldMoney = value;
                    base.OnPropertyChanged("decShouldMoney");
                }
            }
        }

        /// <summary>
        /// ByCharged (已收) or ByReturned (未收)
        /// </summary>
        public ChargeStatus enumChargeStatus
        {
            get { return _enumChargeStatus; }
            set
            {
                if (_enumChargeStatus != value)
                {
                    _enumChargeStatus = value;
                    base.OnPropertyChanged("enumChargeStatus");
                }
            }
        }
    }
}
