/*
 * Holds one TblHouse row as a change-notifying object. Each property wraps a private field, and
 * its setter stores a new value and calls ModelBase.OnPropertyChanged with the property's own name
 * only when the value actually differs. The class does no validation. intBuildingID,
 * intBuildingStatus and intSortNo are plain numbers, with no check that they point to an existing
 * row or fall in any range.
 */
using System;

namespace Model
{
    /// <summary>
    /// 房屋 (TblHouse): one house of a building; its residents are EntityClient rows (one of them living).
    /// </summary>
    public class EntityHouse : ModelBase
    {
        /// <summary>
        /// Hands "TblHouse" and "intHouseID" to the ModelBase constructor. The second string is the
        /// name of the id property below, so keep the two in step when renaming.
        /// </summary>
        public EntityHouse() : base("TblHouse", "intHouseID") { }

        /// <summary>
        /// The nullable fields start as null, so an unset area, floor or status is distinct from a
        /// stored 0.
        /// </summary>
        private int _intHouseID;
        private int _intBuildingID;
        private string _strHouseCode;
        private decimal? _decFloorArea;
        private decimal? _decInsideArea;
        private decimal? _decSharedArea;
        private int? _intFloor;
        private int? _intBuildingStatus;
        private int _intSortNo;

        /// <summary>
        /// 房屋ID
        /// </summary>
        public int intHouseID
        {
            get { return _intHouseID; }
            set
            {
                // An equal value returns without notifying, so re-assigning the current id raises
                // no change event.
                if (_intHouseID != value)
                {
                    _intHouseID = value;
                    // The name passed is a literal string. Renaming the property without editing
                    // this string would notify under the old name.
                    base.OnPropertyChanged("intHouseID");
                }
            }
        }

        /// <summary>
        /// 所属楼宇ID
        /// </summary>
        public int intBuildingID
        {
            get { return _intBuildingID; }
            set
            {
                if (_intBuildingID != value)
                {
                    _intBuildingID = value;
                    base.OnPropertyChanged("intBuildingID");
                }
            }
        }

        /// <summary>
        /// 客户编号（房号），小区内唯一
        /// </summary>
        public string strHouseCode
        {
            get { return _strHouseCode; }
            set
            {
                // String != compares content ordinally, so null and "" count as different values
                // and assigning "" over null notifies.
                if (_strHouseCode != value)
                {
                    _strHouseCode = value;
                    base.OnPropertyChanged("strHouseCode");
                }
            }
        }

        /// <summary>
        /// 建筑面积
        /// </summary>
        public decimal? decFloorArea
        {
            get { return _decFloorArea; }
            set
            {
                // This is a lifted decimal? comparison: null over null is no change, while 0 over
                // null is a change. Decimal equality ignores scale, so setting 85.50 over a stored
                // 85.5 keeps 85.5 and raises nothing.
                if (_decFloorArea != value)
                {
                    _decFloorArea = value;
                    base.OnPropertyChanged("decFloorArea");
                }
            }
        }

        /// <summary>
        /// 套内面积
        /// </summary>
        public decimal? decInsideArea
        {
            get { return _decInsideArea; }
            set
            {
                if (_decInsideArea != value)
                {
                    _decInsideArea = value;
                    base.OnPropertyChanged("decInsideArea");
                }
            }
        }

        /// <summary>
        /// 公摊面积
        /// </summary>
        public decimal? decSharedArea
        {
            get { return _decSharedArea; }
            set
            {
                if (_decSharedArea != value)
                {
                    _decSharedArea = value;
                    base.OnPropertyChanged("decSharedArea");
                }
            }
        }

        /// <summary>
        /// 楼层
        /// </summary>
        public int? intFloor
        {
            get { return _intFloor; }
            set
            {
                // Both sides may be null; only a switch between null and a floor number, or
                // between two different numbers, notifies.
                if (_intFloor != value)
                {
                    _intFloor = value;
                    base.OnPropertyChanged("intFloor");
                }
            }
        }

        /// <summary>
        /// 入住状态：the intValue of a BuildingStatus config (House_SetBatchBuildingStatus, -1 = 无状态)
        /// </summary>
        public int? intBuildingStatus
        {
            get { return _intBuildingStatus; }
            set
            {
                // -1 and null are stored as the distinct values they are, and the setter does no
                // mapping between them.
                if (_intBuildingStatus != value)
                {
                    _intBuildingStatus = value;
                    base.OnPropertyChanged("intBuildingStatus");
                }
            }
        }

        /// <summary>
        /// 排序号 (Client_SortHouse: 1-based position)
        /// </summary>
        public int intSortNo
        {
            get { return _intSortNo; }
            set
            {
                // Any int is accepted here, including 0 or a negative number. Keeping the 1-based
                // order is up to whoever assigns it.
                if (_intSortNo != value)
                {
                    _intSortNo = value;
                    base.OnPropertyChanged("intSortNo");
                }
            }
        }
    }
}
