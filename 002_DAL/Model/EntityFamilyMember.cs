/*
 * Holds one family member of a client, linked by intClientID, with a name, a relation text and a
 * phone number. The constructor gives ModelBase the table and key column names. Every setter
 * stores a new value and raises OnPropertyChanged with its property's name only when the value
 * differs from the stored one.
 */
using System;

namespace Model
{
    /// <summary>
    /// 家庭成员 (TblFamilyMember) of a client.
    /// </summary>
    public class EntityFamilyMember : ModelBase
    {
        public EntityFamilyMember() : base("TblFamilyMember", "intFamilyMemberID") { }

        private int _intFamilyMemberID;
        private int _intClientID;
        private string _strName;
        private string _strRelation;
        private string _strPhone;

        /// <summary>
        /// 家庭成员ID
        /// </summary>
        public int intFamilyMemberID
        {
            get { return _intFamilyMemberID; }
            set
            {
                if (_intFamilyMemberID != value)
                {
                    _intFamilyMemberID = value;
                    // The string passed must match the property's name, so that binding by name
                    // picks up the change.
                    base.OnPropertyChanged("intFamilyMemberID");
                }
            }
        }

        /// <summary>
        /// 所属客户ID
        /// </summary>
        public int intClientID
        {
            get { return _intClientID; }
            set
            {
                // This is a plain int, so a member not yet assigned to a client reads 0, not null.
                if (_intClientID != value)
                {
                    _intClientID = value;
                    base.OnPropertyChanged("intClientID");
                }
            }
        }

        /// <summary>
        /// 姓名
        /// </summary>
        public string strName
        {
            get { return _strName; }
            set
            {
                if (_strName != value)
                {
                    _strName = value;
                    base.OnPropertyChanged("strName");
                }
            }
        }

        /// <summary>
        /// 关系 (text of a 家庭关系 config)
        /// </summary>
        public string strRelation
        {
            get { return _strRelation; }
            set
            {
                // String != compares contents, so setting an equal text raises no notification,
                // while changing null to an empty string counts as a change.
                if (_strRelation != value)
                {
                    _strRelation = value;
                    base.OnPropertyChanged("strRelation");
                }
            }
        }

        /// <summary>
        /// 电话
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
    }
}
