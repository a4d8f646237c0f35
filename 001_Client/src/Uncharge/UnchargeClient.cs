namespace Client.Uncharge {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class UnchargeClient : System.ServiceModel.ClientBase<Client.Uncharge.IUncharge>, Client.Uncharge.IUncharge {
        
        public UnchargeClient() {
        }
        
        public UnchargeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public UnchargeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UnchargeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UnchargeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void Uncharge_ClearUnCharge(string strOperateman, int intApartmentInfoID) {
            base.Channel.Uncharge_ClearUnCharge(strOperateman, intApartmentInfoID);
        }
        
        public Model.ViewUnCharge[] Uncharge_GetViewUnchargeList(int intApartmentInfoID, int[] listBuildingID, int[] ListChargeSettingID, System.Nullable<int> intYearMonth, System.Nullable<int> intChargeType, string strHouseCode, System.Nullable<int> intUnChargeID, System.Nullable<System.DateTime> dtmInputDate) {
            return base.Channel.Uncharge_GetViewUnchargeList(intApartmentInfoID, listBuildingID, ListChargeSettingID, intYearMonth, intChargeType, strHouseCode, intUnChargeID, dtmInputDate);
        }
        
        public void Uncharge_AddBatch(bool blnIsPrepay, string strHouseCode, int intApartmentInfoID, int[] listBuildingID, int[] listClientID, int intChargeSettingID, System.Nullable<decimal> decUnitPrice, System.Nullable<Model.EntityUnCharge.EnumCountType> enumCountType, System.Nullable<decimal> decPeriod, System.Nullable<decimal> decShouldMoney, System.Nullable<System.DateTime> dtmStartDate, System.Nullable<System.DateTime> dtmEndDate, string strMemo) {
            base.Channel.Uncharge_AddBatch(blnIsPrepay, strHouseCode, intApartmentInfoID, listBuildingID, listClientID, intChargeSettingID, decUnitPrice, enumCountType, decPeriod, decShouldMoney, dtmStartDate, dtmEndDate, strMemo);
        }
        
        public void Uncharge_DeleteByIDs(int[] listUnChargeID) {
            base.Channel.Uncharge_DeleteByIDs(listUnChargeID);
        }
        
        public void Uncharge_DeleteByUnChargeID(int intUnChargeID) {
            base.Channel.Uncharge_DeleteByUnChargeID(intUnChargeID);
        }
        
        public Model.EntityUnCharge Uncharge_GetByUnChargeID(int intUnChargeID) {
            return base.Channel.Uncharge_GetByUnChargeID(intUnChargeID);
        }
        
        public Model.ViewUnCharge Uncharge_UpdateUnCharge(Model.EntityUnCharge objEntityUnCharge) {
            return base.Channel.Uncharge_UpdateUnCharge(objEntityUnCharge);
        }
        
        public System.Collections.Generic.Dictionary<int, string> Uncharge_ImportUnchargeFromExcel(int intApartmentInfoID, Model.ViewImportUnChargeByMoney[] listViewImportUnCharge) {
            return base.Channel.Uncharge_ImportUnchargeFromExcel(intApartmentInfoID, listViewImportUnCharge);
        }
        
        public void Uncharge_AddUnCharge(Model.EntityUnCharge objEntityUnCharge) {
            base.Channel.Uncharge_AddUnCharge(objEntityUnCharge);
        }
    }
}
