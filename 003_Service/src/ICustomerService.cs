/*
 * Declares the WCF contract for customer-service complaint records: insert, fetch, a filtered
 * list, a detail view, update and clearing by estate. Insert returns an int and, like Update,
 * takes a blnPrint flag. The list query accepts nullable dates, service type and status, so each
 * of those criteria can be left without a value.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.ServiceModel;
using Model;

namespace Service
{
    /// <summary>
    /// CustomerService_ClearService is the only operation here that takes an operator name.
    /// </summary>
    [ServiceContract]
    public interface ICustomerService
    {
        /// <summary>
        /// 插入客服投诉信息
        /// </summary>
        [OperationContract]
        int CustomerService_Insert(EntityCustomerService objEntityCustomerService, bool blnPrint);
        /// <summary>
        ///根据客服投诉ID获取对应数据
        /// </summary>
        [OperationContract]
        EntityCustomerService CustomerService_GetByID(int intCustomerServiceID);
        /// <summary>
        ///  根据查询条件获取列表---总服务列表查询
        /// </summary>
        [OperationContract]
        List<ViewCustomerService> CustomerService_GetViewCustomerServiceList(int intApartmentInfoID, DateTime? dtmRegistStartDate, DateTime? dtmRegistEndDate, string strHouseCode, string strClientOrAreaName, List<int> listBuildingID, int? intServiceType, string strPrintSn, int? intStatus);
        /// <summary>
        /// 根据客服投诉ID获取对应数据客户数据 
        /// </summary>
        [OperationContract]
        ViewCustomerServiceDetail CustomerService_GetViewCustomerServiceDetail(int intCustomerServiceID);
        /// <summary>
        /// 修改客服投诉信息
        /// </summary>
        [OperationContract]
        void CustomerService_Update(EntityCustomerService objEntityCustomerService, bool blnPrint);
        /// <summary>
        /// 清空客服投诉信息
        /// </summary>
        [OperationContract]
        void CustomerService_ClearService(string strOperateman, int intApartmentInfoID);
    }
}
