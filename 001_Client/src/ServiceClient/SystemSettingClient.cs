namespace Client.ServiceClient {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class SystemSettingClient : System.ServiceModel.ClientBase<Client.ServiceClient.ISystemSetting>, Client.ServiceClient.ISystemSetting {
        
        public SystemSettingClient() {
        }
        
        public SystemSettingClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public SystemSettingClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SystemSettingClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SystemSettingClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public Model.ViewFileInfo[] SystemSetting_GetBackedFile() {
            return base.Channel.SystemSetting_GetBackedFile();
        }
        
        public void SystemSetting_BackDataBase(string strFileName) {
            base.Channel.SystemSetting_BackDataBase(strFileName);
        }
        
        public void SystemSetting_DeleteBakFile(string strDeleteFileName) {
            base.Channel.SystemSetting_DeleteBakFile(strDeleteFileName);
        }
        
        public string SystemSetting_GetBakDirectory() {
            return base.Channel.SystemSetting_GetBakDirectory();
        }
        
        public string SystemSetting_QueryBalance(string strUserName, string strPwd) {
            return base.Channel.SystemSetting_QueryBalance(strUserName, strPwd);
        }
        
        public System.Data.DataSet SystemSetting_GetTableBySql(string strSql) {
            return base.Channel.SystemSetting_GetTableBySql(strSql);
        }
        
        public int SystemSetting_ExeSql(string strSql) {
            return base.Channel.SystemSetting_ExeSql(strSql);
        }
    }
}
