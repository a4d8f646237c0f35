/*
 * Declares the WCF contract for a client's family members: list, fetch, insert, update and delete
 * by family member id, and list by client id.
 */
using System.Collections.Generic;
using System.Web;
using System.ServiceModel;
using Model;

namespace Service
{
    /// <summary>
    /// None of these writes takes an operator name. Family members can also be sent in bulk through
    /// Client_AddHouseAndClient and Client_EditHouseAndClient, which take a
    /// List&lt;EntityFamilyMember&gt;.
    /// </summary>
    [ServiceContract]
    public interface IFamilyMember
    {
        /// <summary>
        /// 获取家庭成员列表
        /// </summary>
        [OperationContract]
        List<EntityFamilyMember> FamilyMember_GetList();
        /// <summary>
        /// 根据家庭成员id获取家庭成员对应列表
        /// </summary>
        [OperationContract]
        EntityFamilyMember FamilyMember_GetByID(int intFamilyMemberID);
        /// <summary>
        /// 根据家庭成员id删除家庭成员
        /// </summary>
        [OperationContract]
        void FamilyMember_DeleteByID(int intFamilyMemberID);
        /// <summary>
        /// 插入家庭成员
        /// </summary>
        [OperationContract]
        void FamilyMember_Insert(EntityFamilyMember objEntityFamilyMember);
        /// <summary>
        /// 根据家庭成员更新家庭成员
        /// </summary>
        [OperationContract]
        void FamilyMember_Update(EntityFamilyMember objEntityFamilyMember);
        /// <summary>
        /// 根据客户ID获取客户家庭成员列表
        /// </summary>
        [OperationContract]
        List<EntityFamilyMember> FamilyMember_GetByClientID(int intClientID);
    }
}
