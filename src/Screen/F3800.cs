/*
 * Lets the user pick a contract, see its stored ODBC connection settings, connect to that ERP
 * database, and then browse its mapped ERP tables with optional filters. Page one is filled from
 * the DSN table loaded in F3800_Load. 연결처리 opens a local or remote ODBC manager and picks a
 * DBService subclass by database type, then StartInitPage2 switches to page two. Page two lists
 * the contract's mapped services and builds a condition grid that joins live ERP column info with
 * the stored column mapping. It then counts and fetches rows through dbService. The two managers,
 * dbService and isConnected are shared state: each connect replaces them, and going back or
 * closing the form closes the managers.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AlriLor.RENSANEX.Common.Data;
using AlriLor.RENSANEX.Global;
using AlriLor.Properties;
using AlriLor.Screen.Base;

namespace AlriLor.Screen
{
    public partial class F3800 : FormScreenBase
    {
        #region Variable

        /// <summary>
        /// Name of the check box column in the condition grid. The condition tables have no column
        /// of this name, so the check state is read from the grid cells. grdERPCondition_CellClick
        /// flips it by hand because the column is read-only.
        /// </summary>
        private const string CHECK_COLUMN = "S";
        private const int ROW_LIMIT = 500;

        /// <summary>
        /// Rows loaded by ERP_DSN조회 in F3800_Load. The contract combo is built from them, and each
        /// selection looks up its row by contract_id.
        /// </summary>
        private DataTable _dtDSN정보 = null;

        /// <summary>
        /// Chosen in 연결처리 from the database type text. Every page-two query goes through it, so a
        /// connect must succeed before page two can load anything.
        /// </summary>
        private DBService dbService = null;
        /// <summary>
        /// Local ODBC manager. Because CloseOdbcManager runs before each connect, at most one of
        /// this field and _odbcRemoteDBM is non-null afterwards.
        /// </summary>
        private AlriLor.RENSANEX.Database.DatabaseManager _odbcDBM = null;
        /// <summary>
        /// Manager opened through the remote server; it is set only when the remote radio button is
        /// checked at connect time.
        /// </summary>
        private global::RENSANEX.Database.Management.DatabaseManager _odbcRemoteDBM = null;

        /// <summary>
        /// Background of the ERP-side columns in the condition grid. CellFormatting applies it
        /// again unless the row is highlighted yellow.
        /// </summary>
        private readonly System.Drawing.Color COLOR_ERP = Color.FromArgb(214, 255, 255);
        /// <summary>
        /// Background of the mapped-column side of the condition grid, kept the same way as
        /// COLOR_ERP.
        /// </summary>
        private readonly System.Drawing.Color COLOR_INS = Color.FromArgb(250, 246, 200);
        /// <summary>
        /// Same as the designer's initial SplitterDistance. It is used when the side bar reopens
        /// with no saved width and on double-click.
        /// </summary>
        private const int DEFAULT_SPLIT_DISTANCE = 420;

        /// <summary>
        /// Result of the last connection test. cboERP서비스_DrawItem reads it to skip table lookups,
        /// and clears it on a socket error so later items are drawn red without querying.
        /// </summary>
        private bool isConnected = false;

        #endregion Variable

        #region Declare

        public F3800()
        {
            // The designer controls must exist before InitPage1 and InitPage2 bind their
            // placeholder data sources and add the grid columns and handlers.
            InitializeComponent();

            InitPage1();
            // InitPage2 attaches the grid event handlers with +=, so it runs only here, once per
            // form.
            InitPage2();
        }

        #endregion Declare

        #region IScreen 인터페이스 구현부
        /**
		 * <summary>
		 * 화면코드를 조회하는 메서드입니다.
		 * </summary>
		 * 
		 * <returns>string : 화면코드</returns>
		 */
        public override string GetScreenCode()
        {
            return "3800";
        }

        /**
		 * <summary>
		 * 화면이름을 조회하는 메서드입니다.
		 * </summary>
		 * 
		 * <returns>string : 화면이름</returns>
		 */
        public override string GetScreenName()
        {
            return "[F3800] ERP DB연결(ODBC)";
        }

        /**
		 * <summary>
		 * 화면 설명을 조회하는 메서드입니다.
		 * </summary>
		 * 
		 * <returns>string : 화면 설명</returns>
		 */
        public override string GetScreenDescription()
        {
            return "ERP 데이터베이스를 연결합니다.";
        }
        #endregion IScreen 인터페이스 구현부

        #region DSN

        /// <summary>
        /// Column names of the DSN rows. This screen reads contract_id and connect_type, plus the
        /// ODBC fields db_type, dsn, uid, pwd, remote_yn and remote_uri.
        /// </summary>
        private static class TBL_DSN정보
        {
            public const string CONTRACT_ID = "contract_id";                    // 계약ID
            public const string CONNECT_TYPE = "connect_type";                  // 외부ERP연결유형코드
            public const string DB_TYPE = "db_type";                            // DB유형
            public const string DSN = "dsn";                                    // DSN
            public const string UID = "uid";                                    // 권한ID
            public const string PWD = "pwd";                                    // 비밀번호
            public const string REMOTE_YN = "remote_yn";                        // 원격서버사용여부
            public const string REMOTE_URI = "remote_uri";                      // 원격서버주소
            public const string SAP_APPLICATIONNAME = "sap_applicationname";    // SAP연동프로그램명
            public const string SAP_APPLICATIONSERVER = "sap_applicationserver";    // SAP운영서버IP
            public const string SAP_CLIENT = "sap_client";                      // SAP접속사용자거래처
            public const string SAP_USER = "sap_user";                          // SAP접속사용자아이디
            public const string SAP_PASSWORD = "sap_password";                  // SAP접속사용자패스워드
            public const string SAP_SYSTEM = "sap_system";                      // SAP시스템명
            public const string SAP_SYSTEMNUMBER = "sap_systemnumber";          // SAP시스템번호
            public const string SAP_LANGUAGE = "sap_language";                  // SAP사용언어코드
            public const string SAP_MESSAGESERVER = "sap_messageserver";        // 메시지서버명
            public const string SAP_GROUPNAME = "sap_groupname";                // 그룹서버명
            public const string FILE_RECV_PATH = "file_recv_path";              // 파일수신경로
            public const string FILE_RECV_BACKYN = "file_recv_backyn";          // 파일수신백업여부
            public const string FILE_SEND_PATH = "file_send_path";              // 파일발신경로
            public const string FILE_EXTENSION = "file_extension";              // 파일형식
            public const string FILE_HEADERYN = "file_headeryn";                // 파일헤더사용여부
            public const string FILE_SEPARATOR = "file_separator";              // 파일구분자
            public const string FILE_CRYPTO = "file_crypto";                    // 파일암호화방식
            public const string FILE_REMOTE_URI = "file_remote_uri";            // 파일원격서버
            public const string IP = "ip";                                      // IP
            public const string PORT = "port";                                  // port
            public const string SUB_DB_USE_YN = "sub_db_use_yn";                // 백업DB사용여부
            public const string SUB_DB_TYPE = "sub_db_type";                    // 백업DB형식
            public const string SUB_DSN = "sub_dsn";                            // 백업DSN
            public const string SUB_UID = "sub_uid";                            // 백업권한ID
            public const string SUB_PWD = "sub_pwd";                            // 백업비밀번호

            /// <summary>
            /// Builds an empty table with every listed column; Columns.Add(name) types each one as
            /// string.
            /// </summary>
            public static DataTable CreateDataTable()
            {
                DataTable dt = new DataTable();
                dt.Columns.Add(CONTRACT_ID);
                dt.Columns.Add(CONNECT_TYPE);
                dt.Columns.Add(DB_TYPE);
                dt.Columns.Add(DSN);
                dt.Columns.Add(UID);
                dt.Columns.Add(PWD);
                dt.Columns.Add(REMOTE_YN);
                dt.Columns.Add(REMOTE_URI);
                dt.Columns.Add(SAP_APPLICATIONNAME);
                dt.Columns.Add(SAP_APPLICATIONSERVER);
                dt.Columns.Add(SAP_CLIENT);
                dt.Columns.Add(SAP_USER);
                dt.Columns.Add(SAP_PASSWORD);
                dt.Columns.Add(SAP_SYSTEM);
                dt.Columns.Add(SAP_SYSTEMNUMBER);
                dt.Columns.Add(SAP_LANGUAGE);
                dt.Columns.Add(SAP_MESSAGESERVER);
                dt.Columns.Add(SAP_GROUPNAME);
                dt.Columns.Add(FILE_RECV_PATH);
                dt.Columns.Add(FILE_RECV_BACKYN);
                dt.Columns.Add(FILE_SEND_PATH);
                dt.Columns.Add(FILE_EXTENSION);
                dt.Columns.Add(FILE_HEADERYN);
                dt.Columns.Add(FILE_SEPARATOR);
                dt.Columns.Add(FILE_CRYPTO);
                dt.Columns.Add(FILE_REMOTE_URI);
                dt.Columns.Add(IP);
                dt.Columns.Add(PORT);
                dt.Columns.Add(SUB_DB_USE_YN);
                dt.Columns.Add(SUB_DB_TYPE);
                dt.Columns.Add(SUB_DSN);
                dt.Columns.Add(SUB_UID);
                dt.Columns.Add(SUB_PWD);

                return dt;
            }
        }

        /// <summary>
        /// Schema of the condition grid's data: four ERP-side columns from GetERPTableInfo, three
        /// mapped columns from the stored mapping, and three editable filter values. The DBService
        /// queries read only ERP컬럼명 and the three values from checked rows.
        /// </summary>
        private static class TBL_조회조건
        {
            public const string ERP컬럼명 = "ERP컬럼명";
            public const string ERP컬럼PK = "ERP컬럼PK";
            public const string ERP컬럼TYPE = "ERP컬럼TYPE";
            public const string ERP컬럼NULLABLE = "ERP컬럼NULLABLE";
            public const string INS컬럼명 = "INS컬럼명";
            public const string INS컬럼PK = "INS컬럼PK";
            public const string INS컬럼TYPE = "INS컬럼TYPE";
            public const string 조건값 = "조건값";
            public const string 시작값 = "시작값";
            public const string 종료값 = "종료값";

            public static DataTable CreateDataTable()
            {
                DataTable dt = new DataTable();
                dt.Columns.Add(ERP컬럼명);
                dt.Columns.Add(ERP컬럼PK);
                dt.Columns.Add(ERP컬럼TYPE);
                dt.Columns.Add(ERP컬럼NULLABLE);
                dt.Columns.Add(INS컬럼명);
                dt.Columns.Add(INS컬럼PK);
                dt.Columns.Add(INS컬럼TYPE);
                dt.Columns.Add(조건값);
                dt.Columns.Add(시작값);
                dt.Columns.Add(종료값);

                return dt;
            }
        }

        /// <summary>
        /// Columns of a mapped service row. InitCboERP서비스 adds a display column to this schema so
        /// each combo row carries the whole service record.
        /// </summary>
        private static class TBL_ERP연동테이블정보
        {
            public const string CONTRACT_ID = "contract_id";
            public const string SERVICE_ID = "service_id";
            public const string SERVICE_NM = "service_nm";
            public const string TABLE_NM = "table_nm";
            public const string TABLE_NM_MAP = "table_nm_map";
            public const string SRFC_NM = "srfc_nm";
            public const string RRFC_NM = "rrfc_nm";
            public const string OP_TYPE = "op_type";

            public static DataTable CreateDataTable()
            {
                DataTable dt = new DataTable();
                dt.Columns.Add(CONTRACT_ID);
                dt.Columns.Add(SERVICE_NM);
                dt.Columns.Add(SERVICE_ID);
                dt.Columns.Add(TABLE_NM);
                dt.Columns.Add(TABLE_NM_MAP);
                dt.Columns.Add(SRFC_NM);
                dt.Columns.Add(RRFC_NM);
                dt.Columns.Add(OP_TYPE);

                return dt;
            }
        }

        /// <summary>
        /// Column names of the stored mapping returned by 타ERP연동컬럼조회. SetGrdERPCondition matches
        /// col_nm_map to ERP column names and reads col_nm, col_pk_yn and col_len.
        /// </summary>
        private static class TBL_ERP연동컬럼정보
        {
            public const string CONTRACT_ID = "contract_id";
            public const string SERVICE_ID = "service_id";
            public const string TABLE_NM = "table_nm";
            public const string COL_NM = "col_nm";
            public const string COL_NM_MAP = "col_nm_map";
            public const string COL_INIT_VALUE = "col_init_value";
            public const string COL_FIXED_VALUE = "col_fixed_value";
            public const string COL_COND_VALUE = "col_cond_value";
            public const string COL_CHECK_LEN = "col_check_len";
            public const string COL_PK_YN = "col_pk_yn";
            public const string COL_LEN = "col_len";

            public static DataTable CreateDataTable()
            {
                DataTable dt = new DataTable();
                dt.Columns.Add(CONTRACT_ID);
                dt.Columns.Add(SERVICE_ID);
                dt.Columns.Add(TABLE_NM);
                dt.Columns.Add(COL_NM);
                dt.Columns.Add(COL_NM_MAP);
                dt.Columns.Add(COL_INIT_VALUE);
                dt.Columns.Add(COL_FIXED_VALUE);
                dt.Columns.Add(COL_COND_VALUE);
                dt.Columns.Add(COL_CHECK_LEN);
                dt.Columns.Add(COL_PK_YN);
                dt.Columns.Add(COL_LEN);

                return dt;
            }
        }

        /// <summary>
        /// Common shape returned by every GetERPTableInfo, one row per ERP column. The base
        /// DBService version fills only COLUMN_NAME.
        /// </summary>
        private static class TBL_ERP컬럼정보
        {
            public const string COLUMN_NAME = "COLUMN_NAME";
            public const string COLUMN_KEY = "COLUMN_KEY";
            public const string COLUMN_TYPE = "COLUMN_TYPE";
            public const string IS_NULLABLE = "IS_NULLABLE";

            public static DataTable CreateDataTable()
            {
                DataTable dt = new DataTable();
                dt.Columns.Add(COLUMN_NAME);
                dt.Columns.Add(COLUMN_KEY);
                dt.Columns.Add(COLUMN_TYPE);
                dt.Columns.Add(IS_NULLABLE);

                return dt;
            }
        }

        #endregion DSN

        #region Private Event

        protected override void OnClosed(EventArgs e)
        {
            try
            {
                // The base close runs first, then both ODBC managers are closed. Errors only go to
                // the trace because the form is already closing.
                base.OnClosed(e);
                CloseOdbcManager();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
        }

        private void F3800_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The designer sets KeyPreview, so the form sees these keys before the focused
                // control. Ctrl+Shift+F opens the popup on either page.
                if(e.Control && e.Shift && e.KeyCode == Keys.F)
                {
                    Show복호화팝업();
                    return;
                }

                if(pnlPage1.Visible)
                {
                    // Enter on page one runs the same steps as btn연결_Click: connect, confirm, then
                    // load page two for the selected contract. A failed connect throws before the
                    // message and the page switch.
                    if(e.KeyCode == Keys.Return)
                    {
                        연결처리();
                        GApplication.MessageBox("정상적으로 연결되었습니다.");

                        string contractId = GetCbo기업번호SelectedValue();
                        StartInitPage2(contractId);
                    }
                    else if (e.Control && e.Shift && e.KeyCode == Keys.D)
                    {
                        // 자료조회비밀번호 복사하기
                        패스워드클립보드복사처리();
                    }
                }
                else if(pnlPage2.Visible)
                {
                    // Enter on page two runs the filtered query, as the 조회 button does.
                    if(e.KeyCode == Keys.Return)
                    {
                        ERP테이블조회처리();
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                GApplication.MessageBoxStop(ex.Message);
            }
        }

        /// <summary>
        /// Runs ERP_DSN조회 with no parameters and returns its first table. A negative return, a null
        /// data set or no tables throws, with the service's last error appended when it has one.
        /// </summary>
        public DataTable GetDBDSN정보()
        {
            DataSet ds = null;
            ObjectDictionary objectDictionary = new ObjectDictionary();

            int ret = GDBService.Execute("ERP_DSN조회", objectDictionary, out ds);
            
            if (ret < 0 || ds == null || ds.Tables.Count < 1)
            {
                string errorMessage = "ERP DSN조회 중 오류가 발생하였습니다.";
                
                if (!string.IsNullOrEmpty(GDBService.LastErrorMessage))
                {
                    errorMessage += (Environment.NewLine + GDBService.LastErrorMessage);
                }

                throw new Exception(errorMessage);
            }

            return ds.Tables[0];
        }

        /// <summary>
        /// Loads the mapped services of one contract. The failure rule is the same as in
        /// GetDBDSN정보.
        /// </summary>
        public DataTable GetDBERP연동테이블조회(string contractId)
        {
            DataSet ds = null;
            ObjectDictionary objectDictionary = new ObjectDictionary();

            objectDictionary.Add("contract_id", contractId);
            int ret = GDBService.Execute("타ERP연동테이블목록조회", objectDictionary, out ds);

            if (ret < 0 || ds == null || ds.Tables.Count < 1)
            {
                string errorMessage = "ERP연동테이블목록조회 중 오류가 발생하였습니다.";

                if (!string.IsNullOrEmpty(GDBService.LastErrorMessage))
                {
                    errorMessage += (Environment.NewLine + GDBService.LastErrorMessage);
                }

                throw new Exception(errorMessage);
            }

            return ds.Tables[0];
        }

        /// <summary>
        /// Loads the stored column mapping of one contract and table. If any row's col_cond_value
        /// holds a PK definition, col_pk_yn is rewritten for every row.
        /// </summary>
        public DataTable GetDBERP연동컬럼조회(string contractId, string tableName)
        {
            DataSet ds = null;
            ObjectDictionary objectDictionary = new ObjectDictionary();

            objectDictionary.Add("contract_id", contractId);
            objectDictionary.Add("table_nm", tableName);
            int ret = GDBService.Execute("타ERP연동컬럼조회", objectDictionary, out ds);

            if (ret < 0 || ds == null || ds.Tables.Count < 1)
            {
                string errorMessage = "ERP연동테이블목록조회 중 오류가 발생하였습니다.";

                if (!string.IsNullOrEmpty(GDBService.LastErrorMessage))
                {
                    errorMessage += (Environment.NewLine + GDBService.LastErrorMessage);
                }

                throw new Exception(errorMessage);
            }

            DataTable dtERP연동컬럼정보 = ds.Tables[0];

            // PK 정보를 파싱 후 치환
            Regex pkRegex = new Regex(@"[\s]*\@PKDEF[\s]*\[[\s]*(?<PKDEF>(.)*?)[\s]*\][\s]*", RegexOptions.Singleline);
            bool hasGeneratedKey = false;
            ObjectDictionary pkDef = new ObjectDictionary();
            // Every row is scanned and the keys of all rows are pooled, so a definition may sit on
            // any row. Within one row only the first match is used.
            foreach(DataRow dr in dtERP연동컬럼정보.Rows)
            {
                string invisibleData = dr["col_cond_value"].ToString();
                MatchCollection matches = pkRegex.Matches(invisibleData);
                if (matches.Count > 0)
                {
                    hasGeneratedKey = true;
                    string[] pkkeys = matches[0].Groups["PKDEF"].ToString().Split(',');

                    foreach (string pkkey in pkkeys)
                    {
                        // Keys are trimmed and upper-cased, so "item_cd , lot_no" gives ITEM_CD
                        // and LOT_NO. Empty entries from stray commas are dropped.
                        string key = pkkey.Trim().ToUpper();
                        if (!string.IsNullOrEmpty(key)) pkDef.Add(key, "");
                    }
                }
            }

            // PK 정보를 치환한 경우에만 적용
            if (hasGeneratedKey)
            {
                // A row is set to Y only when its col_nm, compared as stored, equals one of the
                // upper-cased keys; every other row becomes N. A table with no definition keeps
                // its stored flags.
                foreach (DataRow dr in dtERP연동컬럼정보.Rows)
                {
                    string name = dr["col_nm"].ToString();
                    if (pkDef.ContainsKey(name))
                    {
                        dr["col_pk_yn"] = "Y";
                    }
                    else
                    {
                        dr["col_pk_yn"] = "N";
                    }
                }
            }

            return dtERP연동컬럼정보;
        }
        #endregion Private Event

        #region Page1 Event

        private void F3800_Load(object sender, EventArgs e)
        {
            try
            {
                // The DSN table must be loaded before StartInitPage1 fills the contract combo from
                // it. If loading fails, the placeholder combo stays and the error is shown.
                _dtDSN정보 = GetDBDSN정보();
                StartInitPage1();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                GApplication.MessageBoxStop(ex.Message);
            }
        }
        private void btn연결_Click(object sender, EventArgs e)
        {
            try
            {
                // 연결처리 throws on any failure, so the success message and the page switch are
                // reached only with a working connection.
                연결처리();
                GApplication.MessageBox("정상적으로 연결되었습니다.");

                string contractId = GetCbo기업번호SelectedValue();
                StartInitPage2(contractId);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                GApplication.MessageBoxStop(ex.Message);
            }
        }

        private void cbo기업번호_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The placeholder entry (value -1) gives an empty id, and SetPnlODBC(null) then
                // blanks every ODBC field.
                string contractId = GetCbo기업번호SelectedValue();
                DataRow drDSN정보 = null;

                if (contractId == string.Empty)
                {
                    drDSN정보 = null;
                }
                else
                {
                    // The contract id is matched as text in a DataTable filter expression; for id
                    // 1001 the filter reads contract_id = '1001'.
                    DataRow[] foundRows = _dtDSN정보.Select(string.Format("{0} = '{1}'", TBL_DSN정보.CONTRACT_ID, contractId));
                    SetTbx외부ERP연결형식(foundRows[0][TBL_DSN정보.CONNECT_TYPE].ToString());

                    if (foundRows.Length == 0)
                    {
                        drDSN정보 = null;
                    }
                    else
                    {
                        drDSN정보 = foundRows[0];
                    }
                }

                SetPnlODBC(drDSN정보);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                GApplication.MessageBoxStop(ex.Message);
            }
        }
        private void linkODBC_Click(object sender, EventArgs e)
        {
            // odbcad32.exe is the Windows ODBC Data Source Administrator, where the local DSNs
            // that the help text asks for are set up.
            Process.Start("odbcad32.exe");
        }

        #endregion Page1 Event

        #region Page1 Method

        private void StartInitPage1()
        {
            // Shows page one first, then fills the contract combo from _dtDSN정보, which must
            // already be loaded.
            ShowPage1();
            UpDateCbo기업번호();
        }

        private void UpDateCbo기업번호()
        {
            SetCbo기업번호(_dtDSN정보);
        }

        /// <summary>
        /// Opens a new ODBC connection from the values shown on page one and picks the DBService
        /// for its database type. It throws on a missing remote server, a failed test or an unknown
        /// type. The cursor is reset in finally whatever happens.
        /// </summary>
        private void 연결처리()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // A new connection replaces the one page 2 holds, which is closed first.
                CloseOdbcManager();
                string connectType = GetTbx외부ERP연결형식();
                string dbType = GetTbx데이터베이스형식();
                string dsn = GetTbxDSN();
                string uid = GetTbxUserID();
                string pwd = GetTbxPassword();
                string remoteUri = GetTbx원격서버();
                // The radio button decides remote or local, while remoteUri depends on the Tag
                // flag from SetTbx원격서버. If 사용 is checked for a contract stored with remote_yn N,
                // remoteUri is null and the connect stops with 등록된 원격서버가 없습니다.
                bool isRemote = GetRdo원격서버사용여부();

                if(isRemote)
                {
                    if (remoteUri == null)
                    {
                        isConnected = false;
                        throw new Exception("등록된 원격서버가 없습니다.");
                    }
                    isConnected = GDBManage.ODBCTestConnection(remoteUri, dsn, uid, pwd, out _odbcRemoteDBM);
                }
                else
                {
                    // Each call assigns only one of the two out parameters; the other manager
                    // stays null from CloseOdbcManager.
                    isConnected = GDBManage.ODBCTestConnection(dsn, uid, pwd, out _odbcDBM);
                }

                if (!isConnected)
                {
                    throw new Exception(string.Format("연결에 실패하였습니다.{0}네트워크상태 및 연결정보를 확인해주세요.", Environment.NewLine));
                }

                // STANDARD is treated as MSSQL. Only the manager just opened is non-null, so each
                // ternary passes that manager to the new service. For an unknown type the opened
                // manager stays in its field until CloseOdbcManager runs.
                switch (dbType)
                {
                    case "STANDARD":
                    case "MSSQL":
                        dbService = _odbcDBM != null ? new MSSQLService(_odbcDBM) : new MSSQLService(_odbcRemoteDBM);
                        break;
                    case "MYSQL":
                        dbService = _odbcDBM != null ? new MySQLService(_odbcDBM) : new MySQLService(_odbcRemoteDBM);
                        break;
                    case "ORACLE":
                        dbService = _odbcDBM != null ? new OracleService(_odbcDBM) : new OracleService(_odbcRemoteDBM);
                        break;
                    default:
                        throw new Exception(string.Format("사용할 수 없는 DBMS입니다.({0})", dbType));
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// [Ctrl]+[Shift]+[D] 이벤트
        /// </summary>
        private void 패스워드클립보드복사처리()
        {
            // GetTbxPassword returns the decrypted text kept in the Tag, not the masked dots. With
            // an empty password nothing is copied and no message appears.
            string pwd = GetTbxPassword();
            if(!string.IsNullOrEmpty(pwd))
            {
                Clipboard.SetText(pwd);
                GApplication.MessageBox("정상적으로 복사되었습니다.");
            }
        }

        /// <summary>
        /// Skips a manager that is already null, so it can run before each connect, on Prev and on
        /// close.
        /// </summary>
        private void CloseOdbcManager()
        {
            if (_odbcDBM != null)
            {
                _odbcDBM.Close();
                _odbcDBM = null;
            }

            if (_odbcRemoteDBM != null)
            {
                _odbcRemoteDBM.Close();
                _odbcRemoteDBM = null;
            }
        }
        #endregion Page1 Method

        #region Page1 UI Method
        public void ShowPage1()
        {
            pnlPage1.Show();
            pnlPage2.Hide();

            // The Prev button sits in page two's header, so it is hidden while page one shows.
            btnPrev.Hide();
        }

        public void InitPage1()
        {
            InitCbo기업번호();

            InitTbx외부ERP연결형식();

            InitPnlODBC();
        }

        public void InitCbo기업번호()
        {
            // One-row placeholder source with a long value column. -1 marks "no contract", and
            // GetCbo기업번호SelectedValue turns it into an empty id.
            DataTable dtCbo기업번호 = new DataTable();
            dtCbo기업번호.Columns.Add("display");
            dtCbo기업번호.Columns.Add("value", typeof(long));

            dtCbo기업번호.Rows.Add("- 없음 -", -1);

            cbo기업번호.DisplayMember = "display";
            cbo기업번호.ValueMember = "value";
            cbo기업번호.DataSource = dtCbo기업번호;
        }

        public void InitTbx외부ERP연결형식()
        {
            tbx외부ERP연결형식.Text = string.Empty;
        }

        public void InitPnlODBC()
        {
            InitTbx데이터베이스형식();

            InitTbxDSN();

            InitTbxUserID();

            InitTbxPassword();

            InitTbx원격서버();
        }

        public void InitTbx데이터베이스형식()
        {
            tbx데이터베이스형식.Text = string.Empty;
        }

        public void InitTbxDSN()
        {
            tbxDSN.Text = string.Empty;
        }

        public void InitTbxUserID()
        {
            tbxUserID.Text = string.Empty;
        }

        public void InitTbxPassword()
        {
            // The Tag holds the decrypted password that GetTbxPassword returns, so it is cleared
            // together with the masked text.
            tbxPassword.Text = string.Empty;
            tbxPassword.Tag = string.Empty;
        }

        public void InitTbx원격서버()
        {
            tbx원격서버.Text = string.Empty;
            // The Tag holds the Y/N remote flag read by GetTbx원격서버 and GetTbx원격서버사용여부.
            tbx원격서버.Tag = string.Empty;
        }

        public void SetCbo기업번호(DataTable dt기업번호)
        {
            // A null table resets to the placeholder. Otherwise the bound source is copied and
            // cleared to keep its display/value schema, then refilled.
            if(dt기업번호 == null)
            {
                InitCbo기업번호();
            }
            else
            {
                DataTable dtCbo기업번호 = (cbo기업번호.DataSource as DataTable).Copy();

                dtCbo기업번호.Clear();

                DataTable dt = dt기업번호.Copy();

                // With no contracts, the single placeholder row is shown.
                if (dt.Rows.Count <= 0)
                {
                    DataRow dr = dtCbo기업번호.Rows.Add();
                    dr["display"] = "- 없음 -";
                    dr["value"] = -1;
                }
                else
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        string contractId = dr[TBL_DSN정보.CONTRACT_ID].ToString();
                        DataRow drNew = dtCbo기업번호.Rows.Add();
                        // A row with no contract id becomes an empty-text entry with value -1,
                        // which reads back as no contract.
                        if (string.IsNullOrEmpty(contractId))
                        {
                            drNew["display"] = string.Empty;
                            drNew["value"] = -1;
                        }
                        else
                        {
                            drNew["display"] = contractId;
                            // long.Parse throws on a non-numeric id, and the exception reaches the
                            // caller's handler.
                            drNew["value"] = long.Parse(contractId);
                        }
                    }

                    // Sorting on the long value gives numeric order: ids 30 and 4 list as 4 then
                    // 30, not in text order.
                    dtCbo기업번호.DefaultView.Sort = "value asc";
                }

                cbo기업번호.DataSource = dtCbo기업번호;
            }
        }

        public void SetTbx외부ERP연결형식(string 외부ERP연결형식)
        {
            tbx외부ERP연결형식.Text = 외부ERP연결형식;
        }

        /// <summary>
        /// Copies the ODBC fields of one DSN row into page one. A null row leaves every value
        /// empty, so the password shows no dots and the remote flag becomes N.
        /// </summary>
        public void SetPnlODBC(DataRow dsn정보)
        {
            string dbType = string.Empty;
            string dsn = string.Empty;
            string uid = string.Empty;
            string pwd = string.Empty;
            string remoteYN = string.Empty;
            string remoteUri = string.Empty;

            if (dsn정보 != null)
            {
                dbType = dsn정보[TBL_DSN정보.DB_TYPE].ToString();
                dsn = dsn정보[TBL_DSN정보.DSN].ToString();
                uid = dsn정보[TBL_DSN정보.UID].ToString();
                pwd = dsn정보[TBL_DSN정보.PWD].ToString();
                remoteYN = dsn정보[TBL_DSN정보.REMOTE_YN].ToString();
                remoteUri = dsn정보[TBL_DSN정보.REMOTE_URI].ToString();
            }

            SetTbx데이터베이스형식(dbType);

            SetTbxDSN(dsn);

            SetTbxUserID(uid);

            SetTbxPassword(pwd);

            SetTbx원격서버(remoteYN, remoteUri);

            // The radio starts from the stored flag, but the user may change it; 연결처리 reads the
            // radio, not the flag.
            SetRdo원격서버(remoteYN == "Y");
        }

        public void SetTbx데이터베이스형식(string 데이터베이스형식)
        {
            tbx데이터베이스형식.Text = 데이터베이스형식;
        }

        public void SetTbxDSN(string dsn)
        {
            tbxDSN.Text = dsn;
        }

        public void SetTbxUserID(string userId)
        {
            tbxUserID.Text = userId;
        }

        public void SetTbxPassword(string password)
        {
            // The stored password is decrypted here. The box shows one ● per decrypted character,
            // so a six-character password shows ●●●●●●, and the plain text is kept in the Tag.
            string decPW = GCrypto.M_CRYPTO.DecryptString(password);
            int decPWLength = decPW.Length;

            tbxPassword.Text = new String('●', decPWLength);
            tbxPassword.Tag = decPW;
        }

        public void SetTbx원격서버(string 원격서버사용여부, string 원격서버)
        {
            // Any flag other than Y, including an empty one, is stored in the Tag as N and shown
            // as 사용안함.
            if(원격서버사용여부 == "Y")
            {
                tbx원격서버.Text = 원격서버;
            }
            else
            {
                원격서버사용여부 = "N";
                tbx원격서버.Text = "사용안함";
            }

            tbx원격서버.Tag = 원격서버사용여부;
        }

        public void SetRdo원격서버(bool 원격서버사용여부)
        {
            rdo원격서버사용.Checked = 원격서버사용여부;
            rdo원격서버사용안함.Checked = !원격서버사용여부;
        }

        public string GetCbo기업번호SelectedValue()
        {
            try
            {
                // The value is parsed and -1 is mapped to an empty string. Any parse failure, such
                // as a missing selection, also returns an empty string, so callers test only for
                // string.Empty.
                int val = int.Parse(cbo기업번호.SelectedValue.ToString());

                if (val == -1)
                {
                    return string.Empty;
                }
                return val.ToString();
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
        public string GetTbx외부ERP연결형식()
        {
            return tbx외부ERP연결형식.Text;
        }
        public string GetTbx데이터베이스형식()
        {
            return tbx데이터베이스형식.Text;
        }
        public string GetTbxDSN()
        {
            return tbxDSN.Text;
        }
        public string GetTbxUserID()
        {
            return tbxUserID.Text;
        }
        public string GetTbxPassword()
        {
            // Reads the Tag, never the masked text; a missing Tag gives an empty string.
            string pwd = tbxPassword.Tag as string;

            if(pwd == null)
            {
                pwd = string.Empty;
            }

            return pwd;
        }

        public string GetTbx원격서버()
        {
            // The shown URI is returned only when the Tag flag is Y; null tells 연결처리 that no
            // remote server is stored.
            string 원격서버사용여부 = tbx원격서버.Tag as string;

            if (원격서버사용여부 != "Y")
            {
                return null;
            }

            return tbx원격서버.Text;
        }

        public bool GetTbx원격서버사용여부()
        {
            // Reads the stored flag, unlike GetRdo원격서버사용여부, which reads the user's radio choice.
            string 원격서버사용여부 = tbx원격서버.Tag as string;

            if (원격서버사용여부 == "Y")
            {
                return true;
            }

            return false;
        }

        public bool GetRdo원격서버사용여부()
        {
            if(rdo원격서버사용.Checked)
            {
                return true;
            }

            return false;
        }

        public void Show복호화팝업()
        {
            ScreenOption so = new ScreenOption();
            ScreenResult sr;

            // Opens screen 3801 with default options; its result is not used.
            GApplication.LoadScreen(3801, so, out sr);
        }
        #endregion Page1 UI Method

        #region Page2 Event

        private void cboERP테이블_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Declared outside the try so the catch can still label the grid with the table that
            // failed.
            string tableNameMap = string.Empty;
            try
            {
                DataRow drCboERP서비스SelectedValue = GetCboERP서비스SelectedValue();
                DataTable dtERP컬럼정보;
                DataTable dtERP연동컬럼;

                // The placeholder (index 0) gives a null row, which clears the label and the
                // condition grid.
                if(drCboERP서비스SelectedValue == null)
                {
                    tableNameMap = string.Empty;
                    dtERP컬럼정보 = null;
                    dtERP연동컬럼 = null;
                }
                else
                {
                    string contractId = drCboERP서비스SelectedValue[TBL_ERP연동테이블정보.CONTRACT_ID].ToString();
                    string tableName = drCboERP서비스SelectedValue[TBL_ERP연동테이블정보.TABLE_NM].ToString();
                    tableNameMap = drCboERP서비스SelectedValue[TBL_ERP연동테이블정보.TABLE_NM_MAP].ToString();

                    // A null dbService, as before any connect, throws here and lands in the catch
                    // below.
                    dtERP컬럼정보 = dbService.GetERPTableInfo(tableNameMap);

                    // An empty column list means the table is missing or not readable on this
                    // connection. The label and grid are set before the throw, and the catch
                    // repeats that and shows the message.
                    if(dtERP컬럼정보.Rows.Count <= 0)
                    {
                        SetLb조건테이블명(tableNameMap);
                        SetGrdERPCondition(null, null);
                        throw new Exception(string.Format("ERP DB에 해당 테이블의 접금권한이 없거나 테이블이 존재하지 않습니다.({0})", tableNameMap));
                    }

                    // The stored mapping is looked up by table_nm, while the ERP column info uses
                    // table_nm_map.
                    dtERP연동컬럼 = GetDBERP연동컬럼조회(contractId, tableName);
                }

                SetLb조건테이블명(tableNameMap);
                SetGrdERPCondition(dtERP컬럼정보, dtERP연동컬럼);
            }
            catch (Exception ex)
            {
                // On any failure the label keeps the table name and the grid is emptied, so rows
                // from the previous service do not stay.
                SetLb조건테이블명(tableNameMap);
                SetGrdERPCondition(null, null);

                Trace.WriteLine(ex.Message);
                GApplication.MessageBoxStop(ex.Message);
            }
        }

        private void btnERP조회_Click(object sender, EventArgs e)
        {
            try
            {
                ERP테이블조회처리();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                GApplication.MessageBoxStop(ex.Message);
            }
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            try
            {
                // The connection is closed before going back, so page one always reconnects
                // through 연결처리.
                CloseOdbcManager();
                ShowPage1();
            }
            catch(Exception ex)
            {
                Trace.WriteLine(ex.Message);
                GApplication.MessageBoxStop(ex.Message);
            }
        }

        private void grdERPCondition_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                DataGridView dgv = sender as DataGridView;

                if (dgv == null) return;

                int rowIndex = e.RowIndex;
                int colIndex = e.ColumnIndex;

                if(rowIndex < 0 || colIndex < 0)
                {
                    return;
                }
                // The view is copied to a table on every call and indexed by rowIndex. This
                // matches the grid row because sorting is disabled on every column.
                DataTable dt = (dgv.DataSource as DataTable).DefaultView.ToTable();

                string colName = dgv.Columns[colIndex].DataPropertyName;

                switch (colName)
                {
                    case TBL_조회조건.ERP컬럼PK:
                    case TBL_조회조건.ERP컬럼명:
                    case TBL_조회조건.ERP컬럼TYPE:
                    case TBL_조회조건.ERP컬럼NULLABLE:
                        // CellStyle already includes the row style, so a row set yellow by the
                        // check toggle keeps its highlight. Other rows get the ERP colour.
                        if (!(e.CellStyle.BackColor == Color.Yellow || e.CellStyle.BackColor == Color.FromName("Yellow")))
                        {
                            e.CellStyle.BackColor = COLOR_ERP;
                        }
                        // A Y flag gives bold text in RGB(31,80,181); anything else gives regular
                        // black text.
                        if (dt.Rows[rowIndex][TBL_조회조건.ERP컬럼PK].ToString() == "Y")
                        {
                            e.CellStyle.Font = new Font("굴림", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
                            e.CellStyle.ForeColor = Color.FromArgb(31, 80, 181);
                        }
                        else
                        {
                            e.CellStyle.Font = new Font("굴림", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
                            e.CellStyle.ForeColor = Color.Black;
                        }
                        break;
                    // Same rule for the mapped columns, keyed on their own PK flag. That flag
                    // comes from col_pk_yn and may have been rewritten from a @PKDEF definition.
                    case TBL_조회조건.INS컬럼PK:
                    case TBL_조회조건.INS컬럼명:
                    case TBL_조회조건.INS컬럼TYPE:
                        if (!(e.CellStyle.BackColor == Color.Yellow || e.CellStyle.BackColor == Color.FromName("Yellow")))
                        {
                            e.CellStyle.BackColor = COLOR_INS;
                        }
                        if (dt.Rows[rowIndex][TBL_조회조건.INS컬럼PK].ToString() == "Y")
                        {
                            e.CellStyle.Font = new Font("굴림", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
                            e.CellStyle.ForeColor = Color.FromArgb(31, 80, 181);
                        }
                        else
                        {
                            e.CellStyle.Font = new Font("굴림", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
                            e.CellStyle.ForeColor = Color.Black;
                        }
                        break;
                    default:
                        break;
                }

            }
            catch(Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
        }

        private void BindCompleteGridViewNumbering(object sender, DataGridViewBindingCompleteEventArgs args)
        {
            try
            {
                // Numbers the row headers from 1 after each bind, so grid row 0 shows 1. The
                // header width follows the first header cell.
                DataGridView _dgv = (DataGridView)sender;
                foreach (DataGridViewRow _row in _dgv.Rows)
                {
                    _row.HeaderCell.Value = String.Format("{0}", _row.Index + 1);
                }
                _dgv.TopLeftHeaderCell.Value = " ";
                _dgv.RowHeadersDefaultCellStyle.Padding = new Padding(0);
                _dgv.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToFirstHeader;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
        }

        private void grdERPCondition_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridView dgv = sender as DataGridView;

                if (dgv == null) return;

                int colIndex = e.ColumnIndex;
                int rowIndex = e.RowIndex;

                if (colIndex < 0 || rowIndex < 0)
                {
                    return;
                }

                string colName = dgv.Columns[colIndex].DataPropertyName;

                switch (colName)
                {
                    // A single click starts editing on the three filter columns, so the user does
                    // not need a second click.
                    case TBL_조회조건.조건값:
                    case TBL_조회조건.시작값:
                    case TBL_조회조건.종료값:
                        dgv.BeginEdit(true);
                        break;
                    case CHECK_COLUMN:
                        // The check column is read-only, so its value is flipped here. Null counts
                        // as unchecked; a checked row turns yellow and a cleared row turns white.
                        DataGridViewCheckBoxCell chkRow = dgv.Rows[rowIndex].Cells[CHECK_COLUMN] as DataGridViewCheckBoxCell;
                        bool isChecked = chkRow.Value != null ? (bool)chkRow.Value : false;

                        if (isChecked)
                        {
                            chkRow.Value = false;
                            dgv.Rows[rowIndex].DefaultCellStyle.BackColor = Color.White;
                        }
                        else
                        {
                            chkRow.Value = true;
                            dgv.Rows[rowIndex].DefaultCellStyle.BackColor = Color.Yellow;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
        }

        private void btn컬럼정보상세보기_Click(object sender, EventArgs e)
        {
            try
            {
                // The detail and hide buttons share one position, so only one of them is visible
                // at a time.
                ShowInvisibleColumn(true);
                btn컬럼정보숨기기.Show();
                btn컬럼정보상세보기.Hide();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                GApplication.MessageBoxStop(ex.Message);
            }
        }

        private void btn컬럼정보숨기기_Click(object sender, EventArgs e)
        {
            try
            {
                ShowInvisibleColumn(false);
                btn컬럼정보상세보기.Show();
                btn컬럼정보숨기기.Hide();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                GApplication.MessageBoxStop(ex.Message);
            }
        }

        private void btnSideBarOpen_Click(object sender, EventArgs e)
        {
            try
            {
                btnSideBarOpen.Visible = false;
                pnlCondition.Visible = true;

                splitContainer.IsSplitterFixed = false;
                // Reopens the side bar at the width btnSidebarClose saved in the Tag, or at the
                // default when none was saved.
                if (splitContainer.Tag == null || splitContainer.Tag.ToString() == string.Empty)
                {
                    splitContainer.Tag = DEFAULT_SPLIT_DISTANCE;
                }
                splitContainer.SplitterDistance = int.Parse(splitContainer.Tag.ToString());
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
        }

        private void btn쿼리작성_Click(object sender, EventArgs e)
        {
            try
            {
                ScreenOption so = new ScreenOption();
                // Opens screen 3802 with an empty string under D2003.PARAM_STRING; its result is
                // not used.
                so.Data.Add(D2003.PARAM_STRING, "");

                ScreenResult sr = null;

                GApplication.LoadScreen(3802, so, out sr);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                GApplication.MessageBoxStop(ex.Message);
            }
        }

        private void btnSidebarClose_Click(object sender, EventArgs e)
        {
            try
            {
                btnSideBarOpen.Visible = true;
                pnlCondition.Visible = false;

                splitContainer.IsSplitterFixed = true;
                // The current width is saved in the Tag before the splitter shrinks to 45, and the
                // splitter stays fixed until the side bar reopens.
                splitContainer.Tag = splitContainer.SplitterDistance;
                splitContainer.SplitterDistance = 45;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
        }

        private void splitContainer_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Restores the side bar at the default width and ignores any saved width.
                btnSideBarOpen.Visible = false;
                pnlCondition.Visible = true;

                splitContainer.IsSplitterFixed = false;
                splitContainer.SplitterDistance = DEFAULT_SPLIT_DISTANCE;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }

        }

        private void btnERP연동목록새로고침_Click(object sender, EventArgs e)
        {
            try
            {
                // The contract id comes from the label's Tag set in StartInitPage2. The connection
                // is rebuilt from page one's fields, which stay filled while hidden. A failed
                // connect stops before the list is touched.
                string contractId = GetLbERP연동목록();
                연결처리();
                DataTable dtERP연동테이블 = GetDBERP연동테이블조회(contractId);
                SetCboERP서비스(dtERP연동테이블);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                MessageBoxStop(ex.Message);
            }
        }

        private void btnERP연동목록새로고침_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // MouseDown darkens the picture box and MouseUp restores it, so it looks like a
                // pressed button.
                btnERP연동목록새로고침.BackColor = SystemColors.ControlDark;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
        }

        private void btnERP연동목록새로고침_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                btnERP연동목록새로고침.BackColor = SystemColors.Control;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Owner-draws each service name, in red when its ERP table cannot be read. Item 0, the
        /// placeholder, is never checked. Every other item runs GetERPTableInfo each time it is
        /// drawn.
        /// </summary>
        private void cboERP서비스_DrawItem(object sender, DrawItemEventArgs e)
        {
            Font font = new Font("굴림", 9, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            Rectangle rect = e.Bounds;
            rect.X += 3;
            rect.Y += 2;
            Brush brush = System.Drawing.Brushes.Black;

            string display = string.Empty;
            try
            {
                ComboBox cbo = sender as ComboBox;
                if (cbo == null)
                {
                    return;
                }

                DataTable dt = cbo.DataSource as DataTable;
                if (dt == null)
                {
                    return;
                }

                display = dt.Rows[e.Index]["display"].ToString();

                if (e.Index != 0)
                {
                    string tableNameMap = dt.Rows[e.Index]["table_nm_map"].ToString();

                    // With no connection, the throw sends this item to the general catch, and it
                    // is drawn red without a query.
                    if (!isConnected)
                    {
                        throw new Exception();
                    }
                    DataTable dtERP컬럼정보 = dbService.GetERPTableInfo(tableNameMap);
                    // An empty column list, which the MSSQL and Oracle versions return for an
                    // unmatched name, also means red.
                    if (dtERP컬럼정보.Rows.Count == 0)
                    {
                        brush = System.Drawing.Brushes.Red;
                    }
                }
            }
            catch (System.Net.Sockets.SocketException)
            {
                // A socket error marks the connection lost, so later items skip the query through
                // the isConnected check.
                isConnected = false;
                brush = System.Drawing.Brushes.Red;
            }
            catch (Exception)
            {
                brush = System.Drawing.Brushes.Red;
            }
            finally
            {
                // Drawing always happens, whether or not the lookup failed, and the font created
                // above is disposed here.
                e.DrawBackground();
                e.Graphics.DrawString(display, font, brush, rect);
                font.Dispose();
            }
        }

        #endregion Page2 Event

        #region Page2 Method

        private void StartInitPage2(string contractId)
        {
            // Runs right after a successful connect. The contract id goes into the label's Tag for
            // the refresh button, then the service list is loaded and the query runs.
            ShowPage2();

            SetLbERP연동목록(contractId);
            DataTable dtERP연동테이블 = GetDBERP연동테이블조회(contractId);
            SetCboERP서비스(dtERP연동테이블);
            ERP테이블조회처리();
        }

        /// <summary>
        /// Fetches the selected service's ERP table, filtered by the checked condition rows. It
        /// counts matching rows first and asks before fetching; declining returns before the wait
        /// screen appears. The cursor and wait screen are reset on success and before rethrowing,
        /// so callers only show the message.
        /// </summary>
        private void ERP테이블조회처리()
        {
            try
            {
                // EndEdit commits a filter value still being typed, so GetGrdCheckedERPCondition
                // sees it.
                grdERPCondition.EndEdit();
                DataRow drCboERP서비스SelectedValue = GetCboERP서비스SelectedValue();
                DataTable dtERP컬럼정보;
                DataTable dt;
                string 서비스명;
                string 테이블명;
                if (drCboERP서비스SelectedValue == null)
                {
                    // With no service selected, the nulls below hide the table label and leave the
                    // data grid with no columns.
                    테이블명 = null;
                    서비스명 = null;
                    dtERP컬럼정보 = null;
                    dt = null;
                }
                else
                {
                    // The ERP queries use table_nm_map; service_nm only labels the result.
                    테이블명 = drCboERP서비스SelectedValue["table_nm_map"].ToString();
                    서비스명 = drCboERP서비스SelectedValue["service_nm"].ToString();
                    DataTable dtCondition = GetGrdCheckedERPCondition();

                    int totalCount = dbService.GetERPTableRowCount(테이블명, dtCondition);

                    // The count uses the same filter as the fetch, so the number shown is the
                    // number of rows that will load; only Yes continues.
                    DialogResult dr = GApplication.MessageBoxYn(string.Format("총 {0}건이 존재합니다.\r\n과도한 양의 데이터 조회는 스케줄러에 부하를 줄 수 있습니다.\r\n조회를 계속 진행하시겠습니까?", totalCount));

                    if (dr != DialogResult.Yes)
                    {
                        return;
                    }

                    this.Cursor = Cursors.WaitCursor;
                    ShowWaitScreen();

                    // The column info decides which columns the data grid shows and in what order.
                    dtERP컬럼정보 = dbService.GetERPTableInfo(테이블명);
                    dt = dbService.GetERPTable(테이블명, dtCondition);
                }

                SetLb테이블명(서비스명, 테이블명);

                SetGrdERPTable(dtERP컬럼정보, dt);

                this.Cursor = Cursors.Default;
                HideWaitScreen();
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                HideWaitScreen();
                throw ex;
            }
        }

        #endregion Page2 Method

        #region Page2 UI Method

        public void ShowPage2()
        {
            pnlPage1.Hide();
            pnlPage2.Show();

            btnPrev.Show();
            // Each time page two is shown, the detail button is visible and the hide button
            // hidden.
            btn컬럼정보상세보기.Show();
            btn컬럼정보숨기기.Hide();
        }

        public void InitPage2()
        {
            InitLbERP연동목록();

            InitLb조건테이블();

            InitGrdERPCondition();

            InitLb테이블명();

            InitGrdERPTable();

            InitCboERP서비스();
        }

        public void InitLbERP연동목록()
        {
            // This text is replaced by SetLbERP연동목록 once a contract is connected.
            lbERP연동목록.Text = "   ERP연동서비스";
        }

        public void InitLb조건테이블()
        {
            lb조건테이블명.Text = string.Empty;
        }

        public void InitCboERP서비스()
        {
            // The combo source keeps the full service schema plus display. Only DisplayMember is
            // set, so selections are read back by index through GetCboERP서비스SelectedValue.
            DataTable dtCbo = TBL_ERP연동테이블정보.CreateDataTable();
            dtCbo.Columns.Add("display");

            DataRow dr = dtCbo.Rows.Add();

            dr["display"] = "- 선택 -";

            cboERP서비스.DisplayMember = "display";
            cboERP서비스.DataSource = dtCbo;
        }

        public void InitGrdERPCondition()
        {
            // Defines the condition grid's columns by hand with AutoGenerateColumns off: the check
            // column, four ERP columns, three mapped columns and three filters. Five detail
            // columns start hidden until 컬럼정보 상세보기 is clicked.
            grdERPCondition.BackgroundColor = Color.White;

            grdERPCondition.AllowUserToAddRows = false;
            grdERPCondition.AutoGenerateColumns = false;
            grdERPCondition.AllowUserToDeleteRows = false;

            grdERPCondition.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grdERPCondition.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            grdERPCondition.DefaultCellStyle.WrapMode = DataGridViewTriState.False;
            grdERPCondition.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.False;

            grdERPCondition.RowHeadersVisible = false;

            DataGridViewColumn COL_ERP컬럼PK = CreateGridColumn(TBL_조회조건.ERP컬럼PK, "PK", DataGridViewContentAlignment.MiddleCenter, DataGridViewAutoSizeColumnMode.AllCells);
            DataGridViewColumn COL_ERP컬럼명 = CreateGridColumn(TBL_조회조건.ERP컬럼명, TBL_조회조건.ERP컬럼명, DataGridViewContentAlignment.MiddleLeft, 100);
            DataGridViewColumn COL_ERP컬럼TYPE = CreateGridColumn(TBL_조회조건.ERP컬럼TYPE, "타입", DataGridViewContentAlignment.MiddleCenter, DataGridViewAutoSizeColumnMode.AllCells);
            DataGridViewColumn COL_ERP컬럼NULLABLE = CreateGridColumn(TBL_조회조건.ERP컬럼NULLABLE, "NULL허용", DataGridViewContentAlignment.MiddleCenter, DataGridViewAutoSizeColumnMode.AllCells);
            DataGridViewColumn COL_INS컬럼PK = CreateGridColumn(TBL_조회조건.INS컬럼PK, "PK", DataGridViewContentAlignment.MiddleCenter, DataGridViewAutoSizeColumnMode.AllCells);
            DataGridViewColumn COL_INS컬럼명 = CreateGridColumn(TBL_조회조건.INS컬럼명, TBL_조회조건.INS컬럼명, DataGridViewContentAlignment.MiddleLeft, 100);
            // The mapped type column shows col_len, hence its 길이 header.
            DataGridViewColumn COL_INS컬럼TYPE = CreateGridColumn(TBL_조회조건.INS컬럼TYPE, "길이", DataGridViewContentAlignment.MiddleCenter, DataGridViewAutoSizeColumnMode.AllCells);
            DataGridViewColumn COL_조건값 = CreateGridColumn(TBL_조회조건.조건값, TBL_조회조건.조건값, DataGridViewContentAlignment.MiddleCenter, DataGridViewAutoSizeColumnMode.Fill);
            DataGridViewColumn COL_시작값 = CreateGridColumn(TBL_조회조건.시작값, TBL_조회조건.시작값, DataGridViewContentAlignment.MiddleCenter, DataGridViewAutoSizeColumnMode.Fill);
            DataGridViewColumn COL_종료값 = CreateGridColumn(TBL_조회조건.종료값, TBL_조회조건.종료값, DataGridViewContentAlignment.MiddleCenter, DataGridViewAutoSizeColumnMode.Fill);

            COL_ERP컬럼PK.DefaultCellStyle.BackColor = COLOR_ERP;
            COL_ERP컬럼명.DefaultCellStyle.BackColor = COLOR_ERP;
            COL_ERP컬럼TYPE.DefaultCellStyle.BackColor = COLOR_ERP;
            COL_ERP컬럼NULLABLE.DefaultCellStyle.BackColor = COLOR_ERP;
            COL_INS컬럼PK.DefaultCellStyle.BackColor = COLOR_INS;
            COL_INS컬럼명.DefaultCellStyle.BackColor = COLOR_INS;
            COL_INS컬럼TYPE.DefaultCellStyle.BackColor = COLOR_INS;

            COL_ERP컬럼명.MinimumWidth = 60;
            COL_INS컬럼명.MinimumWidth = 60;
            COL_조건값.MinimumWidth = 50;
            COL_시작값.MinimumWidth = 50;
            COL_종료값.MinimumWidth = 50;

            // CreateGridColumn makes every column read-only, so the three filter columns are
            // reopened for editing here.
            COL_조건값.ReadOnly = false;
            COL_시작값.ReadOnly = false;
            COL_종료값.ReadOnly = false;

            COL_ERP컬럼PK.Visible = false;
            COL_ERP컬럼TYPE.Visible = false;
            COL_ERP컬럼NULLABLE.Visible = false;
            COL_INS컬럼PK.Visible = false;
            COL_INS컬럼TYPE.Visible = false;

            COL_ERP컬럼PK.Resizable = DataGridViewTriState.False;
            COL_ERP컬럼TYPE.Resizable = DataGridViewTriState.False;
            COL_ERP컬럼NULLABLE.Resizable = DataGridViewTriState.False;
            COL_INS컬럼PK.Resizable = DataGridViewTriState.False;
            COL_INS컬럼TYPE.Resizable = DataGridViewTriState.False;

            grdERPCondition.Columns.Add(CreateGridCheckBoxColumn(CHECK_COLUMN));
            grdERPCondition.Columns.Add(COL_ERP컬럼PK);
            grdERPCondition.Columns.Add(COL_ERP컬럼명);
            grdERPCondition.Columns.Add(COL_ERP컬럼TYPE);
            grdERPCondition.Columns.Add(COL_ERP컬럼NULLABLE);
            grdERPCondition.Columns.Add(COL_INS컬럼PK);
            grdERPCondition.Columns.Add(COL_INS컬럼명);
            grdERPCondition.Columns.Add(COL_INS컬럼TYPE);
            grdERPCondition.Columns.Add(COL_조건값);
            grdERPCondition.Columns.Add(COL_시작값);
            grdERPCondition.Columns.Add(COL_종료값);

            // Sorting is disabled because GetGrdCheckedERPCondition and CellFormatting index the
            // table by grid row position.
            foreach (DataGridViewColumn col in grdERPCondition.Columns)
            {
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            grdERPCondition.CellClick += grdERPCondition_CellClick;
            grdERPCondition.CellFormatting += grdERPCondition_CellFormatting;

            // An empty condition table is bound so later calls can copy its schema from
            // DataSource.
            DataTable dtERPCondition = TBL_조회조건.CreateDataTable();
            grdERPCondition.DataSource = dtERPCondition;
        }

        public void InitLb테이블명()
        {
            lb테이블명.Visible = false;
            lb테이블명.Text = string.Empty;

        }
        public void InitGrdERPTable()
        {
            grdERPTable.BackgroundColor = Color.White;
            // Columns are not defined here; SetGrdERPTable adds them for each query from the
            // column info.
            grdERPTable.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(BindCompleteGridViewNumbering);

            grdERPTable.AllowUserToAddRows = false;
            grdERPTable.AutoGenerateColumns = false;
            grdERPTable.AllowUserToDeleteRows = false;

            grdERPTable.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grdERPTable.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            grdERPTable.DefaultCellStyle.WrapMode = DataGridViewTriState.False;
            grdERPTable.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.False;
        }

        public void SetLbERP연동목록(string contractId)
        {
            lbERP연동목록.Text = string.Format("   ERP연동목록[{0}]", contractId);
            // The Tag keeps the plain contract id for GetLbERP연동목록, separate from the decorated
            // label text.
            lbERP연동목록.Tag = contractId;
        }

        public string GetLbERP연동목록()
        {
            return lbERP연동목록.Tag as string;
        }

        public void SetLb조건테이블명(string 테이블명)
        {
            if (테이블명 == null)
            {
                lb조건테이블명.Text = string.Empty;
            }
            else
            {
                lb조건테이블명.Text = string.Format("   {0}", 테이블명);
            }
        }

        public void SetCboERP서비스(DataTable dtERP연동테이블)
        {
            // The bound source is copied to keep its schema, emptied, and refilled: the
            // placeholder first, then one row per service with every field copied as text. Service
            // n therefore sits at combo index n+1.
            DataTable dtCopy = dtERP연동테이블.Copy();
            DataTable dtCbo = (cboERP서비스.DataSource as DataTable).Copy();

            dtCbo.Rows.Clear();

            DataRow dr = dtCbo.Rows.Add();

            dr["display"] = "- 선택 -";
            
            foreach (DataRow dr1 in dtCopy.Rows)
            {
                DataRow dr2 = dtCbo.Rows.Add();

                dr2["display"] = dr1["service_nm"].ToString();
                dr2["contract_id"] = dr1["contract_id"].ToString();
                dr2["service_id"] = dr1["service_id"].ToString();
                dr2["service_nm"] = dr1["service_nm"].ToString();
                dr2["table_nm"] = dr1["table_nm"].ToString();
                dr2["table_nm_map"] = dr1["table_nm_map"].ToString();

                dr2["srfc_nm"] = dr1["srfc_nm"].ToString();
                dr2["rrfc_nm"] = dr1["rrfc_nm"].ToString();
                dr2["op_type"] = dr1["op_type"].ToString();
            }

            cboERP서비스.DataSource = dtCbo;
        }

        public DataRow GetCboERP서비스SelectedValue()
        {
            // Returns a row of a copy of the source, so changes to it do not reach the combo;
            // index 0, the placeholder, gives null.
            DataTable dt = (cboERP서비스.DataSource as DataTable).Copy();

            int selectIdx = cboERP서비스.SelectedIndex;

            if (selectIdx == 0)
            {
                return null;
            }

            return dt.Rows[selectIdx];
        }

        public void SetGrdERPCondition(DataTable dtERP컬럼, DataTable dtERP연동컬럼)
        {
            // Either input null empties the bound table in place instead of rebinding, which keeps
            // the column schema for later copies.
            if (dtERP컬럼 == null || dtERP연동컬럼 == null)
            {
                DataTable dtEmpty = grdERPCondition.DataSource as DataTable;
                dtEmpty.Rows.Clear();
            }
            else
            {
                // Builds one condition row per ERP column in a copy of the bound schema, then
                // rebinds the copy.
                DataTable dt = (grdERPCondition.DataSource as DataTable).Copy();
                dt.Rows.Clear();

                foreach (DataRow dr in dtERP컬럼.Rows)
                {
                    string ERP컬럼명 = dr[TBL_ERP컬럼정보.COLUMN_NAME].ToString();
                    string ERP컬럼PK = dr[TBL_ERP컬럼정보.COLUMN_KEY].ToString();
                    string ERP컬럼타입 = dr[TBL_ERP컬럼정보.COLUMN_TYPE].ToString();
                    string ERP컬럼NULLABLE = dr[TBL_ERP컬럼정보.IS_NULLABLE].ToString();
                    string INS컬럼명 = string.Empty;
                    string INS컬럼PK = string.Empty;
                    string INS컬럼TYPE = string.Empty;

                    // The first mapping whose col_nm_map equals the ERP column name, ignoring
                    // case, wins. For ERP column ITEM_CD and a mapping with col_nm_map item_cd,
                    // that mapping's col_nm fills INS컬럼명. Unmapped columns keep empty mapped
                    // fields.
                    foreach (DataRow dr1 in dtERP연동컬럼.Rows)
                    {
                        string col_nm_map = dr1[TBL_ERP연동컬럼정보.COL_NM_MAP].ToString();

                        if (ERP컬럼명.ToLower() == col_nm_map.ToLower())
                        {
                            INS컬럼명 = dr1[TBL_ERP연동컬럼정보.COL_NM].ToString();
                            INS컬럼PK = dr1[TBL_ERP연동컬럼정보.COL_PK_YN].ToString();
                            INS컬럼TYPE = dr1[TBL_ERP연동컬럼정보.COL_LEN].ToString();
                            break;
                        }
                    }

                    DataRow drERP = dt.Rows.Add();
                    drERP["ERP컬럼명"] = ERP컬럼명;
                    drERP["ERP컬럼PK"] = ERP컬럼PK;
                    drERP["ERP컬럼TYPE"] = ERP컬럼타입;
                    drERP["ERP컬럼NULLABLE"] = ERP컬럼NULLABLE;
                    drERP["INS컬럼명"] = INS컬럼명;
                    drERP["INS컬럼PK"] = INS컬럼PK;
                    drERP["INS컬럼TYPE"] = INS컬럼TYPE;
                    // Filter values start empty on every rebuild.
                    drERP["조건값"] = string.Empty;
                    drERP["시작값"] = string.Empty;
                    drERP["종료값"] = string.Empty;
                }

                grdERPCondition.DataSource = dt;
            }
        }

        public DataTable GetGrdCheckedERPCondition()
        {
            // Returns a table with the condition schema that holds only the checked rows. With no
            // checks the table is empty, and the queries then have no WHERE clause.
            DataTable dtEmpty = (grdERPCondition.DataSource as DataTable).Copy();
            dtEmpty.Rows.Clear();
            DataTable dt = (grdERPCondition.DataSource as DataTable).DefaultView.ToTable();

            // Grid row i is taken from row i of the view's table, which matches because sorting is
            // disabled.
            for (int i = 0; i < grdERPCondition.Rows.Count; i++)
            {
                if (grdERPCondition.Rows[i].Cells[CHECK_COLUMN].Value != null
                    && (bool)grdERPCondition.Rows[i].Cells[CHECK_COLUMN].Value)
                {
                    dtEmpty.ImportRow(dt.Rows[i]);
                }
            }

            return dtEmpty;
        }

        public void ShowInvisibleColumn(bool isShow)
        {
            if(isShow)
            {
                grdERPCondition.Columns[TBL_조회조건.ERP컬럼PK].Visible = true;
                grdERPCondition.Columns[TBL_조회조건.ERP컬럼TYPE].Visible = true;
                grdERPCondition.Columns[TBL_조회조건.ERP컬럼NULLABLE].Visible = true;
                grdERPCondition.Columns[TBL_조회조건.INS컬럼PK].Visible = true;
                grdERPCondition.Columns[TBL_조회조건.INS컬럼TYPE].Visible = true;
            }
            else
            {
                grdERPCondition.Columns[TBL_조회조건.ERP컬럼PK].Visible = false;
                grdERPCondition.Columns[TBL_조회조건.ERP컬럼TYPE].Visible = false;
                grdERPCondition.Columns[TBL_조회조건.ERP컬럼NULLABLE].Visible = false;
                grdERPCondition.Columns[TBL_조회조건.INS컬럼PK].Visible = false;
                grdERPCondition.Columns[TBL_조회조건.INS컬럼TYPE].Visible = false;
            }
        }

        public void SetLb테이블명(string 서비스명, string 테이블명)
        {
            
            // Either name null hides the label. Otherwise service 매출 with table SALES shows "   매출
            // [SALES]".
            if (서비스명 == null || 테이블명 == null)
            {
                lb테이블명.Visible = false;
                lb테이블명.Text = string.Empty;
            }
            else
            {
                lb테이블명.Visible = true;
                lb테이블명.Text = string.Format("   {0} [{1}]", 서비스명, 테이블명);
            }
        }

        public void SetGrdERPTable(DataTable dtERP컬럼정보, DataTable dtERP)
        {
            // Old columns and source are cleared first, so a null input leaves an empty grid.
            grdERPTable.Columns.Clear();
            grdERPTable.DataSource = null;

            if (dtERP컬럼정보 == null || dtERP == null)
            {
                return;
            }
            else
            {
                foreach (DataRow dr in dtERP컬럼정보.Rows)
                {
                    string COLUMN_NAME = dr[TBL_ERP컬럼정보.COLUMN_NAME].ToString();
                    string COLUMN_HEADER = COLUMN_NAME;

                    DataGridViewColumn col = CreateGridColumn(COLUMN_NAME, COLUMN_HEADER, DataGridViewContentAlignment.MiddleCenter);
                    grdERPTable.Columns.Add(col);
                }

                // bind data
                grdERPTable.DataSource = dtERP;
            }
        }

        /// <summary>
        /// Read-only so that clicks are handled by grdERPCondition_CellClick; null and
        /// indeterminate values count as false.
        /// </summary>
        private DataGridViewCheckBoxColumn CreateGridCheckBoxColumn(string mapName)
        {
            DataGridViewCheckBoxColumn col = new DataGridViewCheckBoxColumn();
            col.DataPropertyName = mapName;
            col.Name = mapName;
            col.HeaderText = string.Empty;
            col.ReadOnly = true;
            col.TrueValue = true;
            col.FalseValue = false;
            col.IndeterminateValue = false;
            col.DefaultCellStyle.DataSourceNullValue = false;
            col.Width = 50;
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            col.Resizable = DataGridViewTriState.False;
            col.SortMode = DataGridViewColumnSortMode.NotSortable;

            return col;
        }

        /// <summary>
        /// Base overload: read-only, 100 pixels wide, fixed width and 굴림 8.25. The two overloads
        /// below build on it.
        /// </summary>
        private DataGridViewTextBoxColumn CreateGridColumn(string mapName, string headerName, DataGridViewContentAlignment alignment)
        {
            DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
            col.DataPropertyName = mapName;
            col.Name = mapName;
            col.Resizable = DataGridViewTriState.True;
            col.HeaderText = headerName;
            col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col.ReadOnly = true;
            col.Width = 100;
            col.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            col.DefaultCellStyle.Font = new Font("굴림", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
            col.DefaultCellStyle.Alignment = alignment;

            return col;
        }

        private DataGridViewTextBoxColumn CreateGridColumn(string mapName, string headerName, DataGridViewContentAlignment alignment, int width)
        {
            // Goes through the mode overload with None so the given width is kept.
            DataGridViewTextBoxColumn col = CreateGridColumn(mapName, headerName, alignment, DataGridViewAutoSizeColumnMode.None);
            col.Width = width;

            return col;
        }

        private DataGridViewTextBoxColumn CreateGridColumn(string mapName, string headerName, DataGridViewContentAlignment alignment, DataGridViewAutoSizeColumnMode mode)
        {
            DataGridViewTextBoxColumn col = CreateGridColumn(mapName, headerName, alignment);
            // Modes such as AllCells and Fill override the fixed width set by the base overload.
            col.AutoSizeMode = mode;

            return col;
        }
        #endregion Page2 UI Method
    }
}
