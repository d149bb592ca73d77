/*
 * Opens ODBC connections to the ERP database, either through a local DatabaseManager or through a
 * database manager created on a remote server over .NET Remoting, and runs read queries on either.
 * Each method reports failure through its return value and leaves the reason in LastErrorMessage,
 * one static field shared by every call, so read it right after the call that failed.
 */
using System;
using System.Data;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using AlriLor.RENSANEX.Database;
using RemoteDatabaseManager = RENSANEX.Database.Management.DatabaseManager;

namespace AlriLor.RENSANEX.Global
{
    /// <summary>
    /// ERP 데이터베이스 ODBC 연결(로컬, 원격서버)
    /// </summary>
    static class GDBManage
    {
        public static string LastErrorMessage = string.Empty;

        private static string ConnectionString(string dsn, string uid, string pwd)
        {
            // With dsn D, uid U and pwd P this gives "DSN=D;UID=U;PWD=P".
            return string.Format("DSN={0};UID={1};PWD={2}", dsn, uid, pwd);
        }

        /// <summary>
        /// 이 PC의 ODBC DSN으로 연결한다.
        /// </summary>
        public static bool ODBCTestConnection(string dsn, string uid, string pwd, out DatabaseManager dbm)
        {
            dbm = new DatabaseManager();
            dbm.DbType = DatabaseManager.DatabaseType.ODBC;
            dbm.ConnectionString = ConnectionString(dsn, uid, pwd);
            dbm.UsePermanentConnection = true;

            if (dbm.Connect() != 0)
            {
                LastErrorMessage = dbm.LastErrorMessage;
                // On failure the out parameter is set to null, so callers can't keep a manager
                // that failed to connect.
                dbm = null;
                return false;
            }
            LastErrorMessage = string.Empty;
            return true;
        }

        /// <summary>
        /// 원격서버(.NET Remoting)의 데이터베이스 관리자를 만들어 그 서버의 ODBC DSN으로 연결한다.
        /// </summary>
        public static bool ODBCTestConnection(string remoteUri, string dsn, string uid, string pwd, out RemoteDatabaseManager remote)
        {
            remote = null;
            try
            {
                // TcpClientChannel registers under the name "tcp" by default, so the channel is
                // registered once per process and reused by later calls.
                if (ChannelServices.GetChannel("tcp") == null)
                    ChannelServices.RegisterChannel(new TcpClientChannel(), false);

                // Passing a UrlAttribute creates the object client-activated on the server at
                // remoteUri; the returned proxy runs Connect and the queries there.
                remote = (RemoteDatabaseManager)Activator.CreateInstance(typeof(RemoteDatabaseManager), null, new object[] { new UrlAttribute(remoteUri) });
                remote.ConnectionString = ConnectionString(dsn, uid, pwd);
                if (remote.Connect() != 0)
                {
                    LastErrorMessage = remote.LastErrorMessage;
                    remote = null;
                    return false;
                }
                LastErrorMessage = string.Empty;
                return true;
            }
            catch (Exception ex)
            {
                // Remoting and network errors become a false result that carries the exception
                // message.
                LastErrorMessage = ex.Message;
                remote = null;
                return false;
            }
        }

        public static int ODBCExecuteReader(DatabaseManager dbm, string query, out DataSet ds)
        {
            // There is no try block here, so exceptions from the local manager reach the caller,
            // unlike the remote overload.
            int ret = dbm.ExecuteReader(query, out ds);
            LastErrorMessage = ret == 0 ? string.Empty : dbm.LastErrorMessage;
            return ret;
        }

        public static int ODBCExecuteReader(RemoteDatabaseManager remote, string query, out DataSet ds)
        {
            try
            {
                int ret = remote.ExecuteReader(query, out ds);
                LastErrorMessage = ret == 0 ? string.Empty : remote.LastErrorMessage;
                return ret;
            }
            catch (Exception ex)
            {
                LastErrorMessage = ex.Message;
                ds = null;
                // -91 marks a thrown exception, as opposed to a code returned by the remote
                // manager.
                return -91;
            }
        }
    }
}
