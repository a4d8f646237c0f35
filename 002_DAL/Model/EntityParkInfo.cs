/*
 * Holds one TblParkInfo row: a parking space's area id, code, optional area size, optional status,
 * memo and sort number. Every setter compares with the stored value and only on a difference
 * stores it and calls ModelBase.OnPropertyChanged with the property name. Nothing here checks code
 * uniqueness or that the area id exists.
 */
using System;

namespace Model
{
    /// <summary>
    /// 车位 (TblParkInfo): a parking space in an area; its users are EntityParkUser rows.
    /// </summary>
    public class EntityParkInfo : ModelBase
    {
        /// <summary>
        /// Hands "TblParkInfo" and "intParkInfoID" to ModelBase. Keep the second string equal to
        /// the id property's name.
        /// </summary>
        public EntityParkInfo() : base("TblParkInfo", "intParkInfoID") { }

        private int _intParkInfoID;
        private int _intParkAreaID;
        private string _strParkCode;
        /// <summary>
        /// A nullable size means "not recorded" stays distinct from 0.
        /// </summary>
        private decimal? _decFloorArea;
        private int? _intParkStatus;
        private string _strParkMemo;
        private int _intSortNo;

        /// <summary>
        /// 车位ID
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
        /// 所属车区ID
        /// </summary>
        public int intParkAreaID
        {
            get { return _intParkAreaID; }
            set
            {
                if (_intParkAreaID != value)
                {
                    _intParkAreaID = value;
                    base.OnPropertyChanged("intParkAreaID");
                }
            }
        }

        /// <summary>
        /// 车位编号，小区内唯一
        /// </summary>
        public string strParkCode
        {
            get { return _strParkCode; }
            set
            {
                // Ordinal compare: "B-01" over "b-01" is a change.
                if (_strParkCode != value)
                {
                    _strParkCode = value;
                    base.OnPropertyChanged("strParkCode");
                }
            }
        }

        /// <summary>
        /// 车位面积
        /// </summary>
        public decimal? decFloorArea
        {
            get { return _decFloorArea; }
            set
            {
                // Decimal equality ignores scale, so 12.50 over a stored 12.5 is equal, keeps 12.5
                // and raises nothing.
                if (_decFloorArea != value)
                {
                    _decFloorArea = value;
                    base.OnPropertyChanged("decFloorArea");
                }
            }
        }

        /// <summary>
        /// 车位状态：the intValue of a 车位状态 config
        /// </summary>
        public int? intParkStatus
        {
            get { return _intParkStatus; }
            set
            {
                // The status value is stored as given. Null and every status number are distinct,
                // so clearing a status to null notifies.
                if (_intParkStatus != value)
                {
                    _intParkStatus = value;
                    base.OnPropertyChanged("intParkStatus");
                }
            }
        }

        /// <summary>
        /// 车位备注
        /// </summary>
        public string strParkMemo
        {
            get { return _strParkMemo; }
            set
            {
                // Assigning "" over a null memo counts as a change.
                if (_strParkMemo != value)
                {
                    _strParkMemo = value;
                    base.OnPropertyChanged("strParkMemo");
                }
            }
        }

        /// <summary>
        /// 排序号 (ParkUser_SortParkInfo: 1-based position)
        /// </summary>
        public int intSortNo
        {
            get { return _intSortNo; }
            set
            {
                // No range check is made, so 0 or negatives are stored even though positions start
                // at 1.
                if (_intSortNo != value)
                {
                    _intSortNo = value;
                    base.OnPropertyChanged("intSortNo");
                }
            }
        }
    }
}
