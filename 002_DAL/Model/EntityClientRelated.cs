namespace Model
{
    /// <summary>
    /// 相关客户 (TblClientRelated): a client's place in a group of related clients (e.g. one owner's houses),
    /// with what the client owed when last counted (ClientRelated_UpdateClientRelated / _GetByClientID).
    /// </summary>
    public class EntityClientRelated : ModelBase
    {
        public EntityClientRelated() : base("TblClientRelated", "intClientRelatedID") { }

        private int _intClientRelatedID;
        private int _intClientID;
        private int _intGroupID;
        private decimal _decShouldMoney;

        /// <summary>
        /// 关联ID
        /// </summary>
        public int intClientRelatedID
        {
            get { return _intClientRelatedID; }
            set
            {
                if (_intClientRelatedID != value)
                {
                    _intClientRelatedID = value;
                    base.OnPropertyChanged("intClientRelatedID");
                }
            }
        }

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
        /// 组号：the smallest client id of the group
        /// </summary>
        public int intGroupID
        {
            get { return _intGroupID; }
            set
            {
                if (_intGroupID != value)
                {
                    _intGroupID = value;
                    base.OnPropertyChanged("intGroupID");
                }
            }
        }

        /// <summary>
        /// 欠费金额 when last counted
        /// </summary>
        public decimal decShouldMoney
        {
            get { return _decShouldMoney; }
            set
            {
                if (_decShouldMoney != value)
                {
                    _decShouldMoney = value;
                    base.OnPropertyChanged("decShouldMoney");
                }
            }
        }
    }
}
