/*
 * Carries one related-client row as three bindable values: an integer client ID, a house-code
 * string and an owed decimal amount. Each setter stores a new value and raises the base class's
 * change notification only when it differs from the stored one, so assigning an equal value is
 * silent.
 */
using System;

namespace Model
{
    /// <summary>
    /// 相关客户 (ClientRelated_GetByClientID): a related client and what it still owes.
    /// </summary>
    public class ViewClientRelated : ModelBase
    {
        public ViewClientRelated() { }

        private int _intClientID;
        private string _strHouseCode;
        private decimal _decShouldMoney;

        /// <summary>
        /// 客户ID
        /// </summary>
        public int intClientID
        {
            get { return _intClientID; }
            set
            {
                if (_intClientID != value)
                {
                    _intClientID = value;
                    base.OnPropertyChanged("intClientID");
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
                if (_strHouseCode != value)
                {
                    _strHouseCode = value;
                    base.OnPropertyChanged("strHouseCode");
                }
            }
        }

        /// <summary>
        /// 欠费金额
        /// </summary>
        public decimal decShouldMoney
        {
            get { return _decShouldMoney; }
            set
            {
                // Decimal inequality ignores scale. If 12.5 is stored and 12.50 is assigned, the
                // two are equal, so the field keeps its old trailing-zero form and no notification
                // is raised.
                if (_decShouldMoney != value)
                {
                    _decShouldMoney = value;
                    base.OnPropertyChanged("decShouldMoney");
                }
            }
        }
    }
}
