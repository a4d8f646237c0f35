/*
 * Declares the WCF contract for the houses of an estate. It covers CRUD, single and bulk delete,
 * code listing, a total count, client import and a code check. It also covers lookup by client,
 * several bulk setters and per-status counts. House_IsExistHousecode takes a nullable exclude id,
 * the same shape as ChargeSetting_IsNameExist. House_GetTotalCount takes no estate id, unlike
 * House_GetCodes.
 */
using System.Collections.Generic;
using System.Web;
using System.ServiceModel;
using Model;

namespace Service
{
    /// <summary>
    /// The bulk setters each take a List&lt;int&gt; of house ids and one value. The three area
    /// setters also take an operator name, while House_SetBatchBuildingStatus and
    /// House_SetBatchBuildingID do not. Areas are decimal, and status and building id are int.
    /// </summary>
    [ServiceContract]
    public interface IHouse
    {
        /// <summary>
        /// 获取房屋列表
        /// </summary>
        [OperationContract]
        List<EntityHouse> House_GetList();
        /// <summary>
        /// 根据房屋ID获取房屋信息
        /// </summary>
        [OperationContract]
        EntityHouse House_GetByID(int intHouseID);
        /// <summary>
        /// 根据房屋ID删除对应房屋
        /// </summary>
        [OperationContract]
        void House_DeleteByID(string strOperateman, int intHouseID);
        /// <summary>
        /// 根据房屋ID列表删除对应房屋
        /// </summary>
        [OperationContract]
        void House_DeleteByHouseIDs(string strOperateman, List<int> listHouseID);
        /// <summary>
        /// 插入房屋信息
        /// </summary>
        [OperationContract]
        void House_Insert(EntityHouse objEntityHouse);
        /// <summary>
        /// 根据房屋ID更新房屋数据
        /// </summary>
        [OperationContract]
        void House_Update(EntityHouse objEntityHouse);
        /// <summary>
        /// 获取小区的所有房号
        /// </summary>
        [OperationContract]
        List<string> House_GetCodes(int intApartmentInfoID);
        /// <summary>
        /// 获取所有房屋数量
        /// </summary>
        [OperationContract]
        int House_GetTotalCount();
        /// <summary>
        /// 导入房屋与添加客户
        /// </summary>
        [OperationContract]
        void House_ImportClient(string strOperateman, List<ViewClientImport> listClientImport, int intApartmentInfoID);
        /// <summary>
        /// 判断该房号是否已存在
        /// </summary>
        [OperationContract]
        bool House_IsExistHousecode(string strHouseCode, int intApartmentInfoID, int? intExcludeHouseID);
        /// <summary>
        /// 根据根据客户ID获取客户所属房间对象
        /// </summary>
        [OperationContract]
        EntityHouse House_GetHouseByClientID(int intClientID);
        /// <summary>
        /// 批量设置房间出租状态
        /// </summary>
        [OperationContract]
        void House_SetBatchBuildingStatus(List<int> listHouseID, int intBuildingStatus);
        /// <summary>
        /// 批量设置房间的建筑面积
        /// </summary>
        [OperationContract]
        void House_SetBatchFloorArea(string strOperateman, List<int> listHouseID, decimal decFloorArea);
        /// <summary>
        /// 批量设置房间的套内面积
        /// </summary>
        [OperationContract]
        void House_SetBatchInsideArea(string strOperateman, List<int> listHouseID, decimal decInsideArea);
        /// <summary>
        /// 批量设置房间的公摊面积
        /// </summary>
        [OperationContract]
        void House_SetBatchSharedArea(string strOperateman, List<int> listHouseID, decimal decSharedArea);
        /// <summary>
        /// 获取各个出租状态的房间数量
        /// </summary>
        [OperationContract]
        List<ViewBuildingStatus> House_GetBuildingStatusList(int intApartmentInfoID);
        /// <summary>
        /// 批量设置房间所属楼宇
        /// </summary>
        [OperationContract]
        void House_SetBatchBuildingID(List<int> listHouseID, int intBuildingID);
    }
}
