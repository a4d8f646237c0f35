namespace Client.CurrentReport.Views
{
    /// <summary>
    /// Pairs a charged-history ordering value with the name shown for it in a selector.
    /// </summary>
    public class ChargeHistoryOrderWay
    {
        private Model.ViewChargedHistory.OrderyWay _enumOrderyWay;
        /// <summary>
        /// 排序方式
        /// </summary>
        public Model.ViewChargedHistory.OrderyWay enumOrderyWay
        {
            get { return _enumOrderyWay; }
            set { _enumOrderyWay = value; }
        }

        private string _strOrderName;
        /// <summary>
        /// 排序名称
        /// </summary>
        public string strOrderName
        {
            get { return _strOrderName; }
            set { _strOrderName = value; }
        }
    }
}
