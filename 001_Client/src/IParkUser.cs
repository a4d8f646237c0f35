using System;


[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(ConfigurationName="IParkUser")]
public interface IParkUser
{
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IParkUser/ParkUser_GetList", ReplyAction="http://tempuri.org/IParkUser/ParkUser_GetListResponse")]
    Model.EntityParkUser[] ParkUser_GetList();
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IParkUser/ParkUser_GetByID", ReplyAction="http://tempuri.org/IParkUser/ParkUser_GetByIDResponse")]
    Model.EntityParkUser ParkUser_GetByID(int intParkUserID);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IParkUser/ParkUser_DeleteByID", ReplyAction="http://tempuri.org/IParkUser/ParkUser_DeleteByIDResponse")]
    void ParkUser_DeleteByID(int intParkUserID);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IParkUser/ParkUser_Insert", ReplyAction="http://tempuri.org/IParkUser/ParkUser_InsertResponse")]
    void ParkUser_Insert(Model.EntityParkUser objEntityParkUser);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IParkUser/ParkUser_Update", ReplyAction="http://tempuri.org/IParkUser/ParkUser_UpdateResponse")]
    void ParkUser_Update(Model.EntityParkUser objEntityParkUser);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IParkUser/ParkUser_GetViewParkUserList", ReplyAction="http://tempuri.org/IParkUser/ParkUser_GetViewParkUserListResponse")]
    Model.ViewParkUser[] ParkUser_GetViewParkUserList(
                int intApartmentInfoID, 
                System.Nullable<int> intParkAreaID, 
                string strParkCode, 
                string strHouseCode, 
                string strCarOwnerName, 
                string strCarMemo, 
                System.Nullable<int> intParkStatus, 
                string strCarLicence);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IParkUser/ParkUser_AddParkInfoAndUser", ReplyAction="http://tempuri.org/IParkUser/ParkUser_AddParkInfoAndUserResponse")]
    string ParkUser_AddParkInfoAndUser(
                int intApartmentInfoID, 
                string strHouseCode, 
                Model.EntityParkInfo AddedParkInfo, 
                Model.EntityParkUser AddedParkUser);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IParkUser/ParkUser_GetListByParkInfoID", ReplyAction="http://tempuri.org/IParkUser/ParkUser_GetListByParkInfoIDResponse")]
    Model.EntityParkUser[] ParkUser_GetListByParkInfoID(int intParkInfoID);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IParkUser/ParkUser_EditParkInfoAndUser", ReplyAction="http://tempuri.org/IParkUser/ParkUser_EditParkInfoAndUserResponse")]
    string ParkUser_EditParkInfoAndUser(
                int intApartmentInfoID, 
                string strHouseCode, 
                Model.EntityParkInfo EditedParkInfo, 
                Model.EntityParkUser EditedParkUser);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IParkUser/ParkUser_SetCurrentLiving", ReplyAction="http://tempuri.org/IParkUser/ParkUser_SetCurrentLivingResponse")]
    void ParkUser_SetCurrentLiving(int intParkUserID);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IParkUser/ParkUser_GetSortParkUser", ReplyAction="http://tempuri.org/IParkUser/ParkUser_GetSortParkUserResponse")]
    Model.ViewSortParkUser[] ParkUser_GetSortParkUser(int intApartmentInfoID);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IParkUser/ParkUser_SortParkInfo", ReplyAction="http://tempuri.org/IParkUser/ParkUser_SortParkInfoResponse")]
    void ParkUser_SortParkInfo(System.Collections.Generic.Dictionary<int, int> dicSort);

    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IParkUser/ParkUser_SetBatchBeginDate", ReplyAction="http://tempuri.org/IParkUser/ParkUser_SetBatchBeginDateResponse")]
    void ParkUser_SetBatchBeginDate(int[] listParkUserID, System.DateTime dtmBeginDate);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IParkUser/ParkUser_SetBatchEndDate", ReplyAction="http://tempuri.org/IParkUser/ParkUser_SetBatchEndDateResponse")]
    void ParkUser_SetBatchEndDate(int[] listParkUserID, System.DateTime dtmEndDate);
}
