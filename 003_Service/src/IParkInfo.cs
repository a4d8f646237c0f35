/*
 * Declares the WCF contract for parking spaces. It covers CRUD, single and bulk delete, bulk
 * setters for area, status and parking area, code listing by estate, and import. It has two
 * single-delete operations, ParkInfo_DeleteByID and ParkInfo_DeleteByParkInfoID, each taking one
 * int id.
 */
using System.Collections.Generic;
using System.Web;
using System.ServiceModel;
using Model;

namespace Service
{
    /// <summary>
    /// No operation here takes an operator name, unlike the area setters of the house contract. The
    /// bulk setters take a List&lt;int&gt; of parking space ids and one value: area as decimal, and
    /// status and area id as int.
    /// </summary>
    [ServiceContract]
    public interface IParkInfo
    {
        /// <summary>
        /// 获取车位列表
        /// </summary>
        [OperationContract]
        List<EntityParkInfo> ParkInfo_GetList();
        /// <summary>
        /// 根据车位id获取车位信息
        /// </summary>
        [OperationContract]
        EntityParkInfo ParkInfo_GetByID(int intParkInfoID);
        /// <summary>
        /// 根据车位id删除对应车位信息
        /// </summary>
        [OperationContract]
        void ParkInfo_DeleteByID(int intParkInfoID);
        /// <summary>
        /// 插入车位数据
        /// </summary>
        [OperationContract]
        void ParkInfo_Insert(EntityParkInfo objEntityParkInfo);
        /// <summary>
        /// 根据车位id更新车位信息
        /// </summary>
        [OperationContract]
        void ParkInfo_Update(EntityParkInfo objEntityParkInfo);
        /// <summary>
        /// 根据车位ID删除车位数据
        /// </summary>
        [OperationContract]
        void ParkInfo_DeleteByParkInfoID(int intParkInfoID);
        /// <summary>
        ///根据车位列表的ID删除车位数据
        /// </summary>
        [OperationContract]
        void ParkInfo_DeleteByParkInfoIDs(List<int> listParkInfoID);
        /// <summary>
        /// 批量设置车位面积
        /// </summary>
        [OperationContract]
        void ParkInfo_SetBatchFloorArea(List<int> listParkInfoID, decimal decFloorArea);
        /// <summary>
        /// 批量设置车位状态
        /// </summary>
        [OperationContract]
        void ParkInfo_SetBatchParkInfoStatus(List<int> listParkInfoID, int intParkStatus);
        /// <summary>
        /// 批量设置车位所属车区
        /// </summary>
        [OperationContract]
        void ParkInfo_SetBatchAreaID(List<int> listParkInfoID, int intParkAreaID);
        /// <summary>
        /// 获取小区下已存在的所有车位编号
        /// </summary>
        [OperationContract]
        List<string> ParkInfo_GetParkCodes(int intApartmentInfoID);
        /// <summary>
        /// 导入车位/添加客户
        /// </summary>
        [OperationContract]
        void ParkInfo_ImportPark(List<ViewParkImport> listParkImport, int intApartmentInfoID);
    }
}
