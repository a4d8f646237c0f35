/*
 * Holds one client's balance row as an entity that reports its own changes. The constructor gives
 * ModelBase the table name and the key column name. Each setter stores the new value and raises
 * OnPropertyChanged with its property's name, but only when the value differs from the one already
 * stored. A null intChargeSettingID marks a balance that is not tied to any fee setting.
 */
using System;

namespace Model
{
    /// <summary>
    /// 客户帐户: a client's prepaid balance, per fee setting or (null) unassigned. Columns in the order intClientID, decAccount, intChargeSettingID (AdminTools inserts without a column list).
    /// </summary>
    public class EntityClientAccount : ModelBase
    {
        public EntityClientAccount() : base("TblClientAccount", "intClientAccountID") { }

        private int _intClientAccountID;
        private int _intClientID;
        private decimal _decAccount;
        private int? _intChargeSettingID;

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

        /// <summary>
        /// 余额
        /// </summary>
        public decimal decAccount
        {
            get { return _decAccount; }
            set
            {
                // Decimal comparison ignores scale, so setting 10.00 over a stored 10.0 counts as
                // no change: the field keeps 10.0 and no notification is raised.
                if (_decAccount != value)
                {
                    _decAccount = value;
                    base.OnPropertyChanged("decAccount");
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
                // The comparison is lifted over null, so null set over null raises nothing, while
                // null over 5, or 5 over null, counts as a change.
                if (_intChargeSettingID != value)
                {
                    _intChargeSettingID = value;
                    base.OnPropertyChanged("intChargeSettingID");
                }
            }
        }
    }
}
