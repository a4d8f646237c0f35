namespace Client.ServiceClient {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class OperateLogClient : System.ServiceModel.ClientBase<Client.ServiceClient.IOperateLog>, Client.ServiceClient.IOperateLog {
        
        public OperateLogClient() {
        }
        
        public OperateLogClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public OperateLogClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public OperateLogClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public OperateLogClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void OperateLog_ClearOperateLog(int intApartmentInfoID) {
            base.Channel.OperateLog_ClearOperateLog(intApartmentInfoID);
        }
        
        public Model.ViewOperateLog[] OperateLog_GetOperateLogList(int intApartmentInfoID, System.Nullable<System.DateTime> dtmStartDate, System.Nullable<System.DateTime> dtmEndDate, string strOperateType, string strOperateMan, string strKeyWord) {
            return base.Channel.OperateLog_GetOperateLogList(intApartmentInfoID, dtmStartDate, dtmEndDate, strOperateType, strOperateMan, strKeyWord);
        }
        
        public void OperateLog_DeleteByIDs(int[] listOperateLogIDs) {
            base.Channel.OperateLog_DeleteByIDs(listOperateLogIDs);
        }
        
        public void OperateLog_InsertOperateLog(string strOperateType, string strOperateMan, string strContent, int intApartmentInfoID) {
            base.Channel.OperateLog_InsertOperateLog(strOperateType, strOperateMan, strContent, intApartmentInfoID);
        }
    }
}
