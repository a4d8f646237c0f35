using System;


[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(ConfigurationName="ISystemSetting")]
public interface ISystemSetting
{
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemSetting/SystemSetting_GetBackedFile", ReplyAction="http://tempuri.org/ISystemSetting/SystemSetting_GetBackedFileResponse")]
    Model.ViewFileInfo[] SystemSetting_GetBackedFile();
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemSetting/SystemSetting_BackDataBase", ReplyAction="http://tempuri.org/ISystemSetting/SystemSetting_BackDataBaseResponse")]
    void SystemSetting_BackDataBase(string strFileName);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemSetting/SystemSetting_DeleteBakFile", ReplyAction="http://tempuri.org/ISystemSetting/SystemSetting_DeleteBakFileResponse")]
    void SystemSetting_DeleteBakFile(string strDeleteFileName);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemSetting/SystemSetting_GetBakDirectory", ReplyAction="http://tempuri.org/ISystemSetting/SystemSetting_GetBakDirectoryResponse")]
    string SystemSetting_GetBakDirectory();
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemSetting/SystemSetting_QueryBalance", ReplyAction="http://tempuri.org/ISystemSetting/SystemSetting_QueryBalanceResponse")]
    string SystemSetting_QueryBalance(string strUserName, string strPwd);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemSetting/SystemSetting_GetTableBySql", ReplyAction="http://tempuri.org/ISystemSetting/SystemSetting_GetTableBySqlResponse")]
    System.Data.DataSet SystemSetting_GetTableBySql(string strSql);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemSetting/SystemSetting_ExeSql", ReplyAction="http://tempuri.org/ISystemSetting/SystemSetting_ExeSqlResponse")]
    int SystemSetting_ExeSql(string strSql);
}
