namespace Client.Service
{
    /// <summary>
    /// 海纳云相关信息（w_ClientEllavioRelated）服务代理
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "3.0.0.0")]
    public class ClientEllavioRelatedClient : System.ServiceModel.ClientBase<Client.Service.IClientEllavioRelated>, Client.Service.IClientEllavioRelated
    {
        public ClientEllavioRelatedClient()
        {
        }
        public ClientEllavioRelatedClient(string endpointConfigurationName) : 
                base(endpointConfigurationName)
        {
        }
        public ClientEllavioRelatedClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        public ClientEllavioRelatedClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress)
        {
        }
        public ClientEllavioRelatedClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress)
        {
        }
        
        public Client.Model.EntityClientEllavioRelated ClientEllavioRelated_GetByResidentID(string strResidentId, string strAddressIds)
        {
            return base.Channel.ClientEllavioRelated_GetByResidentID(strResidentId, strAddressIds);
        }
        
        public string ClientEllavioRelated_BindResidentToGalderix(
                    int intApartmentInfoID, 
                    string strResidentId, 
                    string strHouseCode, 
                    string strAddressIds)
        {
            return base.Channel.ClientEllavioRelated_BindResidentToGalderix(intApartmentInfoID, strResidentId, strHouseCode, strAddressIds);
        }
        
        public string ClientEllavioRelated_UnbindResidentFromGalderix(string strResidentId, string strAddressIds)
        {
            return base.Channel.ClientEllavioRelated_UnbindResidentFromGalderix(strResidentId, strAddressIds);
        }
        
        public string[] ClientEllavioRelated_GetBindHouseCode(string[] listResidentId)
        {
            return base.Channel.ClientEllavioRelated_GetBindHouseCode(listResidentId);
        }
        
        public Client.Model.EntityClientEllavioRelated[] ClientEllavioRelated_GetClientListByResidentID(string strResidentId)
        {
            return base.Channel.ClientEllavioRelated_GetClientListByResidentID(strResidentId);
        }
    }
}
