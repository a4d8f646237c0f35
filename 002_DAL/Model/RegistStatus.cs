namespace Model
{
    /// <summary>
    /// 注册状态：the licence check's answer (ApartmentInfo_IsRegisted). Without a real dongle or key the status is
    /// Unregistered: login goes on, and the unpaid copy's 50-client limit stays (VAddClient, ImportClientInfo).
    /// </summary>
    public class RegistStatus
    {
        /// <summary>
        /// 注册状态. Unregistered is 0, so a status that nobody set never lifts a limit.
        /// </summary>
        public enum EnumRegistStatus
        {
            /// <summary>
            /// 未注册：no dongle and no key; may log in, at most 50 clients
            /// </summary>
            Unregistered = 0,
            /// <summary>
            /// 企业版 (no client limit when adding a client)
            /// </summary>
            CorporateVersion,
            /// <summary>
            /// 免费版 (no client limit when adding a client)
            /// </summary>
            FreeVersion,
            /// <summary>
            /// 已购买 (no client limit when importing)
            /// </summary>
            HavedPurchase,
            /// <summary>
            /// 已购买年服务 (no client limit when importing)
            /// </summary>
            HavedBoughtYearService,
            /// <summary>
            /// 外部系统连接提前到期：login shows strErrorMessage and goes on
            /// </summary>
            外部系统连接提前到期,
            // The statuses below refuse the login: VLogin shows strErrorMessage and closes.
            局域网广播IP丢失,
            局域网IP丢失,
            外部连接IP丢失,
            注册阶段因网络原因导入注册正式码,
            验证注册外部连接IP发现多台宿舍,
            无效注册码,
            无法连接到注册服务器进行注册码校验
        }

        /// <summary>
        /// 状态
        /// </summary>
        public EnumRegistStatus m_EnumRegistStatus { get; set; }

        /// <summary>
        /// 提示信息, shown by the login for the refusing statuses and 外部系统连接提前到期
        /// </summary>
        public string strErrorMessage { get; set; }
    }
}
