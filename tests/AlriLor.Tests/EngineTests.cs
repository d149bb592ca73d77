/*
 * Runs DatabaseManager against every engine this machine reaches: PostgreSQL, SQLite, SQL Server,
 * MySQL and an ODBC DSN. It uses the shared Db helpers (Manager, Pg, Sqlite, Ms, Exec, Query,
 * Column). ReadsAndWrites is the scenario each engine test runs. It empties a table and writes
 * through every ExecuteNonQuery form. Then it switches the manager to a permanent connection and
 * checks each transaction outcome through a second manager on the same connection string. The
 * other facts cover batch rollback, blank statements, connect error codes, the shared server-mode
 * error message and column-name casing.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using AlriLor.RENSANEX.Database;
using Xunit;
using static AlriLor.Tests.Db;

namespace AlriLor.Tests
{
    /// <summary>DatabaseManager engines this machine hosts, and the rules of its reader and writer forms.</summary>
    [Collection("UI")]
    public class EngineTests
    {
        private static string[] Names(DatabaseManager dbm, string table)
        {
            // Returns all NAME values in sorted order. A second, unsorted query is run only to
            // learn the column name as the engine returns it, since engines differ in case;
            // PostgreSQL, for one, folds an unquoted NAME to lowercase.
            return Column(Query(dbm, "SELECT NAME FROM " + table + " ORDER BY NAME"), Query(dbm, "SELECT NAME FROM " + table).Columns[0].ColumnName);
        }

        /// <summary>
        /// Every reader and writer form, the parameter form with the engine's own marks, and a permanent
        /// connection's transactions, which every form joins and another connection sees ended.
        /// </summary>
        private static void ReadsAndWrites(DatabaseManager dbm, string table, string amt = "@amt", string name = "@name")
        {
            // Starting from an empty table lets the counts below (two rows, then five) hold
            // whatever an earlier run left behind.
            Exec(dbm, "DELETE FROM " + table);
            int rows;
            // A return of 0 means success, and the out overload reports the affected rows: 1 for a
            // single insert.
            Assert.Equal(0, dbm.ExecuteNonQuery("INSERT INTO " + table + " (NAME) VALUES ('하나')", out rows));
            Assert.Equal(1, rows);
            // The ArrayList overload runs a batch and returns only a code, with no row count.
            Assert.Equal(0, dbm.ExecuteNonQuery(new ArrayList { "INSERT INTO " + table + " (NAME) VALUES ('둘')" }));
            // Names sorts by NAME, so the expected order is the engine's ORDER BY of the two
            // values.
            Assert.Equal(new[] { "둘", "하나" }, Names(dbm, table));
            // One dictionary serves every engine; the ODBC test passes "?" for both marks, and the
            // entries keep the same @amt, @name order the UPDATE uses.
            var param = new Dictionary<string, object> { { "@amt", 7 }, { "@name", "하나" } };
            // LastErrorMessage is passed as the assertion message, so a failed update shows the
            // engine's own error.
            Assert.True(dbm.ExecuteNonQuery("UPDATE " + table + " SET AMT = " + amt + " WHERE NAME = " + name, param, out rows) == 0, dbm.LastErrorMessage);
            Assert.Equal(1, rows);
            // Column returns strings, so the amount is compared as the text "7".
            Assert.Equal(new[] { "7" }, Column(Query(dbm, "SELECT AMT FROM " + table + " WHERE NAME = '하나'"), Query(dbm, "SELECT AMT FROM " + table).Columns[0].ColumnName));

            // without a permanent connection the reader stays readable; closing it closes the connection
            bool closed = false;
            // Records whether any state change reported Closed; the |= keeps the flag true once it
            // is set. The type is fully qualified because System.Data also defines a
            // StateChangeEventHandler.
            AlriLor.RENSANEX.Database.StateChangeEventHandler onClose = (s, e) => closed |= e.CurrentState == ConnectionState.Closed;
            dbm.OnStateChange += onClose;
            DbDataReader reader;
            Assert.Equal(0, dbm.ExecuteReader("SELECT NAME FROM " + table + " WHERE NAME = '하나'", out reader));
            // The connection must still be open when ExecuteReader returns, or the Read below
            // could not succeed.
            Assert.False(closed);
            Assert.True(reader.Read());
            Assert.Equal("하나", reader.GetString(0));
            reader.Close();
            Assert.True(closed);
            dbm.OnStateChange -= onClose;

            // A second manager on the same connection string gives an outside view that sees only
            // committed rows.
            var other = Manager(dbm.DbType, dbm.ConnectionString);
            // From here on the manager keeps one connection across calls, which the transaction
            // needs; Connect opens it.
            dbm.UsePermanentConnection = true;
            Assert.True(dbm.Connect() == 0, dbm.LastErrorMessage);
            dbm.BeginTransaction();
            Exec(dbm, "INSERT INTO " + table + " (NAME) VALUES ('셋')");
            Assert.True(dbm.ExecuteNonQuery("INSERT INTO " + table + " (NAME) VALUES ('넷')", out rows) == 0, dbm.LastErrorMessage);
            Assert.Equal(0, dbm.ExecuteNonQuery(new ArrayList { "INSERT INTO " + table + " (NAME) VALUES ('다섯')" }));
            Assert.Equal(0, dbm.ExecuteNonQuery("UPDATE " + table + " SET AMT = " + amt + " WHERE NAME = " + name, param, out rows));
            // The two committed rows plus the three inserts made inside the transaction give five;
            // the UPDATE adds none.
            Assert.Equal(5, Names(dbm, table).Length);
            // The reader form is checked inside the transaction too, and it is closed at once so
            // the connection stays usable.
            Assert.True(dbm.ExecuteReader("SELECT NAME FROM " + table, out reader) == 0, dbm.LastErrorMessage);
            reader.Close();
            // The other connection still counts only the two committed rows, so every write form
            // above joined the open transaction.
            Assert.Equal(2, Names(other, table).Length);
            dbm.Rollback();
            Assert.Equal(new[] { "둘", "하나" }, Names(other, table));

            dbm.BeginTransaction();
            Exec(dbm, "DELETE FROM " + table + " WHERE NAME = '둘'");
            dbm.Commit();
            Assert.Equal(new[] { "하나" }, Names(other, table));
            dbm.BeginTransaction();
            Exec(dbm, "DELETE FROM " + table);
            // EndTransaction is expected to end the transaction without committing: the other
            // connection still sees the single remaining row.
            dbm.EndTransaction();
            Assert.Equal(new[] { "하나" }, Names(other, table));

            // a transaction ends with its connection: the next connection works without it
            dbm.BeginTransaction();
            // Closing with a transaction open must drop it, so the reconnected manager deletes
            // outside any transaction and the Commit below has nothing to commit.
            dbm.Close();
            Assert.Equal(0, dbm.Connect());
            Exec(dbm, "DELETE FROM " + table);
            dbm.Commit();
            Assert.Empty(Names(other, table));
            // This leaves the permanent connection closed, which the PostgreSQL test relies on
            // when it checks PGConnectionState.
            dbm.Close();
        }

        [Fact]
        public void PostgreSqlReadsWritesAndKeepsItsConnectionState()
        {
            var dbm = Pg();
            Exec(dbm, "DROP TABLE IF EXISTS T_ENGINE", "CREATE TABLE T_ENGINE (NAME VARCHAR(20), AMT INT)");
            ReadsAndWrites(dbm, "T_ENGINE");
            // PGConnectionState stays false after ReadsAndWrites closed the connection, and turns
            // true only after Connect reopens it.
            Assert.False(dbm.PGConnectionState);
            Assert.Equal(0, dbm.Connect());
            Assert.True(dbm.PGConnectionState);
            dbm.Close();
        }

        [Fact]
        public void SqliteReadsWritesAndAnswersChangePassword()
        {
            var dbm = Sqlite();
            Exec(dbm, "DROP TABLE IF EXISTS T_ENGINE", "CREATE TABLE T_ENGINE (NAME TEXT, AMT INT)");
            ReadsAndWrites(dbm, "T_ENGINE");
            // On SQLite the change is attempted and fails with the error prefix; on PostgreSQL it
            // is refused with a fixed message before any attempt.
            Assert.False(dbm.ChangePassword("new"));
            Assert.StartsWith("데이터베이스 비밀번호 변경 중 오류가 발생했습니다.", dbm.LastErrorMessage);

            var pg = Pg();
            Assert.False(pg.ChangePassword("new"));
            Assert.Equal("데이터베이스 비밀번호 변경은 SQLite 엔진만 지원합니다.", pg.LastErrorMessage);
        }

        [Fact]
        public void SqlServerReadsAndWrites()
        {
            var dbm = Ms();
            Exec(dbm, "DROP TABLE IF EXISTS T_ENGINE", "CREATE TABLE T_ENGINE (NAME VARCHAR(20), AMT INT)");
            ReadsAndWrites(dbm, "T_ENGINE");
        }

        [Fact]
        public void MySqlFromTheExeFolderAndOdbcReachTheErpDatabase()
        {
            var mysql = Manager(DatabaseManager.DatabaseType.MYSQL, "Server=127.0.0.1;Port=53306;Database=erp;Uid=erp;Pwd=erp1234;SslMode=Disabled");
            // Connecting explicitly first makes a connect failure report its own error, not a
            // failure from a later statement.
            Assert.True(mysql.Connect() == 0, mysql.LastErrorMessage);
            Exec(mysql, "DROP TABLE IF EXISTS T_ENGINE", "CREATE TABLE T_ENGINE (NAME VARCHAR(20), AMT INT)");
            ReadsAndWrites(mysql, "T_ENGINE");

            var odbc = Manager(DatabaseManager.DatabaseType.ODBC, "DSN=ERPDB;UID=erp;PWD=erp1234");
            // The ERP table behind the DSN is expected to hold five rows; the ODBC pass then runs
            // the shared scenario with positional "?" marks.
            Assert.Equal(new[] { "5" }, Column(Query(odbc, "SELECT COUNT(*) AS CNT FROM ERP_ACCT_TR"), "CNT"));
            ReadsAndWrites(odbc, "T_ENGINE", "?", "?");
        }

        [Fact]
        public void FailingStatementRollsBackTheBatchAndBlankStatementsAreSkipped()
        {
            var dbm = Pg();
            Exec(dbm, "DROP TABLE IF EXISTS T_BATCH", "CREATE TABLE T_BATCH (NAME VARCHAR(20))");
            // When one statement fails, the batch returns -91 and the first insert is rolled back
            // with it. The message carries the lowercase table name that PostgreSQL reports.
            Assert.Equal(-91, dbm.ExecuteNonQuery(new[] { "INSERT INTO T_BATCH VALUES ('a')", "INSERT INTO NO_TABLE VALUES ('b')" }));
            Assert.Contains("no_table", dbm.LastErrorMessage);
            Assert.Empty(Query(dbm, "SELECT * FROM T_BATCH").Rows);

            // Blank and empty entries are skipped and the batch still returns 0, though
            // LastErrorMessage holds the no-query message. A lone blank statement in the
            // single-statement form returns 1.
            Assert.Equal(0, dbm.ExecuteNonQuery(new[] { " ", "INSERT INTO T_BATCH VALUES ('a')", "" }));
            Assert.Equal("쿼리문이 지정되지 않았습니다.", dbm.LastErrorMessage);
            Assert.Single(Query(dbm, "SELECT * FROM T_BATCH").Rows);
            int rows;
            Assert.Equal(1, dbm.ExecuteNonQuery("  ", out rows));
        }

        [Fact]
        public void ConnectFailuresGiveTheirCodes()
        {
            // Port 1 with a three-second timeout makes the connect fail quickly.
            var bad = Manager(DatabaseManager.DatabaseType.POSTGRE, "Host=127.0.0.1;Port=1;Database=x;Username=x;Password=x;Timeout=3");
            // -91 marks a failed connect attempt. -1 marks a query on a manager that cannot
            // connect, or an unsupported engine such as SAP; in that case the DataSet stays null.
            Assert.Equal(-91, bad.Connect());
            Assert.StartsWith("데이터베이스 연결 중 오류가 발생했습니다.", bad.LastErrorMessage);
            DataSet ds;
            Assert.Equal(-1, bad.ExecuteReader("SELECT 1", out ds));
            Assert.Equal("데이터베이스에 연결할 수 없습니다.", bad.LastErrorMessage);
            Assert.Null(ds);
            Assert.Equal(-1, Manager(DatabaseManager.DatabaseType.SAP, "x").Connect());
            Assert.False(bad.TestConnection());
            Assert.True(Pg().TestConnection());
        }

        [Fact]
        public void ServerModeSharesOneErrorMessage()
        {
            // ServerLastErrorMessage is static, so it is cleared first; server-mode instances read
            // and write that one value instead of their own.
            DatabaseManager.ServerLastErrorMessage = null;
            var server = new DatabaseManager { ServerMode = true };
            Assert.Null(server.LastErrorMessage);
            server.LastErrorMessage = "first";
            Assert.Equal("first", new DatabaseManager { ServerMode = true }.LastErrorMessage);
            // a failure of any instance is the message every server-mode instance reads
            DataSet ds;
            Manager(DatabaseManager.DatabaseType.POSTGRE, "Host=127.0.0.1;Port=1;Database=x;Username=x;Password=x").ExecuteReader("SELECT 1", out ds);
            Assert.Equal("데이터베이스에 연결할 수 없습니다.", server.LastErrorMessage);
        }

        [Fact]
        public void ColumnNamesFollowTheCaseMode()
        {
            var dbm = Ms();
            // By default the alias keeps the case it was written in; UPPER and LOWER rewrite the
            // result's column names.
            Assert.Equal("MixedCase", Query(dbm, "SELECT 1 AS MixedCase").Columns[0].ColumnName);
            dbm.DbColumnNameType = ColumnNameType.UPPER;
            Assert.Equal("MIXEDCASE", Query(dbm, "SELECT 1 AS MixedCase").Columns[0].ColumnName);
            dbm.DbColumnNameType = ColumnNameType.LOWER;
            Assert.Equal("mixedcase", Query(dbm, "SELECT 1 AS MixedCase").Columns[0].ColumnName);
        }
    }
}
