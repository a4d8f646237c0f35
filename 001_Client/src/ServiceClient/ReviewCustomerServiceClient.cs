namespace Client.ServiceClient {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class ReviewCustomerServiceClient : System.ServiceModel.ClientBase<Client.ServiceClient.IReviewCustomerService>, Client.ServiceClient.IReviewCustomerService {
        
        public ReviewCustomerServiceClient() {
        }
        
        public ReviewCustomerServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ReviewCustomerServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ReviewCustomerServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ReviewCustomerServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public Model.EntityReviewCustomerService ReviewCustomerService_GetByCustomerServiceID(int intCustomerServiceID) {
            return base.Channel.ReviewCustomerService_GetByCustomerServiceID(intCustomerServiceID);
        }
        
        public void ReviewCustomerService_Update(Model.EntityReviewCustomerService objEntityReviewCustomerService) {
            base.Channel.ReviewCustomerService_Update(objEntityReviewCustomerService);
        }
    }
}
