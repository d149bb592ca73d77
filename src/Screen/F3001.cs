/*
 * Provides a query screen where the user types SQL into an editor, runs it against one of three
 * database managers held in GContainer, and browses each returned table in a grid. The cboDb index
 * picks both the active DatabaseManager in _dbm and the editor's SelDB tag, so every run and every
 * F4 table lookup follows that combo. Runs share _dsResult: a run fills it and lists its table
 * names in cboQueryTable, and choosing an entry there binds that table to the grid. Other screens
 * drive it through OnScreen_Recv messages, and F4 on a known table name opens screen 3002 and
 * sends it that name.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using AlriLor.RENSANEX.Global;
using AlriLor.Screen.Base;
using System.Data;
using System.Drawing;
using AlriLor.RENSANEX.Database;

namespace AlriLor.Screen {
    public class F3001 : FormScreenBase {
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripComboBox cboDb;
        private System.Windows.Forms.ToolStripButton btn실행;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripTextBox txtLogDate;
        private System.Windows.Forms.ToolStripButton btnSchLog;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lb상태메세지;
        private System.Windows.Forms.ToolStripStatusLabel lb소요시간;
        private System.Windows.Forms.ToolStripStatusLabel lb건수;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cboQueryTable;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ImageList imageList1;
        private AlriLor.RENSANEX.Control.QueryEdit txtQuery;
        private System.Windows.Forms.ToolStripButton btnDBAttach;

        /// <summary>
        /// Active manager, replaced whenever cboDb's index changes; only btn실행_Click checks it for
        /// null.
        /// </summary>
        private DatabaseManager _dbm = null;
        /// <summary>
        /// Last result set, written by both run handlers and read by
        /// cboQueryTable_SelectedIndexChanged; each run replaces it.
        /// </summary>
        private DataSet _dsResult = null;

        public F3001()
            : base() {
            InitializeComponent();
            // Moving from no selection to index 0 raises cboDb_SelectedIndexChanged, which already
            // assigns the MSSQL manager and SelDB "MS"; later index changes swap both again
            // through that handler.
            this.cboDb.SelectedIndex = 0;

            // The checks below read the MSSQL manager's state flags, so _dbm must hold that
            // manager here.
            _dbm = GContainer.M_DB_MS;

            // The first state that reports a connection picks the index (0 MSSQL, 2 POSTGRE). When
            // neither reports one, the screen falls back to index 2.
            if (_dbm.MSConnectionState) {
                cboDb.SelectedIndex = 0;
            } else if (_dbm.PGConnectionState) {
                cboDb.SelectedIndex = 2;
            } else {
                cboDb.SelectedIndex = 2;
            }
        }

        #region Override Methods

        public override String GetScreenCode() {
            return "3001";
        }

        public override String GetScreenName() {
            return "[F3001] 쿼리";
        }

        public override String GetScreenDescription() {
            return "연결된 데이터베이스에서 쿼리를 실행합니다.";
        }

        public override Boolean UseMutipleInstance() {
            // true 일경우 멀티 인스턴스 가능
            // false 일경우 이 스크린 중복 실행안됨
            return true;
        }

        /// <summary>
        /// Routes messages from other screens by OPCODE; messages with an unknown or missing OPCODE
        /// fall through every branch and are ignored.
        /// </summary>
        public override void OnScreen_Recv(Object sender, ScreenEventArgs e) {
            try {
                ScreenBase sc = (ScreenBase) sender;

                string opCode = e.Data["OPCODE", String.Empty].ToString();

                if (opCode == "DBTableSelectedName") {
                    // Several instances may be open, so only the active one inserts the name at
                    // the caret and switches database.
                    if (IsActive) {
                        this.txtQuery.SelectedText = e.Data["MSG", String.Empty].ToString();

                        // "MS" maps to index 0, "SQL" to 1 and any other value to 2; setting the
                        // index swaps _dbm and SelDB through cboDb_SelectedIndexChanged.
                        if (e.Data["DB"].ToString() == "MS") {
                            cboDb.SelectedIndex = 0;
                        } else if (e.Data["DB"].ToString() == "SQL") {
                            cboDb.SelectedIndex = 1;
                        } else {
                            cboDb.SelectedIndex = 2;
                        }
                    }

                } else if (opCode == "TabControlSelect") {
                    if (IsActive) {
                        if (e.Data["DB"].ToString() == "MS") {
                            cboDb.SelectedIndex = 0;
                        } else if (e.Data["DB"].ToString() == "SQL") {
                            cboDb.SelectedIndex = 1;
                        } else {
                            cboDb.SelectedIndex = 2;
                        }
                    }

                } else if (opCode == "QUERYEXECUTE") {
                    if (IsActive) {
                        btn실행_Click(sender, null);
                    }
                } else if (opCode == "TABLE_NAME_MS") {
                    // Every instance stores the table lists, active or not, because they feed the
                    // F4 lookup; a non-null list also switches the combo to that database.
                    this.txtQuery.MSTableName = e.Data["TABLE"] as DataTable;

                    if (this.txtQuery.MSTableName != null) {
                        this.cboDb.SelectedIndex = 0;
                    }
                } else if (opCode == "TABLE_NAME_SQL") {
                    this.txtQuery.SQLTableName = e.Data["TABLE"] as DataTable;

                    if (this.txtQuery.SQLTableName != null) {
                        this.cboDb.SelectedIndex = 1;
                    }
                } else if ( opCode == "TABLE_NAME_PG" ) {
                    this.txtQuery.PGTableName = e.Data["TABLE"] as DataTable;

                    if ( this.txtQuery.PGTableName != null ) {
                        this.cboDb.SelectedIndex = 2;
                    }
                }
            } catch (Exception ex) {
                // Any exception, including a failed cast of sender, is only written to trace
                // output, so that message is dropped.
                Trace.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Also called by F5 and the QUERYEXECUTE message with null EventArgs, which this handler
        /// never reads.
        /// </summary>
        private void btn실행_Click(object sender, EventArgs e) {
            if (_dbm == null)
                return;

            string query = string.Empty;

            // Selected text wins and runs untrimmed; without a selection the whole editor text
            // runs, trimmed.
            if (txtQuery.SelectedText.Length > 0)
                query = txtQuery.SelectedText;
            else
                query = txtQuery.Text.Trim();

            GApplication.SetStatusText(this, "쿼리실행 중");

            // A nonzero return is treated as failure and shows LastErrorMessage; the result
            // handling below runs either way, so any tables left in _dsResult are still listed.
            if (_dbm.ExecuteReader(query, out _dsResult) != 0) {
                GApplication.SetStatusText(this, "쿼리실행 오류!");
                GApplication.MessageBoxStop(_dbm.LastErrorMessage);
            }
            else {
                GApplication.SetStatusText(this, "쿼리실행 완료!");
            }

            if (_dsResult != null && _dsResult.Tables.Count > 0) {
                this.cboQueryTable.Enabled = true;
                // Clearing resets the selection, so setting index 0 below raises
                // cboQueryTable_SelectedIndexChanged, which binds the first table and updates the
                // row count.
                this.cboQueryTable.Items.Clear();

                foreach (DataTable dt in _dsResult.Tables) {
                    this.cboQueryTable.Items.Add(dt.TableName);
                }

                this.cboQueryTable.SelectedIndex = 0;
            }
            else {
                // With no tables the grid is unbound and the picker emptied and disabled.
                this.dataGridView1.DataSource = null;

                this.cboQueryTable.Items.Clear();
                this.cboQueryTable.Enabled = false;
            }
        }

        /// <summary>
        /// Builds a log query for one date, shows it in the editor and runs it at once against the
        /// current _dbm.
        /// </summary>
        private void btnSchLog_Click(object sender, EventArgs e) {
            // The blank lines keep the appended query apart from existing editor text.
            if (txtQuery.TextLength > 0)
                txtQuery.AppendText("\n\n");

            string date = getToday();

            // A typed date overrides today; single quotes are doubled so the value stays inside
            // the SQL literal, e.g. ab'c becomes ab''c.
            if (!string.IsNullOrEmpty(txtLogDate.Text))
                date = txtLogDate.Text.Replace("'", "''");

            string query = "SELECT LOG_TIME, LOG_LEVEL, MESSAGE, USER_IP\n" +
                           "FROM GLOG\n" +
                           "WHERE 1=1\n" +
                           "AND LOG_DATE = '" + date + "'\n" +
                           "ORDER BY log_time desc";

            txtQuery.AppendText(query);

            GApplication.SetStatusText(this, "쿼리실행 중...");

            // Runs the built string rather than the editor text; result handling matches
            // btn실행_Click.
            if (_dbm.ExecuteReader(query, out _dsResult) != 0) {
                GApplication.SetStatusText(this, "쿼리실행 오류!");
                GApplication.MessageBoxStop(_dbm.LastErrorMessage);
            } else
                GApplication.SetStatusText(this, "쿼리실행 완료!");

            if (_dsResult != null && _dsResult.Tables.Count > 0) {
                this.cboQueryTable.Enabled = true;
                this.cboQueryTable.Items.Clear();

                foreach (DataTable dt in _dsResult.Tables) {
                    this.cboQueryTable.Items.Add(dt.TableName);
                }

                this.cboQueryTable.SelectedIndex = 0;
            }
            else {
                this.dataGridView1.DataSource = null;

                this.cboQueryTable.Items.Clear();
                this.cboQueryTable.Enabled = false;
            }
        }

        /// <summary>
        /// Items were added in Tables order, so the combo index equals the table index. The count
        /// label gets a "건" suffix, e.g. 42 rows shows "42건".
        /// </summary>
        private void cboQueryTable_SelectedIndexChanged(object sender, EventArgs e) {
            this.dataGridView1.DataSource = _dsResult.Tables[this.cboQueryTable.SelectedIndex];
            this.lb건수.Text = _dsResult.Tables[this.cboQueryTable.SelectedIndex].Rows.Count.ToString() + "건";
        }

        /// <summary>
        /// Indices follow the cboDb item order set in InitializeComponent: 0 MSSQL, 1 SQLITE, 2
        /// POSTGRE; any index other than 0 or 1 uses the PG manager.
        /// </summary>
        private void cboDb_SelectedIndexChanged(object sender, EventArgs e) {
            if (cboDb.SelectedIndex == 0) {
                _dbm = GContainer.M_DB_MS;
                txtQuery.SelDB = "MS";

            } else if (cboDb.SelectedIndex == 1) {
                _dbm = GContainer.M_DB_SQL;
                txtQuery.SelDB = "SQL";

            } else {
                _dbm = GContainer.M_DB_PG;
                txtQuery.SelDB = "PG";

            }
        }

        private void dataGridView1_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) {
            DataTable dt = this.dataGridView1.DataSource as DataTable;

            // Clicks on header cells carry negative indices and are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            // The cell text is inserted at the caret and replaces any selection in the editor. The
            // grid shows the table's DefaultView, so a sorted grid reads the row it shows.
            this.txtQuery.SelectedText = dt.DefaultView[e.RowIndex][e.ColumnIndex].ToString();
        }

        private void dataGridView1_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e) {
            foreach (DataGridViewRow row in this.dataGridView1.Rows) {
                // Row headers show 1-based numbers, so the third row reads "3".
                row.HeaderCell.Value = (row.Index + 1).ToString();
            }
            // With no rows there is no header to fit, and Mono throws on the width it gets.
            if (dataGridView1.Rows.Count == 0) return;
            dataGridView1.AutoResizeRowHeadersWidth(DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders);
        }

        private void txtQuery_KeyDown(object sender, KeyEventArgs e) {
            // F5 runs the query when this instance is active; F4 looks up the word at the caret as
            // a table name.
            if (e.KeyCode == Keys.F5) {
                if (IsActive) {
                    btn실행_Click(sender, null);
                }
            }else if (e.KeyCode == Keys.F4) {

                // The word runs from getWordStartIdx up to the first space, semicolon, newline or
                // tab, or to the end of the text. For "SELECT * FROM users;" with the start at
                // 'u', the loop stops at ';' and yields "users".
                int start = this.txtQuery.getWordStartIdx();
                int end = this.txtQuery.Text.Length;

                for ( int i = start; i < end; i++ ) {
                    string tmp = this.txtQuery.Text.Substring( i, 1 );

                    if ( tmp.Equals( " " ) || tmp.Equals( ";" ) || tmp.Equals( "\n" ) || tmp.Equals("\t") ) {
                        end = i;

                        break;
                    }
                }

                string strWord = this.txtQuery.Text.Substring( start, end - start );

                // Each database keeps names in a different column: TABLE_NAME for MS, NAME for
                // SQL, tablename for PG. Matching is case-insensitive through ToUpper, and an
                // empty or missing list ends the lookup.
                if ( this.txtQuery.SelDB == "MS" ) {

                    if ( this.txtQuery.MSTableName == null || this.txtQuery.MSTableName.Rows.Count == 0 )
                        return;

                    foreach ( DataRow row in this.txtQuery.MSTableName.Rows ) {
                        if ( row["TABLE_NAME"].ToString().ToUpper().Equals( strWord.ToUpper() ) ) {

                            ScreenOption data = new ScreenOption();

                            data.DoModal = false; // 창을 모달리스로 띄움

                            ScreenResult result;

                            // Screen 3002 opens modeless; a negative return aborts before any
                            // message is sent.
                            if ( GApplication.LoadScreen( 3002, data, out result ) < 0 )
                                return;

                            ScreenEventArgs recvData = new ScreenEventArgs();

                            recvData.TargetScreenCode = "3002";

                            // The message carries the database tag and the upper-cased name; only
                            // the first matching row is handled, then the method returns.
                            recvData.Data["OPCODE"] = "INFOTABLENAME";
                            recvData.Data["SelDB"] = "MS";
                            recvData.Data["TABLE_NAME"] = strWord.ToUpper();

                            this.OnScreen_Send( recvData );

                            return;
                        }
                    }
                } else if (this.txtQuery.SelDB == "SQL") {
                    if (this.txtQuery.SQLTableName == null || this.txtQuery.SQLTableName.Rows.Count == 0)
                        return;

                    foreach (DataRow row in this.txtQuery.SQLTableName.Rows) {
                        if (row["NAME"].ToString().ToUpper().Equals(strWord.ToUpper())) {

                            ScreenOption data = new ScreenOption();

                            data.DoModal = false; // 창을 모달리스로 띄움

                            ScreenResult result;

                            if (GApplication.LoadScreen(3002, data, out result) < 0)
                                return;

                            ScreenEventArgs recvData = new ScreenEventArgs();

                            recvData.TargetScreenCode = "3002";

                            recvData.Data["OPCODE"] = "INFOTABLENAME";
                            recvData.Data["SelDB"] = "SQL";
                            recvData.Data["TABLE_NAME"] = strWord.ToUpper();

                            this.OnScreen_Send(recvData);

                            return;
                        }
                    }
                } else if ( this.txtQuery.SelDB == "PG" ) {
                    if ( this.txtQuery.PGTableName == null || this.txtQuery.PGTableName.Rows.Count == 0 )
                        return;

                    foreach ( DataRow row in this.txtQuery.PGTableName.Rows ) {
                        if ( row["tablename"].ToString().ToUpper().Equals( strWord.ToUpper() ) ) {

                            ScreenOption data = new ScreenOption();

                            data.DoModal = false; // 창을 모달리스로 띄움

                            ScreenResult result;

                            if ( GApplication.LoadScreen( 3002, data, out result ) < 0 )
                                return;

                            ScreenEventArgs recvData = new ScreenEventArgs();

                            recvData.TargetScreenCode = "3002";

                            recvData.Data["OPCODE"] = "INFOTABLENAME";
                            recvData.Data["SelDB"] = "PG";
                            recvData.Data["TABLE_NAME"] = strWord.ToUpper();

                            this.OnScreen_Send( recvData );

                            return;
                        }
                    }
                }
            }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Local date as yyyyMMdd; month and day are zero-padded, so month 3 becomes "03" and day 7
        /// "07".
        /// </summary>
        public string getToday() {
            DateTime now = DateTime.Now;

            string receiveYmd = now.Year.ToString();
            receiveYmd += now.Month.ToString().PadLeft(2, '0');
            receiveYmd += now.Day.ToString().PadLeft(2, '0');

            return receiveYmd;
        }

        private void btnDBAttach_Click( object sender, EventArgs e)
        {
            // Replaces the editor text before appending the script; nothing runs until the user
            // executes it.
            txtQuery.Text = "\n\n"; // 2줄 띄우기

            // The attach step runs only when no database with that name exists; the login, role
            // and user statements after it run unconditionally.
            string query = @"IF NOT EXISTS
(SELECT * FROM sys.databases WHERE database_id = DB_ID(N'DZICUBE'))
BEGIN
    EXEC sp_attach_db @dbname = N'DZICUBE',
    @filename1 = N'C:\SampleClient\AppData\DB\DZICUBE.mdf',
    @filename2 = N'C:\SampleClient\AppData\DB\DZICUBELOG.ldf'
END

USE [DZICUBE]
CREATE LOGIN [dzicube] WITH PASSWORD=N'<PASSWORD>', DEFAULT_DATABASE=[DZICUBE], DEFAULT_LANGUAGE=[한국어],  CHECK_EXPIRATION=OFF, CHECK_POLICY=ON
EXEC sys.sp_addsrvrolemember @loginame = N'dzicube', @rolename = N'sysadmin'
ALTER LOGIN [dzicube] ENABLE
CREATE USER [dzicube] FOR LOGIN [dzicube]

";
            txtQuery.AppendText(query);
            GApplication.SetStatusText(this, "DB수동연결 준비완료.");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            // components owns designer-created components such as imageList1.
            if ( disposing && (components != null) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }


        /// <summary>
        /// Created in InitializeComponent and released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Wires every event handler; cboDb's item order here defines the indices the other methods
        /// rely on.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle rowHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.txtQuery = new AlriLor.RENSANEX.Control.QueryEdit();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.cboDb = new System.Windows.Forms.ToolStripComboBox();
            this.btn실행 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.txtLogDate = new System.Windows.Forms.ToolStripTextBox();
            this.btnSchLog = new System.Windows.Forms.ToolStripButton();
            this.btnDBAttach = new System.Windows.Forms.ToolStripButton();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lb상태메세지 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lb소요시간 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lb건수 = new System.Windows.Forms.ToolStripStatusLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cboQueryTable = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.txtQuery);
            this.splitContainer1.Panel1.Controls.Add(this.toolStrip1);
            this.splitContainer1.Panel2.Controls.Add(this.dataGridView1);
            this.splitContainer1.Panel2.Controls.Add(this.statusStrip1);
            this.splitContainer1.Panel2.Controls.Add(this.groupBox1);
            this.splitContainer1.Size = new System.Drawing.Size(753, 647);
            this.splitContainer1.SplitterDistance = 300;
            this.splitContainer1.TabIndex = 1;
            // 
            // txtQuery
            // 
            this.txtQuery.AcceptsTab = true;
            this.txtQuery.AutoWordSelection = true;
            this.txtQuery.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtQuery.DetectUrls = false;
            this.txtQuery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtQuery.Location = new System.Drawing.Point(0, 25);
            this.txtQuery.MSTableName = null;
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.PGTableName = null;
            this.txtQuery.SelDB = "MS";
            this.txtQuery.Size = new System.Drawing.Size(753, 275);
            this.txtQuery.SQLTableName = null;
            this.txtQuery.TabIndex = 1;
            this.txtQuery.Text = "SELECT * FROM ";
            this.txtQuery.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtQuery_KeyDown);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cboDb,
            this.btn실행,
            this.toolStripSeparator1,
            this.txtLogDate,
            this.btnSchLog,
            this.btnDBAttach});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(753, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // cboDb
            // 
            this.cboDb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDb.Items.AddRange(new object[] {
            "MSSQL",
            "SQLITE",
            "POSTGRE"});
            this.cboDb.MaxDropDownItems = 5;
            this.cboDb.Name = "cboDb";
            this.cboDb.Size = new System.Drawing.Size(121, 25);
            this.cboDb.SelectedIndexChanged += new System.EventHandler(this.cboDb_SelectedIndexChanged);
            // 
            // btn실행
            // 
            this.btn실행.Name = "btn실행";
            this.btn실행.Size = new System.Drawing.Size(56, 22);
            this.btn실행.Text = "실행(F5)";
            this.btn실행.Click += new System.EventHandler(this.btn실행_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // txtLogDate
            // 
            this.txtLogDate.Name = "txtLogDate";
            this.txtLogDate.Size = new System.Drawing.Size(70, 25);
            this.txtLogDate.Text = "20181023";
            // 
            // btnSchLog
            // 
            this.btnSchLog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSchLog.Name = "btnSchLog";
            this.btnSchLog.Size = new System.Drawing.Size(59, 22);
            this.btnSchLog.Text = "로그조회";
            this.btnSchLog.Click += new System.EventHandler(this.btnSchLog_Click);
            // 
            // btnDBAttach
            // 
            this.btnDBAttach.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnDBAttach.Name = "btnDBAttach";
            this.btnDBAttach.Size = new System.Drawing.Size(75, 22);
            this.btnDBAttach.Text = "DB수동연결";
            this.btnDBAttach.Click += new System.EventHandler(this.btnDBAttach_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 38);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            rowHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            rowHeaderStyle.BackColor = System.Drawing.Color.White;
            rowHeaderStyle.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            rowHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            rowHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            rowHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            rowHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.RowHeadersDefaultCellStyle = rowHeaderStyle;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(753, 281);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseDoubleClick);
            this.dataGridView1.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridView1_DataBindingComplete);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lb상태메세지,
            this.lb소요시간,
            this.lb건수});
            this.statusStrip1.Location = new System.Drawing.Point(0, 319);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(753, 24);
            this.statusStrip1.TabIndex = 5;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lb상태메세지
            // 
            this.lb상태메세지.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.lb상태메세지.Name = "lb상태메세지";
            this.lb상태메세지.Size = new System.Drawing.Size(653, 19);
            this.lb상태메세지.Spring = true;
            this.lb상태메세지.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lb소요시간
            // 
            this.lb소요시간.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.lb소요시간.Name = "lb소요시간";
            this.lb소요시간.Size = new System.Drawing.Size(59, 19);
            this.lb소요시간.Text = "00:00:00";
            // 
            // lb건수
            // 
            this.lb건수.Name = "lb건수";
            this.lb건수.Size = new System.Drawing.Size(26, 19);
            this.lb건수.Text = "0건";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cboQueryTable);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(753, 38);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            // 
            // cboQueryTable
            // 
            this.cboQueryTable.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboQueryTable.FormattingEnabled = true;
            this.cboQueryTable.Location = new System.Drawing.Point(107, 12);
            this.cboQueryTable.MaxDropDownItems = 10;
            this.cboQueryTable.Name = "cboQueryTable";
            this.cboQueryTable.Size = new System.Drawing.Size(141, 20);
            this.cboQueryTable.TabIndex = 2;
            this.cboQueryTable.SelectedIndexChanged += new System.EventHandler(this.cboQueryTable_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.ImageIndex = 0;
            this.label1.Location = new System.Drawing.Point(13, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "      쿼리 결과 ";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // F3001
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(753, 647);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "F3001";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "F3001";
            this.Load += new System.EventHandler(this.F3001_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Moves the caret past the starting text so typing continues after it.
        /// </summary>
        private void F3001_Load(object sender, EventArgs e) {
            // 쿼리 입력창 위치 고정및 포커스
            this.txtQuery.Select(this.txtQuery.Text.Length, 0);
            // Alpha mode starts the editor in single-byte alphanumeric input.
            this.txtQuery.ImeMode = System.Windows.Forms.ImeMode.Alpha;
            this.txtQuery.Focus();
            // Overwrites the designer default so the log search starts on the current day.
            this.txtLogDate.Text = this.getToday();
        }
    }
}
