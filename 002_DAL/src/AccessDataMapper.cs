/*
 * Maps between an Access database reached through OleDb and ModelBase entities, over one lazily
 * opened connection that every method shares; when a transaction is open, each command is enlisted
 * in it. Transactions nest by a depth counter: BeginTransaction starts a real transaction only at
 * depth zero, Commit reaches the database only at the outermost level, and Rollback aborts all
 * levels at once. Read methods fill a DataTable through an adapter and turn it into entities,
 * strings, ints or dictionaries. Write methods build SQL from the entity's TableName, PkName and
 * its writable public properties, found by reflection. The overloads taking params values go
 * through NewCommand, which binds values by position and turns bools into -1/0 and DateTime into
 * whole-second Date parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Model;
using System.Data.OleDb;
using System.Reflection;
namespace DAL
{
    /// <summary>
    /// Access数据访问类
    /// </summary>
    public partial class AccessDataMapper : DataMapper, IDataMapper
    {
        //定义当前的连接对象
        private OleDbConnection _CurrentConnection;

        /// <summary>
        /// 当前连接
        /// </summary>
        public OleDbConnection CurrentConnection
        {
            // Creates the connection on first access and reopens it whenever it is found Closed,
            // so callers get an open connection; the same instance serves every command of this
            // mapper.
            get
            {
                if (_CurrentConnection == null)
                {
                    _CurrentConnection = new OleDbConnection(ConnectiongString);
                }
                if (_CurrentConnection.State == ConnectionState.Closed)
                {
                    _CurrentConnection.Open();
                }
                return _CurrentConnection;
            }
        }

        //定义当前的事务对象
        private OleDbTransaction _CurrentTransaction;

        /// <summary>
        /// 当前事务
        /// </summary>
        public OleDbTransaction CurrentTransaction
        {
            // Non-null only between the outermost BeginTransaction and either the final Commit or
            // a Rollback; every command-building method reads it to decide whether to enlist.
            get { return _CurrentTransaction; }
        }

        /// <summary>
        /// 事务嵌套计数器
        /// </summary>
        private int intTranLayer = 0;

        /// <summary>
        /// 开始事务
        /// </summary>
        public void BeginTransaction()
        {
            // Only the outermost call starts a real OleDb transaction; nested calls only raise the
            // depth, so all levels share one transaction. Example: Begin, Begin gives depth 2 with
            // one transaction.
            if (_CurrentTransaction == null)
            {
                _CurrentTransaction = CurrentConnection.BeginTransaction();
            }
            intTranLayer++;
        }

        /// <summary>
        /// 提交当前事务
        /// </summary>
        public void Commit()
        {
            // Inner commits only lower the depth, and nothing reaches the database until the depth
            // is 1. Example: after two Begins, the first Commit takes the depth from 2 to 1, and
            // the second commits and resets it to 0. At depth 0 Commit does nothing.
            if (intTranLayer > 1)
            {
                intTranLayer--;
            }
            else if (_CurrentTransaction != null && intTranLayer == 1)
            {//当依次调用Commit函数后事务为空并且嵌套计数器为0
                _CurrentTransaction.Commit();
                _CurrentTransaction = null;
                intTranLayer = 0;
            }
        }

        /// <summary>
        /// 回滚当前事务
        /// </summary>
        public void Rollback()
        {
            // Ignores the depth: one call from any level discards the whole shared transaction.
            // Outer Commits that follow then see a null transaction and depth 0, so they do
            // nothing.
            if (_CurrentTransaction != null)
            {
                intTranLayer = 0;           //嵌套事务层次归0
                _CurrentTransaction.Rollback();
                _CurrentTransaction = null;
            }
        }

        /// <summary>
        /// 销毁当前连接
        /// </summary>
        public void Dispose()
        {
            // A mapper that never touched CurrentConnection has nothing to close.
            if (_CurrentConnection == null)
            {
                return;
            }
            if (_CurrentConnection.State == ConnectionState.Open)
            {
                _CurrentConnection.Close();
            }
            _CurrentConnection.Dispose();
            GC.SuppressFinalize(this);//请求系统不要调用指定对象的终结器
        }

        /// <summary>
        /// 查询对象列表
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="strSQL">查询的SQL语句</param>
        /// <returns></returns>
        public List<T> QueryForList<T>(string strSQL) where T : ModelBase, new()
        {
            // Runs the SQL text as given on the shared connection, enlists it in the current
            // transaction if there is one, and hands the filled table to the ConvertToList
            // extension for T.
            OleDbCommand cmd = new OleDbCommand(strSQL, CurrentConnection);
            if (this.CurrentTransaction != null)
            {
                cmd.Transaction = this.CurrentTransaction;
            }
            OleDbDataAdapter adapter = new OleDbDataAdapter(cmd);
            DataTable dt = new DataTable();
            adapter.Fill(dt);
            return dt.ConvertToList<T>();
        }
        /// <summary>
        ///  查询方法，返回一个datatable
        /// </summary>
        /// <param name="strSQL">查询语句</param>
        /// <returns>DataTable</returns>
        public DataTable QueryForDataTable(string strSQL)
        {
            // Same steps as QueryForList, but returns the table without conversion.
            OleDbCommand cmd = new OleDbCommand(strSQL, CurrentConnection);
            if (this.CurrentTransaction != null)
            {
                cmd.Transaction = this.CurrentTransaction;
            }
            OleDbDataAdapter adapter = new OleDbDataAdapter(cmd);
            DataTable dt = new DataTable();
            adapter.Fill(dt);
            return dt;
        }
        /// <summary>
        /// 查询结果字符串列表，只能存在一列
        /// </summary>
        /// <param name="strSql">查询语句</param>
        /// <returns>字符串列表</returns>
        public List<string> QueryForStringList(string strSql)
        {
            OleDbCommand cmd = new OleDbCommand(strSql, CurrentConnection);
            if (this.CurrentTransaction != null)
            {
                cmd.Transaction = this.CurrentTransaction;
            }
            OleDbDataAdapter adapter = new OleDbDataAdapter(cmd);
            DataTable dt = new DataTable();
            adapter.Fill(dt);
            // Only a result with more than one column is rejected here, whereas QueryForIntList
            // demands exactly one.
            if (dt.Columns.Count > 1)
            {
                throw new Exception("QueryForStringList方法要求只能返回一列数据");
            }
            List<string> returnList = new List<string>();
            foreach (DataRow row in dt.Rows)
            {
                // DBNull turns into an empty string through ToString, so null cells are kept as ""
                // rather than skipped.
                returnList.Add(row[0].ToString());
            }
            return returnList;
        }
        /// <summary>
        /// 查询结果Int型列表,只能返回一列数据
        /// </summary>
        /// <param name="strSql">查询语句</param>
        /// <returns>Int型列表</returns>
        public List<int> QueryForIntList(string strSql)
        {
            OleDbCommand cmd = new OleDbCommand(strSql, CurrentConnection);
            if (this.CurrentTransaction != null)
            {
                cmd.Transaction = this.CurrentTransaction;
            }
            OleDbDataAdapter adapter = new OleDbDataAdapter(cmd);
            DataTable dt = new DataTable();
            adapter.Fill(dt);
            // Exactly one column is required; any other count throws before any row is read.
            if (dt.Columns.Count != 1)
            {
                throw new Exception("QueryForIntList方法要求只能返回一列数据");
            }
            List<int> returnList = new List<int>();
            foreach (DataRow row in dt.Rows)
            {
                // Null cells are skipped, so the list can be shorter than the row count. Other
                // values go through their text and int.Parse, so a cell whose text is "3.5" throws
                // FormatException.
                if (row[0] != DBNull.Value)
                {
                    returnList.Add(int.Parse(row[0].ToString()));
                }
            }
            return returnList;
        }

        /// <summary>
        /// 查询返回String类型Dictionary,只有两列的数据才能返回
        /// </summary>
        /// <param name="strSql">查询语句</param>
        /// <returns>Dictionary</returns>
        public Dictionary<int, string> QueryForSringDictionary(string strSql)
        {
            OleDbCommand cmd = new OleDbCommand(strSql, CurrentConnection);
            if (this.CurrentTransaction != null)
            {
                cmd.Transaction = this.CurrentTransaction;
            }
            OleDbDataAdapter adapter = new OleDbDataAdapter(cmd);
            DataTable dt = new DataTable();
            adapter.Fill(dt);
            // Exactly two columns: the first gives the key and the second the value.
            if (dt.Columns.Count != 2)
            {
                throw new Exception("QueryForDictionary方法不能超过两列");
            }
            Dictionary<int, string> tempList = new Dictionary<int, string>();
            foreach (DataRow row in dt.Rows)
            {
                // Keys are parsed from the first column's text. A repeated key makes
                // Dictionary.Add throw ArgumentException, and a null key cell turns into "", which
                // int.Parse rejects.
                tempList.Add(int.Parse(row[0].ToString()), row[1].ToString());
            }
            return tempList;
        }
        /// <summary>
        /// 查询返回Decimal类型Dictionary
        /// </summary>
        /// <param name="strSql">查询语句</param>
        /// <returns>Dictionary</returns>
        public Dictionary<int, decimal> QueryForDecimalDictionary(string strSql)
        {
            OleDbCommand cmd = new OleDbCommand(strSql, CurrentConnection);
            if (this.CurrentTransaction != null)
            {
                cmd.Transaction = this.CurrentTransaction;
            }
            OleDbDataAdapter adapter = new OleDbDataAdapter(cmd);
            DataTable dt = new DataTable();
            adapter.Fill(dt);
            if (dt.Columns.Count != 2)
            {
                throw new Exception("QueryForDictionary方法不能超过两列");
            }
            Dictionary<int, decimal> tempList = new Dictionary<int, decimal>();
            foreach (DataRow row in dt.Rows)
            {
                // The value goes through decimal.Parse on its text, so a null second column throws
                // instead of mapping to 0.
                tempList.Add(int.Parse(row[0].ToString()), decimal.Parse(row[1].ToString()));
            }
            return tempList;
        }
        /// <summary>
        /// 查询返回Int类型Dictionary
        /// </summary>
        /// <param name="strSql">查询语句</param>
        /// <returns>Dictionary</returns>
        public Dictionary<int, int> QueryForIntDictionary(string strSql)
        {
            OleDbCommand cmd = new OleDbCommand(strSql, CurrentConnection);
            if (this.CurrentTransaction != null)
            {
                cmd.Transaction = this.CurrentTransaction;
            }
            OleDbDataAdapter adapter = new OleDbDataAdapter(cmd);
            DataTable dt = new DataTable();
            adapter.Fill(dt);
            if (dt.Columns.Count != 2)
            {
                throw new Exception("QueryForDictionary方法不能超过两列");
            }
            Dictionary<int, int> tempList = new Dictionary<int, int>();
            foreach (DataRow row in dt.Rows)
            {
                // Same key and value rules as the other dictionary queries, with int.Parse on both
                // columns.
                tempList.Add(int.Parse(row[0].ToString()), int.Parse(row[1].ToString()));
            }
            return tempList;
        }

        /// <summary>
        /// 根据多个指定的主键id查询指定的列表
        /// </summary>
        /// <typeparam name="T">类型参数</typeparam>
        /// <param name="listPk">主键id列表</param>
        /// <returns>查询的列表</returns>
        public List<T> QueryByPKs<T>(List<int> listPk) where T : ModelBase, new()
        {
            // An empty key list returns null rather than an empty list.
            if (listPk.Count == 0)
            {
                return null;
            }
            StringBuilder tempStr = new StringBuilder();
            T tempEntity = new T();
            // Each key is followed by a comma, and the last comma is then replaced by ")". Example
            // for [1, 2, 3]: "Select * From Tbl where Id in ( 1, 2, 3)".
            tempStr.AppendFormat("Select * From {0} where {1} in (", tempEntity.TableName, tempEntity.PkName);
            foreach (int pk in listPk)
            {
                tempStr.AppendFormat(" {0},", pk);
            }
            tempStr.Remove(tempStr.Length - 1, 1).Append(")");
            return QueryForList<T>(tempStr.ToString());
        }

        /// <summary>
        /// 检索所有数据
        /// </summary>
        /// <typeparam name="T">类型参数</typeparam>
        /// <returns>查询的列表</returns>
        public List<T> QueryForAll<T>() where T : ModelBase, new()
        {
            T tempEntity = new T();
            // Selects every row of T's table with no filter or ordering.
            string strSql = string.Format("Select * From {0}", tempEntity.TableName);
            return this.QueryForList<T>(strSql);
        }

        /// <summary>
        /// 返回查询到的对象
        /// </summary>
        /// <typeparam name="T">类型参数</typeparam>
        /// <param name="strSQL">查询语句</param>
        /// <returns>查询到的对象</returns>
        public T QueryForObject<T>(string strSQL) where T : ModelBase, new()
        {
            OleDbCommand cmd = new OleDbCommand(strSQL, CurrentConnection);
            if (this.CurrentTransaction != null)
            {
                cmd.Transaction = this.CurrentTransaction;
            }
            OleDbDataAdapter adapter = new OleDbDataAdapter(cmd);
            DataTable dt = new DataTable();
            adapter.Fill(dt);
            // More than one row throws, no rows returns null, and exactly one row goes through
            // ConvertToEntity.
            if (dt.Rows.Count > 1)
            {
                throw new Exception("查询结果多于一条数据");
            }
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            return dt.Rows[0].ConvertToEntity<T>();
        }
        /// <summary>
        /// 根据主键Id查寻继承于ModelBase的单个对象
        /// </summary>
        /// <typeparam name="T">要查询对象的类型</typeparam>
        /// <param name="intPk">主键Id</param>
        /// <returns>查询结果</returns>
        public T QueryByPK<T>(int intPk) where T : ModelBase, new()
        {
            T t = new T();
            // The int key is formatted into the text. Example: table Users, PkName Id, key 5 gives
            // "SELECT * FROM Users WHERE Id = 5".
            string strSql = string.Format("SELECT * FROM {0} WHERE {1} = {2}",
                                    t.TableName, t.PkName, intPk);
            return QueryForObject<T>(strSql);
        }
        /// <summary>
        /// 根据对象信息更新数据表中的数据
        /// </summary>
        /// <typeparam name="T">继承于ModelBase的数据类型</typeparam>
        /// <param name="t">要更新的对象</param>
        /// <returns>影响数据的行数</returns>
        public int Update<T>(T t) where T : ModelBase
        {
            // Builds "Update Tbl Set A = ?, B = ? where Pk = ?" and adds one parameter per ? in
            // the same order, because OleDb text commands bind by position and not by name.
            StringBuilder tempStrBulider = new StringBuilder();
            OleDbCommand cmd = new OleDbCommand();
            object valueObj;
            string valueString;

            tempStrBulider.AppendFormat("Update {0} Set ", t.TableName);
            PropertyInfo[] PropertyArray = t.GetType().GetProperties();
            foreach (PropertyInfo p in PropertyArray)
            {
                //排除主键、实体对象、泛型列表
                if (p.Name.StartsWith("Entity") || p.Name.StartsWith("List")||p.Name == t.PkName)
                {
                    // Properties whose names start with Entity or List are never written, nor is
                    // the key property, which appears only in the WHERE clause.
                    continue;
                }
                //排除只读的属性
                if (!p.CanWrite)   continue;
                //根据属性类型生成SQL语句
                valueObj = p.GetValue(t, null);
                // A null value is written into the text as the literal null with no parameter, so
                // the count of ? still equals the count of parameters.
                if (valueObj == null)
                {
                    tempStrBulider.AppendFormat(" {0} =null,", p.Name);
                    continue;
                }
                // Booleans become -1 for true and 0 for false, the integer form of an Access
                // Yes/No field.
                if (valueObj is bool)
                {
                    bool boolValue = (bool)valueObj;
                    if (!boolValue)
                    {
                        valueObj = 0;
                    }
                    else
                        valueObj = -1;
                }
                // DateTime goes through AddDateParameter, so the stored value is cut to whole
                // seconds.
                if (p.PropertyType.Equals(typeof(DateTime)))
                {
                    tempStrBulider.AppendFormat(" {0} = ?,", p.Name);
                    AddDateParameter(cmd, p.Name, (DateTime)valueObj);
                    continue;
                }
                // A non-null DateTime? is unwrapped and sent the same way as DateTime.
                if (p.PropertyType.Equals(typeof(DateTime?)))
                {
                    if (valueObj == null)
                    {
                        tempStrBulider.AppendFormat(" {0} = null,", p.Name);
                        continue;
                    }
                    else
                    {
                        tempStrBulider.AppendFormat(" {0} = ?,", p.Name);
                        AddDateParameter(cmd, p.Name, ((DateTime?)valueObj).Value);
                        continue;
                    }
                }
                // Strings are bound as their text; any other type goes to AddWithValue, which
                // infers the OleDb type from the value.
                if (p.PropertyType.Equals(typeof(string)))
                {
                    valueString = valueObj.ToString();
                    tempStrBulider.AppendFormat(" {0} = ?,", p.Name);
                    cmd.Parameters.AddWithValue("@" + p.Name, valueString);
                }
                else
                {
                    tempStrBulider.AppendFormat(" {0} = ?,", p.Name);
                    cmd.Parameters.AddWithValue("@" + p.Name, valueObj);
                }
            }
            //移除末尾逗号
            tempStrBulider.Remove(tempStrBulider.Length - 1, 1);
            //添加条件
            PropertyInfo pkProperty = t.GetType().GetProperty(t.PkName);
            // The key parameter is added last so that it lines up with the final ? in the WHERE
            // clause. Example: Set Name = ?, Age = ? where Id = ? binds Name, Age, Id.
            tempStrBulider.AppendFormat(" where {0} = ? ", t.PkName);
            cmd.Parameters.AddWithValue("@" + t.PkName, pkProperty.GetValue(t, null));
            //执行SQL的结果
            cmd.CommandText = tempStrBulider.ToString();
            cmd.Connection = CurrentConnection;
            if (CurrentTransaction != null)
            {
                cmd.Transaction = CurrentTransaction;
            }
            // Returns the number of rows affected; 0 means no row had that key.
            int intResult = cmd.ExecuteNonQuery();
            return intResult;
        }

        private static void AddDateParameter(OleDbCommand cmd, string name, DateTime value)
        {
            // Drops the sub-second ticks and keeps Kind. Example: with 10,000,000 ticks per
            // second, 12:00:00.75 loses its 7,500,000 spare ticks and becomes 12:00:00.
            DateTime seconds = new DateTime(value.Ticks - value.Ticks % TimeSpan.TicksPerSecond, value.Kind);
            // The type is set explicitly to OleDbType.Date instead of being inferred by
            // AddWithValue.
            cmd.Parameters.Add("@" + name, OleDbType.Date).Value = seconds;
        }
        /// <summary>
        /// 删除指定的数据表中的行
        /// </summary>
        /// <typeparam name="T">指定的数据表类型</typeparam>
        /// <param name="intPK">主键Id</param>
        /// <returns>受影响的行数</returns>
        public int Delete<T>(int intPK) where T : ModelBase, new()
        {
            T t = new T();
            // The int key is formatted into the text, and the statement runs through ExeNoQuery,
            // so it joins any open transaction.
            string strSql = string.Format(" Delete {0} From {0} Where {1} = {2}", t.TableName,
                                t.PkName, intPK);
            int intResult = ExeNoQuery(strSql);
            return intResult;
        }

        /// <summary>
        /// 添加：every writable column but the key bound by position; the new key is read back with
        /// SELECT @@IDENTITY on this connection and set on t.
        /// </summary>
        public int Insert<T>(T t) where T : ModelBase
        {
            // Column names and parameters are collected in the same loop, so the n-th ? lines up
            // with the n-th parameter. The exclusions are the same as in Update.
            List<string> columns = new List<string>();
            OleDbCommand cmd = new OleDbCommand();
            foreach (PropertyInfo p in t.GetType().GetProperties())
            {
                if (p.Name.StartsWith("Entity") || p.Name.StartsWith("List") || p.Name == t.PkName || !p.CanWrite)
                {
                    continue;
                }
                object valueObj = p.GetValue(t, null);
                columns.Add(p.Name);
                // Matches both DateTime and a non-null DateTime?, because boxing a nullable yields
                // its underlying value.
                if (valueObj is DateTime)
                {
                    AddDateParameter(cmd, p.Name, (DateTime)valueObj);
                    continue;
                }
                if (valueObj is bool)
                {
                    valueObj = (bool)valueObj ? -1 : 0;
                }
                // Null becomes DBNull.Value, so every listed column still gets its parameter.
                cmd.Parameters.AddWithValue("@" + p.Name, valueObj ?? DBNull.Value);
            }
            // Example: columns Name and Age give "INSERT INTO Tbl (Name,Age) VALUES (?,?)".
            cmd.CommandText = string.Format("INSERT INTO {0} ({1}) VALUES ({2})", t.TableName,
                string.Join(",", columns), string.Join(",", columns.Select(c => "?")));
            cmd.Connection = CurrentConnection;
            if (CurrentTransaction != null)
            {
                cmd.Transaction = CurrentTransaction;
            }
            int intResult = cmd.ExecuteNonQuery();
            // Runs SELECT @@IDENTITY on the same connection and transaction right after the insert
            // and stores the result in the key property through Convert.ToInt32, so that property
            // must accept an int.
            t.GetType().GetProperty(t.PkName).SetValue(t, Convert.ToInt32(ExecuteScalar("SELECT @@IDENTITY")), null);
            return intResult;
        }

        /// <summary>
        /// A command on this mapper's connection and transaction; OleDb binds @p0, @p1, ... by position.
        /// </summary>
        private OleDbCommand NewCommand(string strSql, object[] values)
        {
            // Values are added in array order under the labels @p0, @p1, and so on. Binding
            // follows position, so the placeholders in the SQL must appear in the same order as
            // the values.
            OleDbCommand cmd = new OleDbCommand(strSql, CurrentConnection);
            if (CurrentTransaction != null)
            {
                cmd.Transaction = CurrentTransaction;
            }
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] is DateTime)
                {
                    AddDateParameter(cmd, "p" + i, (DateTime)values[i]);
                    continue;
                }
                // Bools become -1/0 and null becomes DBNull.Value, so a null argument still holds
                // its position.
                object valueObj = values[i] is bool ? ((bool)values[i] ? -1 : 0) : values[i];
                cmd.Parameters.AddWithValue("@p" + i, valueObj ?? DBNull.Value);
            }
            return cmd;
        }

        public DataTable QueryForDataTable(string strSQL, params object[] values)
        {
            DataTable dataTable = new DataTable();
            // Fills a fresh table each call; nothing is cached between queries.
            new OleDbDataAdapter(NewCommand(strSQL, values)).Fill(dataTable);
            return dataTable;
        }

        public List<T> QueryForList<T>(string strSQL, params object[] values) where T : ModelBase, new()
        {
            // Conversion is the same as in the overload without parameters, done on the
            // parameterized table.
            return QueryForDataTable(strSQL, values).ConvertToList<T>();
        }

        public T QueryForObject<T>(string strSQL, params object[] values) where T : ModelBase, new()
        {
            // Converts every row before checking the count: more than one throws, and none returns
            // null.
            List<T> list = QueryForList<T>(strSQL, values);
            if (list.Count > 1)
            {
                throw new Exception("查询结果多于一条数据");
            }
            return list.Count == 0 ? null : list[0];
        }

        public List<int> QueryForIntList(string strSql, params object[] values)
        {
            List<int> result = new List<int>();
            foreach (DataRow row in QueryForDataTable(strSql, values).Rows)
            {
                // Null cells are skipped. Convert.ToInt32 converts numeric values directly and
                // rounds half to even, so 2.5 becomes 2 and 3.5 becomes 4.
                if (row[0] != DBNull.Value)
                {
                    result.Add(Convert.ToInt32(row[0]));
                }
            }
            return result;
        }

        public int ExeNoQuery(string strSQL, params object[] values)
        {
            // With no values the command carries no parameters and runs the text as given.
            return NewCommand(strSQL, values).ExecuteNonQuery();
        }

        public object ExecuteScalar(string strSQL, params object[] values)
        {
            // Returns the first column of the first row, through the same parameter binding as
            // ExeNoQuery.
            return NewCommand(strSQL, values).ExecuteScalar();
        }

        /// <summary>
        /// 执行无返回值的查询
        /// </summary>
        /// <param name="strSQL">SQL语句</param>
        /// <returns>受影响的行数</returns>
        public int ExeNoQuery(string strSQL)
        {
            // Runs the text with no parameters, enlisted in the current transaction when one is
            // open; Delete relies on this overload.
            OleDbCommand cmd = new OleDbCommand(strSQL);
            cmd.Connection = CurrentConnection;
            if (CurrentTransaction != null)
            {
                cmd.Transaction = CurrentTransaction;
            }
            return cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// 执行有返回值的查询 
        /// </summary>
        /// <param name="strSQL">数据库SQL语句</param>
        /// <returns>执行SQL后返回的第一行第一列</returns>
        public object ExecuteScalar(string strSQL)
        {
            OleDbCommand cmd = new OleDbCommand(strSQL);
            cmd.Connection = CurrentConnection;
            if (CurrentTransaction != null)
            {
                cmd.Transaction = CurrentTransaction;
            }
            // Returns null when the result has no rows, and DBNull when the first cell is null.
            return cmd.ExecuteScalar();
        }
    }
}
