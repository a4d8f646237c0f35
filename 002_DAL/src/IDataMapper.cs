using System;
using System.Collections.Generic;
using Model;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace DAL
{
    /// <summary>
    /// 数据访问接口，CRUD
    /// </summary>
    public interface IDataMapper : IDisposable
    {
        /// <summary>
        /// 查询返回对象List
        /// </summary>
        /// <typeparam name="T">类型参数</typeparam>
        /// <param name="strSQL">查询语句</param>
        /// <returns>查询结果</returns>
        List<T> QueryForList<T>(string strSQL) where T : ModelBase, new();
        //泛型方法中的泛型约束关键字where：T类型参数只能是ModelBase类型或继承于ModelBase类型,
        //并且类型参数T必须要有缺省构造函数。

        /// <summary>
        /// 查询方法，返回一个datatable
        /// </summary>
        /// <param name="strSQL">查询语句</param>
        /// <returns>Datatable类型结果集</returns>
        DataTable QueryForDataTable(string strSQL);

        /// <summary>
        /// 查询结果字符串列表，只能存在一列
        /// </summary>
        /// <param name="strSql">查询语句</param>
        /// <returns>字符串列表</returns>
        List<string> QueryForStringList(string strSql);
        /// <summary>
        /// 查询结果Int型列表,只能返回一列数据
        /// </summary>
        /// <param name="strSql">查询语句</param>
        /// <returns>Int型列表</returns>
        List<int> QueryForIntList(string strSql);
        /// <summary>
        /// 查询返回String类型Dictionary
        /// </summary>
        /// <param name="strSql">查询语句</param>
        /// <returns>Dictionary</returns>
        Dictionary<int, string> QueryForSringDictionary(string strSql);
        /// <summary>
        /// 查询返回Decimal类型Dictionary
        /// </summary>
        /// <param name="strSql">查询语句</param>
        /// <returns>Dictionary</returns>
        Dictionary<int, decimal> QueryForDecimalDictionary(string strSql);
        /// <summary>
        /// 查询返回Int类型Dictionary
        /// </summary>
        /// <param name="strSql">查询语句</param>
        /// <returns>Dictionary</returns>
        Dictionary<int, int> QueryForIntDictionary(string strSql);

        /// <summary>
        /// 根据多个指定的主键id查询指定的列表
        /// </summary>
        /// <typeparam name="T">类型参数</typeparam>
        /// <param name="listPk">主键id列表</param>
        /// <returns>查询的列表</returns>
        List<T> QueryByPKs<T>(List<int> listPk) where T : ModelBase, new();

        /// <summary>
        /// 检索所有数据
        /// </summary>
        /// <typeparam name="T">类型参数</typeparam>
        /// <returns>查询的列表</returns>
        List<T> QueryForAll<T>() where T : ModelBase, new();

        /// <summary>
        /// 查询单个结果
        /// </summary>
        /// <typeparam name="T">类型参数</typeparam>
        /// <param name="strSQL">sql语句</param>
        /// <returns>单个对象</returns>
        T QueryForObject<T>(string strSQL) where T : ModelBase, new();

        /// <summary>
        /// 根据ID查询
        /// </summary>
        /// <typeparam name="T">类型参数</typeparam>
        /// <param name="intPk">ID</param>
        /// <returns>查询结果</returns>
        T QueryByPK<T>(int intPk) where T : ModelBase, new();

        /// <summary>
        /// 添加
        /// </summary>
        /// <typeparam name="T">类型参数</typeparam>
        /// <param name="t">带添加对象</param>
        /// <returns>受影响的行数</returns>
        int Insert<T>(T t) where T : ModelBase;

        /// <summary>
        /// 更新
        /// </summary>
        /// <typeparam name="T">类型参数</typeparam>
        /// <param name="t">更新对象</param>
        /// <returns>受影响的行数</returns>
        int Update<T>(T t) where T : ModelBase;

        /// <summary>
        /// 根据ID删除
        /// </summary>
        /// <typeparam name="T">类型参数</typeparam>
        /// <param name="intPK">ID</param>
        /// <returns>受影响的行数</returns>
        int Delete<T>(int intPK) where T : ModelBase, new();

        /// <summary>
        /// 执行无返回值的查询 
        /// </summary>
        /// <param name="strSQL">查询语句</param>
        /// <returns>受影响的行数</returns>
        int ExeNoQuery(string strSQL);

        /// <summary>
        /// 执行有返回值的查询 
        /// </summary>
        /// <param name="strSQL">数据库SQL语句</param>
        /// <returns>执行SQL后返回的第一行第一列</returns>
        object ExecuteScalar(string strSQL);

        /// <summary>
        /// 参数化查询：the SQL names the values @p0, @p1, ... in order
        /// </summary>
        DataTable QueryForDataTable(string strSQL, params object[] values);
        List<T> QueryForList<T>(string strSQL, params object[] values) where T : ModelBase, new();
        T QueryForObject<T>(string strSQL, params object[] values) where T : ModelBase, new();
        List<int> QueryForIntList(string strSql, params object[] values);
        int ExeNoQuery(string strSQL, params object[] values);
        object ExecuteScalar(string strSQL, params object[] values);

        /// <summary>
        /// 开始事务
        /// </summary>
        void BeginTransaction();

        /// <summary>
        /// 提交当前事务
        /// </summary>
        void Commit();

        /// <summary>
        /// 回滚当前事务
        /// </summary>
        void Rollback();
    }
}
