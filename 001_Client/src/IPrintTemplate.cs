using System;


[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(ConfigurationName="IPrintTemplate")]
public interface IPrintTemplate
{
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPrintTemplate/PrintTemplate_GetList", ReplyAction="http://tempuri.org/IPrintTemplate/PrintTemplate_GetListResponse")]
    Model.EntityPrintTemplate[] PrintTemplate_GetList();
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPrintTemplate/PrintTemplate_DownLoadFile", ReplyAction="http://tempuri.org/IPrintTemplate/PrintTemplate_DownLoadFileResponse")]
    string PrintTemplate_DownLoadFile(string strFileName);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPrintTemplate/PrintTemplate_SaveFile", ReplyAction="http://tempuri.org/IPrintTemplate/PrintTemplate_SaveFileResponse")]
    void PrintTemplate_SaveFile(string strFileName, string strContent);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IPrintTemplate/PrintTemplate_SaveTemplate", ReplyAction="http://tempuri.org/IPrintTemplate/PrintTemplate_SaveTemplateResponse")]
    void PrintTemplate_SaveTemplate(Model.EntityPrintTemplate objEntityPrintTemplate);
}
