namespace Client.Views
{
    public class VMServerSetting : ViewModelBase
    {
        public VMServerSetting()
        {
            objClientProfile = ClientProfile.Read();
        }

        /// <summary>
        /// 配置信息：read from sys.dll, written back by Save.
        /// </summary>
        public ClientProfile objClientProfile { get; set; }

        /// <summary>
        /// 服务器类型：one property per radio button, true while the profile holds that type; checking a button sets it.
        /// </summary>
        public bool blnSingleComputer
        {
            get { return objClientProfile.enumServerType == ClientProfile.EnumServerType.SingleComputer; }
            set { SetServerType(value, ClientProfile.EnumServerType.SingleComputer); }
        }

        public bool blnLocalNetwork
        {
            get { return objClientProfile.enumServerType == ClientProfile.EnumServerType.LocalNetwork; }
            set { SetServerType(value, ClientProfile.EnumServerType.LocalNetwork); }
        }

        public bool blnInternet
        {
            get { return objClientProfile.enumServerType == ClientProfile.EnumServerType.Internet; }
            set { SetServerType(value, ClientProfile.EnumServerType.Internet); }
        }

        private void SetServerType(bool blnChecked, ClientProfile.EnumServerType enumServerType)
        {
            if (blnChecked)
            {
                objClientProfile.enumServerType = enumServerType;
            }
        }

        /// <summary>
        /// 保存配置
        /// </summary>
        public void Save()
        {
            objClientProfile.Save();
        }
    }
}
