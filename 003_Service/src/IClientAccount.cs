/*
 * Declares the WCF contract for client account balances. It offers plain CRUD on
 * EntityClientAccount, per-client lookups and a per-client total returned as decimal. It also
 * offers clearing by estate, Excel import and reassignment. ClientAccount_Reassign takes a
 * Dictionary<int, decimal>, so a full new set of keyed amounts for one client arrives in a single
 * call. Only ClientAccount_ClearAccount takes an operator name.
 */
using System.Collections.Generic;
using System.Web;
using System.ServiceModel;
using Model;

namespace Service
{
    /// <summary>
    /// ClientAccount_ImportAccountFromExcel returns a Dictionary&lt;int, string&gt;, the same shape
    /// as every other Excel import operation in these contracts.
    /// </summary>
    [ServiceContract]
    public interface IClientAccount
    {
        /// <summary>
        /// 获取客户账户数据列表
        /// </summary>
        [OperationContract]
        List<EntityClientAccount> ClientAccount_GetList();
        /// <summary>
        /// 根据客户账户id获取对应数据列表
        /// </summary>
        [OperationContract]
        EntityClientAccount ClientAccount_GetByID(int intClientAccountID);
        /// <summary>
        /// 根据客户账户id删除数据
        /// </summary>
        [OperationContract]
        void ClientAccount_DeleteByID(int intClientAccountID);
        /// <summary>
        /// 插入客户账户数据
        /// </summary>
        [OperationContract]
        void ClientAccount_Insert(EntityClientAccount objEntityClientAccount);
        /// <summary>
        /// 更新客户账户数据
        /// </summary>
        [OperationContract]
        void ClientAccount_Update(EntityClientAccount objEntityClientAccount);
        /// <summary>
        /// 获取指定客户的账户记录
        /// </summary>
        [OperationContract]
        List<EntityClientAccount> ClientAccount_GetByClientID(int intClientID);
        /// <summary>
        /// 获取指定客户的账户余额合计
        /// </summary>
        [OperationContract]
        decimal ClientAccount_GetTotalAccountByClientID(int intClientID);
        /// <summary>
        /// 清空账户余额记录
        /// </summary>
        [OperationContract]
        void ClientAccount_ClearAccount(string strOperateman, int intApartmentInfoID);
        /// <summary>
        /// 导入账户余额方法
        /// </summary>
        [OperationContract]
        Dictionary<int, string> ClientAccount_ImportAccountFromExcel(int intApartmentInfoID, List<ViewImportClientAccount> listViewImportClientAccount);
        /// <summary>
        /// 根据客户ID获取客户账户余额数据列表(后台数据)
        /// </summary>
        [OperationContract]
        List<ViewClientAccount> ClientAccount_GetViewClientAccount(int intClientID);
        /// <summary>
        /// 重新分配客户账户余额(反冲使用)
        /// </summary>
        [OperationContract]
        void ClientAccount_Reassign(int intClientID, Dictionary<int, decimal> dicNewAccount);
    }
}
