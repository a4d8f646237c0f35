// Stand-in for SQL Server (System.Data.SqlClient): the classes and members 002_DAL calls, handing every
// command to MariaDB through MySqlConnector and rewriting the few T-SQL forms MariaDB spells otherwise
// (SET IDENTITY_INSERT, which MariaDB does not need, is taken as done).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace System.Data.SqlClient
{
    public sealed class SqlConnection : IDisposable
    {
        internal readonly MySqlConnection Inner;

        /// <summary>
        /// The connection string goes to MySqlConnector unchanged, so it must be one that
        /// MySqlConnector accepts. Keywords that only SQL Server knows are not translated here.
        /// </summary>
        public SqlConnection(string connectionString)
        {
            Inner = new MySqlConnection(connectionString);
        }

        public ConnectionState State { get { return Inner.State; } }
        public string Database { get { return Inner.Database; } }
        public void Open() { Inner.Open(); }
        public void Close() { Inner.Close(); }
        public void Dispose() { Inner.Dispose(); }

        public SqlTransaction BeginTransaction()
        {
            return new SqlTransaction(Inner.BeginTransaction());
        }
    }

    public sealed class SqlTransaction : IDisposable
    {
        internal readonly MySqlTransaction Inner;
        internal SqlTransaction(MySqlTransaction inner) { Inner = inner; }
        public void Commit() { Inner.Commit(); }
        public void Rollback() { Inner.Rollback(); }
        public void Dispose() { Inner.Dispose(); }
    }

    public sealed class SqlParameter
    {
        public SqlParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        public string ParameterName { get; set; }
        public object Value { get; set; }
    }

    public sealed class SqlParameterCollection : List<SqlParameter>
    {
        public SqlParameter AddWithValue(string parameterName, object value)
        {
            SqlParameter parameter = new SqlParameter(parameterName, value);
            Add(parameter);
            return parameter;
        }
    }

    public sealed class SqlCommand : IDisposable
    {
        public SqlCommand(string commandText) { CommandText = commandText; }
        public SqlCommand(string commandText, SqlConnection connection) : this(commandText) { Connection = connection; }

        public string CommandText { get; set; }
        public SqlConnection Connection { get; set; }
        public SqlTransaction Transaction { get; set; }
        public int CommandTimeout { get; set; } = 30;
        public SqlParameterCollection Parameters { get; } = new SqlParameterCollection();

        public int ExecuteNonQuery()
        {
            string backupFile;
            if (TSql.IdentityInsert.IsMatch(CommandText))
            {
                // MariaDB always takes an explicit value for an AUTO_INCREMENT key.
                return -1;
            }
            // BACKUP DATABASE never reaches the database. SQL Server would write a backup file on
            // the server, but this stub writes each table's rows as INSERT statements to the named
            // path on this machine and returns -1.
            if (TSql.TryBackup(CommandText, out backupFile))
            {
                TSql.Dump(this, backupFile);
                return -1;
            }
            using (MySqlCommand cmd = Build())
            {
                return cmd.ExecuteNonQuery();
            }
        }

        public object ExecuteScalar()
        {
            using (MySqlCommand cmd = Build())
            {
                return cmd.ExecuteScalar();
            }
        }

        internal MySqlCommand Build()
        {
            MySqlCommand cmd = new MySqlCommand(TSql.Rewrite(CommandText, this), Connection.Inner, Transaction == null ? null : Transaction.Inner);
            cmd.CommandTimeout = CommandTimeout;
            foreach (SqlParameter p in Parameters)
            {
                // A null parameter value is sent as SQL NULL here. Real SqlClient treats a
                // parameter whose Value is null as not supplied, and the command fails.
                cmd.Parameters.AddWithValue(p.ParameterName, p.Value ?? DBNull.Value);
            }
            return cmd;
        }

        public void Dispose() { }
    }

    public sealed class SqlDataAdapter
    {
        private readonly SqlCommand _command;
        public SqlDataAdapter(SqlCommand selectCommand) { _command = selectCommand; }

        public int Fill(DataTable dataTable)
        {
            using (MySqlCommand cmd = _command.Build())
            using (MySqlDataAdapter adapter = new MySqlDataAdapter(cmd))
            {
                return adapter.Fill(dataTable);
            }
        }

        public int Fill(DataSet dataSet)
        {
            using (MySqlCommand cmd = _command.Build())
            using (MySqlDataAdapter adapter = new MySqlDataAdapter(cmd))
            {
                return adapter.Fill(dataSet);
            }
        }
    }

    /// <summary>The T-SQL forms the project sends that MariaDB spells otherwise.</summary>
    internal static class TSql
    {
        private static readonly Regex Delete = new Regex(@"^(\s*)DELETE\s+(?!FROM\b)([\w\[\]\.]+)\s+WHERE\b", RegexOptions.IgnoreCase);
        private static readonly Regex Insert = new Regex(@"^(\s*INSERT\s+)(?:INTO\s+)?([\w\[\]\.]+)\s+VALUES\s*\(", RegexOptions.IgnoreCase);
        private static readonly Regex Identity = new Regex(@"\bIDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)", RegexOptions.IgnoreCase);
        public static readonly Regex IdentityInsert = new Regex(@"^(\s*--[^\n]*\n)*\s*SET\s+IDENTITY_INSERT\s+[\w\[\]\.]+\s+(ON|OFF)\s*;?\s*$", RegexOptions.IgnoreCase);
        private static readonly Regex Backup = new Regex(@"^\s*BACKUP\s+DATABASE\s+\[?\w+\]?\s+TO\s+DISK\s*=\s*N?'([^']*)'", RegexOptions.IgnoreCase);

        public static string Rewrite(string sql, SqlCommand command)
        {
            sql = Delete.Replace(sql, "$1DELETE FROM $2 WHERE");
            sql = Identity.Replace(sql, "AUTO_INCREMENT");
            Match insert = Insert.Match(sql);
            if (insert.Success)
            {
                string table = insert.Groups[2].Value.Trim('[', ']');
                string columns = string.Join(",", Columns(command, table, false));
                // An INSERT with no column list is given the table's columns from
                // information_schema, leaving out the auto-increment one. This matches SQL Server,
                // which skips an identity column when no columns are listed. For example, INSERT T
                // VALUES (...) becomes INSERT INTO T (a,b) VALUES (...).
                sql = insert.Groups[1].Value + "INTO " + table + " (" + columns + ") VALUES (" + sql.Substring(insert.Length);
            }
            return sql;
        }

        public static bool TryBackup(string sql, out string file)
        {
            Match m = Backup.Match(sql);
            file = m.Success ? m.Groups[1].Value : null;
            return m.Success;
        }

        /// <summary>The table's columns in order, without the auto-increment key unless asked for.</summary>
        private static List<string> Columns(SqlCommand command, string table, bool withIdentity)
        {
            List<string> result = new List<string>();
            using (MySqlCommand cmd = new MySqlCommand(
                "SELECT COLUMN_NAME, EXTRA FROM information_schema.COLUMNS WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = @t ORDER BY ORDINAL_POSITION",
                command.Connection.Inner, command.Transaction == null ? null : command.Transaction.Inner))
            {
                cmd.Parameters.AddWithValue("@t", table);
                using (MySqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        if (withIdentity || !reader.GetString(1).Contains("auto_increment"))
                        {
                            result.Add(reader.GetString(0));
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>BACKUP DATABASE: every table's rows written as SQL INSERTs to the file.</summary>
        public static void Dump(SqlCommand command, string file)
        {
            MySqlConnection conn = command.Connection.Inner;
            MySqlTransaction tran = command.Transaction == null ? null : command.Transaction.Inner;
            List<string> tables = new List<string>();
            using (MySqlCommand cmd = new MySqlCommand("SHOW TABLES", conn, tran))
            using (MySqlDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    tables.Add(reader.GetString(0));
                }
            }
            StringBuilder sb = new StringBuilder();
            foreach (string table in tables)
            {
                DataTable data = new DataTable();
                using (MySqlCommand cmd = new MySqlCommand("SELECT * FROM " + table, conn, tran))
                using (MySqlDataAdapter adapter = new MySqlDataAdapter(cmd))
                {
                    adapter.Fill(data);
                }
                string columns = string.Join(",", data.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                foreach (DataRow row in data.Rows)
                {
                    sb.AppendFormat("INSERT INTO {0} ({1}) VALUES ({2});\n", table, columns,
                        string.Join(",", row.ItemArray.Select(Literal)));
                }
            }
            File.WriteAllText(file, sb.ToString(), Encoding.UTF8);
        }

        private static string Literal(object value)
        {
            if (value == null || value is DBNull) return "NULL";
            if (value is DateTime) return "'" + ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss") + "'";
            if (value is string) return "'" + ((string)value).Replace("\\", "\\\\").Replace("'", "''") + "'";
            if (value is bool) return (bool)value ? "1" : "0";
            return Convert.ToString(value, Globalization.CultureInfo.InvariantCulture);
        }
    }
}
