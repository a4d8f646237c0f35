using System;


[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(ConfigurationName="ISystemVariable")]
public interface ISystemVariable
{
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemVariable/SystemVariable_GetBySystemVariableID", ReplyAction="http://tempuri.org/ISystemVariable/SystemVariable_GetBySystemVariableIDRespons" +
        "e")]
    Model.EntitySystemVariable SystemVariable_GetBySystemVariableID(int intSystemVariableID);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemVariable/SystemVariable_Update", ReplyAction="http://tempuri.org/ISystemVariable/SystemVariable_UpdateResponse")]
    void SystemVariable_Update(Model.EntitySystemVariable objEntitySystemVariable);
}
