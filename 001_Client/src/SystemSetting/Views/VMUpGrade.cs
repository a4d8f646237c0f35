using Model;

namespace Client.SystemSetting.Views
{
    /// <summary>
    /// 升级：the dongle's contents to edit; Read loads them from the dongle, Save writes them back.
    /// </summary>
    public class VMUpGrade : ViewModelBase
    {
        private EntityDogInfo _objEntityDogInfo;

        public VMUpGrade()
        {
            objEntityDogInfo = new EntityDogInfo();
        }

        /// <summary>
        /// 加密狗信息
        /// </summary>
        public EntityDogInfo objEntityDogInfo
        {
            get { return _objEntityDogInfo; }
            set
            {
                _objEntityDogInfo = value;
                OnPropertyChanged("objEntityDogInfo");
            }
        }

        /// <summary>
        /// 读取 (with no dongle dtmBuyDate stays in year 1)
        /// </summary>
        public void Read()
        {
            objEntityDogInfo = Gloabal.ApartmentServer.ApartmentInfo_GetDogInfo();
        }

        /// <summary>
        /// 写入; the server refuses (throws) when no dongle takes the write.
        /// </summary>
        public void Save()
        {
            Gloabal.ApartmentServer.ApartmentInfo_SaveDogInfo(objEntityDogInfo);
        }
    }
}
