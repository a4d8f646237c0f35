/*
 * Represents one entry of an orderable, checkable client list. Each entry holds a nullable client
 * ID, a house ID, a position number, a selection flag and display text. Each value is stored and
 * passed by name to the base OnPropertyChanged only when it changes.
 */
using System;

namespace Model
{
    /// <summary>
    /// 客户排序行 (Client_GetSortClient), also the pick list of related clients.
    /// </summary>
    public class ViewSortClient : ModelBase
    {
        public ViewSortClient() { }

        /// <summary>
        /// Nullable while intHouseID is not, so an entry can carry a house without any client ID.
        /// </summary>
        private int? _intClientID;
        private int _intHouseID;
        /// <summary>
        /// Defaults to 0, which lies below the 1-based range, so an entry whose position was never
        /// set can be recognised.
        /// </summary>
        private int _intSortNo;
        private bool _blnSelected;
        private string _ClientInfo;

        /// <summary>
        /// 客户ID
        /// </summary>
        public int? intClientID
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
        /// 房屋ID (Client_SortHouse key)
        /// </summary>
        public int intHouseID
        {
            get { return _intHouseID; }
            set
            {
                if (_intHouseID != value)
                {
                    _intHouseID = value;
                    base.OnPropertyChanged("intHouseID");
                }
            }
        }

        /// <summary>
        /// 位置号，1-based
        /// </summary>
        public int intSortNo
        {
            get { return _intSortNo; }
            set
            {
                // Assigning the position an entry already has raises nothing; only a new number
                // notifies.
                if (_intSortNo != value)
                {
                    _intSortNo = value;
                    base.OnPropertyChanged("intSortNo");
                }
            }
        }

        /// <summary>
        /// 是否勾选
        /// </summary>
        public bool blnSelected
        {
            get { return _blnSelected; }
            set
            {
                // Starts false; only an actual toggle notifies.
                if (_blnSelected != value)
                {
                    _blnSelected = value;
                    base.OnPropertyChanged("blnSelected");
                }
            }
        }

        /// <summary>
        /// 客户（显示文字）
        /// </summary>
        public string ClientInfo
        {
            get { return _ClientInfo; }
            set
            {
                if (_ClientInfo != value)
                {
                    _ClientInfo = value;
                    base.OnPropertyChanged("ClientInfo");
                }
            }
        }
    }
}
