/*
 * Holds one charge batch row: who paid, who took the money, how it was paid and ticketed, the
 * account balance before and after, and where the batch stands in audit. It also holds the enums
 * that name its coded int fields. Each setter stores the new value and raises OnPropertyChanged
 * with its property's name only when the value differs, so a same-value assignment sends no event.
 * The coded fields are plain ints, and nothing here checks that they match an enum member.
 */
using System;
using System.ComponentModel;

namespace Model
{
    /// <summary>
    /// 收费批次: one charge (one receipt) with its details (EntityChargeBatchDetail) and prepayments (EntityChargePrepayDetail).
    /// </summary>
    public class EntityChargeBatch : ModelBase
    {
        /// <summary>
        /// Hands the table name and key column to ModelBase.
        /// </summary>
        public EntityChargeBatch() : base("TblChargeBatch", "intChargeBatchID") { }

        private int _intChargeBatchID;
        private int _intApartmentInfoID;
        /// <summary>
        /// Nullable so a batch paid by an outside payer, named in strOuterClientName, carries no
        /// client.
        /// </summary>
        private int? _intClientID;
        private string _strOuterClientName;
        private string _strOperateMan;
        /// <summary>
        /// Not nullable, so it reads DateTime.MinValue until a time is set.
        /// </summary>
        private DateTime _dtmOperateDate;
        private int _intPayWay;
        /// <summary>
        /// Holds an EnumTicketType value cast to int; for example,
        /// (int)EnumTicketType.intTicketType_Invoice is 3.
        /// </summary>
        private int _intTicketType;
        private string _strPrintSn;
        private string _strChargeExemptMemo;
        private string _strBatchMemo;
        /// <summary>
        /// Both balances start at 0 on a new object.
        /// </summary>
        private decimal _decLastAccount;
        private decimal _decThisAccount;
        /// <summary>
        /// Starts at 0, which matches no EnumAuditStatus member; a new batch is not 未提交 until 1 is
        /// set.
        /// </summary>
        private int _intAuditStatus;
        private string _strAuditMemo;
        private string _strAuditCode;
        /// <summary>
        /// Both audit times stay null until the batch is sent and passed.
        /// </summary>
        private DateTime? _dtmAuditSend;
        private DateTime? _dtmAuditPass;
        private string _strTransactionID;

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

        public int intApartmentInfoID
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
        /// null for an outer payer (strOuterClientName)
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
        /// 其他客户 by name, without a client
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
        /// 收费人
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
        /// 收费时间
        /// </summary>
        public DateTime dtmOperateDate
        {
            get { return _dtmOperateDate; }
            set
            {
                // DateTime equality compares ticks only, so a value that differs just in Kind
                // counts as equal and raises no event.
                if (_dtmOperateDate != value)
                {
                    _dtmOperateDate = value;
                    base.OnPropertyChanged("dtmOperateDate");
                }
            }
        }

        /// <summary>
        /// 收款方式 = EntityTextValueConfig.intValue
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
        /// 1 打印收据, 2 手工收据, 3 发票 (EnumTicketType)
        /// </summary>
        public int intTicketType
        {
            get { return _intTicketType; }
            set
            {
                if (_intTicketType != value)
                {
                    _intTicketType = value;
                    base.OnPropertyChanged("intTicketType");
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
                // Null and "" differ here, so setting "" over null raises the event.
                if (_strPrintSn != value)
                {
                    _strPrintSn = value;
                    base.OnPropertyChanged("strPrintSn");
                }
            }
        }

        /// <summary>
        /// 减免原因
        /// </summary>
        public string strChargeExemptMemo
        {
            get { return _strChargeExemptMemo; }
            set
            {
                if (_strChargeExemptMemo != value)
                {
                    _strChargeExemptMemo = value;
                    base.OnPropertyChanged("strChargeExemptMemo");
                }
            }
        }

        /// <summary>
        /// 批次备注
        /// </summary>
        public string strBatchMemo
        {
            get { return _strBatchMemo; }
            set
            {
                if (_strBatchMemo != value)
                {
                    _strBatchMemo = value;
                    base.OnPropertyChanged("strBatchMemo");
                }
            }
        }

        /// <summary>
        /// 上次账户余额
        /// </summary>
        public decimal decLastAccount
        {
            get { return _decLastAccount; }
            set
            {
                // Decimal equality is by value. Setting 1.00m over 1.0m counts as no change, so
                // the old scale is kept and no event is raised.
                if (_decLastAccount != value)
                {
                    _decLastAccount = value;
                    base.OnPropertyChanged("decLastAccount");
                }
            }
        }

        /// <summary>
        /// 本次账户余额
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
        /// 1 未提交, 2 已提交, 3 审核通过, 4 审核不通过 (EnumAuditStatus)
        /// </summary>
        public int intAuditStatus
        {
            get { return _intAuditStatus; }
            set
            {
                // Any int is stored, including values outside 1 to 4.
                if (_intAuditStatus != value)
                {
                    _intAuditStatus = value;
                    base.OnPropertyChanged("intAuditStatus");
                }
            }
        }

        /// <summary>
        /// 审核意见
        /// </summary>
        public string strAuditMemo
        {
            get { return _strAuditMemo; }
            set
            {
                if (_strAuditMemo != value)
                {
                    _strAuditMemo = value;
                    base.OnPropertyChanged("strAuditMemo");
                }
            }
        }

        /// <summary>
        /// 审核编号
        /// </summary>
        public string strAuditCode
        {
            get { return _strAuditCode; }
            set
            {
                if (_strAuditCode != value)
                {
                    _strAuditCode = value;
                    base.OnPropertyChanged("strAuditCode");
                }
            }
        }

        /// <summary>
        /// 提交审核时间
        /// </summary>
        public DateTime? dtmAuditSend
        {
            get { return _dtmAuditSend; }
            set
            {
                // Null to a time, or a time to null, raises the event; null to null does not.
                if (_dtmAuditSend != value)
                {
                    _dtmAuditSend = value;
                    base.OnPropertyChanged("dtmAuditSend");
                }
            }
        }

        /// <summary>
        /// 审核通过时间
        /// </summary>
        public DateTime? dtmAuditPass
        {
            get { return _dtmAuditPass; }
            set
            {
                if (_dtmAuditPass != value)
                {
                    _dtmAuditPass = value;
                    base.OnPropertyChanged("dtmAuditPass");
                }
            }
        }

        /// <summary>
        /// 外部终端的交易号 (ChargeBatch_DoEllavioCharge): one batch per transaction
        /// </summary>
        public string strTransactionID
        {
            get { return _strTransactionID; }
            set
            {
                if (_strTransactionID != value)
                {
                    _strTransactionID = value;
                    base.OnPropertyChanged("strTransactionID");
                }
            }
        }

        /// <summary>
        /// 审核状态 (intAuditStatus).
        /// </summary>
        public enum EnumAuditStatus
        {
            /// <summary>
            /// The Description text is what a display of the member shows. The numbers match
            /// intAuditStatus; for example, (int)EnumAuditStatus.审核通过 is 3.
            /// </summary>
            [Description("未提交")]
            未提交 = 1,
            [Description("已提交")]
            已提交 = 2,
            [Description("审核通过")]
            审核通过 = 3,
            [Description("审核不通过")]
            审核不通过 = 4
        }

        /// <summary>
        /// 开票方式 (intTicketType).
        /// </summary>
        public enum EnumTicketType
        {
            /// <summary>
            /// Member names carry the property's name as a prefix; the Description gives the text
            /// shown for 1, 2 and 3.
            /// </summary>
            [Description("打印收据")]
            intTicketType_Print = 1,
            [Description("手工收据")]
            intTicketType_Hand = 2,
            [Description("发票")]
            intTicketType_Invoice = 3
        }

        /// <summary>
        /// 收费状态 of a charged line: 1 charged, 2 reversed by a later line, 3 the reversing (refund) line.
        /// </summary>
        public enum EnumChargeStatus
        {
            /// <summary>
            /// Member names and descriptions differ. 正常 shows "已收未退", 被冲红 shows "被退费" and 冲红 shows
            /// "退费", so code refers to the reversal names while a display of the Description shows
            /// refund wording.
            /// </summary>
            [Description("已收未退")]
            正常 = 1,
            [Description("被退费")]
            被冲红 = 2,
            [Description("退费")]
            冲红 = 3
        }
    }
}
