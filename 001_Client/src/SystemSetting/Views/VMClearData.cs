namespace Client.SystemSetting.Views
{
    /// <summary>
    /// 清空数据：which kinds of the current compound's data to clear; Clear runs the ticked ones.
    /// </summary>
    public class VMClearData : ViewModelBase
    {
        /// <summary>
        /// 收费记录 (charge batches, their lines and prepayments)
        /// </summary>
        public bool blnChargeBatch { get; set; }

        /// <summary>
        /// 挂账 (uncharged items)
        /// </summary>
        public bool blnUnCharge { get; set; }

        /// <summary>
        /// 客户帐户余额
        /// </summary>
        public bool blnClientAccount { get; set; }

        /// <summary>
        /// 客服记录
        /// </summary>
        public bool blnCustomerService { get; set; }

        /// <summary>
        /// 车位资料
        /// </summary>
        public bool blnParkInfo { get; set; }

        /// <summary>
        /// 客户资料 (houses with their clients; the buildings stay)
        /// </summary>
        public bool blnClientInfo { get; set; }

        /// <summary>
        /// 收费项目
        /// </summary>
        public bool blnChargeSetting { get; set; }

        /// <summary>
        /// 操作日志
        /// </summary>
        public bool blnOperateLog { get; set; }

        public bool blnAnyChecked
        {
            get
            {
                return blnChargeBatch || blnUnCharge || blnClientAccount || blnCustomerService || blnParkInfo
                    || blnClientInfo || blnChargeSetting || blnOperateLog;
            }
        }

        /// <summary>
        /// 清空：the charges first, then what they point at, the log last.
        /// </summary>
        public void Clear()
        {
            string strOperateman = Gloabal.LoginUser.strRealName;
            int intApartmentInfoID = Gloabal.intApartmentInfoID;
            if (blnChargeBatch)
            {
                Gloabal.ApartmentServer.ChargeBatch_ClearChargeBatchData(strOperateman, intApartmentInfoID);
            }
            if (blnUnCharge)
            {
                Gloabal.ApartmentServer.Uncharge_ClearUnCharge(strOperateman, intApartmentInfoID);
            }
            if (blnClientAccount)
            {
                Gloabal.ApartmentServer.ClientAccount_ClearAccount(strOperateman, intApartmentInfoID);
            }
            if (blnCustomerService)
            {
                Gloabal.ApartmentServer.CustomerService_ClearService(strOperateman, intApartmentInfoID);
            }
            if (blnParkInfo)
            {
                Gloabal.ApartmentServer.ParkArea_ClearParkInfo(intApartmentInfoID);
            }
            if (blnClientInfo)
            {
                Gloabal.ApartmentServer.Client_ClearClientInfo(strOperateman, intApartmentInfoID);
                Gloabal.RefreshHousecode();
            }
            if (blnChargeSetting)
            {
                Gloabal.ApartmentServer.ChargeSetting_ClearChargeSetting(strOperateman, intApartmentInfoID);
                Gloabal.ListChargeSetting = Gloabal.ApartmentServer.ChargeSetting_GetList(intApartmentInfoID);
            }
            if (blnOperateLog)
            {
                Gloabal.ApartmentServer.OperateLog_ClearOperateLog(intApartmentInfoID);
            }
        }
    }
}
