namespace Client.ParkArea {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class ParkAreaClient : System.ServiceModel.ClientBase<Client.ParkArea.IParkArea>, Client.ParkArea.IParkArea {
        
        public ParkAreaClient() {
        }
        
        public ParkAreaClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ParkAreaClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ParkAreaClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ParkAreaClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public Model.EntityParkArea[] ParkArea_GetList() {
            return base.Channel.ParkArea_GetList();
        }
        
        public Model.EntityParkArea ParkArea_GetByID(int intParkAreaID) {
            return base.Channel.ParkArea_GetByID(intParkAreaID);
        }
        
        public void ParkArea_DeleteByID(string strOperateman, int intParkAreaID) {
            base.Channel.ParkArea_DeleteByID(strOperateman, intParkAreaID);
        }
        
        public void ParkArea_Insert(Model.EntityParkArea objEntityParkArea) {
            base.Channel.ParkArea_Insert(objEntityParkArea);
        }
        
        public void ParkArea_Update(Model.EntityParkArea objEntityParkArea) {
            base.Channel.ParkArea_Update(objEntityParkArea);
        }
        
        public Model.EntityParkArea[] ParkArea_GetParkAreaByApartmentInfoID(int intApartmentInfoID) {
            return base.Channel.ParkArea_GetParkAreaByApartmentInfoID(intApartmentInfoID);
        }
        
        public void ParkArea_SortParkArea(System.Collections.Generic.Dictionary<int, int> dicSort) {
            base.Channel.ParkArea_SortParkArea(dicSort);
        }
        
        public void ParkArea_ClearParkInfo(int intApartmentInfoID) {
            base.Channel.ParkArea_ClearParkInfo(intApartmentInfoID);
        }
    }
}
