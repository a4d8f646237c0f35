/*
 * Links one terminal resident, given by a string id, and a single string of that resident's
 * address ids to one estate client through intClientID. The constructor gives ModelBase the table
 * and key column names. Every setter raises OnPropertyChanged with its property's name only when
 * the new value differs from the stored one.
 */
using System;

namespace Model
{
    /// <summary>
    /// 终端居民绑定 (TblClientEllavioRelated): a terminal (Ellavio/Galderix) resident bound to an estate client.
    /// </summary>
    public class EntityClientEllavioRelated : ModelBase
    {
        public EntityClientEllavioRelated() : base("TblClientEllavioRelated", "intClientEllavioRelatedID") { }

        private int _intClientEllavioRelatedID;
        private string _strResidentId;
        private string _strAddressIds;
        private int _intClientID;

        /// <summary>
        /// 绑定ID
        /// </summary>
        public int intClientEllavioRelatedID
        {
            get { return _intClientEllavioRelatedID; }
            set
            {
                if (_intClientEllavioRelatedID != value)
                {
                    _intClientEllavioRelatedID = value;
                    base.OnPropertyChanged("intClientEllavioRelatedID");
                }
            }
        }

        /// <summary>
        /// 终端居民ID
        /// </summary>
        public string strResidentId
        {
            get { return _strResidentId; }
            set
            {
                if (_strResidentId != value)
                {
                    _strResidentId = value;
                    base.OnPropertyChanged("strResidentId");
                }
            }
        }

        /// <summary>
        /// 终端地址ID（多个）
        /// </summary>
        public string strAddressIds
        {
            get { return _strAddressIds; }
            set
            {
                // Several ids share this one string, so changing any one of them replaces the
                // whole string. String != compares contents, so assigning an equal string in a new
                // instance raises nothing.
                if (_strAddressIds != value)
                {
                    _strAddressIds = value;
                    base.OnPropertyChanged("strAddressIds");
                }
            }
        }

        /// <summary>
        /// 绑定的客户ID (the living client of the house code it was bound to)
        /// </summary>
        public int intClientID
        {
            get { return _intClientID; }
            set
            {
                // intClientID is a plain int, so an entity that is not yet bound reads 0 rather
                // than null.
                if (_intClientID != value)
                {
                    _intClientID = value;
                    base.OnPropertyChanged("intClientID");
                }
            }
        }
    }
}
