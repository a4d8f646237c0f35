/*
 * Describes one due item of a client. It records who the client is (a nullable ID, house code and
 * name), which charge applies, the period covered, and the money involved. decShouldMoney and
 * decUnChargeMoney are non-nullable and read 0 when unset. The paid-side amounts, operator, date,
 * print number and batch ID are nullable, so a row without payment can leave them null. Each
 * setter compares by value and notifies only on a real change. Nothing here checks how the amounts
 * relate to each other or which values intChargeStatus may take.
 */
using System;

namespace Model
{
    /// <summary>
    /// 应收费明细：one due item of a client, paid or not (Report_GetChargeRate_ShouldCharge_Detail).
    /// Rows come ordered by client, charge and start date: the client merges contiguous periods.
    /// </summary>
    public class ViewShouldCharge : ModelBase
    {
        /// <summary>
        /// The explicit base() call is the same as the implicit one, and no field is set, so
        /// numbers start at 0 and every other field starts null.
        /// </summary>
        public ViewShouldCharge() : base() { }

        /// <summary>
        /// Starts at 0; a plain writable int with no link to any key inside this class.
        /// </summary>
        private int _intID;
        /// <summary>
        /// Nullable, so a row may carry no client ID while still holding a house code and name.
        /// </summary>
        private int? _intClientID;
        private string _strHouseCode;
        private string _strClientName;
        private string _strChargeName;
        private DateTime? _dtmStartDate;
        private DateTime? _dtmEndDate;
        /// <summary>
        /// Non-nullable, so an unset amount reads 0, the same as a genuine zero due.
        /// </summary>
        private decimal _decShouldMoney;
        /// <summary>
        /// Stored independently of decShouldMoney; no setter keeps the two amounts consistent.
        /// </summary>
        private decimal _decUnChargeMoney;
        /// <summary>
        /// Nullable, so "nothing recorded" (null) stays distinct from a recorded 0.00.
        /// </summary>
        private decimal? _decChargeMoney;
        private decimal? _decUseAccount;
        private decimal? _decLateFee;
        private decimal? _decExemptMoney;
        /// <summary>
        /// Because the default is 0, a row built without setting this field reads as the 0 status.
        /// </summary>
        private int _intChargeStatus;
        private string _strOperateMan;
        private DateTime? _dtmOperateDate;
        private string _strPrintSn;
        private int? _intChargeBatchID;

        /// <summary>
        /// 行号 (the client overwrites it with the row's list position before merging)
        /// </summary>
        public int intID
        {
            get { return _intID; }
            set
            {
                // Re-assigning the same position raises nothing; only a different number notifies.
                if (_intID != value)
                {
                    _intID = value;
                    base.OnPropertyChanged("intID");
                }
            }
        }

        /// <summary>
        /// 客户ID
        /// </summary>
        public int? intClientID
        {
            get { return _intClientID; }
            set
            {
                // Lifted comparison: null to 12 notifies, and null to null does not.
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
        /// 费项名称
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
        /// 开始时间
        /// </summary>
        public DateTime? dtmStartDate
        {
            get { return _dtmStartDate; }
            set
            {
                if (_dtmStartDate != value)
                {
                    _dtmStartDate = value;
                    base.OnPropertyChanged("dtmStartDate");
                }
            }
        }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime? dtmEndDate
        {
            get { return _dtmEndDate; }
            set
            {
                if (_dtmEndDate != value)
                {
                    _dtmEndDate = value;
                    base.OnPropertyChanged("dtmEndDate");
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
                // Decimal equality ignores scale: with 100.0 stored, assigning 100.00 is no
                // change, so the stored scale stays 100.0.
                if (_decShouldMoney != value)
                {
                    _decShouldMoney = value;
                    base.OnPropertyChanged("decShouldMoney");
                }
            }
        }

        /// <summary>
        /// 未收金额
        /// </summary>
        public decimal decUnChargeMoney
        {
            get { return _decUnChargeMoney; }
            set
            {
                // The comparison uses this field's own old value only, so lowering it to 0 never
                // touches decShouldMoney.
                if (_decUnChargeMoney != value)
                {
                    _decUnChargeMoney = value;
                    base.OnPropertyChanged("decUnChargeMoney");
                }
            }
        }

        /// <summary>
        /// 实收金额 (paid rows)
        /// </summary>
        public decimal? decChargeMoney
        {
            get { return _decChargeMoney; }
            set
            {
                // Null and 0 differ, so recording a zero payment over null notifies.
                if (_decChargeMoney != value)
                {
                    _decChargeMoney = value;
                    base.OnPropertyChanged("decChargeMoney");
                }
            }
        }

        /// <summary>
        /// 冲销金额 (paid rows)
        /// </summary>
        public decimal? decUseAccount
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
        /// 违约金 (paid rows)
        /// </summary>
        public decimal? decLateFee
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

        /// <summary>
        /// 优惠 (paid rows)
        /// </summary>
        public decimal? decExemptMoney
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
        /// 0 = 未收, 1 = 已收
        /// </summary>
        public int intChargeStatus
        {
            get { return _intChargeStatus; }
            set
            {
                // No range check: any int, such as 2 or -1, is stored and announced.
                if (_intChargeStatus != value)
                {
                    _intChargeStatus = value;
                    base.OnPropertyChanged("intChargeStatus");
                }
            }
        }

        /// <summary>
        /// 操作人 (paid rows)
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
        /// 操作日期 (paid rows)
        /// </summary>
        public DateTime? dtmOperateDate
        {
            get { return _dtmOperateDate; }
            set
            {
                // Compared by ticks only, so a different DateTimeKind for the same instant is not
                // a change.
                if (_dtmOperateDate != value)
                {
                    _dtmOperateDate = value;
                    base.OnPropertyChanged("dtmOperateDate");
                }
            }
        }

        /// <summary>
        /// 打印流水号 (paid rows)
        /// </summary>
        public string strPrintSn
        {
            get { return _strPrintSn; }
            set
            {
                // Case-sensitive value comparison; null and "" count as different.
                if (_strPrintSn != value)
                {
                    _strPrintSn = value;
                    base.OnPropertyChanged("strPrintSn");
                }
            }
        }

        /// <summary>
        /// 收费批次ID of a paid row (opens CommonForm.VChargedDetail)
        /// </summary>
        public int? intChargeBatchID
        {
            get { return _intChargeBatchID; }
            set
            {
                // Nullable, so a row with no batch keeps null rather than 0.
                if (_intChargeBatchID != value)
                {
                    _intChargeBatchID = value;
                    base.OnPropertyChanged("intChargeBatchID");
                }
            }
        }
    }
}
