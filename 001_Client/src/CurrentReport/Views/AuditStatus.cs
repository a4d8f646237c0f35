namespace Client.CurrentReport.Views
{
    /// <summary>
    /// Pairs an audit status (1 未提交, 2 已提交, 3 审核通过, 4 审核不通过) with its name.
    /// </summary>
    public class AuditStatus
    {
        private int _intAuditStatus;
        /// <summary>
        /// 审核状态
        /// </summary>
        public int intAuditStatus
        {
            get { return _intAuditStatus; }
            set { _intAuditStatus = value; }
        }

        private string _strAuditName;
        /// <summary>
        /// 审核状态名称
        /// </summary>
        public string strAuditName
        {
            get { return _strAuditName; }
            set { _strAuditName = value; }
        }
    }
}
