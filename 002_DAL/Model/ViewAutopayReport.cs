/*
 * Holds one row of the list of items that automatic payment left unpaid: client code and name,
 * charge item and amount. Each setter raises PropertyChanged with its own name, and only when the
 * new value differs from the stored one.
 */
using System;

namespace Model
{
    /// <summary>
    /// 未能自动扣款列表：one item that Client_SaveAutopayData could not pay from the client's account.
    /// </summary>
    public class ViewAutopayReport : ModelBase
    {
        /// <summary>
        /// The base constructor leaves TableName and PkName null for this view.
        /// </summary>
        public ViewAutopayReport() : base() { }

        private string _strHouseCode;
        private string _strClientName;
        private string _strChargeName;
        private decimal _decChargeMoney;

        /// <summary>
        /// 客户编号
        /// </summary>
        public string strHouseCode
        {
            get { return _strHouseCode; }
            set
            {
                // String comparison is by value, so assigning an equal string from a new instance
                // raises nothing.
                if (_strHouseCode != value)
                {
                    _strHouseCode = value;
                    base.OnPropertyChanged("strHouseCode");
                }
            }
        }

        /// <summary>
        /// 姓名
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
        /// 收费项目
        /// </summary>
        public string strChargeName
        {
            get { return _strChargeName; }
            set
            {
                if (_strChargeName != value)
                {
                    _strChargeName = value;
                    base.OnPropertyChanged("strChargeName");
                }
            }
        }

        /// <summary>
        /// 收费金额
        /// </summary>
        public decimal decChargeMoney
        {
            get { return _decChargeMoney; }
            set
            {
                // 12.50 and 12.5 compare equal as decimals, so the second assignment keeps the
                // first value and raises no event.
                if (_decChargeMoney != value)
                {
                    _decChargeMoney = value;
                    base.OnPropertyChanged("decChargeMoney");
                }
            }
        }
    }
}
