/*
 * Keeps one prepayment line of a batch as a record that reports its own changes. The constructor
 * gives ModelBase the prepay table and key names. Each setter stores a value and calls
 * OnPropertyChanged only when the value differs from the old one. Unlike a charge line, it carries
 * a single paid amount together with an exemption amount and its reason. Its fee setting and its
 * EntityUnCharge link may both be null.
 */
using System;

namespace Model
{
    /// <summary>
    /// 预存明细: money paid into the client's account in a batch, for one fee setting or (null) for none.
    /// </summary>
    public class EntityChargePrepayDetail : ModelBase
    {
        /// <summary>
        /// The key string matches the property intChargePrepayDetailID and has to change together
        /// with it.
        /// </summary>
        public EntityChargePrepayDetail() : base("TblChargePrepayDetail", "intChargePrepayDetailID") { }

        private int _intChargePrepayDetailID;
        private int _intChargeBatchID;
        private int? _intChargeSettingID;
        private int _intChargeStatus;
        private decimal _decChargeMoney;
        private decimal _decExemptMoney;
        private string _strPrepayExemptMemo;
        private int? _intUnChargeID;

        public int intChargePrepayDetailID
        {
            get { return _intChargePrepayDetailID; }
            set
            {
                if (_intChargePrepayDetailID != value)
                {
                    _intChargePrepayDetailID = value;
                    base.OnPropertyChanged("intChargePrepayDetailID");
                }
            }
        }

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

        /// <summary>
        /// null: 不指定 (any fee), e.g. kept change
        /// </summary>
        public int? intChargeSettingID
        {
            get { return _intChargeSettingID; }
            set
            {
                // Under nullable comparison, null over null is no change, so clearing an unset
                // setting is silent. Switching from null to any id raises a change.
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
                // The status is a plain int and is stored without a range check.
                if (_intChargeStatus != value)
                {
                    _intChargeStatus = value;
                    base.OnPropertyChanged("intChargeStatus");
                }
            }
        }

        /// <summary>
        /// 实收金额 (net of exemption)
        /// </summary>
        public decimal decChargeMoney
        {
            get { return _decChargeMoney; }
            set
            {
                // No code here subtracts decExemptMoney. The stored amount is whatever the caller
                // passes: for example, 200 with 20 exempt is held as 180 only if the caller sets
                // 180.
                if (_decChargeMoney != value)
                {
                    _decChargeMoney = value;
                    base.OnPropertyChanged("decChargeMoney");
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
                // The exemption amount is not limited to decChargeMoney or to values of zero or
                // more.
                if (_decExemptMoney != value)
                {
                    _decExemptMoney = value;
                    base.OnPropertyChanged("decExemptMoney");
                }
            }
        }

        /// <summary>
        /// 减免原因
        /// </summary>
        public string strPrepayExemptMemo
        {
            get { return _strPrepayExemptMemo; }
            set
            {
                // A reason can be set with a zero exemption, or left null with a nonzero one,
                // because the class does not tie the two together.
                if (_strPrepayExemptMemo != value)
                {
                    _strPrepayExemptMemo = value;
                    base.OnPropertyChanged("strPrepayExemptMemo");
                }
            }
        }

        /// <summary>
        /// the EntityUnCharge row (预存挂账) this prepayment pays; the row is open while no line of status 1 points at it
        /// </summary>
        public int? intUnChargeID
        {
            get { return _intUnChargeID; }
            set
            {
                // Null over null raises nothing, and any id over null raises a change.
                if (_intUnChargeID != value)
                {
                    _intUnChargeID = value;
                    base.OnPropertyChanged("intUnChargeID");
                }
            }
        }
    }
}
