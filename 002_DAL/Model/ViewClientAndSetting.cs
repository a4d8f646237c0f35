/*
 * Holds one client and charge-setting pair plus a selection flag. Each setter writes its field and
 * calls the base's OnPropertyChanged only when the value changes.
 */
using System;

namespace Model
{
    /// <summary>
    /// 客户与收费设置: one row per client and charge-setting relation (Client_GetViewClientAndSetting), for SMS, 催缴单 and batch edits.
    /// </summary>
    public class ViewClientAndSetting : ModelBase
    {
        public ViewClientAndSetting() : base() { }

        private int _intClientAndSettingID;
        private int _intClientID;
        private string _strHouseCode;
        private string _strClientName;
        /// <summary>
        /// A non-nullable DateTime, so an instance whose start day was never set holds
        /// DateTime.MinValue rather than null. Any check for a missing start day has to compare
        /// against that value.
        /// </summary>
        private DateTime _dtmChargeStartDay;
        /// <summary>
        /// Starts false, so a freshly filled list has no row selected until each row's flag is set.
        /// </summary>
        private bool _blnIsSelected;

        /// <summary>
        /// the relation's intClientChargeSettingRelationID
        /// </summary>
        public int intClientAndSettingID
        {
            get { return _intClientAndSettingID; }
            set
            {
                if (_intClientAndSettingID != value)
                {
                    _intClientAndSettingID = value;
                    base.OnPropertyChanged("intClientAndSettingID");
                }
            }
        }

        public int intClientID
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

        public string strHouseCode
        {
            get { return _strHouseCode; }
            set
            {
                if (_strHouseCode != value)
                {
                    _strHouseCode = value;
                    base.OnPropertyChanged("strHouseCode");
                }
            }
        }

        public string strClientName
        {
            get { return _strClientName; }
            set
            {
                if (_strClientName != value)
                {
                    _strClientName = value;
                    base.OnPropertyChanged("strClientName");
                }
            }
        }

        public DateTime dtmChargeStartDay
        {
            get { return _dtmChargeStartDay; }
            set
            {
                // Only the ticks are compared, so reassigning the same day with a different Kind
                // is silent and the stored Kind is kept.
                if (_dtmChargeStartDay != value)
                {
                    _dtmChargeStartDay = value;
                    base.OnPropertyChanged("dtmChargeStartDay");
                }
            }
        }

        /// <summary>
        /// ticked in the client's list
        /// </summary>
        public bool blnIsSelected
        {
            get { return _blnIsSelected; }
            set
            {
                // Because of the guard, ticking an already ticked row is silent. Only a switch
                // from false to true, or true to false, writes the field and calls
                // OnPropertyChanged("blnIsSelected").
                if (_blnIsSelected != value)
                {
                    _blnIsSelected = value;
                    base.OnPropertyChanged("blnIsSelected");
                }
            }
        }
    }
}
