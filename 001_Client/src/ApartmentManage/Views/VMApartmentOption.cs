namespace Client.ApartmentManage.Views
{
    /// <summary>
    /// 小区选项：the current compound's money decimals, whether change is kept as a prepayment, the prompt days
    /// of contracts and arrears, and whether serial numbers restart each day.
    /// </summary>
    public class VMApartmentOption : ViewModelBase
    {
        public VMApartmentOption()
        {
            int intApartmentInfoID = Gloabal.intApartmentInfoID;
            intMoneyDecimal = Gloabal.intMoneyDecimal;
            blnSaveChange = Gloabal.blnSaveChange;
            intContractPromptDays = Gloabal.ApartmentServer.TextValueConfig_GetContractPromptDays(intApartmentInfoID);
            intUnchargePromptDays = Gloabal.ApartmentServer.TextValueConfig_GetUnchargePromptDays(intApartmentInfoID);
            blnSnByDate = Gloabal.ApartmentServer.TextValueConfig_GetSnByDate(intApartmentInfoID);
        }

        /// <summary>
        /// 金额保留小数位数
        /// </summary>
        public int intMoneyDecimal { get; set; }

        /// <summary>
        /// 找零默认存为预交款
        /// </summary>
        public bool blnSaveChange { get; set; }

        /// <summary>
        /// 合同到期提前提示天数
        /// </summary>
        public int intContractPromptDays { get; set; }

        /// <summary>
        /// 欠费提前提示天数
        /// </summary>
        public int intUnchargePromptDays { get; set; }

        /// <summary>
        /// 流水号按日重排
        /// </summary>
        public bool blnSnByDate { get; set; }

        /// <summary>
        /// 保存 (the first two through Gloabal, which keeps its cache in step)
        /// </summary>
        public void Save()
        {
            int intApartmentInfoID = Gloabal.intApartmentInfoID;
            Gloabal.intMoneyDecimal = intMoneyDecimal;
            Gloabal.blnSaveChange = blnSaveChange;
            Gloabal.ApartmentServer.TextValueConfig_SetContractPromptDays(intApartmentInfoID, intContractPromptDays);
            Gloabal.ApartmentServer.TextValueConfig_SetUnchargePromptDays(intApartmentInfoID, intUnchargePromptDays);
            Gloabal.ApartmentServer.TextValueConfig_SetSnByDate(intApartmentInfoID, blnSnByDate);
        }
    }
}
