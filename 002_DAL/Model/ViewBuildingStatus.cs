/*
 * Holds one count from the occupancy statistics: a building name, a status given as text, and how
 * many houses have it. Setters raise PropertyChanged only when the value actually changes.
 */
using System;

namespace Model
{
    /// <summary>
    /// 入住状态统计 (House_GetBuildingStatusList): the number of houses of one building in one status.
    /// </summary>
    public class ViewBuildingStatus : ModelBase
    {
        /// <summary>
        /// An empty constructor without an explicit base call still runs ModelBase(), so TableName
        /// and PkName stay null.
        /// </summary>
        public ViewBuildingStatus() { }

        private string _strBuildingName;
        private string _strBuildingStatus;
        private int _intCount;

        /// <summary>
        /// 楼宇名称
        /// </summary>
        public string strBuildingName
        {
            get { return _strBuildingName; }
            set
            {
                if (_strBuildingName != value)
                {
                    _strBuildingName = value;
                    base.OnPropertyChanged("strBuildingName");
                }
            }
        }

        /// <summary>
        /// 入住状态（文字）
        /// </summary>
        public string strBuildingStatus
        {
            get { return _strBuildingStatus; }
            set
            {
                if (_strBuildingStatus != value)
                {
                    _strBuildingStatus = value;
                    base.OnPropertyChanged("strBuildingStatus");
                }
            }
        }

        /// <summary>
        /// 房屋数
        /// </summary>
        public int intCount
        {
            get { return _intCount; }
            set
            {
                // Setting intCount to 3 twice raises the event once: the second call finds the
                // same value and returns.
                if (_intCount != value)
                {
                    _intCount = value;
                    base.OnPropertyChanged("intCount");
                }
            }
        }
    }
}
