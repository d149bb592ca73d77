/*
 * Test helpers that build DatabaseManager instances from the connection strings in AlriLor.cfg and
 * run SQL or registered services through them. When a call returns an error code, the calling test
 * fails with the manager's last error message. The static constructor runs before any member is
 * first used, so Pg, Ms and Sqlite always read loaded values.
 */
using System.Data;
using System.Linq;
using AlriLor.RENSANEX.Common.Data;
using AlriLor.RENSANEX.Common.Utility;
using AlriLor.RENSANEX.Database;
using AlriLor.RENSANEX.Global;
using Xunit;

namespace AlriLor.Tests
{
    /// <summary>Database managers on this machine's services, configured as AlriLor.cfg and scripts/services.sh say.</summary>
    public static class Db
    {
        static Db()
        {
            GConfigure.Load(FileHelper.getApplicationPath() + "\\AlriLor.cfg");
        }

        public static DatabaseManager Manager(DatabaseManager.DatabaseType type, string connectionString)
        {
            // Each call returns a new manager that is not yet connected.
            return new DatabaseManager { DbType = type, ConnectionString = connectionString };
        }

        public static DatabaseManager Pg() { return Manager(DatabaseManager.DatabaseType.POSTGRE, GConfigure.PG_DB_CONNECTION_STRING); }

        public static DatabaseManager Ms() { return Manager(DatabaseManager.DatabaseType.SQLSERVER, GConfigure.MS_DB_CONNECTION_STRING); }

        public static DatabaseManager Sqlite() { return Manager(DatabaseManager.DatabaseType.SQLITE, GConfigure.SQL_DB_CONNECTION_STRING); }

        public static void Exec(DatabaseManager dbm, params string[] sql)
        {
            // All statements go to ExecuteNonQuery in one call. Only a result of exactly 0 passes.
            Assert.True(dbm.ExecuteNonQuery(sql) == 0, dbm.LastErrorMessage);
        }

        public static DataTable Query(DatabaseManager dbm, string sql)
        {
            DataSet ds;
            Assert.True(dbm.ExecuteReader(sql, out ds) == 0, dbm.LastErrorMessage);
            // Only the first table of the result is returned.
            return ds.Tables[0];
        }

        /// <summary>Runs a registered service; its result code must not be negative.</summary>
        public static DataTable Service(DatabaseManager dbm, string name, params object[] keyValues)
        {
            DataSet ds;
            int rc = dbm.Service.Execute(name, Params(keyValues), out ds);
            Assert.True(rc >= 0, name + ": " + dbm.Service.LastErrorMessage);
            // Gives null when the service returned no DataSet or one without tables.
            return ds == null || ds.Tables.Count == 0 ? null : ds.Tables[0];
        }

        public static ObjectDictionary Params(params object[] keyValues)
        {
            var od = new ObjectDictionary();
            // Arguments alternate key and value. For example, Params("ID", 7, "NAME", "a") gives
            // ID=7 and NAME="a". An odd count throws IndexOutOfRangeException at the last key. A
            // key that is not a string throws InvalidCastException.
            for (int i = 0; i < keyValues.Length; i += 2)
                od[(string)keyValues[i]] = keyValues[i + 1];
            return od;
        }

        public static string[] Column(DataTable dt, string column)
        {
            // DBNull values come back as empty strings, since DBNull.ToString returns "".
            return dt.Rows.Cast<DataRow>().Select(r => r[column].ToString()).ToArray();
        }
    }
}
