namespace Client.ServiceClient {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class PrintTemplateClient : System.ServiceModel.ClientBase<Client.ServiceClient.IPrintTemplate>, Client.ServiceClient.IPrintTemplate {
        
        public PrintTemplateClient() {
        }
        
        public PrintTemplateClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public PrintTemplateClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PrintTemplateClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public PrintTemplateClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public Model.EntityPrintTemplate[] PrintTemplate_GetList() {
            return base.Channel.PrintTemplate_GetList();
        }
        
        public string PrintTemplate_DownLoadFile(string strFileName) {
            return base.Channel.PrintTemplate_DownLoadFile(strFileName);
        }
        
        public void PrintTemplate_SaveFile(string strFileName, string strContent) {
            base.Channel.PrintTemplate_SaveFile(strFileName, strContent);
        }
        
        public void PrintTemplate_SaveTemplate(Model.EntityPrintTemplate objEntityPrintTemplate) {
            base.Channel.PrintTemplate_SaveTemplate(objEntityPrintTemplate);
        }
    }
}
