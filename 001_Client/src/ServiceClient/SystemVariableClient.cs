namespace Client.ServiceClient {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class SystemVariableClient : System.ServiceModel.ClientBase<Client.ServiceClient.ISystemVariable>, Client.ServiceClient.ISystemVariable {
        
        public SystemVariableClient() {
        }
        
        public SystemVariableClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public SystemVariableClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SystemVariableClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public SystemVariableClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public Model.EntitySystemVariable SystemVariable_GetBySystemVariableID(int intSystemVariableID) {
            return base.Channel.SystemVariable_GetBySystemVariableID(intSystemVariableID);
        }
        
        public void SystemVariable_Update(Model.EntitySystemVariable objEntitySystemVariable) {
            base.Channel.SystemVariable_Update(objEntitySystemVariable);
        }
    }
}
