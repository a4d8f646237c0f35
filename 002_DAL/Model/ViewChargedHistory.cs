/*
 * Holds one charged line of a payment batch, joined with that batch and its client. The line
 * records who paid, for which fee and period, and the amounts due, paid, exempted, taken from the
 * account and charged as late fee. It also records the meter readings and the account balance
 * before and after. From the batch it takes the operator, the date, the print number, and the
 * payment, ticket, audit and charge codes. OrderyWay lists the orders, with implicit values 0 to
 * 2, that the history query can return lines in, and ChargeStatus names the one status the code
 * refers to by name. Every property is a field behind a setter that raises OnPropertyChanged with
 * its own name only when the value differs.
 */
using System;

namespace Model
{
    /// <summary>
    /// 已收费明细：one charged line (batch detail) with its batch and client (Report_GetChargedHistory and the exempt,
    /// late-fee, account-use, prepay, charge-rate, period and by-client reports).
    /// </summary>
    public class ViewChargedHistory : ModelBase
    {
        /// <summary>
        /// Leaves dtmOperateDate at DateTime.MinValue and intTicketType, intAuditStatus and
        /// intChargeStatus at 0, a value outside each of their listed codes, until the row is
        /// filled.
        /// </summary>
        public ViewChargedHistory() : base() { }

        /// <summary>
        /// 排序方式：the order in which Report_GetChargedHistory returns the lines
        /// </summary>
        public enum OrderyWay
        {
            /// <summary>
            /// 按操作时间
            /// </summary>
            OperateDate,

            /// <summary>
            /// 按客户编号
            /// </summary>
            ClientCode,

            /// <summary>
            /// 按打印流水号
            /// </summary>
            PrintSn
        }

        /// <summary>
        /// 收费状态 (intChargeStatus; the filters use 1 = 已收未退记录, 2 = 被退费记录, 3 = 退费记录)
        /// </summary>
        public enum ChargeStatus
        {
            /// <summary>
            /// 被退费(冲红)的记录; in the account write-off reports: 反冲销
            /// </summary>
            被冲红 = 2
        }

        /// <summary>
        /// The client ID is nullable, but the batch ID has no null state, so an unfilled row reads
        /// batch 0 while its client reads null; the setters treat null and 0 as different values.
        /// </summary>
        private int? _intClientID;
        private int _intChargeBatchID;
        /// <summary>
        /// Nullable, unlike the batch ID, so a row may carry no detail ID.
        /// </summary>
        private int? _intChargeBatchDetailID;
        /// <summary>
        /// The house code, the client name and the outer payer's name are independent fields, and
        /// the class does not keep them exclusive. Because != treats null and "" as different,
        /// moving between them notifies even though both display as blank.
        /// </summary>
        private string _strHouseCode;
        private string _strClientName;
        private string _strOuterClientName;
        private string _strChargeName;
        private DateTime? _dtmStartDate;
        private DateTime? _dtmEndDate;
        /// <summary>
        /// These five amounts are non-nullable, so an unset amount reads 0m, and the class does not
        /// compute any of them from the others.
        /// </summary>
        private decimal _decShouldMoney;
        private decimal _decChargeMoney;
        private decimal _decExemptMoney;
        private decimal _decUseAccount;
        private decimal _decLateFee;
        /// <summary>
        /// The price, count and readings are nullable, so a line that has no meter data keeps null
        /// here rather than 0m.
        /// </summary>
        private decimal? _decUnitPrice;
        private decimal? _decCount;
        private decimal? _decStartData;
        private decimal? _decEndData;
        /// <summary>
        /// The balances before and after are non-nullable, so a line with no account movement reads
        /// 0m for both unless they are assigned.
        /// </summary>
        private decimal _decLastAccount;
        private decimal _decThisAccount;
        private string _strOperateMan;
        private DateTime _dtmOperateDate;
        private string _strPrintSn;
        /// <summary>
        /// The payment, ticket, audit and charge codes are plain ints; the class accepts any value
        /// and does not map them to names.
        /// </summary>
        private int _intPayWay;
        private int _intTicketType;
        private int _intAuditStatus;
        private int _intChargeStatus;
        private string _strBatchMemo;
        private string _strDetailMemo;
        private string _strExemptMemo;
        private string _strClientMemo;

        /// <summary>
        /// 客户ID; null = 外单位
        /// </summary>
        public int? intClientID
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
        /// 收费批次ID
        /// </summary>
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
        /// 收费批次明细ID
        /// </summary>
        public int? intChargeBatchDetailID
        {
            get { return _intChargeBatchDetailID; }
            set
            {
                if (_intChargeBatchDetailID != value)
                {
                    _intChargeBatchDetailID = value;
                    base.OnPropertyChanged("intChargeBatchDetailID");
                }
            }
        }

        /// <summary>
        /// 客户编号; empty = 外单位
        /// </summary>
        public string strHouseCode
        {
            get { return _strHouseCode; }
            set
            {
                // An equal string held in another instance is not a change, but replacing null
                // with "" is, and it raises a notification.
                if (_strHouseCode != value)
                {
                    _strHouseCode = value;
                    base.OnPropertyChanged("strHouseCode");
                }
            }
        }

        /// <summary>
        /// 客户姓名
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
        /// 外单位名称
        /// </summary>
        public string strOuterClientName
        {
            get { return _strOuterClientName; }
            set
            {
                if (_strOuterClientName != value)
                {
                    _strOuterClientName = value;
                    base.OnPropertyChanged("strOuterClientName");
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
                // The lifted comparison on DateTime? treats null to null as no change and null to
                // a date as a change.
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
                // The class does not compare this with dtmStartDate, so any pair, including one
                // with a single date, is accepted.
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
                // Decimal != ignores scale, so assigning 200.00m over a stored 200m raises nothing
                // and keeps 200m, which prints as "200".
                if (_decShouldMoney != value)
                {
                    _decShouldMoney = value;
                    base.OnPropertyChanged("decShouldMoney");
                }
            }
        }

        /// <summary>
        /// 实收金额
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
                    // Stored apart from decLastAccount and decThisAccount; setting this amount
                    // does not update either balance.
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

        /// <summary>
        /// 单价
        /// </summary>
        public decimal? decUnitPrice
        {
            get { return _decUnitPrice; }
            set
            {
                if (_decUnitPrice != value)
                {
                    _decUnitPrice = value;
                    base.OnPropertyChanged("decUnitPrice");
                }
            }
        }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal? decCount
        {
            get { return _decCount; }
            set
            {
                if (_decCount != value)
                {
                    _decCount = value;
                    base.OnPropertyChanged("decCount");
                }
            }
        }

        /// <summary>
        /// 起码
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
        /// 止码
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
        /// 冲销前账户金额
        /// </summary>
        public decimal decLastAccount
        {
            get { return _decLastAccount; }
            set
            {
                if (_decLastAccount != value)
                {
                    _decLastAccount = value;
                    base.OnPropertyChanged("decLastAccount");
                }
            }
        }

        /// <summary>
        /// 冲销后账户金额
        /// </summary>
        public decimal decThisAccount
        {
            get { return _decThisAccount; }
            set
            {
                if (_decThisAccount != value)
                {
                    _decThisAccount = value;
                    base.OnPropertyChanged("decThisAccount");
                }
            }
        }

        /// <summary>
        /// 操作人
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
        /// 操作日期
        /// </summary>
        public DateTime dtmOperateDate
        {
            get { return _dtmOperateDate; }
            set
            {
                // DateTime equality compares ticks only, so the same instant with a different Kind
                // is not a change and the old value, with its Kind, is kept.
                if (_dtmOperateDate != value)
                {
                    _dtmOperateDate = value;
                    base.OnPropertyChanged("dtmOperateDate");
                }
            }
        }

        /// <summary>
        /// 打印流水号
        /// </summary>
        public string strPrintSn
        {
            get { return _strPrintSn; }
            set
            {
                if (_strPrintSn != value)
                {
                    _strPrintSn = value;
                    base.OnPropertyChanged("strPrintSn");
                }
            }
        }

        /// <summary>
        /// 付款方式, a value of Gloabal.listCashWay
        /// </summary>
        public int intPayWay
        {
            get { return _intPayWay; }
            set
            {
                // Any int is stored; the setter does not check it against Gloabal.listCashWay.
                if (_intPayWay != value)
                {
                    _intPayWay = value;
                    base.OnPropertyChanged("intPayWay");
                }
            }
        }

        /// <summary>
        /// 开票方式：1 打印收据, 2 手工收据, 3 发票 (EntityChargeBatch.EnumTicketType)
        /// </summary>
        public int intTicketType
        {
            get { return _intTicketType; }
            set
            {
                // Values outside 1 to 3, including the default 0, are stored as given without any
                // check.
                if (_intTicketType != value)
                {
                    _intTicketType = value;
                    base.OnPropertyChanged("intTicketType");
                }
            }
        }

        /// <summary>
        /// 审核状态：1 未提交, 2 已提交, 3 审核通过, 4 审核不通过
        /// </summary>
        public int intAuditStatus
        {
            get { return _intAuditStatus; }
            set
            {
                // The audit code is not checked either: 0 or 5 is stored just as 1 to 4 would be.
                if (_intAuditStatus != value)
                {
                    _intAuditStatus = value;
                    base.OnPropertyChanged("intAuditStatus");
                }
            }
        }

        /// <summary>
        /// 收费状态, see ChargeStatus
        /// </summary>
        public int intChargeStatus
        {
            get { return _intChargeStatus; }
            set
            {
                // Only 2 has a name in ChargeStatus, so compare with (int)ChargeStatus.被冲红 for
                // that case. 1 and 3 exist here only as numbers: (ChargeStatus)1 is a legal value
                // without a name, and its ToString() gives "1".
                if (_intChargeStatus != value)
                {
                    _intChargeStatus = value;
                    base.OnPropertyChanged("intChargeStatus");
                }
            }
        }

        /// <summary>
        /// 交费备注 (batch)
        /// </summary>
        public string strBatchMemo
        {
            get { return _strBatchMemo; }
            set
            {
                if (_strBatchMemo != value)
                {
                    // The batch note, the detail note and the exemption note are separate fields;
                    // setting one never changes the others.
                    _strBatchMemo = value;
                    base.OnPropertyChanged("strBatchMemo");
                }
            }
        }

        /// <summary>
        /// 费项备注 (detail line)
        /// </summary>
        public string strDetailMemo
        {
            get { return _strDetailMemo; }
            set
            {
                if (_strDetailMemo != value)
                {
                    _strDetailMemo = value;
                    base.OnPropertyChanged("strDetailMemo");
                }
            }
        }

        /// <summary>
        /// 优惠备注
        /// </summary>
        public string strExemptMemo
        {
            get { return _strExemptMemo; }
            set
            {
                if (_strExemptMemo != value)
                {
                    _strExemptMemo = value;
                    base.OnPropertyChanged("strExemptMemo");
                }
            }
        }

        /// <summary>
        /// 客户备注
        /// </summary>
        public string strClientMemo
        {
            get { return _strClientMemo; }
            set
            {
                if (_strClientMemo != value)
                {
                    _strClientMemo = value;
                    // The name passed has to match the property name, because listeners receive
                    // only this string.
                    base.OnPropertyChanged("strClientMemo");
                }
            }
        }
    }
}
