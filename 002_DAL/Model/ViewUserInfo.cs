/*
 * Holds one user of a list, id and real name, plus a check flag the list toggles. Each setter
 * stores a value and announces it through the base class's OnPropertyChanged only when it differs
 * from the stored one.
 */
namespace Model
{
    /// <summary>
    /// 用户列表的一行 (UserInfo_GetViewUserInfo), with the list's check box.
    /// </summary>
    public class ViewUserInfo : ModelBase
    {
        public ViewUserInfo() : base() { }

        private int _intUserInfoID;
        private string _strRealName;
        private bool _blnChecked;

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
        /// 姓名
        /// </summary>
        public string strRealName
        {
            get { return _strRealName; }
            set
            {
                if (_strRealName != value)
                {
                    _strRealName = value;
                    base.OnPropertyChanged("strRealName");
                }
            }
        }

        /// <summary>
        /// 是否勾选 (list only, not read from the database)
        /// </summary>
        public bool blnChecked
        {
            get { return _blnChecked; }
            set
            {
                // Setting a row to the state it already has raises nothing, so handlers counting
                // checked rows see each real toggle once.
                if (_blnChecked != value)
                {
                    _blnChecked = value;
                    base.OnPropertyChanged("blnChecked");
                }
            }
        }
    }
}
