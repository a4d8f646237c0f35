/*
 * Holds one building row, which sits under one estate and optionally under a parent building. Each
 * setter stores the new value and raises OnPropertyChanged with its property's name only when the
 * value differs from the stored one. Assigning the same value is therefore silent.
 */
using System;

namespace Model
{
    /// <summary>
    /// 楼宇 (TblBuilding): a building of an estate; buildings form a tree through intParentBuildingID.
    /// </summary>
    public class EntityBuilding : ModelBase
    {
        /// <summary>
        /// Hands the table name and key column to ModelBase.
        /// </summary>
        public EntityBuilding() : base("TblBuilding", "intBuildingID") { }

        private int _intBuildingID;
        /// <summary>
        /// Ties the building to EntityApartmentInfo.intApartmentInfoID.
        /// </summary>
        private int _intApartmentInfoID;
        private string _strBuildingName;
        /// <summary>
        /// Nullable so a top-level building stores null instead of 0.
        /// </summary>
        private int? _intParentBuildingID;
        private int _intSortNo;

        /// <summary>
        /// 楼宇ID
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
        /// 所属小区ID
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

        /// <summary>
        /// 楼宇名称，小区内不重复
        /// </summary>
        public string strBuildingName
        {
            get { return _strBuildingName; }
            set
            {
                // String != compares by value and case, so changing "A栋" to "a栋" counts as a
                // change and raises the event.
                if (_strBuildingName != value)
                {
                    _strBuildingName = value;
                    base.OnPropertyChanged("strBuildingName");
                }
            }
        }

        /// <summary>
        /// 上级楼宇ID，null = 顶级楼宇
        /// </summary>
        public int? intParentBuildingID
        {
            get { return _intParentBuildingID; }
            set
            {
                // Lifted != on int?: null to 5 raises the event, while null to null and 5 to 5 do
                // not.
                if (_intParentBuildingID != value)
                {
                    _intParentBuildingID = value;
                    base.OnPropertyChanged("intParentBuildingID");
                }
            }
        }

        /// <summary>
        /// 排序号 (Building_Sort: 0-based position)
        /// </summary>
        public int intSortNo
        {
            get { return _intSortNo; }
            set
            {
                if (_intSortNo != value)
                {
                    // Nothing here keeps sort numbers unique; two buildings can hold the same
                    // value.
                    _intSortNo = value;
                    base.OnPropertyChanged("intSortNo");
                }
            }
        }
    }
}
