/*
 * Runs named database services: Execute looks a service name up in a table built at construction,
 * calls the matching method with an ObjectDictionary of inputs, and turns its result into a status
 * code plus a message in LastErrorMessage. Each service method builds SQL text by splicing input
 * values into string templates, doubling single quotes in most quoted values, and then runs it
 * through ExecuteReader or ExecuteNonQuery. Those wrappers rewrite a few function names when the
 * manager reports SQLite, copy the manager's error text on failure and, when M_CRYPTO is set,
 * decrypt result columns whose names are in a fixed list. Two ExcuteSQLiteInsertUpdate overloads
 * write a DataTable row by row, choosing UPDATE or INSERT from a key count, and the numeric
 * helpers strip commas from inputs before they reach SQL. M_DB must be assigned before any call,
 * and every call on an instance shares the one error-message field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using AlriLor.RENSANEX.Common.Data;
using AlriLor.RENSANEX.Common.Utility;
using AlriLor.RENSANEX.Crypto;
using AlriLor.RENSANEX.Global;

namespace AlriLor.RENSANEX.Database
{
	/// <summary>
	/// Each instance owns its own service table and one error-message field. M_DB must be assigned
	/// before any call, M_CRYPTO is optional, and concurrent calls on one instance write the same
	/// _szLastErrorMessage, so the text read afterwards may belong to another call.
	/// </summary>
	public class DatabaseService
	{
		/// <summary>
		/// Every query wrapper below reads M_DB.DbType without a null check, so a direct call to
		/// ExecuteReader or ExecuteNonQuery before this is set throws; only Execute tests it first
		/// and returns -1.
		/// </summary>
		public DatabaseManager M_DB
		{
			get { return _dbMan; }
			set { _dbMan = value; }
		}
		/// <summary>
		/// When null, ExecuteReader returns values as stored. When set, its DecryptString is
		/// applied to every cell of each first-table column whose name matches _arEncColumnName.
		/// </summary>
		public BlowfishX M_CRYPTO
		{
			get { return _dbCrypto; }
			set { _dbCrypto = value; }
		}
		public string DatabaseName
		{
			get { return _szDatabaseName; }
			set { _szDatabaseName = value; }
		}
		/// <summary>
		/// Execute clears this before a service runs, and the wrappers overwrite it only when the
		/// manager reports a failure, so after a direct wrapper call that succeeds it can still
		/// hold an earlier message.
		/// </summary>
		public string LastErrorMessage
		{
			get { return _szLastErrorMessage; }
		}

		protected DatabaseManager _dbMan = null;
		protected BlowfishX _dbCrypto = null;
		protected string _szDatabaseName = string.Empty;
		protected string _szLastErrorMessage = string.Empty;
		/// <summary>
		/// Maps each service name accepted by Execute to the method of the same name. BuildService
		/// fills it once in the constructor and nothing else in this class changes it, so a new
		/// service needs both a method and an entry there.
		/// </summary>
		protected Dictionary<string, D_ServiceFunction> _dicService = null;
		/// <summary>
		/// Contract shared by every service: 0, or a non-negative row count for some writes, on
		/// success and a negative code on failure. ds carries the result set for reads and is left
		/// null by writes.
		/// </summary>
		public delegate int D_ServiceFunction(ObjectDictionary odParams, out DataSet ds);
		/// <summary>
		/// Result columns whose names match an entry, compared without regard to case, are
		/// decrypted by ExecuteReader. For example, a selected column CERT_PWD matches cert_pwd,
		/// while SUB_PWD matches no entry and is returned as stored.
		/// </summary>
		private string[] _arEncColumnName = { "acct_pwd", "online_web_pwd", "cert_pwd", "tran_pwd", "usb_sn", "usb_pwd", "sec_nb", "card_pwd", "card_cvc_nb", "pwd", "sap_password", "rs_pwd", "bp_pwd", "email_pwd" };

		public DatabaseService()
		{
			// The table has to exist before the first Execute, since Execute calls TryGetValue on
			// it without a null check.
			BuildService();
		}

		protected void BuildService()
		{
			// Keys are matched exactly and case-sensitively by the default string comparer, so the
			// caller must pass the method name character for character. Dictionary.Add throws on a
			// repeated key, so adding an entry twice makes the constructor fail.
			_dicService = new Dictionary<string, D_ServiceFunction>();
			_dicService.Add("은행원장조회", 은행원장조회);
			_dicService.Add("은행원장갱신", 은행원장갱신);
			_dicService.Add("은행목록조회_이용자별", 은행목록조회_이용자별);
			_dicService.Add("은행계좌목록조회", 은행계좌목록조회);
			_dicService.Add("전계좌거래내역조회", 전계좌거래내역조회);
			_dicService.Add("계좌거래내역건수조회", 계좌거래내역건수조회);
			_dicService.Add("계좌거래내역업무삭제", 계좌거래내역업무삭제);
			_dicService.Add("계좌거래내역삭제", 계좌거래내역삭제);
			_dicService.Add("온라인정보조회", 온라인정보조회);
			_dicService.Add("온라인정보인증서정보갱신", 온라인정보인증서정보갱신);
			_dicService.Add("온라인정보CertPath갱신", 온라인정보CertPath갱신);
			_dicService.Add("온라인정보CertPath일괄갱신", 온라인정보CertPath일괄갱신);
			_dicService.Add("온라인정보SortOrder갱신", 온라인정보SortOrder갱신);
			_dicService.Add("계좌당일일련번호조회", 계좌당일일련번호조회);
			_dicService.Add("해지계좌목록조회", 해지계좌목록조회);
			_dicService.Add("해지계좌거래내역조회", 해지계좌거래내역조회);
			_dicService.Add("해지계좌거래내역등록", 해지계좌거래내역등록);
			_dicService.Add("해지계좌원장조회", 해지계좌원장조회);
			_dicService.Add("해지계좌원장갱신", 해지계좌원장갱신);
			_dicService.Add("SWIFT파일변환정보조회", SWIFT파일변환정보조회);
			_dicService.Add("SWIFT파일변환정보수정", SWIFT파일변환정보수정);
			_dicService.Add("SWIFT파일변환정보삭제", SWIFT파일변환정보삭제);
			_dicService.Add("카드원장조회", 카드원장조회);
			_dicService.Add("카드원장갱신", 카드원장갱신);
			_dicService.Add("카드사목록조회", 카드사목록조회);
			_dicService.Add("카드목록조회", 카드목록조회);
			_dicService.Add("KSNET카드원장조회", KSNET카드원장조회);
			_dicService.Add("KSNET카드원장갱신", KSNET카드원장갱신);
			_dicService.Add("ERP_DSN조회", ERP_DSN조회);
			_dicService.Add("타ERP연동테이블목록조회", 타ERP연동테이블목록조회);
			_dicService.Add("타ERP연동컬럼조회", 타ERP연동컬럼조회);
			_dicService.Add("타ERP연동기업번호조회", 타ERP연동기업번호조회);
			_dicService.Add("타ERP연동테이블컬럼조회", 타ERP연동테이블컬럼조회);
			_dicService.Add("타ERP연동테이블상세조회", 타ERP연동테이블상세조회);
			_dicService.Add("타ERP연동정보등록", 타ERP연동정보등록);
			_dicService.Add("쿼리실행", 쿼리실행);
			_dicService.Add("영림원ERP연동서비스목록조회", 영림원ERP연동서비스목록조회);
			_dicService.Add("더존ERP연동서비스목록조회", 더존ERP연동서비스목록조회);
			_dicService.Add("스케줄러로그조회", 스케줄러로그조회);
			_dicService.Add("스케줄러로그건수조회", 스케줄러로그건수조회);
			_dicService.Add("스케줄러로그삭제", 스케줄러로그삭제);
			_dicService.Add("스케줄러로그테이블삭제생성", 스케줄러로그테이블삭제생성);
			_dicService.Add("아마란스로그조회", 아마란스로그조회);
			_dicService.Add("아마란스로그개수조회", 아마란스로그개수조회);
			_dicService.Add("아마란스로그삭제", 아마란스로그삭제);
			_dicService.Add("아마란스로그전체삭제", 아마란스로그전체삭제);
			_dicService.Add("설정변경로그조회", 설정변경로그조회);
			_dicService.Add("상세정보조회", 상세정보조회);
			_dicService.Add("MSSQL버전조회", MSSQL버전조회);
			_dicService.Add("DATABASE별사이즈조회", DATABASE별사이즈조회);
			_dicService.Add("DZICUBE정보조회", DZICUBE정보조회);
			_dicService.Add("DZICUBE테이블사이즈정보조회", DZICUBE테이블사이즈정보조회);
			_dicService.Add("펌뱅킹로그조회", 펌뱅킹로그조회);
			_dicService.Add("펌뱅킹_서비스전문정보조회", 펌뱅킹_서비스전문정보조회);
			_dicService.Add("기업별환경설정조회", 기업별환경설정조회);
			_dicService.Add("기업별환경설정저장", 기업별환경설정저장);
			_dicService.Add("맞춤서비스조회", 맞춤서비스조회);
			_dicService.Add("맞춤서비스등록", 맞춤서비스등록);
			_dicService.Add("맞춤서비스삭제", 맞춤서비스삭제);
			_dicService.Add("맞춤서비스삭제일괄", 맞춤서비스삭제일괄);
		}

		/// <summary>
		/// Forwards to the full overload with true and an empty user ID; the return codes and
		/// message handling are those of that overload.
		/// </summary>
		public int Execute(string szService, ObjectDictionary odParams, out DataSet ds)
		{
			return Execute(szService, odParams, out ds, true, string.Empty);
		}

		/// <summary>
		/// Validates the request, dispatches to the registered method and maps its outcome to a
		/// code: -1 when M_DB is unset, -2 when odParams is null, -3 for an unknown service name,
		/// -4 when the service returns a negative value, -91 when anything throws, and otherwise
		/// the service's own non-negative result.
		/// </summary>
		public int Execute(string szService, ObjectDictionary odParams, out DataSet ds, bool bSendLog, string sUserID)
		{
			int nResult = 0;
			// Clearing ds first means every early return below leaves the caller with a null out
			// value.
			ds = null;
			try
			{
				D_ServiceFunction Service = null;
				if (M_DB == null)
				{
					_szLastErrorMessage = "DBS : 데이터베이스 관리자가 구성되지 않았습니다.";
					return -1;
				}

				if (odParams == null)
				{
					_szLastErrorMessage = "DBS : 서비스 입력 값이 구성되지 않았습니다.";
					return -2;
				}

				// An unregistered name returns -3 with the requested name appended to the message,
				// so a mistyped name is visible in LastErrorMessage.
				if (!_dicService.TryGetValue(szService, out Service))
				{
					_szLastErrorMessage = "DBS : 정의되지 않은 서비스가 요청되었습니다.\n서비스 명 : " + szService;
					return -3;
				}

				// Cleared before the call, so any message present after a failure comes from this
				// service or from the wrappers it called.
				_szLastErrorMessage = string.Empty;
				nResult = Service(odParams, out ds);
				// DatabaseManager.ColumnNameToLower is called on the result before the return code
				// is checked, so it also runs for failed services, whose ds is often null.
				DatabaseManager.ColumnNameToLower(ds);
				// Any negative service code collapses to -4 with the service name prefixed to the
				// message, so the original value, such as -1 for a missing input or -90 for a
				// failed query, is not passed back. Non-negative values, such as the row counts
				// some services return, pass through unchanged.
				if (nResult < 0)
				{
					_szLastErrorMessage = "[" + szService + "]\n" + _szLastErrorMessage;
					return -4;
				}
			}
			catch (System.Exception ex)
			{
				// The message takes the full exception text, stack trace included, prefixed with
				// the service name, and it is also written to the trace listeners before -91 is
				// returned.
				_szLastErrorMessage = "[" + szService + "]\n\n" + ex.ToString();
				System.Diagnostics.Trace.WriteLine(_szLastErrorMessage);
				return -91;
			}

			return nResult;
		}

		/// <summary>
		/// Read wrapper used by every query service: it adapts the SQL for SQLite, runs it through
		/// the manager and post-processes the first result table. It returns the manager's nonzero
		/// code as is on failure and 0 on success.
		/// </summary>
		public int ExecuteReader(string szQuery, out DataSet ds)
		{
			// Must run before the manager call so that SQL written with ISNULL, SUBSTRING or LEN
			// works on SQLite; the other back ends receive the text unchanged.
			if (M_DB.DbType == DatabaseManager.DatabaseType.SQLITE)
			{
				szQuery = ToSQLiteFunction(szQuery);
			}

			// On failure ds is whatever the manager produced, and only the manager's message is
			// copied; callers test the return code before touching ds.
			int nResult = M_DB.ExecuteReader(szQuery, out ds);
			if (nResult != 0)
			{
				_szLastErrorMessage = M_DB.LastErrorMessage;
				return nResult;
			}
			else
			{
				// Only Tables[0] is scanned, so columns in any further result table are returned
				// as stored. For example, 온라인정보조회 selects g.cert_pwd AS cert_pwd, which matches
				// the list, so each row's cert_pwd is replaced with its decrypted text.
				if (M_CRYPTO != null)
				{
					DataTable dt = ds.Tables[0];
					foreach (DataColumn dc in dt.Columns)
					{
						if (IsEncyptionColumn(dc.ColumnName))
						{
							foreach (DataRow dr in dt.Rows)
							{
								// Each cell is replaced with the decryption of its string form; a
								// DBNull cell is passed as the empty string that DBNull.ToString
								// returns.
								dr[dc.ColumnName] = M_CRYPTO.DecryptString(dr[dc.ColumnName].ToString());
							}
						}
					}
				}

				return 0;
			}
		}

		/// <summary>
		/// Single-statement write wrapper. nRows receives the manager's affected-row count, and the
		/// manager's code is returned as is, with its message copied only when that code is
		/// nonzero.
		/// </summary>
		public int ExecuteNonQuery(string szQuery, out int nRows)
		{
			if (M_DB.DbType == DatabaseManager.DatabaseType.SQLITE)
			{
				szQuery = ToSQLiteFunction(szQuery);
			}

			int nResult = M_DB.ExecuteNonQuery(szQuery, out nRows);
			if (nResult != 0)
			{
				_szLastErrorMessage = M_DB.LastErrorMessage;
			}

			return nResult;
		}

		/// <summary>
		/// Same flow as the plain overload, but dicParam is handed to the manager alongside the
		/// text; only the SQL text is rewritten for SQLite, never the parameter values.
		/// </summary>
		public int ExecuteNonQuery(string szQuery, Dictionary<string, object> dicParam, out int nRows)
		{
			if (M_DB.DbType == DatabaseManager.DatabaseType.SQLITE)
			{
				szQuery = ToSQLiteFunction(szQuery);
			}

			int nResult = M_DB.ExecuteNonQuery(szQuery, dicParam, out nRows);
			if (nResult != 0)
			{
				_szLastErrorMessage = M_DB.LastErrorMessage;
			}

			return nResult;
		}

		/// <summary>
		/// Batch write wrapper: one call to the manager runs every statement. On SQLite the
		/// caller's own array is overwritten element by element with the rewritten text, so the
		/// caller sees the changed statements afterwards. No row count is reported.
		/// </summary>
		public int ExecuteNonQuery(string[] arQuery)
		{
			int nResult = 0;
			if (M_DB.DbType == DatabaseManager.DatabaseType.SQLITE)
			{
				int i = 0;
				string szQuery = string.Empty;
				foreach (string s in arQuery)
				{
					szQuery = ToSQLiteFunction(s);
					arQuery[i++] = szQuery;
				}
			}

			nResult = M_DB.ExecuteNonQuery(arQuery);
			if (nResult != 0)
			{
				_szLastErrorMessage = M_DB.LastErrorMessage;
			}

			return nResult;
		}

		/// <summary>
		/// Produces SQLite-compatible text by plain string replacement of three function names,
		/// each only where it is written in all upper or all lower case and followed directly by an
		/// opening parenthesis.
		/// </summary>
		public string ToSQLiteFunction(string szQuery)
		{
			Dictionary<string, string> dicFunction = new Dictionary<string, string>
			{
				{ "ISNULL", "IFNULL" },
				{ "SUBSTRING", "SUBSTR" },
				{ "LEN", "LENGTH" }
			};

			// For example, "isnull(a, 0)" becomes "ifnull(a, 0)" and "SUBSTRING(x, 1, 3)" becomes
			// "SUBSTR(x, 1, 3)", while "IsNull(a, 0)" or "LEN (x)" with a space are left as
			// written.
			foreach (KeyValuePair<string, string> kvp in dicFunction)
			{
				// 대문자
				szQuery = szQuery.Replace(kvp.Key + "(", kvp.Value + "(");
				// 소문자
				szQuery = szQuery.Replace(kvp.Key.ToLower() + "(", kvp.Value.ToLower() + "(");
			}

			return szQuery;
		}

		/// <summary>
		/// SQLite insert/update문 동적생성후 INSERT, UPDATE
		/// </summary>
		/// <param name="dtTable">저장할 DataTable</param>
		/// <param name="szTableName">저장될 테이블명</param>
		/// <param name="odColMap">컬럼명매핑(key:dtTable칼럼명, value:테이블컬럼명)</param>
		/// <param name="arKeyCols">키로 사용되는 맵칼럼명배열(예:new string[] { "SDATE", "ACCT_NB", "TR_NB" })</param>
		/// <returns>0:성공 음수:실패</returns>
		public int ExcuteSQLiteInsertUpdate(DataTable dtTable, string szTableName, ObjectDictionary odColMap, string[] arKeyCols, out int nRows)
		{
			// Upserts every row of dtTable into szTableName one statement at a time. For each row
			// it builds INSERT values, an UPDATE SET list and a key WHERE clause, counts existing
			// rows matching the keys, and runs UPDATE when the count is above zero or INSERT
			// otherwise. It returns 0 on success, -1 for a null table, -2 for missing keys and -90
			// on the first failed query.
			ArrayList arInsertManualMapCols = new ArrayList();
			nRows = 0;
			// Both checks run before any column is renamed, so a rejected call leaves dtTable
			// unchanged.
			if (dtTable == null) return -1;
			if (arKeyCols == null || arKeyCols.Length == 0) return -2;

			// 테이블칼럼명 설정
			string szMappedCol;
			// With a map, columns are renamed in place on the caller's DataTable and only mapped
			// columns are written. Without one, every column is written under its current name.
			// arKeyCols must therefore use the mapped names.
			if (odColMap != null)
			{
				foreach (string szOrgCol in odColMap.Keys)
				{
					// The indexer is read with the original name as its second argument, and the
					// result becomes the new column name passed to DataTable_RenameColumn.
					szMappedCol = odColMap[szOrgCol, szOrgCol].ToString();
					DataHelper.DataTable_RenameColumn(dtTable, szOrgCol, szMappedCol);
					arInsertManualMapCols.Add(szMappedCol);
				}
			}
			else
			{
				foreach (DataColumn dc in dtTable.Columns)
				{
					arInsertManualMapCols.Add(dc.ColumnName);
				}
			}

			// 쿼리생성 및 실행
			System.Text.StringBuilder sbInto = new System.Text.StringBuilder(string.Empty);
			// The column list is shared by every row's INSERT; for columns A and B it reads "[A],
			// [B]", bracket-quoted so names with spaces or reserved words stay identifiers.
			foreach (string szMapCol in arInsertManualMapCols)
			{
				if (sbInto.ToString() != string.Empty) sbInto.Append(", ");
				sbInto.Append("[" + szMapCol + "]");
			}

			// Each row gets fresh builders, so values never leak between rows; a table with no
			// rows sends no statements and returns 0 with nRows 0.
			foreach (DataRow dr in dtTable.Rows)
			{
				System.Text.StringBuilder sbInsertValue = new System.Text.StringBuilder(string.Empty);
				System.Text.StringBuilder sbUpdateValue = new System.Text.StringBuilder(string.Empty);
				foreach (string szMapCol in arInsertManualMapCols)
				{
					// Each SET item starts as "[col] = " and gets the literal appended by the type
					// switch below, so INSERT and UPDATE use identical literals for the same cell.
					System.Text.StringBuilder sbUpdateValue2 = new System.Text.StringBuilder("[" + szMapCol + "] = ");
					if (sbInsertValue.ToString() != string.Empty) sbInsertValue.Append(", ");
					if (sbUpdateValue.ToString() != string.Empty) sbUpdateValue.Append(", ");

					string szColType = string.Empty;
					try
					{
						// The literal form is chosen from the runtime type of the cell. For
						// example, a row with USE_YN true, TR_NB 7 and MEMO DBNull yields the
						// INSERT values "1, 7, NULL" and the SET list "[USE_YN] = 1, [TR_NB] = 7,
						// [MEMO] = NULL".
						szColType = dr[szMapCol].GetType().ToString();
						switch (szColType.Trim().ToLower())
						{
							case "system.boolean":
								sbInsertValue.Append((Convert.ToBoolean(dr[szMapCol]) ? "1" : "0"));
								sbUpdateValue2.Append((Convert.ToBoolean(dr[szMapCol]) ? "1" : "0"));
								break;
							case "system.string":
								sbInsertValue.Append(string.Format("'{0}'", DataHelper.QuoteSQLString(dr[szMapCol])));
								sbUpdateValue2.Append(string.Format("'{0}'", DataHelper.QuoteSQLString(dr[szMapCol])));
								break;
							// The value is reparsed and written as "yyyy-MM-dd HH:mm:ss". A value
							// that Validation.IsDateTime rejects becomes the empty literal ''
							// rather than NULL.
							case "system.datetime":
								string szDatetime = DataHelper.QuoteSQLString(dr[szMapCol]);
								if (Validation.IsDateTime(szDatetime))
								{
									szDatetime = DateTime.Parse(szDatetime).ToString("yyyy-MM-dd HH:mm:ss");
								}
								else
								{
									szDatetime = string.Empty;
								}

								sbInsertValue.Append(string.Format("'{0}'", szDatetime));
								sbUpdateValue2.Append(string.Format("'{0}'", szDatetime));
								break;
							// Byte arrays are stored as Base64 text inside quotes, so the column
							// receives a string, not binary data.
							case "system.byte[]":
								sbInsertValue.Append(string.Format("'{0}'", Convert.ToBase64String((byte[])dr[szMapCol])));
								sbUpdateValue2.Append(string.Format("'{0}'", Convert.ToBase64String((byte[])dr[szMapCol])));
								break;
							// DBNull lands here because its type is System.DBNull. Other values,
							// mostly numbers, are written unquoted via Convert.ToString, which
							// formats with the current culture.
							default:
								if (dr[szMapCol] == DBNull.Value)
								{
									sbInsertValue.Append("NULL");
									sbUpdateValue2.Append("NULL");
								}
								else
								{
									sbInsertValue.Append(Convert.ToString(dr[szMapCol]));
									sbUpdateValue2.Append(Convert.ToString(dr[szMapCol]));
								}
								break;
						}
					}
					catch
					{
						// If reading or converting the cell throws, the value is written as a
						// quoted string instead of aborting the whole upsert.
						sbInsertValue.Append(string.Format("'{0}'", DataHelper.QuoteSQLString(dr[szMapCol])));
						sbUpdateValue2.Append(string.Format("'{0}'", DataHelper.QuoteSQLString(dr[szMapCol])));
					}

					sbUpdateValue.Append(sbUpdateValue2.ToString());
				}

				// Key columns are joined with AND and formatted by the same type rules, so a
				// DBNull key produces "[col] = NULL", which compares to no row in SQL and sends
				// that row down the INSERT path.
				System.Text.StringBuilder sbWhereKey = new System.Text.StringBuilder(string.Empty);
				foreach (string szKeyCol in arKeyCols)
				{
					System.Text.StringBuilder sb = new System.Text.StringBuilder("[" + szKeyCol + "] = ");
					if (sbWhereKey.ToString() != string.Empty) sbWhereKey.Append(" AND ");

					string szColType = string.Empty;
					try
					{
						szColType = dr[szKeyCol].GetType().ToString();
						switch (szColType.Trim().ToLower())
						{
							case "system.boolean":
                                sb.Append((Convert.ToBoolean(dr[szKeyCol]) ? "1" : "0"));
                                break;
							case "system.string":
								sb.Append(string.Format("'{0}'", DataHelper.QuoteSQLString(dr[szKeyCol])));
								break;
							case "system.datetime":
								string szDatetime = DataHelper.QuoteSQLString(dr[szKeyCol]);
								if (Validation.IsDateTime(szDatetime))
								{
									szDatetime = DateTime.Parse(szDatetime).ToString("yyyy-MM-dd HH:mm:ss");
								}
								else
								{
									szDatetime = string.Empty;
								}

								sb.Append(string.Format("'{0}'", szDatetime));
								break;
							case "system.byte[]":
								sb.Append(string.Format("'{0}'", Convert.ToBase64String((byte[])dr[szKeyCol])));
								break;
							default:
								if (dr[szKeyCol] == DBNull.Value) sb.Append("NULL"); else sb.Append(Convert.ToString(dr[szKeyCol]));
								break;
						}
					}
					catch
					{
						sb.Append(string.Format("'{0}'", DataHelper.QuoteSQLString(dr[szKeyCol])));
					}

					sbWhereKey.Append(sb.ToString());
				}

				// SELECT
				string szQuery = string.Empty;
				// The count is read first so the statement choice is made per row; the key values
				// must identify at most the rows meant to be updated, since UPDATE applies to
				// every match.
				szQuery = string.Format("SELECT COUNT(*) AS NUM FROM [{0}] WHERE {1}", szTableName, sbWhereKey.ToString());
				DataSet dsResult = null;
				// Going through ExecuteReader applies the SQLite rewrite and the decryption step
				// to this count query as well, and any read failure aborts the loop with -90.
				int nResult = ExecuteReader(szQuery, out dsResult);
				if (nResult != 0) return -90;

				// For example, NUM 1 gives "UPDATE [T] SET ... WHERE ...;" and NUM 0 gives "INSERT
				// INTO [T]([A], [B]) VALUES(...);".
				if (int.Parse(dsResult.Tables[0].Rows[0]["NUM"].ToString()) > 0)
				{
					// UPDATE
					szQuery = string.Format("UPDATE [{0}] SET {1} WHERE {2};", szTableName, sbUpdateValue.ToString(), sbWhereKey.ToString());
				}
				else
				{
					// INSERT
					szQuery = string.Format("INSERT INTO [{0}]({1}) ", szTableName, sbInto.ToString());
					szQuery += string.Format("VALUES({0});", sbInsertValue.ToString());
				}

				int nRow = 0;
				// Each statement runs on its own, so rows written before a failing row stay
				// written when -90 is returned; nRows sums the affected counts reported for the
				// statements that succeeded.
				nResult = ExecuteNonQuery(szQuery, out nRow);
				if (nResult < 0) return -90;
				nRows += nRow;
			}

			return 0;
		}

		public int ExcuteSQLiteInsertUpdate(DataTable dtTable, string szTableName, ObjectDictionary odInsertColMap, ObjectDictionary odUpdateColMap, string[] arKeyCols, out int nRows)
		{
			// Same upsert as the three-map-free overload, except that INSERT and UPDATE can use
			// different column sets: odInsertColMap fixes the INSERT columns and odUpdateColMap
			// the SET columns, each falling back to all current columns when null.
			ArrayList arInsertManualMapCols = new ArrayList();
			ArrayList arUpdateManualMapCols = new ArrayList();
			nRows = 0;
			if (dtTable == null) return -1;
			if (arKeyCols == null || arKeyCols.Length == 0) return -2;

			// 테이블칼럼명 설정
			string szMappedCol;
			if (odInsertColMap != null)
			{
				foreach (string szOrgCol in odInsertColMap.Keys)
				{
					szMappedCol = odInsertColMap[szOrgCol, szOrgCol].ToString();
					DataHelper.DataTable_RenameColumn(dtTable, szOrgCol, szMappedCol);
					arInsertManualMapCols.Add(szMappedCol);
				}
			}
			else
			{
				//전체추가
				foreach (DataColumn dc in dtTable.Columns)
				{
					arInsertManualMapCols.Add(dc.ColumnName);
				}
			}

			// Renames already made by the insert map must not be repeated, because the original
			// name no longer exists on the table after the first rename.
			if (odUpdateColMap != null)
			{
				foreach (string szOrgCol in odUpdateColMap.Keys)
				{
					szMappedCol = odUpdateColMap[szOrgCol, szOrgCol].ToString();
					// For example, with insert map {a: A} and update map {a: A, b: B}, column a is
					// renamed once by the insert loop and b is renamed here, giving INSERT columns
					// [A] and SET columns [A], [B].
					if (odInsertColMap == null || !odInsertColMap.ContainsKey(szOrgCol)) DataHelper.DataTable_RenameColumn(dtTable, szOrgCol, szMappedCol);
					arUpdateManualMapCols.Add(szMappedCol);
				}
			}
			else
			{
				// Without an update map, the SET list covers every column as named after the
				// insert renames, key columns included.
				foreach (DataColumn dc in dtTable.Columns)
				{
					arUpdateManualMapCols.Add(dc.ColumnName);
				}
			}

			// 쿼리생성 및 실행
			System.Text.StringBuilder sbInto = new System.Text.StringBuilder(string.Empty);
			foreach (string szMapCol in arInsertManualMapCols)
			{
				if (sbInto.ToString() != string.Empty) sbInto.Append(", ");
				sbInto.Append("[" + szMapCol + "]");
			}

			foreach (DataRow dr in dtTable.Rows)
			{
				System.Text.StringBuilder sbInsertValue = new System.Text.StringBuilder(string.Empty);
				System.Text.StringBuilder sbUpdateValue = new System.Text.StringBuilder(string.Empty);
				//insert 부터 
				foreach (string szMapCol in arInsertManualMapCols)
				{
					// Builds only the INSERT values; the literal rules match the first overload's
					// switch exactly, so an unchanged cell produces the same text in either
					// overload.
					if (sbInsertValue.ToString() != string.Empty) sbInsertValue.Append(", ");

					string szColType = string.Empty;

					try
					{
						szColType = dr[szMapCol].GetType().ToString();
						switch (szColType.Trim().ToLower())
						{
							case "system.boolean":
								sbInsertValue.Append((Convert.ToBoolean(dr[szMapCol]) ? "1" : "0"));
								break;
							case "system.string":
								sbInsertValue.Append(string.Format("'{0}'", DataHelper.QuoteSQLString(dr[szMapCol])));
								break;
							case "system.datetime":
								string szDatetime = DataHelper.QuoteSQLString(dr[szMapCol]);
								if (Validation.IsDateTime(szDatetime))
								{
									szDatetime = DateTime.Parse(szDatetime).ToString("yyyy-MM-dd HH:mm:ss");
								}
								else
								{
									szDatetime = string.Empty;
								}

								sbInsertValue.Append(string.Format("'{0}'", szDatetime));
								break;
							case "system.byte[]":
								sbInsertValue.Append(string.Format("'{0}'", Convert.ToBase64String((byte[])dr[szMapCol])));
								break;
							default:
								if (dr[szMapCol] == DBNull.Value)
								{
									sbInsertValue.Append("NULL");
								}
								else
								{
									sbInsertValue.Append(Convert.ToString(dr[szMapCol]));
								}
								break;
						}
					}
					catch
					{
						sbInsertValue.Append(string.Format("'{0}'", DataHelper.QuoteSQLString(dr[szMapCol])));
					}
				}

				//Update
				foreach (string szMapCol in arUpdateManualMapCols)
				{
					// The SET list is built in a separate pass over arUpdateManualMapCols, so its
					// order and membership may differ from the INSERT columns.
					System.Text.StringBuilder sbUpdateValue2 = new System.Text.StringBuilder("[" + szMapCol + "] = ");
					if (sbUpdateValue.ToString() != string.Empty) sbUpdateValue.Append(", ");

					string szColType = string.Empty;
					try
					{
						szColType = dr[szMapCol].GetType().ToString();
						switch (szColType.Trim().ToLower())
						{
							case "system.boolean":
								sbUpdateValue2.Append((Convert.ToBoolean(dr[szMapCol]) ? "1" : "0"));
								break;
							case "system.string":
								sbUpdateValue2.Append(string.Format("'{0}'", DataHelper.QuoteSQLString(dr[szMapCol])));
								break;
							case "system.datetime":
								string szDatetime = DataHelper.QuoteSQLString(dr[szMapCol]);
								if (Validation.IsDateTime(szDatetime))
								{
									szDatetime = DateTime.Parse(szDatetime).ToString("yyyy-MM-dd HH:mm:ss");
								}
								else
								{
									szDatetime = string.Empty;
								}

								sbUpdateValue2.Append(string.Format("'{0}'", szDatetime));
								break;
							case "system.byte[]":
								sbUpdateValue2.Append(string.Format("'{0}'", Convert.ToBase64String((byte[])dr[szMapCol])));
								break;
							default:
								if (dr[szMapCol] == DBNull.Value)
								{
									sbUpdateValue2.Append("NULL");
								}
								else
								{
									sbUpdateValue2.Append(Convert.ToString(dr[szMapCol]));
								}
								break;
						}
					}
					catch
					{
						sbUpdateValue2.Append(string.Format("'{0}'", DataHelper.QuoteSQLString(dr[szMapCol])));
					}

					sbUpdateValue.Append(sbUpdateValue2.ToString());
				}

				// Key columns are read from the row after both rounds of renaming, so arKeyCols
				// must use the final names.
				System.Text.StringBuilder sbWhereKey = new System.Text.StringBuilder(string.Empty);
				foreach (string szKeyCol in arKeyCols)
				{
					System.Text.StringBuilder sb = new System.Text.StringBuilder("[" + szKeyCol + "] = ");
					if (sbWhereKey.ToString() != string.Empty) sbWhereKey.Append(" AND ");

					string szColType = string.Empty;
					try
					{
						szColType = dr[szKeyCol].GetType().ToString();
						switch (szColType.Trim().ToLower())
						{
							case "system.boolean":
                                sb.Append((Convert.ToBoolean(dr[szKeyCol]) ? "1" : "0"));
                                break;
							case "system.string":
								sb.Append(string.Format("'{0}'", DataHelper.QuoteSQLString(dr[szKeyCol])));
								break;
							case "system.datetime":
								string szDatetime = DataHelper.QuoteSQLString(dr[szKeyCol]);
								if (Validation.IsDateTime(szDatetime))
								{
									szDatetime = DateTime.Parse(szDatetime).ToString("yyyy-MM-dd HH:mm:ss");
								}
								else
								{
									szDatetime = string.Empty;
								}

								sb.Append(string.Format("'{0}'", szDatetime));
								break;
							case "system.byte[]":
								sb.Append(string.Format("'{0}'", Convert.ToBase64String((byte[])dr[szKeyCol])));
								break;
							default:
								if (dr[szKeyCol] == DBNull.Value) sb.Append("NULL"); else sb.Append(Convert.ToString(dr[szKeyCol]));
								break;
						}
					}
					catch
					{
						sb.Append(string.Format("'{0}'", DataHelper.QuoteSQLString(dr[szKeyCol])));
					}

					sbWhereKey.Append(sb.ToString());
				}

				// SELECT
				string szQuery = string.Empty;
				// From here on the flow matches the first overload: count by key, then UPDATE or
				// INSERT, and -90 on the first failure.
				szQuery = string.Format("SELECT COUNT(*) AS NUM FROM [{0}] WHERE {1}", szTableName, sbWhereKey.ToString());
				DataSet dsResult = null;
				int nResult = ExecuteReader(szQuery, out dsResult);
				if (nResult != 0) return -90;

				if (int.Parse(dsResult.Tables[0].Rows[0]["NUM"].ToString()) > 0)
				{
					// UPDATE
					szQuery = string.Format("UPDATE [{0}] SET {1} WHERE {2};", szTableName, sbUpdateValue.ToString(), sbWhereKey.ToString());
				}
				else
				{
					// INSERT
					szQuery = string.Format("INSERT INTO [{0}]({1}) ", szTableName, sbInto.ToString());
					szQuery += string.Format("VALUES({0});", sbInsertValue.ToString());
				}

				int nRow = 0;
				nResult = ExecuteNonQuery(szQuery, out nRow);
				if (nResult < 0) return -90;
				nRows += nRow;
			}

			return 0;
		}

		/// <summary>
		/// Reads the key with an empty-string second argument and returns its string form; every
		/// caller treats an empty result as "not supplied".
		/// </summary>
		protected string GetParamString(ObjectDictionary odParams, string szKey)
		{
			return odParams[szKey, ""].ToString();
		}

		/// <summary>쉼표 제거(빈 값은 제거)</summary>
		protected void CheckNumericColumn(ObjectDictionary odParams, params string[] arNumCol)
		{
			// Cleans numeric text inputs in place: commas are removed, and a value that becomes
			// empty is removed from odParams, while a non-empty one is stored back as a string.
			// For example, "1,234" becomes "1234" and "," removes the key.
			string szValue;
			foreach (string szKey in arNumCol)
			{
				szValue = GetParamString(odParams, szKey);
				szValue = szValue.Replace(",", string.Empty); // 쉼표 제거

				if (string.IsNullOrEmpty(szValue))
				{
					odParams.Remove(szKey);
				}
				else
				{
					odParams[szKey] = szValue;
				}
			}
		}

		/// <summary>쉼표 제거(빈 값은 DBNull)</summary>
		protected void CheckNumericColumn(DataTable dt, ObjectDictionary odColMap, params string[] arNumCol)
		{
			// Renames mapped columns first, so arNumCol must list the new names; names missing
			// from the table are skipped.
			if (dt == null) return;
			if (odColMap != null)
			{
				string szMapCol;
				foreach (string szOrgCol in odColMap.Keys)
				{
					szMapCol = odColMap[szOrgCol, szOrgCol].ToString();
					DataHelper.DataTable_RenameColumn(dt, szOrgCol, szMapCol);
				}
			}

			foreach (string szKey in arNumCol)
			{
				if (!dt.Columns.Contains(szKey))
				{
					continue;
				}

				foreach (DataRow dr in dt.Rows)
				{
					if (dr[szKey] != DBNull.Value)
					{
						// The comma-free text is written back, and a value that ends up empty
						// becomes DBNull; cells already DBNull are left alone.
						dr[szKey] = dr[szKey].ToString().Replace(",", string.Empty);
						if (string.IsNullOrEmpty(dr[szKey].ToString())) dr[szKey] = DBNull.Value;
					}
				}
			}
		}

		/// <summary>숫자 형식으로 변환(빈 값은 제거, 변환실패 값은 그대로)</summary>
		protected void ConvertNumericColumn(ObjectDictionary odParams, params string[] arNumCol)
		{
			// Like CheckNumericColumn, but a value that Validation.IsDecimal accepts is stored as
			// a decimal. A value it rejects keeps its original text, commas included; for example,
			// "1,250" becomes 1250m and "1,2x" stays "1,2x".
			string szValue;
			foreach (string szKey in arNumCol)
			{
				szValue = GetParamString(odParams, szKey);
				szValue = szValue.Replace(",", string.Empty); // 쉼표 제거

				if (string.IsNullOrEmpty(szValue))
				{
					odParams.Remove(szKey);
				}
				else
				{
					// Convert.ToDecimal parses with the current culture, so the accepted decimal
					// separator depends on the machine's settings.
					if (Validation.IsDecimal(szValue))
					{
						odParams[szKey] = Convert.ToDecimal(szValue);
					}
				}
			}
		}

		/// <summary>숫자 형식으로 변환(빈 값은 기본값, 변환실패 값은 그대로)</summary>
		protected void ConvertNumericColumn(string szDefaultValue, ObjectDictionary odParams, params string[] arNumCol)
		{
			// Same as the previous overload except that an empty value is replaced by
			// szDefaultValue, stored as that string rather than as a decimal.
			string szValue;
			foreach (string szKey in arNumCol)
			{
				szValue = GetParamString(odParams, szKey);
				szValue = szValue.Replace(",", string.Empty); // 쉼표 제거

				if (string.IsNullOrEmpty(szValue))
				{
					odParams[szKey] = szDefaultValue;
				}
				else
				{
					if (Validation.IsDecimal(szValue))
					{
						odParams[szKey] = Convert.ToDecimal(szValue);
					}
				}
			}
		}

		/// <summary>숫자 형식으로 변환(빈 값은 DBNull, 변환실패 값은 그대로)</summary>
		protected void ConvertNumericColumn(DataTable dt, ObjectDictionary odColMap, params string[] arNumCol)
		{
			// Table form of the conversion: after the renames, each listed column's non-null text
			// has commas removed, empty text becomes DBNull, and decimal text becomes a decimal.
			if (dt == null) return;
			string szMapCol, szValue;
			if (odColMap != null)
			{
				foreach (string szOrgCol in odColMap.Keys)
				{
					szMapCol = odColMap[szOrgCol, szOrgCol].ToString();
					DataHelper.DataTable_RenameColumn(dt, szOrgCol, szMapCol);
				}
			}

			foreach (string szKey in arNumCol)
			{
				if (!dt.Columns.Contains(szKey))
				{
					continue;
				}

				foreach (DataRow dr in dt.Rows)
				{
					if (dr[szKey] != DBNull.Value)
					{
						szValue = dr[szKey].ToString().Replace(",", string.Empty);
						if (string.IsNullOrEmpty(szValue))
						{
							dr[szKey] = DBNull.Value;
						}
						else
						{
							if (Validation.IsDecimal(szValue))
							{
								dr[szKey] = Convert.ToDecimal(szValue);
							}
						}
					}
				}
			}
		}

		/// <summary>숫자 형식으로 변환(빈 값은 기본값, 변환실패 값은 그대로)</summary>
		protected void ConvertNumericColumn(DataTable dt, object objDefaultValue, ObjectDictionary odColMap, params string[] arNumCol)
		{
			// Like the previous overload, but DBNull cells and cells that become empty both
			// receive objDefaultValue, so no listed column is left null.
			if (dt == null) return;
			string szMapCol, szValue;
			if (odColMap != null)
			{
				foreach (string szOrgCol in odColMap.Keys)
				{
					szMapCol = odColMap[szOrgCol, szOrgCol].ToString();
					DataHelper.DataTable_RenameColumn(dt, szOrgCol, szMapCol);
				}
			}

			foreach (string szKey in arNumCol)
			{
				if (!dt.Columns.Contains(szKey))
				{
					continue;
				}

				foreach (DataRow dr in dt.Rows)
				{
					// Unlike the other table overloads, DBNull cells are replaced here instead of
					// skipped.
					if (dr[szKey] == DBNull.Value)
					{
						dr[szKey] = objDefaultValue;
					}
					else
					{
						szValue = dr[szKey].ToString().Replace(",", string.Empty);
						if (string.IsNullOrEmpty(szValue))
						{
							dr[szKey] = objDefaultValue;
						}
						else
						{
							if (Validation.IsDecimal(szValue))
							{
								dr[szKey] = Convert.ToDecimal(szValue);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Linear, case-insensitive search of _arEncColumnName; ExecuteReader calls it once per
		/// column of the first table.
		/// </summary>
		protected bool IsEncyptionColumn(string szCol)
		{
			foreach (string szEncColName in _arEncColumnName)
			{
				if (string.Compare(szEncColName, szCol, true) == 0) return true;
			}

			return false;
		}

		/// <summary>
		/// Builds zero or more conditions from parameters whose values are not empty, each prefixed
		/// by szCondition and using the key itself as the column name. For example, keys bank_id
		/// and use_yn with values "!=A" and "Y" and condition "AND" give " AND bank_id &lt;&gt; 'A'
		/// AND use_yn = 'Y'".
		/// </summary>
		protected string AppendWhereClause(ObjectDictionary odParams, string[] arKey, string szCondition)
		{
			string szValue = string.Empty;
			string szWhereClause = string.Empty;
			foreach (string szParamKey in arKey)
			{
				szValue = GetParamString(odParams, szParamKey);
				if (!string.IsNullOrEmpty(szValue))
				{
					// A leading "!=" switches to a not-equal test on the rest of the value, so
					// "!=" alone becomes "<> ''"; all values are compared as quoted strings.
					if (szValue.Length >= 2 && szValue.Substring(0, 2) == "!=")
					{
						szValue = szValue.Substring(2, szValue.Length - 2);
						szValue = DataHelper.QuoteSQLString(szValue);
						szWhereClause += " " + szCondition + " " + szParamKey + " <> '" + szValue + "'";
					}
					else
					{
						szValue = DataHelper.QuoteSQLString(szValue);
						szWhereClause += " " + szCondition + " " + szParamKey + " = '" + szValue + "'";
					}
				}
			}

			return szWhereClause;
		}

		protected string AppendWhereClause(ObjectDictionary odParams, string szKey, string szCondition)
		{
			return AppendWhereClause(odParams, new string[] { szKey }, szCondition);
		}

		/// <summary>
		/// Same as AppendWhereClause, but the result starts with the always-true term " '1' = '1'",
		/// so it is a complete predicate even when every value is empty.
		/// </summary>
		protected string MakeWhereClause(ObjectDictionary odParams, string[] arKey, string szCondition)
		{
			string szValue = string.Empty;
			string szWhereClause = " '1' = '1'";
			foreach (string szParamKey in arKey)
			{
				szValue = GetParamString(odParams, szParamKey);
				if (!string.IsNullOrEmpty(szValue))
				{
					if (szValue.Length >= 2 && szValue.Substring(0, 2) == "!=")
					{
						szValue = szValue.Substring(2, szValue.Length - 2);
						szValue = DataHelper.QuoteSQLString(szValue);
						szWhereClause += " " + szCondition + " " + szParamKey + " <> '" + szValue + "'";
					}
					else
					{
						szValue = DataHelper.QuoteSQLString(szValue);
						szWhereClause += " " + szCondition + " " + szParamKey + " = '" + szValue + "'";
					}
				}
			}

			return szWhereClause;
		}

		/// <summary>
		/// Single-key form of MakeWhereClause, with the same result as passing a one-element array.
		/// </summary>
		protected string MakeWhereClause(ObjectDictionary odParams, string szKey, string szCondition)
		{
			return MakeWhereClause(odParams, new string[] { szKey }, szCondition);
		}
	    
	    #region 패키지
		/// <summary>은행원장조회</summary>
		public int 은행원장조회(ObjectDictionary odParams, out DataSet ds)
		{
			// Lists account ledger rows from GACCT; acct_nb, when given, is matched as a substring
			// anywhere in the account number.
			ds = null;
			int nResult = 0;
			string szQuery = string.Empty;
			string szAcct_nb = GetParamString(odParams, "acct_nb").Replace("'", "''");
			if (!string.IsNullOrEmpty(szAcct_nb))
			{
				// Quotes in the input were already doubled, so "12'3" becomes the condition like
				// '%12''3%'; an empty input adds no condition and returns every row.
				szAcct_nb = " and acct_nb like '%" + szAcct_nb + "%'";
			}

			szQuery = string.Format(@"   
                SELECT ACCT_SEQ
                  ,ACCT_TYPE_ID
                  ,ACCT_NB
                  ,ACCT_NB_NEW
                  ,ACCT_NB_OLD
                  ,ACCT_TONGHWA
                  ,ACCT_NM
                  ,ACCT_NICK
                  ,ACCT_OWNER_NM
                  ,LAST_INFO_UPD_DT
                  ,FIRST_HIST_UPD_DATE
                  ,LAST_HIST_UPD_DT
                  ,LAST_TRAN_UPD_DT
                  ,FIRST_DBHIST_UPD_DATE
                  ,LAST_DBHIST_UPD_DT
                  ,USE_YN
              FROM GACCT
                WHERE 1=1
                    {0}
            ", szAcct_nb);

			// The finished SQL is written to the trace listeners before it runs, as in most
			// services here.
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			nResult = ExecuteReader(szQuery, out ds);
			// Any read failure becomes -90, which Execute then reports as -4.
			if (nResult != 0) return -90;
			return 0;
		}

		/// <summary>은행원장갱신</summary>
		public int 은행원장갱신(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			int nResult = 0;
			string szQuery = string.Empty;
			// Sets one caller-named column of a GACCT row to acct_date. acct_column is spliced in
			// as a column name without quoting, so it must name a real column.
			string szAcct_seq = GetParamString(odParams, "acct_seq").Replace("'", "''");
			string szAcct_column = GetParamString(odParams, "acct_column");
			string szAcct_date = GetParamString(odParams, "acct_date").Replace("'", "''");
			// When acct_column is empty, the SET clause is left empty, so the caller must always
			// supply it.
			if (!string.IsNullOrEmpty(szAcct_column))
			{
				szAcct_column = szAcct_column + " = '" + szAcct_date + "'";
			}

			szQuery = string.Format(@"   
                UPDATE GACCT SET
                    {0}
                WHERE 1=1
                    AND ACCT_SEQ = '{1}'
            ", szAcct_column, szAcct_seq);

			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			// The row count written to nResult is overwritten by the returned status, so only
			// success or failure is reported.
			nResult = ExecuteNonQuery(szQuery, out nResult);
			if (nResult != 0) return -90;
			return 0;
		}

		/// <summary>은행목록조회_이용자별</summary>
		public int 은행목록조회_이용자별(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			int nResult = 0;
			string szQuery = string.Empty;
			// Takes no inputs; the GROUP BY collapses a bank that has several online entries into
			// one row, ordered by the bank's sort order and then bank_id.
			szQuery = string.Format(@"   
                select 
		            b.bank_id as bank_id, 
		            b.bank_nm as bank_nm, 
		            b.sort_order as sort_order
	            from gbank b,
		            gonline_info i
		            where b.bank_id = i.bank_id
		            and b.bank_type_id = i.bank_type_id
		            and b.bank_type_id = '01' -- 은행 항목만
		            and i.use_yn = 'Y' -- gonlin_info에서 삭제처리되어 있는건 제외
	            group by
		            b.sort_order,
		            b.bank_id,
		            b.bank_nm
		        order by b.sort_order, b.bank_id
            ");

			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			nResult = ExecuteReader(szQuery, out ds);
			if (nResult != 0) return -90;
			return 0;
		}
	    
		/// <summary>은행계좌목록조회</summary>
		public int 은행계좌목록조회(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			int nResult = 0;
			string szQuery = string.Empty;
			string szContractID = string.Empty;
			// The filter depends on the key being present, not on its value, so a present empty
			// contract_id filters on contract_id = '' and returns only rows with an empty
			// contract_id.
			if (odParams.ContainsKey("contract_id"))
			{
				string szContract_id = odParams["contract_id"].ToString();
				szContract_id = szContract_id.Replace("'", "''");
				szContractID = "and c.contract_id = '" + szContract_id + "' ";
			}

			// The SQL calls substring(...), which ExecuteReader rewrites to substr(...) on SQLite;
			// the GROUP BY returns each account once even when it is linked to several online
			// entries.
			szQuery = string.Format(@"   
                select
                    b.acct_seq as acct_seq,
					e.acct_type_nm as acct_type_nm,
					d.bank_nm as bank_nm,
					b.acct_nb as acct_nb,
	                b.acct_nick as acct_nick,
					b.acct_tonghwa as acct_tonghwa,
	                c.bank_id as bank_id,
					d.sort_order as sort_order,
                    e.acct_type_id as acct_type_id
                from gacct_online_info a,
	                gacct b,
	                gonline_info c,
	                gbank d,
					gacct_type e
                where 
	                a.online_info_id = c.online_info_id 
					and b.acct_type_id = e.acct_type_id
	                and a.inquiry_yn = 'Y'
	                and c.use_yn = 'Y'
	                and a.acct_seq = b.acct_seq
	                and (b.acct_type_id = '01' OR (b.acct_type_id = '05' AND (substring(b.acct_nb, 1, 3) <> '294' OR c.bank_id <> '88')) OR b.acct_type_id = '31')
	                and d.bank_type_id = '01'
	                and c.bank_id = d.bank_id 
                    {0}
                group by
					e.acct_type_nm,
	                b.acct_seq,
	                b.acct_nb,
	                b.acct_tonghwa,
	                b.acct_nick,
	                c.bank_id,
					d.sort_order,
	                d.bank_nm,
                    e.acct_type_id
                order by d.sort_order, c.bank_id


            ", szContractID);

			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			nResult = ExecuteReader(szQuery, out ds);
			if (nResult != 0) return -90;
			return 0;
		}

		/// <summary>계좌거래내역건수조회</summary>
		public int 계좌거래내역건수조회(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			int nResult = 0;
			string szQuery = string.Empty;
			string szDateQ = string.Empty;
			string szSeqQ = string.Empty;
			string szTableNm = string.Empty;
			string szCheckColumn = string.Empty;
			string szStartDate = string.Empty;
			string szSeq = string.Empty;
			string szCheck = string.Empty;

			// Counts rows of a caller-named table up to a date. table_nm and check_column are
			// spliced as identifiers and seq as raw list text, so they must be valid SQL
			// fragments.
			szTableNm = GetParamString(odParams, "table_nm");
			szCheckColumn = GetParamString(odParams, "check_column");
			szStartDate = GetParamString(odParams, "start_date").Replace("'", "''");
			szSeq = GetParamString(odParams, "seq");
			szCheck = GetParamString(odParams, "check");
			// table_nm is required (-1) and then start_date (-2); either code becomes -4 in
			// Execute.
			if (string.IsNullOrEmpty(szTableNm))
			{
				return -1;
			}
			else if (string.IsNullOrEmpty(szStartDate))
			{
				return -2;
			}

			// start_date is known to be non-empty here, so the date condition is always added.
			// Dashes are removed first, so a value in the form YYYY-MM-DD is compared as YYYYMMDD.
			if (!string.IsNullOrEmpty(szStartDate))
			{
				szDateQ = "AND " + szCheckColumn + " <= '" + szStartDate.Replace("-", "") + "'";
			}

			// The IN list is added only when both seq and check are given; a trailing comma is
			// trimmed, so "1,2,3," becomes "in ( 1,2,3 )".
			if (!string.IsNullOrEmpty(szSeq) && !string.IsNullOrEmpty(szCheck))
			{
				szSeqQ = "AND " + szCheck + " in ( " + szSeq.TrimEnd(',') + " )";
			}

			szQuery = string.Format(@"      
                   select 
                        count(*) as accCnt 
                   from {0} 
                        where 
                            1=1
                            {1}
                            {2}
               ", szTableNm, szDateQ, szSeqQ);

			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			nResult = ExecuteReader(szQuery, out ds);
			if (nResult != 0) return -90;
			return 0;
		}

		/// <summary>계좌거래내역업무삭제</summary>
		public int 계좌거래내역업무삭제(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			int nResult = 0;
			string szQuery = string.Empty;
			string szDateQ = string.Empty;
			string szTableNm = string.Empty;
			string szStartDate = string.Empty;

			// Deletes detail rows of GERP_UPMU_GBN_DTL whose LIST_NB belongs to a header row in
			// GERP_UPMU_GBN registered on or before start_date; the first eight characters of
			// REG_DT are compared with the dash-free date.
			szTableNm = GetParamString(odParams, "table_nm");
			szStartDate = GetParamString(odParams, "start_date").Replace("'", "''");
			// Both inputs are required, so the delete always has a date bound and never clears the
			// whole table.
			if (string.IsNullOrEmpty(szTableNm))
			{
				return -1;
			}
			else if (string.IsNullOrEmpty(szStartDate))
			{
				return -2;
			}

			if (!string.IsNullOrEmpty(szStartDate))
			{
				szDateQ = "AND LIST_NB in (select LIST_NB From GERP_UPMU_GBN Where left(REG_DT, 8) <= '" + szStartDate.Replace("-", "") + "')";
			}

			szQuery = string.Format(@"
                            
                DELETE
                FROM GERP_UPMU_GBN_DTL
                    WHERE 1=1
                    {0}
            ", szDateQ);

			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			nResult = ExecuteNonQuery(szQuery, out nResult);
			if (nResult != 0) return -90;
			return 0;
		}

		/// <summary>전계좌거래내역조회</summary>
		public int 전계좌거래내역조회(ObjectDictionary odParams, out DataSet ds)
		{
			// Returns transactions of all accounts from three transaction tables combined with
			// UNION ALL, each row tagged in table_nm with its source table name. The optional
			// acct_seq, start date and end date filters apply to the combined rows.
			string szAcct_seq = GetParamString(odParams, "acct_seq");
			string szStart_date = GetParamString(odParams, "start_date");
			string szEnd_date = GetParamString(odParams, "end_date");
			string szQ = string.Empty;
			if (!string.IsNullOrEmpty(szAcct_seq))
			{
				szAcct_seq = szAcct_seq.Replace("'", "''");
				szQ += " AND acct_seq = '" + szAcct_seq + "'";
			}

			if (!string.IsNullOrEmpty(szStart_date))
			{
				szStart_date = szStart_date.Replace("'", "''");
				// The bounds are compared as strings and are inclusive, so they must use the same
				// format as tr_date.
				szQ += " AND tr_date >= '" + szStart_date + "'";
			}

			if (!string.IsNullOrEmpty(szEnd_date))
			{
				szEnd_date = szEnd_date.Replace("'", "''");
				szQ += " AND tr_date <= '" + szEnd_date + "'";
			}

			// Each branch multiplies amounts by 1.0 so every branch yields the same non-integer
			// numeric type for UNION ALL. Rows coded '1' in tr_ipji_gbn put tr_amt in 입금 and rows
			// coded '2' in 지급; any other code gives 0 in both. ISNULL becomes IFNULL on SQLite
			// through ExecuteReader.
			string szQuery = string.Format(@"
                SELECT		
                    tb.table_nm           AS table_nm
                    , tb.acct_seq           AS acct_seq
                    , tb.acct_tonghwa       AS acct_tonghwa
                    , tb.acct_type_id       AS acct_type_id
                    , tb.acct_nb_new        AS acct_nb_new
                    , tb.acct_nb            AS acct_nb
                    , tb.tr_ipji_gbn        AS tr_ipji_gbn
                    , tb.jukyo             AS jukyo
                    , tb.tr_af_amt         AS tr_af_amt
                    , tb.br_cd              AS br_cd
                    , tb.br_nm             AS br_nm
                    , tb.cms_nb            AS cms_nb
                    , tb.tr_date_seq       AS tr_date_seq
                    , tb.naeyong               AS naeyong
                    , tb.tr_time           AS tr_time
                    , tb.tr_date            AS tr_date
                    , tb.거래일자           AS 거래일자
                    , tb.입금               AS 입금
                    , tb.지급               AS 지급
                FROM    (
                        SELECT 
                            'GACCT_TR_DD'                   AS table_nm
                            , ISNULL(b.acct_seq, 0)		    AS acct_seq
                            , b.acct_tonghwa			AS acct_tonghwa
                            , b.acct_type_id			AS acct_type_id
                            , b.acct_nb_new				AS acct_nb_new
                            , b.acct_nb					AS acct_nb
                            , e.tr_ipji_gbn             AS tr_ipji_gbn
                            , e.jukyo					AS jukyo
                            , ISNULL(e.tr_af_amt, 0) * 1.0	AS tr_af_amt
                            , e.br_cd					AS br_cd
                            , e.br_nm					AS br_nm
                            , e.cms_nb				    AS cms_nb
                            , ISNULL(e.tr_date_seq, 0)	AS tr_date_seq 
                            , e.naeyong					AS naeyong 
                            , e.tr_time			        AS tr_time
                            , e.tr_date                 AS tr_date
                            , CASE 
                                WHEN e.tr_af_date != NULL OR e.tr_af_date != '' 
                                THEN e.tr_af_date
                                ELSE e.tr_date 
                                END
                                AS 거래일자
                            , ISNULL(CASE	
                                WHEN e.tr_ipji_gbn = '1' 
                                THEN e.tr_amt 
                                ELSE 0 
                                END, 0) * 1.0
                                AS 입금
                            , ISNULL(CASE	
                                WHEN e.tr_ipji_gbn = '2' 
                                THEN e.tr_amt 
                                ELSE 0 
                                END, 0)  * 1.0
                                AS 지급
                        FROM
                            gacct              b
                            , gacct_tr_dd      e
                        WHERE
                            b.acct_type_id	in ('01', '31')
                            AND b.acct_seq       = e.acct_seq
                        UNION ALL
                                        
                        SELECT 
                            'GACCT_TR_CMA'              AS table_nm
                            , ISNULL(b.acct_seq, 0)		AS acct_seq
                            , b.acct_tonghwa			AS acct_tonghwa
                            , b.acct_type_id			AS acct_type_id
                            , b.acct_nb_new				AS acct_nb_new
                            , b.acct_nb					AS acct_nb 
                            , e.tr_ipji_gbn             AS tr_ipji_gbn
                            , ''					    AS jukyo
                            , ISNULL(e.tr_af_amt, 0) * 1.0	AS tr_af_amt
                            , e.br_cd					AS br_cd
                            , e.br_nm					AS br_nm
                            , ''    					AS cms_nb
                            , ISNULL(e.tr_nb, 0)	    AS tr_date_seq 
                            , ''					    AS naeyong 
                            , e.tr_time			        AS tr_time
                            , e.tr_date                 AS tr_date
                            , e.tr_date                 AS 거래일자
                            , ISNULL(CASE	
                                WHEN e.tr_ipji_gbn = '1' 
                                THEN e.tr_amt 
                                ELSE 0 
                                END, 0) * 1.0
                                AS 입금
                            , ISNULL(CASE	
                                WHEN e.tr_ipji_gbn = '2' 
                                THEN e.tr_amt 
                                ELSE 0 
                                END, 0) * 1.0
                                AS 지급
                        FROM
                            gacct               b
                            , gacct_tr_cma      e
                        WHERE
                            b.acct_seq       = e.acct_seq
                            AND b.acct_type_id	in ('01', '31')
                        UNION ALL

                        SELECT 
                            'GACCT_TR_FCD'                  AS table_nm
                            , ISNULL(b.acct_seq, 0)		    AS acct_seq
                            , b.acct_tonghwa			    AS acct_tonghwa
                            , b.acct_type_id			    AS acct_type_id
                            , b.acct_nb_new				    AS acct_nb_new
                            , b.acct_nb					    AS acct_nb 
                            , e.tr_ipji_gbn                 AS tr_ipji_gbn
                            , e.jukyo					    AS jukyo
                            , ISNULL(e.tr_af_amt, 0) * 1.0	AS tr_af_amt
                            , e.br_cd					    AS br_cd
                            , e.br_nm					    AS br_nm
                            , ''					    	AS cms_nb
                            , ISNULL(e.tr_date_seq, 0)  	AS tr_date_seq 
                            , e.naeyong					    AS naeyong 
                            , e.tr_time			            AS tr_time
                            , e.tr_date					    AS tr_date
                            , CASE 
                                WHEN e.tr_af_date != NULL OR e.tr_af_date != '' 
                                THEN e.tr_af_date
                                ELSE e.tr_date 
                                END
                                AS 거래일자
                            , ISNULL(CASE	
                                WHEN e.tr_ipji_gbn = '1' 
                                THEN e.tr_amt 
                                ELSE 0 
                                END, 0) * 1.0
                                AS 입금
                            , ISNULL(CASE	
                                WHEN e.tr_ipji_gbn = '2' 
                                THEN e.tr_amt 
                                ELSE 0 
                                END, 0) * 1.0
                                AS 지급
                        FROM
                            gacct             b
                            , gacct_tr_fcd      e
                        WHERE
                            b.acct_type_id	in ('05')
                            AND b.use_yn         = 'Y'
                            AND b.acct_seq       = e.acct_seq
                ) tb
                WHERE 
                    1 = 1 
	                {0}
                ORDER BY tr_date asc, tr_time asc
            ", szQ);

			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			// ds is assigned only by this call; it is not cleared at the start of the method,
			// unlike most services.
			int nResult = ExecuteReader(szQuery, out ds);
			if (nResult != 0) return -90;
			return 0;

		}

		/// <summary>계좌거래내역삭제</summary>
		public int 계좌거래내역삭제(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			int nResult = 0;
			string szQuery = string.Empty;
			string szDateQ = string.Empty;
			string szSeqQ = string.Empty;
			string szTableNm = string.Empty;
			string szCheckColumn = string.Empty;
			string szStartDate = string.Empty;
			string szSeq = string.Empty;
			string szCheck = string.Empty;

			// Deletes from a caller-named table with the same inputs, checks and conditions as
			// 계좌거래내역건수조회, so calling that count first with the same inputs shows how many rows
			// this will remove.
			szTableNm = GetParamString(odParams, "table_nm");
			szCheckColumn = GetParamString(odParams, "check_column");
			szStartDate = GetParamString(odParams, "start_date").Replace("'", "''");
			szSeq = GetParamString(odParams, "seq");
			szCheck = GetParamString(odParams, "check");
			if (string.IsNullOrEmpty(szTableNm))
			{
				return -1;
			}
			else if (string.IsNullOrEmpty(szStartDate))
			{
				return -2;
			}

			if (!string.IsNullOrEmpty(szStartDate))
			{
				szDateQ = "AND " + szCheckColumn + " <= '" + szStartDate.Replace("-", "") + "'";
			}

			if (!string.IsNullOrEmpty(szSeq) && !string.IsNullOrEmpty(szCheck))
			{
				szSeqQ = "AND " + szCheck + " in ( " + szSeq.TrimEnd(',') + " )";
			}

			szQuery = string.Format(@"
                            
                DELETE
                FROM {0}
                    WHERE 1=1
                    {1}
                    {2}
            ", szTableNm, szDateQ, szSeqQ);

			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			// As in the other writes, the affected count is discarded and only success or failure
			// is returned.
			nResult = ExecuteNonQuery(szQuery, out nResult);
			if (nResult != 0) return -90;
			return 0;
		}

		/// <summary>온라인정보조회</summary>
		public int 온라인정보조회(ObjectDictionary odParams, out DataSet ds)
		{
			// Reads the active online entries with their bank names, type names and this machine's
			// certificate path. contract_id, bank type (searchgbn) and bank id (searchid) match
			// exactly, while online_info_id and co_reg_nb match as prefixes.
			string szContract_id = GetParamString(odParams, "contract_id");
			string szOnline_info_id = GetParamString(odParams, "online_info_id"); // 온라인아이디
			string szCo_reg_nb = GetParamString(odParams, "co_reg_nb");
			string szBankTypeId = GetParamString(odParams, "banktypeid");
			string szSearchGBN = GetParamString(odParams, "searchgbn");
			string szSearchId = GetParamString(odParams, "searchid");
			string szMacAddress = string.Empty;
			string szQ = string.Empty;

			if (!string.IsNullOrEmpty(szContract_id))
			{
				szContract_id = szContract_id.Replace("'", "''");
				szQ += " AND g.contract_id = '" + szContract_id + "'";
			}

			if (!string.IsNullOrEmpty(szOnline_info_id))
			{
				szOnline_info_id = szOnline_info_id.Replace("'", "''");
				szQ += " AND g.online_info_id LIKE '" + szOnline_info_id + "%'";
			}

			if (!string.IsNullOrEmpty(szCo_reg_nb))
			{
				szCo_reg_nb = szCo_reg_nb.Replace("'", "''");
				szQ += " AND g.co_reg_nb LIKE '" + szCo_reg_nb + "%'";
			}

			if (!string.IsNullOrEmpty(szSearchGBN))
			{
				szSearchGBN = szSearchGBN.Replace("'", "''");
				szQ += " AND g.bank_type_id = '" + szSearchGBN + "'";
			}

			if (!string.IsNullOrEmpty(szSearchId))
			{
				szSearchId = szSearchId.Replace("'", "''");
				szQ += " AND g.bank_id = '" + szSearchId + "'";
			}

			// The certificate join is keyed on GConfigure.MAC_ADDR, so cert_path and mac_addr come
			// only from the gonline_cert row for this machine; when the setting is empty the join
			// compares with '' and usually yields nulls.
			if (!string.IsNullOrEmpty(GConfigure.MAC_ADDR))
			{
				szMacAddress = GConfigure.MAC_ADDR.ToString();
			}

			// cert_pwd is in the encrypted-column list, so ExecuteReader returns it decrypted
			// whenever M_CRYPTO is set.
			string szQuery = string.Format(@"
                SELECT
					g.online_info_id    AS online_info_id,
					g.online_info_nm    AS online_info_nm,
					g.co_reg_nb		    AS co_reg_nb,
					g.cif_no		    AS cif_no,
                    g.contract_id       AS contract_id,
                    g.bank_type_id      AS bank_type_id,
                    g.bank_id           AS bank_id,
					g.banking_type_id   AS banking_type_id,
					g.online_web_id     AS online_web_id,
					g.tel_nb		    AS tel_nb,
					g.multi_gbn		    AS multi_gbn,
					g.master_gbn	    AS master_gbn,
					g.seungin_gbn	    AS seungin_gbn,
                    g.cert_nm           AS cert_nm,
					g.cert_reg_org	    AS cert_reg_org,
					g.cert_reg_date     AS cert_reg_date,
					g.cert_exp_date     AS cert_exp_date,
					c.cert_path		    AS cert_path,
                    g.cert_pwd		    AS cert_pwd,
                    g.sort_order        AS sort_order,
                    b.bank_nm           AS bank_nm,
                    t.bank_type_nm      AS bank_type_nm,
                    f.banking_type_nm   AS banking_type_nm,
                    c.mac_addr          AS mac_addr
                FROM 
                    GONLINE_INFO g 
                    LEFT OUTER JOIN GBANK b ON g.bank_id = b.bank_id AND g.bank_type_id = b.bank_type_id
                    LEFT OUTER JOIN GBANK_TYPE t ON g.bank_type_id = t.bank_type_id
                    LEFT OUTER JOIN GBANKING_TYPE f ON g.bank_type_id = f.bank_type_id AND g.bank_id = f.bank_id AND g.banking_type_id = f.banking_type_id
                    LEFT OUTER JOIN gonline_cert c on g.online_info_id = c.online_info_id AND c.mac_addr = '{0}'
                WHERE 
					g.use_yn = 'Y'
                    {1}
                ORDER BY
                   online_info_id, master_gbn desc, contract_id
                ", szMacAddress, szQ);

			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			int nResult = ExecuteReader(szQuery, out ds);
			if (nResult != 0) return -90;
			return 0;
		}

		/// <summary>온라인정보인증서정보갱신</summary>
		public int 온라인정보인증서정보갱신(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			// Writes the four certificate fields of one active online entry; online_info_id is
			// required and returns -1 when empty.
			string szOnlineInfoId = GetParamString(odParams, "online_info_id");
			string szCertNm = GetParamString(odParams, "cert_nm");
			string szCertRegOrg = GetParamString(odParams, "cert_reg_org");
			string szCertRegDate = GetParamString(odParams, "cert_reg_date");
			string szCertExpDate = GetParamString(odParams, "cert_exp_date");
			if (string.IsNullOrEmpty(szOnlineInfoId) || szCertNm == null || szCertRegOrg == null || szCertRegDate == null || szCertExpDate == null)
			{
				return -1;
			}

			szOnlineInfoId = szOnlineInfoId.Replace("'", "''");
			szCertNm = szCertNm.Replace("'", "''");
			szCertRegOrg = szCertRegOrg.Replace("'", "''");
			szCertRegDate = szCertRegDate.Replace("'", "''");
			szCertExpDate = szCertExpDate.Replace("'", "''");

			string szQuery = string.Empty;
			// The four fields are written together: if any one of them is empty, all four are set
			// to NULL, so a partial update cannot leave mixed values.
			if (szCertNm == string.Empty || szCertRegOrg == string.Empty || szCertRegDate == string.Empty || szCertExpDate == string.Empty)
			{
				szQuery = string.Format(@"
                    UPDATE
					    GONLINE_INFO
                    SET
                        cert_nm = NULL,
                        cert_reg_org = NULL,
                        cert_reg_date = NULL,
                        cert_exp_date = NULL
                    WHERE 
					    use_yn = 'Y' 
                        AND online_info_id = '{0}'", szOnlineInfoId);
			}
			else
			{
				szQuery = string.Format(@"
                    UPDATE
					    GONLINE_INFO
                    SET
                        cert_nm = '{0}',
                        cert_reg_org = '{1}',
                        cert_reg_date = '{2}',
                        cert_exp_date = '{3}'
                    WHERE 
					    use_yn = 'Y' 
                        AND online_info_id = '{4}'", szCertNm, szCertRegOrg, szCertRegDate, szCertExpDate, szOnlineInfoId);
			}

			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			// Runs through the array overload as a single statement; nResult is 0 whenever the
			// method gets past the check below, so it returns 0 on success.
			int nResult = ExecuteNonQuery(new string[] { szQuery });
			if (nResult != 0) return -90;
			return nResult;
		}

		/// <summary>온라인정보CertPath갱신</summary>
		public int 온라인정보CertPath갱신(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			// Sets the certificate path of one online entry for one machine, matched on both
			// online_info_id and mac_addr; both are required, and each missing one returns -1.
			string szOnlineInfoId = GetParamString(odParams, "online_info_id");
			string szCertPath = GetParamString(odParams, "cert_path");
			string szMacAddress = GetParamString(odParams, "mac_addr");
			if (string.IsNullOrEmpty(szOnlineInfoId) || szCertPath == null)
			{
				return -1;
			}
			else if (string.IsNullOrEmpty(szMacAddress) || szMacAddress == null)
			{
				return -1;
			}

			szOnlineInfoId = szOnlineInfoId.Replace("'", "''");
			szCertPath = szCertPath.Replace("'", "''");
			szMacAddress = szMacAddress.Replace("'", "''");

			string szQuery = string.Empty;
			// An empty cert_path clears the stored path to NULL instead of writing an empty
			// string.
			if (szCertPath == string.Empty)
			{
				szQuery = string.Format(@"
                UPDATE
					gonline_cert 
                SET 
                    cert_path = NULL 
                WHERE 
                    online_info_id = '{0}'
                AND mac_addr = '{1}'", szOnlineInfoId, szMacAddress);
			}
			else
			{
				szQuery = string.Format(@"
                UPDATE
                    gonline_cert 
                SET
                    cert_path = '{0}'
                WHERE 
                    online_info_id = '{1}'
                AND mac_addr = '{2}'", szCertPath, szOnlineInfoId, szMacAddress);
			}

			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			int nResult = ExecuteNonQuery(new string[] { szQuery });
			if (nResult != 0) return -90;
			return nResult;
		}

		/// <summary>온라인정보CertPath일괄갱신</summary>
		public int 온라인정보CertPath일괄갱신(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			string szQ = string.Empty;
			// online_info_id must hold a string array; any other type reads as null after the cast
			// and returns -1, like a missing key.
			if (!odParams.ContainsKey("online_info_id")) // 수정할 온라인정보ID 
			{
				return -1;
			}

			string[] arOnlineId = odParams["online_info_id"] as string[];
			string szCertPath = GetParamString(odParams, "cert_path");
			if (arOnlineId == null || arOnlineId.Length == 0 || szCertPath == null)
			{
				return -1;
			}

			// 조건문 설정
			string szWhere = string.Empty;
			// One id gives an equality test and several give an IN list; each id has its quotes
			// doubled, so ["A", "B'C"] gives "AND online_info_id in ('A', 'B''C')".
			if (arOnlineId.Length == 1)
			{
				szWhere = "AND online_info_id = '" + arOnlineId[0].Replace("'", "''") + "'";
			}
			else
			{
				szWhere = "AND online_info_id in ('" + arOnlineId[0].Replace("'", "''") + "'";
				for (int i = 1; i < arOnlineId.Length; i++)
				{
					string szTarget = arOnlineId[i].Replace("'", "''");
					szWhere += string.Format(", '{0}'", szTarget);
				}

				szWhere += ")";
			}

			szCertPath = szCertPath.Replace("'", "''");

			string szQuery = string.Empty;
			// On PostgreSQL the paths are updated by id alone. On other back ends only ids whose
			// GONLINE_INFO row has use_yn 'Y' are updated, through the subquery.
			if (M_DB.DbType == DatabaseManager.DatabaseType.POSTGRE)
			{
				// An empty cert_path sets the paths to NULL on either branch.
				if (szCertPath == string.Empty)
				{
					szQuery = string.Format(@"
                    UPDATE
					    GONLINE_CERT
                    SET 
                        cert_path = NULL 
                    WHERE 		
                        1=1
                        {0}", szWhere);
				}
				else
				{
					szQuery = string.Format(@"
                    UPDATE
					    GONLINE_CERT
                    SET 
                        cert_path = '{0}' 
                    WHERE 	
                        1=1
                        {1}", szCertPath, szWhere);
				}
			}
			else
			{
				if (szCertPath == string.Empty)
				{
					szQuery = string.Format(@"
                    UPDATE
					    gonline_cert
                    SET 
                        cert_path = NULL 
                    WHERE 
					    online_info_id IN (SELECT online_info_id FROM GONLINE_INFO WHERE use_yn = 'Y' {0}) 
                        ", szWhere);
				}
				else
				{
					szQuery = string.Format(@"
                    UPDATE
					    gonline_cert
                    SET 
                        cert_path = '{0}' 
                    WHERE 
                        online_info_id IN (SELECT online_info_id FROM GONLINE_INFO WHERE use_yn = 'Y' {1})", szCertPath, szWhere);
				}
			}

			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			int nResult = ExecuteNonQuery(new string[] { szQuery });
			if (nResult != 0) return -90;
			return nResult;
		}

		/// <summary>온라인정보SortOrder갱신</summary>
		public int 온라인정보SortOrder갱신(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			int nResult = 0;
			// Sets or clears sort_order of one active online entry; online_info_id is required.
			string szOnlineInfoId = GetParamString(odParams, "online_info_id");
			if (string.IsNullOrEmpty(szOnlineInfoId))
			{
				return -1;
			}

			string szSortOrder = GetParamString(odParams, "sort_order");
			// An empty sort_order clears the column to NULL; otherwise the value is spliced
			// unquoted, so it must be numeric text.
			if (string.IsNullOrEmpty(szSortOrder))
			{
				szSortOrder = "sort_order = NULL"; // 정렬순위 제거
			}
			else
			{
				szSortOrder = "sort_order = " + szSortOrder ?? ""; // 정렬순위 입력
			}

			szOnlineInfoId = szOnlineInfoId.Replace("'", "''");

			string szQuery = string.Format(@"
                    UPDATE
					    GONLINE_INFO 
                    SET 
                        {0}
                    WHERE 
					    use_yn = 'Y' 
                        AND online_info_id = '{1}'", szSortOrder, szOnlineInfoId);

			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			nResult = ExecuteNonQuery(szQuery, out nResult);
			if (nResult != 0) return -90;
			return nResult;
		}

		/// <summary>계좌당일일련번호조회</summary>
		public int 계좌당일일련번호조회(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			int nResult = 0;
			string szQuery = string.Empty;
			// Input keys here are upper case (ACCT_SEQ, TRAN_DATE), unlike most services; the
			// result lists every TR_DATE_SEQ recorded for that account on that date, ascending.
			string szAcct_Seq = GetParamString(odParams, "ACCT_SEQ").Replace("'", "''");
			string szTran_Date = GetParamString(odParams, "TRAN_DATE").Replace("'", "''");
			szQuery = string.Format(@"   
                       SELECT 
                            TR_DATE_SEQ
                       FROM GACCT_TR_DD
                            WHERE ACCT_SEQ = '{0}' AND TR_DATE= '{1}' 
                       ORDER BY TR_DATE_SEQ ", szAcct_Seq, szTran_Date);

			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			nResult = ExecuteReader(szQuery, out ds);
			if (nResult != 0) return -90;
			return 0;
		}


		/// <summary>해지계좌목록조회</summary>
		public int 해지계좌목록조회(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			int nResult = 0;
			string szQuery = string.Empty;
			// Takes no inputs; lists accounts of the listed account types linked to online entries
			// of bank type '01', grouped so each account appears once and sorted by account
			// number.
			szQuery = string.Format(@"
                        select 
                            a.acct_seq as acct_seq,
                            a.acct_type_id as acct_type_id,
                            a.acct_nb as acct_nb,
                            a.balance as balance,
                            a.amt_ji_avail as amt_ji_avail,
                            o.bank_id as bank_id,
                            b.bank_nm as bank_nm
                        from GACCT a, GACCT_ONLINE_INFO ao, GONLINE_INFO o, GBANK b
                            where 1=1
                                and a.ACCT_SEQ = ao.ACCT_SEQ
                                and ao.ONLINE_INFO_ID = o.ONLINE_INFO_ID
                                and o.bank_type_id = '01'
                                and o.BANK_TYPE_ID = b.BANK_TYPE_ID
                                and o.BANK_ID = b.BANK_ID
                                and a.acct_type_id in ('01','02','03','31')
                            group by 
                                a.acct_seq , a.acct_type_id ,a.acct_nb , a.balance , a.amt_ji_avail , o.bank_id, b.bank_nm
                            order by a.acct_nb
                    ");

			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			nResult = ExecuteReader(szQuery, out ds);
			if (nResult != 0) return -90;
			return 0;
		}

		/// <summary>해지계좌거래내역조회</summary>
		public int 해지계좌거래내역조회(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			int nResult = 0;
			string szQuery = string.Empty;
			string szAcctSeq = GetParamString(odParams, "acct_seq").Replace("'", "''");
			string szDateFrom = GetParamString(odParams, "tr_date_from").Replace("'", "''");
			string szDateTo = GetParamString(odParams, "tr_date_to").Replace("'", "''");
			string szDate = string.Empty;
			// The date range is added only when both bounds are given and uses BETWEEN, which
			// includes both ends; with one bound missing every transaction of the account is
			// returned.
			if (!string.IsNullOrEmpty(szDateFrom) && !string.IsNullOrEmpty(szDateTo))
			{
				szDate = "and tr_date between '" + szDateFrom + "' and '" + szDateTo + "'";
			}

			szQuery = string.Format(@"   
                        select 
	                        acct_seq,
	                        tr_date,
	                        tr_date_seq,
	                        tr_time,
	                        tr_ipji_gbn,
	                        tr_amt,
	                        tr_af_amt,
	                        br_cd,
	                        br_nm,
	                        jukyo,
	                        naeyong
                        from gacct_tr_dd
                            where acct_seq = '{0}'
                            {1}
                    ", szAcctSeq, szDate);

			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			nResult = ExecuteReader(szQuery, out ds);
			if (nResult != 0) return -90;
			return 0;
		}

		/// <summary>해지계좌거래내역등록</summary>
		public int 해지계좌거래내역등록(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			int nResult = 0;
			int nRows = 0;
			string szQuery = string.Empty;
			// Inserts one transaction row into GACCT_TR_DD from upper-case input keys. TR_TIME is
			// always the fixed text "000000" and AMT_INT_JI always 0, and every value, amounts
			// included, is written as a quoted string.
			string szAcctSeq = GetParamString(odParams, "ACCT_SEQ").Replace("'", "''");
			string szTrDate = GetParamString(odParams, "TR_DATE").Replace("'", "''");
			string szTrDateSeq = GetParamString(odParams, "TR_DATE_SEQ").Replace("'", "''");
			string szTrIpijiGbn = GetParamString(odParams, "TR_IPJI_GBN").Replace("'", "''");
			string szTrAmt = GetParamString(odParams, "TR_AMT").Replace("'", "''");
			string szTrAfAmt = GetParamString(odParams, "TR_AF_AMT").Replace("'", "''");
			string szBrNm = GetParamString(odParams, "BR_NM").Replace("'", "''");
			string szJukyo = GetParamString(odParams, "JUKYO").Replace("'", "''");
			string szNaeyong = GetParamString(odParams, "NAEYONG").Replace("'", "''");

			szQuery = string.Format(@"  
                         INSERT INTO GACCT_TR_DD 
                         (       ACCT_SEQ,
                                 TR_DATE,
                                 TR_DATE_SEQ,
                                 TR_TIME,
                                 TR_IPJI_GBN,
                                 TR_AMT,
                                 TR_AF_AMT,
                                 BR_NM,
                                 JUKYO,
                                 NAEYONG,
                                 AMT_INT_JI) 
                         VALUES (
                                '{0}',
                                '{1}',
                                '{2}',
                                '{3}', 
                                '{4}',
                                '{5}',
                                '{6}',
                                '{7}',
                                '{8}',
                                '{9}',
                                '{10}'                        

                                 ) 
                           "
				, szAcctSeq
				, szTrDate
				, szTrDateSeq
				, "000000"
				, szTrIpijiGbn
				, szTrAmt
				, szTrAfAmt
				, szBrNm
				, szJukyo
				, szNaeyong
				, 0);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			nResult = ExecuteNonQuery(szQuery, out nRows);
			if (nResult < 0)
			{
				return -90;
			}

			// Returns the affected-row count rather than 0, so Execute passes 1 back for a one-row
			// insert.
			return nRows;
		}

		/// <summary>해지계좌원장조회</summary>
		public int 해지계좌원장조회(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			int nResult = 0;
			string szQuery = string.Empty;
			// Reads only balance and amt_ji_avail of one account.
			string szAcctSeq = GetParamString(odParams, "acct_seq").Replace("'", "''");
			szQuery = string.Format(@"   
                        select 
	                        balance,
	                        amt_ji_avail
                        from gacct
                            where acct_seq = '{0}'
                    ", szAcctSeq);

			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			nResult = ExecuteReader(szQuery, out ds);
			if (nResult != 0) return -90;
			return 0;
		}

		/// <summary>해지계좌원장갱신</summary>
		public int 해지계좌원장갱신(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			int nResult = 0;
			int nRows = 0;
			string szQuery = string.Empty;
			string szAcctSeq = GetParamString(odParams, "ACCT_SEQ").Replace("'", "''");

			// Zeroes both balance columns of one account and, like the insert above, returns the
			// affected-row count instead of 0.
			szQuery = string.Format(@" 
                            UPDATE GACCT
                            SET BALANCE = '0', 
                                AMT_JI_AVAIL ='0'
                            WHERE ACCT_SEQ = '{0}'  "
				, szAcctSeq);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			nResult = ExecuteNonQuery(szQuery, out nRows);
			if (nResult < 0)
			{
				return -90;
			}

			return nRows;
		}

		/// <summary>SWIFT파일변환정보조회</summary>
		public int SWIFT파일변환정보조회(ObjectDictionary odParams, out DataSet ds)
		{
			// contract_id is read with the plain indexer, not GetParamString, so the caller must
			// always supply it. Rows are limited to the fixed upmu_cd literal, and acct_seq, when
			// present, is matched against input_nm.
			string szContract_id = odParams["contract_id"].ToString().Replace("'", "''");
			string szSubQuery = string.Empty;
			if (odParams.ContainsKey("acct_seq"))
			{
				string szAcctSeq = odParams["acct_seq"].ToString();
				szAcctSeq = szAcctSeq.Replace("'", "''");
				szSubQuery = string.Format(" AND a.input_nm = '{0}' ", szAcctSeq);
			}

			// Sorted by input_value and then seq, both descending, so the first row holds the
			// highest stored value.
			string szQuery = string.Format(@"   
                SELECT
		            a.contract_id     AS contract_id,
                    a.upmu_cd         AS upmu_cd,
                    a.seq             AS seq,
                    a.info1           AS info1,
                    a.info2           AS info2,
                    a.info3           AS info3,
                    a.info4           AS info4,
                    a.info5           AS info5,
                    a.info6           AS info6,
                    a.info7           AS info7,
                    a.info8           AS info8,
                    a.info9           AS info9,
                    a.input_nm        AS input_nm,
                    a.input_value     AS input_value,
                    a.reg_dt          AS reg_dt,
                    a.upd_dt          AS upd_dt
	            FROM 
                    gmanual_input a
		        WHERE
	                a.contract_id = '{0}'
                    {1}
                    AND a.upmu_cd = 'SWIFT_MT940_거래내역_메세지순번'
		        order by input_value desc, seq desc
                ", szContract_id, szSubQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			int nResult = ExecuteReader(szQuery, out ds);
			if (nResult != 0) return -90;
			return 0;
		}

		/// <summary>SWIFT파일변환정보수정</summary>
		public int SWIFT파일변환정보수정(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			// Updates input_value of one row chosen by contract_id and seq. seq is spliced without
			// quotes, so it must be numeric text.
			string szContract_id = odParams["contract_id"].ToString().Replace("'", "''");
			string szSeq = odParams["seq"].ToString();
			string szSubQuery = string.Empty;
			if (odParams.ContainsKey("input_value"))
			{
				string szValue = odParams["input_value"].ToString();
				szValue = szValue.Replace("'", "''");
				szSubQuery = string.Format(" input_value = '{0}' ", szValue);
			}
			// Without input_value there is nothing to set, so no row is changed.
			if (szSubQuery == string.Empty) return 0;

			string szQuery = string.Format(@"   
                UPDATE
		            gmanual_input
	            SET 
                    {0}
		        WHERE
                    upmu_cd = 'SWIFT_MT940_거래내역_메세지순번'
	                AND contract_id = '{1}'
                    AND seq = {2}
                ", szSubQuery, szContract_id, szSeq);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			int nEffectRow;
			int nResult = ExecuteNonQuery(szQuery, out nEffectRow);
			if (nResult != 0) return -90;
			// Returns the affected-row count, so 0 means no row matched and Execute reports
			// success either way.
			return nEffectRow;
		}

		/// <summary>SWIFT파일변환정보삭제</summary>
		public int SWIFT파일변환정보삭제(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			// Deletes one row by contract_id and seq within the same upmu_cd; here seq is compared
			// as a quoted string, unlike in the update above.
			string szContract_id = odParams["contract_id"].ToString().Replace("'", "''");
			string szSeq = odParams["seq"].ToString().Replace("'", "''");
			string szQuery = string.Format(@"   
                DELETE FROM 
                    gmanual_input 
		        WHERE 
	                contract_id = '{0}' 
                    AND seq = '{1}' 
                    AND upmu_cd = 'SWIFT_MT940_거래내역_메세지순번'
                ", szContract_id, szSeq);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			int nEffectRow;
			int nResult = ExecuteNonQuery(szQuery, out nEffectRow);
			if (nResult != 0) return -90;
			return nEffectRow;
		}

		/// <summary>카드원장조회</summary>
		public int 카드원장조회(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			int nResult = 0;
			string szQuery = string.Empty;
			// Lists card ledger rows from GCARD with the same substring filter on card_nb as the
			// account ledger read.
			string szCard_nb = GetParamString(odParams, "card_nb").Replace("'", "''");
			if (!string.IsNullOrEmpty(szCard_nb))
			{
				szCard_nb = " and card_nb like '%" + szCard_nb + "%'";
			}

			// CARD_CVC_NB matches an entry of the encrypted-column list, so it is returned
			// decrypted when M_CRYPTO is set.
			szQuery = string.Format(@"   
                SELECT CARD_SEQ
                      ,CARD_NB
                      ,CARD_NM
                      ,CARD_EXP_DATE
                      ,CARD_CVC_NB
                      ,CARD_OWNER_NM
                      ,CARD_USER_NM
                      ,CARD_BILL_DAY
                      ,CARD_SP_YN
                      ,CARD_SP_DT
                      ,LAST_INFO_UPD_DT
                      ,LAST_BILL_UPD_DT
                      ,LAST_APPR_UPD_DT
                      ,LAST_APPR_BUY_UPD_DT
                      ,LAST_LIMIT_UPD_DT
                      ,USE_YN
                      ,REG_DT
                      ,UPD_DT
                      ,BILL_AMT
                      ,BILL_ACCT_NB
                      ,BILL_BANK_ID
                      ,BILL_BANK_NM
                      ,FIRST_BILL_UPD_DATE
                      ,FIRST_APPR_UPD_DATE
                      ,FIRST_APPR_BUY_UPD_DATE
                  FROM GCARD
                   WHERE 1=1
                        {0}
		         ", szCard_nb);

			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			nResult = ExecuteReader(szQuery, out ds);
			if (nResult != 0) return -90;
			return 0;
		}

		/// <summary>카드원장갱신</summary>
		public int 카드원장갱신(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			int nResult = 0;
			string szQuery = string.Empty;
			// Mirrors the account ledger update: one caller-named column of a GCARD row, chosen by
			// card_seq, is set to card_date, and card_column must be non-empty.
			string szCard_seq = GetParamString(odParams, "card_seq").Replace("'", "''");
			string szCard_column = GetParamString(odParams, "card_column");
			string szCard_date = GetParamString(odParams, "card_date").Replace("'", "''");
			if (!string.IsNullOrEmpty(szCard_column))
			{
				szCard_column = szCard_column + " = '" + szCard_date + "'";
			}

			szQuery = string.Format(@"   
                UPDATE GCARD SET
                    {0}
                WHERE 1=1
                    AND CARD_SEQ = '{1}'
            ", szCard_column, szCard_seq);

			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			nResult = ExecuteNonQuery(szQuery, out nResult);
			if (nResult != 0) return -90;
			return 0;
		}

		/// <summary>카드사목록조회</summary>
		public int 카드사목록조회(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			int nResult = 0;
			string szQuery = string.Empty;
			// Same bank list as 은행목록조회_이용자별, but for bank type '02'.
			szQuery = string.Format(@"   
                select 
		            b.bank_id as bank_id, 
		            b.bank_nm as bank_nm, 
		            b.sort_order as sort_order
	            from gbank b,
		            gonline_info i
		            where b.bank_id = i.bank_id
		            and b.bank_type_id = i.bank_type_id
		            and b.bank_type_id = '02' -- 카드 항목만
		            and i.use_yn = 'Y' -- gonlin_info에서 삭제처리되어 있는건 제외
	            group by
		            b.sort_order,
		            b.bank_id,
		            b.bank_nm
		        order by b.sort_order, b.bank_id
            ");

			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			nResult = ExecuteReader(szQuery, out ds);
			if (nResult != 0) return -90;
			return 0;
		}

		/// <summary>카드목록조회</summary>
		public int 카드목록조회(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			int nResult = 0;
			string szQuery = string.Empty;
			// Takes no inputs and returns one row per card linked to an active online entry;
			// bank_nm and bank_id are renamed to card_nm and card_id.
			szQuery = string.Format(@"   
                select
                    b.card_seq as card_seq,
	                d.bank_nm as card_nm,
	                b.card_nb as card_nb,
	                b.card_user_nm as card_user_nm,
	                c.bank_id as card_id
                from gcard_online_info a,
	                gcard b,
	                gonline_info c,
	                gbank d
                where 
	                a.online_info_id = c.online_info_id 
	                and a.inquiry_yn = 'Y'
	                and c.use_yn = 'Y'
	                and a.card_seq = b.card_seq
	                and d.bank_type_id = '02'
	                and c.bank_id = d.bank_id 
                group by
	                b.card_seq,
	                b.card_nb,
	                b.card_user_nm,
	                c.bank_id,
	                d.bank_nm
            ");

			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			nResult = ExecuteReader(szQuery, out ds);
			if (nResult != 0) return -90;
			return 0;
		}

		/// <summary>KSNET카드원장조회</summary>
		public int KSNET카드원장조회(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			int nResult = 0;
			string szQuery = string.Empty;
			// Same substring filter as the card ledger read, applied to card_no of the card table
			// named in the FROM clause.
			string szCardNo = GetParamString(odParams, "card_no").Replace("'", "''");
			if (!string.IsNullOrEmpty(szCardNo))
			{
				szCardNo = " and card_no like '%" + szCardNo + "%'";
			}

			szQuery = string.Format(@"   
                SELECT CARD_INI
                  ,CARD_NO
                  ,CONTRACT_ID
                  ,CLASS
                  ,CORP_NAME
                  ,CORP_BIZ_NO
                  ,CORP_NO
                  ,ESTB_NO
                  ,CUST_NO
                  ,BEFORE_CARD
                  ,USER_NO
                  ,USER_NAME
                  ,LAST_INFO_UPD_DT
                  ,LAST_BILL_UPD_DT
                  ,LAST_APPR_UPD_DT
                  ,LAST_APPR_BUY_UPD_DT
                  ,LAST_LIMIT_UPD_DT
              FROM GKSNET_CARD
                   WHERE 1=1
                        {0}
		         ", szCardNo);

			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			nResult = ExecuteReader(szQuery, out ds);
			if (nResult != 0) return -90;
			return 0;
		}

		/// <summary>KSNET카드원장갱신</summary>
		public int KSNET카드원장갱신(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			int nResult = 0;
			string szQuery = string.Empty;
			// Same single-column date update as the card ledger update, but the row is chosen by
			// CARD_NO.
			string szCard_no = GetParamString(odParams, "card_no").Replace("'", "''");
			string szCard_column = GetParamString(odParams, "card_column");
			string szCard_date = GetParamString(odParams, "card_date").Replace("'", "''");
			if (!string.IsNullOrEmpty(szCard_column))
			{
				szCard_column = szCard_column + " = '" + szCard_date + "'";
			}

			szQuery = string.Format(@"   
                UPDATE GKSNET_CARD SET
                    {0}
                WHERE 1=1
                    AND CARD_NO = '{1}'
            ", szCard_column, szCard_no);

			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			nResult = ExecuteNonQuery(szQuery, out nResult);
			if (nResult != 0) return -90;
			return 0;
		}

		/// <summary>ERP_DSN조회</summary>
		public int ERP_DSN조회(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			int nResult = 0;
			string szQuery = string.Empty;
			// Returns every row of GERP_DSN_INFO. PWD matches an entry of the encrypted-column
			// list and is decrypted when M_CRYPTO is set, while SUB_PWD matches none and is
			// returned as stored.
			szQuery = string.Format(@"   
                SELECT 
                    CONTRACT_ID,
                    CONNECT_TYPE,
                    DB_TYPE,
                    DSN,
                    UID,
                    PWD,
                    REMOTE_YN,
                    REMOTE_URI,
                    SAP_APPLICATIONNAME,
                    SAP_APPLICATIONSERVER,
                    SAP_CLIENT,
                    SAP_USER,
                    SAP_PASSWORD,
                    SAP_SYSTEM,
                    SAP_SYSTEMNUMBER,
                    SAP_LANGUAGE,
                    SAP_MESSAGESERVER,
                    SAP_GROUPNAME,
                    FILE_RECV_PATH,
                    FILE_RECV_BACKYN,
                    FILE_SEND_PATH,
                    FILE_EXTENSION,
                    FILE_HEADERYN,
                    FILE_SEPARATOR,
                    FILE_CRYPTO,
                    FILE_REMOTE_URI,
                    IP,
                    PORT,
                    SUB_DB_USE_YN,
                    SUB_DB_TYPE,
                    SUB_DSN,
                    SUB_UID,
                    SUB_PWD
                FROM GERP_DSN_INFO
            ");
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			nResult = ExecuteReader(szQuery, out ds);
			if (nResult != 0) return -90;
			return 0;
		}

		/// <summary>타ERP연동기업번호조회</summary>
		public int 타ERP연동기업번호조회(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			int nResult = 0;
			string szQuery = string.Empty;
			// Returns each contract_id found in GONLINE_INFO once, through GROUP BY.
			szQuery = string.Format(@"   
                SELECT 
                    contract_id 
                FROM GONLINE_INFO
                    GROUP BY contract_id
            ");

			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			nResult = ExecuteReader(szQuery, out ds);
			if (nResult != 0) return -90;
			return 0;
		}

		/// <summary>타ERP연동테이블목록조회</summary>
		public int 타ERP연동테이블목록조회(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			// contract_id is required; its absence sets a message naming the field and returns -1.
			string szContract_id = GetParamString(odParams, "contract_id");
			if (string.IsNullOrEmpty(szContract_id))
			{
				_szLastErrorMessage = "필수입력 항목이 없습니다.\n[contract_id]";
				return -1;
			}

			szContract_id = szContract_id.Replace("'", "''");
			// Joins each mapped table to its service row so SERVICE_NM is included, and sorts by
			// the service's SORT_ORDER.
			string szQuery = string.Format(@"   
                SELECT 
                    a.CONTRACT_ID,
                    a.SERVICE_ID,
                    b.SERVICE_NM,
                    a.TABLE_NM,
                    a.TABLE_NM_MAP,
                    a.SRFC_NM,
                    a.RRFC_NM,
                    a.OP_TYPE
                FROM 
                    GERP_MAP_TABLE a,
                    GERP_SERVICE b
                WHERE 
                    a.SERVICE_ID = b.SERVICE_ID
                AND CONTRACT_ID = '{0}'
                ORDER BY b.SORT_ORDER
                ", szContract_id);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			int nResult = ExecuteReader(szQuery, out ds);
			if (nResult != 0)
			{
				return -90;
			}

			return 0;
		}

		/// <summary>타ERP연동컬럼조회</summary>
		public int 타ERP연동컬럼조회(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			string szContract_id = GetParamString(odParams, "contract_id");
			// Both contract_id and table_nm are required, each with its own message; either one
			// missing returns -1.
			if (string.IsNullOrEmpty(szContract_id))
			{
				_szLastErrorMessage = "필수입력 항목이 없습니다.\n[contract_id]";
				return -1;
			}

			string szTable_nm = GetParamString(odParams, "table_nm");
			if (string.IsNullOrEmpty(szTable_nm))
			{
				_szLastErrorMessage = "필수입력 항목이 없습니다.\n[table_nm]";
				return -1;
			}

			szContract_id = szContract_id.Replace("'", "''");
			szTable_nm = szTable_nm.Replace("'", "''");
			// Joins the caller's column mapping with the column definitions on table and column
			// name, so COL_PK_YN and COL_LEN come from GERP_TABLE_DTL.
			string szQuery = string.Format(@"   
                SELECT 
                    b.CONTRACT_ID,
                    b.SERVICE_ID,
                    b.TABLE_NM,
                    b.COL_NM,
                    b.COL_NM_MAP,
                    b.COL_INIT_VALUE,
                    b.COL_FIXED_VALUE,
                    b.COL_COND_VALUE,
                    b.COL_CHECK_LEN,
                    a.COL_PK_YN,
                    a.COL_LEN
                FROM 
                    GERP_TABLE_DTL a, 
                    GERP_MAP_TABLE_DTL b
                WHERE 
                    a.TABLE_NM = b.TABLE_NM
                AND a.COL_NM = b.COL_NM
                AND b.CONTRACT_ID = '{0}'
                AND b.TABLE_NM = '{1}'
                ", szContract_id, szTable_nm);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			int nResult = ExecuteReader(szQuery, out ds);
			if (nResult != 0)
			{
				return -90;
			}

			return 0;
		}

		/// <summary>타ERP연동테이블컬럼조회</summary>
		public int 타ERP연동테이블컬럼조회(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			int nResult = 0;
			string szQuery = string.Empty;
			string szErpTableNm = string.Empty;
			// Lists the columns of the named table from information_schema.columns in their
			// declared order, so it needs a back end that provides that view.
			szErpTableNm = GetParamString(odParams, "erp_table_nm").Replace("'", "''");
			szQuery = string.Format(@"
                            
                SELECT 
                    COLUMN_NAME 
                FROM information_schema.columns 
                    where table_name = '{0}' 
                order by ORDINAL_POSITION
            ", szErpTableNm);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			nResult = ExecuteReader(szQuery, out ds);
			if (nResult != 0) return -90;
			return 0;
		}

		/// <summary>타ERP연동테이블상세조회</summary>
		public int 타ERP연동테이블상세조회(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			int nResult = 0;
			string szQuery = string.Empty;
			string szErpTableNm = string.Empty;
			string szErpContractId = string.Empty;
			// Returns every column of a caller-named table; erp_table_nm is spliced as the table
			// name, and erp_contract_id adds an equality filter on contract_id when given.
			szErpTableNm = GetParamString(odParams, "erp_table_nm");
			szErpContractId = GetParamString(odParams, "erp_contract_id").Replace("'", "''");
			if (!string.IsNullOrEmpty(szErpContractId))
			{
				szErpContractId = "and contract_id ='" + szErpContractId + "'";
			}

			szQuery = string.Format(@"
                            
                select 
                  *
                from {0}
                    where 1=1
                    {1}
            ", szErpTableNm, szErpContractId);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			nResult = ExecuteReader(szQuery, out ds);
			if (nResult != 0) return -90;
			return 0;
		}

		public int 타ERP연동정보등록(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			int nResult = 0;
			string szQuery = string.Empty;
			// Runs the statement text in erp_sql as given, as a single write; an empty erp_sql
			// returns -1.
			szQuery = GetParamString(odParams, "erp_sql");
			if (string.IsNullOrEmpty(szQuery))
			{
				_szLastErrorMessage = "필수입력 항목이 없습니다.\n[erp_sql]";
				return -1;
			}

			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			nResult = ExecuteNonQuery(szQuery, out nResult);
			if (nResult != 0) return -90;
			return 0;
		}

		public int 쿼리실행(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			// sql must hold a string array; other types read as null and return -1.
			string[] szQuery = odParams["sql"] as string[];
			if (szQuery == null)
			{
				_szLastErrorMessage = "필수입력 항목이 없습니다.\n[sql]";
				return -1;
			}

			// On SQLite the array overload rewrites the caller's array in place before running the
			// batch.
			int nResult = ExecuteNonQuery(szQuery);
			if (nResult != 0) return -90;
			return nResult;
		}

		public int 영림원ERP연동서비스목록조회(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			int nResult = 0;
			string szQuery = string.Empty;
			// Takes no inputs; returns the service rows whose SERVICE_ID is in the fixed list,
			// sorted by SORT_ORDER. This method and the next skip the query trace.
			szQuery = string.Format(@"
             select SERVICE_ID, SERVICE_NM
                from GERP_SERVICE
                where SERVICE_ID in
             (
                '01R00015',
                '01R00016',
                '01S00001',
                '01S00002',
                '01S00003',
                '01S00015',
                '01S00016',
                '01S00021',            
                '01S00031',
                '02S00001',
                '02S00003'
            )
            order by SORT_ORDER asc");

			nResult = ExecuteReader(szQuery, out ds);
			if (nResult != 0) return -90;
			return 0;
		}

		public int 더존ERP연동서비스목록조회(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			int nResult = 0;
			string szQuery = string.Empty;
			// Returns only rows whose SERVICE_ID equals '0', sorted by SORT_ORDER.
			szQuery = string.Format(@"
             select SERVICE_ID, SERVICE_NM
                from GERP_SERVICE
                where SERVICE_ID = '0'
                order by SORT_ORDER asc");

			nResult = ExecuteReader(szQuery, out ds);
			if (nResult != 0) return -90;
			return 0;
		}

		/// <summary>스케줄러로그조회</summary>
		public int 스케줄러로그조회(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			int nResult = 0;
			string szQuery = string.Empty;
			string szQ = string.Empty;
			string szContractId = string.Empty;
			string szStartDate = string.Empty;
			string szEndDate = string.Empty;
			// Reads GLOG rows ordered by date and time; contract_id is optional and matched
			// exactly.
			szContractId = GetParamString(odParams, "contract_id").Replace("'", "''");
			szStartDate = GetParamString(odParams, "start_date").Replace("'", "''");
			szEndDate = GetParamString(odParams, "end_date").Replace("'", "''");

			// The date range applies only when both bounds are given and is inclusive; with one
			// bound missing, dates are not filtered at all.
			if (!string.IsNullOrEmpty(szStartDate) && !string.IsNullOrEmpty(szEndDate))
			{
				szQ = "AND ( log_date >= '" + szStartDate + "' AND log_date <= '" + szEndDate + "' )";
			}

			if (!string.IsNullOrEmpty(szContractId))
			{
				szContractId = "AND contract_id = '" + szContractId + "' ";
			}

			szQuery = string.Format(@"
                            
                SELECT LOG_DATE
                      ,LOG_TIME
                      ,LOG_TIME_MSEC
                      ,LOG_LEVEL
                      ,CONTRACT_ID
                      ,BANK_USER_ID
                      ,USER_IP
                      ,MESSAGE
                FROM GLOG
                    WHERE 1=1
                    {0}
                    {1}
                order by log_date, log_time
            ", szQ, szContractId);

			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			nResult = ExecuteReader(szQuery, out ds);
			if (nResult != 0) return -90;
			return 0;
		}

		/// <summary>스케줄러로그건수조회</summary>
		public int 스케줄러로그건수조회(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			int nResult = 0;
			string szQuery = string.Empty;
			string szQ = string.Empty;
			string szContractId = string.Empty;
			string szStartDate = string.Empty;
			string szEndDate = string.Empty;
			// Counts GLOG rows with the same filters as the log read, returning the count in
			// column cnt of ds, not as the return value.
			szContractId = GetParamString(odParams, "contract_id").Replace("'", "''");
			szStartDate = GetParamString(odParams, "start_date").Replace("'", "''");
			szEndDate = GetParamString(odParams, "end_date").Replace("'", "''");

			if (!string.IsNullOrEmpty(szStartDate) && !string.IsNullOrEmpty(szEndDate))
			{
				szQ = "AND ( log_date >= '" + szStartDate + "' AND log_date <= '" + szEndDate + "' )";
			}

			if (!string.IsNullOrEmpty(szContractId))
			{
				szContractId = "AND contract_id = '" + szContractId + "' ";
			}

			szQuery = string.Format(@"
                            
                SELECT COUNT(*) as cnt
                FROM GLOG
                    WHERE 1=1
                    {0}
                    {1}
            ", szQ, szContractId);

			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			nResult = ExecuteReader(szQuery, out ds);
			if (nResult != 0) return -90;
			return 0;
		}

		/// <summary>스케줄러로그삭제</summary>
		public int 스케줄러로그삭제(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			int nResult = 0;
			string szQuery = string.Empty;
			string szQ = string.Empty;
			string szContractId = string.Empty;
			string szStartDate = string.Empty;
			string szEndDate = string.Empty;
			// Deletes GLOG rows with the same filters as the log read; with no inputs every row is
			// deleted.
			szContractId = GetParamString(odParams, "contract_id").Replace("'", "''");
			szStartDate = GetParamString(odParams, "start_date").Replace("'", "''");
			szEndDate = GetParamString(odParams, "end_date").Replace("'", "''");

			if (!string.IsNullOrEmpty(szStartDate) && !string.IsNullOrEmpty(szEndDate))
			{
				szQ = "AND ( log_date >= '" + szStartDate + "' AND log_date <= '" + szEndDate + "' )";
			}

			if (!string.IsNullOrEmpty(szContractId))
			{
				szContractId = "AND contract_id = '" + szContractId + "' ";
			}

			szQuery = string.Format(@"
                            
                DELETE
                FROM GLOG
                    WHERE 1=1
                    {0}
                    {1}
            ", szQ, szContractId);

			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			nResult = ExecuteNonQuery(szQuery, out nResult);
			if (nResult != 0) return -90;
			return 0;
		}

		/// <summary>스케줄러로그테이블삭제생성</summary>
		public int 스케줄러로그테이블삭제생성(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			int nResult = 0;
			string szQuery = string.Empty;
			// Empties glog with TRUNCATE and returns -1 rather than -90 on failure, which Execute
			// still reports as -4.
			szQuery = string.Format(@"         
                TRUNCATE TABLE glog
            ");

			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			nResult = ExecuteNonQuery(szQuery, out nResult);
			if (nResult != 0) return -1;
			return 0;
		}

		/// <summary>아마란스로그조회</summary>
		public int 아마란스로그조회(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			// Reads GAPI_SRLOG rows newest first. Unlike the GLOG services, each date bound
			// applies on its own, and service_type matches the end of api_code after "::".
			string szContractId = GetParamString(odParams, "contract_id");
			string szStartDate = GetParamString(odParams, "start_date");
			string szEndDate = GetParamString(odParams, "end_date");
			string szApiURL = GetParamString(odParams, "service_type");
			string szQ = string.Empty;
			if (!string.IsNullOrEmpty(szContractId))
			{
				szContractId = szContractId.Replace("'", "''");
				szQ += string.Format(" AND contract_id = '{0}'", szContractId);
			}

			if (!string.IsNullOrEmpty(szStartDate))
			{
				szStartDate = szStartDate.Replace("'", "''");
				szQ += string.Format(" AND log_date >= '{0}'", szStartDate);
			}

			if (!string.IsNullOrEmpty(szEndDate))
			{
				szEndDate = szEndDate.Replace("'", "''");
				szQ += string.Format(" AND log_date <= '{0}'", szEndDate);
			}

			// For example, service_type "X" adds "AND api_code like '%::X'", matching codes such
			// as "A::X" but not "A::XY".
			if (!string.IsNullOrEmpty(szApiURL))
			{
				szApiURL = szApiURL.Replace("'", "''");
				szQ += string.Format(" AND api_code like '%::{0}'", szApiURL);
			}

			string szQuery = string.Format(@"
                SELECT 
                    CONTRACT_ID     as contract_id
                    ,GUBUN          as gubun
                    ,LOG_DATE       as log_date
                    ,LOG_TIME_MSEC  as log_time_msec
                    ,AMA10_ID       as ama10_id
                    ,API_CODE       as api_code
                    ,API_URL        as api_url
                    ,LOG_STIME      as log_stime
                    ,LOG_SMESSAGE   as log_smessage
                    ,LOG_RTIME      as log_rtime
                    ,LOG_RMESSAGE   as log_rmessage
                FROM
                    GAPI_SRLOG
                WHERE 
                    1=1
                    {0}
                ORDER BY log_date desc, log_time_msec desc
            ", szQ);

			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			int nResult = ExecuteReader(szQuery, out ds);
			if (nResult != 0)
			{
				return -90;
			}

			return 0;
		}

		/// <summary>아마란스로그개수조회</summary>
		public int 아마란스로그개수조회(ObjectDictionary odParams, out DataSet ds)
		{
			// Counts the log rows with the same four filters and returns the count itself, so
			// Execute passes it through as its return value; ds also keeps the count row.
			ds = null;
			string szContractId = GetParamString(odParams, "contract_id");
			string szStartDate = GetParamString(odParams, "start_date");
			string szEndDate = GetParamString(odParams, "end_date");
			string szApiURL = GetParamString(odParams, "service_type");
			string szQ = string.Empty;
			if (!string.IsNullOrEmpty(szContractId))
			{
				szContractId = szContractId.Replace("'", "''");
				szQ += string.Format(" AND contract_id = '{0}'", szContractId);
			}

			if (!string.IsNullOrEmpty(szStartDate))
			{
				szStartDate = szStartDate.Replace("'", "''");
				szQ += string.Format(" AND log_date >= '{0}'", szStartDate);
			}

			if (!string.IsNullOrEmpty(szEndDate))
			{
				szEndDate = szEndDate.Replace("'", "''");
				szQ += string.Format(" AND log_date <= '{0}'", szEndDate);
			}

			if (!string.IsNullOrEmpty(szApiURL))
			{
				szApiURL = szApiURL.Replace("'", "''");
				szQ += string.Format(" AND api_code like '%::{0}'", szApiURL);
			}

			string szQuery = string.Format(@"
                SELECT 
                    count(*) as count
                FROM
                    GAPI_SRLOG
                WHERE 
                    1=1
                    {0}
            ", szQ);

			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			int nResult = ExecuteReader(szQuery, out ds);
			// A failed read or a result without a row or without a count column returns -90 before
			// the value is read.
			if (nResult != 0 || ds.Tables.Count < 1 || ds.Tables[0].Rows.Count < 1 || !ds.Tables[0].Columns.Contains("count"))
			{
				return -90;
			}

			// An empty count text is treated as 0 before int.Parse runs.
			string szCount = ds.Tables[0].Rows[0]["count"].ToString();
			if (szCount == string.Empty)
			{
				szCount = "0";
			}

			return int.Parse(szCount);
		}

		/// <summary>아마란스로그삭제</summary>
		public int 아마란스로그삭제(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			// Deletes the log rows with the same filters and returns the number removed; with no
			// inputs every row is deleted.
			string szContractId = GetParamString(odParams, "contract_id");
			string szStartDate = GetParamString(odParams, "start_date");
			string szEndDate = GetParamString(odParams, "end_date");
			string szApiURL = GetParamString(odParams, "service_type");
			string szQ = string.Empty;
			if (!string.IsNullOrEmpty(szContractId))
			{
				szContractId = szContractId.Replace("'", "''");
				szQ += string.Format(" AND contract_id = '{0}'", szContractId);
			}

			if (!string.IsNullOrEmpty(szStartDate))
			{
				szStartDate = szStartDate.Replace("'", "''");
				szQ += string.Format(" AND log_date >= '{0}'", szStartDate);
			}

			if (!string.IsNullOrEmpty(szEndDate))
			{
				szEndDate = szEndDate.Replace("'", "''");
				szQ += string.Format(" AND log_date <= '{0}'", szEndDate);
			}

			if (!string.IsNullOrEmpty(szApiURL))
			{
				szApiURL = szApiURL.Replace("'", "''");
				szQ += string.Format(" AND api_code like '%::{0}'", szApiURL);
			}

			string szQuery = string.Format(@"
                DELETE FROM 
                    GAPI_SRLOG
                WHERE 
                    1=1
                    {0}
            ", szQ);

			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			int nEffectRow = 0;
			int nResult = ExecuteNonQuery(szQuery, out nEffectRow);
			if (nResult != 0)
			{
				return -90;
			}

			return nEffectRow;
		}

		/// <summary>아마란스로그전체삭제</summary>
		public int 아마란스로그전체삭제(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			// Empties gapi_srlog and returns the manager's code directly, so a failure comes back
			// with the manager's own value instead of -90; the row count is not used.
			string szQuery = string.Format("TRUNCATE TABLE gapi_srlog");
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			int nEffectRow = -1;
			return ExecuteNonQuery(szQuery, out nEffectRow);
		}

		/// <summary>설정변경로그조회</summary>
		public int 설정변경로그조회(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			int nResult = 0;
			string szQuery = string.Empty;
			string szQ = string.Empty;
			string szContractId = string.Empty;
			string szStartDate = string.Empty;
			string szEndDate = string.Empty;
			// Reads gtrack_log rows ordered by date and time, with the same optional contract
			// filter and both-bounds date range as the GLOG read.
			szContractId = GetParamString(odParams, "contract_id").Replace("'", "''");
			szStartDate = GetParamString(odParams, "start_date").Replace("'", "''");
			szEndDate = GetParamString(odParams, "end_date").Replace("'", "''");

			if (!string.IsNullOrEmpty(szStartDate) && !string.IsNullOrEmpty(szEndDate))
			{
				szQ = "AND ( log_date >= '" + szStartDate + "' AND log_date <= '" + szEndDate + "' )";
			}

			if (!string.IsNullOrEmpty(szContractId))
			{
				szContractId = "AND contract_id = '" + szContractId + "' ";
			}

			szQuery = string.Format(@"
                            
                select 
                    log_date,
                    log_time,
                    contract_id,
                    bank_user_id,
                    user_ip,
                    message,
                    config_info1,
                    config_info2,
                    config_info3,
                    config_info4,
                    menu_name,
                    menu_id
                from gtrack_log
                    where 1=1
                    {0}
                    {1}
                order by log_date, log_time
            ", szQ, szContractId);

			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			nResult = ExecuteReader(szQuery, out ds);
			if (nResult != 0) return -90;
			return 0;
		}

		/// <summary>상세정보조회</summary>
		public int 상세정보조회(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			int nResult = 0;
			string szQuery = string.Empty;
			string szQ = string.Empty;
			string szLog_time = string.Empty;
			string szContractId = string.Empty;
			string szStartDate = string.Empty;
			string szEndDate = string.Empty;
			// Same read of gtrack_log as 설정변경로그조회, with an extra exact match on log_time when it
			// is given.
			szContractId = GetParamString(odParams, "contract_id").Replace("'", "''");
			szStartDate = GetParamString(odParams, "start_date").Replace("'", "''");
			szEndDate = GetParamString(odParams, "end_date").Replace("'", "''");
			szLog_time = GetParamString(odParams, "log_time").Replace("'", "''");

			if (!string.IsNullOrEmpty(szContractId))
			{
				szContractId = "AND contract_id = '" + szContractId + "' ";
			}

			if (!string.IsNullOrEmpty(szStartDate) && !string.IsNullOrEmpty(szEndDate))
			{
				szQ = "AND log_date >= '" + szStartDate + "' AND log_date <= '" + szEndDate + "' ";
			}

			if (!string.IsNullOrEmpty(szLog_time))
			{
				szLog_time = "AND log_time = '" + szLog_time + "' ";
			}

			szQuery = string.Format(@"
                            
                select 
                    log_date,
                    log_time,
                    contract_id,
                    bank_user_id,
                    user_ip,
                    message,
                    config_info1,
                    config_info2,
                    config_info3,
                    config_info4,
                    menu_name,
                    menu_id
                from gtrack_log
                    where 1=1
                    {0}
                    {1}
                    {2}
                order by log_date, log_time
            ", szQ, szLog_time, szContractId);

			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			nResult = ExecuteReader(szQuery, out ds);
			if (nResult != 0) return -90;
			return 0;
		}

		/// <summary>MSSQL버전조회</summary>
		public int MSSQL버전조회(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			int nResult = 0;
			string szQuery = string.Empty;
			// Returns the server's version text from @@version, a SQL Server variable, as a single
			// unnamed column.
			szQuery = string.Format(@"       
               select @@version
            ");
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			nResult = ExecuteReader(szQuery, out ds);
			if (nResult != 0) return -90;
			return 0;
		}

		/// <summary>DATABASE별사이즈조회</summary>
		public int DATABASE별사이즈조회(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			int nResult = 0;
			string szQuery = string.Empty;
			// Runs DBCC SQLPERF(LOGSPACE), which reports transaction-log size and percent used for
			// each database on a SQL Server instance.
			szQuery = string.Format(@"       
               dbcc sqlperf(logspace)
            ");
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			nResult = ExecuteReader(szQuery, out ds);
			if (nResult != 0) return -90;
			return 0;
		}

		/// <summary>DZICUBE정보조회</summary>
		public int DZICUBE정보조회(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			int nResult = 0;
			string szQuery = string.Empty;
			// Runs sp_helpdb for the database named in the statement; it is a SQL Server procedure
			// and may return more than one result set.
			szQuery = string.Format(@"       
               sp_helpdb dzicube
            ");
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			nResult = ExecuteReader(szQuery, out ds);
			if (nResult != 0) return -90;
			return 0;
		}

		/// <summary>DZICUBE테이블사이즈정보조회</summary>
		public int DZICUBE테이블사이즈정보조회(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			int nResult = 0;
			string szQuery = string.Empty;
			// Sizes each user table from sysindexes rows with indid 0, 1 or 255, where reserved
			// counts 8 KB pages. For example, 2048 reserved pages give 2048 × 8192 / 1024 = 16384
			// KB, and × 0.001 gives 16.384, which STR rounds to "16MB". Names are cut to 30
			// characters, and rows are sorted largest first.
			szQuery = string.Format(@"       
                select 
                  convert(varchar(30), MIN(o.name)) as t_name, 
                  LTRIM(STR(SUM(reserved) * 8192.0 / 1024.0, 15, 0) + 'KB') as t_size,
                  LTRIM(STR((SUM(reserved) * 8192.0 / 1024.0) * 0.001, 15, 0) + 'MB') as m_size 
                from sysindexes i 
                    inner join sysobjects o On o.id = i.id 
                where i.indid in (0, 1, 255) 
                    and o.xtype = 'U' 
                        group by i.id 
                    order by SUM(reserved) * 8192.0 / 1024.0 desc
            ");
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			nResult = ExecuteReader(szQuery, out ds);
			if (nResult != 0) return -90;
			return 0;
		}

		/// <summary>펌뱅킹로그조회</summary>
		public int 펌뱅킹로그조회(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			int nResult = 0;
			string szQuery = string.Empty;
			string szSubQuery = string.Empty;

			// Both fromDate and toDate are required and each returns -1 with its own message; the
			// range on EXPIRE_DATE is inclusive, and this method skips the query trace.
			string szFromDate = GetParamString(odParams, "fromDate").Replace("'", "''");
			string szToDate = GetParamString(odParams, "toDate").Replace("'", "''");

			if (string.IsNullOrEmpty(szFromDate))
			{
				_szLastErrorMessage = "필수입력 항목이 없습니다.\n[fromDate]";
				return -1;
			}

			if (string.IsNullOrEmpty(szToDate))
			{
				_szLastErrorMessage = "필수입력 항목이 없습니다.\n[toDate]";
				return -1;
			}
			szSubQuery = "AND ( EXPIRE_DATE >= '" + szFromDate + "' AND EXPIRE_DATE <= '" + szToDate + "' )";
			szQuery = string.Format(@"       
                SELECT *
                FROM GFB_SRLOG
                    WHERE 1=1
                    {0}
                ORDER BY EXPIRE_DATE DESC
            ", szSubQuery);

			nResult = ExecuteReader(szQuery, out ds);
			if (nResult != 0) return -90;
			return 0;
		}

		/// <summary>펌뱅킹_서비스전문정보조회</summary>
		public int 펌뱅킹_서비스전문정보조회(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			int nResult = 0;
			string szRequestSql, szResponseSql;
			DataSet dsResponse = null;

			szRequestSql = string.Empty;

			// The four inputs are checked in order and return -1 to -4 respectively, each setting
			// a message naming the missing field.
			string szBankId = GetParamString(odParams, "bank_id").Replace("'", "''");

			if (string.IsNullOrEmpty(szBankId))
			{
				_szLastErrorMessage = "필수입력 항목이 없습니다.\n[bank_id]";
				return -1;
			}

			string szBankingTypeId = GetParamString(odParams, "banking_type_id").Replace("'", "''");
			if (string.IsNullOrEmpty(szBankingTypeId))
			{
				_szLastErrorMessage = "필수입력 항목이 없습니다.\n[banking_type_id]";
				return -2;
			}

			string szSrType = GetParamString(odParams, "sr_type").Replace("'", "''");
			if (string.IsNullOrEmpty(szSrType))
			{
				_szLastErrorMessage = "필수입력 항목이 없습니다.\n[sr_type]";
				return -3;
			}

			string szServiceCd = GetParamString(odParams, "service_cd").Replace("'", "''");
			if (string.IsNullOrEmpty(szServiceCd))
			{
				_szLastErrorMessage = "필수입력 항목이 없습니다.\n[service_cd]";
				return -4;
			}

			// The first query uses only bank_id and banking_type_id, while the second also filters
			// on service_cd and sr_type and is sorted by 순번, the renamed data_no.
			szRequestSql = string.Format(@"
                SELECT 
	                  data_no AS 순번
	                , data_nm AS 항목
	                , data_type AS 형식
	                , data_len AS 길이
	                , data_desc AS 설명
                FROM
	                gfb_service_cdata
                WHERE
	                bank_id = '{0}'
	                AND banking_type_id = '{1}'
            ", szBankId, szBankingTypeId);

			szResponseSql = string.Format(@"
                SELECT 
	                  data_no AS 순번
	                , data_nm AS 항목
	                , data_type AS 형식
	                , data_len AS 길이
	                , data_desc AS 설명
                FROM
	                gfb_service_pdata
                WHERE
	                bank_id = '{0}'
	                AND banking_type_id = '{1}'
	                AND service_cd = '{2}'
	                AND sr_type = '{3}'

                ORDER BY 
	                순번 ASC
            ", szBankId, szBankingTypeId, szServiceCd, szSrType);

			// Request
			nResult = ExecuteReader(szRequestSql, out ds);
			if (nResult != 0) return -90;
			else
			{
				// The first table is renamed firmLogInfo, so callers can find it by name once the
				// second table is added.
				if (ds.Tables[0] != null)
				{
					ds.Tables[0].TableName = "firmLogInfo";
				}

				// Response
				nResult = ExecuteReader(szResponseSql, out dsResponse);
				if (nResult != 0) return -90;
				else
				{
					if (dsResponse.Tables[0] != null)
					{
						// A DataTable can belong to only one DataSet, so the second result is
						// copied before being added and then renamed firmLogInfo_dtl; ds ends with
						// two tables.
						ds.Tables.Add(dsResponse.Tables[0].Copy());
						ds.Tables[1].TableName = "firmLogInfo_dtl";
					}

					return 0;
				}
			}
		}

		/// <summary>기업별환경설정</summary>
		public int 기업별환경설정조회(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			int nResult = 0;
			string szQuery = string.Empty;
			// Reads CONFIG_INFO for one contract; with CONTRACT_ID empty the filter compares with
			// '' and normally returns no rows.
			string szContractId = GetParamString(odParams, "CONTRACT_ID").Replace("'", "''");
			szQuery = string.Format(@"   
                        SELECT CONFIG_INFO 
                            FROM GSYS_ENV_CO
                        WHERE CONTRACT_ID = '{0}' ", szContractId);

			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			nResult = ExecuteReader(szQuery, out ds);
			if (nResult != 0) return -90;
			return 0;
		}

		/// <summary>기업별환경설정저장</summary>
		public int 기업별환경설정저장(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			int nResult = 0;
			string szQuery = string.Empty;
			// Both CONFIG_INFO and CONTRACT_ID are required. The statement is an UPDATE only, so a
			// contract with no GSYS_ENV_CO row is left unchanged and the method still returns 0.
			string szConfigInfo = GetParamString(odParams, "CONFIG_INFO").Replace("'", "''");
			string szContractId = GetParamString(odParams, "CONTRACT_ID").Replace("'", "''");
			if (string.IsNullOrEmpty(szConfigInfo))
			{
				_szLastErrorMessage = "필수입력 항목이 없습니다.\n[CONFIG_INFO]";
				return -1;
			}

			if (string.IsNullOrEmpty(szContractId))
			{
				_szLastErrorMessage = "필수입력 항목이 없습니다.\n[CONTRACT_ID]";
				return -1;
			}

			szQuery = string.Format(@" 
                            UPDATE GSYS_ENV_CO
                            SET CONFIG_INFO ='{0}'
                            WHERE CONTRACT_ID = '{1}'  "
				, szConfigInfo, szContractId);

			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			nResult = ExecuteNonQuery(szQuery, out nResult);
			if (nResult != 0) return -90;
			return 0;
		}

		/// <summary>맞춤서비스조회</summary>
		public int 맞춤서비스조회(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			int nResult = 0;
			string szQuery = string.Empty;
			string szSubQuery = string.Empty;
			// Lists contract and service-code pairs, filtered by contract when CONTRACT_ID is
			// given and sorted by contract.
			string szContractId = GetParamString(odParams, "CONTRACT_ID").Replace("'", "''");
			if (!string.IsNullOrEmpty(szContractId))
			{
				szSubQuery = "AND contract_id = '" + szContractId + "'";
			}

			szQuery = string.Format(@"   
                SELECT 
                    contract_id,
                    service_cd
                FROM GCUSTSVC_AUTH_INFO
                    WHERE 1=1
                    {0}
                    ORDER BY contract_id ASC
            ", szSubQuery);

			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			nResult = ExecuteReader(szQuery, out ds);
			if (nResult != 0) return -90;
			return 0;
		}

		/// <summary>맞춤서비스등록</summary>
		public int 맞춤서비스등록(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			int nResult = 0;
			string szQuery = string.Empty;
			// Both contract_id and service_cd are required, and each missing one returns -1 with
			// its own message.
			string szContractId = GetParamString(odParams, "contract_id").Replace("'", "''");
			string szServiceCd = GetParamString(odParams, "service_cd").Replace("'", "''");
			if (string.IsNullOrEmpty(szContractId))
			{
				_szLastErrorMessage = "필수입력 항목이 없습니다.\n[contract_id]";
				return -1;
			}
			else if (string.IsNullOrEmpty(szServiceCd))
			{
				_szLastErrorMessage = "필수입력 항목이 없습니다.\n[service_cd]";
				return -1;
			}

			// The INSERT lists no columns, so it depends on GCUSTSVC_AUTH_INFO having exactly
			// these two columns in this order.
			szQuery = string.Format(@"
                        INSERT INTO GCUSTSVC_AUTH_INFO VALUES ('{0}', '{1}')", szContractId, szServiceCd);

			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			nResult = ExecuteNonQuery(szQuery, out nResult);
			if (nResult != 0) return -90;
			return 0;
		}

		/// <summary>맞춤서비스삭제</summary>
		public int 맞춤서비스삭제(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			int nResult = 0;
			string szQuery = string.Empty;
			// Removes one contract and service-code pair; both inputs are required, as in the
			// insert above.
			string szContractId = GetParamString(odParams, "contract_id").Replace("'", "''");
			string szServiceCd = GetParamString(odParams, "service_cd").Replace("'", "''");
			if (string.IsNullOrEmpty(szContractId))
			{
				_szLastErrorMessage = "필수입력 항목이 없습니다.\n[contract_id]";
				return -1;
			}
			else if (string.IsNullOrEmpty(szServiceCd))
			{
				_szLastErrorMessage = "필수입력 항목이 없습니다.\n[service_cd]";
				return -1;
			}

			szQuery = string.Format(@"
                        DELETE FROM GCUSTSVC_AUTH_INFO
                            WHERE 1=1
                                AND CONTRACT_ID = '{0}'
                                AND SERVICE_CD = '{1}'", szContractId, szServiceCd);

			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			nResult = ExecuteNonQuery(szQuery, out nResult);
			if (nResult != 0) return -90;
			return 0;
		}

		public int 맞춤서비스삭제일괄(ObjectDictionary odParams, out DataSet ds)
		{
			ds = null;
			int nResult = 0;
			string szQuery = string.Empty;
			// Runs the statement text in sql as given; string.Format with "{0}" returns that text
			// unchanged, and an empty value returns -1.
			string szSubQuery = GetParamString(odParams, "sql");
			if (string.IsNullOrEmpty(szSubQuery))
			{
				_szLastErrorMessage = "필수입력 항목이 없습니다.\n[sql]";
				return -1;
			}

			szQuery = string.Format(@"{0}", szSubQuery);

			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			System.Diagnostics.Trace.WriteLine("szQuery:" + szQuery);
			System.Diagnostics.Trace.WriteLine("------------------------------------------------------------------");
			nResult = ExecuteNonQuery(szQuery, out nResult);
			if (nResult != 0) return -90;
			return 0;
		}
		#endregion
	}
}
