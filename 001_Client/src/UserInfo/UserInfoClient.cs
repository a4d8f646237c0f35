namespace Client.UserInfo {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class UserInfoClient : System.ServiceModel.ClientBase<Client.UserInfo.IUserInfo>, Client.UserInfo.IUserInfo {
        
        public UserInfoClient() {
        }
        
        public UserInfoClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public UserInfoClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UserInfoClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UserInfoClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public Model.EntityUserInfo UserInfo_Validate(string strLoginName, string strPwd) {
            return base.Channel.UserInfo_Validate(strLoginName, strPwd);
        }
        
        public bool UserInfo_IsLoginNameExist(string strLoginName) {
            return base.Channel.UserInfo_IsLoginNameExist(strLoginName);
        }
        
        public Model.ViewUserInfo[] UserInfo_GetViewUserInfo(System.Nullable<int> intApartmentInfo) {
            return base.Channel.UserInfo_GetViewUserInfo(intApartmentInfo);
        }
        
        public void UserInfo_InsertUserInfo(Model.EntityUserInfo objEntityUserInfo) {
            base.Channel.UserInfo_InsertUserInfo(objEntityUserInfo);
        }
        
        public void UserInfo_DeleteByUserInfoId(int intUserInfoID) {
            base.Channel.UserInfo_DeleteByUserInfoId(intUserInfoID);
        }
        
        public int UserInfo_AddUser(Model.EntityUserInfo objAddedUser, int[] listApartmentInfoID, int[] listAuthID) {
            return base.Channel.UserInfo_AddUser(objAddedUser, listApartmentInfoID, listAuthID);
        }
        
        public Model.EntityUserInfo UserInfo_GetByUserInfoID(int intUsrInfoID) {
            return base.Channel.UserInfo_GetByUserInfoID(intUsrInfoID);
        }
        
        public int UserInfo_EditUser(Model.EntityUserInfo objEditedUser, int[] listApartmentInfoID, int[] listAuthID) {
            return base.Channel.UserInfo_EditUser(objEditedUser, listApartmentInfoID, listAuthID);
        }
        
        public int UserInfo_ChangePassword(int intUserInfoID, string strOldPwd, string strNewPwd) {
            return base.Channel.UserInfo_ChangePassword(intUserInfoID, strOldPwd, strNewPwd);
        }
        
        public void UserInfo_BatchEditUserAuth(int[] listUserInfoID, int[] listApartmentInfoID, int[] listAuthID) {
            base.Channel.UserInfo_BatchEditUserAuth(listUserInfoID, listApartmentInfoID, listAuthID);
        }
        
        public void UserInfo_CopyRightsFromUser(int intSrcUserID, int[] listDstUserInfoID) {
            base.Channel.UserInfo_CopyRightsFromUser(intSrcUserID, listDstUserInfoID);
        }
    }
}
