/*
 * A static helper that works on ADO.NET DataTables: it joins, sums, groups, sorts, deduplicates
 * and reorders rows, edits columns, and converts tables to and from delimited text. A large part
 * turns table rows into T-SQL script text: INSERT, UPDATE, DELETE, IF EXISTS upserts and
 * conditional INSERT ... SELECT statements. Each value in that text passes through the same
 * per-type formatting, which relies on QuoteSQLString, QuoteSQLIdentifier, FormatSQLValue and
 * Validation.IsDateTime. The DataTable_Generate* wrappers first rename the caller's columns in
 * place from a map, then check the key columns, and then call a generator. Most public methods
 * report failure with negative int codes or a null result, and write caught exceptions to Trace
 * instead of rethrowing them.
 */
#region using

using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;

using AlriLor.RENSANEX.Common.Data;

#endregion

namespace AlriLor.RENSANEX.Common.Utility
{
	/// <summary>
    /// DataSet, DataTable에 Join, 정렬, Null를 검사, 변환 및, 각 타입별로 변환함.
	/// </summary>
    internal class DataHelper  
    {
        #region DataTable 관련 함수
        /// <summary>
        /// Column을 비교해서 DataTable를 서로 Join시킴(outer join도 구현)
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <param name="leftCols"></param>
        /// <param name="rightCols"></param>
        /// <param name="includeLeftJoin">Whether to join inner join only or a left outer join as well</param>
        /// <param name="includeRightJoin">Whether to include a right outer join</param>
        /// <returns></returns>
        public static DataTable DataTableJoin(DataTable left, DataTable right, DataColumn[] leftCols, DataColumn[] rightCols, bool includeLeftJoin, bool includeRightJoin)
        {
            // Create the destination table
            DataTable joinTable = new DataTable("JoinTable");

            // Create a dataset with the two tables
            using (DataSet ds = new DataSet())
            {
                // Both inputs are copied before they go into the temporary DataSet. A DataTable
                // can belong to only one DataSet, and a DataRelation needs both of its tables in
                // the same DataSet. The caller's tables and their own relations are never touched,
                // and the copies go away when the DataSet is disposed.
                ds.Tables.AddRange(new DataTable[] { left.Copy(), right.Copy() });

                // Create parent columns
                DataColumn[] parentCols = new DataColumn[leftCols.Length];
                // The key columns passed in may belong to the caller's original tables, so each
                // one is looked up again by name in the copy. leftCols and rightCols are paired by
                // position, so they must have the same length and compatible types, or the
                // DataRelation constructor below throws.
                for (int i = 0; i < leftCols.Length; i++)
                    parentCols[i] = ds.Tables[0].Columns[leftCols[i].ColumnName];
                
                // Create child columns
                DataColumn[] childCols = new DataColumn[rightCols.Length];
                for (int i = 0; i < rightCols.Length; i++)
                    childCols[i] = ds.Tables[1].Columns[rightCols[i].ColumnName];

                // Create the join table
                // 양쪽에 동일 컬럼일 경우, 우측 테이블은 컬럼 명에 "_2"를 붙임.

                foreach (DataColumn dc in left.Columns)
                {
                    // The output schema is every left column in order, followed by every right
                    // column. The load step below depends on this order when it lays two
                    // ItemArrays end to end.
                    joinTable.Columns.Add(dc.ColumnName, dc.DataType);
                }


                foreach (DataColumn dc in right.Columns)
                {
                    // A right column whose name is already taken gets "_2" appended until the name
                    // is unique. With left columns ID and ID_2, a right column ID becomes ID_2_2.
                    string colName = dc.ColumnName;
                    while (joinTable.Columns.Contains(colName))
                        colName += "_2";
                    joinTable.Columns.Add(colName, dc.DataType);
                }

                // Add the relationship
                DataRelation relation = new DataRelation("rLeft", parentCols, childCols, false);
                // createConstraints is false, so no unique constraint is put on the left key
                // columns. Duplicate left keys are allowed, and each duplicate produces its own
                // output rows, as in a SQL join.
                ds.Relations.Add(relation);

                // Load data
                joinTable.BeginLoadData();
                // This is the inner part of the join. Each left row is paired with every right row
                // whose key columns equal its own. A left row with key 7 and two right rows with
                // key 7 give two output rows that share the same left values.
                foreach (DataRow parentrow in ds.Tables[0].Rows)
                {
                    DataRow[] childrows = parentrow.GetChildRows(relation);
                    if (childrows != null && childrows.Length > 0)
                    {
                        object[] parentarray = parentrow.ItemArray;
                        foreach (DataRow childrow in childrows)
                        {
                            object[] childarray = childrow.ItemArray;
                            // The array holds the left values followed by the right values. This
                            // matches the column order built above, so for 3 left and 2 right
                            // columns it has 5 slots.
                            object[] joinarray = new object[parentarray.Length + childarray.Length];
                            Array.Copy(parentarray, 0, joinarray, 0, parentarray.Length);
                            Array.Copy(childarray, 0, joinarray, parentarray.Length, childarray.Length);
                            // joinTable has no primary key, so LoadDataRow always appends a new
                            // row and never merges rows. Passing true accepts the change, so the
                            // loaded rows end up in the Unchanged state.
                            joinTable.LoadDataRow(joinarray, true);
                        }
                    }
                    else
                    {
                        // When includeLeftJoin is set, a left row with no match is loaded with
                        // only its own values. LoadDataRow leaves the remaining right-hand columns
                        // at their default, which is DBNull for these columns. Without the flag,
                        // such rows are dropped.
                        if (includeLeftJoin)
                        {
                            object[] parentarray = parentrow.ItemArray;
                            object[] joinarray = new object[parentarray.Length];
                            Array.Copy(parentarray, 0, joinarray, 0, parentarray.Length);
                            joinTable.LoadDataRow(joinarray, true);
                        }
                    }
                }
                // Add right join
                if (includeRightJoin)
                {
                    // A second relation runs in the opposite direction, so each right row can find
                    // its left matches through GetChildRows. Only right rows with no match are
                    // added, so the inner pairs loaded above are not emitted a second time.
                    DataRelation relation2 = new DataRelation("rRight", childCols, parentCols, false);
                    ds.Relations.Add(relation2);
                    foreach (DataRow childrow in ds.Tables[1].Rows)
                    {
                        DataRow[] parentrows = childrow.GetChildRows(relation2);
                        if (parentrows == null || parentrows.Length == 0)
                        {
                            object[] childarray = childrow.ItemArray;
                            object[] joinarray = new object[joinTable.Columns.Count];
                            // The right values are copied into the tail of a full-width array so
                            // they line up with the right-hand columns, and the left slots stay
                            // null. With 3 left and 2 right columns, the right values land in
                            // slots 3 and 4.
                            Array.Copy(childarray, 0, joinarray, joinarray.Length - childarray.Length, childarray.Length);
                            joinTable.LoadDataRow(joinarray, true);
                        }
                    }
                }
                // EndLoadData turns back on the notifications, index upkeep and constraint checks
                // that BeginLoadData suspended.
                joinTable.EndLoadData();
            }
            // joinTable was never added to the disposed DataSet, so the caller gets a standalone
            // table.
            return joinTable;
        }

        /// <summary>
        /// DataTable의 특정 컬럼의 값을 모두 sum
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="szCol"></param>
        /// <returns></returns>
        public static double DataTableSUM(DataTable dt, String szCol)
        {
            double dValue;
            double dSum = 0.0;
            // Returns 0.0 when the table is null, has no rows, or when the column name is empty or
            // not in the table. An empty result and a real zero sum cannot be told apart.
            if (dt == null) return 0.0;
            if (dt.Rows.Count <= 0) return 0.0;

            if (string.IsNullOrEmpty(szCol) || !dt.Columns.Contains(szCol)) return 0.0;

            foreach (DataRow drow in dt.Rows)
            {
                // Each cell is turned into text and parsed with double.TryParse under the current
                // culture. Cells that fail to parse, including DBNull (whose text is empty), are
                // skipped and not treated as errors. With a '.' decimal culture, the cells "1.5",
                // "", "abc" and "2" sum to 3.5.
                if (double.TryParse(drow[szCol].ToString(), out dValue))
                {
                    dSum = dSum + dValue;
                }
            }

            return dSum;
        }
        #endregion

        #region Generating INSERT, UPDATE, DELETE Statements

        /// <summary>
        /// 지정된 문자열이 XML 형태인지 판독 후, DataSet으로 변환
        /// </summary>
        /// <param name="szXML"></param>
        /// <returns></returns>
        public static DataSet ReadXMLString(string szXML)
        {
            DataSet ds = null;

            try
            {
                StringReader stringReader = new StringReader(szXML);
                ds = new DataSet();
                // InferTypedSchema makes ReadXml infer the column types from the data, so values
                // are not all read as strings.
                ds.ReadXml(stringReader, XmlReadMode.InferTypedSchema);

                return ds;

            }
            catch (Exception e)
            {
                // Any failure, such as text that is not well-formed XML or a null input rejected
                // by StringReader, is written to Trace, and the caller gets null instead of an
                // exception.
                Trace.WriteLine(e.ToString());
                return null;
            }
        }

        #region DataTable 관련 함수

        ///<summary>Data column 추가</summary>
        ///<param name="dt">DataTable</param>
        ///<param name="arCols">추가할 column array</param>
        ///<returns>
        ///0 : OK
        ///Under Zero : NG
        ///</returns>
        public static int DataTable_AddColumns(DataTable dt, string[] arCols)
        {
            try
            {
                DataColumn dc = null;
                // Returns 0 on success, -1 for a null table, and -91 when anything throws, for
                // example a null arCols. Names already present are skipped, so calling it twice
                // with the same list adds nothing the second time.
                if (dt == null) return -1;

                // Every column this method adds is typed as string, whatever values will later be
                // stored in it.
                Type type = Type.GetType("System.String");
                foreach (string szCol in arCols)
                {
                    if (dt.Columns.Contains(szCol))
                    {
                        continue;
                    }

                    dc = new DataColumn();
                    dc.DataType = type;
                    dc.ColumnName = szCol;

                    dt.Columns.Add(dc);
                }

                return 0;
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
                return -91;
            }
        }

        ///<summary>Data column 추가</summary>
        ///<param name="dt">DataTable</param>
        ///<param name="szCol">추가할 column</param>
        ///<param name="szDefaultValue">이미 존재하는 경우, 갱신할 값</param>
        ///<returns>
        ///0 : OK
        ///Under Zero : NG
        ///</returns>
        public static int DataTable_AddColumn(DataTable dt, string szCol, string szDefaultValue)
        {
            try
            {
                DataColumn dc = null;
                // Returns 0 on success, -1 for a null table, and -91 on any exception.
                if (dt == null) return -1;

                Type type = Type.GetType("System.String");

                // An existing column keeps its type, and every row is overwritten with
                // szDefaultValue. Storing the text in a non-string column converts it, and if the
                // conversion fails the method ends with -91.
                if (dt.Columns.Contains(szCol))
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        dr[szCol] = szDefaultValue;
                    }

                    return 0;
                }

                dc = new DataColumn();
                dc.DataType = type;
                dc.ColumnName = szCol;
                // Only a new column gets szDefaultValue as its DefaultValue, which rows added to
                // the table later receive.
                dc.DefaultValue = szDefaultValue;

                dt.Columns.Add(dc);

                return 0;
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
                return -91;
            }
        }

        ///<summary>Data column 이름 변경</summary>
        ///<param name="dt">DataTable</param>
        ///<param name="szCol">기존 column 명</param>
        ///<param name="szNewCol">새로운 column 명</param>
        ///<returns>
        ///0 : OK
        ///Under Zero : NG
        ///</returns>
        public static int DataTable_RenameColumn(DataTable dt, string szCol, string szNewCol)
        {
            try
            {
                // Returns -1 when the table is null or szCol is absent, -2 when szNewCol is
                // already used, and 0 after renaming. The DataTable_Generate* wrappers below call
                // this method and ignore its result.
                if (dt == null) return -1;
                if (!dt.Columns.Contains(szCol)) return -1;
                if (dt.Columns.Contains(szNewCol)) return -2;

                dt.Columns[szCol].ColumnName = szNewCol;

                return 0;
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
                return -91;
            }
        }

        ///<summary>Data column 삭제</summary>
        ///<param name="dt">DataTable</param>
        ///<param name="szCol">삭제할 column 명</param>
        ///<returns>
        ///0 : OK
        ///Under Zero : NG
        ///</returns>
        public static int DataTable_DeleteColumn(DataTable dt, string szCol)
        {
            try
            {
                // Returns -1 when the table is null or has no column named szCol, and 0 after the
                // removal. Any exception thrown by Columns.Remove is reported as -91.
                if (dt == null) return -1;
                if (!dt.Columns.Contains(szCol)) return -1;

                dt.Columns.Remove(szCol);

                return 0;
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
                return -91;
            }
        }
        #endregion
        #region SQL Query 관련 함수

        /// <summary>
        /// SQL Query 생성
        /// </summary>
        /// <param name="aryColumns"></param>
        /// <param name="dtTable"></param>
        /// <param name="sTargetTableName"></param>
        /// <returns></returns>
        public static string GenerateSqlInserts(ArrayList aryColumns, DataTable dtTable, String sTargetTableName)
        {
            // For each row, emits one INSERT statement on two lines: the column list, then a
            // tab-indented VALUES list, followed by a blank line. The column list is built once.
            // The values are read per row, by name, from aryColumns, so every name must exist in
            // dtTable. An empty table gives an empty string.
            String strSQLs = String.Empty;
            StringBuilder sbInserts = new StringBuilder(String.Empty);
            StringBuilder sbCols = new StringBuilder(String.Empty);


            foreach (string strCol in aryColumns)
            {
                // The comma is added only when the builder already holds something, so the list
                // has separators between the entries but none at the start or end.
                if (sbCols.ToString() != String.Empty) sbCols.Append(", ");

                sbCols.Append(QuoteSQLIdentifier(strCol));
            }

            foreach (DataRow dr in dtTable.Rows)
            {
                StringBuilder sbRow = new StringBuilder(String.Empty);
                foreach (string strCol in aryColumns)
                {
                    if (sbRow.ToString() != String.Empty)
                        sbRow.Append(", ");
                    string strType = string.Empty;
                    try
                    {
                        // The branch is chosen by the runtime type of the cell value, not by the
                        // column's DataType, and the full type name is compared in lower case.
                        // DBNull cells match no case, so they reach the default branch and become
                        // NULL.
                        strType = dr[strCol].GetType().ToString(); ;
                        switch (strType.Trim().ToLower())
                        {
                            case "system.boolean":
                                // Booleans are written as the numbers 1 and 0, not as true or
                                // false.
                                sbRow.Append(Convert.ToBoolean(dr[strCol]) ? "1" : "0");
                                break;

                            case "system.string":
                                // Strings are wrapped in single quotes with any inner apostrophes
                                // doubled, so it's becomes 'it''s'.
                                sbRow.Append(String.Format("'{0}'", QuoteSQLString(dr[strCol])));
                                break;

                            case "system.datetime":
                                // A DateTime is first turned into text with ToString under the
                                // current culture. It is then checked with Validation.IsDateTime,
                                // parsed back, and rewritten in the fixed yyyy-MM-dd HH:mm:ss
                                // form, so the SQL text does not depend on the machine's culture.
                                String strDateStr = QuoteSQLString(dr[strCol]);

                                if (Validation.IsDateTime(strDateStr))
                                {
                                    strDateStr = DateTime.Parse(strDateStr).ToString("yyyy-MM-dd HH:mm:ss");
                                }
                                else
                                {
                                    // When the check fails, the value written is an empty quoted
                                    // string '', not NULL.
                                    strDateStr = String.Empty;
                                }

                                sbRow.Append(String.Format("'{0}'", strDateStr));
                                break;

                            case "system.byte[]":
                                // Byte arrays are written as quoted Base64 text, not as a binary
                                // literal.
                                sbRow.Append(String.Format("'{0}'", Convert.ToBase64String((byte[])dr[strCol])));
                                break;

                            default:
                                // Every other type goes through FormatSQLValue. Numeric types come
                                // out unquoted in invariant form, and anything else comes out
                                // quoted.
                                if (dr[strCol] == DBNull.Value)
                                    sbRow.Append("NULL");

                                else
                                    sbRow.Append(FormatSQLValue(dr[strCol]));

                                break;
                        }
                    }
                    catch
                    {
                        // Any exception in the formatting above falls back to the value's text as
                        // a quoted string. If the read dr[strCol] itself threw, for example
                        // because the column is missing, the same read here throws again and
                        // leaves the method.
                        sbRow.Append(String.Format("'{0}'", QuoteSQLString(dr[strCol])));
                    }
                }

                // The table name and column names are wrapped in brackets by QuoteSQLIdentifier.
                // The result looks like INSERT INTO [T]([A], [B]), then a new line and a tab, then
                // VALUES(1, 'x');
                String strInsert = String.Format("INSERT INTO {0}({1}) ", QuoteSQLIdentifier(sTargetTableName), sbCols.ToString());
                sbInserts.Append(strInsert);
                sbInserts.AppendLine();
                sbInserts.Append('\t');
                strInsert = String.Format("VALUES({0});", sbRow.ToString());
                sbInserts.Append(strInsert);
                sbInserts.AppendLine();
                sbInserts.AppendLine();
            }
            strSQLs = sbInserts.ToString();

            return strSQLs;
        }

        /// <summary>
        /// SQL Query 생성
        /// </summary>
        /// <param name="aryColumns"></param>
        /// <param name="aryWhereColumns"></param>
        /// <param name="dtTable"></param>
        /// <param name="sTargetTableName"></param>
        /// <returns></returns>
        public static string GenerateSqlUpdates(ArrayList aryColumns, ArrayList aryWhereColumns, DataTable dtTable, String sTargetTableName)
        {
            String strSQLs = String.Empty;
            StringBuilder sbUpdates = new StringBuilder(String.Empty);
            StringBuilder sbCols = new StringBuilder(String.Empty);


            // For each row, emits one UPDATE statement. The SET list comes from aryColumns and the
            // WHERE list from aryWhereColumns, and both use the same per-type value formatting as
            // GenerateSqlInserts. Rows are written in table order, with a blank line between
            // statements, and an empty table gives an empty string.
            foreach (DataRow dr in dtTable.Rows)
            {
                StringBuilder sbRow = new StringBuilder(String.Empty);
                foreach (string strCol in aryColumns)
                {
                    // Each column gets its own builder that starts with "[col] = ". The formatted
                    // value is appended to it, and the finished pair is then copied into the row's
                    // SET list.
                    StringBuilder sbCol = new StringBuilder(QuoteSQLIdentifier(strCol) + " = ");
                    if (sbRow.ToString() != String.Empty)
                        sbRow.Append(", ");
                    string strType = string.Empty;
                    try
                    {
                        strType = dr[strCol].GetType().ToString(); ;
                        switch (strType.Trim().ToLower())
                        {
                            case "system.boolean":
                                sbCol.Append(Convert.ToBoolean(dr[strCol]) ? "1" : "0");
                                break;

                            case "system.string":
                                sbCol.Append(String.Format("'{0}'", QuoteSQLString(dr[strCol])));
                                break;

                            case "system.datetime":
                                String strDateStr = QuoteSQLString(dr[strCol]);

                                if (Validation.IsDateTime(strDateStr))
                                {
                                    strDateStr = DateTime.Parse(strDateStr).ToString("yyyy-MM-dd HH:mm:ss");
                                }
                                else
                                {
                                    strDateStr = String.Empty;
                                }

                                sbCol.Append(String.Format("'{0}'", strDateStr));
                                break;

                            case "system.byte[]":
                                sbCol.Append(String.Format("'{0}'", Convert.ToBase64String((byte[])dr[strCol])));
                                break;

                            default:
                                if (dr[strCol] == DBNull.Value)
                                    sbCol.Append("NULL");

                                else
                                    sbCol.Append(FormatSQLValue(dr[strCol]));

                                break;
                        }
                    }
                    catch
                    {
                        sbCol.Append(String.Format("'{0}'", QuoteSQLString(dr[strCol])));
                    }
                    sbRow.Append(sbCol.ToString());
                }

                StringBuilder sbRows = new StringBuilder(String.Empty);
                // The WHERE conditions are built from the same row, but joined with AND instead of
                // commas. Every key column is compared with =, including any that hold DBNull.
                foreach (string strCol in aryWhereColumns)
                {
                    StringBuilder sbCol = new StringBuilder(QuoteSQLIdentifier(strCol) + " = ");
                    if (sbRows.ToString() != String.Empty)
                        sbRows.Append(" AND ");
                    string strType = string.Empty;
                    try
                    {
                        strType = dr[strCol].GetType().ToString(); ;
                        switch (strType.Trim().ToLower())
                        {
                            case "system.boolean":
                                sbCol.Append(Convert.ToBoolean(dr[strCol]) ? "1" : "0");
                                break;

                            case "system.string":
                                sbCol.Append(String.Format("'{0}'", QuoteSQLString(dr[strCol])));
                                break;

                            case "system.datetime":
                                String strDateStr = QuoteSQLString(dr[strCol]);

                                if (Validation.IsDateTime(strDateStr))
                                {
                                    strDateStr = DateTime.Parse(strDateStr).ToString("yyyy-MM-dd HH:mm:ss");
                                }
                                else
                                {
                                    strDateStr = String.Empty;
                                }

                                sbCol.Append(String.Format("'{0}'", strDateStr));
                                break;

                            case "system.byte[]":
                                sbCol.Append(String.Format("'{0}'", Convert.ToBase64String((byte[])dr[strCol])));
                                break;

                            default:
                                if (dr[strCol] == DBNull.Value)
                                    sbCol.Append("NULL");

                                else
                                    sbCol.Append(FormatSQLValue(dr[strCol]));

                                break;
                        }
                    }
                    catch
                    {
                        sbCol.Append(String.Format("'{0}'", QuoteSQLString(dr[strCol])));
                    }
                    sbRows.Append(sbCol.ToString());
                }

                // For one row this gives, for example, UPDATE [T] SET [A] = 1, [B] = 'x' WHERE [K]
                // = 5;
                String strUpdate = String.Format("UPDATE {0} SET {1} WHERE {2};", QuoteSQLIdentifier(sTargetTableName), sbRow.ToString(), sbRows.ToString());
                sbUpdates.Append(strUpdate);
                sbUpdates.AppendLine();
                sbUpdates.AppendLine();
            }
            strSQLs = sbUpdates.ToString();

            return strSQLs;
        }

        /// <summary>
        /// SQL Query 생성
        /// </summary>
        /// <param name="aryColumns"></param>
        /// <param name="dtTable"></param>
        /// <param name="sTargetTableName"></param>
        /// <returns></returns>
        public static string GenerateSqlDeletes(ArrayList aryColumns, DataTable dtTable, String sTargetTableName)
        {
            String strSQLs = String.Empty;
            StringBuilder sbDeletes = new StringBuilder(String.Empty);

            // For each row, emits one DELETE statement whose WHERE clause is built from the row's
            // own values. An empty table gives an empty string.
            foreach (DataRow dr in dtTable.Rows)
            {
                StringBuilder sbRow = new StringBuilder(String.Empty);
                foreach (string strCol in aryColumns)
                {
                    // DELETE conditions are built from aryColumns, joined with AND. Byte arrays
                    // are compared as the Base64 text the other generators write.
                    StringBuilder sbCol = new StringBuilder(QuoteSQLIdentifier(strCol) + " = ");
                    if (sbRow.ToString() != String.Empty)
                        sbRow.Append(" AND ");
                    string strType = string.Empty;
                    try
                    {
                        strType = dr[strCol].GetType().ToString(); ;
                        switch (strType.Trim().ToLower())
                        {
                            case "system.boolean":
                                sbCol.Append(Convert.ToBoolean(dr[strCol]) ? "1" : "0");
                                break;

                            case "system.string":
                                sbCol.Append(String.Format("'{0}'", QuoteSQLString(dr[strCol])));
                                break;

                            case "system.datetime":
                                String strDateStr = QuoteSQLString(dr[strCol]);

                                if (Validation.IsDateTime(strDateStr))
                                {
                                    strDateStr = DateTime.Parse(strDateStr).ToString("yyyy-MM-dd HH:mm:ss");
                                }
                                else
                                {
                                    strDateStr = String.Empty;
                                }

                                sbCol.Append(String.Format("'{0}'", strDateStr));
                                break;

                            case "system.byte[]":
                                sbCol.Append(String.Format("'{0}'", Convert.ToBase64String((byte[])dr[strCol])));
                                break;

                            default:
                                if (dr[strCol] == DBNull.Value)
                                    sbCol.Append("NULL");

                                else
                                    sbCol.Append(FormatSQLValue(dr[strCol]));

                                break;
                        }
                    }
                    catch
                    {
                        sbCol.Append(String.Format("'{0}'", QuoteSQLString(dr[strCol])));
                    }
                    sbRow.Append(sbCol.ToString());
                }

                // For example, a row with K = 5 and N = a gives DELETE FROM [T] WHERE [K] = 5 AND
                // [N] = 'a';
                string strDelete = String.Format("DELETE FROM {0} WHERE {1};", QuoteSQLIdentifier(sTargetTableName), sbRow.ToString());
                sbDeletes.Append(strDelete);
                sbDeletes.AppendLine();
                sbDeletes.AppendLine();
            }
            strSQLs = sbDeletes.ToString();

            return strSQLs;
        }

        /// <summary>
        /// SQL Query 생성
        /// </summary>
        /// <param name="aryColumns"></param>
        /// <param name="aryWhereColumns"></param>
        /// <param name="dtTable"></param>
        /// <param name="sTargetTableName"></param>
        /// <returns></returns>
        public static string GenerateSqlInsertUpdates(ArrayList aryColumns, ArrayList aryWhereColumns, DataTable dtTable, String sTargetTableName)
        {
            // For each row, emits a T-SQL block of the form IF EXISTS (SELECT 1 ... WHERE keys)
            // UPDATE ... ELSE INSERT .... Running the whole script therefore updates the rows
            // whose key columns match, and inserts the others. All blocks are returned as one
            // string.
            StringBuilder sbStr = new StringBuilder(String.Empty);
            StringBuilder sbInserts = new StringBuilder(String.Empty);
            StringBuilder sbCols = new StringBuilder(String.Empty);

            foreach (string strCol in aryColumns)
            {
                // Here sbInserts holds the bracketed column-name list for the INSERT part, built
                // once and shared by every row.
                if (sbInserts.ToString() != String.Empty) sbInserts.Append(", ");

                sbInserts.Append(QuoteSQLIdentifier(strCol));
            }

            foreach (DataRow dr in dtTable.Rows)
            {
                // Two builders per row are fed from the same formatted value. sbRow collects the
                // bare values for VALUES, and sbRows collects the "[col] = value" pairs for SET.
                // Both follow the aryColumns order, so the INSERT values stay aligned with the
                // column list.
                StringBuilder sbRow = new StringBuilder(String.Empty);
                StringBuilder sbRows = new StringBuilder(String.Empty);
                foreach (string strCol in aryColumns)
                {
                    StringBuilder sbCol = new StringBuilder(QuoteSQLIdentifier(strCol) + " = ");
                    if (sbRow.ToString() != String.Empty)
                        sbRow.Append(", ");
                    if (sbRows.ToString() != String.Empty)
                        sbRows.Append(", ");
                    string strType = string.Empty;
                    try
                    {
                        strType = dr[strCol].GetType().ToString(); ;
                        switch (strType.Trim().ToLower())
                        {
                            case "system.boolean":
                                sbRow.Append(Convert.ToBoolean(dr[strCol]) ? "1" : "0");
                                sbCol.Append(Convert.ToBoolean(dr[strCol]) ? "1" : "0");
                                break;

                            case "system.string":
                                sbRow.Append(String.Format("'{0}'", QuoteSQLString(dr[strCol])));
                                sbCol.Append(String.Format("'{0}'", QuoteSQLString(dr[strCol])));
                                break;

                            case "system.datetime":
                                String strDateStr = QuoteSQLString(dr[strCol]);

                                if (Validation.IsDateTime(strDateStr))
                                {
                                    strDateStr = DateTime.Parse(strDateStr).ToString("yyyy-MM-dd HH:mm:ss");
                                }
                                else
                                {
                                    strDateStr = String.Empty;
                                }

                                sbRow.Append(String.Format("'{0}'", strDateStr));
                                sbCol.Append(String.Format("'{0}'", strDateStr));
                                break;

                            case "system.byte[]":
                                sbRow.Append(String.Format("'{0}'", Convert.ToBase64String((byte[])dr[strCol])));
                                sbCol.Append(String.Format("'{0}'", Convert.ToBase64String((byte[])dr[strCol])));
                                break;

                            default:
                                if (dr[strCol] == DBNull.Value)
                                {
                                    sbRow.Append("NULL");
                                    sbCol.Append("NULL");
                                }

                                else
                                {
                                    sbRow.Append(FormatSQLValue(dr[strCol]));
                                    sbCol.Append(FormatSQLValue(dr[strCol]));
                                }

                                break;
                        }
                    }
                    catch
                    {
                        sbRow.Append(String.Format("'{0}'", QuoteSQLString(dr[strCol])));
                        sbCol.Append(String.Format("'{0}'", QuoteSQLString(dr[strCol])));
                    }
                    sbRows.Append(sbCol.ToString());
                }

                StringBuilder sbTest = new StringBuilder(String.Empty);
                // The key conditions, joined with AND, are used twice in the block below: once in
                // the IF EXISTS test and once in the UPDATE's WHERE clause.
                foreach (string strCol in aryWhereColumns)
                {
                    StringBuilder sbCol = new StringBuilder(QuoteSQLIdentifier(strCol) + " = ");
                    if (sbTest.ToString() != String.Empty)
                        sbTest.Append(" AND ");
                    string strType = string.Empty;
                    try
                    {
                        strType = dr[strCol].GetType().ToString(); ;
                        switch (strType.Trim().ToLower())
                        {
                            case "system.boolean":
                                sbCol.Append(Convert.ToBoolean(dr[strCol]) ? "1" : "0");
                                break;

                            case "system.string":
                                sbCol.Append(String.Format("'{0}'", QuoteSQLString(dr[strCol])));
                                break;

                            case "system.datetime":
                                String strDateStr = QuoteSQLString(dr[strCol]);

                                if (Validation.IsDateTime(strDateStr))
                                {
                                    strDateStr = DateTime.Parse(strDateStr).ToString("yyyy-MM-dd HH:mm:ss");
                                }
                                else
                                {
                                    strDateStr = String.Empty;
                                }

                                sbCol.Append(String.Format("'{0}'", strDateStr));
                                break;

                            case "system.byte[]":
                                sbCol.Append(String.Format("'{0}'", Convert.ToBase64String((byte[])dr[strCol])));
                                break;

                            default:
                                if (dr[strCol] == DBNull.Value)
                                    sbCol.Append("NULL");

                                else
                                    sbCol.Append(FormatSQLValue(dr[strCol]));

                                break;
                        }
                    }
                    catch
                    {
                        sbCol.Append(String.Format("'{0}'", QuoteSQLString(dr[strCol])));
                    }
                    sbTest.Append(sbCol.ToString());
                }

                // A row with A = 1 and key K = 5 gives IF EXISTS ( SELECT 1 FROM [T] WHERE [K] = 5
                // ), then UPDATE [T] SET [A] = 1 WHERE [K] = 5;, then ELSE, then INSERT INTO
                // [T]([A]) followed by a tab and VALUES(1);
                sbStr.Append(String.Format("IF EXISTS ( SELECT 1 FROM {0} WHERE {1} )", QuoteSQLIdentifier(sTargetTableName), sbTest.ToString()));
                sbStr.AppendLine();
                sbStr.Append(String.Format("UPDATE {0} SET {1} WHERE {2};", QuoteSQLIdentifier(sTargetTableName), sbRows.ToString(), sbTest.ToString()));
                sbStr.AppendLine();
                sbStr.Append("ELSE");
                sbStr.AppendLine();
                sbStr.Append(String.Format("INSERT INTO {0}({1}) ", QuoteSQLIdentifier(sTargetTableName), sbInserts.ToString()));
                sbStr.Append('\t');
                sbStr.Append(String.Format("VALUES({0});", sbRow.ToString()));
                sbStr.AppendLine();
                sbStr.AppendLine();
            }
            return sbStr.ToString();
        }

        /// <summary>
        /// Builds the same upsert blocks as the overload above, with two differences. The INSERT
        /// part also fills each column in arySeqColumns with a next-number subquery. The blocks are
        /// also split into strings of at most nMaxCount rows each. nMaxCount must be positive, and
        /// the wrapper further down rejects other values before calling.
        /// </summary>
        public static string[] GenerateSqlInsertUpdates(ArrayList aryColumns, ArrayList aryWhereColumns, DataTable dtTable, String sTargetTableName, string[] arySeqColumns, int nMaxCount)
        {
            StringBuilder sbStr = new StringBuilder(String.Empty);
            StringBuilder sbInserts = new StringBuilder(String.Empty);
            StringBuilder sbCols = new StringBuilder(String.Empty);
            string[] arSQL = null;

            int nCount = 0;
            int nSQLCount = 0;
            double dResult = 0;

            foreach (string strCol in aryColumns)
            {
                if (sbInserts.ToString() != String.Empty) sbInserts.Append(", ");

                sbInserts.Append(QuoteSQLIdentifier(strCol));
            }

            // The sequence columns are listed after the regular columns in the INSERT column list.
            // Below, their subqueries are appended to sbRow after the regular values in the same
            // order, so each value lines up with its column.
            foreach (string strCol in arySeqColumns)
            {
                if (sbInserts.ToString() != String.Empty) sbInserts.Append(", ");

                sbInserts.Append(QuoteSQLIdentifier(strCol));
            }

            // The number of batch strings is the row count divided by nMaxCount, rounded up. For
            // example, 25 rows with nMaxCount 10 give 3 strings.
            dResult = Math.Ceiling((Convert.ToDouble(dtTable.Rows.Count) / nMaxCount));
            arSQL = new string[Convert.ToInt32(dResult)];

            foreach (DataRow dr in dtTable.Rows)
            {
                StringBuilder sbRow = new StringBuilder(String.Empty);
                StringBuilder sbRows = new StringBuilder(String.Empty);
                foreach (string strCol in aryColumns)
                {
                    StringBuilder sbCol = new StringBuilder(QuoteSQLIdentifier(strCol) + " = ");
                    if (sbRow.ToString() != String.Empty)
                        sbRow.Append(", ");
                    if (sbRows.ToString() != String.Empty)
                        sbRows.Append(", ");
                    string strType = string.Empty;
                    try
                    {
                        strType = dr[strCol].GetType().ToString(); ;
                        switch (strType.Trim().ToLower())
                        {
                            case "system.boolean":
                                sbRow.Append(Convert.ToBoolean(dr[strCol]) ? "1" : "0");
                                sbCol.Append(Convert.ToBoolean(dr[strCol]) ? "1" : "0");
                                break;

                            case "system.string":
                                sbRow.Append(String.Format("'{0}'", QuoteSQLString(dr[strCol])));
                                sbCol.Append(String.Format("'{0}'", QuoteSQLString(dr[strCol])));
                                break;

                            case "system.datetime":
                                String strDateStr = QuoteSQLString(dr[strCol]);

                                if (Validation.IsDateTime(strDateStr))
                                {
                                    strDateStr = DateTime.Parse(strDateStr).ToString("yyyy-MM-dd HH:mm:ss");
                                }
                                else
                                {
                                    strDateStr = String.Empty;
                                }

                                sbRow.Append(String.Format("'{0}'", strDateStr));
                                sbCol.Append(String.Format("'{0}'", strDateStr));
                                break;

                            case "system.byte[]":
                                sbRow.Append(String.Format("'{0}'", Convert.ToBase64String((byte[])dr[strCol])));
                                sbCol.Append(String.Format("'{0}'", Convert.ToBase64String((byte[])dr[strCol])));
                                break;

                            default:
                                if (dr[strCol] == DBNull.Value)
                                {
                                    sbRow.Append("NULL");
                                    sbCol.Append("NULL");
                                }

                                else
                                {
                                    sbRow.Append(FormatSQLValue(dr[strCol]));
                                    sbCol.Append(FormatSQLValue(dr[strCol]));
                                }

                                break;
                        }
                    }
                    catch
                    {
                        sbRow.Append(String.Format("'{0}'", QuoteSQLString(dr[strCol])));
                        sbCol.Append(String.Format("'{0}'", QuoteSQLString(dr[strCol])));
                    }
                    sbRows.Append(sbCol.ToString());
                }

                foreach (string strCol in arySeqColumns)
                {
                    if (sbRow.ToString() != String.Empty)
                        sbRow.Append(", ");

                    // Each sequence value is ISNULL(MAX(CONVERT(INT, [col])), 0) + 1 over the
                    // target table, worked out when the statement runs. An empty table gives 1,
                    // and each INSERT in the script sees the rows inserted by the statements
                    // before it. Sequence columns appear only in the INSERT part, never in SET.
                    sbRow.Append("(SELECT ISNULL(MAX(CONVERT(INT, " + QuoteSQLIdentifier(strCol) + ")), 0) + 1 FROM " + QuoteSQLIdentifier(sTargetTableName) + ")");
                }

                StringBuilder sbTest = new StringBuilder(String.Empty);
                foreach (string strCol in aryWhereColumns)
                {
                    StringBuilder sbCol = new StringBuilder(QuoteSQLIdentifier(strCol) + " = ");
                    if (sbTest.ToString() != String.Empty)
                        sbTest.Append(" AND ");
                    string strType = string.Empty;
                    try
                    {
                        strType = dr[strCol].GetType().ToString(); ;
                        switch (strType.Trim().ToLower())
                        {
                            case "system.boolean":
                                sbCol.Append(Convert.ToBoolean(dr[strCol]) ? "1" : "0");
                                break;

                            case "system.string":
                                sbCol.Append(String.Format("'{0}'", QuoteSQLString(dr[strCol])));
                                break;

                            case "system.datetime":
                                String strDateStr = QuoteSQLString(dr[strCol]);

                                if (Validation.IsDateTime(strDateStr))
                                {
                                    strDateStr = DateTime.Parse(strDateStr).ToString("yyyy-MM-dd HH:mm:ss");
                                }
                                else
                                {
                                    strDateStr = String.Empty;
                                }

                                sbCol.Append(String.Format("'{0}'", strDateStr));
                                break;

                            case "system.byte[]":
                                sbCol.Append(String.Format("'{0}'", Convert.ToBase64String((byte[])dr[strCol])));
                                break;

                            default:
                                if (dr[strCol] == DBNull.Value)
                                    sbCol.Append("NULL");

                                else
                                    sbCol.Append(FormatSQLValue(dr[strCol]));

                                break;
                        }
                    }
                    catch
                    {
                        sbCol.Append(String.Format("'{0}'", QuoteSQLString(dr[strCol])));
                    }
                    sbTest.Append(sbCol.ToString());
                }

                sbStr.Append(String.Format("IF EXISTS ( SELECT 1 FROM {0} WHERE {1} )", QuoteSQLIdentifier(sTargetTableName), sbTest.ToString()));
                sbStr.AppendLine();
                sbStr.Append(String.Format("UPDATE {0} SET {1} WHERE {2};", QuoteSQLIdentifier(sTargetTableName), sbRows.ToString(), sbTest.ToString()));
                sbStr.AppendLine();
                sbStr.Append("ELSE");
                sbStr.AppendLine();
                sbStr.Append(String.Format("INSERT INTO {0}({1}) ", QuoteSQLIdentifier(sTargetTableName), sbInserts.ToString()));
                sbStr.Append('\t');
                if (arySeqColumns != null && arySeqColumns.Length > 0)
                {
                    // When sequence columns are present, the insert uses INSERT ... SELECT, so the
                    // subqueries sit in a select list. Otherwise it uses the plain VALUES form.
                    sbStr.Append(String.Format("SELECT {0} ;", sbRow.ToString()));
                }
                else
                {
                    sbStr.Append(String.Format("VALUES({0});", sbRow.ToString()));
                }
                sbStr.AppendLine();
                sbStr.AppendLine();

                nCount++;

                // A batch is closed when it reaches nMaxCount rows, or when the last batch reaches
                // the leftover count. With 25 rows and a maximum of 10, rows 10 and 20 close full
                // batches. In the last batch nSQLCount is 2, which equals dResult - 1, and nCount
                // reaches 25 % 10 = 5 at the final row. With 20 rows the leftover is 0, and the
                // 20th row closes the second batch through the first test.
                if (nCount == nMaxCount || (nSQLCount == dResult - 1 && nCount == dtTable.Rows.Count % nMaxCount))
                {
                    arSQL[nSQLCount] = sbStr.ToString();
                    // A fresh builder is started after each close, so each batch string holds only
                    // its own rows.
                    sbStr = new StringBuilder(String.Empty);

                    nSQLCount++;
                    nCount = 0;
                }
            }

            return arSQL;
        }

		/// <summary>
		/// SQL Query를 nMaxCount만큼 Split하여 삽입 UPDATE하는 Batch를 생성함.
		/// </summary>
		/// <param name="aryInsertCols"></param>
		/// <param name="aryUpdateCols"></param>
		/// <param name="aryWhereColumns"></param>
		/// <param name="dtTable"></param>
		/// <param name="sTargetTableName"></param>
		/// <param name="nMaxCount"></param>
		/// <returns></returns>
        public static string[] GenerateSqlInsertUpdates(ArrayList aryInsertCols, ArrayList aryUpdateCols, ArrayList aryWhereColumns, DataTable dtTable, String sTargetTableName, int nMaxCount)
        {
            // Builds upsert blocks where the INSERT column and value lists come from aryInsertCols
            // and the SET list from aryUpdateCols. The lists can differ, for example to leave key
            // or creation columns out of the UPDATE. Batching into strings of at most nMaxCount
            // rows works as in the overload above.
            StringBuilder sbStr = new StringBuilder(String.Empty);
            StringBuilder sbInserts = new StringBuilder(String.Empty);
            StringBuilder sbCols = new StringBuilder(String.Empty);
            string[] arSQL = null;

            int nCount = 0;
            int nSQLCount = 0;
            double dResult = 0;

            foreach (string strCol in aryInsertCols)
            {
                if (sbInserts.ToString() != String.Empty) sbInserts.Append(", ");

                sbInserts.Append(QuoteSQLIdentifier(strCol));
            }

            dResult = Math.Ceiling((Convert.ToDouble(dtTable.Rows.Count) / nMaxCount));
            arSQL = new string[Convert.ToInt32(dResult)];

            foreach (DataRow dr in dtTable.Rows)
            {
                StringBuilder sbRow = new StringBuilder(String.Empty);
                StringBuilder sbRows = new StringBuilder(String.Empty);
                // These values are only for the VALUES list, so they follow aryInsertCols and are
                // not paired with column names.
                foreach (string strCol in aryInsertCols)
                {
                    if (sbRow.ToString() != String.Empty)
                        sbRow.Append(", ");
                    string strType = string.Empty;
                    try
                    {
                        strType = dr[strCol].GetType().ToString(); ;
                        switch (strType.Trim().ToLower())
                        {
                            case "system.boolean":
                                sbRow.Append(Convert.ToBoolean(dr[strCol]) ? "1" : "0");
                                break;

                            case "system.string":
                                sbRow.Append(String.Format("'{0}'", QuoteSQLString(dr[strCol])));
                                break;

                            case "system.datetime":
                                String strDateStr = QuoteSQLString(dr[strCol]);

                                if (Validation.IsDateTime(strDateStr))
                                {
                                    strDateStr = DateTime.Parse(strDateStr).ToString("yyyy-MM-dd HH:mm:ss");
                                }
                                else
                                {
                                    strDateStr = String.Empty;
                                }

                                sbRow.Append(String.Format("'{0}'", strDateStr));
                                break;

                            case "system.byte[]":
                                sbRow.Append(String.Format("'{0}'", Convert.ToBase64String((byte[])dr[strCol])));
                                break;

                            default:
                                if (dr[strCol] == DBNull.Value)
                                {
                                    sbRow.Append("NULL");
                                }

                                else
                                {
                                    sbRow.Append(FormatSQLValue(dr[strCol]));
                                }

                                break;
                        }
                    }
                    catch
                    {
                        sbRow.Append(String.Format("'{0}'", QuoteSQLString(dr[strCol])));
                    }
                }

                // The SET pairs follow aryUpdateCols separately, so a column may appear in the
                // INSERT, in the UPDATE, or in both.
                foreach (string strCol in aryUpdateCols)
                {
                    StringBuilder sbCol = new StringBuilder(QuoteSQLIdentifier(strCol) + " = ");
                    if (sbRows.ToString() != String.Empty)
                        sbRows.Append(", ");
                    string strType = string.Empty;
                    try
                    {
                        strType = dr[strCol].GetType().ToString(); ;
                        switch (strType.Trim().ToLower())
                        {
                            case "system.boolean":
                                sbCol.Append(Convert.ToBoolean(dr[strCol]) ? "1" : "0");
                                break;

                            case "system.string":
                                sbCol.Append(String.Format("'{0}'", QuoteSQLString(dr[strCol])));
                                break;

                            case "system.datetime":
                                String strDateStr = QuoteSQLString(dr[strCol]);

                                if (Validation.IsDateTime(strDateStr))
                                {
                                    strDateStr = DateTime.Parse(strDateStr).ToString("yyyy-MM-dd HH:mm:ss");
                                }
                                else
                                {
                                    strDateStr = String.Empty;
                                }

                                sbCol.Append(String.Format("'{0}'", strDateStr));
                                break;

                            case "system.byte[]":
                                sbCol.Append(String.Format("'{0}'", Convert.ToBase64String((byte[])dr[strCol])));
                                break;

                            default:
                                if (dr[strCol] == DBNull.Value)
                                    sbCol.Append("NULL");

                                else
                                    sbCol.Append(FormatSQLValue(dr[strCol]));

                                break;
                        }
                    }
                    catch
                    {
                        sbCol.Append(String.Format("'{0}'", QuoteSQLString(dr[strCol])));
                    }
                    sbRows.Append(sbCol.ToString());
                }

                StringBuilder sbTest = new StringBuilder(String.Empty);
                foreach (string strCol in aryWhereColumns)
                {
                    StringBuilder sbCol = new StringBuilder(QuoteSQLIdentifier(strCol) + " = ");
                    if (sbTest.ToString() != String.Empty)
                        sbTest.Append(" AND ");
                    string strType = string.Empty;
                    try
                    {
                        strType = dr[strCol].GetType().ToString(); ;
                        switch (strType.Trim().ToLower())
                        {
                            case "system.boolean":
                                sbCol.Append(Convert.ToBoolean(dr[strCol]) ? "1" : "0");
                                break;

                            case "system.string":
                                sbCol.Append(String.Format("'{0}'", QuoteSQLString(dr[strCol])));
                                break;

                            case "system.datetime":
                                String strDateStr = QuoteSQLString(dr[strCol]);

                                if (Validation.IsDateTime(strDateStr))
                                {
                                    strDateStr = DateTime.Parse(strDateStr).ToString("yyyy-MM-dd HH:mm:ss");
                                }
                                else
                                {
                                    strDateStr = String.Empty;
                                }

                                sbCol.Append(String.Format("'{0}'", strDateStr));
                                break;

                            case "system.byte[]":
                                sbCol.Append(String.Format("'{0}'", Convert.ToBase64String((byte[])dr[strCol])));
                                break;

                            default:
                                if (dr[strCol] == DBNull.Value)
                                    sbCol.Append("NULL");

                                else
                                    sbCol.Append(FormatSQLValue(dr[strCol]));

                                break;
                        }
                    }
                    catch
                    {
                        sbCol.Append(String.Format("'{0}'", QuoteSQLString(dr[strCol])));
                    }
                    sbTest.Append(sbCol.ToString());
                }

                sbStr.Append(String.Format("IF EXISTS ( SELECT 1 FROM {0} WHERE {1} )", QuoteSQLIdentifier(sTargetTableName), sbTest.ToString()));
                sbStr.AppendLine();
                sbStr.Append(String.Format("UPDATE {0} SET {1} WHERE {2};", QuoteSQLIdentifier(sTargetTableName), sbRows.ToString(), sbTest.ToString()));
                sbStr.AppendLine();
                sbStr.Append("ELSE");
                sbStr.AppendLine();
                sbStr.Append(String.Format("INSERT INTO {0}({1}) ", QuoteSQLIdentifier(sTargetTableName), sbInserts.ToString()));
                sbStr.Append('\t');
                sbStr.Append(String.Format("VALUES({0});", sbRow.ToString()));
                sbStr.AppendLine();
                sbStr.AppendLine();

                nCount++;

                // The batch-closing test is the same one used by the sequence-column overload. For
                // example, 7 rows with nMaxCount 3 give 3 strings of 3, 3 and 1 rows.
                if (nCount == nMaxCount || (nSQLCount == dResult - 1 && nCount == dtTable.Rows.Count % nMaxCount))
                {
                    arSQL[nSQLCount] = sbStr.ToString();
                    sbStr = new StringBuilder(String.Empty);

                    nSQLCount++;
                    nCount = 0;
                }
            }

            return arSQL;
        }


        /// <summary>
        /// SQL Query 생성
        /// </summary>
        /// <param name="aryColumns"></param>
        /// <param name="aryWhereColumns"></param>
        /// <param name="dtTable"></param>
        /// <param name="sTargetTableName"></param>
        /// <returns></returns>
        public static string GenerateSqlSelectInserts(ArrayList aryColumns, ArrayList aryWhereColumns, DataTable dtTable, String sTargetTableName)
        {
            // For each row, emits an INSERT ... SELECT whose source is a count of the existing
            // rows that match the key columns. The row is therefore inserted only when no matching
            // row exists, and existing rows are never updated. All statements are returned as one
            // string.
            StringBuilder sbStr = new StringBuilder(String.Empty);
            StringBuilder sbInserts = new StringBuilder(String.Empty);

            foreach (string strCol in aryColumns)
            {
                if (sbInserts.ToString() != String.Empty) sbInserts.Append(", ");

                sbInserts.Append(QuoteSQLIdentifier(strCol));
            }

            foreach (DataRow dr in dtTable.Rows)
            {
                StringBuilder sbRow = new StringBuilder(String.Empty);
                foreach (string strCol in aryColumns)
                {
                    if (sbRow.ToString() != String.Empty)
                        sbRow.Append(", ");
                    string strType = string.Empty;
                    try
                    {
                        strType = dr[strCol].GetType().ToString(); ;
                        switch (strType.Trim().ToLower())
                        {
                            case "system.boolean":
                                sbRow.Append(Convert.ToBoolean(dr[strCol]) ? "1" : "0");
                                break;

                            case "system.string":
                                sbRow.Append(String.Format("'{0}'", QuoteSQLString(dr[strCol])));
                                break;

                            case "system.datetime":
                                String strDateStr = QuoteSQLString(dr[strCol]);

                                if (Validation.IsDateTime(strDateStr))
                                {
                                    strDateStr = DateTime.Parse(strDateStr).ToString("yyyy-MM-dd HH:mm:ss");
                                }
                                else
                                {
                                    strDateStr = String.Empty;
                                }

                                sbRow.Append(String.Format("'{0}'", strDateStr));
                                break;

                            case "system.byte[]":
                                sbRow.Append(String.Format("'{0}'", Convert.ToBase64String((byte[])dr[strCol])));
                                break;

                            default:
                                if (dr[strCol] == DBNull.Value)
                                    sbRow.Append("NULL");

                                else
                                    sbRow.Append(FormatSQLValue(dr[strCol]));

                                break;
                        }
                    }
                    catch
                    {
                        sbRow.Append(String.Format("'{0}'", QuoteSQLString(dr[strCol])));
                    }
                }

                StringBuilder sbTest = new StringBuilder(String.Empty);
                foreach (string strCol in aryWhereColumns)
                {
                    StringBuilder sbCol = new StringBuilder(QuoteSQLIdentifier(strCol) + " = ");
                    if (sbTest.ToString() != String.Empty)
                        sbTest.Append(" AND ");
                    string strType = string.Empty;
                    try
                    {
                        strType = dr[strCol].GetType().ToString(); ;
                        switch (strType.Trim().ToLower())
                        {
                            case "system.boolean":
                                sbCol.Append(Convert.ToBoolean(dr[strCol]) ? "1" : "0");
                                break;

                            case "system.string":
                                sbCol.Append(String.Format("'{0}'", QuoteSQLString(dr[strCol])));
                                break;

                            case "system.datetime":
                                String strDateStr = QuoteSQLString(dr[strCol]);

                                if (Validation.IsDateTime(strDateStr))
                                {
                                    strDateStr = DateTime.Parse(strDateStr).ToString("yyyy-MM-dd HH:mm:ss");
                                }
                                else
                                {
                                    strDateStr = String.Empty;
                                }

                                sbCol.Append(String.Format("'{0}'", strDateStr));
                                break;

                            case "system.byte[]":
                                sbCol.Append(String.Format("'{0}'", Convert.ToBase64String((byte[])dr[strCol])));
                                break;

                            default:
                                if (dr[strCol] == DBNull.Value)
                                    sbCol.Append("NULL");

                                else
                                    sbCol.Append(FormatSQLValue(dr[strCol]));

                                break;
                        }
                    }
                    catch
                    {
                        sbCol.Append(String.Format("'{0}'", QuoteSQLString(dr[strCol])));
                    }
                    sbTest.Append(sbCol.ToString());
                }

                // The column list and the value list both follow aryColumns, so they line up by
                // position.
                sbStr.Append(String.Format("INSERT INTO {0}({1})", QuoteSQLIdentifier(sTargetTableName), sbInserts.ToString()));
                sbStr.AppendLine();
                sbStr.Append(String.Format("SELECT {0}", sbRow.ToString()));
                sbStr.AppendLine();
                // The derived table A always has exactly one row, holding the number of matching
                // rows. The outer WHERE A.NUM = 0 makes the SELECT yield the new row only when
                // that number is zero. If the row with key 5 already exists, the statement inserts
                // nothing.
                sbStr.Append(String.Format("FROM (SELECT COUNT(*) AS NUM FROM {0} WHERE {1}) A", QuoteSQLIdentifier(sTargetTableName), sbTest.ToString()));
                sbStr.AppendLine();
                sbStr.Append("WHERE A.NUM = 0;");
                sbStr.AppendLine();
                sbStr.AppendLine();
            }

            return sbStr.ToString();
        }

		/// <summary>
		/// SQL Query를 생성하기 위한 문자열에 사용되는 ' 처리
		/// </summary>
		/// <param name="str">quote 처리할 문자열</param>
		/// <returns>quote 처리된 문자열</returns>
        public static string QuoteSQLString(String str)
        {
            // Null or empty input gives an empty string. Otherwise each apostrophe is doubled so
            // the text can sit inside a single-quoted SQL literal: O'Neil becomes O''Neil. Callers
            // add the surrounding quotes themselves.
            if (String.IsNullOrEmpty(str))
                return String.Empty;
            else
                return str.Replace("'", "''");
        }

        /// <summary>
        /// SQL Query를 생성하기 위한 문자열에 사용되는 ' 처리
        /// </summary>
        /// <param name="ostr">quote 처리할 문자열</param>
        /// <returns>quote 처리된 문자열</returns>
        public static string QuoteSQLString(object ostr)
        {
            // Works on the value's ToString text. DBNull's text is empty, so a DBNull cell also
            // gives an empty string here, while a null reference gives one directly.
            if (ostr == null)
                return String.Empty;
            else
                return ostr.ToString().Replace("'", "''");
        }

        private static string QuoteSQLIdentifier(String name)
        {
            // Wraps the name in brackets and doubles any closing bracket inside it, so a]b becomes
            // [a]]b] and a null name becomes [].
            return "[" + (name ?? String.Empty).Replace("]", "]]") + "]";
        }

        private static string FormatSQLValue(object value)
        {
            // Numeric types are written unquoted with the invariant culture, so the decimal
            // separator is always a period. A double 1234.5 is written as 1234.5 even where the
            // current culture uses a comma.
            if (value is sbyte || value is byte || value is short || value is ushort || value is int || value is uint
                || value is long || value is ulong || value is float || value is double || value is decimal)
                return Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);

            // Anything else, such as a Guid or a char, is written as a quoted string with its
            // apostrophes doubled. Booleans, strings, DateTimes and byte arrays never reach here
            // from the generators, because their switches handle those types first.
            return String.Format("'{0}'", QuoteSQLString(value));
        }
        #endregion

        #region SQL Query 생성 분석 관련 함수
        /// <summary>
        /// DataTable의 Column명을 DB의 Column에 맞게 변환 후, 컬럼명 변경
        /// </summary>
        /// <param name="dt">변환할 DataTable</param>
        /// <param name="szTableName">변환할 DataTable의 Column매핑에 사용할 DB Table명</param>
        /// <param name="odColMap">DataTable의 Column명:DataTable의 Column명</param>
        /// <param name="arKeyCols">변환후의 Column명</param>
        /// <param name="szSQL">생성된 sql</param>
        /// <returns></returns>
        public static int DataTable_GenerateSqlInsertUpdates(DataTable dt, String szTableName, GeneralDictionary odColMap, String[] arKeyCols
                                                      , out string szSQL)
        {
            // Returns 0 with the upsert script in szSQL, -1 for a null table, -2 when no key
            // columns are given, -3 when a key column is missing after renaming, and -91 on an
            // exception. The renames change the caller's dt itself and are not undone afterwards.
            szSQL = String.Empty;

            try
            {
                ArrayList aryColumns = new ArrayList();
                ArrayList aryWhereColumns = new ArrayList();

                if (dt == null) return -1;
                if (arKeyCols == null || arKeyCols.Length <= 0) return -2;


                if (odColMap != null)
                {
                    String newName;
                    // For each map key, the text of odColMap[key, key] is the new column name. The
                    // column is renamed in dt, and the new name is added to the column list. Only
                    // mapped columns are emitted, in the map's key order, and unmapped columns are
                    // left out of the SQL.
                    foreach (string key in odColMap.Keys)
                    {
                        newName = odColMap[key, key].ToString();
                        // The rename's result code is not checked, so newName is added even when
                        // no rename happened. If dt then has no column of that name, reading it in
                        // the generator throws, and this method reports -91.
                        DataTable_RenameColumn(dt, key, newName);
                        aryColumns.Add(newName);
                    }
                }
                else
                {
                    // Without a map, every column of dt is used under its current name, in table
                    // order.
                    foreach (DataColumn dc in dt.Columns)
                    {
                        aryColumns.Add(dc.ColumnName);
                    }
                }
                
                // The keys are checked after renaming, so arKeyCols must hold the new column
                // names, not the original ones.
                foreach (string sKey in arKeyCols)
                {
                    if (!dt.Columns.Contains(sKey)) return -3;

                    aryWhereColumns.Add(sKey);
                }

                szSQL = GenerateSqlInsertUpdates(aryColumns, aryWhereColumns, dt, szTableName);


                return 0;
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
                return -91;
            }
        }

		/// <summary>
		/// SQL Query를 nMaxCount만큼 Split하여 삽입 UPDATE하는 Batch를 생성함.
		/// </summary>
		/// <param name="dt"></param>
		/// <param name="szTableName"></param>
		/// <param name="odColMap"></param>
		/// <param name="arKeyCols"></param>
		/// <param name="nMaxCount"></param>
		/// <param name="arSQL"></param>
		/// <returns></returns>
        public static int DataTable_GenerateSqlInsertUpdates(DataTable dt, String szTableName, GeneralDictionary odColMap, String[] arKeyCols, int nMaxCount
                                                      , out string[] arSQL)
        {
            // Passes an empty sequence-column array, so the batches contain no next-number
            // subqueries and every insert uses the VALUES form.
            return DataTable_GenerateSqlInsertUpdates(dt, szTableName, odColMap, arKeyCols, new string[0], nMaxCount, out arSQL);
        }

        /// <summary>
        /// SQL Query를 nMaxCount만큼 Split하여 삽입 UPDATE하는 Batch를 생성함.
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="szTableName"></param>
        /// <param name="odColMap"></param>
        /// <param name="arKeyCols"></param>
        /// <param name="arSeqCols"></param>
        /// <param name="nMaxCount"></param>
        /// <param name="arSQL"></param>
        /// <returns></returns>
        public static int DataTable_GenerateSqlInsertUpdates(DataTable dt, String szTableName, GeneralDictionary odColMap, String[] arKeyCols, String[] arSeqCols, int nMaxCount
                                                      , out string[] arSQL)
        {
            // Return codes: 0 with arSQL filled, -1 for a null table, -2 when no keys are given,
            // -3 when nMaxCount is zero or less, -4 when the table has no rows, -5 when a key
            // column is missing after renaming, and -91 on an exception. arSQL stays null on every
            // failure.
            arSQL = null;

            try
            {
                ArrayList aryColumns = new ArrayList();
                ArrayList aryWhereColumns = new ArrayList();

                if (dt == null) return -1;
                if (arKeyCols == null || arKeyCols.Length <= 0) return -2;
                if (nMaxCount <= 0)
                {
                    return -3;
                }

                if (dt == null || dt.Rows.Count <= 0)
                {
                    // Rejecting an empty table here also keeps the batch count computed in the
                    // generator above zero.
                    return -4;
                }

                if (odColMap != null)
                {
                    String newName;
                    foreach (string key in odColMap.Keys)
                    {
                        newName = odColMap[key, key].ToString();
                        DataTable_RenameColumn(dt, key, newName);
                        aryColumns.Add(newName);
                    }
                }
                else
                {
                    foreach (DataColumn dc in dt.Columns)
                    {
                        aryColumns.Add(dc.ColumnName);
                    }
                }

                foreach (string sKey in arKeyCols)
                {
                    if (!dt.Columns.Contains(sKey)) return -5;

                    aryWhereColumns.Add(sKey);
                }

                arSQL = GenerateSqlInsertUpdates(aryColumns, aryWhereColumns, dt, szTableName, arSeqCols, nMaxCount);


                return 0;
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
                return -91;
            }
        }

        /// <summary>
        /// SQL Query를 nMaxCount만큼 Split하여 삽입 UPDATE하는 Batch를 생성함.
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="szTableName"></param>
        /// <param name="odInsertColMap"></param>
        /// <param name="odUpdateColMap"></param>
        /// <param name="arKeyCols"></param>
        /// <param name="nMaxCount"></param>
        /// <param name="arSQL"></param>
        /// <returns></returns>
        public static int DataTable_GenerateSqlInsertUpdates(DataTable dt, String szTableName, GeneralDictionary odInsertColMap, GeneralDictionary odUpdateColMap, String[] arKeyCols, int nMaxCount
                                                      , out string[] arSQL)
        {
            // Return codes and the null arSQL on failure are the same as in the overload above.
            // The insert map and the update map are applied separately, and either one may be
            // null.
            arSQL = null;

            try
            {
                ArrayList aryInsertCols = new ArrayList();
                ArrayList aryUpdateCols = new ArrayList();
                ArrayList aryWhereColumns = new ArrayList();

                if (dt == null) return -1;
                if (arKeyCols == null || arKeyCols.Length <= 0) return -2;
                if (nMaxCount <= 0)
                {
                    return -3;
                }

                if (dt == null || dt.Rows.Count <= 0)
                {
                    return -4;
                }

                String newName;
                // The insert map is applied first, and it renames the columns of the caller's dt
                // in place.
                if (odInsertColMap != null)
                {
                    foreach (string key in odInsertColMap.Keys)
                    {
                        newName = odInsertColMap[key, key].ToString();
                        DataTable_RenameColumn(dt, key, newName);
                        aryInsertCols.Add(newName); 
                    }
                }
                else
                {
                    foreach (DataColumn dc in dt.Columns)
                    {
                        aryInsertCols.Add(dc.ColumnName);
                    }
                }

                if (odUpdateColMap != null)
                {
                    foreach (string key in odUpdateColMap.Keys)
                    {
                        newName = odUpdateColMap[key, key].ToString();
                        // A key already handled by the insert map is not renamed again, because
                        // its old name no longer exists in dt. The update list still receives this
                        // map's newName for it.
                        if (odInsertColMap == null || !odInsertColMap.ContainsKey(key))
                            DataTable_RenameColumn(dt, key, newName);
                        aryUpdateCols.Add(newName);
                    }
                }
                else
                {
                    // Without an update map, every column of dt is used for SET, under the names
                    // left by the insert renames above.
                    foreach (DataColumn dc in dt.Columns)
                    {
                        aryUpdateCols.Add(dc.ColumnName);
                    }
                }

                foreach (string sKey in arKeyCols)
                {
                    // The keys are checked against the renamed table, so they must use the new
                    // names.
                    if (!dt.Columns.Contains(sKey)) return -5;

                    aryWhereColumns.Add(sKey);
                }

                arSQL = GenerateSqlInsertUpdates(aryInsertCols, aryUpdateCols, aryWhereColumns, dt, szTableName, nMaxCount);


                return 0;
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
                return -91;
            }
        }

        /// <summary>
        /// 지정된 테이블에 지정된 컬럼을 키로 하지 않는 값이 없으면 INSERT문
        /// </summary>
        /// <param name="dt">변환할 DataTable</param>
        /// <param name="szTableName">변환할 DataTable의 Column매핑에 사용할 DB Table명</param>
        /// <param name="odColMap">DataTable의 Column명:DataTable의 Column명</param>
        /// <param name="arKeyCols">변환후의 Column명</param>
        /// <param name="szSQL">생성된 sql</param>
        /// <returns></returns>
        public static int DataTable_GenerateSqlSelectInserts(DataTable dt, String szTableName, GeneralDictionary odColMap, String[] arKeyCols
                                                      , out string szSQL)
        {
            // Returns 0 with the conditional-insert script in szSQL, -1 for a null table, -2 when
            // no keys are given, -3 when a key column is missing after renaming, and -91 on an
            // exception. Column renaming follows the same map rules as
            // DataTable_GenerateSqlInsertUpdates, and it also changes the caller's dt.
            szSQL = String.Empty;

            try
            {
                ArrayList aryColumns = new ArrayList();
                ArrayList aryWhereColumns = new ArrayList();

                if (dt == null) return -1;
                if (arKeyCols == null || arKeyCols.Length <= 0) return -2;


                if (odColMap != null)
                {
                    String newName;
                    foreach (string key in odColMap.Keys)
                    {
                        newName = odColMap[key, key].ToString();
                        DataTable_RenameColumn(dt, key, newName);
                        aryColumns.Add(newName);
                    }
                }
                else
                {
                    foreach (DataColumn dc in dt.Columns)
                    {
                        aryColumns.Add(dc.ColumnName);
                    }
                }

                foreach (string sKey in arKeyCols)
                {
                    if (!dt.Columns.Contains(sKey)) return -3;

                    aryWhereColumns.Add(sKey);
                }

                szSQL = GenerateSqlSelectInserts(aryColumns, aryWhereColumns, dt, szTableName);


                return 0;
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
                return -91;
            }
        }
        #endregion SQL Query 생성 분석 관련 함수
        #endregion

        #region DataTable 정렬 등 관련 함수
        /// <summary>
        /// 지정된 정렬식에 의해 정렬
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="szSortExp">ex) "EQUALLV_CD ASC"</param>
        /// <returns></returns>
        public static DataTable DataTableSort(DataTable dt, String szSortExp)
        {
            try
            {
                // The sort expression is set on dt.DefaultView, so it stays in place on that
                // table's default view after this method returns.
                DataView dataView = dt.DefaultView;
                dataView.Sort = szSortExp;

                // ToTable copies the rows in the view's sorted order into a new table, and the row
                // order of dt itself does not change. A null dt or an invalid sort expression is
                // traced and gives null.
                return dataView.ToTable();
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());

                return null;
            }
        }

        /// <summary>
        /// DataTable에 순번 컬럼 추가
        /// </summary>
        /// <param name="dt">Datatable 객체, 순번을 추가 하고자 하는 Table 객체</param>
        /// <param name="szCol">컬럼명</param>
        public static int DataTable_AddRowIndex(DataTable dt, string szCol)
        {
            try
            {
                DataColumn dc = null;
                // Returns -1 for a null table, -2 when szCol already exists, 0 on success, and -91
                // on an exception.
                if (dt == null) return -1;
                Type type = Type.GetType("System.Int32");

                if (dt.Columns.Contains(szCol)) return -2;

                dc = new DataColumn();
                dc.DataType = type;
                dc.ColumnName = szCol;
                dc.DefaultValue = 0;
                dt.Columns.Add(dc);

                int index = 0;
                // Numbers start at 0 and follow the current order of dt.Rows, so three rows get 0,
                // 1 and 2. Rows added later get the column's default of 0.
                foreach (DataRow drow in dt.Rows) drow[szCol] = index++;

                return 0;
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
                return -91;
            }
        }

        /// <summary>
        /// DBNULL값 비교 문제 해결
        /// </summary>
        /// <param name="A"></param>
        /// <param name="B"></param>
        /// <returns></returns>
        private static bool ColumnEqual(object A, object B)
        {
            // DBNull values compare equal to each other and unequal to any other value. This is
            // needed because the equality below would not treat the DBNull cases this way.
            if (A == DBNull.Value && B == DBNull.Value)		//  both are DBNull.Value
                return true;

            if (A == DBNull.Value || B == DBNull.Value)			//  only one is DBNull.Value
                return false;

            // Otherwise the runtime type's Equals is used, so boxed values of different types,
            // such as Int32 1 and Int64 1, compare as unequal.
            return A.Equals(B);
        }

        /// <summary>
        /// 지정된 컬럼에 대하여 중복을 제거한 DataTable 생성
        /// </summary>
        /// <param name="dtSrc">원본</param>
        /// <param name="szColumn">타겟 컬럼</param>
        /// <returns></returns>
        public static DataTable DataTable_SelectDistinct(DataTable dtSrc, String szColumn)
        {
            DataTable dtResult = null;
            Object lastValue = null;

            dtResult = new DataTable();

            // A missing column gives an empty table with no columns, not null.
            if (!dtSrc.Columns.Contains(szColumn))
                return dtResult;

            // The result has a single column with the same name and type as the source column.
            dtResult.Columns.Add(szColumn, dtSrc.Columns[szColumn].DataType);

            // Select with an empty filter returns every row sorted by the column, so equal values
            // sit next to each other. Emitting a value only when it differs from the previous one
            // yields each distinct value once. For example, 3, 1, 3 gives 1, 3. lastValue starts
            // as null, and cells are never null, so the first sorted row is always emitted.
            foreach (DataRow dr in dtSrc.Select("", szColumn))
            {
                if (lastValue == null || !(ColumnEqual(lastValue, dr[szColumn])))
                {
                    lastValue = dr[szColumn];
                    dtResult.Rows.Add(new object[] { lastValue });
                }
            }

            return dtResult;
        }

        /// <summary>
        /// 지정된 컬럼에 대하여 중복을 각 항목별로 중복 카운트
        /// </summary>
        /// <param name="dtSrc">원본</param>
        /// <param name="szColumn">타겟 컬럼</param>
        /// <param name="szCountColName">카운트 컬럼명</param>
        /// <returns></returns>
        public static DataTable DataTable_SelectDistinctCount(DataTable dtSrc, String szColumn, String szCountColName)
        {
            DataTable dtResult = null;
            Object lastValue = null;

            dtResult = new DataTable();

            if (!dtSrc.Columns.Contains(szColumn))
                return dtResult;

            // The result holds each distinct value next to an int column, named by szCountColName,
            // that holds how many rows have it.
            dtResult.Columns.Add(szColumn, dtSrc.Columns[szColumn].DataType);
            dtResult.Columns.Add(szCountColName, typeof(int));

            // Sorted values are walked and deduplicated as in DataTable_SelectDistinct. The values
            // a, b, a give the rows (a, 2) and (b, 1).
            foreach (DataRow dr in dtSrc.Select("", szColumn))
            {
                if (lastValue == null || !(ColumnEqual(lastValue, dr[szColumn])))
                {
                    lastValue = dr[szColumn];
                    // The count filter is column = 'value' with the value's apostrophes doubled,
                    // or column IS NULL for a null value.
                    dtResult.Rows.Add(new object[] { lastValue,  dtSrc.Select(lastValue == DBNull.Value ? szColumn + " IS NULL" : szColumn + "='" + QuoteSQLString(lastValue) + "'").Length});
                }
            }

            return dtResult;
        }

        /// <summary>
        /// 키 컬럼 값이 중복된 첫 그룹에서, 지정된 정렬식으로 정렬한 첫 행과 원래 첫 행의 지정 컬럼 값이 같은지 검사
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="szKeyCol"></param>
        /// <param name="szSortExt"></param>
        /// <param name="alCols"></param>
        /// <returns></returns>
        public static Boolean DataTable_IsAscending(DataTable dt, String szKeyCol, String szSortExt, ArrayList alCols)
        {
            // A null table or one with at most one row counts as ordered.
            if (dt == null || dt.Rows.Count <= 1) return true;

            // Groups the rows by szKeyCol and counts each key.
            DataTable dtKeyGroup = DataTable_SelectDistinctCount(dt, szKeyCol, "@COUNT");

            if (dtKeyGroup.Rows.Count <= 0) return true;

            DataRow[] drowKeys = dtKeyGroup.Select("@COUNT >= 2");

            // If no key appears twice, there is no group to check and the result is true.
            if (drowKeys.Length == 0) return true;

            // Only the first duplicated key, in sorted key order, is checked. Its rows are found
            // with the same quoted or IS NULL filter used for the counts.
            string szKeyFilter = drowKeys[0][szKeyCol] == DBNull.Value ? szKeyCol + " IS NULL" : szKeyCol + "='" + QuoteSQLString(drowKeys[0][szKeyCol]) + "'";
            // drows keeps the table's own order, and drowsSorted applies szSortExt. The result is
            // true when the first row of each order has equal values in every column of alCols,
            // meaning the group's first row is already first under the sort. An empty alCols
            // always gives true.
            DataRow[] drows = dt.Select(szKeyFilter);
            DataRow[] drowsSorted = dt.Select(szKeyFilter, szSortExt);

            foreach (String szCol in alCols)
            {
                if (ColumnEqual(drows[0][szCol], drowsSorted[0][szCol]))
                {

                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        #region DataTable 합, 그룹핑 관련 함수
        /// <summary>
        /// DataTable 합, 그룹핑 메서드
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="groupByCols"></param>
        /// <param name="calculateCols"></param>
        /// <returns></returns>
        public static DataTable DataTableGroupBySum(DataTable dt, String[] groupByCols, String[] calculateCols)
        {
            try
            {
                // Returns null for a null table, for an empty group or sum column list, and for
                // any exception caught below, for example a null array or a value that cannot
                // convert to decimal.
                if (dt == null) return null;
                if (groupByCols.Length == 0 || calculateCols.Length == 0) return null;

                // The helper columns are added to a copy, so the caller's dt is not changed.
                DataTable dtTemp = dt.Copy();
                // ToTable with distinct set to true gives one row for each distinct combination of
                // the group columns, with the column types kept from dt.
                DataTable dtResult = dtTemp.DefaultView.ToTable(true, groupByCols);

                foreach (String calculateCol in calculateCols)
                {
                    // The sum columns in the result are added without a type, so they are string
                    // columns, and each decimal sum is stored as its text.
                    dtResult.Columns.Add(calculateCol);
                    // A hidden expression column named calculateCol_dummy converts each source
                    // value to decimal. This lets Sum work even when the source column holds text.
                    dtTemp.Columns.Add(calculateCol + "_dummy", typeof(decimal), "Convert(" + calculateCol + ",'System.Decimal')");
                }

                for (int i = 0; i < dtResult.Rows.Count; i++)
                {
                    string conditionStr = string.Empty;

                    foreach (String groupByCol in groupByCols)
                    {
                        if (!string.IsNullOrEmpty(conditionStr))
                        {
                            conditionStr += " AND ";
                        }


                        // Int group values are compared without quotes, a null one with is null.
                        // All other types are compared as quoted text, apostrophes doubled.
                        if (dtResult.Columns[groupByCol].DataType == typeof(int))
                        {
                            // An int group value is written without quotes, as Dept = 3, or as
                            // Dept is null when the value is DBNull.
                            conditionStr += dtResult.Rows[i][groupByCol] == DBNull.Value ? groupByCol + " is null" : groupByCol + " = " + dtResult.Rows[i][groupByCol];
                        }
                        else
                        {
                            if (String.IsNullOrEmpty(dtResult.Rows[i][groupByCol].ToString()))
                            {
                                // A blank value, which covers both "" and DBNull, matches both the
                                // empty string and null, so blank and null source rows are summed
                                // together.
                                conditionStr += String.Format("({0} OR {1})", groupByCol + " = '" + dtResult.Rows[i][groupByCol] + "'", groupByCol + " is null");
                            }
                            else
                            {
                                // Any other value is compared as quoted text with its apostrophes
                                // doubled, so A's gives Dept = 'A''s'.
                                conditionStr += groupByCol + " = '" + QuoteSQLString(dtResult.Rows[i][groupByCol]) + "'";
                            }
                        }
                    }

                    foreach (String calculateCol in calculateCols)
                    {
                        // Compute sums the decimal helper column over the rows that match the
                        // group filter. With the rows (A, 1), (A, 2) and (B, 5), grouped by the
                        // first column and summing the second, the result is (A, "3") and (B,
                        // "5").
                        dtResult.Rows[i][calculateCol] = dtTemp.Compute("Sum(" + calculateCol + "_dummy)", conditionStr);
                    }
                }

                return dtResult;
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
                return null;
            }
        }
        #endregion

        #region Text와 DataTable 변환 함수

        /// <summary>
        /// Text-->table 으로 만듦.
        /// </summary>
        /// <param name="sData">읽을 text</param>
        /// <param name="iscolyn">첫번째 row이 컬럼명인지</param>
        /// <param name="sepa">구분자</param>
        /// <returns></returns>
        public static DataTable StringToDataTable(string sData, bool iscolyn, params String[] sepa)
        {
            // Splits the text into lines and fields and returns a table whose columns are all
            // strings. Null or empty text gives null.
            if (String.IsNullOrEmpty(sData)) return null;

            DataTable dtResult = new DataTable();

            dtResult.Clear();

            if (String.IsNullOrEmpty(sData)) return null;

            // Carriage returns are removed first, so text with CRLF and text with LF line ends
            // split the same way on \n.
            sData = sData.Replace("\r", "");
            string[] arData = sData.Split(new char[] { '\n' });

            if (arData.Length == 0) return null;

            //열 값 만들기
            if (iscolyn)
            {
                // The fields of the first line become the column names. A repeated name makes
                // Columns.Add throw, and this method does not catch it.
                foreach (var item in arData[0].Split(sepa, StringSplitOptions.None))
                    dtResult.Columns.Add(item);

                // Shifting every line one place left and shrinking the array by one removes the
                // header line, so the loop below sees only data lines.
                Array.Copy(arData, 1, arData, 0, arData.Length - 1);
                Array.Resize<string>(ref arData, arData.Length - 1);
            }
            else
            {
                // Without a header, the number of columns is taken from the fields of the first
                // line. The first line "a\tb\tc" gives col_0, col_1 and col_2, and that line is
                // also loaded as data.
                var cntColumn = arData[0].Split(sepa, StringSplitOptions.None).Length;

                for (int i = 0; i < cntColumn; i++)
                    dtResult.Columns.Add("col_" + i.ToString());
            }

            foreach (var row in arData)
            {
                // Blank lines are skipped, including the empty piece left after a trailing
                // newline.
                if (String.IsNullOrEmpty(row)) continue;

                var arrRow =  row.Split(sepa, StringSplitOptions.None);

                var addRow = dtResult.NewRow();
                // Rows with too few fields are padded with empty strings, and fields beyond the
                // column count are dropped. With 3 columns, "x\ty" becomes x, y, "" and
                // "1\t2\t3\t4" becomes 1, 2, 3.
                for (int i = 0; i < dtResult.Columns.Count; i++)
                {
                    if (arrRow.Length <= i)
                        addRow[i] = String.Empty;
                    else
                        addRow[i] = arrRow[i];
                }

                dtResult.Rows.Add(addRow);
            }

            return dtResult;
        }

        /// <summary>
        /// Text-->table 으로 만듦.
        /// </summary>
        /// <param name="sData">읽을 text</param>
        /// <param name="iscolyn">첫번째 row이 컬럼명인지</param>
        /// <returns></returns>
        public static DataTable StringToDataTable(string sData, bool iscolyn)
        {
            // Uses a tab as the only separator.
            return StringToDataTable(sData, iscolyn, new string[] { "\t" });
        }

        /// <summary>
        /// Text-->table 으로 만듦.
        /// </summary>
        /// <param name="sData">읽을 text</param>
        /// <returns></returns>
        public static DataTable StringToDataTable(string sData)
        {
            // Uses a tab as the separator and no header line, so the columns are named col_0,
            // col_1 and so on.
            return StringToDataTable(sData, false, new string[] { "\t" });
        }

        /// <summary>
        /// Data table을 text로반환
        /// </summary>
        /// <param name="dtData"></param>
        /// <param name="iscolyn">Header를 만들 것인지</param>
        /// <param name="sepa">구분자</param>
        /// <returns></returns>
        public static string DataTableToString(DataTable dtData, bool iscolyn, string sepa)
        {
            // A null table gives an empty string.
            if (dtData == null) return "";

            StringBuilder szResult = new StringBuilder();

            //column
            if (iscolyn)
            {
                // The header line uses each column's Caption, which may differ from the ColumnName
                // used elsewhere.
                foreach (DataColumn column in dtData.Columns)
                {
                    szResult.Append(column.Caption);
                    szResult.Append(sepa);
                }
                // The separator is appended after every field, and the extra one at the end of the
                // line is then removed.
                szResult.Remove(szResult.Length - sepa.Length, sepa.Length);
                szResult.AppendLine();
            }
            
            int columnCount = dtData.Columns.Count;
            //row
            foreach (DataRow row in dtData.Rows)
            {
                for (int i = 0; i < columnCount; i++)
                {
                    // Each value is written with ToString, so DBNull becomes an empty field.
                    // Values that contain the separator or a line break are written as they are.
                    szResult.Append(row[i].ToString());
                    szResult.Append(sepa);
                }
                szResult.Remove(szResult.Length - sepa.Length, sepa.Length);
                szResult.AppendLine();
            }

            //마지막 줄바꿈 삭제
            if (szResult.Length >= Environment.NewLine.Length)
                szResult.Remove(szResult.Length - Environment.NewLine.Length, Environment.NewLine.Length);

            // The final line break is removed, so a table with a header and one row gives "A\tB"
            // and "1\t2" separated by a single newline, and StringToDataTable(text, true) reads it
            // back with string columns.
            return szResult.ToString();
        }

        /// <summary>
        /// Data table을 text로반환 구분자 tab
        /// </summary>
        /// <param name="dtData"></param>
        /// <param name="iscolyn">Header를 만들 것인지</param>
        /// <returns></returns>
        public static string DataTableToString(DataTable dtData, bool iscolyn)
        {
            // Uses a tab as the separator.
            return DataTableToString(dtData, iscolyn, "\t");
        }

        /// <summary>
        /// Data table을 text로반환 구분자 tab
        /// </summary>
        /// <param name="dtData"></param>
        /// <returns></returns>
        public static string DataTableToString(DataTable dtData)
        {
            // Uses a tab as the separator and writes no header line.
            return DataTableToString(dtData, false, "\t");
        }
        #endregion
        #endregion

        //ComboBox DataSource 생성
        public static DataTable creatComboDataSource(String[][] pSource)
        {
            // Each inner array of pSource becomes one row, filling the key and value string
            // columns in order.
            DataTable dtSource = new DataTable("Using_ComboBox");
            dtSource.Columns.Add("key");
            dtSource.Columns.Add("value");

            dtSource.BeginLoadData();
            // The table has no primary key, so LoadDataRow appends every inner array as a new row.
            // An inner array longer than two values makes LoadDataRow throw, and this method does
            // not catch it.
            for (int iRow = 0; iRow < pSource.GetLength(0); iRow++)            
				dtSource.LoadDataRow(pSource[iRow], true);
			
            dtSource.EndLoadData();

            return dtSource;
        }

        /// <summary>
        /// DataTable의 Row, 컬럼 명에 해당하는 값
        /// 만약 컬럼, row가 잘못될 경우 빈 문자열 반환
        /// </summary>
        /// <param name="dtData"></param>
        /// <param name="nRow">ROW index 0 base</param>
        /// <param name="sColNm"></param>
        /// <returns></returns>
        public static string getDataToString(DataTable dtData, int nRow, string sColNm)
        {

            // Reads a value by row index and column name, using only the table branch of the
            // three-argument overload.
            return getDataToString(dtData, null, nRow, sColNm);
        }

        public static string getDataToString(DataRow drData, string sColNm)
        {
            // Reads a value from the given row by column name, using only the row branch of the
            // three-argument overload.
            return getDataToString(null, drData, -1, sColNm);
        }

        /// <summary>
        /// When dtData is not null, only the table path is used and drData is ignored. Otherwise
        /// the value comes from drData. A negative or out-of-range row index, an empty or unknown
        /// column name, and a null input all give an empty string.
        /// </summary>
        public static string getDataToString(DataTable dtData, DataRow drData, int nRow, string sColNm)
        {
            string sValue = "";

            try
            {
                if (dtData != null)
                {
                    if (nRow >= 0 && !String.IsNullOrEmpty(sColNm))
                    {
                        if (dtData.Columns.Contains(sColNm))
                        {
                            if (dtData.Rows[nRow][sColNm] != null)
                            {
                                // DBNull's ToString text is empty, so null cells also come back as
                                // "".
                                sValue = dtData.Rows[nRow][sColNm].ToString();
                            }
                        }
                    }
                }
                else if (drData != null)
                {
                    if (!String.IsNullOrEmpty(sColNm))
                    {
                        if (drData.Table.Columns.Contains(sColNm))
                        {
                            if (drData[sColNm] != null)
                            {
                                sValue = drData[sColNm].ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Any exception, such as a row index beyond the row count, returns the empty
                // string set above.
                return sValue;
            }

            //문자열 null값 ""로 반환
            if (sValue == "null")
                sValue = "";

            // A value whose text is exactly "null" has already been mapped to "" by the step
            // above.
            return sValue;
        }

        #region DataTable 행 이동 방식

        /// <summary>
        /// Direction for MoveRow: Up moves a row toward index 0, and Down moves it toward the end
        /// of the table.
        /// </summary>
        public enum DataTableMoveRow { Up, Down };

        /// <summary>
        /// DataTable 에서 선택한 Row를 위, 아래로 이동
        /// </summary>
        /// <param name="dt">DataTable 원본</param>
        /// <param name="nRowIdx">행 Index</param>
        /// <param name="direction">이동 행위(위,아래)</param>
        /// <returns>이동된 행의 Index, 이동불가: -1</returns>
        public static int MoveRow(DataTable dt, int nRowIdx, DataTableMoveRow direction)
        {
            //drgData선택 가능한 데이터
            DataRow row = dt.Rows[nRowIdx];
            //dt에 추가할 데이터
            DataRow newRow = dt.NewRow();
            // The row that is moved back in is a new row holding the same values. It is in the
            // Added state, and the caller's reference to the old row no longer points into the
            // table after the move.
            newRow.ItemArray = row.ItemArray;
            if (direction == DataTableMoveRow.Down)
            {
                //아래에 추가할 인덱스 위치
                int top = nRowIdx + 1;
                //row index가 마지막 Row가 아니면만 이동
                if (nRowIdx < dt.Rows.Count - 1)
                {
                    //drgRow를 dt에서 삭제
                    dt.Rows.Remove(row);

                    //선택한 타입 아이템에 추가 없을 경우, 추가
                    dt.Rows.InsertAt(newRow, top);

                    // Once the row is removed, inserting at nRowIdx + 1 places it after its former
                    // next row. For the rows A, B, C, moving A down gives B, A, C and returns 1.
                    // The last row cannot move down, so that case falls through to -1.
                    return dt.Rows.IndexOf(newRow);

                }
            }
            // For the rows A, B, C, moving C up removes it and inserts it at 1, which gives A, C,
            // B and returns 1. The first row cannot move up and gets -1. An nRowIdx outside the
            // table makes the row lookup at the top throw, and this method does not catch it.
            if (direction == DataTableMoveRow.Up)
            {
                //위에 추가할 인덱스 위치
                int under = nRowIdx - 1;
                //row index가 첫 Row가 아니면만 위로 이동
                if (nRowIdx > 0)
                {
                    //dt에서 삭제
                    dt.Rows.Remove(row);

                    //dt에 추가
                    dt.Rows.InsertAt(newRow, under);

                    return dt.Rows.IndexOf(newRow);
                }
            }
            return -1;
        }

        #endregion

        /// <summary>
        /// 글자의 BYTE 체크
        /// </summary>
        /// <param name="sWord"></param>
        /// <returns></returns>
        public static Int32 getLengB(string sWord)
        {
            if (String.IsNullOrEmpty(sWord)) return 0;

            // The result is the byte count under Encoding.Default, so it depends on the platform's
            // default encoding. Null or empty input gives 0.
            byte[] bytes = Encoding.Default.GetBytes(sWord);

            return bytes.Length; 
        }

        public static string GetStringLineUp(StringBuilder sData, Int32 nMaxLen)
        {
            // The width is measured in bytes under Encoding.Default, not in characters. The spaces
            // are appended to the caller's own StringBuilder, so the caller's builder is changed
            // as well as the result returned. With "abc" and nMaxLen 5 the result is "abc" plus
            // two spaces, and text already longer than nMaxLen is returned unchanged.
            var len = Encoding.Default.GetBytes(sData.ToString()).Length;
            var cntSpace = nMaxLen - len;

            if (cntSpace == 0) sData.ToString();

            for (var i = 0; i < cntSpace; i++) sData.Append(" ");

            return sData.ToString();
        }

    }
}
