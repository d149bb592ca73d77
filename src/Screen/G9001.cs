/*
 * Screen that shows the tables of the configured SQL Server database in a tree and reports them to
 * other screens. A CONNECT message or F5 clears the tree and rebuilds it through MakeTree, which
 * queries the table list and keeps it in _dtTableName. After a CONNECT, the list is sent to screen
 * 3001 when the query succeeded. Double-clicking a table node sends its name with the tag MS, and
 * both outgoing messages leave through OnScreen_Send.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using AlriLor.RENSANEX.Global;
using AlriLor.Screen.Base;

namespace AlriLor.Screen
{
    /// <summary>
    /// G9001에 대한 요약 설명입니다.
    /// </summary>
    public class G9001 : GlobalScreenBase
    {
        /// <summary>
        /// Result of the last MakeTree query, one row per table; null after a failed read.
        /// </summary>
        private DataTable _dtTableName;
        private TreeView treeDB;
        private ImageList treeIL;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem menu디자인;

        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public G9001()
        {
            InitializeComponent();
        }

        public override string GetScreenCode()
        {
            return "9001";
        }

        public override string GetScreenName()
        {
            return "[G9001] MSSQL DB";
        }

        public override string GetScreenDescription()
        {
            return "MSSQL 데이터베이스 정보를 나타냅니다.";
        }

        public override void OnScreen_Recv(object sender, ScreenEventArgs e)
        {
            try
            {
                ScreenBase frmScreenTo = sender as ScreenBase;
                //--------------------------------------------------
                // 2.	이 예제에서는 DB Connection만 컨트롤 하고 있으나 기본 DB가 없으면 DB Connect을 실패하는 문제로 전문과 Message를 Connect 이벤트 일 경우에만 보냅니다.
                //--------------------------------------------------
                String strOpcode = e.Data["OPCODE", string.Empty].ToString();
                // Only CONNECT is handled; any other opcode leaves the tree untouched.
                switch (strOpcode)
                {
                    case "CONNECT":
                        {
                            GApplication.SetStatusText(this, "테이블 정보를 읽는 중...");
                            // BeginUpdate and EndUpdate keep the tree from repainting for each
                            // node while it is rebuilt.
                            treeDB.BeginUpdate();
                            treeDB.Nodes.Clear();
                            treeDB.ImageList = treeIL;
                            MakeTree();
                            // TopNode is the database node MakeTree adds first; expanding it and
                            // its children shows the table names at once.
                            treeDB.SelectedNode = treeDB.TopNode;
                            foreach (TreeNode node in treeDB.TopNode.Nodes)
                            {
                                node.Expand();
                            }
                            treeDB.TopNode.Expand();
                            treeDB.EndUpdate();
                            GApplication.SetStatusText(this, _dtTableName != null ? "테이블 정보 설정완료!" : "테이블 정보를 읽지 못했습니다.");
                            // _dtTableName is set only after a successful query and cleared by a
                            // failed one, so a screen without a current table list sends nothing.
                            if (_dtTableName != null)
                            {
                                ScreenEventArgs arg = new ScreenEventArgs();
                                arg.TargetScreenCode = "3001";
                                // G9002 sends TABLE_NAME_SQL to the same target code, so the
                                // suffix is what tells the two lists apart.
                                arg.Data.Add("OPCODE", "TABLE_NAME_MS");
                                arg.Data.Add("TABLE", _dtTableName);
                                OnScreen_Send(arg);
                            }
                        }
                        break;
                } //switch (strOpcode)
            }
            catch (Exception ex)
            {
                // Any failure during the rebuild, including one from the tree calls, is traced and
                // the message is dropped.
                Trace.WriteLine(ex.ToString());
            }
        }

        protected void MakeTree()
        {
            try
            {
                // Builds the database node (level 0, image 0), the Tables node (level 1, image 1)
                // and one node per table (level 2, image 2), matching the key names set on treeIL;
                // the first two nodes remain even if the query then fails.
                var dbNode = treeDB.Nodes.Add(GConfigure.MS_DB_DATABASE_NAME, GConfigure.MS_DB_DATABASE_NAME, 0, 0);
                var tableNode = dbNode.Nodes.Add("Tables", "Tables", 1, 1);

                DataSet ds_o;
                // The sp_tables system procedure, filtered to type 'TABLE', returns user tables
                // without views and names them in the TABLE_NAME column read below.
                GContainer.M_DB_MS.ExecuteReader(@"sp_tables @TABLE_TYPE = ""'TABLE'""", out ds_o);

                _dtTableName = ds_o.Tables[0];
                foreach (DataRow row in _dtTableName.Rows)
                    tableNode.Nodes.Add(row["TABLE_NAME"].ToString(), row["TABLE_NAME"].ToString(), 2, 2);
            }
            catch (Exception ex)
            {
                // Clearing the field keeps CONNECT from sending a list left over from an earlier
                // successful read.
                _dtTableName = null;
                Trace.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Creates the docked tree, loads its images from the form's resources, builds a one-item
        /// context menu and wires the tree's key and mouse handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(G9001));
            this.treeDB = new System.Windows.Forms.TreeView();
            this.treeIL = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menu디자인 = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeDB
            // 
            this.treeDB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeDB.Location = new System.Drawing.Point(0, 0);
            this.treeDB.Name = "treeDB";
            this.treeDB.Size = new System.Drawing.Size(284, 261);
            this.treeDB.TabIndex = 1;
            this.treeDB.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeDB_KeyDown);
            this.treeDB.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeDB_NodeMouseClick);
            this.treeDB.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeDB_NodeMouseDoubleClick);
            // 
            // treeIL
            // 
            this.treeIL.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("treeIL.ImageStream")));
            this.treeIL.TransparentColor = System.Drawing.Color.Transparent;
            this.treeIL.Images.SetKeyName(0, "Database.png");
            this.treeIL.Images.SetKeyName(1, "Tablespace.png");
            this.treeIL.Images.SetKeyName(2, "Table.png");
            this.treeIL.Images.SetKeyName(3, "Columns.png");
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu디자인});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(123, 26);
            // 
            // menu디자인
            // 
            this.menu디자인.Name = "menu디자인";
            this.menu디자인.Size = new System.Drawing.Size(122, 22);
            this.menu디자인.Text = "컬럼정보";
            // 
            // G9001
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Controls.Add(this.treeDB);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "G9001";
            this.Text = "G9001";
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #region 사용하는 리소스를 모두 정리합니다.
        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The image list and context menu were created with this container, so disposing it
            // frees them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        private void treeDB_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button.Equals(MouseButtons.Right)) return;
            // Level 0 is the database and level 1 the Tables node, so only table nodes at level 2
            // are sent; double-clicking Tables does nothing.
            if (e.Node.Level < 2) return;
            // No TargetScreenCode is set, so it keeps the empty default; MSG carries the table's
            // node text.
            ScreenEventArgs arg = new ScreenEventArgs();
            arg.Data["OPCODE"] = "DBTableSelectedName";
            arg.Data["MSG"] = e.Node.Text;

            arg.Data["DB"] = "MS";

            OnScreen_Send(arg);
        }

        private void treeDB_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // A TreeView does not move its selection on right-click, so the node under the pointer
            // is selected here.
            if (e.Button.Equals(MouseButtons.Right))
            {
                TreeNode node = treeDB.GetNodeAt(e.Location);
                treeDB.SelectedNode = node;
            }
        }

        private void treeDB_KeyDown(object sender, KeyEventArgs e)
        {
            // F5 rebuilds the tree the same way CONNECT does but sends nothing to other screens.
            switch (e.KeyCode)
            {
                case Keys.F5:
                    {
                        GApplication.SetStatusText(this, "테이블 정보를 읽는 중...");
                        treeDB.BeginUpdate();
                        treeDB.Nodes.Clear();
                        treeDB.ImageList = treeIL;
                        MakeTree();
                        treeDB.SelectedNode = treeDB.TopNode;
                        foreach (TreeNode node in treeDB.TopNode.Nodes)
                        {
                            node.Expand();
                        }
                        treeDB.TopNode.Expand();
                        treeDB.EndUpdate();
                        GApplication.SetStatusText(this, "테이블 정보 설정완료!");
                    }
                    break;
            }
        }
    }
}
