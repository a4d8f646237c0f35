/*
 * Holds one TblUserAuth row linking a user to a granted right. Its setters are change-checked the
 * same way and notify only when the value differs.
 */
namespace Model
{
    /// <summary>
    /// 用户权限：one row per user and right granted (Auth_GetByUserInfoID). User -1 (系统管理员) holds every right
    /// without rows.
    /// </summary>
    public class EntityUserAuth : ModelBase
    {
        /// <summary>
        /// Hands ModelBase the table and its key column intUserAuthID.
        /// </summary>
        public EntityUserAuth() : base("TblUserAuth", "intUserAuthID") { }

        private int _intUserAuthID;
        private int _intUserInfoID;
        /// <summary>
        /// Kept as a plain int with no enum here, and 0 until assigned.
        /// </summary>
        private int _intAuthID;

        public int intUserAuthID
        {
            get { return _intUserAuthID; }
            set
            {
                if (_intUserAuthID != value)
                {
                    _intUserAuthID = value;
                    base.OnPropertyChanged("intUserAuthID");
                }
            }
        }

        /// <summary>
        /// 用户
        /// </summary>
        public int intUserInfoID
        {
            get { return _intUserInfoID; }
            set
            {
                if (_intUserInfoID != value)
                {
                    _intUserInfoID = value;
                    base.OnPropertyChanged("intUserInfoID");
                }
            }
        }

        /// <summary>
        /// 权限
        /// </summary>
        public int intAuthID
        {
            get { return _intAuthID; }
            set
            {
                if (_intAuthID != value)
                {
                    _intAuthID = value;
                    base.OnPropertyChanged("intAuthID");
                }
            }
        }
    }
}
