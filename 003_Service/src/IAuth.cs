/*
 * Declares the WCF contract for reading permission entries, either the full list or those tied to
 * one user id.
 */
using System.Collections.Generic;
using System.Web;
using System.ServiceModel;
using Model;

namespace Service
{
    /// <summary>
    /// Both operations are read-only queries returning List&lt;EntityAuth&gt;.
    /// </summary>
    [ServiceContract]
    public interface IAuth
    {
        /// <summary>
        /// 获取权限列表
        /// </summary>
        [OperationContract]
        List<EntityAuth> Auth_GetList();
        /// <summary>
        /// 根据用户ID获取权限列表
        /// </summary>
        [OperationContract]
        List<EntityAuth> Auth_GetByUserInfoID(int intUserInfoID);
    }
}
