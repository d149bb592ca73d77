/*
 * Hosts a query screen that shows table lists for three database connections (M_DB_MS, M_DB_SQL,
 * M_DB_PG) in tabs, beside a query control that fills the rest of the form. When a control is
 * added to the query control, each init method clears its tree, runs its Make method against the
 * catalog, and rebuilds a three-level tree of database, "Tables" folder and table names. The init
 * method then sends the loaded table list to screen "3001". Tab changes, double-clicks on table
 * nodes and the shared right-click menu send further events. The menu opens screen 3002 for the
 * table selected in the current tab. The three Make methods share _dtTableName, so it holds
 * whichever list was loaded last.
 */
#region

using System;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using AlriLor.RENSANEX.Common;
using AlriLor.RENSANEX.Common.Utility;
using AlriLor.RENSANEX.Global;
using AlriLor.Screen.Base;

#endregion

namespace AlriLor.Screen
{
    public class F3000 : FormScreenBase
    {
        /// <summary>
        /// Copy of the last catalog result from MakeTreeMS, MakeTreeSQL or MakeTreePG; each init
        /// method sends it to screen 3001 right after its own Make call succeeds, so the order of
        /// those calls decides which list it holds.
        /// </summary>
        private DataTable _dtTableName;
        private TabControl tabControl2;
        private TabPage tabPage1;
        private Panel panMSSQL;
        private TabPage tabPage2;
        private Panel panSQLITE;
        private Splitter splitter1;
        private RENSANEX.Control.QueryMDIControl queryMDIControl1;
        private TreeView treeMS;
        private TreeView treeSQL;
        private ImageList imageMS;
        private ImageList imageSQL;
        private TabPage tabPage3;
        private Panel panPOSTGRE;
        private TreeView treePG;
        public bool dbConStat = false;

        public F3000()
        {
            InitializeComponent();
        }

        //==================================================
        // 화면 초기화
        //==================================================
        private void F3000_Load(object sender, EventArgs e)
        {
            // Runs on every load of this form, so the shared GApplication property always points
            // at this instance's query control.
            GApplication.QueryMDIControl = queryMDIControl1;
            // 설정 파일 읽기
            if (!FileHelper.isExistsFile(FileHelper.getApplicationPath() + "\\AlriLor.cfg"))
            {
            }
        }


        //==================================================
        // 화면 코드/이름/설명
        //==================================================
        public override string GetScreenCode()
        {
            // Screen codes are plain strings; the events below address sibling screens "3001" and
            // "3002" in the same form.
            return "3000";
        }

        public override string GetScreenName()
        {
            return "[F3000] 쿼리 툴";
        }

        public override string GetScreenDescription()
        {
            return @"연결된 데이터베이스에서 쿼리를 실행합니다.";
        }


        #region

        //테이블이름 조회
        public void initTreeViewPG()
        {
            // Same sequence as initTreeViewMS and initTreeViewSQL, but without a try/catch, so an
            // exception from the tree calls reaches the caller.
            GApplication.SetStatusText(this, "테이블 정보를 읽는 중");


            // BeginUpdate suspends repainting until EndUpdate, so both branches below must call
            // EndUpdate or the tree stays frozen.
            treePG.BeginUpdate();
            treePG.Nodes.Clear();

            // MakeTreePG returns 0 on success, -1 when no DataSet came back and -99 on an
            // exception; a 0 return always means the root node was added, so the count check that
            // follows passes.
            if (MakeTreePG() == 0)
            {
                if (treePG.Nodes != null && treePG.Nodes.Count > 0)
                {
                    // Falls back to the first root when TopNode is unset, so the selection and the
                    // expansion below have a node to work on.
                    if (treePG.TopNode == null)
                    {
                        treePG.TopNode = treePG.Nodes[0];
                    }
                    treePG.SelectedNode = treePG.TopNode;
                    // Expands the children of the root, which here is only the "Tables" folder, so
                    // the table names are visible at once.
                    foreach (TreeNode n in treePG.TopNode.Nodes)
                        n.Expand();
                    treePG.TopNode.Expand();
                    treePG.EndUpdate();
                    treePG.Update();

                    // After a 0 return, MakeTreePG has just replaced _dtTableName with the
                    // PostgreSQL list, so the event carries the list that matches this tree.
                    if (_dtTableName != null)
                    {
                        var Ev_ = new ScreenEventArgs();

                        Ev_.TargetScreenCode = "3001";
                        Ev_.Data["OPCODE"] = "TABLE_NAME_PG";
                        Ev_.Data.Add("TABLE", _dtTableName);
                        OnScreen_Send(Ev_);
                    }

                    GApplication.SetStatusText(this, "테이블 정보 설정완료!");
                }
            }
            else
            {
                // A failed query leaves no table list, and the tree must not stay frozen.
                treePG.EndUpdate();
            }
        }

        //테이블이름 조회
        public void initTreeViewMS()
        {
            try
            {
                GApplication.SetStatusText(this, "테이블 정보를 읽는 중");


                treeMS.BeginUpdate();
                treeMS.Nodes.Clear();
                // treeMS is the only tree given an image list here; the image indexes 0, 1 and 2
                // used by MakeTreeMS refer to it.
                treeMS.ImageList = imageMS;

                // Return codes are the same as for MakeTreePG: 0 success, -1 no DataSet, -99
                // exception.
                if (MakeTreeMS() == 0)
                {
                    if (treeMS.Nodes != null && treeMS.Nodes.Count > 0)
                    {
                        if (treeMS.TopNode == null)
                        {
                            treeMS.TopNode = treeMS.Nodes[0];
                        }
                        treeMS.SelectedNode = treeMS.TopNode;
                        foreach (TreeNode n in treeMS.TopNode.Nodes)
                            n.Expand();
                        treeMS.TopNode.Expand();
                        treeMS.EndUpdate();
                        treeMS.Update();

                        if (_dtTableName != null)
                        {
                            var Ev_ = new ScreenEventArgs();

                            Ev_.TargetScreenCode = "3001";
                            Ev_.Data["OPCODE"] = "TABLE_NAME_MS";
                            Ev_.Data.Add("TABLE", _dtTableName);
                            OnScreen_Send(Ev_);
                        }

                        GApplication.SetStatusText(this, "테이블 정보 설정완료!");
                    }
                }
                else
                {
                    treeMS.EndUpdate();
                }
            }
            catch (Exception e)
            {
                // A failure is only traced; an exception raised after BeginUpdate skips EndUpdate.
                Trace.WriteLine(e.ToString());
            }
        }

        public void initTreeViewSQL()
        {
            try
            {
                GApplication.SetStatusText(this, "테이블 정보를 읽는 중");


                treeSQL.BeginUpdate();
                treeSQL.Nodes.Clear();

                // A 0 return means MakeTreeSQL added the root and stored the sqlite_master rows in
                // _dtTableName.
                if (MakeTreeSQL() == 0)
                {
                    if (treeSQL.Nodes != null && treeSQL.Nodes.Count > 0)
                    {
                        if (treeSQL.TopNode == null)
                        {
                            treeSQL.TopNode = treeSQL.Nodes[0];
                        }
                        treeSQL.SelectedNode = treeSQL.TopNode;
                        foreach (TreeNode n in treeSQL.TopNode.Nodes)
                            n.Expand();
                        treeSQL.TopNode.Expand();
                        treeSQL.EndUpdate();
                        treeSQL.Update();

                        if (_dtTableName != null)
                        {
                            var Ev_ = new ScreenEventArgs();

                            Ev_.TargetScreenCode = "3001";
                            Ev_.Data["OPCODE"] = "TABLE_NAME_SQL";
                            Ev_.Data.Add("TABLE", _dtTableName);
                            OnScreen_Send(Ev_);
                        }

                        GApplication.SetStatusText(this, "테이블 정보 설정완료!");
                    }
                }
                else
                {
                    treeSQL.EndUpdate();
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
        }

        private void tabControl2_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tells screen 3001 which connection the visible tab belongs to, using the same "MS",
            // "SQL" and "PG" tags as the other events.
            var Ev_ = new ScreenEventArgs();
            Ev_.TargetScreenCode = "3001";
            Ev_.Data["OPCODE"] = "TabControlSelect";
            // Indexes follow the tab order set in InitializeComponent: 0 MSSQL, 1 SQLITE, 2
            // POSTGRE; any other index, including -1, is treated as "PG".
            if (tabControl2.SelectedIndex == 0)
            {
                Ev_.Data["DB"] = "MS";
            }
            else if (tabControl2.SelectedIndex == 1)
            {
                Ev_.Data["DB"] = "SQL";
            }
            else
            {
                Ev_.Data["DB"] = "PG";
            }

            OnScreen_Send(Ev_);
        }


        /// <summary>
        ///     생성 Table Tree
        /// </summary>
        protected int MakeTreeMS()
        {
            try
            {
                TreeNode root = new TreeNode();
                TreeNode tblRoot = new TreeNode();
                DataSet ds;

                // sp_tables lists catalog objects; the TABLE_TYPE argument restricts it to tables,
                // and its TABLE_NAME column supplies the node text below.
                GContainer.M_DB_MS.ExecuteReader("sp_tables @TABLE_TYPE = \"'TABLE'\"", out ds);
                // Returning before any Nodes.Add leaves the tree empty after a failed query.
                if (ds == null)
                {
                    return -1;
                }

                // Each node's key equals its text, so callers can find nodes by name; image 0 is
                // the database, 1 the folder, 2 a table.
                root = treeMS.Nodes.Add(GConfigure.MS_DB_DATABASE_NAME, GConfigure.MS_DB_DATABASE_NAME, 0, 0);
                tblRoot = root.Nodes.Add("Tables", "Tables", 1, 1);

                // Copy() duplicates both schema and rows, so the stored table no longer depends on
                // ds.
                _dtTableName = ds.Tables[0].Copy();
                foreach (DataRow pRow in _dtTableName.Rows)
                {
                    tblRoot.Nodes.Add(pRow["TABLE_NAME"].ToString(), pRow["TABLE_NAME"].ToString(), 2, 2);
                }

                return 0;
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
                return -99;
            }
        }

        private void treeMS_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Right-clicking selects the node under the cursor first, so columnItem_Click reads
            // this node through treeMS.SelectedNode.
            if (e.Button.Equals(MouseButtons.Right)) // 마우스 오른쪽 버튼을 클릭했다면
            {
                TreeNode node = treeMS.GetNodeAt(e.Location);

                treeMS.SelectedNode = node; // 클릭한 지점의 노드를 선택한다.

                // 팝업메뉴 표시
                GetContextMenuStrip().Show(Control.MousePosition.X, Control.MousePosition.Y);
            }
        }

        private void treeMS_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button.Equals(MouseButtons.Right))
                return;

            // Levels are 0 for the database root, 1 for "Tables" and 2 for a table, so only table
            // nodes send a name.
            if (e.Node.Level < 2)
                return;

            // Unlike the other events here, this one sets no TargetScreenCode.
            var Ev_ = new ScreenEventArgs();
            Ev_.Data["OPCODE"] = "DBTableSelectedName";
            Ev_.Data["MSG"] = e.Node.Text;
            Ev_.Data["DB"] = "MS";
            OnScreen_Send(Ev_);
        }

        private void treeMS_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
            {
                // F5 reloads the tree only while the connection reports open; otherwise the key
                // does nothing.
                if (GContainer.M_DB_MS.MSConnectionState)
                {
                    initTreeViewMS();
                }
            }
        }
        /// <summary>
        ///     생성 Table Tree
        /// </summary>
        protected int MakeTreeSQL()
        {
            try
            {
                TreeNode root = new TreeNode();
                TreeNode tblRoot = new TreeNode();
                DataSet ds;

                // sqlite_master has a lowercase "name" column; reading it as "NAME" below works
                // because DataRow lookup falls back to a case-insensitive match.
                GContainer.M_DB_SQL.ExecuteReader("select * from sqlite_master where type = 'table' order by name", out ds);
                if (ds == null)
                {
                    return -1;
                }

                root = treeSQL.Nodes.Add(GConfigure.SQL_DB_DATABASE_NAME, GConfigure.SQL_DB_DATABASE_NAME, 0, 0);
                tblRoot = root.Nodes.Add("Tables", "Tables", 1, 1);

                _dtTableName = ds.Tables[0].Copy();
                foreach (DataRow pRow in _dtTableName.Rows)
                {
                    tblRoot.Nodes.Add(pRow["NAME"].ToString(), pRow["NAME"].ToString(), 2, 2);
                }

                return 0;
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
                return -99;
            }
        }

        private void treeSQL_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Same right-click handling as treeMS, so the shared menu acts on
            // treeSQL.SelectedNode.
            if (e.Button.Equals(MouseButtons.Right)) // 마우스 오른쪽 버튼을 클릭했다면
            {
                TreeNode node = treeSQL.GetNodeAt(e.Location);

                treeSQL.SelectedNode = node; // 클릭한 지점의 노드를 선택한다.


                // 팝업메뉴 표시
                GetContextMenuStrip().Show(Control.MousePosition.X, Control.MousePosition.Y);
            }
        }

        private void treeSQL_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button.Equals(MouseButtons.Right))
                return;

            // Same level rule as treeMS: only level-2 table nodes are sent.
            if (e.Node.Level < 2)
                return;

            var Ev_ = new ScreenEventArgs();
            Ev_.Data["OPCODE"] = "DBTableSelectedName";
            Ev_.Data["MSG"] = e.Node.Text;
            Ev_.Data["DB"] = "SQL";
            OnScreen_Send(Ev_);
        }

        private void treeSQL_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
            {
                // Reload is gated on SQLConnectionState, the same flag
                // queryMDIControl1_ControlAdded checks.
                if (GContainer.M_DB_SQL.SQLConnectionState)
                {
                    initTreeViewSQL();
                }
            }
        }

        /// <summary>
        /// Built lazily by GetContextMenuStrip and shared by all three trees.
        /// </summary>
        private ContextMenuStrip _contextMenuStrip = null;

        /// <summary>
        /// The menu is built on the first right-click, with a single column-information item, and
        /// shown again on the later ones.
        /// </summary>
        private ContextMenuStrip GetContextMenuStrip()
        {
            if (_contextMenuStrip != null) return _contextMenuStrip;
            // Assigns the field and the local at once, so later calls return this same instance at
            // the first check.
            var contextMenuStrip = _contextMenuStrip = new ContextMenuStrip();

            var columnItem = new ToolStripMenuItem("컬럼정보");
            
            contextMenuStrip.Items.AddRange(new ToolStripItem[] {columnItem});
            // One handler serves every tree; it picks the tree from the selected tab, not from the
            // tree that was clicked.
            columnItem.Click += columnItem_Click;

            return contextMenuStrip;
        }

        private void columnItem_Click(object sender, EventArgs e)
        {
            // 화면 옵션
            var parameter_ = new ScreenOption();

            // 모달형식 설정
            parameter_.DoModal = false;

            // The result is not read after loading; only the sign of the return code matters.
            ScreenResult rsltChildScreen_;

            // 화면 불러오기
            if (GApplication.LoadScreen(3002, parameter_, out rsltChildScreen_) < 0)
                return;

            var Ev_ = new ScreenEventArgs();
            Ev_.TargetScreenCode = "3002";
            Ev_.Data["OPCODE"] = "INFOTABLENAME";
            // The right-clicked tree is on the visible tab, so the tab index finds it; whatever
            // node is selected is sent, including the root or "Tables" folder.
            if (tabControl2.SelectedIndex == 0)
            {
                Ev_.Data["TABLE_NAME"] = treeMS.SelectedNode.Text;
                Ev_.Data["SelDB"] = "MS";
            }
            else if (tabControl2.SelectedIndex == 1)
            {
                Ev_.Data["TABLE_NAME"] = treeSQL.SelectedNode.Text;
                Ev_.Data["SelDB"] = "SQL";
            }
            else
            {
                Ev_.Data["TABLE_NAME"] = treePG.SelectedNode.Text;
                Ev_.Data["SelDB"] = "PG";
            }

            OnScreen_Send(Ev_);
        }

        private void queryMDIControl1_ControlAdded(object sender, ControlEventArgs e)
        {
            // Checks run in the order MS, SQL, PG and each sets the tab, so the last connected one
            // stays selected; with MS and PG open, for example, the index ends at 2. Each change
            // of index also raises tabControl2_SelectedIndexChanged.
            if (GContainer.M_DB_MS.MSConnectionState)
            {
                initTreeViewMS();
                tabControl2.SelectedIndex = 0;
            }

            if (GContainer.M_DB_SQL.SQLConnectionState)
            {
                initTreeViewSQL();
                tabControl2.SelectedIndex = 1;
            }

            if (GContainer.M_DB_PG.PGConnectionState)
            {
                initTreeViewPG();
                tabControl2.SelectedIndex = 2;
            }
        }

        /// <summary>
        ///     생성 Table Tree
        /// </summary>
        protected int MakeTreePG()
        {
            try
            {
                TreeNode root = new TreeNode();
                TreeNode tblRoot = new TreeNode();
                DataSet ds;

                // upper() returns names in capitals, so a table "orders" appears as "ORDERS"; only
                // tables in the public schema are listed.
                GContainer.M_DB_PG.ExecuteReader("select upper(tablename) as tablename  from pg_catalog.pg_tables where schemaname ='public' order by tablename  ", out ds);
                if (ds == null)
                {
                    return -1;
                }

                root = treePG.Nodes.Add(GConfigure.PG_DB_DATABASE_NAME, GConfigure.PG_DB_DATABASE_NAME, 0, 0);
                tblRoot = root.Nodes.Add("Tables", "Tables", 1, 1);

                _dtTableName = ds.Tables[0].Copy();
                foreach (DataRow pRow in _dtTableName.Rows)
                {
                    // The alias "tablename" in the query names the column read here.
                    tblRoot.Nodes.Add(pRow["tablename"].ToString(), pRow["tablename"].ToString(), 2, 2);
                }

                return 0;
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
                return -99;
            }
        }

        private void treePG_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button.Equals(MouseButtons.Right)) // 마우스 오른쪽 버튼을 클릭했다면
            {
                TreeNode node = treePG.GetNodeAt(e.Location);

                treePG.SelectedNode = node; // 클릭한 지점의 노드를 선택한다.

                // 팝업메뉴 표시
                GetContextMenuStrip().Show(Control.MousePosition.X, Control.MousePosition.Y);
            }
        }

        private void treePG_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button.Equals(MouseButtons.Right))
                return;

            // Same level rule as the other trees: only table nodes at level 2 send their name.
            if (e.Node.Level < 2)
                return;

            var Ev_ = new ScreenEventArgs();
            Ev_.Data["OPCODE"] = "DBTableSelectedName";
            Ev_.Data["MSG"] = e.Node.Text;
            Ev_.Data["DB"] = "PG";
            OnScreen_Send(Ev_);
        }

        private void treePG_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
            {
                // Reload is gated on PGConnectionState, the same flag
                // queryMDIControl1_ControlAdded checks.
                if (GContainer.M_DB_PG.PGConnectionState)
                {
                    initTreeViewPG();
                }
            }
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        ///     필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///     사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns the two image lists created with it;
            // controls on the form are released by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///     디자이너 지원에 필요한 메서드입니다.
        ///     이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.panMSSQL = new System.Windows.Forms.Panel();
            this.treeMS = new System.Windows.Forms.TreeView();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.panSQLITE = new System.Windows.Forms.Panel();
            this.treeSQL = new System.Windows.Forms.TreeView();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.panPOSTGRE = new System.Windows.Forms.Panel();
            this.treePG = new System.Windows.Forms.TreeView();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.queryMDIControl1 = new AlriLor.RENSANEX.Control.QueryMDIControl();
            this.imageMS = new System.Windows.Forms.ImageList(this.components);
            this.imageSQL = new System.Windows.Forms.ImageList(this.components);
            this.tabControl2.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panMSSQL.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panSQLITE.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.panPOSTGRE.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabPage1);
            this.tabControl2.Controls.Add(this.tabPage2);
            this.tabControl2.Controls.Add(this.tabPage3);
            this.tabControl2.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabControl2.Location = new System.Drawing.Point(0, 0);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(222, 608);
            this.tabControl2.TabIndex = 13;
            this.tabControl2.SelectedIndexChanged += new System.EventHandler(this.tabControl2_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.panMSSQL);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(214, 582);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "MSSQL";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // panMSSQL
            // 
            this.panMSSQL.Controls.Add(this.treeMS);
            this.panMSSQL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMSSQL.Location = new System.Drawing.Point(3, 3);
            this.panMSSQL.Name = "panMSSQL";
            this.panMSSQL.Size = new System.Drawing.Size(208, 576);
            this.panMSSQL.TabIndex = 0;
            // 
            // treeMS
            // 
            this.treeMS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeMS.Location = new System.Drawing.Point(0, 0);
            this.treeMS.Name = "treeMS";
            this.treeMS.Size = new System.Drawing.Size(208, 576);
            this.treeMS.TabIndex = 2;
            this.treeMS.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeMS_NodeMouseClick);
            this.treeMS.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeMS_NodeMouseDoubleClick);
            this.treeMS.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeMS_KeyDown);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.panSQLITE);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(214, 582);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "SQLITE";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // panSQLITE
            // 
            this.panSQLITE.Controls.Add(this.treeSQL);
            this.panSQLITE.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panSQLITE.Location = new System.Drawing.Point(3, 3);
            this.panSQLITE.Name = "panSQLITE";
            this.panSQLITE.Size = new System.Drawing.Size(208, 576);
            this.panSQLITE.TabIndex = 0;
            // 
            // treeSQL
            // 
            this.treeSQL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeSQL.Location = new System.Drawing.Point(0, 0);
            this.treeSQL.Name = "treeSQL";
            this.treeSQL.Size = new System.Drawing.Size(208, 576);
            this.treeSQL.TabIndex = 3;
            this.treeSQL.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeSQL_NodeMouseClick);
            this.treeSQL.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeSQL_NodeMouseDoubleClick);
            this.treeSQL.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeSQL_KeyDown);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.panPOSTGRE);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(214, 582);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "POSTGRE";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // panPOSTGRE
            // 
            this.panPOSTGRE.Controls.Add(this.treePG);
            this.panPOSTGRE.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panPOSTGRE.Location = new System.Drawing.Point(0, 0);
            this.panPOSTGRE.Name = "panPOSTGRE";
            this.panPOSTGRE.Size = new System.Drawing.Size(214, 582);
            this.panPOSTGRE.TabIndex = 1;
            // 
            // treePG
            // 
            this.treePG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treePG.Location = new System.Drawing.Point(0, 0);
            this.treePG.Name = "treePG";
            this.treePG.Size = new System.Drawing.Size(214, 582);
            this.treePG.TabIndex = 4;
            this.treePG.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treePG_NodeMouseClick);
            this.treePG.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treePG_NodeMouseDoubleClick);
            this.treePG.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treePG_KeyDown);
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(222, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 608);
            this.splitter1.TabIndex = 14;
            this.splitter1.TabStop = false;
            // 
            // queryMDIControl1
            // 
            this.queryMDIControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.queryMDIControl1.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.queryMDIControl1.Location = new System.Drawing.Point(225, 0);
            this.queryMDIControl1.Name = "queryMDIControl1";
            this.queryMDIControl1.SelectedIndex = 0;
            this.queryMDIControl1.Size = new System.Drawing.Size(512, 608);
            this.queryMDIControl1.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            this.queryMDIControl1.TabIndex = 15;
            this.queryMDIControl1.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.queryMDIControl1_ControlAdded);
            // 
            // imageMS
            // 
            this.imageMS.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageMS.ImageSize = new System.Drawing.Size(16, 16);
            this.imageMS.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imageSQL
            // 
            this.imageSQL.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageSQL.ImageSize = new System.Drawing.Size(16, 16);
            this.imageSQL.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // F3000
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(737, 608);
            this.Controls.Add(this.queryMDIControl1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.tabControl2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "F3000";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "F3001";
            this.Load += new System.EventHandler(this.F3000_Load);
            this.tabControl2.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.panMSSQL.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.panSQLITE.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.panPOSTGRE.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
