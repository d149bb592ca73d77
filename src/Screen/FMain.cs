/*
 * The main window. The constructor registers this form and its tab control with GApplication and
 * routes outgoing screen messages to GContainer.M_SCR. On load, it places screens 9001 and 9002
 * into the two left-hand tab pages. It then connects each database manager that has a connection
 * string and sends CONNECT to both tree screens. Last, it opens screens 3000 and 3001 as non-modal
 * tabs. The menu opens 3000, 3001 or 3800. Incoming messages only update the status bar text.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using AlriLor.RENSANEX.Control;
using AlriLor.RENSANEX.Database;
using AlriLor.RENSANEX.Global;
using AlriLor.Screen.Base;

namespace AlriLor.Screen
{
    /// <summary>
    /// 메인 화면: 메뉴, 왼쪽 테이블 트리(G9001, G9002), 화면 탭(MDIControl), 상태바
    /// </summary>
    public class FMain : ScreenBase
    {
        private MenuStrip menuStrip1;
        private ToolStripMenuItem menu쿼리툴;
        private ToolStripMenuItem menu새쿼리;
        private ToolStripMenuItem menuERP;
        private TabControl tabDB;
        private TabPage tabPageMS;
        private TabPage tabPageSQL;
        private Splitter splitter1;
        private MDIControl mdiControl1;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel lb상태메세지;

        public FMain()
        {
            InitializeComponent();
            this.Text = GApplication.Title;
            // These are set in the constructor, before Load runs, so the screens loaded from
            // FMain_Load find the main form and the tab control already registered.
            GApplication.MainForm = this;
            GApplication.MDIControl = mdiControl1;
            // Without this subscription, OnScreen_Send in FMain_Load would reach no screen.
            OnScreenEventHandler_Send += new ScreenEventHandler_Send(GContainer.M_SCR.OnScreen_Send);
        }

        public override string GetScreenCode()
        {
            return "MAIN";
        }

        public override string GetScreenName()
        {
            return "[MAIN] AlriLor";
        }

        public override string GetScreenDescription()
        {
            return "메인 화면입니다.";
        }

        public override void OnScreen_Recv(object sender, ScreenEventArgs e)
        {
            try
            {
                // Only SetStatusText is handled. A message without MSG blanks the status label.
                if (e.Data["OPCODE", string.Empty].ToString() == "SetStatusText")
                    lb상태메세지.Text = e.Data["MSG", string.Empty].ToString();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        private void FMain_Load(object sender, EventArgs e)
        {
            // GLOBAL 화면은 호출한 쪽이 직접 배치한다.
            AddGlobalScreen(9001, tabPageMS);
            AddGlobalScreen(9002, tabPageSQL);

            // All three managers are tried, including M_DB_PG, which has no tab of its own. An
            // empty connection string skips a manager silently. A failed Connect only writes a
            // status message and does not stop the loop.
            foreach (DatabaseManager dbm in new DatabaseManager[] { GContainer.M_DB_MS, GContainer.M_DB_SQL, GContainer.M_DB_PG })
            {
                if (string.IsNullOrEmpty(dbm.ConnectionString))
                    continue;
                // Set before Connect, so the connection that Connect opens is the one that stays
                // open.
                dbm.UsePermanentConnection = true;
                if (dbm.Connect() != 0)
                    GApplication.SetStatusText(this, dbm.DbType + " 연결 실패");
            }

            // CONNECT goes out only after the tree screens exist in their tabs and after every
            // connection attempt above.
            foreach (string szCode in new string[] { "9001", "9002" })
            {
                ScreenEventArgs ev = new ScreenEventArgs();
                ev.TargetScreenCode = szCode;
                ev.Data["OPCODE"] = "CONNECT";
                OnScreen_Send(ev);
            }

            OpenScreen(3000);
            OpenScreen(3001);
        }

        private void AddGlobalScreen(int nScreenCode, TabPage tabPage)
        {
            ScreenResult result;
            // A negative result leaves the tab page empty, with no message.
            if (GApplication.LoadScreen(nScreenCode, new ScreenOption(), out result) < 0)
                return;
            // Placed in the tab, it gets messages through the control tree; as an owned form of
            // the main window too, each broadcast would reach it twice.
            result.ScreenBase.Owner = null;
            tabPage.Controls.Add(result.ScreenBase);
            result.ScreenBase.Show();
        }

        private void OpenScreen(int nScreenCode)
        {
            ScreenOption option = new ScreenOption();
            option.DoModal = false;
            ScreenResult result;
            // The result is not checked, so a screen that fails to load simply does not appear.
            GApplication.LoadScreen(nScreenCode, option, out result);
        }

        private void menu쿼리툴_Click(object sender, EventArgs e)
        {
            OpenScreen(3000);
        }

        private void menu새쿼리_Click(object sender, EventArgs e)
        {
            OpenScreen(3001);
        }

        private void menuERP_Click(object sender, EventArgs e)
        {
            OpenScreen(3800);
        }

        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.menu쿼리툴 = new System.Windows.Forms.ToolStripMenuItem();
            this.menu새쿼리 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuERP = new System.Windows.Forms.ToolStripMenuItem();
            this.tabDB = new System.Windows.Forms.TabControl();
            this.tabPageMS = new System.Windows.Forms.TabPage();
            this.tabPageSQL = new System.Windows.Forms.TabPage();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.mdiControl1 = new AlriLor.RENSANEX.Control.MDIControl();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lb상태메세지 = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1.SuspendLayout();
            this.tabDB.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menu쿼리툴,
            this.menu새쿼리,
            this.menuERP});
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Text = "menuStrip1";
            // 
            // menu쿼리툴
            // 
            this.menu쿼리툴.Name = "menu쿼리툴";
            this.menu쿼리툴.Text = "쿼리 툴";
            this.menu쿼리툴.Click += new System.EventHandler(this.menu쿼리툴_Click);
            // 
            // menu새쿼리
            // 
            this.menu새쿼리.Name = "menu새쿼리";
            this.menu새쿼리.Text = "새 쿼리";
            this.menu새쿼리.Click += new System.EventHandler(this.menu새쿼리_Click);
            // 
            // menuERP
            // 
            this.menuERP.Name = "menuERP";
            this.menuERP.Text = "ERP DB연결";
            this.menuERP.Click += new System.EventHandler(this.menuERP_Click);
            // 
            // tabDB
            // 
            this.tabDB.Controls.Add(this.tabPageMS);
            this.tabDB.Controls.Add(this.tabPageSQL);
            this.tabDB.Dock = System.Windows.Forms.DockStyle.Left;
            this.tabDB.Name = "tabDB";
            this.tabDB.SelectedIndex = 0;
            this.tabDB.Size = new System.Drawing.Size(220, 600);
            // 
            // tabPageMS
            // 
            this.tabPageMS.Name = "tabPageMS";
            this.tabPageMS.Text = "MSSQL";
            // 
            // tabPageSQL
            // 
            this.tabPageSQL.Name = "tabPageSQL";
            this.tabPageSQL.Text = "SQLITE";
            // 
            // splitter1
            // 
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 600);
            // 
            // mdiControl1
            // 
            this.mdiControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mdiControl1.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.mdiControl1.Name = "mdiControl1";
            this.mdiControl1.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lb상태메세지});
            this.statusStrip1.Name = "statusStrip1";
            // 
            // lb상태메세지
            // 
            this.lb상태메세지.Name = "lb상태메세지";
            this.lb상태메세지.Text = "준비";
            // 
            // FMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1200, 760);
            this.Controls.Add(this.mdiControl1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.tabDB);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FMain_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tabDB.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
