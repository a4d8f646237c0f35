/*
 * Holds one imported balance row: the sheet index, house code, charge name and balance amount.
 * Each setter stores and announces a value only when it differs from the stored one.
 */
using System;

namespace Model
{
    /// <summary>
    /// One checked row of the account-balance import sheet (客户帐户余额导入, ClientAccount_ImportAccountFromExcel).
    /// </summary>
    public class ViewImportClientAccount : ModelBase
    {
        public ViewImportClientAccount() : base() { }

        private int _intRowIndex;
        private string _strHouseCode;
        private string _strChargeName;
        /// <summary>
        /// A plain decimal defaulting to 0, so an unset balance reads as 0. The setter accepts
        /// negative values without a check.
        /// </summary>
        private decimal _decAccount;

        /// <summary>
        /// sheet row, the key of the server's error list
        /// </summary>
        public int intRowIndex
        {
            get { return _intRowIndex; }
            set
            {
                if (_intRowIndex != value)
                {
                    _intRowIndex = value;
                    base.OnPropertyChanged("intRowIndex");
                }
            }
        }

        /// <summary>
        /// Stored exactly as given, with no trimming or case folding.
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
        /// 费项名称, empty: unassigned
        /// </summary>
        public string strChargeName
        {
            get { return _strChargeName; }
            set
            {
                // Ordinal string comparison, so switching the charge name between null and the
                // empty string counts as a change and notifies.
                if (_strChargeName != value)
                {
                    _strChargeName = value;
                    base.OnPropertyChanged("strChargeName");
                }
            }
        }

        /// <summary>
        /// 余额
        /// </summary>
        public decimal decAccount
        {
            get { return _decAccount; }
            set
            {
                if (_decAccount != value)
                {
                    _decAccount = value;
                    base.OnPropertyChanged("decAccount");
                }
            }
        }
    }
}
