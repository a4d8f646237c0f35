namespace Model
{
    /// <summary>
    /// 审核状态：one of the fixed audit statuses of a charge batch, listed in code by VMSelectAuditStatus
    /// (1 未提交, 2 已提交, 3 审核通过, 4 审核不通过); not a table.
    /// </summary>
    public class EntityAuditStatus : ModelBase
    {
        public EntityAuditStatus() : base() { }

        private int _intAuditStatus;
        private string _strAuditName;

        /// <summary>
        /// 状态编号 (1-4), what the reports filter on
        /// </summary>
        public int intAuditStatus
        {
            get { return _intAuditStatus; }
            set
            {
                if (_intAuditStatus != value)
                {
                    _intAuditStatus = value;
                    base.OnPropertyChanged("intAuditStatus");
                }
            }
        }

        /// <summary>
        /// 状态名称
        /// </summary>
        public string strAuditName
        {
            get { return _strAuditName; }
            set
            {
                if (_strAuditName != value)
                {
                    _strAuditName = value;
                    base.OnPropertyChanged("strAuditName");
                }
            }
        }
    }
}
