/*
 * Holds one TblParkArea row. Areas nest through a nullable parent id, and each has a name and a
 * sort number. Setters notify ModelBase only when a value changes. Name uniqueness and the shape
 * of the area tree are not checked here.
 */
using System;

namespace Model
{
    /// <summary>
    /// 车区 (TblParkArea): a parking area; areas form a tree through intParentAreaID.
    /// </summary>
    public class EntityParkArea : ModelBase
    {
        /// <summary>
        /// Hands "TblParkArea" and "intParkAreaID" to ModelBase, the latter naming the id property.
        /// </summary>
        public EntityParkArea() : base("TblParkArea", "intParkAreaID") { }

        private int _intParkAreaID;
        private int _intApartmentInfoID;
        private string _strAreaName;
        private int? _intParentAreaID;
        private int _intSortNo;

        /// <summary>
        /// 车区ID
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
        /// 车区名称，小区内不重复
        /// </summary>
        public string strAreaName
        {
            get { return _strAreaName; }
            set
            {
                // Names are compared ordinally, so a change of letter case alone is stored and
                // notifies.
                if (_strAreaName != value)
                {
                    _strAreaName = value;
                    base.OnPropertyChanged("strAreaName");
                }
            }
        }

        /// <summary>
        /// 上级车区ID，null = 根区域
        /// </summary>
        public int? intParentAreaID
        {
            get { return _intParentAreaID; }
            set
            {
                // Null over null is no change. Moving a root area under a parent (null to an id),
                // or back to the root, notifies.
                if (_intParentAreaID != value)
                {
                    _intParentAreaID = value;
                    base.OnPropertyChanged("intParentAreaID");
                }
            }
        }

        /// <summary>
        /// 排序号 (ParkArea_SortParkArea: 0-based position)
        /// </summary>
        public int intSortNo
        {
            get { return _intSortNo; }
            set
            {
                if (_intSortNo != value)
                {
                    // Any int is accepted. Keeping the 0-based order, unlike the 1-based sort
                    // numbers of houses and spaces, is left to the code that assigns it.
                    _intSortNo = value;
                    base.OnPropertyChanged("intSortNo");
                }
            }
        }
    }
}
