[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(ConfigurationName="IUserInfo")]
public interface IUserInfo {
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserInfo/UserInfo_Validate", ReplyAction="http://tempuri.org/IUserInfo/UserInfo_ValidateResponse")]
    Model.EntityUserInfo UserInfo_Validate(string strLoginName, string strPwd);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserInfo/UserInfo_IsLoginNameExist", ReplyAction="http://tempuri.org/IUserInfo/UserInfo_IsLoginNameExistResponse")]
    bool UserInfo_IsLoginNameExist(string strLoginName);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserInfo/UserInfo_GetViewUserInfo", ReplyAction="http://tempuri.org/IUserInfo/UserInfo_GetViewUserInfoResponse")]
    Model.ViewUserInfo[] UserInfo_GetViewUserInfo(System.Nullable<int> intApartmentInfo);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserInfo/UserInfo_InsertUserInfo", ReplyAction="http://tempuri.org/IUserInfo/UserInfo_InsertUserInfoResponse")]
    void UserInfo_InsertUserInfo(Model.EntityUserInfo objEntityUserInfo);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserInfo/UserInfo_DeleteByUserInfoId", ReplyAction="http://tempuri.org/IUserInfo/UserInfo_DeleteByUserInfoIdResponse")]
    void UserInfo_DeleteByUserInfoId(int intUserInfoID);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserInfo/UserInfo_AddUser", ReplyAction="http://tempuri.org/IUserInfo/UserInfo_AddUserResponse")]
    int UserInfo_AddUser(Model.EntityUserInfo objAddedUser, int[] listApartmentInfoID, int[] listAuthID);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserInfo/UserInfo_GetByUserInfoID", ReplyAction="http://tempuri.org/IUserInfo/UserInfo_GetByUserInfoIDResponse")]
    Model.EntityUserInfo UserInfo_GetByUserInfoID(int intUsrInfoID);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserInfo/UserInfo_EditUser", ReplyAction="http://tempuri.org/IUserInfo/UserInfo_EditUserResponse")]
    int UserInfo_EditUser(Model.EntityUserInfo objEditedUser, int[] listApartmentInfoID, int[] listAuthID);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserInfo/UserInfo_ChangePassword", ReplyAction="http://tempuri.org/IUserInfo/UserInfo_ChangePasswordResponse")]
    int UserInfo_ChangePassword(int intUserInfoID, string strOldPwd, string strNewPwd);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserInfo/UserInfo_BatchEditUserAuth", ReplyAction="http://tempuri.org/IUserInfo/UserInfo_BatchEditUserAuthResponse")]
    void UserInfo_BatchEditUserAuth(int[] listUserInfoID, int[] listApartmentInfoID, int[] listAuthID);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserInfo/UserInfo_CopyRightsFromUser", ReplyAction="http://tempuri.org/IUserInfo/UserInfo_CopyRightsFromUserResponse")]
    void UserInfo_CopyRightsFromUser(int intSrcUserID, int[] listDstUserInfoID);
}
