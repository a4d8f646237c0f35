/*
 * Declares the WCF contract for operation logs: clear by estate, a filtered query, delete by a
 * list of ids, and insert.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.ServiceModel;
using Model;

namespace Service
{
    /// <summary>
    /// The query's start and end dates are nullable. OperateLog_InsertOperateLog takes the log
    /// parts as separate strings plus an estate id instead of an entity object.
    /// </summary>
    [ServiceContract]
    public interface IOperateLog
    {
        /// <summary>
        /// 清空操作日志
        /// </summary>
        [OperationContract]
        void OperateLog_ClearOperateLog(int intApartmentInfoID);
        /// <summary>
        /// 获取操作日志记录
        /// </summary>
        [OperationContract]
        List<ViewOperateLog> OperateLog_GetOperateLogList(int intApartmentInfoID, DateTime? dtmStartDate, DateTime? dtmEndDate, string strOperateType, string strOperateMan, string strKeyWord);
        /// <summary>
        /// 根据日志id删除操作日志记录
        /// </summary>
        [OperationContract]
        void OperateLog_DeleteByIDs(List<int> listOperateLogIDs);
        /// <summary>
        /// 向数据中心插入操作日志
        /// </summary>
        [OperationContract]
        void OperateLog_InsertOperateLog(string strOperateType, string strOperateMan, string strContent, int intApartmentInfoID);
    }
}
