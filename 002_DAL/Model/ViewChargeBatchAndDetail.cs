/*
 * Holds a charge batch read back with all its lines. objChargeBatchInfo carries the batch header
 * as text fields, and listChargeBatchDetailInfo carries both batch details and prepayments, each
 * line marked by enumDetailType. Lines carry blnChecked for ticking, and the constructor supplies
 * an empty header and an empty list so lines can be added at once. Clone from ModelBase uses
 * MemberwiseClone, which is shallow, so a clone shares the same header object and the same list
 * with the original. Each setter raises PropertyChanged only on a real change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Model
{
    /// <summary>
    /// A charge batch with its lines (ChargeBatch_GetChargeBatchAndDetail): the batch details and the prepayments, told apart by enumDetailType.
    /// </summary>
    public class ViewChargeBatchAndDetail : ModelBase
    {
        /// <summary>
        /// The setters run here while PropertyChanged has no subscribers, so assigning the first
        /// header and list raises nothing.
        /// </summary>
        public ViewChargeBatchAndDetail() : base()
        {
            objChargeBatchInfo = new ChargeBatchInfo();
            listChargeBatchDetailInfo = new List<ChargeBatchDetailInfo>();
        }

        /// <summary>
        /// Both fields are references. Edits made through them act on the shared objects, not on
        /// copies.
        /// </summary>
        private ChargeBatchInfo _objChargeBatchInfo;
        private List<ChargeBatchDetailInfo> _listChargeBatchDetailInfo;

        /// <summary>
        /// 批次
        /// </summary>
        public ChargeBatchInfo objChargeBatchInfo
        {
            get { return _objChargeBatchInfo; }
            set
            {
                // The header class defines no == operator, so this compares references. Assigning
                // another instance with equal values still raises the event, and edits inside the
                // held header raise only that header's own PropertyChanged.
                if (_objChargeBatchInfo != value)
                {
                    _objChargeBatchInfo = value;
                    base.OnPropertyChanged("objChargeBatchInfo");
                }
            }
        }

        /// <summary>
        /// 明细 and 预存 lines
        /// </summary>
        public List<ChargeBatchDetailInfo> listChargeBatchDetailInfo
        {
            get { return _listChargeBatchDetailInfo; }
            set
            {
                // List<T> raises no change events, so Add, Remove or Clear on the held list notify
                // nobody. Only assigning a different list instance raises
                // listChargeBatchDetailInfo here.
                if (_listChargeBatchDetailInfo != value)
                {
                    _listChargeBatchDetailInfo = value;
                    base.OnPropertyChanged("listChargeBatchDetailInfo");
                }
            }
        }

        /// <summary>
        /// Kind of a line: a batch detail or a prepayment.
        /// </summary>
        public enum EChargeType
        {
            /// <summary>
            /// DescriptionAttribute from System.ComponentModel attaches the shown text to each
            /// member. Numbering starts at 1, so 0 is not a named member.
            /// </summary>
            [Description("收欠费")]
            Normal = 1,
            [Description("预交费")]
            PrePayment = 2
        }

        /// <summary>
        /// The batch, with its pay way, ticket type and audit status as text.
        /// </summary>
        public class ChargeBatchInfo : ModelBase
        {
            /// <summary>
            /// The header is itself a ModelBase with its own PropertyChanged, separate from the
            /// enclosing view's event.
            /// </summary>
            public ChargeBatchInfo() : base() { }

            private string _strOperateMan;
            private DateTime _dtmOperateDate;
            private string _strPrintSn;
            private string _strBatchMemo;
            private decimal _decLastAccount;
            private decimal _decThisAccount;
            private string _strPayWay;
            private string _strTicketType;
            /// <summary>
            /// Pay way, ticket type and audit status are kept as display text, not as keys or enum
            /// values, so any logic based on them has to compare strings.
            /// </summary>
            private string _strAuditStatus;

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
                    // The two balances are stored as given. Nothing here derives one from the
                    // other or from the line amounts.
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
            /// 收款方式 (EntityTextValueConfig.strText)
            /// </summary>
            public string strPayWay
            {
                get { return _strPayWay; }
                set
                {
                    if (_strPayWay != value)
                    {
                        _strPayWay = value;
                        base.OnPropertyChanged("strPayWay");
                    }
                }
            }

            /// <summary>
            /// description of EntityChargeBatch.EnumTicketType
            /// </summary>
            public string strTicketType
            {
                get { return _strTicketType; }
                set
                {
                    if (_strTicketType != value)
                    {
                        _strTicketType = value;
                        base.OnPropertyChanged("strTicketType");
                    }
                }
            }

            /// <summary>
            /// description of EntityChargeBatch.EnumAuditStatus
            /// </summary>
            public string strAuditStatus
            {
                get { return _strAuditStatus; }
                set
                {
                    if (_strAuditStatus != value)
                    {
                        _strAuditStatus = value;
                        base.OnPropertyChanged("strAuditStatus");
                    }
                }
            }
        }

        /// <summary>
        /// One line: intDetailID is intChargeBatchDetailID or, for PrePayment, intChargePrepayDetailID.
        /// </summary>
        public class ChargeBatchDetailInfo : ModelBase
        {
            /// <summary>
            /// Each line is its own ModelBase, so ticking a line raises that line's event, not the
            /// list's or the view's.
            /// </summary>
            public ChargeBatchDetailInfo() : base() { }

            private int _intDetailID;
            private EChargeType _enumDetailType;
            private int _intChargeStatus;
            private decimal _decChargeMoney;
            private bool _blnChecked;

            /// <summary>
            /// Read together with enumDetailType. One number may appear once as a batch detail and
            /// once as a prepayment, so a lookup by id alone can pick the wrong line.
            /// </summary>
            public int intDetailID
            {
                get { return _intDetailID; }
                set
                {
                    if (_intDetailID != value)
                    {
                        _intDetailID = value;
                        base.OnPropertyChanged("intDetailID");
                    }
                }
            }

            /// <summary>
            /// A new line starts at 0, which is neither Normal nor PrePayment, until the type is
            /// assigned.
            /// </summary>
            public EChargeType enumDetailType
            {
                get { return _enumDetailType; }
                set
                {
                    if (_enumDetailType != value)
                    {
                        _enumDetailType = value;
                        base.OnPropertyChanged("enumDetailType");
                    }
                }
            }

            /// <summary>
            /// EntityChargeBatch.EnumChargeStatus
            /// </summary>
            public int intChargeStatus
            {
                // Stored as a plain int, not an enum, so a comparison needs a cast to or from
                // EntityChargeBatch.EnumChargeStatus.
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
            /// ticked for undo
            /// </summary>
            public bool blnChecked
            {
                get { return _blnChecked; }
                set
                {
                    // Starts false, so a freshly read line is unticked. Each toggle raises
                    // blnChecked for the bound check box.
                    if (_blnChecked != value)
                    {
                        _blnChecked = value;
                        base.OnPropertyChanged("blnChecked");
                    }
                }
            }
        }
    }
}
