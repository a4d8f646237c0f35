namespace Client.ParkUser {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class ParkUserClient : System.ServiceModel.ClientBase<Client.ParkUser.IParkUser>, Client.ParkUser.IParkUser {
        
        public ParkUserClient() {
        }
        
        public ParkUserClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ParkUserClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ParkUserClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ParkUserClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public Model.EntityParkUser[] ParkUser_GetList() {
            return base.Channel.ParkUser_GetList();
        }
        
        public Model.EntityParkUser ParkUser_GetByID(int intParkUserID) {
            return base.Channel.ParkUser_GetByID(intParkUserID);
        }
        
        public void ParkUser_DeleteByID(int intParkUserID) {
            base.Channel.ParkUser_DeleteByID(intParkUserID);
        }
        
        public void ParkUser_Insert(Model.EntityParkUser objEntityParkUser) {
            base.Channel.ParkUser_Insert(objEntityParkUser);
        }
        
        public void ParkUser_Update(Model.EntityParkUser objEntityParkUser) {
            base.Channel.ParkUser_Update(objEntityParkUser);
        }
        
        public Model.ViewParkUser[] ParkUser_GetViewParkUserList(int intApartmentInfoID, System.Nullable<int> intParkAreaID, string strParkCode, string strHouseCode, string strCarOwnerName, string strCarMemo, System.Nullable<int> intParkStatus, string strCarLicence) {
            return base.Channel.ParkUser_GetViewParkUserList(intApartmentInfoID, intParkAreaID, strParkCode, strHouseCode, strCarOwnerName, strCarMemo, intParkStatus, strCarLicence);
        }
        
        public string ParkUser_AddParkInfoAndUser(int intApartmentInfoID, string strHouseCode, Model.EntityParkInfo AddedParkInfo, Model.EntityParkUser AddedParkUser) {
            return base.Channel.ParkUser_AddParkInfoAndUser(intApartmentInfoID, strHouseCode, AddedParkInfo, AddedParkUser);
        }
        
        public Model.EntityParkUser[] ParkUser_GetListByParkInfoID(int intParkInfoID) {
            return base.Channel.ParkUser_GetListByParkInfoID(intParkInfoID);
        }
        
        public string ParkUser_EditParkInfoAndUser(int intApartmentInfoID, string strHouseCode, Model.EntityParkInfo EditedParkInfo, Model.EntityParkUser EditedParkUser) {
            return base.Channel.ParkUser_EditParkInfoAndUser(intApartmentInfoID, strHouseCode, EditedParkInfo, EditedParkUser);
        }
        
        public void ParkUser_SetCurrentLiving(int intParkUserID) {
            base.Channel.ParkUser_SetCurrentLiving(intParkUserID);
        }
        
        public Model.ViewSortParkUser[] ParkUser_GetSortParkUser(int intApartmentInfoID) {
            return base.Channel.ParkUser_GetSortParkUser(intApartmentInfoID);
        }
        
        public void ParkUser_SortParkInfo(System.Collections.Generic.Dictionary<int, int> dicSort) {
            base.Channel.ParkUser_SortParkInfo(dicSort);
        }
        
        public void ParkUser_SetBatchBeginDate(int[] listParkUserID, System.DateTime dtmBeginDate) {
            base.Channel.ParkUser_SetBatchBeginDate(listParkUserID, dtmBeginDate);
        }
        
        public void ParkUser_SetBatchEndDate(int[] listParkUserID, System.DateTime dtmEndDate) {
            base.Channel.ParkUser_SetBatchEndDate(listParkUserID, dtmEndDate);
        }
    }
}
