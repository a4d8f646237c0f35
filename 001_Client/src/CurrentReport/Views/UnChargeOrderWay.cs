/*
 * Pairs a Model.EnumUnchargeOrderyWay value with a display name. Both properties are plain get/set
 * wrappers with no validation or change notification.
 */
using Model;

namespace Client.CurrentReport.Views
{
    public class UnChargeOrderWay
    {
        private Model.EnumUnchargeOrderyWay _enumOrderyWay;
        /// <summary>
        /// 排序方式
        /// </summary>
        public Model.EnumUnchargeOrderyWay enumOrderyWay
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
