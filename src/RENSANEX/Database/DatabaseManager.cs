/*
 * Wraps one ADO.NET connection whose provider is chosen at run time by DbType. It opens the
 * connection, runs queries and non-queries on it, and reports failures through integer codes and
 * LastErrorMessage instead of exceptions. Each execute method takes the _SyncExecute lock, then
 * either connects and closes around its single call or, when UsePermanentConnection is set, uses
 * the connection the caller opened with Connect. On a permanent connection, BeginTransaction
 * stores a _dbTransaction that every later command joins until Commit, Rollback, EndTransaction or
 * Close clears it. A state-change handler logs each transition, reopens a permanent connection
 * that drops, and forwards the event to OnStateChange subscribers.
 */
using AlriLor.RENSANEX.Common;
using AlriLor.RENSANEX.Common.Data;
using AlriLor.RENSANEX.Global;
using Npgsql;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.OracleClient;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting;
using System.Security.Principal;
using System.Threading;

namespace AlriLor.RENSANEX.Database
{
    /// <summary>
    /// Derives from MarshalByRefObject, so a caller in another application domain works through a
    /// proxy to this one instance, and the connection and lock stay in the domain that created it.
    /// </summary>
    [Serializable]
    public class DatabaseManager : MarshalByRefObject
    {
        /// <summary>
        /// The first seven members are numbered 0 through 6 in order, and SAP and DZ_SDB have the
        /// fixed values 100 and 200. Connect handles only the first seven and returns -1 for SAP or
        /// DZ_SDB.
        /// </summary>
        public enum DatabaseType
        {
            ODBC,
            OLEDB,
            SQLSERVER,
            MYSQL,
            SQLITE,
            ORACLE,
            POSTGRE,
            SAP = 100,
            DZ_SDB = 200,
        }

        /// <summary>
        /// 서버에서 사용하는지
        /// </summary>
        public bool ServerMode
        {
            // When true, LastErrorMessage reads and writes the static ServerLastErrorMessage
            // shared by every instance instead of this instance's own field.
            get;
            set;
        }


        /// <summary>
        /// 데이터베이스 타입
        /// </summary>
        public DatabaseType DbType
        {
            // Chooses the provider class Connect creates and the data adapter used for DataSet
            // queries. It also picks which of the three ConnectionState flags Connect and Close
            // set. Close reads the current value, so change it only while disconnected.
            get;
            set;
        }

        /// <summary>
        /// 데이터베이스 플랫폼(x86 : 32bit, x64 : 64bit)...
        /// </summary>
        public DatabasePlatform DbPlatform
        {
            // Read only for SQLite: x86 loads System.Data.SQLite32.dll, x64 loads
            // System.Data.SQLite64.dll, and any other value falls back to the 32-bit file.
            get;
            set;
        }

        /// <summary>
        /// 데이터베이스 라이브러리 경로(MySQL)...
        /// </summary>
        public string DbLibraryDirectory
        {
            // The constructor sets it to the folder this assembly was loaded from. Connect joins
            // it with a backslash to find MySql.Data.dll and the SQLite file.
            get;
            set;
        }

        /// <summary>
        /// 데이터 테이블내 컬럼명 변경방향
        /// </summary>
        public ColumnNameType DbColumnNameType
        {
            // Applied only by the DataSet overload of ExecuteReader, after Fill. UPPER and LOWER
            // rename every column of every table, and NONE leaves the names as the provider
            // returned them.
            get;
            set;
        }

        /// <summary>
        /// Postgre 연결상태...
        /// </summary>
        public bool PGConnectionState
        {
            // Set true by Connect after a PostgreSQL open succeeds, and set false by Close.
            get;
            set;
        }

        /// <summary>
        /// MSsqlserver 연결상태...
        /// </summary>
        public bool MSConnectionState
        {
            // Set true by Connect after a SQL Server open succeeds, and set false by Close.
            get;
            set;
        }

        /// <summary>
        /// SQLite 연결상태...
        /// </summary>
        public bool SQLConnectionState
        {
            // Set true by Connect after a SQLite open succeeds, and set false by Close.
            get;
            set;
        }

        /// <summary>
        /// 데이터베이스 연결 문자열...
        /// </summary>
        public string ConnectionString
        {
            // Copied onto each new connection in Connect, so a change takes effect only at the
            // next Connect. An empty value also stops the state-change handler from reconnecting.
            get;
            set;
        }


        /// <summary>
        /// 데이터베이스 영구연결 사용여부(트랜젝션 사용시)...
        /// </summary>
        public bool UsePermanentConnection
        {
            // When false, every execute method, ChangePassword and GetSchemaTable connect before
            // their work and close after it, and the transaction methods return without doing
            // anything. When true, those methods use _DbCon as it is, so the caller must call
            // Connect first. A missing connection then fails inside their try blocks and gives
            // -91, false or null.
            get;
            set;
        }


        /// <summary>
        /// 데이터베이스 실행시 타임아웃 시간(초)입니다.
        /// </summary>
        public int DbCommandTimeout
        {
            // Seconds assigned to CommandTimeout on every command this class creates; the
            // constructor sets 60.
            get;
            set;
        }

        /// <summary>
        /// 사용자 정보를 저장하고 있는 슈퍼 클래스입니다.
        /// </summary>
        public DatabaseService Service
        {
            get
            {
                // Returns the DatabaseService created in the constructor, which holds a
                // back-reference to this manager in M_DB.
                return _dbService;
            }
        }

        /// <summary>
        /// 최근 오류 메시지입니다.
        /// </summary>
        public string LastErrorMessage
        {
            get
            {
                // In ServerMode every instance shares the one static message, guarded by one
                // fixed lock object.
                if (ServerMode)
                {
                    lock (_lockServerLastErrorMessage)
                    {
                        return ServerLastErrorMessage;
                    }
                }
                else
                {
                    return _szLastErrorMessage;
                }
            }
            // Writes to the same place the getter reads. Every error path below, except those in
            // the Dictionary overload of ExecuteNonQuery, assigns ServerLastErrorMessage and
            // LastErrorMessage together. Outside ServerMode that records the message both in the
            // shared static and in this instance.
            set
            {
                if (ServerMode)
                {
                    lock (_lockServerLastErrorMessage)
                    {
                        ServerLastErrorMessage = value;
                    }
                }
                else
                {
                    _szLastErrorMessage = value;
                }
            }
        }
        /// <summary>
        /// A single value for the whole application domain. With several managers, it holds
        /// whichever error was written last.
        /// </summary>
        public static string ServerLastErrorMessage
        {
            get;
            set;
        }

        /// <summary>
        /// Static and readonly, so every instance locks on the same object when it reads or writes
        /// the shared message through LastErrorMessage.
        /// </summary>
        private static readonly object _lockServerLastErrorMessage = new object();

        private static bool Is64BitOS
        {
            get;
            set;
        }


        /// <summary>
        /// 시스템 인포입니다.
        /// </summary>
        protected DatabaseService _dbService = null;

        /// <summary>
        /// 오류 처리 관련...
        /// </summary>
        private string _szLastErrorMessage = string.Empty;

        /// <summary>
        /// DB연결(재연결을 위하여)
        /// </summary>
        protected DbConnection _DbCon;

        /// <summary>
        /// DB연결을 종료하였는지...
        /// </summary>
        protected bool _DbClosing = false;

        /// <summary>
        /// 데이터베이스 라이브러리 어셈블리
        /// </summary>
        private Assembly _AsmDB;

        /// <summary>
        /// 데이터베이스 실행동기화 처리객체입니다.
        /// </summary>
        private readonly object _SyncExecute = new object();

        /// <summary>
        /// 사용자 정의 이벤트 핸들러입니다.
        /// </summary>
        protected event StateChangeEventHandler OnStateChangeEventHandler = null;

        /// <summary>
        /// 이벤트 동기화 개체입니다.
        /// </summary>
        protected object _lockOnStateChangeEventHandler = new object();

        /// <summary>
        /// 클래스 생성자입니다.
        /// </summary>
        public DatabaseManager()
        {
            // CodeBase is a URI, so it is parsed and its path unescaped (for example %20 back to a
            // space) before the directory is taken. That directory becomes the default place to
            // look for provider assemblies.
            string codeBase = Assembly.GetExecutingAssembly().CodeBase;
            UriBuilder uri = new UriBuilder(codeBase);
            string path = Uri.UnescapeDataString(uri.Path);
            DbLibraryDirectory = Path.GetDirectoryName(path);

            DbColumnNameType = ColumnNameType.NONE;
            ConnectionString = string.Empty;
            UsePermanentConnection = false;
            DbCommandTimeout = 60;

            // The service receives a back-reference to this manager before any call can reach it
            // through Service.
            _dbService = new DatabaseService();
            _dbService.M_DB = this;
        }

        /// <summary>
        /// 데이터베이스에 연결합니다.
        /// </summary>
        /// <returns>연결 성공 여부</returns>
        public int Connect()
        {
            // Returns 0 once the new connection is open, -1 for a DbType it does not handle, and
            // -91 when creating or opening throws, with the exception text in LastErrorMessage.
            try
            {

                // Any earlier connection is closed and disposed first, so each call leaves at most
                // one connection, and a stored _dbTransaction is dropped with it. The execute
                // methods call Connect while already holding _SyncExecute, which works because
                // Monitor locks are re-entrant on the same thread.
                lock (_SyncExecute)
                {
                    Close();
                }

                switch (DbType)
                {
                    case DatabaseType.ODBC: _DbCon = new OdbcConnection(); break;
                    case DatabaseType.OLEDB: _DbCon = new OleDbConnection(); break;
                    case DatabaseType.SQLSERVER: _DbCon = new SqlConnection(); break;
                    case DatabaseType.MYSQL:
                        {
                            // MySQL is loaded from MySql.Data.dll in DbLibraryDirectory and
                            // created by type name through reflection. _AsmDB is kept so that
                            // ExecuteReader can create the matching data adapter from the same
                            // assembly.
                            _AsmDB = Assembly.LoadFile(string.Format(@"{0}\MySql.Data.dll", DbLibraryDirectory));
                            _DbCon = (DbConnection)_AsmDB.CreateInstance("MySql.Data.MySqlClient.MySqlConnection");
                            break;
                        }
                    case DatabaseType.POSTGRE: _DbCon = new NpgsqlConnection(); break;
                    case DatabaseType.SQLITE:
                        {
                            string strDataFileFullName;
                            // For example, x64 gives DbLibraryDirectory followed by
                            // \System.Data.SQLite64.dll.
                            if (DbPlatform == DatabasePlatform.x86)
                            {
                                strDataFileFullName = string.Format(@"{0}\{1}", DbLibraryDirectory, @"System.Data.SQLite32.dll");
                            }
                            else if (DbPlatform == DatabasePlatform.x64)
                            {
                                strDataFileFullName = string.Format(@"{0}\{1}", DbLibraryDirectory, @"System.Data.SQLite64.dll");
                            }
                            else
                            {
                                //x86파일이면... (되는경우도 안되는 경우도 존재..)
                                strDataFileFullName = string.Format(@"{0}\{1}", DbLibraryDirectory, @"System.Data.SQLite32.dll");
                            }

                            // If the file is not in DbLibraryDirectory, its name is tried under
                            // GApplication.InsideBankLiteAppPath. The name is the path with
                            // DbLibraryDirectory removed, so it still starts with a backslash. If
                            // that file is also absent, the name is loaded from
                            // GApplication.InsideBankAppPath without a check, so a missing file
                            // throws there and Connect returns -91.
                            if (File.Exists(strDataFileFullName))
                                _AsmDB = Assembly.LoadFile(strDataFileFullName);
                            else
                            {
                                if (File.Exists(string.Format("{0}{1}", GApplication.InsideBankLiteAppPath, strDataFileFullName.Replace(DbLibraryDirectory, ""))))
                                    _AsmDB = Assembly.LoadFile(string.Format("{0}{1}", GApplication.InsideBankLiteAppPath, strDataFileFullName.Replace(DbLibraryDirectory, "")));
                                else
                                    _AsmDB = Assembly.LoadFile(string.Format("{0}{1}", GApplication.InsideBankAppPath, strDataFileFullName.Replace(DbLibraryDirectory, "")));
                            }
            
                            // CreateInstance returns null when the type is absent, and casting
                            // null succeeds. A wrong assembly therefore surfaces as an exception
                            // at the ConnectionString assignment below, and Connect returns -91.
                            _DbCon = (DbConnection)_AsmDB.CreateInstance("System.Data.SQLite.SQLiteConnection");
                            break;
                        }
                    case DatabaseType.ORACLE:
                        {
                            _DbCon = new OracleConnection();
                            break;
                        }
                    // Returns before any connection is made; the Close above has already set
                    // _DbCon to null.
                    default: return -1;
                }
                _DbCon.ConnectionString = ConnectionString;

                // Subscribing before Open means the handler already receives the Closed-to-Open
                // change of this first open.
                _DbCon.StateChange += OnStateChangeInternal;

                _DbCon.Open();

                // Only three DbType values have a state flag; the others open without setting one.
                if (DbType == DatabaseType.SQLITE)
                    SQLConnectionState = true;
                else if (DbType == DatabaseType.SQLSERVER)
                    MSConnectionState = true;
                else if (DbType == DatabaseType.POSTGRE)
                    PGConnectionState = true;
            }
            catch (Exception exc)
            {
                // The message keeps the full exception text, stack trace included, and the same
                // text is written to Trace.
                ServerLastErrorMessage = LastErrorMessage = "데이터베이스 연결 중 오류가 발생했습니다.\n\n" + exc.ToString();
                Trace.WriteLine(LastErrorMessage);
                return -91;
            }
            return 0;
        }

        /// <summary>
        /// 데이터베이스에 연결된 커넥션을 종료합니다.
        /// </summary>
        public void Close()
        {
            // With no connection it does nothing, so calling it again after a close has no effect.
            if (_DbCon != null)
            {
                // _DbClosing stays true while the connection closes. OnStateChangeInternal, which
                // runs during _DbCon.Close(), then treats this as an intended close and does not
                // reconnect.
                _DbClosing = true;

                if (_DbCon.State == ConnectionState.Open)
                    _DbCon.Close();

                // Dispose runs even when the state was not Open, for example Broken, so the
                // provider's resources are released either way.
                _DbCon.Dispose();
                _DbCon = null;
                // A transaction belongs to the connection it was begun on and ends with it.
                _dbTransaction = null;

                _DbClosing = false;

                // The flag cleared depends on DbType at the moment Close runs.
                if (DbType == DatabaseType.SQLITE)
                    SQLConnectionState = false;
                else if (DbType == DatabaseType.SQLSERVER)
                    MSConnectionState = false;
                else if (DbType == DatabaseType.POSTGRE)
                    PGConnectionState = false;
            }
        }

        /// <summary>
        /// 데이터베이스 연결상태을 테스트 합니다.
        /// </summary>
        /// <returns></returns>
        public bool TestConnection()
        {
            // Opens with the current settings and always closes afterwards, even when
            // UsePermanentConnection is set. Any connection open before the call is therefore gone
            // once it returns, because Connect closes it first.
            try
            {
                if (Connect() == 0)
                    return true;
                return false;
            }
            finally
            {
                Close();
            }
        }

        /// <summary>
        /// 트랜잭션 사용시, 체크...
        /// </summary>
        protected DbTransaction _dbTransaction;

        /// <summary>
        /// 트랜잭션처리의 시작을 알립니다.
        /// 이 메서드를 실행하고 나서는 처리 마지막에 commit이나 rollback를 입력해주셔야 합니다.
        /// </summary>
        public void BeginTransaction()
        {
            lock (_SyncExecute)
            {
                // Acts only on a permanent connection that exists. Otherwise it returns silently,
                // and later commands run in their own transactions. A previous pending transaction
                // is disposed without Commit before the new one begins.
                if (!UsePermanentConnection || _DbCon == null) return;
                if (_dbTransaction != null)
                {
                    _dbTransaction.Dispose();
                    _dbTransaction = null;
                }
                // Every later command from ExecuteReader and ExecuteNonQuery joins this
                // transaction until Commit, Rollback, EndTransaction or Close clears it.
                _dbTransaction = _DbCon.BeginTransaction();
            }
        }

        /// <summary>
        /// 트랜잭션 처리의 종료를 알립니다.
        /// </summary>
        public void EndTransaction()
        {
            lock (_SyncExecute)
            {
                // Disposes a pending transaction without calling Commit or Rollback, so its
                // outcome is whatever the provider does on dispose.
                if (!UsePermanentConnection || _DbCon == null) return;
                if (_dbTransaction != null)
                {
                    _dbTransaction.Dispose();
                    _dbTransaction = null;
                }
            }
        }

        /// <summary>
        /// 트랜잭션 처리에 필요한 commit을 실행합니다.
        /// 이 메서드를 실행하기전에 beginTransaction을 먼저 정의해야 합니다.
        /// </summary>
        public void Commit()
        {
            lock (_SyncExecute)
            {
                // Does nothing without a permanent connection or without a pending transaction.
                if (!UsePermanentConnection || _DbCon == null) return;
                if (_dbTransaction != null)
                {
                    // If Commit throws, the exception reaches the caller and _dbTransaction stays
                    // set, so a following Rollback can still act on it.
                    _dbTransaction.Commit();
                    _dbTransaction.Dispose();
                    _dbTransaction = null;
                }
            }
        }

        /// <summary>
        /// 트랜잭션 처리에 필요한 Rollback을 실행합니다.
        /// 이 메서드를 실행하기 전에 beginTransaction을 먼저 정의해야 합니다.
        /// </summary>
        public void Rollback()
        {
            lock (_SyncExecute)
            {
                if (!UsePermanentConnection || _DbCon == null) return;
                if (_dbTransaction != null)
                {
                    // If Rollback throws, the exception reaches the caller and the field still
                    // holds the transaction.
                    _dbTransaction.Rollback();
                    _dbTransaction.Dispose();
                    _dbTransaction = null;
                }
            }
        }

        /// <summary>
        /// SQL 쿼리(Select)문을 실행합니다.
        /// </summary>
        /// <param name="szQuery">리더로 반환받을 쿼리</param>
        /// <param name="dbReader">성공 시 쿼리 실행 결과 리더 (실패 시: null)</param>
        /// <returns>조회 성공 여부</returns>
        public int ExecuteReader(string szQuery, out DbDataReader dbReader)
        {
            // Returns 0 with an open reader, -1 when a per-call connection cannot be opened, and
            // -91 when the command fails. The caller must close the returned reader. Without a
            // permanent connection the reader owns the connection, and closing the reader closes
            // it; the next Connect then disposes it.
            DbCommand dbCommand = null;
            DbDataReader reader = null;
            try
            {
                // Serialises this call with every other execute call on this instance. The lock is
                // released in finally, before the caller starts reading the reader.
                Monitor.Enter(_SyncExecute);
                // Assigned before any return, so the early -1 path also yields null.
                dbReader = null;

                if (!UsePermanentConnection)
                {
                    // Connect closes and replaces _DbCon, so each per-call query starts on a fresh
                    // connection.
                    if (Connect() != 0)
                    {
                        ServerLastErrorMessage = LastErrorMessage = "데이터베이스에 연결할 수 없습니다.";
                        Trace.WriteLine(LastErrorMessage);
                        return -1;
                    }
                }

                dbCommand = _DbCon.CreateCommand();
                dbCommand.CommandTimeout = DbCommandTimeout;
                dbCommand.CommandText = szQuery;

                // Within a _dbTransaction, the command joins it; some providers reject commands
                // without the transaction that is pending on the connection.
                dbCommand.Transaction = _dbTransaction;
                // Without a permanent connection, closing the reader closes its connection.
                reader = dbReader = dbCommand.ExecuteReader(UsePermanentConnection ? CommandBehavior.Default : CommandBehavior.CloseConnection);
                return 0;
            }
            catch (Exception exc)
            {
                ServerLastErrorMessage = LastErrorMessage = "데이터베이스 조회 중 오류가 발생했습니다.\n\n" + exc.ToString();
                Trace.WriteLine(LastErrorMessage);
                dbReader = null;
                return -91;
            }
            finally
            {
                try
                {
                    // A returned reader keeps its command and connection until the caller closes
                    // the reader.
                    if (dbCommand != null && reader == null) dbCommand.Dispose();
                    if (!UsePermanentConnection && reader == null) Close();
                }
                catch (Exception e)
                {
                    Trace.WriteLine(e.ToString());
                }
                Monitor.Exit(_SyncExecute);
            }
        }

        /// <summary>
        /// SQL 쿼리(Select)문을 실행합니다.
        /// </summary>
        /// <param name="szQuery">데이터셋으로 반환받을 쿼리</param>
        /// <param name="szDataSetName">반환받을 데이터셋 이름 (빈문자열: 이름없이 생성됨)</param>
        /// <param name="dataSet">성공 시 쿼리 실행 결과 객체를 포함한 데이터세트 (실패 시: null)</param>
        /// <returns>조회 성공 여부</returns>
        public int ExecuteReader(string szQuery, string szDataSetName, out DataSet dataSet)
        {
            // Reads the whole result into memory, so the connection can be closed before
            // returning. It returns 0, -1 or -91 like the reader overload, and dataSet is null on
            // failure.
            DbCommand dbCommand = null;
            DbDataAdapter dbDataAdapter = null;
            try
            {
                Monitor.Enter(_SyncExecute);
                dataSet = null;

                if (!UsePermanentConnection)
                {
                    if (Connect() != 0)
                    {
                        ServerLastErrorMessage = LastErrorMessage = "데이터베이스에 연결할 수 없습니다.";
                        Trace.WriteLine(LastErrorMessage);
                        return -1;
                    }
                }

                dbCommand = _DbCon.CreateCommand();
                // Joins the pending transaction if there is one; with null, the command runs
                // outside any transaction.
                dbCommand.Transaction = _dbTransaction;
                dbCommand.CommandTimeout = DbCommandTimeout;
                dbCommand.CommandText = szQuery;

                // The adapter must match the provider of _DbCon, so for MySQL and SQLite it is
                // created from _AsmDB, the assembly Connect loaded. Any other DbType leaves the
                // adapter null. On a permanent connection the next line then throws and returns
                // -91; a per-call Connect already returns -1 for such a type.
                switch (DbType)
                {
                    case DatabaseType.ODBC: dbDataAdapter = new OdbcDataAdapter(); break;
                    case DatabaseType.OLEDB: dbDataAdapter = new OleDbDataAdapter(); break;
                    case DatabaseType.SQLSERVER: dbDataAdapter = new SqlDataAdapter(); break;
                    case DatabaseType.POSTGRE: dbDataAdapter = new NpgsqlDataAdapter(); break;
                    case DatabaseType.MYSQL: dbDataAdapter = (DbDataAdapter)_AsmDB.CreateInstance("MySql.Data.MySqlClient.MySqlDataAdapter"); break;
                    case DatabaseType.SQLITE: dbDataAdapter = (DbDataAdapter)_AsmDB.CreateInstance("System.Data.SQLite.SQLiteDataAdapter"); break;
                    case DatabaseType.ORACLE: dbDataAdapter = new OracleDataAdapter(); break;
                }



                dbDataAdapter.SelectCommand = dbCommand;

                // An empty name leaves the DataSet with its default name. A null szDataSetName
                // throws here, and the method returns -91.
                if (szDataSetName.Length > 0)
                    dataSet = new DataSet(szDataSetName);
                else
                    dataSet = new DataSet();
                // Fill adds a table for each result set the query returns and leaves the already
                // open connection open.
                dbDataAdapter.Fill(dataSet);

                // Renames the columns after the data is loaded, so every table in the DataSet is
                // affected.
                switch (DbColumnNameType)
                {
                    case ColumnNameType.UPPER:
                        ColumnNameToUpper(dataSet);
                        break;
                    case ColumnNameType.LOWER:
                        ColumnNameToLower(dataSet);
                        break;
                    case ColumnNameType.NONE:
                        break;
                }
                return 0;
            }
            catch (Exception exc)
            {
                ServerLastErrorMessage = LastErrorMessage = "데이터베이스 조회 중 오류가 발생했습니다.\n\n" + exc.ToString();
                Trace.WriteLine(LastErrorMessage);
                dataSet = null;
                return -91;
            }
            finally
            {
                try
                {
                    // Unlike the reader overload, this always releases the command, the adapter
                    // and any per-call connection, because the DataSet no longer depends on them.
                    if (dbCommand != null) dbCommand.Dispose();
                    if (dbDataAdapter != null) dbDataAdapter.Dispose();
                    if (!UsePermanentConnection) Close();
                }
                catch (Exception e)
                {
                    Trace.WriteLine(e.ToString());
                }
                Monitor.Exit(_SyncExecute);
            }
        }

        /// <summary>
        /// SQL 쿼리(Select)문을 실행합니다.
        /// </summary>
        /// <param name="szQuery">데이터셋으로 반환받을 쿼리</param>
        /// <param name="dataSet">성공 시 쿼리 실행 결과 객체를 포함한 데이터세트 (실패 시: null)</param>
        /// <returns>조회 성공 여부</returns>
        public int ExecuteReader(string szQuery, out DataSet dataSet)
        {
            // Passes an empty name, so the DataSet keeps its default name.
            return ExecuteReader(szQuery, string.Empty, out dataSet);
        }

        /// <summary>
        /// SQL 쿼리(Update, Insert)문을 실행합니다.
        /// </summary>
        /// <param name="szQuery">수행할 쿼리</param>
        /// <param name="nRows">성공 시 쿼리 실행 결과</param>
        /// <returns>실행 성공 여부</returns>
        public int ExecuteNonQuery(string szQuery, out int nRows)
        {
            // UseTransaction is true, so the statement runs in its own transaction unless a
            // BeginTransaction transaction is pending.
            return ExecuteNonQuery(szQuery, out nRows, true);
        }
        /// <summary>
        /// SQL 쿼리(Update, Insert)문을 배열로 실행합니다.
        /// </summary>
        /// <param name="arQuery"></param>
        /// <returns></returns>
        public int ExecuteNonQuery(string[] arQuery)
        {
            // UseTransaction is true, so all statements commit together unless an outer
            // transaction is pending.
            return ExecuteNonQuery(arQuery, true);
        }
        /// <summary>
        /// SQL 쿼리(Update, Insert)문을 배열로 실행합니다.
        /// </summary>
        /// <param name="alQuery"></param>
        /// <returns></returns>
        public int ExecuteNonQuery(ArrayList alQuery)
        {
            // Same as the string-array form, with UseTransaction set to true.
            return ExecuteNonQuery(alQuery, true);
        }
        /// <summary>
        /// SQL 쿼리(Update, Insert)문을 실행합니다.
        /// </summary>
        /// <param name="szQuery">수행할 쿼리</param>
        /// <param name="nRows">성공 시 쿼리 실행 결과 (실패 시: -91)</param>
        /// <param name="UseTransaction">트랜잭션 처리 여부</param>
        /// <returns>실행 성공 여부</returns>
        public int ExecuteNonQuery(string szQuery, out int nRows, bool UseTransaction)
        {
            // Returns 0 with the affected row count in nRows, 1 for a blank query, -1 when a
            // per-call connection fails, and -91 when execution fails, with nRows also set to -91.
            // A null szQuery throws on Trim inside the try and so returns -91 as well.
            DbCommand dbCommand = null;
            try
            {
                Monitor.Enter(_SyncExecute);
                nRows = 0;

                // Text made only of whitespace counts as blank. The method returns before
                // connecting and writes nothing to Trace.
                if (string.IsNullOrEmpty(szQuery.Trim()))
                {
                    ServerLastErrorMessage = LastErrorMessage = "쿼리문이 지정되지 않았습니다.";
                    return 1;
                }

                if (!UsePermanentConnection)
                {
                    if (Connect() != 0)
                    {
                        ServerLastErrorMessage = LastErrorMessage = "데이터베이스에 연결할 수 없습니다.";
                        Trace.WriteLine(LastErrorMessage);
                        return -1;
                    }
                }

                dbCommand = _DbCon.CreateCommand();
                // When a caller's _dbTransaction is open, the command is enlisted in it, and the
                // outer transaction decides the result.
                dbCommand.Transaction = _dbTransaction;
                // With no outer transaction and UseTransaction set, the command gets its own
                // transaction, which this method commits or rolls back.
                if (_dbTransaction == null)
                {
                    if (UseTransaction) dbCommand.Transaction = _DbCon.BeginTransaction();
                }
                dbCommand.CommandTimeout = DbCommandTimeout;
                dbCommand.CommandText = szQuery;

                // For statements other than UPDATE, INSERT and DELETE, ExecuteNonQuery generally
                // returns -1.
                nRows = dbCommand.ExecuteNonQuery();
                if (_dbTransaction == null)
                {
                    if (UseTransaction) dbCommand.Transaction.Commit();
                }
                return 0;
            }
            catch (Exception exc)
            {
                // Rolls back only a transaction this method began. An outer transaction is left
                // for the caller to end.
                if (_dbTransaction == null)
                {
                    if (UseTransaction && dbCommand != null && dbCommand.Transaction != null) dbCommand.Transaction.Rollback();
                }

                ServerLastErrorMessage = LastErrorMessage = "데이터베이스 처리 중 오류가 발생했습니다.\n\n" + exc.ToString();
                Trace.WriteLine(LastErrorMessage);
                nRows = -91;
                return -91;
            }
            finally
            {
                try
                {
                    if (dbCommand != null) dbCommand.Dispose();
                    // A per-call connection ends here, after the commit or rollback; a permanent
                    // _DbCon stays open for the next call.
                    if (!UsePermanentConnection) Close();
                }
                catch (Exception e)
                {
                    Trace.WriteLine(e.ToString());
                }
                Monitor.Exit(_SyncExecute);
            }
        }
        /// <summary>
        /// SQL 쿼리(Update, Insert)문을 배열로 실행합니다.
        /// </summary>
        /// <param name="arQuery"></param>
        /// <param name="UseTransaction"></param>
        /// <returns></returns>
        public int ExecuteNonQuery(string[] arQuery, bool UseTransaction)
        {
            // Runs each non-blank statement in order on one command. With a transaction, all of
            // them commit together, or none do once one throws. Without a transaction, each
            // statement stands alone, so statements before a failure stay applied. An empty array
            // returns 0.
            DbCommand dbCommand = null;
            try
            {
                Monitor.Enter(_SyncExecute);

                if (!UsePermanentConnection)
                {
                    if (Connect() != 0)
                    {
                        ServerLastErrorMessage = LastErrorMessage = "데이터베이스에 연결할 수 없습니다.";
                        Trace.WriteLine(LastErrorMessage);
                        return -1;
                    }
                }

                dbCommand = _DbCon.CreateCommand();
                dbCommand.Transaction = _dbTransaction;
                if (_dbTransaction == null)
                {
                    if (UseTransaction) dbCommand.Transaction = _DbCon.BeginTransaction();
                }

                string szQuery;
                // Stops at the first statement that throws; the later statements do not run.
                foreach (string strQuery in arQuery)
                {
                    // A null entry throws on Trim, and the batch is rolled back with -91. A blank
                    // entry only sets LastErrorMessage, so the method can return 0 with that
                    // message still set.
                    szQuery = strQuery.Trim();
                    if (string.IsNullOrEmpty(szQuery))
                    {
                        ServerLastErrorMessage = LastErrorMessage = "쿼리문이 지정되지 않았습니다.";
                        continue;
                    }
                    else
                    {
                        dbCommand.CommandTimeout = DbCommandTimeout;
                        dbCommand.CommandText = szQuery;
                        dbCommand.ExecuteNonQuery();
                    }
                }

                if (_dbTransaction == null)
                {
                    // Commits only when this call began the transaction.
                    if (UseTransaction) dbCommand.Transaction.Commit();
                }

                return 0;
            }
            catch (Exception exc)
            {
                if (_dbTransaction == null)
                {
                    if (UseTransaction && dbCommand != null && dbCommand.Transaction != null) dbCommand.Transaction.Rollback();
                }

                ServerLastErrorMessage = LastErrorMessage = "데이터베이스 처리 중 오류가 발생했습니다.\n\n" + exc.ToString();
                Trace.WriteLine(LastErrorMessage);
                return -91;
            }
            finally
            {
                try
                {
                    if (dbCommand != null) dbCommand.Dispose();
                    if (!UsePermanentConnection) Close();
                }
                catch (Exception e)
                {
                    Trace.WriteLine(e.ToString());
                }
                Monitor.Exit(_SyncExecute);
            }
        }
        /// <summary>
        /// SQL 쿼리(Update, Insert)문을 배열로 실행합니다.
        /// </summary>
        /// <param name="alQuery"></param>
        /// <param name="UseTransaction"></param>
        /// <returns></returns>
        public int ExecuteNonQuery(ArrayList alQuery, bool UseTransaction)
        {
            // Follows the same steps as the string-array overload. The foreach casts each element
            // to string, so a non-string element throws InvalidCastException, which rolls back and
            // returns -91.
            DbCommand dbCommand = null;
            try
            {
                Monitor.Enter(_SyncExecute);

                if (!UsePermanentConnection)
                {
                    if (Connect() != 0)
                    {
                        ServerLastErrorMessage = LastErrorMessage = "데이터베이스에 연결할 수 없습니다.";
                        Trace.WriteLine(LastErrorMessage);
                        return -1;
                    }
                }

                dbCommand = _DbCon.CreateCommand();
                dbCommand.Transaction = _dbTransaction;
                if (_dbTransaction == null)
                {
                    if (UseTransaction) dbCommand.Transaction = _DbCon.BeginTransaction();
                }

                string szQuery;
                foreach (string strQuery in alQuery)
                {
                    szQuery = strQuery.Trim();
                    if (string.IsNullOrEmpty(szQuery))
                    {
                        ServerLastErrorMessage = LastErrorMessage = "쿼리문이 지정되지 않았습니다.";
                        continue;
                    }
                    else
                    {
                        dbCommand.CommandTimeout = DbCommandTimeout;
                        dbCommand.CommandText = szQuery;
                        dbCommand.ExecuteNonQuery();
                    }
                }

                if (_dbTransaction == null)
                {
                    if (UseTransaction) dbCommand.Transaction.Commit();
                }

                return 0;
            }
            catch (Exception exc)
            {
                if (_dbTransaction == null)
                {
                    if (UseTransaction && dbCommand != null && dbCommand.Transaction != null) dbCommand.Transaction.Rollback();
                }

                ServerLastErrorMessage = LastErrorMessage = "데이터베이스 처리 중 오류가 발생했습니다.\n\n" + exc.ToString();
                Trace.WriteLine(LastErrorMessage);
                return -91;
            }
            finally
            {
                try
                {
                    if (dbCommand != null) dbCommand.Dispose();
                    if (!UsePermanentConnection) Close();
                }
                catch (Exception e)
                {
                    Trace.WriteLine(e.ToString());
                }
                Monitor.Exit(_SyncExecute);
            }

        }

        /// <summary>
        /// 파라미터가 있는 SQL 쿼리(Update, Insert)문을 실행합니다.
        /// </summary>
        /// <param name="szQuery">수행할 쿼리</param>
        /// <param name="dicParam">쿼리의 파라미터</param>
        /// <param name="nRows">성공 시 쿼리 실행 결과 (실패 시: -91)</param>
        /// <returns>실행 성공 여부</returns>
        public int ExecuteNonQuery(string szQuery, Dictionary<string, object> dicParam, out int nRows)
        {
            // Unlike the other overloads, it always begins its own transaction when none is
            // pending, and it writes errors only through LastErrorMessage. A null dicParam throws
            // at the foreach after that transaction has begun; the transaction is then rolled back
            // and -91 returned.
            DbCommand dbCommand = null;
            try
            {
                Monitor.Enter(_SyncExecute);
                nRows = 0;

                if (string.IsNullOrEmpty(szQuery.Trim()))
                {
                    LastErrorMessage = "쿼리문이 지정되지 않았습니다.";
                    return 1;
                }

                if (!UsePermanentConnection)
                {
                    if (Connect() != 0)
                    {
                        LastErrorMessage = "데이터베이스에 연결할 수 없습니다.";
                        Trace.WriteLine(LastErrorMessage);
                        return -1;
                    }
                }

                dbCommand = _DbCon.CreateCommand();
                dbCommand.Transaction = _dbTransaction;
                if (_dbTransaction == null)
                {
                    dbCommand.Transaction = _DbCon.BeginTransaction();
                }

                foreach (KeyValuePair<string, object> keyVal in dicParam)
                {
                    // Each key becomes a parameter name exactly as given, so it must carry
                    // whatever form the provider expects, such as @id for SQL Server. Values are
                    // passed unconverted.
                    DbParameter dbParameter = dbCommand.CreateParameter();
                    dbParameter.ParameterName = keyVal.Key;
                    dbParameter.Value = keyVal.Value;
                    dbCommand.Parameters.Add(dbParameter);
                }

                dbCommand.CommandTimeout = DbCommandTimeout;
                dbCommand.CommandText = szQuery;

                nRows = dbCommand.ExecuteNonQuery();
                if (_dbTransaction == null)
                {
                    dbCommand.Transaction.Commit();
                }
                return 0;
            }
            catch (Exception exc)
            {
                if (_dbTransaction == null)
                {
                    if (dbCommand != null && dbCommand.Transaction != null) dbCommand.Transaction.Rollback();
                }
                LastErrorMessage = "데이터베이스 처리 중 오류가 발생했습니다.\n\n" + exc.ToString();
                Trace.WriteLine(LastErrorMessage);
                nRows = -91;
                return -91;
            }
            finally
            {
                try
                {
                    if (dbCommand != null) dbCommand.Dispose();
                    if (!UsePermanentConnection) Close();
                }
                catch (Exception e)
                {
                    Trace.WriteLine(e.ToString());
                }
                Monitor.Exit(_SyncExecute);
            }
        }

        /// <summary>
        /// 데이터베이스 연결 상태가 변경될 때 발생하는 이벤트입니다.
        /// </summary>
        public event StateChangeEventHandler OnStateChange
        {
            // Add and remove run under _lockOnStateChangeEventHandler, so concurrent subscriptions
            // do not overwrite one another.
            add
            {
                lock (_lockOnStateChangeEventHandler)
                {
                    OnStateChangeEventHandler += value;
                }
            }
            remove
            {
                lock (_lockOnStateChangeEventHandler)
                {
                    OnStateChangeEventHandler -= value;
                }
            }
        }

        /// <summary>
        /// 데이터베이스 연결 상태가 변경될 때 발생하는 이벤트를 처리하는 메서드입니다.
        /// </summary>
        /// <param name="sender">이벤트가 발생한 개체</param>
        /// <param name="e">이벤트 인자</param>
        protected void OnStateChangeInternal(object sender, StateChangeEventArgs e)
        {
            // Logs each transition, reconnects a permanent connection that closed while no Close
            // was in progress, then passes the same event to OnStateChange subscribers with this
            // manager as sender.
            if (e.CurrentState == ConnectionState.Open)
            {
                Trace.WriteLine("DBM : 연결되었습니다.");
            }
            else if (e.CurrentState == ConnectionState.Closed)
            {
                Trace.WriteLine("DBM : 연결이 종료되었습니다.");

                // 영구 연결이고 데이터베이스를 닫는 중이 아니라면 닫힌 연결을 다시 열어줍니다.
                if (!_DbClosing && UsePermanentConnection && _DbCon != null && !string.IsNullOrEmpty(ConnectionString))
                {
                    // Connect() first calls Close(), which raises _DbClosing and disposes the
                    // connection that just dropped, so the reconnect does not run this branch
                    // again for that closure; it then builds and opens a fresh connection with
                    // this handler attached. Close() also drops any _dbTransaction, which
                    // belonged to the dropped connection.
                    Connect();
                }
            }

            // Subscribers are called after any reconnect. During a reconnect they receive the new
            // connection's Open event, raised inside Connect, before the Closed event of the
            // dropped one.
            if (OnStateChangeEventHandler != null) OnStateChangeEventHandler(this, e);
        }

        /// <summary>
        /// 데이터 셋 내 모든 컬럼명을 대문자로 변경합니다.
        /// </summary>
        /// <param name="ds"></param>
        private static void ColumnNameToUpper(DataSet ds)
        {
            // Renames in place. ToUpper uses the current culture, so the resulting names can
            // depend on the machine's culture settings.
            if (ds == null) return;
            foreach (DataTable dataTable in ds.Tables)
            {
                foreach (DataColumn dataColumn in dataTable.Columns)
                {
                    dataColumn.ColumnName = dataColumn.ColumnName.ToUpper();
                }
            }
        }

        /// <summary>
        /// 데이터 셋 내 모든 컬럼명을 소문자로 변경합니다.
        /// </summary>
        /// <param name="ds"></param>
        public static void ColumnNameToLower(DataSet ds)
        {
            // Public and static, so callers can apply it to any DataSet; a null DataSet is
            // ignored.
            if (ds == null) return;
            foreach (DataTable dataTable in ds.Tables)
            {
                foreach (DataColumn dataColumn in dataTable.Columns)
                {
                    dataColumn.ColumnName = dataColumn.ColumnName.ToLower();
                }
            }
        }

        /// <summary>
        /// 데이터베이스 비밀번호를 변경합니다. (SQLite 전용)
        /// </summary>
        /// <param name="NewPassword"></param>
        /// <returns></returns>
        public bool ChangePassword(string NewPassword)
        {
            // For SQLite only, it finds a ChangePassword(string) method on the runtime type of the
            // connection and invokes it on the open connection. Reflection is used because that
            // type comes from an assembly loaded at run time.
            try
            {
                if (DbType != DatabaseType.SQLITE)
                {
                    ServerLastErrorMessage = LastErrorMessage = "데이터베이스 비밀번호 변경은 SQLite 엔진만 지원합니다.";
                    return false;
                }

                if (!UsePermanentConnection)
                {
                    if (Connect() != 0)
                    {
                        ServerLastErrorMessage = LastErrorMessage = "데이터베이스에 연결할 수 없습니다.";
                        Trace.WriteLine(LastErrorMessage);
                        return false;
                    }
                }

                // If no such method exists, GetMethod returns null and Invoke throws, so the
                // method returns false. An exception raised inside the target arrives wrapped in
                // TargetInvocationException, and its text goes into LastErrorMessage.
                MethodInfo myMethod = _DbCon.GetType().GetMethod("ChangePassword", new Type[] { Type.GetType("System.String") });
                myMethod.Invoke(_DbCon, new Object[] { NewPassword });

                return true;
            }
            catch (Exception exc)
            {
                ServerLastErrorMessage = LastErrorMessage = "데이터베이스 비밀번호 변경 중 오류가 발생했습니다.\n\n" + exc.ToString();
                Trace.WriteLine(LastErrorMessage);
                return false;
            }
            finally
            {
                // This also runs on the early return for other engines, closing any connection
                // _DbCon holds when UsePermanentConnection is false.
                if (!UsePermanentConnection) Close();
            }
        }

        /// <summary>
        /// For OLE DB only, it returns the schema rows for tables. It calls GetOleDbSchemaTable
        /// with OleDbSchemaGuid.Tables and the restrictions catalog, schema, name and type set to
        /// null, null, null and TABLE, where null means no filter. It returns null for another
        /// DbType, a failed connection or an exception.
        /// </summary>
        public DataTable GetSchemaTable()
        {
            try
            {
                if (DbType != DatabaseType.OLEDB)
                {
                    ServerLastErrorMessage = LastErrorMessage = "데이터베이스 테이블스키마는 OLEDB만 지원합니다.";
                    return null;
                }

                if (!UsePermanentConnection)
                {
                    if (Connect() != 0)
                    {
                        ServerLastErrorMessage = LastErrorMessage = "데이터베이스에 연결할 수 없습니다.";
                        Trace.WriteLine(LastErrorMessage);
                        return null;
                    }
                }

                // The Type.GetType calls build the parameter signature (Guid, object[]) used for
                // the method lookup.
                MethodInfo myMethod = _DbCon.GetType().GetMethod("GetOleDbSchemaTable", new Type[] { Type.GetType("System.Guid"), Type.GetType("System.Object[]") });
                return (DataTable)myMethod.Invoke(_DbCon, new Object[] { OleDbSchemaGuid.Tables, new Object[] { null, null, null, "TABLE" } });
            }
            catch (Exception exc)
            {
                ServerLastErrorMessage = LastErrorMessage = "데이터베이스 테이블스키마 조회 중 오류가 발생했습니다.\n\n" + exc.ToString();
                Trace.WriteLine(LastErrorMessage);
                return null;
            }
            finally
            {
                // The returned table is already filled, so closing the per-call connection after
                // the return value is computed does not affect it.
                if (!UsePermanentConnection) Close();
            }
        }

        /// <summary>
        /// Reads szKey through the two-argument indexer of odParams, with an empty string as the
        /// second argument, and returns the result as a string; a null odParams throws
        /// NullReferenceException.
        /// </summary>
        public string GetParamString(GeneralDictionary odParams, string szKey)
        {
            return odParams[szKey, ""].ToString();
        }
    }
}
