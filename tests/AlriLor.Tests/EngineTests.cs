using System.Collections;
using System.Collections.Generic;
using System.Data;
using AlriLor.RENSANEX.Database;
using Xunit;
using static AlriLor.Tests.Db;

namespace AlriLor.Tests
{
    /// <summary>DatabaseManager engines this machine hosts, and the rules of its reader and writer forms.</summary>
    [Collection("UI")]
    public class EngineTests
    {
        private static void ReadsAndWrites(DatabaseManager dbm, string table)
        {
            Exec(dbm, "DELETE FROM " + table);
            int rows;
            Assert.Equal(0, dbm.ExecuteNonQuery("INSERT INTO " + table + " (NAME) VALUES ('하나')", out rows));
            Assert.Equal(1, rows);
            Assert.Equal(0, dbm.ExecuteNonQuery(new ArrayList { "INSERT INTO " + table + " (NAME) VALUES ('둘')" }));
            Assert.Equal(new[] { "둘", "하나" }, Column(Query(dbm, "SELECT NAME FROM " + table + " ORDER BY NAME"), Query(dbm, "SELECT NAME FROM " + table).Columns[0].ColumnName));
        }

        [Fact]
        public void PostgreSqlReadsWritesAndRollsBackAPermanentTransaction()
        {
            var dbm = Pg();
            Exec(dbm, "DROP TABLE IF EXISTS T_ENGINE", "CREATE TABLE T_ENGINE (NAME VARCHAR(20))");
            ReadsAndWrites(dbm, "T_ENGINE");

            dbm.UsePermanentConnection = true;
            Assert.Equal(0, dbm.Connect());
            Assert.True(dbm.PGConnectionState);
            dbm.BeginTransaction();
            Exec(dbm, "INSERT INTO T_ENGINE VALUES ('셋')");
            dbm.Rollback();
            dbm.BeginTransaction();
            Exec(dbm, "DELETE FROM T_ENGINE WHERE NAME = '둘'");
            dbm.Commit();
            Assert.Equal(new[] { "하나" }, Column(Query(dbm, "SELECT NAME FROM T_ENGINE"), "name"));
            dbm.Close();
            Assert.False(dbm.PGConnectionState);
        }

        [Fact]
        public void SqliteReadsWritesAndAnswersChangePassword()
        {
            var dbm = Sqlite();
            Exec(dbm, "DROP TABLE IF EXISTS T_ENGINE", "CREATE TABLE T_ENGINE (NAME TEXT)");
            ReadsAndWrites(dbm, "T_ENGINE");
            Assert.False(dbm.ChangePassword("new"));
            Assert.StartsWith("데이터베이스 비밀번호 변경 중 오류가 발생했습니다.", dbm.LastErrorMessage);

            var pg = Pg();
            Assert.False(pg.ChangePassword("new"));
            Assert.Equal("데이터베이스 비밀번호 변경은 SQLite 엔진만 지원합니다.", pg.LastErrorMessage);
        }

        [Fact]
        public void SqlServerReadsWritesWithAndWithoutParameters()
        {
            var dbm = Ms();
            Exec(dbm, "DROP TABLE IF EXISTS T_ENGINE", "CREATE TABLE T_ENGINE (NAME VARCHAR(20), AMT INT)");
            ReadsAndWrites(dbm, "T_ENGINE");
            int rows;
            Assert.Equal(0, dbm.ExecuteNonQuery("UPDATE T_ENGINE SET AMT = @amt WHERE NAME = @name",
                new Dictionary<string, object> { { "@amt", 7 }, { "@name", "하나" } }, out rows));
            Assert.Equal(1, rows);
            Assert.Equal(new[] { "7" }, Column(Query(dbm, "SELECT AMT FROM T_ENGINE WHERE NAME = '하나'"), "AMT"));
        }

        [Fact]
        public void MySqlFromTheExeFolderAndOdbcReachTheErpDatabase()
        {
            var mysql = Manager(DatabaseManager.DatabaseType.MYSQL, "Server=127.0.0.1;Port=53306;Database=erp;Uid=erp;Pwd=erp1234;SslMode=Disabled");
            Assert.True(mysql.Connect() == 0, mysql.LastErrorMessage);
            Exec(mysql, "DROP TABLE IF EXISTS T_ENGINE", "CREATE TABLE T_ENGINE (NAME VARCHAR(20))");
            ReadsAndWrites(mysql, "T_ENGINE");

            var odbc = Manager(DatabaseManager.DatabaseType.ODBC, "DSN=ERPDB;UID=erp;PWD=erp1234");
            ReadsAndWrites(odbc, "T_ENGINE");
            Assert.Equal(new[] { "5" }, Column(Query(odbc, "SELECT COUNT(*) AS CNT FROM ERP_ACCT_TR"), "CNT"));
        }

        [Fact]
        public void FailingStatementRollsBackTheBatchAndBlankStatementsAreSkipped()
        {
            var dbm = Pg();
            Exec(dbm, "DROP TABLE IF EXISTS T_BATCH", "CREATE TABLE T_BATCH (NAME VARCHAR(20))");
            Assert.Equal(-91, dbm.ExecuteNonQuery(new[] { "INSERT INTO T_BATCH VALUES ('a')", "INSERT INTO NO_TABLE VALUES ('b')" }));
            Assert.Contains("no_table", dbm.LastErrorMessage);
            Assert.Empty(Query(dbm, "SELECT * FROM T_BATCH").Rows);

            Assert.Equal(0, dbm.ExecuteNonQuery(new[] { " ", "INSERT INTO T_BATCH VALUES ('a')", "" }));
            Assert.Equal("쿼리문이 지정되지 않았습니다.", dbm.LastErrorMessage);
            Assert.Single(Query(dbm, "SELECT * FROM T_BATCH").Rows);
            int rows;
            Assert.Equal(1, dbm.ExecuteNonQuery("  ", out rows));
        }

        [Fact]
        public void ConnectFailuresGiveTheirCodes()
        {
            var bad = Manager(DatabaseManager.DatabaseType.POSTGRE, "Host=127.0.0.1;Port=1;Database=x;Username=x;Password=x;Timeout=3");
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
        public void ColumnNamesFollowTheCaseMode()
        {
            var dbm = Ms();
            Assert.Equal("MixedCase", Query(dbm, "SELECT 1 AS MixedCase").Columns[0].ColumnName);
            dbm.DbColumnNameType = ColumnNameType.UPPER;
            Assert.Equal("MIXEDCASE", Query(dbm, "SELECT 1 AS MixedCase").Columns[0].ColumnName);
            dbm.DbColumnNameType = ColumnNameType.LOWER;
            Assert.Equal("mixedcase", Query(dbm, "SELECT 1 AS MixedCase").Columns[0].ColumnName);
        }
    }
}
