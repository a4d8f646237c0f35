/*
 * Declares the WCF contract for the buildings of an estate: fetch by building id or by estate id,
 * insert, update, delete and reorder. The three write operations take an operator name string
 * first, while Building_Sort takes only a Dictionary<int, int>.
 */
using System.Collections.Generic;
using System.Web;
using System.ServiceModel;
using Model;

namespace Service
{
    /// <summary>
    /// Dictionary parameters such as the one in Building_Sort cross the wire as a sequence of key
    /// and value pairs, so keys stay unique.
    /// </summary>
    [ServiceContract]
    public interface IBuilding
    {
        /// <summary>
        /// 根据楼宇id获取楼宇信息
        /// </summary>
        [OperationContract]
        EntityBuilding Building_GetByID(int intBuildingID);
        /// <summary>
        /// 根据小区id获取楼宇信息
        /// </summary>
        [OperationContract]
        List<EntityBuilding> Building_GetByApartmentInfoID(int intApartmentInfoID);
        /// <summary>
        /// 根据楼宇id删除单条楼宇
        /// </summary>
        [OperationContract]
        void Building_DeleteByID(string strOperateman, int intBuildingID);
        /// <summary>
        /// 插入单条楼宇
        /// </summary>
        [OperationContract]
        void Building_Insert(string strOperateman, EntityBuilding objEntityBuilding);
        /// <summary>
        /// 根据楼宇id更新单条楼宇信息
        /// </summary>
        [OperationContract]
        void Building_Update(string strOperateman, EntityBuilding objEntityBuilding);
        /// <summary>
        /// 楼宇排序
        /// </summary>
        [OperationContract]
        void Building_Sort(Dictionary<int, int> dicSort);
    }
}
