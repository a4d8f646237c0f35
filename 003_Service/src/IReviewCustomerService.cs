/*
 * Declares a two-operation WCF contract that reads a review record by customer-service ID and
 * writes an updated review entity back.
 */
using System.ServiceModel;
using Entity = Model;
namespace Service
{
    [ServiceContract]
    public interface IReviewCustomerService
    {
        [OperationContract]
        Entity.EntityReviewCustomerService ReviewCustomerService_GetByCustomerServiceID(int intCustomerServiceID);

        [OperationContract]
        void ReviewCustomerService_Update(Entity.EntityReviewCustomerService objEntityReviewCustomerService);
    }
}
