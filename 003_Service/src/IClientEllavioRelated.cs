using System.Collections.Generic;
using System.Web;
using System.ServiceModel;
using Model;

namespace Service
{
    /// <summary>
    /// Links between terminal residents and estate clients. Resident ids and address ids travel as
    /// strings. Lookup and unbinding take both ids, while
    /// ClientEllavioRelated_GetClientListByResidentID takes only the resident id.
    /// </summary>
    [ServiceContract]
    public interface IClientEllavioRelated
    {
        /// <summary>
        /// 根据金诺ID获取该用户绑定信息
        /// </summary>
        [OperationContract]
        EntityClientEllavioRelated ClientEllavioRelated_GetByResidentID(string strResidentId, string strAddressIds);
        /// <summary>
        /// 绑定终端机到金诺
        /// </summary>
        [OperationContract]
        string ClientEllavioRelated_BindResidentToGalderix(int intApartmentInfoID, string strResidentId, string strHouseCode, string strAddressIds);
        /// <summary>
        /// 解绑终端机到金诺
        /// </summary>
        [OperationContract]
        string ClientEllavioRelated_UnbindResidentFromGalderix(string strResidentId, string strAddressIds);
        /// <summary>
        /// 根据earlyid获取所有绑定了终端机的房号
        /// </summary>
        [OperationContract]
        List<string> ClientEllavioRelated_GetBindHouseCode(List<string> listResidentId);
        /// <summary>
        /// 根据终端机ID获取已绑定的小区客户列表
        /// </summary>
        [OperationContract]
        List<EntityClientEllavioRelated> ClientEllavioRelated_GetClientListByResidentID(string strResidentId);
    }
}
