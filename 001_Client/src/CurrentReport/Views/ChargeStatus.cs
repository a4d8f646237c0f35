namespace Client.CurrentReport.Views
{
    /// <summary>
    /// Pairs a charge-status filter value with the name shown for it in a selector; -1 is the "全部" entry.
    /// </summary>
    public class ChargeStatus
    {
        private int _intChargeStatus;
        /// <summary>
        /// 收费状态
        /// </summary>
        public int intChargeStatus
        {
            get { return _intChargeStatus; }
            set { _intChargeStatus = value; }
        }

        private string _strStatusName;
        /// <summary>
        /// 状态名称
        /// </summary>
        public string strStatusName
        {
            get { return _strStatusName; }
            set { _strStatusName = value; }
        }
    }
}
