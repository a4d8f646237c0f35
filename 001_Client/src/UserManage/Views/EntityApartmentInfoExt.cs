using Model;

namespace Client.UserManage.Views
{
    /// <summary>
    /// 小区勾选项：a compound with a tick, for the compound lists of the user dialogs.
    /// </summary>
    public class EntityApartmentInfoExt : ModelBase
    {
        public EntityApartmentInfoExt() : base(null, null) { }

        private EntityApartmentInfo _EntityApartmentInfo;
        private bool _blnIsChecked;

        public EntityApartmentInfo EntityApartmentInfo
        {
            get { return _EntityApartmentInfo; }
            set { _EntityApartmentInfo = value; }
        }

        /// <summary>
        /// 小区名称 (shown beside the tick)
        /// </summary>
        public string strApartmentName
        {
            get { return EntityApartmentInfo == null ? null : EntityApartmentInfo.strApartmentName; }
        }

        /// <summary>
        /// 是否勾选
        /// </summary>
        public bool blnIsChecked
        {
            get { return _blnIsChecked; }
            set
            {
                _blnIsChecked = value;
                base.OnPropertyChanged("blnIsChecked");
            }
        }
    }
}
