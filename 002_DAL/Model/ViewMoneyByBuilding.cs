/*
 * Carries one building's money for one charge setting: the building's id and name, the setting's
 * id and name, and four amounts. The amounts are charged, exempted, account-offset and late-fee
 * money. Each property reads its private field and, when assigned a different value, stores it and
 * calls OnPropertyChanged with its own name; no property depends on another. None of the amounts
 * is derived here, so any total must be computed by the caller from the four fields.
 */
using System;

namespace Model
{
    /// <summary>
    /// 现金收入统计(按楼宇)：money of one charge setting in one building (Report_GetViewMoneyByBuilding).
    /// </summary>
    public class ViewMoneyByBuilding : ModelBase
    {
        /// <summary>
        /// All four amounts are plain decimals that start at 0, so a row whose amounts were never
        /// set cannot be told apart from one that took no money.
        /// </summary>
        public ViewMoneyByBuilding() : base() { }

        private int _intBuildingID;
        private string _strBuildingName;
        private int _intChargeSettingID;
        private string _strChargeName;
        private decimal _decChargeMoney;
        private decimal _decExemptMoney;
        private decimal _decUseAccount;
        private decimal _decLateFee;

        /// <summary>
        /// 楼宇ID
        /// </summary>
        public int intBuildingID
        {
            get { return _intBuildingID; }
            set
            {
                if (_intBuildingID != value)
                {
                    _intBuildingID = value;
                    base.OnPropertyChanged("intBuildingID");
                }
            }
        }

        /// <summary>
        /// 楼宇名称 (the client makes it a column name)
        /// </summary>
        public string strBuildingName
        {
            get { return _strBuildingName; }
            set
            {
                // Comparison is case-sensitive text equality, so a name that differs only in
                // letter case is stored and reported.
                if (_strBuildingName != value)
                {
                    _strBuildingName = value;
                    base.OnPropertyChanged("strBuildingName");
                }
            }
        }

        /// <summary>
        /// 收费项目ID; -1 = 不指定
        /// </summary>
        public int intChargeSettingID
        {
            // Being a plain int, the "not specified" marker is the value -1. A new row starts at
            // 0, not -1, so a row built without an id does not read as 不指定.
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
        /// 收费金额
        /// </summary>
        public decimal decChargeMoney
        {
            get { return _decChargeMoney; }
            set
            {
                // Equal decimals with different scale, such as 100 and 100.00, count as the same
                // value, so the second assignment makes no call.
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
