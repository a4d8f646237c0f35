/*
 * Declares the WCF contract for charge batches. It covers clearing an estate's batch data, reading
 * a batch with its details, reversing detail lines and importing manually entered charges. It also
 * covers editing a batch and moving batches through submit, cancel, pass and return. The audit
 * operations take a List<int> of batch ids, so one call acts on several batches.
 * ChargeBatch_UndoCharge takes separate id lists for batch details and prepay details plus a
 * nullable operate date, and returns an int.
 */
using System;
using System.Collections.Generic;
using Model;

namespace Service
{
    /// <summary>
    /// Attributes are written with full System.ServiceModel names because this file has no using
    /// for that namespace.
    /// </summary>
    [System.ServiceModel.ServiceContract]
    public interface IChargeBatch
    {
        /// <summary>
        /// 清空小区所有批次数据
        /// </summary>
        [System.ServiceModel.OperationContract]       
        void ChargeBatch_ClearChargeBatchData(string strOperateman, int intApartmentInfoID);
        /// <summary>
        /// 获取批次头，及批次明细相关数据
        /// </summary>      
        [System.ServiceModel.OperationContract]
        ViewChargeBatchAndDetail ChargeBatch_GetChargeBatchAndDetail(int intChargeBatchID);
        /// <summary>
        /// 反冲一个或多个费用明细
        /// </summary>      
        [System.ServiceModel.OperationContract]
        int ChargeBatch_UndoCharge(int intOldChargeBatchID, List<int> listChargeBatchDetailID, List<int> listChargePrepayDetailID, string strOperateMan, DateTime? dtmOperateDate, string strReturnReason);
        /// <summary>
        /// 导入手工入账的数据
        /// </summary>
        [System.ServiceModel.OperationContract]
        Dictionary<int, string> ChargeBatch_ImportChargedInfoFromExcel(int intApartmentInfoID, List<ViewImportChargedInfo> listViewImportChargedInfo);
        /// <summary>
        /// 编辑批次
        /// </summary>      
        [System.ServiceModel.OperationContract]
        void ChargeBatch_EditChargeBatch(int intChargeBatchID,
            DateTime dtmOperateDate, int intPayWay, int intTicketType, string strPrintSn, string strBatchMemo, string strOperateMan);
        /// <summary>
        /// 提交审核
        /// </summary>      
        [System.ServiceModel.OperationContract]
        void ChargeBatch_SubmitAudit(List<int> listChargeBatchID);
        /// <summary>
        /// 撤销审核
        /// </summary>     
        [System.ServiceModel.OperationContract]
        void ChargeBatch_CancelSubmit(List<int> listChargeBatchID);
        /// <summary>
        /// 审核通过
        /// </summary>      
        [System.ServiceModel.OperationContract]
        void ChargeBatch_AuditPass(List<int> listChargeBatchID, string strAuditMemo, string strAuditCode);
        /// <summary>
        /// 退回修改
        /// </summary>        
        [System.ServiceModel.OperationContract]
        void ChargeBatch_AuditReturned(List<int> listChargeBatchID, string strAuditMemo);
        /// <summary>
        /// 海纳收费
        /// </summary>
        [System.ServiceModel.OperationContract]
        void ChargeBatch_DoEllavioCharge(int intClientID, DateTime dtmChargeEndDate, string transaction_id);
    }
}
