/*
 * Declares the WCF contract for related clients and the amounts linked to them.
 */
using System.Collections.Generic;
using System.Web;
using System.ServiceModel;
using Model;

namespace Service
{
    /// <summary>
    /// ClientRelated_UpdateClientRelated takes client ids as one string instead of a
    /// List&lt;int&gt;, so the caller must build that string in the form the service parses.
    /// </summary>
    [ServiceContract]
    public interface IClientRelated
    {
        /// <summary>
        /// 根据客户Id获取关联客户信息以及相关联的金额
        /// </summary>
        [OperationContract]
        List<ViewClientRelated> ClientRelated_GetByClientID(int intClientID, int intApartmentInfoID, bool blnUpdateMoney);
        /// <summary>
        /// 更新关联金额信息
        /// </summary>
        [OperationContract]
        void ClientRelated_UpdateClientRelated(string strClientIDs, int intApartmentInfoID);
    }
}
