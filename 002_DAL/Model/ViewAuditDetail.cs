/*
 * Holds one row of the audit-batch detail list: a charge batch's operate date, client, audit send
 * and pass times, audit memo, batch money, audit code and print serial number. Each setter stores
 * a new value and calls ModelBase.OnPropertyChanged with the property's own name, and only when
 * the value differs from the stored one. Setting an equal value therefore raises nothing for bound
 * listeners. The class adds no calculation of its own.
 */
using System;

namespace Model
{
    /// <summary>
    /// 审核批次明细：one charge batch of an audit code (Report_GetViewAuditByCode).
    /// </summary>
    public class ViewAuditDetail : ModelBase
    {
        /// <summary>
        /// The parameterless base constructor leaves TableName and PkName null, so ModelBase names
        /// no table or key for this view.
        /// </summary>
        public ViewAuditDetail() : base() { }

        /// <summary>
        /// Until set, the fields hold their type defaults: 0, null, DateTime.MinValue and 0m, and
        /// the properties return those.
        /// </summary>
        private int _intChargeBatchID;
        private DateTime _dtmOperateDate;
        private string _strHouseCode;
        private string _strClientName;
        private DateTime _dtmAuditSend;
        private DateTime _dtmAuditPass;
        private string _strAuditMemo;
        private decimal _decChargeMoneyOfBatch;
        private string _strAuditCode;
        private string _strPrintSn;

        /// <summary>
        /// 收费批次ID (opens CommonForm.VChargedDetail)
        /// </summary>
        public int intChargeBatchID
        {
            get { return _intChargeBatchID; }
            set
            {
                // The string passed below must equal the property name exactly, because a binding
                // matches the event to its property by that name.
                if (_intChargeBatchID != value)
                {
                    _intChargeBatchID = value;
                    base.OnPropertyChanged("intChargeBatchID");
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
                // DateTime != compares ticks only. A value with the same ticks but a different
                // DateTimeKind counts as equal, so neither the field nor listeners are updated.
                if (_dtmOperateDate != value)
                {
                    _dtmOperateDate = value;
                    base.OnPropertyChanged("dtmOperateDate");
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
                // String != compares by value, ordinally. Null and an empty string differ, so
                // changing one to the other raises the event.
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
        /// 提交审核时间
        /// </summary>
        public DateTime dtmAuditSend
        {
            get { return _dtmAuditSend; }
            set
            {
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
        public DateTime dtmAuditPass
        {
            get { return _dtmAuditPass; }
            set
            {
                // An unset pass time reads as DateTime.MinValue rather than null, because the
                // field is a non-nullable DateTime.
                if (_dtmAuditPass != value)
                {
                    _dtmAuditPass = value;
                    base.OnPropertyChanged("dtmAuditPass");
                }
            }
        }

        /// <summary>
        /// 审核备注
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
        /// 本批次实收金额
        /// </summary>
        public decimal decChargeMoneyOfBatch
        {
            get { return _decChargeMoneyOfBatch; }
            set
            {
                // Decimal equality ignores scale. With 5.0 stored, setting 5.00 counts as no
                // change, so the field keeps 5.0 and no event is raised.
                if (_decChargeMoneyOfBatch != value)
                {
                    _decChargeMoneyOfBatch = value;
                    base.OnPropertyChanged("decChargeMoneyOfBatch");
                }
            }
        }

        /// <summary>
        /// 审核批次号
        /// </summary>
        public string strAuditCode
        {
            get { return _strAuditCode; }
            set
            {
                // Like every setter here, the comparison runs before the assignment, so the event
                // always reports the new value, never the old one.
                if (_strAuditCode != value)
                {
                    _strAuditCode = value;
                    base.OnPropertyChanged("strAuditCode");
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
    }
}
