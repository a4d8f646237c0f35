using System;

namespace Model
{
    /// <summary>
    /// 加密狗信息：what the licence dongle holds (ApartmentInfo_GetDogInfo / ApartmentInfo_SaveDogInfo). Read from the
    /// device, not a table; with no dongle dtmBuyDate stays DateTime.MinValue (Year 1, "no dog" in VUpGrade).
    /// </summary>
    public class EntityDogInfo : ModelBase
    {
        public EntityDogInfo() : base() { }

        private DateTime _dtmBuyDate;
        private string _strComanyName;
        private string _strMemo;

        /// <summary>
        /// 购买日期
        /// </summary>
        public DateTime dtmBuyDate
        {
            get { return _dtmBuyDate; }
            set
            {
                if (_dtmBuyDate != value)
                {
                    _dtmBuyDate = value;
                    base.OnPropertyChanged("dtmBuyDate");
                }
            }
        }

        /// <summary>
        /// 单位名称 (at most 29 characters, VUpGrade)
        /// </summary>
        public string strComanyName
        {
            get { return _strComanyName; }
            set
            {
                if (_strComanyName != value)
                {
                    _strComanyName = value;
                    base.OnPropertyChanged("strComanyName");
                }
            }
        }

        /// <summary>
        /// 备注 (at most 29 characters, VUpGrade)
        /// </summary>
        public string strMemo
        {
            get { return _strMemo; }
            set
            {
                if (_strMemo != value)
                {
                    _strMemo = value;
                    base.OnPropertyChanged("strMemo");
                }
            }
        }
    }
}
