namespace Model
{
    /// <summary>
    /// 权限：a menu or an operation that can be granted to a user (Gloabal.HaveAuth(intAuthID); a MenuItem Tag holds
    /// the id). The rights form a tree through intParentAuthID, shown in the user editor.
    /// </summary>
    public class EntityAuth : ModelBase
    {
        public EntityAuth() : base("TblAuth", "intAuthID") { }

        private int _intAuthID;
        private string _strAuthName;
        private int? _intParentAuthID;
        private int _intSortNo;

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

        /// <summary>
        /// 权限名称
        /// </summary>
        public string strAuthName
        {
            get { return _strAuthName; }
            set
            {
                if (_strAuthName != value)
                {
                    _strAuthName = value;
                    base.OnPropertyChanged("strAuthName");
                }
            }
        }

        /// <summary>
        /// 上级权限；null = top level
        /// </summary>
        public int? intParentAuthID
        {
            get { return _intParentAuthID; }
            set
            {
                if (_intParentAuthID != value)
                {
                    _intParentAuthID = value;
                    base.OnPropertyChanged("intParentAuthID");
                }
            }
        }

        /// <summary>
        /// 同级排序号
        /// </summary>
        public int intSortNo
        {
            get { return _intSortNo; }
            set
            {
                if (_intSortNo != value)
                {
                    _intSortNo = value;
                    base.OnPropertyChanged("intSortNo");
                }
            }
        }
    }
}
