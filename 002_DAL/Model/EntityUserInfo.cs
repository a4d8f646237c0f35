namespace Model
{
    /// <summary>
    /// 登录用户 (operator). intUserInfoID -1 is the 系统管理员, who holds every right without any link rows
    /// (Gloabal.HaveAuth).
    /// </summary>
    public class EntityUserInfo : ModelBase
    {
        public EntityUserInfo() : base("TblUserInfo", "intUserInfoID") { }

        private int _intUserInfoID;
        private string _strLoginName;
        private string _strPwd;
        private string _strRealName;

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
        /// 登录名
        /// </summary>
        public string strLoginName
        {
            get { return _strLoginName; }
            set
            {
                if (_strLoginName != value)
                {
                    _strLoginName = value;
                    base.OnPropertyChanged("strLoginName");
                }
            }
        }

        /// <summary>
        /// 密码, stored and compared as typed (VLogin sends the PasswordBox text)
        /// </summary>
        public string strPwd
        {
            get { return _strPwd; }
            set
            {
                if (_strPwd != value)
                {
                    _strPwd = value;
                    base.OnPropertyChanged("strPwd");
                }
            }
        }

        /// <summary>
        /// 姓名：the operator name written on charges and in the operate log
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
    }
}
