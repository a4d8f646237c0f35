namespace Model
{
    /// <summary>
    /// 小区信息：one residential compound (estate) the company manages; the per-estate records carry its
    /// intApartmentInfoID. Name, memo and phone head the printed receipts and dispatch tickets.
    /// </summary>
    public class EntityApartmentInfo : ModelBase
    {
        public EntityApartmentInfo() : base("TblApartmentInfo", "intApartmentInfoID") { }

        private int _intApartmentInfoID;
        private string _strApartmentName;
        private string _strMemo;
        private string _strPhone;
        private int _intSortNo;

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

        /// <summary>
        /// 小区名称
        /// </summary>
        public string strApartmentName
        {
            get { return _strApartmentName; }
            set
            {
                if (_strApartmentName != value)
                {
                    _strApartmentName = value;
                    base.OnPropertyChanged("strApartmentName");
                }
            }
        }

        /// <summary>
        /// 备注 (printed on receipts as ApartmentMemo)
        /// </summary>
        public string strMemo
        {
            get { return _strMemo; }
            set
            {
                if (_strMemo != value)
                {
                    _strMemo = value;
                    base.OnPropertyChanged("strMemo");
                }
            }
        }

        /// <summary>
        /// 小区电话 (printed on receipts as ApartmentPhone)
        /// </summary>
        public string strPhone
        {
            get { return _strPhone; }
            set
            {
                if (_strPhone != value)
                {
                    _strPhone = value;
                    base.OnPropertyChanged("strPhone");
                }
            }
        }

        /// <summary>
        /// 排序号：zero-based position in the estate list, written by ApartmentInfo_Sort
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
