/*
 * Loads one standard and its parent setting by id, offers the same count-type and period choices
 * as the add screen, and decodes the standard's money mode from decMoney into four read-only flags
 * plus the specified amount as text. The flags read EditedSettingDetail directly and raise no
 * notifications, so the radios start from the loaded value while the window writes any change
 * straight into decMoney. Save sends the whole edited entity with the logged-in user's name.
 */
using System.Collections.Generic;
using System.Windows;
using Model;

namespace Client.ChargeSettingManage.Views
{
    /// <summary>
    /// description：修改收费标准 viewModel. The window writes the money mode into EditedSettingDetail.decMoney.
    /// </summary>
    public class VMEditChargeSettingDetail : ViewModelBase
    {
        public VMEditChargeSettingDetail(int intChargeSettingDetailID)
        {
            EditedSettingDetail = Gloabal.ApartmentServer.ChargeSettingDetail_GetByID(intChargeSettingDetailID);
            // Must follow the standard's load, because the parent id comes from it;
            // PeriodVisibility reads this parent.
            ParentEntityChargeSetting = Gloabal.ApartmentServer.ChargeSetting_GetByID(EditedSettingDetail.intChargeSettingID);
            listCountType = Gloabal.GetCountTypePair();
            listIntervalMonth = VMAddChargeSettingDetail.GetIntervalMonthPair();
        }

        /// <summary>
        /// 所属收费项目
        /// </summary>
        public EntityChargeSetting ParentEntityChargeSetting { get; set; }

        /// <summary>
        /// 正在修改的收费标准
        /// </summary>
        public EntityChargeSettingDetail EditedSettingDetail { get; set; }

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
                return ParentEntityChargeSetting.intChargeType == (int)EntityChargeSetting.EnumChargetype.周期性费用 ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        #region the mode the standard had when loaded (the radios start from these)
        public bool blnMoneyType_Standard
        {
            get { return EditedSettingDetail.decMoney == -1; }
        }

        public bool blnMoneyType_Formula
        {
            get { return EditedSettingDetail.decMoney == -2; }
        }

        public bool blnMoneyType_Perclient
        {
            get { return EditedSettingDetail.decMoney == -3; }
        }

        public bool blnMoneyType_Specify
        {
            // Any other value counts as specified, for example 0 or 80.
            get { return !blnMoneyType_Standard && !blnMoneyType_Formula && !blnMoneyType_Perclient; }
        }

        /// <summary>
        /// 指定金额 as text, empty in the other modes
        /// </summary>
        public string strSpecifyMoney
        {
            // For example, a decMoney of 80.00 shows as "80"; in the -1, -2 and -3 modes it is
            // empty.
            get { return blnMoneyType_Specify ? EditedSettingDetail.decMoney.ToString("G29") : string.Empty; }
        }
        #endregion

        /// <summary>
        /// 保存
        /// </summary>
        public void Save()
        {
            Gloabal.ApartmentServer.ChargeSettingDetail_Update(Gloabal.LoginUser.strRealName, EditedSettingDetail);
        }
    }
}
