/*
 * Per-database query helpers that F3800 uses on the connected ODBC source. DBService holds either
 * a local or a remote manager, picked by the constructor used, and ExecuteReader sends every query
 * through whichever one is set. The row count and the data fetch build a SELECT on the mapped
 * table with an AND-ed WHERE from the checked condition rows, the same way for every database.
 * Only column info differs: the MSSQL, MySQL and Oracle subclasses read their catalog views for
 * key, type and nullability. On any error they fall back to the base version, which returns column
 * names only.
 */
using System;
using System.Data;
using AlriLor.RENSANEX.Global;

namespace AlriLor.Screen
{
    public partial class F3800
    {
        /// <summary>
        /// DBMS별 분기처리를 위한 서비스 객체
        /// </summary>
        private abstract class DBService
        {
            /// <summary>
            /// Each constructor sets one of these two fields and leaves the other null.
            /// </summary>
            protected AlriLor.RENSANEX.Database.DatabaseManager dbm = null;
            protected global::RENSANEX.Database.Management.DatabaseManager remoteDBM = null;

            protected DBService(AlriLor.RENSANEX.Database.DatabaseManager dbm)
            {
                this.dbm = dbm;
            }
            protected DBService(global::RENSANEX.Database.Management.DatabaseManager dbm)
            {
                this.remoteDBM = dbm;
            }

            #region GetERPTableInfo

            /// <summary>
            /// Reads only the column list. WHERE 1=2 returns no rows, but the result set still
            /// carries the table's columns, which become rows with null key, type and nullable.
            /// Errors and a missing result set throw with the manager's last error.
            /// </summary>
            public virtual DataTable GetERPTableInfo(string tableName)
            {
                // Single quotes are doubled before the name is placed into the query text.
                tableName = tableName.Replace("'", "''");
                string query = string.Format(@"
                SELECT 
                    * 
                FROM
                    {0}
                ", tableName);

                string whereQuery = " WHERE 1=2";
                query += whereQuery;

                DataSet ds = null;
                int ret = this.ExecuteReader(query, out ds);

                if (ret < 0 || ds == null)
                {
                    string message = string.Format("ERP테이블 조회 중 오류가 발생하였습니다.({0})", tableName);

                    if (!string.IsNullOrEmpty(GDBManage.LastErrorMessage))
                    {
                        message += (Environment.NewLine + GDBManage.LastErrorMessage);
                    }

                    throw new Exception(message);
                }

                if (ds.Tables.Count == 0)
                {
                    string message = string.Format("ERP DB에 해당 테이블의 접금권한이 없거나 테이블이 존재하지 않습니다.({0})", tableName);

                    if (!string.IsNullOrEmpty(GDBManage.LastErrorMessage))
                    {
                        message += (Environment.NewLine + GDBManage.LastErrorMessage);
                    }

                    throw new Exception(message);
                }

                DataTable dt = ds.Tables[0];

                DataTable dt2 = TBL_ERP컬럼정보.CreateDataTable();
                foreach (DataColumn col in dt.Columns)
                {
                    DataRow dr = dt2.Rows.Add();
                    dr[TBL_ERP컬럼정보.COLUMN_NAME] = col.ColumnName;
                    dr[TBL_ERP컬럼정보.COLUMN_KEY] = DBNull.Value;
                    dr[TBL_ERP컬럼정보.COLUMN_TYPE] = DBNull.Value;
                    dr[TBL_ERP컬럼정보.IS_NULLABLE] = DBNull.Value;
                }

                return dt2;
            }

            #endregion GetERPTableInfo

            #region GetERPTableRowCount

            /// <summary>
            /// Counts the rows matching the checked conditions; each condition row adds up to three
            /// AND terms.
            /// </summary>
            public int GetERPTableRowCount(string tableName, DataTable dtCondition)
            {
                tableName = tableName.Replace("'", "''");

                string query = string.Format(@"
                SELECT 
                    COUNT(*) AS COUNT
                FROM
                    {0}
                ", tableName);

                string whereQuery = string.Empty;

                // With no checked rows the count covers the whole table. A row for ITEM_CD with
                // 조건값 A'1 and 종료값 Z adds " WHERE 1=1 AND ITEM_CD = 'A''1' AND ITEM_CD <= 'Z'".
                // WHERE 1=1 lets every term start with AND, and a checked row with all three
                // values empty adds nothing.
                if (dtCondition.Rows.Count > 0)
                {
                    whereQuery += " WHERE 1=1";
                    foreach (DataRow dr in dtCondition.Rows)
                    {
                        string ERP컬럼명 = dr[TBL_조회조건.ERP컬럼명].ToString();
                        string 조건값 = dr[TBL_조회조건.조건값].ToString();
                        string 시작값 = dr[TBL_조회조건.시작값].ToString();
                        string 종료값 = dr[TBL_조회조건.종료값].ToString();

                        // Doubling quotes keeps each value inside its literal. Every comparison is
                        // against a quoted literal, whatever the column's type.
                        조건값 = 조건값.Replace("'", "''");
                        시작값 = 시작값.Replace("'", "''");
                        종료값 = 종료값.Replace("'", "''");

                        if (조건값 != string.Empty)
                        {
                            whereQuery += string.Format(" AND {0} = '{1}'", ERP컬럼명, 조건값);
                        }

                        if (시작값 != string.Empty)
                        {
                            whereQuery += string.Format(" AND {0} >= '{1}'", ERP컬럼명, 시작값);
                        }

                        if (종료값 != string.Empty)
                        {
                            whereQuery += string.Format(" AND {0} <= '{1}'", ERP컬럼명, 종료값);
                        }
                    }
                }
                query += whereQuery;

                DataSet ds = null;

                int ret = ExecuteReader(query, out ds);

                if (ret < 0 || ds == null || ds.Tables.Count == 0)
                {
                    string message = string.Format("ERP테이블 조회 중 오류가 발생하였습니다.({0})", tableName);

                    if (!string.IsNullOrEmpty(GDBManage.LastErrorMessage))
                    {
                        message += (Environment.NewLine + GDBManage.LastErrorMessage);
                    }

                    throw new Exception(message);
                }

                // COUNT is read from the first row. An empty value counts as 0, and anything else
                // goes through int.Parse.
                string data = ds.Tables[0].Rows[0]["COUNT"].ToString();

                if (data == string.Empty)
                {
                    return 0;
                }

                int count = int.Parse(data);

                return count;
            }

            #endregion GetERPTableRowCount

            #region GetERPTable

            /// <summary>
            /// Builds the same WHERE as GetERPTableRowCount, so the rows fetched match the count
            /// the user confirmed. Every matching row is returned.
            /// </summary>
            public DataTable GetERPTable(string tableName, DataTable dtCondition)
            {
                tableName = tableName.Replace("'", "''");

                string query = string.Format(@"
                SELECT 
                    * 
                FROM
                    {0}
                ", tableName);

                string whereQuery = string.Empty;

                if (dtCondition.Rows.Count > 0)
                {
                    whereQuery += " WHERE 1=1";
                    foreach (DataRow dr in dtCondition.Rows)
                    {
                        string ERP컬럼명 = dr[TBL_조회조건.ERP컬럼명].ToString();
                        string 조건값 = dr[TBL_조회조건.조건값].ToString();
                        string 시작값 = dr[TBL_조회조건.시작값].ToString();
                        string 종료값 = dr[TBL_조회조건.종료값].ToString();

                        조건값 = 조건값.Replace("'", "''");
                        시작값 = 시작값.Replace("'", "''");
                        종료값 = 종료값.Replace("'", "''");

                        if (조건값 != string.Empty)
                        {
                            whereQuery += string.Format(" AND {0} = '{1}'", ERP컬럼명, 조건값);
                        }

                        if (시작값 != string.Empty)
                        {
                            whereQuery += string.Format(" AND {0} >= '{1}'", ERP컬럼명, 시작값);
                        }

                        if (종료값 != string.Empty)
                        {
                            whereQuery += string.Format(" AND {0} <= '{1}'", ERP컬럼명, 종료값);
                        }
                    }
                }
                query += whereQuery;

                DataSet ds = null;

                int ret = ExecuteReader(query, out ds);

                if (ret < 0 || ds == null || ds.Tables.Count == 0)
                {
                    string message = string.Format("ERP테이블 조회 중 오류가 발생하였습니다.({0})", tableName);

                    if (!string.IsNullOrEmpty(GDBManage.LastErrorMessage))
                    {
                        message += (Environment.NewLine + GDBManage.LastErrorMessage);
                    }

                    throw new Exception(message);
                }

                return ds.Tables[0];
            }

            #endregion GetERPTable

            /// <summary>
            /// Uses the local manager when it is set, otherwise the remote one; with neither set it
            /// throws instead of returning.
            /// </summary>
            protected int ExecuteReader(string query, out DataSet ds)
            {
                int ret = -1;

                if (dbm != null)
                {
                    return ret = GDBManage.ODBCExecuteReader(dbm, query, out ds);
                }
                else if (remoteDBM != null)
                {
                    return ret = GDBManage.ODBCExecuteReader(remoteDBM, query, out ds);
                }

                throw new Exception("사용가능한 ODBC정보가 없습니다.");
            }
        }

        private class MSSQLService : DBService
        {
            public MSSQLService(AlriLor.RENSANEX.Database.DatabaseManager dbm) : base(dbm) { }
            public MSSQLService(global::RENSANEX.Database.Management.DatabaseManager dbm) : base(dbm) { }

            #region Override - GetERPTableInfo

            /// <summary>
            /// Reads INFORMATION_SCHEMA.COLUMNS and marks a column Y when it is in the table's
            /// primary key constraint. Types print as int(10) for whole numbers, numeric(18,2) with
            /// a scale, and otherwise the octet length, so nvarchar(50) shows as nvarchar(100). Key
            /// columns sort first, then by name. An empty result is returned as is, and any
            /// exception falls back to the base version.
            /// </summary>
            public override DataTable GetERPTableInfo(string tableName)
            {
                tableName = tableName.Replace("'", "''");

                try
                {
                    string query = string.Format(@"
                    SELECT 
	                    a.COLUMN_NAME AS COLUMN_NAME,

	                    CASE 
                            WHEN b.COLUMN_NAME IS NOT NULL THEN 'Y'
                            ELSE 'N'
                        END AS COLUMN_KEY,

	                    CASE 
                            WHEN (a.DATA_TYPE like '%int%' OR a.DATA_TYPE = 'numeric') AND (NUMERIC_SCALE IS NULL OR NUMERIC_SCALE = 0) 
                                THEN a.DATA_TYPE + '(' + CAST(a.NUMERIC_PRECISION AS VARCHAR) + ')'
                            WHEN (a.DATA_TYPE like '%int%' OR a.DATA_TYPE = 'numeric') AND NUMERIC_SCALE IS NOT NULL 
                                THEN a.DATA_TYPE + '(' + CAST(a.NUMERIC_PRECISION AS VARCHAR) + ',' +CAST(a.NUMERIC_SCALE AS VARCHAR) + ')'
                            ELSE a.DATA_TYPE + '(' + CAST(a.CHARACTER_OCTET_LENGTH AS VARCHAR) + ')' 
                        END AS COLUMN_TYPE,

	                    CASE
                            WHEN a.IS_NULLABLE = 'YES' THEN 'Y'
                            ELSE 'N'
                        END AS IS_NULLABLE

                    FROM INFORMATION_SCHEMA.COLUMNS a 
                    LEFT OUTER JOIN INFORMATION_SCHEMA.KEY_COLUMN_USAGE b 
                    ON a.TABLE_CATALOG = b.TABLE_CATALOG 
                    AND a.TABLE_SCHEMA = b.TABLE_SCHEMA
                    AND a.TABLE_NAME = b.TABLE_NAME
                    AND a.COLUMN_NAME = b.COLUMN_NAME
                    AND b.CONSTRAINT_NAME IN (SELECT c.CONSTRAINT_NAME FROM INFORMATION_SCHEMA.TABLE_CONSTRAINTS c
                        WHERE c.CONSTRAINT_TYPE = 'PRIMARY KEY' AND c.TABLE_SCHEMA = b.TABLE_SCHEMA AND c.TABLE_NAME = b.TABLE_NAME)
                    WHERE 
	                    a.TABLE_NAME = '{0}'
                    ORDER BY COLUMN_KEY DESC, COLUMN_NAME ASC
                    ", tableName);

                    DataSet ds = null;

                    int ret = ExecuteReader(query, out ds);

                    if (ret < 0 || ds == null || ds.Tables.Count == 0)
                    {
                        string message = string.Format("ERP테이블 조회 중 오류가 발생하였습니다.({0})", tableName);

                        if (!string.IsNullOrEmpty(GDBManage.LastErrorMessage))
                        {
                            message += (Environment.NewLine + GDBManage.LastErrorMessage);
                        }

                        throw new Exception(message);
                    }

                    return ds.Tables[0];
                }
                catch (Exception)
                {
                    // With the fallback, column names alone still fill the grids when the catalog
                    // query fails.
                    return base.GetERPTableInfo(tableName);
                }
            }

            #endregion Override - GetERPTableInfo
        }

        private class MySQLService : DBService
        {
            public MySQLService(AlriLor.RENSANEX.Database.DatabaseManager dbm) : base(dbm) { }
            public MySQLService(global::RENSANEX.Database.Management.DatabaseManager dbm) : base(dbm) { }

            #region Override - GetERPTableInfo

            /// <summary>
            /// COLUMN_KEY PRI marks a key column, and COLUMN_TYPE is the full type text such as
            /// varchar(20). Unlike MSSQL and Oracle, zero rows counts as a failure here.
            /// </summary>
            public override DataTable GetERPTableInfo(string tableName)
            {
                tableName = tableName.Replace("'", "''");

                try
                {
                    string query = string.Format(@"
                    SELECT 
                        COLUMN_NAME AS COLUMN_NAME,
		                CASE
                            WHEN COLUMN_KEY = 'PRI' THEN 'Y'
                            ELSE 'N'
                        END AS COLUMN_KEY,
		                COLUMN_TYPE AS COLUMN_TYPE,
		                CASE
                            WHEN IS_NULLABLE = 'YES' THEN 'Y' 
                            ELSE 'N'
                        END AS IS_NULLABLE
                    FROM
                        INFORMATION_SCHEMA.COLUMNS
                    WHERE 
                        TABLE_NAME = '{0}'
                    ORDER BY COLUMN_KEY DESC, COLUMN_NAME ASC
                    ", tableName);

                    DataSet ds = null;

                    int ret = ExecuteReader(query, out ds);

                    // A table name in another case gives no rows rather than an error, and is
                    // tried again in lower case.
                    if (ret < 0 || ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                    {
                        // The quoted name is lower-cased, so 'ORDERS' becomes 'orders', and the
                        // retry is sent through the local manager when one is set.
                        query = query.Replace("'" + tableName + "'", "'" + tableName.ToLower() + "'");
                        if(dbm != null)
                        {
                            ret = GDBManage.ODBCExecuteReader(dbm, query, out ds);
                        }

                        if (ret < 0 || ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                        {
                            // If the retry also finds nothing, the throw is caught below and the
                            // base version returns names only.
                            string message = string.Format("ERP테이블 조회 중 오류가 발생하였습니다.({0})", tableName);

                            if (!string.IsNullOrEmpty(GDBManage.LastErrorMessage))
                            {
                                message += (Environment.NewLine + GDBManage.LastErrorMessage);
                            }

                            throw new Exception(message);
                        }
                    }

                    return ds.Tables[0];
                }
                catch (Exception)
                {
                    return base.GetERPTableInfo(tableName);
                }
            }

            #endregion Override - GetERPTableInfo
        }

        private class OracleService : DBService
        {
            public OracleService(AlriLor.RENSANEX.Database.DatabaseManager dbm) : base(dbm) { }
            public OracleService(global::RENSANEX.Database.Management.DatabaseManager dbm) : base(dbm) { }

            #region Override - GetERPTableInfo

            /// <summary>
            /// Reads USER_TAB_COLUMNS, so only tables owned by the connected user are found.
            /// NULLABLE is already Y or N, and key columns come from the primary constraint's index
            /// columns. Types print as DATA_TYPE(DATA_LENGTH), for example VARCHAR2(20).
            /// </summary>
            public override DataTable GetERPTableInfo(string tableName)
            {
                tableName = tableName.Replace("'", "''");

                try
                {
                    string query = string.Format(@"
                    SELECT 
                        a.COLUMN_NAME AS COLUMN_NAME,
                        CASE
                            WHEN c.COLUMN_NAME IS NOT NULL THEN 'Y'
                            ELSE 'N'
                        END AS COLUMN_KEY,
                        a.DATA_TYPE || '(' || a.DATA_LENGTH || ')' AS COLUMN_TYPE,
                        a.NULLABLE AS IS_NULLABLE
                    FROM USER_TAB_COLUMNS a
                    LEFT OUTER JOIN USER_CONSTRAINTS b ON a.TABLE_NAME = b.TABLE_NAME AND CONSTRAINT_TYPE = 'P'
                    LEFT OUTER JOIN USER_IND_COLUMNS c ON b.INDEX_NAME = c.INDEX_NAME AND b.TABLE_NAME = c.TABLE_NAME AND a.COLUMN_NAME = c.COLUMN_NAME
                    WHERE 
                        a.TABLE_NAME = '{0}'
                    ORDER BY COLUMN_KEY DESC, COLUMN_NAME ASC
                    ", tableName);

                    DataSet ds = null;

                    int ret = ExecuteReader(query, out ds);

                    if (ret < 0 || ds == null || ds.Tables.Count == 0)
                    {
                        string message = string.Format("ERP테이블 조회 중 오류가 발생하였습니다.({0})", tableName);

                        if (!string.IsNullOrEmpty(GDBManage.LastErrorMessage))
                        {
                            message += (Environment.NewLine + GDBManage.LastErrorMessage);
                        }

                        throw new Exception(message);
                    }

                    // A name with no match returns an empty table, which callers treat as a
                    // missing table.
                    return ds.Tables[0];
                }
                catch (Exception)
                {
                    return base.GetERPTableInfo(tableName);
                }
            }

            #endregion Override - GetERPTableInfo
        }
    }
}
