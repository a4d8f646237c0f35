/*
 * Declares the WCF contract for estate (小区) records: a full list, one record by int id, insert,
 * update, delete and reorder, plus a registration check, a per-user list and a read and save pair
 * for EntityDogInfo. Insert returns a string, while update, delete, sort and save return nothing.
 */
using System.Collections.Generic;
using System.Web;
using System.ServiceModel;
using Model;

namespace Service
{
    /// <summary>
    /// Every member carries [OperationContract]. None sets IsOneWay, so even the void operations
    /// wait for a reply and pass server faults back to the caller.
    /// </summary>
    [ServiceContract]
    public interface IApartmentInfo
    {
        /// <summary>
        /// 获取小区信息列表
        /// </summary>
        [OperationContract]
        List<EntityApartmentInfo> ApartmentInfo_GetList();
        /// <summary>
        /// 根据小区id获取小区信息（真正启用的）
        /// </summary>
        [OperationContract]
        EntityApartmentInfo ApartmentInfo_GetByID(int intApartmentInfoID);
        /// <summary>
        /// 根据小区id删除单条小区信息
        /// </summary>
        [OperationContract]
        void ApartmentInfo_DeleteByID(int intApartmentInfoID);
        /// <summary>
        /// 插入小区信息
        /// </summary>
        [OperationContract]
        string ApartmentInfo_Insert(EntityApartmentInfo objEntityApartmentInfo);
        /// <summary>
        /// 根据小区id更新小区信息
        /// </summary>
        [OperationContract]
        void ApartmentInfo_Update(EntityApartmentInfo objEntityApartmentInfo);
        /// <summary>
        /// 小区排序
        /// </summary>
        [OperationContract]
        void ApartmentInfo_Sort(Dictionary<int, int> dicSort);

        /// <summary>
        /// Takes no estate or user id, so the RegistStatus answer comes wholly from the service
        /// side.
        /// </summary>
        [OperationContract]
        RegistStatus ApartmentInfo_IsRegisted();

        /// <summary>
        /// Unlike ApartmentInfo_GetList, narrows the result by the int user id passed in.
        /// </summary>
        [OperationContract]
        List<EntityApartmentInfo> ApartmentInfo_GetAuthedApartmentInfo(int intUserInfoID);
        /// <summary>
        /// 获得自动续超物业费的水牌信息
        /// </summary>
        [OperationContract]
        EntityDogInfo ApartmentInfo_GetDogInfo();
        /// <summary>
        /// 把超期了的自动续超物业费的水牌存到文件里
        /// </summary>
        [OperationContract]
        void ApartmentInfo_SaveDogInfo(EntityDogInfo objEntityDogInfo);
    }
}
