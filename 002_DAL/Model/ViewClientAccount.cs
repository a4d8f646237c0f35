/*
 * Holds one account line joining a client with an optional charge setting and a balance. Each
 * property calls the base's OnPropertyChanged with its own name only when its value actually
 * changes.
 */
using System;

namespace Model
{
    /// <summary>
    /// 客户帐户 with the client and fee names (ClientAccount_GetViewClientAccount, Report_GetViewClientAccountList). intClientAccountID 0 = no account row yet.
    /// </summary>
    public class ViewClientAccount : ModelBase
    {
        /// <summary>
        /// The explicit base() call does the same as the implicit call in the other models. Fields
        /// start at their defaults, so intClientAccountID and decAccount read 0 and the strings and
        /// intChargeSettingID read null until assigned.
        /// </summary>
        public ViewClientAccount() : base() { }

        private int _intClientAccountID;
        private int _intClientID;
        private string _strHouseCode;
        private string _strClientName;
        private int? _intChargeSettingID;
        private string _strChargeName;
        /// <summary>
        /// Non-nullable, unlike the balance in ViewClient, so an unset instance reports 0 rather
        /// than null and can't express "no balance".
        /// </summary>
        private decimal _decAccount;

        public int intClientAccountID
        {
            get { return _intClientAccountID; }
            set
            {
                if (_intClientAccountID != value)
                {
                    _intClientAccountID = value;
                    base.OnPropertyChanged("intClientAccountID");
                }
            }
        }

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
        /// null: 未指定收费项目
        /// </summary>
        public int? intChargeSettingID
        {
            get { return _intChargeSettingID; }
            set
            {
                // Moving from null to any setting ID, including 0, is a change under the lifted !=
                // and notifies.
                if (_intChargeSettingID != value)
                {
                    _intChargeSettingID = value;
                    base.OnPropertyChanged("intChargeSettingID");
                }
            }
        }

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
        /// 余额, editable in the reassign dialogs
        /// </summary>
        public decimal decAccount
        {
            get { return _decAccount; }
            set
            {
                // Numeric equality means an edit from 100 to 100.00 is ignored and the old scale
                // is kept. An edit from 100 to 99.99 stores the new value and calls
                // OnPropertyChanged("decAccount").
                if (_decAccount != value)
                {
                    _decAccount = value;
                    base.OnPropertyChanged("decAccount");
                }
            }
        }
    }
}
