using System.Collections.Generic;
using System.Windows;
using Model;

namespace Client.ChargeSettingManage.Views
{
    /// <summary>
    /// description：添加收费标准 viewModel. The window writes the money mode into AddedSettingDetail.decMoney.
    /// </summary>
    public class VMAddChargeSettingDetail : ViewModelBase
    {
        private EntityChargeSettingDetail _AddedSettingDetail;

        public VMAddChargeSettingDetail(int intChargeSettingID)
        {
            EntityChargeSetting = Gloabal.ApartmentServer.ChargeSetting_GetByID(intChargeSettingID);
            listCountType = Gloabal.GetCountTypePair();
            listIntervalMonth = GetIntervalMonthPair();
            Reset();
        }

        /// <summary>
        /// 所属收费项目
        /// </summary>
        public EntityChargeSetting EntityChargeSetting { get; set; }

        /// <summary>
        /// 正在添加的收费标准
        /// </summary>
        public EntityChargeSettingDetail AddedSettingDetail
        {
            get { return _AddedSettingDetail; }
            set { _AddedSettingDetail = value; }
        }

        /// <summary>
        /// 计量方式 (1..11)
        /// </summary>
        public List<KeyValuePair<int, string>> listCountType { get; set; }

        /// <summary>
        /// 收费周期 (months)
        /// </summary>
        public List<KeyValuePair<int, string>> listIntervalMonth { get; set; }

        /// <summary>
        /// The period is asked for periodic settings (type 1) only.
        /// </summary>
        public Visibility PeriodVisibility
        {
            get
            {
                return EntityChargeSetting.intChargeType == (int)EntityChargeSetting.EnumChargetype.周期性费用 ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        public void Save()
        {
            Gloabal.ApartmentServer.ChargeSettingDetail_Insert(Gloabal.LoginUser.strRealName, AddedSettingDetail);
        }

        /// <summary>
        /// 继续添加: a new empty standard of the same setting (standard mode).
        /// </summary>
        public void Reset()
        {
            AddedSettingDetail = new EntityChargeSettingDetail()
            {
                intChargeSettingID = EntityChargeSetting.intChargeSettingID,
                decMoney = -1
            };
            OnPropertyChanged("AddedSettingDetail");
        }

        /// <summary>
        /// 收费周期的选项: 1 to 12 months.
        /// </summary>
        internal static List<KeyValuePair<int, string>> GetIntervalMonthPair()
        {
            List<KeyValuePair<int, string>> list = new List<KeyValuePair<int, string>>();
            for (int i = 1; i <= 12; i++)
            {
                list.Add(new KeyValuePair<int, string>(i, i + "个月"));
            }
            return list;
        }
    }
}
