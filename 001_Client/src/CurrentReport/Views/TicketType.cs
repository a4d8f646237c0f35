namespace Client.CurrentReport.Views
{
    /// <summary>
    /// Pairs a ticket-type filter value (1 打印收据, 2 手工收据, 3 发票) with its name; -1 is the "全部" entry.
    /// </summary>
    public class TicketType
    {
        private int _intTicketType;
        /// <summary>
        /// 开票方式
        /// </summary>
        public int intTicketType
        {
            get { return _intTicketType; }
            set { _intTicketType = value; }
        }

        private string _strTicketName;
        /// <summary>
        /// 开票方式名称
        /// </summary>
        public string strTicketName
        {
            get { return _strTicketName; }
            set { _strTicketName = value; }
        }
    }
}
