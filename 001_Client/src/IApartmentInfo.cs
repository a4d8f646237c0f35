using System;
using System.Collections.Generic;
using System.ServiceModel;
using Model;

/// <summary>
/// 小区信息服务接口
/// </summary>
[ServiceContract(ConfigurationName = "IApartmentInfo")]
[System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "3.0.0.0")]
public interface IApartmentInfo
{
    #region 小区系统设置

    /// <summary>
    /// 获取小区列表
    /// </summary>
    [OperationContract(Action = "http://tempuri.org/IApartmentInfo/ApartmentInfo_GetList", ReplyAction = "http://tempuri.org/IApartmentInfo/ApartmentInfo_GetListResponse")]
    EntityApartmentInfo[] ApartmentInfo_GetList();

    /// <summary>
    /// 获取小区详细
    /// </summary>
    [OperationContract(Action = "http://tempuri.org/IApartmentInfo/ApartmentInfo_GetByID", ReplyAction = "http://tempuri.org/IApartmentInfo/ApartmentInfo_GetByIDResponse")]
    EntityApartmentInfo ApartmentInfo_GetByID(int intApartmentInfoID);

    /// <summary>
    /// 删除小区信息
    /// </summary>
    [OperationContract(Action = "http://tempuri.org/IApartmentInfo/ApartmentInfo_DeleteByID", ReplyAction = "http://tempuri.org/IApartmentInfo/ApartmentInfo_DeleteByIDResponse")]
    void ApartmentInfo_DeleteByID(int intApartmentInfoID);

    /// <summary>
    /// 新增小区信息
    /// </summary>
    [OperationContract(Action = "http://tempuri.org/IApartmentInfo/ApartmentInfo_Insert", ReplyAction = "http://tempuri.org/IApartmentInfo/ApartmentInfo_InsertResponse")]
    string ApartmentInfo_Insert(EntityApartmentInfo objEntityApartmentInfo);

    /// <summary>
    /// 更新小区信息
    /// </summary>
    [OperationContract(Action = "http://tempuri.org/IApartmentInfo/ApartmentInfo_Update", ReplyAction = "http://tempuri.org/IApartmentInfo/ApartmentInfo_UpdateResponse")]
    void ApartmentInfo_Update(EntityApartmentInfo objEntityApartmentInfo);

    /// <summary>
    /// 地产小区排序
    /// </summary>
    [OperationContract(Action = "http://tempuri.org/IApartmentInfo/ApartmentInfo_Sort", ReplyAction = "http://tempuri.org/IApartmentInfo/ApartmentInfo_SortResponse")]
    void ApartmentInfo_Sort(Dictionary<int, int> dicSort);
    #endregion

    #region 系统检测
    /// <summary>
    /// 检测软件是否已经注册
    /// </summary>
    /// <returns>注册状态</returns>
    [OperationContract(Action = "http://tempuri.org/IApartmentInfo/ApartmentInfo_IsRegisted", ReplyAction = "http://tempuri.org/IApartmentInfo/ApartmentInfo_IsRegistedResponse")]
    RegistStatus ApartmentInfo_IsRegisted();
    #endregion

    [OperationContract(Action = "http://tempuri.org/IApartmentInfo/ApartmentInfo_GetAuthedApartmentInfo", ReplyAction = "http://tempuri.org/IApartmentInfo/ApartmentInfo_GetAuthedApartmentInfoResponse")]
    EntityApartmentInfo[] ApartmentInfo_GetAuthedApartmentInfo(int intUserInfoID);

    /// <summary>
    /// 获取加密狗内容
    /// </summary>
    /// <returns>加密狗内容</returns>
    [OperationContract(Action = "http://tempuri.org/IApartmentInfo/ApartmentInfo_GetDogInfo", ReplyAction = "http://tempuri.org/IApartmentInfo/ApartmentInfo_GetDogInfoResponse")]
    EntityDogInfo ApartmentInfo_GetDogInfo();

    /// <summary>
    /// 保存加密狗内容
    /// </summary>
    /// <param name="objEntityDogInfo">加密狗内容</param>
    [OperationContract(Action = "http://tempuri.org/IApartmentInfo/ApartmentInfo_SaveDogInfo", ReplyAction = "http://tempuri.org/IApartmentInfo/ApartmentInfo_SaveDogInfoResponse")]
    void ApartmentInfo_SaveDogInfo(EntityDogInfo objEntityDogInfo);
}
