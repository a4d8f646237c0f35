[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(ConfigurationName="ITextValueConfig")]
public interface ITextValueConfig {
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITextValueConfig/TextValueConfig_GetListByConfigType", ReplyAction="http://tempuri.org/ITextValueConfig/TextValueConfig_GetListByConfigTypeResponse")]
    Model.EntityTextValueConfig[] TextValueConfig_GetListByConfigType(Model.EntityTextValueConfig.EnumConfigType enumConfigType, System.Nullable<int> intApartmentInfoID);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITextValueConfig/TextValueConfig_GetByID", ReplyAction="http://tempuri.org/ITextValueConfig/TextValueConfig_GetByIDResponse")]
    Model.EntityTextValueConfig TextValueConfig_GetByID(int intTextValueConfigID);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITextValueConfig/TextValueConfig_DeleteByID", ReplyAction="http://tempuri.org/ITextValueConfig/TextValueConfig_DeleteByIDResponse")]
    void TextValueConfig_DeleteByID(int intTextValueConfigID);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITextValueConfig/TextValueConfig_Insert", ReplyAction="http://tempuri.org/ITextValueConfig/TextValueConfig_InsertResponse")]
    void TextValueConfig_Insert(Model.EntityTextValueConfig objEntityTextValueConfig);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITextValueConfig/TextValueConfig_Update", ReplyAction="http://tempuri.org/ITextValueConfig/TextValueConfig_UpdateResponse")]
    void TextValueConfig_Update(Model.EntityTextValueConfig objEntityTextValueConfig);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITextValueConfig/TextValueConfig_UpdateTextValueConfigList", ReplyAction="http://tempuri.org/ITextValueConfig/TextValueConfig_UpdateTextValueConfigListResponse")]
    void TextValueConfig_UpdateTextValueConfigList(Model.EntityTextValueConfig[] listEntityTextValueConfig, int intApartmentInfoID);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITextValueConfig/TextValueConfig_GetNextPrintSnWithoutUpdate", ReplyAction="http://tempuri.org/ITextValueConfig/TextValueConfig_GetNextPrintSnWithoutUpdateResponse")]
    string TextValueConfig_GetNextPrintSnWithoutUpdate(int intApartmentInfoID);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITextValueConfig/TextValueConfig_UpdatePrintSn", ReplyAction="http://tempuri.org/ITextValueConfig/TextValueConfig_UpdatePrintSnResponse")]
    void TextValueConfig_UpdatePrintSn(int intApartmentInfoID, string strPrintSn);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITextValueConfig/TextValueConfig_UpdateServicePrintSn", ReplyAction="http://tempuri.org/ITextValueConfig/TextValueConfig_UpdateServicePrintSnResponse")]
    void TextValueConfig_UpdateServicePrintSn(int intApartmentInfoID, string strPrintSn);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITextValueConfig/TextValueConfig_GetMoneyDecimal", ReplyAction="http://tempuri.org/ITextValueConfig/TextValueConfig_GetMoneyDecimalResponse")]
    int TextValueConfig_GetMoneyDecimal(int intApartmentInfoID);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITextValueConfig/TextValueConfig_SetMoneyDecimal", ReplyAction="http://tempuri.org/ITextValueConfig/TextValueConfig_SetMoneyDecimalResponse")]
    void TextValueConfig_SetMoneyDecimal(int intApartmentInfoID, int intDecimal);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITextValueConfig/TextValueConfig_GetNextSerivceSnWithoutUpdate", ReplyAction="http://tempuri.org/ITextValueConfig/TextValueConfig_GetNextSerivceSnWithoutUpdateRes" +
        "ponse")]
    string TextValueConfig_GetNextSerivceSnWithoutUpdate(int intApartmentInfoID);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITextValueConfig/TextValueConfig_GetNextServiceSnWithUpdate", ReplyAction="http://tempuri.org/ITextValueConfig/TextValueConfig_GetNextServiceSnWithUpdateResp" +
        "onse")]
    string TextValueConfig_GetNextServiceSnWithUpdate(int intApartmentInfoID);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITextValueConfig/TextValueConfig_GetContractPromptDays", ReplyAction="http://tempuri.org/ITextValueConfig/TextValueConfig_GetContractPromptDaysResponse")]
    int TextValueConfig_GetContractPromptDays(int intApartmentInfoID);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITextValueConfig/TextValueConfig_GetUnchargePromptDays", ReplyAction="http://tempuri.org/ITextValueConfig/TextValueConfig_GetUnchargePromptDaysResponse")]
    int TextValueConfig_GetUnchargePromptDays(int intApartmentInfoID);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITextValueConfig/TextValueConfig_SetContractPromptDays", ReplyAction="http://tempuri.org/ITextValueConfig/TextValueConfig_SetContractPromptDaysResponse" +
        "")]
    void TextValueConfig_SetContractPromptDays(int intApartmentInfoID, int intContractPromptDays);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITextValueConfig/TextValueConfig_SetUnchargePromptDays", ReplyAction="http://tempuri.org/ITextValueConfig/TextValueConfig_SetUnchargePromptDaysRespons" +
        "e")]
    void TextValueConfig_SetUnchargePromptDays(int intApartmentInfoID, int intUnchargePromptDays);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITextValueConfig/TextValueConfig_GetByTextValueID", ReplyAction="http://tempuri.org/ITextValueConfig/TextValueConfig_GetByTextValueIDResponse")]
    Model.EntityTextValueConfig TextValueConfig_GetByTextValueID(int intTextValueID);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITextValueConfig/TextValueConfig_DeleteByTextValueConfigID" +
        "", ReplyAction="http://tempuri.org/ITextValueConfig/TextValueConfig_DeleteByTextValueConfigIDResponse")]
    string TextValueConfig_DeleteByTextValueConfigID(int intTextValueConfigID);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITextValueConfig/TextValueConfig_GetSaveChange", ReplyAction="http://tempuri.org/ITextValueConfig/TextValueConfig_GetSaveChangeResponse")]
    bool TextValueConfig_GetSaveChange(int intApartmentInfoID);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITextValueConfig/TextValueConfig_SetSaveChange", ReplyAction="http://tempuri.org/ITextValueConfig/TextValueConfig_SetSaveChangeResponse")]
    void TextValueConfig_SetSaveChange(int intApartmentInfoID, bool blnSaveChange);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITextValueConfig/TextValueConfig_GetSnByDate", ReplyAction="http://tempuri.org/ITextValueConfig/TextValueConfig_GetSnByDateResponse")]
    bool TextValueConfig_GetSnByDate(int intApartmentInfoID);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ITextValueConfig/TextValueConfig_SetSnByDate", ReplyAction="http://tempuri.org/ITextValueConfig/TextValueConfig_SetSnByDateResponse")]
    void TextValueConfig_SetSnByDate(int intApartmentInfoID, bool blnSnByDate);
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(ConfigurationName="IUncharge")]
public interface IUncharge {
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUncharge/Uncharge_ClearUnCharge", ReplyAction="http://tempuri.org/IUncharge/Uncharge_ClearUnChargeResponse")]
    void Uncharge_ClearUnCharge(string strOperateman, int intApartmentInfoID);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUncharge/Uncharge_GetViewUnchargeList", ReplyAction="http://tempuri.org/IUncharge/Uncharge_GetViewUnchargeListResponse")]
    Model.ViewUnCharge[] Uncharge_GetViewUnchargeList(int intApartmentInfoID, int[] listBuildingID, int[] ListChargeSettingID, System.Nullable<int> intYearMonth, System.Nullable<int> intChargeType, string strHouseCode, System.Nullable<int> intUnChargeID, System.Nullable<System.DateTime> dtmInputDate);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUncharge/Uncharge_AddBatch", ReplyAction="http://tempuri.org/IUncharge/Uncharge_AddBatchResponse")]
    void Uncharge_AddBatch(bool blnIsPrepay, string strHouseCode, int intApartmentInfoID, int[] listBuildingID, int[] listClientID, int intChargeSettingID, System.Nullable<decimal> decUnitPrice, System.Nullable<Model.EntityUnCharge.EnumCountType> enumCountType, System.Nullable<decimal> decPeriod, System.Nullable<decimal> decShouldMoney, System.Nullable<System.DateTime> dtmStartDate, System.Nullable<System.DateTime> dtmEndDate, string strMemo);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUncharge/Uncharge_DeleteByIDs", ReplyAction="http://tempuri.org/IUncharge/Uncharge_DeleteByIDsResponse")]
    void Uncharge_DeleteByIDs(int[] listUnChargeID);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUncharge/Uncharge_DeleteByUnChargeID", ReplyAction="http://tempuri.org/IUncharge/Uncharge_DeleteByUnChargeIDResponse")]
    void Uncharge_DeleteByUnChargeID(int intUnChargeID);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUncharge/Uncharge_GetByUnChargeID", ReplyAction="http://tempuri.org/IUncharge/Uncharge_GetByUnChargeIDResponse")]
    Model.EntityUnCharge Uncharge_GetByUnChargeID(int intUnChargeID);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUncharge/Uncharge_UpdateUnCharge", ReplyAction="http://tempuri.org/IUncharge/Uncharge_UpdateUnChargeResponse")]
    Model.ViewUnCharge Uncharge_UpdateUnCharge(Model.EntityUnCharge objEntityUnCharge);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUncharge/Uncharge_ImportUnchargeFromExcel", ReplyAction="http://tempuri.org/IUncharge/Uncharge_ImportUnchargeFromExcelResponse")]
    System.Collections.Generic.Dictionary<int, string> Uncharge_ImportUnchargeFromExcel(int intApartmentInfoID, Model.ViewImportUnChargeByMoney[] listViewImportUnCharge);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUncharge/Uncharge_AddUnCharge", ReplyAction="http://tempuri.org/IUncharge/Uncharge_AddUnChargeResponse")]
    void Uncharge_AddUnCharge(Model.EntityUnCharge objEntityUnCharge);
}
