namespace Client.ParkInfo {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class ParkInfoClient : System.ServiceModel.ClientBase<Client.ParkInfo.IParkInfo>, Client.ParkInfo.IParkInfo {
        
        public ParkInfoClient() {
        }
        
        public ParkInfoClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ParkInfoClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ParkInfoClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ParkInfoClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public Model.EntityParkInfo[] ParkInfo_GetList() {
            return base.Channel.ParkInfo_GetList();
        }
        
        public Model.EntityParkInfo ParkInfo_GetByID(int intParkInfoID) {
            return base.Channel.ParkInfo_GetByID(intParkInfoID);
        }
        
        public void ParkInfo_DeleteByID(int intParkInfoID) {
            base.Channel.ParkInfo_DeleteByID(intParkInfoID);
        }
        
        public void ParkInfo_Insert(Model.EntityParkInfo objEntityParkInfo) {
            base.Channel.ParkInfo_Insert(objEntityParkInfo);
        }
        
        public void ParkInfo_Update(Model.EntityParkInfo objEntityParkInfo) {
            base.Channel.ParkInfo_Update(objEntityParkInfo);
        }
        
        public void ParkInfo_DeleteByParkInfoID(int intParkInfoID) {
            base.Channel.ParkInfo_DeleteByParkInfoID(intParkInfoID);
        }
        
        public void ParkInfo_DeleteByParkInfoIDs(int[] listParkInfoID) {
            base.Channel.ParkInfo_DeleteByParkInfoIDs(listParkInfoID);
        }
        
        public void ParkInfo_SetBatchFloorArea(int[] listParkInfoID, decimal decFloorArea) {
            base.Channel.ParkInfo_SetBatchFloorArea(listParkInfoID, decFloorArea);
        }
        
        public void ParkInfo_SetBatchParkInfoStatus(int[] listParkInfoID, int intParkStatus) {
            base.Channel.ParkInfo_SetBatchParkInfoStatus(listParkInfoID, intParkStatus);
        }
        
        public void ParkInfo_SetBatchAreaID(int[] listParkInfoID, int intParkAreaID) {
            base.Channel.ParkInfo_SetBatchAreaID(listParkInfoID, intParkAreaID);
        }
        
        public string[] ParkInfo_GetParkCodes(int intApartmentInfoID) {
            return base.Channel.ParkInfo_GetParkCodes(intApartmentInfoID);
        }
        
        public void ParkInfo_ImportPark(Model.ViewParkImport[] listParkImport, int intApartmentInfoID) {
            base.Channel.ParkInfo_ImportPark(listParkImport, intApartmentInfoID);
        }
    }
}
