/*
 * Holds one TblOperateLog row: community id, operation type, operator, content text and operation
 * time. Each value sits behind a setter that stores it and notifies ModelBase only on a real
 * change.
 */
using System;

namespace Model
{
    /// <summary>
    /// 操作日志
    /// </summary>
    public class EntityOperateLog : ModelBase
    {
        /// <summary>
        /// Hands "TblOperateLog" and "intOperateLogID" to ModelBase. The second string must keep
        /// matching the id property's name.
        /// </summary>
        public EntityOperateLog() : base("TblOperateLog", "intOperateLogID") { }

        private int _intOperateLogID;
        private int _intApartmentInfoID;
        /// <summary>
        /// Operation type is free text, and no set of allowed values is enforced here.
        /// </summary>
        private string _strOperateType;
        private string _strOperateMan;
        private string _strContent;
        /// <summary>
        /// Starts as DateTime.MinValue until a time is assigned.
        /// </summary>
        private DateTime _dtmOperateDate;

        public int intOperateLogID
        {
            get { return _intOperateLogID; }
            set
            {
                if (_intOperateLogID != value)
                {
                    _intOperateLogID = value;
                    // The literal name must match the property's name, or listeners see a
                    // different property change.
                    base.OnPropertyChanged("intOperateLogID");
                }
            }
        }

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

        public string strOperateType
        {
            get { return _strOperateType; }
            set
            {
                // Ordinal comparison: "Add" over "add" counts as a change and notifies.
                if (_strOperateType != value)
                {
                    _strOperateType = value;
                    base.OnPropertyChanged("strOperateType");
                }
            }
        }

        public string strOperateMan
        {
            get { return _strOperateMan; }
            set
            {
                if (_strOperateMan != value)
                {
                    _strOperateMan = value;
                    base.OnPropertyChanged("strOperateMan");
                }
            }
        }

        public string strContent
        {
            get { return _strContent; }
            set
            {
                if (_strContent != value)
                {
                    _strContent = value;
                    base.OnPropertyChanged("strContent");
                }
            }
        }

        public DateTime dtmOperateDate
        {
            get { return _dtmOperateDate; }
            set
            {
                // Only ticks are compared, so changing nothing but the DateTime Kind leaves the
                // old value in place.
                if (_dtmOperateDate != value)
                {
                    _dtmOperateDate = value;
                    base.OnPropertyChanged("dtmOperateDate");
                }
            }
        }
    }
}
