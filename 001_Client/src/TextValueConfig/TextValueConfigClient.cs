namespace Client.TextValueConfig {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class TextValueConfigClient : System.ServiceModel.ClientBase<Client.TextValueConfig.ITextValueConfig>, Client.TextValueConfig.ITextValueConfig {
        
        public TextValueConfigClient() {
        }
        
        public TextValueConfigClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public TextValueConfigClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public TextValueConfigClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public TextValueConfigClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public Model.EntityTextValueConfig[] TextValueConfig_GetListByConfigType(Model.EntityTextValueConfig.EnumConfigType enumConfigType, System.Nullable<int> intApartmentInfoID) {
            return base.Channel.TextValueConfig_GetListByConfigType(enumConfigType, intApartmentInfoID);
        }
        
        public Model.EntityTextValueConfig TextValueConfig_GetByID(int intTextValueConfigID) {
            return base.Channel.TextValueConfig_GetByID(intTextValueConfigID);
        }
        
        public void TextValueConfig_DeleteByID(int intTextValueConfigID) {
            base.Channel.TextValueConfig_DeleteByID(intTextValueConfigID);
        }
        
        public void TextValueConfig_Insert(Model.EntityTextValueConfig objEntityTextValueConfig) {
            base.Channel.TextValueConfig_Insert(objEntityTextValueConfig);
        }
        
        public void TextValueConfig_Update(Model.EntityTextValueConfig objEntityTextValueConfig) {
            base.Channel.TextValueConfig_Update(objEntityTextValueConfig);
        }
        
        public void TextValueConfig_UpdateTextValueConfigList(Model.EntityTextValueConfig[] listEntityTextValueConfig, int intApartmentInfoID) {
            base.Channel.TextValueConfig_UpdateTextValueConfigList(listEntityTextValueConfig, intApartmentInfoID);
        }
        
        public string TextValueConfig_GetNextPrintSnWithoutUpdate(int intApartmentInfoID) {
            return base.Channel.TextValueConfig_GetNextPrintSnWithoutUpdate(intApartmentInfoID);
        }
        
        public void TextValueConfig_UpdatePrintSn(int intApartmentInfoID, string strPrintSn) {
            base.Channel.TextValueConfig_UpdatePrintSn(intApartmentInfoID, strPrintSn);
        }
        
        public void TextValueConfig_UpdateServicePrintSn(int intApartmentInfoID, string strPrintSn) {
            base.Channel.TextValueConfig_UpdateServicePrintSn(intApartmentInfoID, strPrintSn);
        }
        
        public int TextValueConfig_GetMoneyDecimal(int intApartmentInfoID) {
            return base.Channel.TextValueConfig_GetMoneyDecimal(intApartmentInfoID);
        }
        
        public void TextValueConfig_SetMoneyDecimal(int intApartmentInfoID, int intDecimal) {
            base.Channel.TextValueConfig_SetMoneyDecimal(intApartmentInfoID, intDecimal);
        }
        
        public string TextValueConfig_GetNextSerivceSnWithoutUpdate(int intApartmentInfoID) {
            return base.Channel.TextValueConfig_GetNextSerivceSnWithoutUpdate(intApartmentInfoID);
        }
        
        public string TextValueConfig_GetNextServiceSnWithUpdate(int intApartmentInfoID) {
            return base.Channel.TextValueConfig_GetNextServiceSnWithUpdate(intApartmentInfoID);
        }
        
        public int TextValueConfig_GetContractPromptDays(int intApartmentInfoID) {
            return base.Channel.TextValueConfig_GetContractPromptDays(intApartmentInfoID);
        }
        
        public int TextValueConfig_GetUnchargePromptDays(int intApartmentInfoID) {
            return base.Channel.TextValueConfig_GetUnchargePromptDays(intApartmentInfoID);
        }
        
        public void TextValueConfig_SetContractPromptDays(int intApartmentInfoID, int intContractPromptDays) {
            base.Channel.TextValueConfig_SetContractPromptDays(intApartmentInfoID, intContractPromptDays);
        }
        
        public void TextValueConfig_SetUnchargePromptDays(int intApartmentInfoID, int intUnchargePromptDays) {
            base.Channel.TextValueConfig_SetUnchargePromptDays(intApartmentInfoID, intUnchargePromptDays);
        }
        
        public Model.EntityTextValueConfig TextValueConfig_GetByTextValueID(int intTextValueID) {
            return base.Channel.TextValueConfig_GetByTextValueID(intTextValueID);
        }
        
        public string TextValueConfig_DeleteByTextValueConfigID(int intTextValueConfigID) {
            return base.Channel.TextValueConfig_DeleteByTextValueConfigID(intTextValueConfigID);
        }

        public bool TextValueConfig_GetSaveChange(int intApartmentInfoID) {
            return base.Channel.TextValueConfig_GetSaveChange(intApartmentInfoID);
        }

        public void TextValueConfig_SetSaveChange(int intApartmentInfoID, bool blnSaveChange) {
            base.Channel.TextValueConfig_SetSaveChange(intApartmentInfoID, blnSaveChange);
        }

        public bool TextValueConfig_GetSnByDate(int intApartmentInfoID) {
            return base.Channel.TextValueConfig_GetSnByDate(intApartmentInfoID);
        }

        public void TextValueConfig_SetSnByDate(int intApartmentInfoID, bool blnSnByDate) {
            base.Channel.TextValueConfig_SetSnByDate(intApartmentInfoID, blnSnByDate);
        }
    }
}
