/*
 * Represents one entry of an orderable, checkable list of parking spaces. Each entry holds a
 * non-nullable space ID, a position number, a selection flag, and the area, code and current owner
 * as display text. Every setter stores its value and calls the base OnPropertyChanged with its own
 * name only when the value differs from the stored one.
 */
using System;

namespace Model
{
    /// <summary>
    /// 车位排序行 (ParkUser_GetSortParkUser).
    /// </summary>
    public class ViewSortParkUser : ModelBase
    {
        public ViewSortParkUser() { }

        /// <summary>
        /// Non-nullable, so an entry that was never filled reads 0 here.
        /// </summary>
        private int _intParkInfoID;
        /// <summary>
        /// Defaults to 0, outside the 1-based range, so an unset position stays detectable.
        /// </summary>
        private int _intSortNo;
        private bool _blnSelected;
        private string _strAreaName;
        private string _strParkCode;
        private string _strCarOwnerName;

        /// <summary>
        /// 车位ID (ParkUser_SortParkInfo key)
        /// </summary>
        public int intParkInfoID
        {
            get { return _intParkInfoID; }
            set
            {
                if (_intParkInfoID != value)
                {
                    _intParkInfoID = value;
                    base.OnPropertyChanged("intParkInfoID");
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
                // Plain int comparison: moving from 3 to 3 raises nothing, and moving from 3 to 4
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
        /// 区域
        /// </summary>
        public string strAreaName
        {
            get { return _strAreaName; }
            set
            {
                // Case-sensitive string comparison; null and "" count as different.
                if (_strAreaName != value)
                {
                    _strAreaName = value;
                    base.OnPropertyChanged("strAreaName");
                }
            }
        }

        /// <summary>
        /// 车位号
        /// </summary>
        public string strParkCode
        {
            get { return _strParkCode; }
            set
            {
                if (_strParkCode != value)
                {
                    _strParkCode = value;
                    base.OnPropertyChanged("strParkCode");
                }
            }
        }

        /// <summary>
        /// 当前车主
        /// </summary>
        public string strCarOwnerName
        {
            get { return _strCarOwnerName; }
            set
            {
                // May be null when no owner name is supplied; clearing it from null to "" still
                // counts as a change.
                if (_strCarOwnerName != value)
                {
                    _strCarOwnerName = value;
                    base.OnPropertyChanged("strCarOwnerName");
                }
            }
        }
    }
}
