using System;

namespace Model
{
    /// <summary>
    /// 现金收入统计(按日)：money taken on one day, grouped as DisplayWay asks (Report_GetViewMoneyByDay),
    /// or per day and compound across all compounds (Report_GetViewMoneyByDayAndApartment).
    /// </summary>
    public class ViewMoneyByDay : ModelBase
    {
        public ViewMoneyByDay() : base() { }

        /// <summary>
        /// 分组方式 of Report_GetViewMoneyByDay
        /// </summary>
        public enum DisplayWay
        {
            /// <summary>
            /// 按日、按收费项目 (day, intChargeSettingID)
            /// </summary>
            AccountWay,

            /// <summary>
            /// 按日、按付款方式 (day, intPayWay)
            /// </summary>
            ByPayway,

            /// <summary>
            /// 按日、按操作人 (day, strOperateMan)
            /// </summary>
            AccountMan
        }

        /// <summary>
        /// 明细来源：which report opened VMoneyByDay_Setting_Detail; 预交款 and 欠费 filter the lines by charge name, the others keep all lines
        /// </summary>
        public enum EnumSource
        {
            /// <summary>
            /// 全部来源
            /// </summary>
            AllSoure,

            /// <summary>
            /// 预交款：charge names containing "预交"
            /// </summary>
            预交款,

            /// <summary>
            /// 欠费：the other charge names
            /// </summary>
            欠费,

            /// <summary>
            /// 按付款方式统计
            /// </summary>
            ByPayWay,

            /// <summary>
            /// 按客户统计
            /// </summary>
            Byclient,

            /// <summary>
            /// 按楼宇统计
            /// </summary>
            楼栋统计
        }

        private DateTime _dtmOperateDate;
        private int _intChargeSettingID;
        private int _intPayWay;
        private string _strOperateMan;
        private int? _intApartmentInfoID;
        private decimal _decChargeMoney;
        private decimal _decExemptMoney;
        private decimal _decUseAccount;
        private decimal _decLateFee;

        /// <summary>
        /// 操作日期 (the client groups by its Date)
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
        /// 收费项目ID; -1 = 不指定 (AccountWay)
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
        /// 付款方式 (ByPayway), a value of Gloabal.listCashWay
        /// </summary>
        public int intPayWay
        {
            get { return _intPayWay; }
            set
            {
                if (_intPayWay != value)
                {
                    _intPayWay = value;
                    base.OnPropertyChanged("intPayWay");
                }
            }
        }

        /// <summary>
        /// 操作人 (AccountMan)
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
        /// 小区ID (Report_GetViewMoneyByDayAndApartment)
        /// </summary>
        public int? intApartmentInfoID
        {
            get { return _intApartmentInfoID; }
            set
            {
                if (_intApartmentInfoID != value)
                {
                    _intApartmentInfoID = value;
                    base.OnPropertyChanged("intApartmentInfoID");
                }
            }
        }

        /// <summary>
        /// 收费金额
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
        /// 优惠金额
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
        /// 冲销金额 (账户抵扣)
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
    }
}
