/*
 * Holds one TblUserApartment link row pairing a user with an estate. Each setter stores a new
 * value and raises OnPropertyChanged with its property's name only when the value changed.
 */
namespace Model
{
    /// <summary>
    /// 用户可操作的小区：one row per user and estate the user may see (ApartmentInfo_GetAuthedApartmentInfo). User -1
    /// (系统管理员) sees every estate without rows.
    /// </summary>
    public class EntityUserApartment : ModelBase
    {
        /// <summary>
        /// Hands ModelBase the table and its key column intUserApartmentID.
        /// </summary>
        public EntityUserApartment() : base("TblUserApartment", "intUserApartmentID") { }

        private int _intUserApartmentID;
        /// <summary>
        /// Both ids are plain ints, so a new row holds 0 in each until they are set.
        /// </summary>
        private int _intUserInfoID;
        private int _intApartmentInfoID;

        public int intUserApartmentID
        {
            get { return _intUserApartmentID; }
            set
            {
                if (_intUserApartmentID != value)
                {
                    _intUserApartmentID = value;
                    base.OnPropertyChanged("intUserApartmentID");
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
        /// 小区
        /// </summary>
        public int intApartmentInfoID
        {
            get { return _intApartmentInfoID; }
            set
            {
                if (_intApartmentInfoID != value)
                {
                    _intApartmentInfoID = value;
                    base.OnPropertyChanged("intApartmentInfoID");
                }
            }
        }
    }
}
