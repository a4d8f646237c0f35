namespace Client.ServiceClient {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public class MeterClient : System.ServiceModel.ClientBase<Client.ServiceClient.IMeter>, Client.ServiceClient.IMeter {
        
        public MeterClient() {
        }
        
        public MeterClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public MeterClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MeterClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MeterClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public Model.ViewMeterInput[] Meter_GetMeterInputList(int intApartmentInfoID, int intYearMonth, int[] listChargeSettingID, int[] listBuildingID, string strHouseCode) {
            return base.Channel.Meter_GetMeterInputList(intApartmentInfoID, intYearMonth, listChargeSettingID, listBuildingID, strHouseCode);
        }
        
        public int Meter_SaveMeterData(Model.ViewMeterInput objViewMeterInput, int intYearMonth) {
            return base.Channel.Meter_SaveMeterData(objViewMeterInput, intYearMonth);
        }
        
        public string[] Meter_MoveDataToMonth(int[] listMeterID, int intNewYearMonth) {
            return base.Channel.Meter_MoveDataToMonth(listMeterID, intNewYearMonth);
        }
        
        public void Meter_EmptyData(int[] listMeterID) {
            base.Channel.Meter_EmptyData(listMeterID);
        }
        
        public Model.EntityMeter Meter_GetByMeterID(int intMeterID) {
            return base.Channel.Meter_GetByMeterID(intMeterID);
        }
        
        public System.Collections.Generic.Dictionary<int, string> Meter_ImportMeterDataFromExcel(int intApartmentInfoID, int intMeterYearMonth, bool blnReplaceData, Model.ViewImportMeter[] listViewImportMeterInfo) {
            return base.Channel.Meter_ImportMeterDataFromExcel(intApartmentInfoID, intMeterYearMonth, blnReplaceData, listViewImportMeterInfo);
        }
        
        public Model.ViewMeterInput[] Meter_GetMeterQueryList(int intApartmentInfoID, int intBeginYearMonth, int intEndYearMonth, int[] listChargeSettingID, int[] listBuildingID, string strHouseCode) {
            return base.Channel.Meter_GetMeterQueryList(intApartmentInfoID, intBeginYearMonth, intEndYearMonth, listChargeSettingID, listBuildingID, strHouseCode);
        }
    }
}
