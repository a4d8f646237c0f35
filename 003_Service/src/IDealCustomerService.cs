/*
 * Declares the WCF contract for the handling record of a complaint, looked up by complaint id and
 * updated as a whole entity.
 */
using System.Web;
using System.ServiceModel;
using Model;

namespace Service
{
    /// <summary>
    /// No insert or delete is declared, so this contract only reads and updates existing records.
    /// </summary>
    [ServiceContract]
    public interface IDealCustomerService
    {
        /// <summary>
        ///  根据客服投诉id获取处理记录数据
        /// </summary>
        [OperationContract]
        EntityDealCustomerService DealCustomerService_GetByCustomerServiceID(int intCustomerServiceID);
        /// <summary>
        ///  更新处理记录
        /// </summary>
        [OperationContract]
        void DealCustomerService_Update(EntityDealCustomerService objEntityDealCustomerService);
    }
}
