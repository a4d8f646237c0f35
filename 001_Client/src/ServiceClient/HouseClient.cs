namespace Client.ServiceClient {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class HouseClient : System.ServiceModel.ClientBase<Client.ServiceClient.IHouse>, Client.ServiceClient.IHouse {
        
        public HouseClient() {
        }
        
        public HouseClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public HouseClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public HouseClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public HouseClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public Model.EntityHouse[] House_GetList() {
            return base.Channel.House_GetList();
        }
        
        public Model.EntityHouse House_GetByID(int intHouseID) {
            return base.Channel.House_GetByID(intHouseID);
        }
        
        public void House_DeleteByID(string strOperateman, int intHouseID) {
            base.Channel.House_DeleteByID(strOperateman, intHouseID);
        }
        
        public void House_DeleteByHouseIDs(string strOperateman, int[] listHouseID) {
            base.Channel.House_DeleteByHouseIDs(strOperateman, listHouseID);
        }
        
        public void House_Insert(Model.EntityHouse objEntityHouse) {
            base.Channel.House_Insert(objEntityHouse);
        }
        
        public void House_Update(Model.EntityHouse objEntityHouse) {
            base.Channel.House_Update(objEntityHouse);
        }
        
        public string[] House_GetCodes(int intApartmentInfoID) {
            return base.Channel.House_GetCodes(intApartmentInfoID);
        }
        
        public int House_GetTotalCount() {
            return base.Channel.House_GetTotalCount();
        }
        
        public void House_ImportClient(string strOperateman, Model.ViewClientImport[] listClientImport, int intApartmentInfoID) {
            base.Channel.House_ImportClient(strOperateman, listClientImport, intApartmentInfoID);
        }
        
        public bool House_IsExistHousecode(string strHouseCode, int intApartmentInfoID, System.Nullable<int> intExcludeHouseID) {
            return base.Channel.House_IsExistHousecode(strHouseCode, intApartmentInfoID, intExcludeHouseID);
        }
        
        public Model.EntityHouse House_GetHouseByClientID(int intClientID) {
            return base.Channel.House_GetHouseByClientID(intClientID);
        }
        
        public void House_SetBatchBuildingStatus(int[] listHouseID, int intBuildingStatus) {
            base.Channel.House_SetBatchBuildingStatus(listHouseID, intBuildingStatus);
        }
        
        public void House_SetBatchFloorArea(string strOperateman, int[] listHouseID, decimal decFloorArea) {
            base.Channel.House_SetBatchFloorArea(strOperateman, listHouseID, decFloorArea);
        }
        
        public void House_SetBatchInsideArea(string strOperateman, int[] listHouseID, decimal decInsideArea) {
            base.Channel.House_SetBatchInsideArea(strOperateman, listHouseID, decInsideArea);
        }
        
        public void House_SetBatchSharedArea(string strOperateman, int[] listHouseID, decimal decSharedArea) {
            base.Channel.House_SetBatchSharedArea(strOperateman, listHouseID, decSharedArea);
        }
        
        public Model.ViewBuildingStatus[] House_GetBuildingStatusList(int intApartmentInfoID) {
            return base.Channel.House_GetBuildingStatusList(intApartmentInfoID);
        }
        
        public void House_SetBatchBuildingID(int[] listHouseID, int intBuildingID) {
            base.Channel.House_SetBatchBuildingID(listHouseID, intBuildingID);
        }
    }
}
