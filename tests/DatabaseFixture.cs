/*
 * Creates a uniquely named database on the local server, points the DAL's static connection string
 * at it and runs the schema script copied next to the test binaries, statement by statement;
 * Dispose drops the database. xUnit builds one instance for the "db" collection before its first
 * test and disposes it after the last.
 */
using System.Text.RegularExpressions;
using DAL;
using Xunit;

/// <summary>
/// A fresh MariaDB database made from 002_DAL/sql/ApartmentFee.sql through the DAL, in the connection-string
/// form Gloabal builds; DAL.DataMapper.ConnectiongString points at it for every test.
/// </summary>
public sealed class DatabaseFixture : IDisposable
{
    private readonly string _server;
    public readonly string DbName = "apartmentfee_test_" + Guid.NewGuid().ToString("N").Substring(0, 8);

    public DatabaseFixture()
    {
        string port = Environment.GetEnvironmentVariable("DB_PORT") ?? "3306";
        _server = "Server=127.0.0.1;Port=" + port + ";uid=root;pwd=;";
        // The database must exist before the connection string can name it, so the create runs on
        // a server-level connection.
        Run(_server, "CREATE DATABASE " + DbName + " CHARACTER SET utf8mb4");
        DataMapper.ConnectiongString = string.Format("Server=127.0.0.1;DataBase={0};uid=root;pwd=;Port={1};", DbName, port);
        string script = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "ApartmentFee.sql"));
        using (SqlDataMapper mapper = new SqlDataMapper())
        {
            // The script is split on lines holding only GO; chunks left empty once -- comments are
            // removed are not sent.
            foreach (string statement in Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline))
            {
                if (Regex.Replace(statement, @"--.*$", "", RegexOptions.Multiline).Trim().Length > 0)
                {
                    mapper.ExeNoQuery(statement);
                }
            }
        }
    }

    private static void Run(string connection, string sql)
    {
        // The static connection string is swapped so the mapper connects to the server, then put
        // back.
        string saved = DataMapper.ConnectiongString;
        DataMapper.ConnectiongString = connection;
        using (SqlDataMapper mapper = new SqlDataMapper())
        {
            mapper.ExeNoQuery(sql);
        }
        DataMapper.ConnectiongString = saved;
    }

    public void Dispose()
    {
        Run(_server, "DROP DATABASE " + DbName);
    }
}

/// <summary>
/// Test classes marked [Collection("db")] share this one fixture, and xUnit does not run tests of
/// one collection in parallel.
/// </summary>
[CollectionDefinition("db")]
public class DatabaseCollection : ICollectionFixture<DatabaseFixture> { }
