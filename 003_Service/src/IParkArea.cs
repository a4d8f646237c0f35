/*
 * Declares the WCF contract for parking areas: list, fetch, insert, update and delete, a list by
 * estate, reordering, and clearing by estate.
 */
using System.Collections.Generic;
using System.Web;
using System.ServiceModel;
using Model;

namespace Service
{
    /// <summary>
    /// Only ParkArea_DeleteByID takes an operator name. ParkArea_SortParkArea takes the same
    /// Dictionary&lt;int, int&gt; shape as the other sort operations, and ParkArea_ClearParkInfo
    /// takes just the estate id.
    /// </summary>
    [ServiceContract]
    public interface IParkArea
    {
        /// <summary>
        /// 获取车区信息列表
        /// </summary>
        [OperationContract]
        List<EntityParkArea> ParkArea_GetList();
        /// <summary>
        /// 根据车区id获取对应车区信息
        /// </summary>
        [OperationContract]
        EntityParkArea ParkArea_GetByID(int intParkAreaID);
        /// <summary>
        /// 根据车区id删除单条车区
        /// </summary>
        [OperationContract]
        void ParkArea_DeleteByID(string strOperateman, int intParkAreaID);
        /// <summary>
        /// 插入车区信息
        /// </summary>       
        [OperationContract]
        void ParkArea_Insert(EntityParkArea objEntityParkArea);
        /// <summary>
        /// 更新车区信息
        /// </summary>
        [OperationContract]
        void ParkArea_Update(EntityParkArea objEntityParkArea);
        /// <summary>
        /// 获取小区车区信息
        /// </summary>
        [OperationContract]
        List<EntityParkArea> ParkArea_GetParkAreaByApartmentInfoID(int intApartmentInfoID);
        /// <summary>
        /// 车区进行排序
        /// </summary>
        [OperationContract]
        void ParkArea_SortParkArea(Dictionary<int, int> dicSort);
        /// <summary>
        /// 清空车区信息
        /// </summary>
        [OperationContract]
        void ParkArea_ClearParkInfo(int intApartmentInfoID);
    }
}
