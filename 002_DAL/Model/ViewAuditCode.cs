using System;

namespace Model
{
    /// <summary>
    /// 收入统计(按审核批次)：one row per audit code, with the money of its batches (Report_GetViewAuditList).
    /// </summary>
    public class ViewAuditCode : ModelBase
    {
        public ViewAuditCode() : base() { }

        private string _strAuditCode;
        private decimal _decChargeMoneyOfCode;

        /// <summary>
        /// 审核批次号 (VMoneyByAuditCode_Detail is opened with it)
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
        /// 该审核批次的实收金额合计
        /// </summary>
        public decimal decChargeMoneyOfCode
        {
            get { return _decChargeMoneyOfCode; }
            set
            {
                if (_decChargeMoneyOfCode != value)
                {
                    _decChargeMoneyOfCode = value;
                    base.OnPropertyChanged("decChargeMoneyOfCode");
                }
            }
        }
    }
}
