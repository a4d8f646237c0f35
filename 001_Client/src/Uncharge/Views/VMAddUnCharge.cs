using System;
using System.Collections.Generic;
using Model;

namespace Client.UnCharge.Views
{
    /// <summary>
    /// 新增挂账 viewModel: one arrears entry of one client.
    /// </summary>
    public class VMAddUnCharge : ViewModelBase
    {
        private EntityUnCharge _AddUnCharge;

        public VMAddUnCharge()
        {
            listChargeSetting = Gloabal.ListChargeSetting;
            AddUnCharge = new EntityUnCharge();
        }

        /// <summary>
        /// 客户编号
        /// </summary>
        public string strHouseCode { get; set; }

        /// <summary>
        /// 收费项目列表
        /// </summary>
        public List<EntityChargeSetting> listChargeSetting { get; set; }

        /// <summary>
        /// 选择的收费项目
        /// </summary>
        public EntityChargeSetting SelectedChargeSetting { get; set; }

        /// <summary>
        /// 新增的挂账
        /// </summary>
        public EntityUnCharge AddUnCharge
        {
            get { return _AddUnCharge; }
            set { _AddUnCharge = value; }
        }

        /// <summary>
        /// 保存: the entry of the client, of the setting's charge type, in the month of its start date.
        /// </summary>
        public void Save(int intClientID)
        {
            AddUnCharge.intClientID = intClientID;
            AddUnCharge.intChargeSettingID = SelectedChargeSetting.intChargeSettingID;
            AddUnCharge.intChargeType = SelectedChargeSetting.intChargeType;
            AddUnCharge.intYearMonth = EnumHelper.intYearMonth(AddUnCharge.dtmStartDate ?? DateTime.Now);
            AddUnCharge.dtmInputDate = DateTime.Now;
            Gloabal.ApartmentServer.Uncharge_AddUnCharge(AddUnCharge);
        }
    }
}
