using System;


[System.ServiceModel.ServiceContractAttribute(ConfigurationName="IReviewCustomerService")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
public interface IReviewCustomerService
{
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReviewCustomerService/ReviewCustomerService_GetByCustomerServiceI" +
        "D", ReplyAction="http://tempuri.org/IReviewCustomerService/ReviewCustomerService_GetByCustomerServiceIDRespo" +
        "nse")]
    Model.EntityReviewCustomerService ReviewCustomerService_GetByCustomerServiceID(int intCustomerServiceID);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IReviewCustomerService/ReviewCustomerService_Update", ReplyAction="http://tempuri.org/IReviewCustomerService/ReviewCustomerService_UpdateResponse")]
    void ReviewCustomerService_Update(Model.EntityReviewCustomerService objEntityReviewCustomerService);
}
