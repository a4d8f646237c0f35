/*
 * Runs SQL Server commands for model types derived from ModelBase over one connection per
 * instance, opened lazily and shared by every method together with an optional transaction. Query
 * methods build a SqlCommand, attach the current transaction, fill a DataTable and turn it into
 * entities through DataTableExtentions, or into scalar lists and dictionaries. Entity helpers take
 * table and key names from a freshly constructed T. Update and Insert read the entity's properties
 * by reflection. Nested BeginTransaction/Commit calls are counted so that only the outermost pair
 * commits, and Dispose closes the connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Data;
using System.Data.SqlClient;
using Model;
namespace DAL
{
    /// <summary>
    /// Base type that holds the connection string shared by all mappers.
    /// </summary>
    public class DataMapper
    {
        /// <summary>
        /// Static, so one value serves every instance; it is read when CurrentConnection first
        /// creates the connection, so it must be set before then.
        /// </summary>
        public static string ConnectiongString;
    }

    /// <summary>
    /// One instance owns one connection and at most one open transaction; every command it issues
    /// runs on that pair.
    /// </summary>
    public class SqlDataMapper:DataMapper,IDataMapper,IDisposable
    {
        #region 属性
        /// <summary>
        /// Created on first access to CurrentConnection and kept until Dispose.
        /// </summary>
        private SqlConnection _CurrentConnection;

        public SqlConnection CurrentConnection
        {
            get
            {
                // Lazy creation: an instance that never runs a command never opens a connection.
                if (_CurrentConnection == null)
                {
                    _CurrentConnection = new SqlConnection(ConnectiongString);
                }
                // Only the Closed state triggers Open; a connection in any other state is returned
                // as is.
                if (_CurrentConnection.State == ConnectionState.Closed)
                {
                    _CurrentConnection.Open();
                }
                return _CurrentConnection;
            }
        }

        /// <summary>
        /// Null whenever no transaction is active; set by BeginTransaction and cleared by Commit or
        /// Rollback.
        /// </summary>
        private SqlTransaction _CurrentTransaction;

        public SqlTransaction CurrentTransaction
        {
            get { return _CurrentTransaction; }
        }
        #endregion

        #region 事务
        /// <summary>
        /// Only the outermost call starts a SqlTransaction; nested calls just raise the layer
        /// count, so three calls leave one transaction with intTranLayer at 3.
        /// </summary>
        public void BeginTransaction()
        {
            if (_CurrentTransaction == null)
            {
                _CurrentTransaction = CurrentConnection.BeginTransaction();
            }
            intTranLayer++;
        }

        /// <summary>
        /// Number of BeginTransaction calls not yet matched by Commit.
        /// </summary>
        private int intTranLayer = 0;
        /// <summary>
        /// Inner commits only decrement the count; the real commit happens when the count is 1.
        /// After two Begins, the first Commit takes 2 to 1 and the second commits and resets to 0.
        /// With the count at 0, Commit does nothing.
        /// </summary>
        public void Commit()
        {
            if (intTranLayer > 1)
            {
                intTranLayer--;
                return;
            }
            if (_CurrentTransaction != null && intTranLayer == 1)
            {
                _CurrentTransaction.Commit();
                _CurrentTransaction = null;
                intTranLayer = 0;
            }
        }

        /// <summary>
        /// Rolls back the whole transaction at any nesting depth and zeroes the count, so later
        /// outer Commit calls find no transaction and do nothing.
        /// </summary>
        public void Rollback()
        {
            if (_CurrentTransaction != null)
            {
                intTranLayer = 0;
                _CurrentTransaction.Rollback();
                _CurrentTransaction = null;
            }
        }
        #endregion

        #region 销毁对象
        /// <summary>
        /// Closes and disposes the connection if one was ever created; the transaction field is not
        /// touched here.
        /// </summary>
        public void Dispose()
        {
            if (_CurrentConnection == null)
            {
                return;
            }
            if (_CurrentConnection.State == ConnectionState.Open)
            {
                _CurrentConnection.Close();
            }
            _CurrentConnection.Dispose();
            GC.SuppressFinalize(this);
        }
        #endregion

        #region 查询
        /// <summary>
        /// Rows are mapped to T by matching column names to properties; an empty result gives an
        /// empty list. The timeout is 600 seconds.
        /// </summary>
        public List<T> QueryForList<T>(string strSQL) where T : ModelBase,new()
        {
            SqlCommand sqlCom = new SqlCommand(strSQL, CurrentConnection);
            sqlCom.CommandTimeout = 600;
            // While a transaction is open on the connection, SqlClient requires every command on
            // it to carry that transaction, so each method repeats this check.
            if (CurrentTransaction != null)
            {
                sqlCom.Transaction = CurrentTransaction;
            }
            SqlDataAdapter sqlAdapter = new SqlDataAdapter(sqlCom);
            DataTable dataTable = new DataTable();
            sqlAdapter.Fill(dataTable);
           return dataTable.ConvertToList<T>();
        }


        /// <summary>
        /// Same steps as QueryForList, but the filled table is returned without mapping.
        /// </summary>
        public DataTable QueryForDataTable(string strSQL)
        {
            SqlCommand sqlCom = new SqlCommand(strSQL, CurrentConnection);
            sqlCom.CommandTimeout = 600;
            if (CurrentTransaction != null)
            {
                sqlCom.Transaction = CurrentTransaction;
            }
            SqlDataAdapter sqlAdapter = new SqlDataAdapter(sqlCom);
            DataTable dataTable = new DataTable();
            sqlAdapter.Fill(dataTable);
            return dataTable;
        }

        /// <summary>
        /// Returns the first column's text for each row; a NULL becomes an empty string through
        /// DBNull.ToString. No CommandTimeout is set here, so the SqlCommand default applies.
        /// </summary>
        public List<string> QueryForStringList(string strSql)
        {
            SqlCommand com = new SqlCommand(strSql, CurrentConnection);
            if (CurrentTransaction != null)
            {
                com.Transaction = CurrentTransaction;
            }
            SqlDataAdapter adapter = new SqlDataAdapter(com);
            DataTable table = new DataTable();
            adapter.Fill(table);
            // Rejects results with more than one column.
            if (table.Columns.Count > 1)
            {
                throw new Exception("QueryForStringList方法要求只能返回一列数据");
            }
            List<string> result = new List<string>();
            foreach (DataRow row in table.Rows)
            {
                result.Add(row[0].ToString());
            }
            return result;
        }

        /// <summary>
        /// Requires exactly one column and skips NULL rows. Values are parsed from their text form,
        /// so they must be whole numbers in int range.
        /// </summary>
        public List<int> QueryForIntList(string strSql)
        {
            SqlCommand com = new SqlCommand(strSql, CurrentConnection);
            if (CurrentTransaction != null)
            {
                com.Transaction = CurrentTransaction;
            }
            SqlDataAdapter adapter = new SqlDataAdapter(com);
            DataTable table = new DataTable();
            adapter.Fill(table);
            if (table.Columns.Count != 1)
            {
                throw new Exception("QueryForIntList方法要求只能返回一列数据");
            }
            List<int> result = new List<int>();
            foreach (DataRow row in table.Rows)
            {
                if (row[0] != DBNull.Value)
                {
                    result.Add(int.Parse(row[0].ToString()));
                }
            }
            return result;
        }

        /// <summary>
        /// Requires exactly two columns: column 0 is parsed as the int key and column 1's text is
        /// the value. A repeated key makes Dictionary.Add throw.
        /// </summary>
        public Dictionary<int,string> QueryForSringDictionary(string strSql)
        {
            SqlCommand com = new SqlCommand(strSql, CurrentConnection);
            if (CurrentTransaction != null)
            {
                com.Transaction = CurrentTransaction;
            }
            SqlDataAdapter adapter = new SqlDataAdapter(com);
            DataTable table = new DataTable();
            adapter.Fill(table);
            if (table.Columns.Count != 2)
            {
                throw new Exception("QueryForDictionary方法不能超过两列");
            }
            Dictionary<int, string> result = new Dictionary<int, string>();
            foreach (DataRow row in table.Rows)
            {
                result.Add(int.Parse(row[0].ToString()), row[1].ToString());
            }
            return result;
        }

        /// <summary>
        /// Same shape as QueryForSringDictionary, with the value column parsed as decimal from its
        /// text.
        /// </summary>
        public Dictionary<int, decimal> QueryForDecimalDictionary(string strSql)
        {
            SqlCommand com = new SqlCommand(strSql, CurrentConnection);
            if (CurrentTransaction != null)
            {
                com.Transaction = CurrentTransaction;
            }
            SqlDataAdapter adapter = new SqlDataAdapter(com);
            DataTable table = new DataTable();
            adapter.Fill(table);
            if (table.Columns.Count != 2)
            {
                throw new Exception("QueryForDictionary方法不能超过两列");
            }
            Dictionary<int, decimal> result = new Dictionary<int, decimal>();
            foreach (DataRow row in table.Rows)
            {
                result.Add(int.Parse(row[0].ToString()), decimal.Parse(row[1].ToString()));
            }
            return result;
        }

        /// <summary>
        /// Same shape again, with both columns parsed as int.
        /// </summary>
        public Dictionary<int, int> QueryForIntDictionary(string strSql)
        {
            SqlCommand com = new SqlCommand(strSql, CurrentConnection);
            if (CurrentTransaction != null)
            {
                com.Transaction = CurrentTransaction;
            }
            SqlDataAdapter adapter = new SqlDataAdapter(com);
            DataTable table = new DataTable();
            adapter.Fill(table);
            if (table.Columns.Count != 2)
            {
                throw new Exception("QueryForDictionary方法不能超过两列");
            }
            Dictionary<int, int> result = new Dictionary<int, int>();
            foreach (DataRow row in table.Rows)
            {
                result.Add(int.Parse(row[0].ToString()), int.Parse(row[1].ToString()));
            }
            return result;
        }


        /// <summary>
        /// 使用TableName和PkName拼Sql
        /// </summary>
        /// <typeparam name="T">继承ModelBase</typeparam>
        /// <param name="listPk">主键列表</param>
        /// <returns></returns>
        public List<T> QueryByPKs<T>(List<int> listPk) where T : ModelBase, new()
        {
            // An empty key list returns null rather than an empty list, and no SQL is built.
            if (listPk.Count == 0)
            {
                return null;
            }
            StringBuilder strBulider = new StringBuilder();
            // The instance is used only for its TableName and PkName.
            T tTemp = new T();
            strBulider.AppendFormat("Select * From {0} where {1} in (", tTemp.TableName, tTemp.PkName);
            foreach (int i in listPk)
            {
                strBulider.AppendFormat(" {0},", i);
            }
            // Drops the trailing comma and closes the list: keys [4, 7] give "Select * From X
            // where Id in ( 4, 7)".
            strBulider.Remove(strBulider.Length - 1, 1).Append(")");
            return QueryForList<T>(strBulider.ToString());
        }

        /// <summary>
        /// 使用TableName拼Sql
        /// </summary>
        /// <typeparam name="T">继承ModelBase</typeparam>
        /// <returns></returns>
        public List<T> QueryForAll<T>() where T : ModelBase, new()
        {
            // Loads every row of T's table.
            T tTemp = new T();
            string strSql = string.Format("Select * From {0}", tTemp.TableName);
            return QueryForList<T>(strSql);
        }

        /// <summary>
        /// 使用TableName和PkName拼Sql
        /// </summary>
        /// <typeparam name="T">继承ModelBase</typeparam>
        /// <param name="intPk">主键</param>
        /// <returns></returns>
        public T QueryByPK<T>(int intPk) where T : ModelBase, new()
        {
            T tTemp = new T();
            // The key is formatted straight into the SQL; QueryForObject then returns null for no
            // row and throws for more than one.
            string strSql = string.Format("SELECT * FROM {0} WHERE {1} = {2}", tTemp.TableName, tTemp.PkName, intPk);
            return QueryForObject<T>(strSql);
        }

        /// <summary>
        /// Fills the result, then returns null for zero rows, the mapped entity for one row and
        /// throws for more than one. No CommandTimeout is set here.
        /// </summary>
        public T QueryForObject<T>(string strSQL) where T : ModelBase, new()
        {
            SqlCommand sqlCom = new SqlCommand(strSQL, CurrentConnection);
            if (CurrentTransaction != null)
            {
                sqlCom.Transaction = CurrentTransaction;
            }
            SqlDataAdapter sqlAdapter = new SqlDataAdapter(sqlCom);
            DataTable dataTable = new DataTable();
            sqlAdapter.Fill(dataTable);
            if (dataTable.Rows.Count > 1)
            {
                throw new Exception("查询结果多于一条数据");
            }
            if (dataTable.Rows.Count == 0)
            {
                return null;
            }
            return dataTable.Rows[0].ConvertToEntity<T>();
        }
        #endregion

        #region CUD
        /// <summary>
        /// Returns the affected row count from ExecuteNonQuery.
        /// </summary>
        public int ExeNoQuery(string strSQL)
        {
            SqlCommand cmd = new SqlCommand(strSQL);
            cmd.Connection = CurrentConnection;
            if (CurrentTransaction != null)
            {
                cmd.Transaction = CurrentTransaction;
            }
            return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// 通过linq等返回更新的对象进行更新
        /// </summary>
        /// <typeparam name="T">继承ModelBase</typeparam>
        /// <param name="t">更新的实体</param>
        /// <returns>更新的数据</returns>
        public int Update<T>(T t) where T : ModelBase
        {
            // Builds "Update Table Set a = ..., b = ... where Pk = value" from the entity's public
            // properties. Only string values are sent as parameters; all others are written into
            // the SQL text.
            StringBuilder strBuilder = new StringBuilder();
            List<SqlParameter> parameters = new List<SqlParameter>();
            strBuilder.AppendFormat("Update {0} Set ", t.TableName);
            System.Reflection.PropertyInfo[] pros = t.GetType().GetProperties();
            foreach (System.Reflection.PropertyInfo pro in pros)
            {
                // Skips properties whose names start with Entity or List, the key, which goes in
                // the WHERE clause, and properties without a setter.
                if (pro.Name.StartsWith("Entity") || pro.Name.StartsWith("List")||  pro.Name == t.PkName)
                {
                    continue;
                }
                if (!pro.CanWrite)
                {
                    continue;
                }
                object obj = pro.GetValue(t,null);
                // Any null value is written as SQL NULL. This test comes before every type test.
                if (obj == null)
                {
                    strBuilder.AppendFormat(" {0} =null,", pro.Name);
                    continue;
                }
                // A bool becomes 0 or 1 and then falls through to the generic branch at the end of
                // the loop.
                if (obj is bool)//bool转换成数值
                {
                    bool b = (bool)obj;
                    obj = b == false ? 0 : 1;
                }
                // DateTime is written as a quoted 'yyyy-MM-dd HH:mm:ss' literal, so fractional
                // seconds are dropped.
                if (pro.PropertyType.Equals(typeof(DateTime)))
                {
                    strBuilder.AppendFormat(" {0} = '{1}',", pro.Name, ((DateTime)obj).ToString("yyyy-MM-dd HH:mm:ss"));
                    continue;
                }
                if(pro.PropertyType.Equals(typeof(String)))
                {
                    // A string property Name becomes " Name = @Name," with a matching @Name
                    // parameter.
                    strBuilder.AppendFormat(" {0} = @{0},", pro.Name);
                    parameters.Add(new SqlParameter("@" + pro.Name, obj));
                    
                    continue;
                }
                if (pro.PropertyType.Equals(typeof(DateTime?)))
                {
                    if (obj == null)
                    {
                        strBuilder.AppendFormat(" {0} = {1},", pro.Name,"null");

                    }
                    else
                    {
                        strBuilder.AppendFormat(" {0} = '{1}',", pro.Name, ((DateTime?)obj).Value.ToString("yyyy-MM-dd HH:mm:ss"));
                    }

                    continue;
                }
                // Any other type is embedded through its ToString form; an int Age of 5 gives "
                // Age = 5,".
                strBuilder.AppendFormat(" {0} = {1},", pro.Name, obj);
            }
            // Removes the trailing comma left by the last assignment.
            strBuilder.Remove(strBuilder.Length - 1, 1);
            System.Reflection.PropertyInfo proPk = t.GetType().GetProperty(t.PkName);
            // The key value is read from the property named by PkName.
            strBuilder.AppendFormat(" where {0} = {1} ", t.PkName, proPk.GetValue(t,null));
            SqlCommand cmd = new SqlCommand(strBuilder.ToString(), CurrentConnection);
            if (CurrentTransaction != null)
            {
                cmd.Transaction = CurrentTransaction;
            }
            cmd.Parameters.AddRange(parameters.ToArray());
            // Returns the affected row count, which is 0 when no row has that key.
            int row = cmd.ExecuteNonQuery();
            return row;
        }

        public int Delete<T>(int intPK) where T : ModelBase,new()
        {
            T tTemp = new T();
            // Deletes by key, with the key formatted into the SQL.
            string strSql = string.Format(" Delete {0} Where {1} = {2}", tTemp.TableName, tTemp.PkName, intPK);
            return ExeNoQuery(strSql);
        }
      
        /// <summary>
        /// Every writable column but the key goes in as a parameter; the new key is read back with
        /// SELECT @@IDENTITY on this connection and set on t.
        /// </summary>
        public int Insert<T>(T t) where T : ModelBase
        {
            // The columns list and the parameters are filled in the same loop, so names and values
            // stay in the same order.
            List<string> columns = new List<string>();
            SqlCommand cmd = new SqlCommand(null, CurrentConnection);
            if (CurrentTransaction != null)
            {
                cmd.Transaction = CurrentTransaction;
            }
            foreach (System.Reflection.PropertyInfo pro in t.GetType().GetProperties())
            {
                if (pro.Name.StartsWith("Entity") || pro.Name.StartsWith("List") || pro.Name == t.PkName || !pro.CanWrite)
                {
                    continue;
                }
                object obj = pro.GetValue(t, null);
                if (obj is bool)
                {
                    // A bool is sent as 1 or 0.
                    obj = (bool)obj ? 1 : 0;
                }
                columns.Add(pro.Name);
                // A null value becomes DBNull.Value, which SqlClient sends as SQL NULL; a plain
                // null would leave the parameter without a value.
                cmd.Parameters.Add(new SqlParameter("@" + pro.Name, obj ?? DBNull.Value));
            }
            // Columns [Name, Age] give "INSERT INTO T (Name,Age) VALUES (@Name,@Age)".
            cmd.CommandText = string.Format("INSERT INTO {0} ({1}) VALUES (@{2})", t.TableName,
                string.Join(",", columns), string.Join(",@", columns));
            int row = cmd.ExecuteNonQuery();
            // Must run after the insert, on the same connection and transaction. The identity
            // comes back as a decimal, so it is converted to int before it is set on the key
            // property.
            t.GetType().GetProperty(t.PkName).SetValue(t, Convert.ToInt32(ExecuteScalar("SELECT @@IDENTITY")), null);
            return row;
        }

        /// <summary>
        /// Returns the first column of the first row, as SqlCommand.ExecuteScalar gives it.
        /// </summary>
        public object ExecuteScalar(string strSQL)
        {
            SqlCommand cmd = new SqlCommand(strSQL);
            cmd.Connection = CurrentConnection;
            if (CurrentTransaction!= null)
            {
                cmd.Transaction = CurrentTransaction;
            }
            return cmd.ExecuteScalar();
        }
        #endregion

        #region 参数化查询
        /// <summary>
        /// A command on this mapper's connection and transaction whose SQL names the values @p0, @p1, ... in order.
        /// </summary>
        private SqlCommand NewCommand(string strSql, object[] values)
        {
            // Parameterised helpers share this builder, which sets the 600-second timeout and the
            // current transaction.
            SqlCommand cmd = new SqlCommand(strSql, CurrentConnection);
            cmd.CommandTimeout = 600;
            if (CurrentTransaction != null)
            {
                cmd.Transaction = CurrentTransaction;
            }
            for (int i = 0; i < values.Length; i++)
            {
                // Values [true, null, 5] become @p0 = 1, @p1 = DBNull.Value and @p2 = 5; a bool is
                // sent as 1 or 0.
                object obj = values[i] is bool ? ((bool)values[i] ? 1 : 0) : values[i];
                cmd.Parameters.Add(new SqlParameter("@p" + i, obj ?? DBNull.Value));
            }
            return cmd;
        }

        public DataTable QueryForDataTable(string strSQL, params object[] values)
        {
            DataTable dataTable = new DataTable();
            new SqlDataAdapter(NewCommand(strSQL, values)).Fill(dataTable);
            return dataTable;
        }

        public List<T> QueryForList<T>(string strSQL, params object[] values) where T : ModelBase, new()
        {
            return QueryForDataTable(strSQL, values).ConvertToList<T>();
        }

        public T QueryForObject<T>(string strSQL, params object[] values) where T : ModelBase, new()
        {
            // Maps every row first, then throws if there is more than one; no row gives null.
            List<T> list = QueryForList<T>(strSQL, values);
            if (list.Count > 1)
            {
                throw new Exception("查询结果多于一条数据");
            }
            return list.Count == 0 ? null : list[0];
        }

        /// <summary>
        /// Reads only the first column without checking the column count, skips NULLs, and converts
        /// with Convert.ToInt32 rather than parsing text.
        /// </summary>
        public List<int> QueryForIntList(string strSql, params object[] values)
        {
            List<int> result = new List<int>();
            foreach (DataRow row in QueryForDataTable(strSql, values).Rows)
            {
                if (row[0] != DBNull.Value)
                {
                    result.Add(Convert.ToInt32(row[0]));
                }
            }
            return result;
        }

        public int ExeNoQuery(string strSQL, params object[] values)
        {
            // Returns the affected row count.
            return NewCommand(strSQL, values).ExecuteNonQuery();
        }

        public object ExecuteScalar(string strSQL, params object[] values)
        {
            // Returns the first column of the first row.
            return NewCommand(strSQL, values).ExecuteScalar();
        }
        #endregion
    }

    
}
