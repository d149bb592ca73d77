namespace AlriLor.Screen
{
    partial class F3800
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelTitle = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.btnPrev = new System.Windows.Forms.Button();
            this.panel11 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.tbx외부ERP연결형식 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.panel10 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btn연결 = new System.Windows.Forms.Button();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.cbo기업번호 = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.pnlODBC = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label9 = new System.Windows.Forms.Label();
            this.panel12 = new System.Windows.Forms.Panel();
            this.tbxPassword = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.rdo원격서버사용안함 = new System.Windows.Forms.RadioButton();
            this.rdo원격서버사용 = new System.Windows.Forms.RadioButton();
            this.tbx원격서버 = new System.Windows.Forms.TextBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.tbxUserID = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tbxDSN = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tbx데이터베이스형식 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlPage1 = new System.Windows.Forms.Panel();
            this.panel21 = new System.Windows.Forms.Panel();
            this.panel22 = new System.Windows.Forms.Panel();
            this.label10 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label12 = new System.Windows.Forms.Label();
            this.panel19 = new System.Windows.Forms.Panel();
            this.linkODBC = new System.Windows.Forms.Label();
            this.panel20 = new System.Windows.Forms.Panel();
            this.label14 = new System.Windows.Forms.Label();
            this.panel14 = new System.Windows.Forms.Panel();
            this.pnlPage2 = new System.Windows.Forms.Panel();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.pnlCondition = new System.Windows.Forms.Panel();
            this.panel15 = new System.Windows.Forms.Panel();
            this.grdERPCondition = new System.Windows.Forms.DataGridView();
            this.panel17 = new System.Windows.Forms.Panel();
            this.btnERP조회 = new System.Windows.Forms.Button();
            this.panel16 = new System.Windows.Forms.Panel();
            this.lb조건테이블명 = new System.Windows.Forms.Label();
            this.btn컬럼정보숨기기 = new System.Windows.Forms.Button();
            this.btn컬럼정보상세보기 = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label11 = new System.Windows.Forms.Label();
            this.panel13 = new System.Windows.Forms.Panel();
            this.btnERP연동목록새로고침 = new System.Windows.Forms.PictureBox();
            this.btnSidebarClose = new System.Windows.Forms.Button();
            this.cboERP서비스 = new System.Windows.Forms.ComboBox();
            this.lbERP연동목록 = new System.Windows.Forms.Label();
            this.btnSideBarOpen = new System.Windows.Forms.Button();
            this.grdERPTable = new System.Windows.Forms.DataGridView();
            this.panel18 = new System.Windows.Forms.Panel();
            this.lb테이블명 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btn쿼리작성 = new System.Windows.Forms.Button();
            this.panelTitle.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel7.SuspendLayout();
            this.pnlODBC.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel12.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.pnlPage1.SuspendLayout();
            this.panel22.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel19.SuspendLayout();
            this.panel20.SuspendLayout();
            this.pnlPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.pnlCondition.SuspendLayout();
            this.panel15.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdERPCondition)).BeginInit();
            this.panel17.SuspendLayout();
            this.panel16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnERP연동목록새로고침)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdERPTable)).BeginInit();
            this.panel18.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTitle
            // 
            this.panelTitle.Controls.Add(this.label8);
            this.panelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTitle.Location = new System.Drawing.Point(0, 0);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new System.Drawing.Size(910, 27);
            this.panelTitle.TabIndex = 10;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.label8.Image = global::AlriLor.Properties.Resources.blt_제목;
            this.label8.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label8.Location = new System.Drawing.Point(4, 8);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(151, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "    ERP DB연결(ODBC)";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnPrev
            // 
            this.btnPrev.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnPrev.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrev.Location = new System.Drawing.Point(408, 3);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(75, 23);
            this.btnPrev.TabIndex = 1;
            this.btnPrev.Text = "이전";
            this.btnPrev.UseVisualStyleBackColor = true;
            this.btnPrev.Visible = false;
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // panel11
            // 
            this.panel11.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel11.Location = new System.Drawing.Point(0, 153);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(910, 10);
            this.panel11.TabIndex = 6;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 80F));
            this.tableLayoutPanel4.Controls.Add(this.panel9, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.label7, 0, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 123);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(910, 30);
            this.tableLayoutPanel4.TabIndex = 4;
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.tbx외부ERP연결형식);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel9.Location = new System.Drawing.Point(186, 4);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(720, 22);
            this.panel9.TabIndex = 6;
            // 
            // tbx외부ERP연결형식
            // 
            this.tbx외부ERP연결형식.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbx외부ERP연결형식.Location = new System.Drawing.Point(5, 5);
            this.tbx외부ERP연결형식.Margin = new System.Windows.Forms.Padding(0);
            this.tbx외부ERP연결형식.Name = "tbx외부ERP연결형식";
            this.tbx외부ERP연결형식.ReadOnly = true;
            this.tbx외부ERP연결형식.Size = new System.Drawing.Size(241, 14);
            this.tbx외부ERP연결형식.TabIndex = 0;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Gainsboro;
            this.label7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label7.Location = new System.Drawing.Point(1, 1);
            this.label7.Margin = new System.Windows.Forms.Padding(0);
            this.label7.Name = "label7";
            this.label7.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.label7.Size = new System.Drawing.Size(181, 28);
            this.label7.TabIndex = 1;
            this.label7.Text = "외부ERP 연결형식";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel10
            // 
            this.panel10.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel10.Location = new System.Drawing.Point(0, 113);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(910, 10);
            this.panel10.TabIndex = 5;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btn연결);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 315);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(910, 32);
            this.panel1.TabIndex = 3;
            // 
            // btn연결
            // 
            this.btn연결.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btn연결.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn연결.Location = new System.Drawing.Point(833, 5);
            this.btn연결.Name = "btn연결";
            this.btn연결.Size = new System.Drawing.Size(75, 23);
            this.btn연결.TabIndex = 0;
            this.btn연결.Text = "연결";
            this.btn연결.UseVisualStyleBackColor = true;
            this.btn연결.Click += new System.EventHandler(this.btn연결_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 80F));
            this.tableLayoutPanel2.Controls.Add(this.panel7, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.label6, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 83);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(910, 30);
            this.tableLayoutPanel2.TabIndex = 2;
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.cbo기업번호);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel7.Location = new System.Drawing.Point(186, 4);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(720, 22);
            this.panel7.TabIndex = 6;
            // 
            // cbo기업번호
            // 
            this.cbo기업번호.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbo기업번호.FormattingEnabled = true;
            this.cbo기업번호.Location = new System.Drawing.Point(5, 0);
            this.cbo기업번호.Margin = new System.Windows.Forms.Padding(0);
            this.cbo기업번호.Name = "cbo기업번호";
            this.cbo기업번호.Size = new System.Drawing.Size(178, 20);
            this.cbo기업번호.TabIndex = 0;
            this.cbo기업번호.SelectedValueChanged += new System.EventHandler(this.cbo기업번호_SelectedValueChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Gainsboro;
            this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label6.Location = new System.Drawing.Point(1, 1);
            this.label6.Margin = new System.Windows.Forms.Padding(0);
            this.label6.Name = "label6";
            this.label6.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.label6.Size = new System.Drawing.Size(181, 28);
            this.label6.TabIndex = 1;
            this.label6.Text = "기업번호";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlODBC
            // 
            this.pnlODBC.Controls.Add(this.tableLayoutPanel1);
            this.pnlODBC.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlODBC.Location = new System.Drawing.Point(0, 163);
            this.pnlODBC.Margin = new System.Windows.Forms.Padding(0);
            this.pnlODBC.Name = "pnlODBC";
            this.pnlODBC.Size = new System.Drawing.Size(910, 152);
            this.pnlODBC.TabIndex = 1;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 80F));
            this.tableLayoutPanel1.Controls.Add(this.label9, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.panel12, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel6, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.panel5, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(910, 150);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Gainsboro;
            this.label9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label9.Location = new System.Drawing.Point(1, 117);
            this.label9.Margin = new System.Windows.Forms.Padding(0);
            this.label9.Name = "label9";
            this.label9.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.label9.Size = new System.Drawing.Size(181, 32);
            this.label9.TabIndex = 11;
            this.label9.Text = "원격서버";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel12
            // 
            this.panel12.Controls.Add(this.tbxPassword);
            this.panel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel12.Location = new System.Drawing.Point(186, 91);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(720, 22);
            this.panel12.TabIndex = 10;
            // 
            // tbxPassword
            // 
            this.tbxPassword.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxPassword.Location = new System.Drawing.Point(5, 5);
            this.tbxPassword.Margin = new System.Windows.Forms.Padding(0);
            this.tbxPassword.Name = "tbxPassword";
            this.tbxPassword.ReadOnly = true;
            this.tbxPassword.Size = new System.Drawing.Size(340, 14);
            this.tbxPassword.TabIndex = 2;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Gainsboro;
            this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label5.Location = new System.Drawing.Point(1, 1);
            this.label5.Margin = new System.Windows.Forms.Padding(0);
            this.label5.Name = "label5";
            this.label5.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.label5.Size = new System.Drawing.Size(181, 28);
            this.label5.TabIndex = 9;
            this.label5.Text = "데이터베이스 형식";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.rdo원격서버사용안함);
            this.panel6.Controls.Add(this.rdo원격서버사용);
            this.panel6.Controls.Add(this.tbx원격서버);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(186, 120);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(720, 26);
            this.panel6.TabIndex = 8;
            // 
            // rdo원격서버사용안함
            // 
            this.rdo원격서버사용안함.AutoSize = true;
            this.rdo원격서버사용안함.Location = new System.Drawing.Point(305, 5);
            this.rdo원격서버사용안함.Name = "rdo원격서버사용안함";
            this.rdo원격서버사용안함.Size = new System.Drawing.Size(71, 16);
            this.rdo원격서버사용안함.TabIndex = 3;
            this.rdo원격서버사용안함.TabStop = true;
            this.rdo원격서버사용안함.Text = "사용안함";
            this.rdo원격서버사용안함.UseVisualStyleBackColor = true;
            // 
            // rdo원격서버사용
            // 
            this.rdo원격서버사용.AutoSize = true;
            this.rdo원격서버사용.Location = new System.Drawing.Point(252, 5);
            this.rdo원격서버사용.Name = "rdo원격서버사용";
            this.rdo원격서버사용.Size = new System.Drawing.Size(47, 16);
            this.rdo원격서버사용.TabIndex = 1;
            this.rdo원격서버사용.TabStop = true;
            this.rdo원격서버사용.Text = "사용";
            this.rdo원격서버사용.UseVisualStyleBackColor = true;
            // 
            // tbx원격서버
            // 
            this.tbx원격서버.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbx원격서버.Location = new System.Drawing.Point(5, 6);
            this.tbx원격서버.Margin = new System.Windows.Forms.Padding(0);
            this.tbx원격서버.Name = "tbx원격서버";
            this.tbx원격서버.ReadOnly = true;
            this.tbx원격서버.Size = new System.Drawing.Size(241, 14);
            this.tbx원격서버.TabIndex = 2;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.tbxUserID);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(186, 62);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(720, 22);
            this.panel5.TabIndex = 7;
            // 
            // tbxUserID
            // 
            this.tbxUserID.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxUserID.Location = new System.Drawing.Point(5, 5);
            this.tbxUserID.Margin = new System.Windows.Forms.Padding(0);
            this.tbxUserID.Name = "tbxUserID";
            this.tbxUserID.ReadOnly = true;
            this.tbxUserID.Size = new System.Drawing.Size(241, 14);
            this.tbxUserID.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.tbxDSN);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(186, 33);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(720, 22);
            this.panel3.TabIndex = 6;
            // 
            // tbxDSN
            // 
            this.tbxDSN.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxDSN.Location = new System.Drawing.Point(5, 5);
            this.tbxDSN.Margin = new System.Windows.Forms.Padding(0);
            this.tbxDSN.Name = "tbxDSN";
            this.tbxDSN.ReadOnly = true;
            this.tbxDSN.Size = new System.Drawing.Size(241, 14);
            this.tbxDSN.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tbx데이터베이스형식);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(186, 4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(720, 22);
            this.panel2.TabIndex = 5;
            // 
            // tbx데이터베이스형식
            // 
            this.tbx데이터베이스형식.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbx데이터베이스형식.Location = new System.Drawing.Point(5, 5);
            this.tbx데이터베이스형식.Margin = new System.Windows.Forms.Padding(0);
            this.tbx데이터베이스형식.Name = "tbx데이터베이스형식";
            this.tbx데이터베이스형식.ReadOnly = true;
            this.tbx데이터베이스형식.Size = new System.Drawing.Size(241, 14);
            this.tbx데이터베이스형식.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Gainsboro;
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Location = new System.Drawing.Point(1, 88);
            this.label4.Margin = new System.Windows.Forms.Padding(0);
            this.label4.Name = "label4";
            this.label4.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.label4.Size = new System.Drawing.Size(181, 28);
            this.label4.TabIndex = 3;
            this.label4.Text = "Password";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Gainsboro;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Location = new System.Drawing.Point(1, 59);
            this.label3.Margin = new System.Windows.Forms.Padding(0);
            this.label3.Name = "label3";
            this.label3.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.label3.Size = new System.Drawing.Size(181, 28);
            this.label3.TabIndex = 2;
            this.label3.Text = "User ID";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Gainsboro;
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(1, 30);
            this.label2.Margin = new System.Windows.Forms.Padding(0);
            this.label2.Name = "label2";
            this.label2.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.label2.Size = new System.Drawing.Size(181, 28);
            this.label2.TabIndex = 1;
            this.label2.Text = "DSN";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 80F));
            this.tableLayoutPanel3.Controls.Add(this.panel8, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(200, 100);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // panel8
            // 
            this.panel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel8.Location = new System.Drawing.Point(4, 4);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(33, 92);
            this.panel8.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Gainsboro;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(1, 1);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(146, 28);
            this.label1.TabIndex = 1;
            this.label1.Text = "외부ERP 연결형식";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlPage1
            // 
            this.pnlPage1.Controls.Add(this.panel1);
            this.pnlPage1.Controls.Add(this.pnlODBC);
            this.pnlPage1.Controls.Add(this.panel11);
            this.pnlPage1.Controls.Add(this.tableLayoutPanel4);
            this.pnlPage1.Controls.Add(this.panel10);
            this.pnlPage1.Controls.Add(this.tableLayoutPanel2);
            this.pnlPage1.Controls.Add(this.panel21);
            this.pnlPage1.Controls.Add(this.panel22);
            this.pnlPage1.Controls.Add(this.panel4);
            this.pnlPage1.Controls.Add(this.panel19);
            this.pnlPage1.Controls.Add(this.panel14);
            this.pnlPage1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPage1.Location = new System.Drawing.Point(0, 27);
            this.pnlPage1.Name = "pnlPage1";
            this.pnlPage1.Size = new System.Drawing.Size(910, 546);
            this.pnlPage1.TabIndex = 0;
            this.pnlPage1.Visible = false;
            // 
            // panel21
            // 
            this.panel21.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel21.Location = new System.Drawing.Point(0, 73);
            this.panel21.Name = "panel21";
            this.panel21.Size = new System.Drawing.Size(910, 10);
            this.panel21.TabIndex = 10;
            // 
            // panel22
            // 
            this.panel22.Controls.Add(this.label10);
            this.panel22.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel22.Location = new System.Drawing.Point(0, 52);
            this.panel22.Margin = new System.Windows.Forms.Padding(0);
            this.panel22.Name = "panel22";
            this.panel22.Size = new System.Drawing.Size(910, 21);
            this.panel22.TabIndex = 11;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Image = global::AlriLor.Properties.Resources.blt_도움말상세;
            this.label10.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.label10.Location = new System.Drawing.Point(6, 4);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(672, 12);
            this.label10.TabIndex = 1;
            this.label10.Text = "    원격서버를 사용안할 경우 서버모듈의 실행여부와 관계없이 접속가능하지만 해당 PC에 ODBC가 세팅되어 있어야합니다.";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.label12);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 31);
            this.panel4.Margin = new System.Windows.Forms.Padding(0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(910, 21);
            this.panel4.TabIndex = 8;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Image = global::AlriLor.Properties.Resources.blt_도움말상세;
            this.label12.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.label12.Location = new System.Drawing.Point(6, 4);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(400, 12);
            this.label12.TabIndex = 1;
            this.label12.Text = "    ERP테이블 상세컬럼정보는 DBMS에 따라 표시가 안될 수도 있습니다.";
            // 
            // panel19
            // 
            this.panel19.Controls.Add(this.linkODBC);
            this.panel19.Controls.Add(this.panel20);
            this.panel19.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel19.Location = new System.Drawing.Point(0, 10);
            this.panel19.Margin = new System.Windows.Forms.Padding(0);
            this.panel19.Name = "panel19";
            this.panel19.Size = new System.Drawing.Size(910, 21);
            this.panel19.TabIndex = 7;
            // 
            // linkODBC
            // 
            this.linkODBC.AutoSize = true;
            this.linkODBC.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkODBC.Font = new System.Drawing.Font("굴림체", 9F, System.Drawing.FontStyle.Underline);
            this.linkODBC.ForeColor = System.Drawing.Color.OrangeRed;
            this.linkODBC.Location = new System.Drawing.Point(471, 5);
            this.linkODBC.Name = "linkODBC";
            this.linkODBC.Size = new System.Drawing.Size(173, 12);
            this.linkODBC.TabIndex = 2;
            this.linkODBC.Text = "ODBC 데이터 원본 관리자 열기";
            this.linkODBC.Click += new System.EventHandler(this.linkODBC_Click);
            // 
            // panel20
            // 
            this.panel20.Controls.Add(this.label14);
            this.panel20.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel20.Location = new System.Drawing.Point(0, 0);
            this.panel20.Name = "panel20";
            this.panel20.Size = new System.Drawing.Size(465, 21);
            this.panel20.TabIndex = 1;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Image = global::AlriLor.Properties.Resources.blt_도움말상세;
            this.label14.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.label14.Location = new System.Drawing.Point(6, 4);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(444, 12);
            this.label14.TabIndex = 1;
            this.label14.Text = "    원격서버를 사용하지 않으면 ODBC 데이터 원본이 해당PC에 존재해야 합니다.";
            // 
            // panel14
            // 
            this.panel14.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel14.Location = new System.Drawing.Point(0, 0);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(910, 10);
            this.panel14.TabIndex = 9;
            // 
            // pnlPage2
            // 
            this.pnlPage2.Controls.Add(this.splitContainer);
            this.pnlPage2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPage2.Location = new System.Drawing.Point(0, 27);
            this.pnlPage2.Name = "pnlPage2";
            this.pnlPage2.Size = new System.Drawing.Size(910, 546);
            this.pnlPage2.TabIndex = 7;
            // 
            // splitContainer
            // 
            this.splitContainer.Cursor = System.Windows.Forms.Cursors.Default;
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.pnlCondition);
            this.splitContainer.Panel1.Controls.Add(this.btnSideBarOpen);
            this.splitContainer.Panel1MinSize = 49;
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.grdERPTable);
            this.splitContainer.Panel2.Controls.Add(this.panel18);
            this.splitContainer.Size = new System.Drawing.Size(910, 546);
            this.splitContainer.SplitterDistance = 420;
            this.splitContainer.TabIndex = 1;
            this.splitContainer.DoubleClick += new System.EventHandler(this.splitContainer_DoubleClick);
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.panel15);
            this.pnlCondition.Controls.Add(this.panel17);
            this.pnlCondition.Controls.Add(this.panel16);
            this.pnlCondition.Controls.Add(this.panel13);
            this.pnlCondition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCondition.Location = new System.Drawing.Point(0, 0);
            this.pnlCondition.Name = "pnlCondition";
            this.pnlCondition.Size = new System.Drawing.Size(420, 546);
            this.pnlCondition.TabIndex = 0;
            // 
            // panel15
            // 
            this.panel15.Controls.Add(this.grdERPCondition);
            this.panel15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel15.Location = new System.Drawing.Point(0, 90);
            this.panel15.Name = "panel15";
            this.panel15.Size = new System.Drawing.Size(420, 421);
            this.panel15.TabIndex = 1;
            // 
            // grdERPCondition
            // 
            this.grdERPCondition.AllowUserToAddRows = false;
            this.grdERPCondition.AllowUserToDeleteRows = false;
            this.grdERPCondition.AllowUserToResizeRows = false;
            this.grdERPCondition.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdERPCondition.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdERPCondition.Location = new System.Drawing.Point(0, 0);
            this.grdERPCondition.MultiSelect = false;
            this.grdERPCondition.Name = "grdERPCondition";
            this.grdERPCondition.RowTemplate.Height = 23;
            this.grdERPCondition.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.grdERPCondition.Size = new System.Drawing.Size(420, 421);
            this.grdERPCondition.TabIndex = 1;
            // 
            // panel17
            // 
            this.panel17.Controls.Add(this.btnERP조회);
            this.panel17.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel17.Location = new System.Drawing.Point(0, 511);
            this.panel17.Name = "panel17";
            this.panel17.Size = new System.Drawing.Size(420, 35);
            this.panel17.TabIndex = 3;
            // 
            // btnERP조회
            // 
            this.btnERP조회.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnERP조회.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnERP조회.Location = new System.Drawing.Point(3, 5);
            this.btnERP조회.Name = "btnERP조회";
            this.btnERP조회.Size = new System.Drawing.Size(414, 27);
            this.btnERP조회.TabIndex = 0;
            this.btnERP조회.Text = "조회";
            this.btnERP조회.UseVisualStyleBackColor = true;
            this.btnERP조회.Click += new System.EventHandler(this.btnERP조회_Click);
            // 
            // panel16
            // 
            this.panel16.Controls.Add(this.lb조건테이블명);
            this.panel16.Controls.Add(this.btn컬럼정보숨기기);
            this.panel16.Controls.Add(this.btn컬럼정보상세보기);
            this.panel16.Controls.Add(this.pictureBox1);
            this.panel16.Controls.Add(this.label11);
            this.panel16.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel16.Location = new System.Drawing.Point(0, 56);
            this.panel16.Name = "panel16";
            this.panel16.Size = new System.Drawing.Size(420, 34);
            this.panel16.TabIndex = 2;
            // 
            // lb조건테이블명
            // 
            this.lb조건테이블명.AutoSize = true;
            this.lb조건테이블명.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.lb조건테이블명.Location = new System.Drawing.Point(92, 10);
            this.lb조건테이블명.Name = "lb조건테이블명";
            this.lb조건테이블명.Size = new System.Drawing.Size(53, 12);
            this.lb조건테이블명.TabIndex = 2;
            this.lb조건테이블명.Text = "   테이블";
            // 
            // btn컬럼정보숨기기
            // 
            this.btn컬럼정보숨기기.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btn컬럼정보숨기기.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn컬럼정보숨기기.Font = new System.Drawing.Font("굴림", 8F);
            this.btn컬럼정보숨기기.Location = new System.Drawing.Point(292, 4);
            this.btn컬럼정보숨기기.Name = "btn컬럼정보숨기기";
            this.btn컬럼정보숨기기.Size = new System.Drawing.Size(125, 25);
            this.btn컬럼정보숨기기.TabIndex = 5;
            this.btn컬럼정보숨기기.Text = "컬럼정보 숨기기";
            this.btn컬럼정보숨기기.UseVisualStyleBackColor = true;
            this.btn컬럼정보숨기기.Visible = false;
            this.btn컬럼정보숨기기.Click += new System.EventHandler(this.btn컬럼정보숨기기_Click);
            // 
            // btn컬럼정보상세보기
            // 
            this.btn컬럼정보상세보기.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btn컬럼정보상세보기.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn컬럼정보상세보기.Font = new System.Drawing.Font("굴림", 8F);
            this.btn컬럼정보상세보기.Location = new System.Drawing.Point(292, 4);
            this.btn컬럼정보상세보기.Name = "btn컬럼정보상세보기";
            this.btn컬럼정보상세보기.Size = new System.Drawing.Size(125, 25);
            this.btn컬럼정보상세보기.TabIndex = 4;
            this.btn컬럼정보상세보기.Text = "컬럼정보 상세보기";
            this.btn컬럼정보상세보기.UseVisualStyleBackColor = true;
            this.btn컬럼정보상세보기.Click += new System.EventHandler(this.btn컬럼정보상세보기_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.ErrorImage = global::AlriLor.Properties.Resources.blt_GTL_도움말_경고;
            this.pictureBox1.Image = global::AlriLor.Properties.Resources.blt_GTL_도움말_경고;
            this.pictureBox1.InitialImage = global::AlriLor.Properties.Resources.blt_GTL_도움말_경고;
            this.pictureBox1.Location = new System.Drawing.Point(76, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(15, 15);
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Image = global::AlriLor.Properties.Resources.blt_도움말상세;
            this.label11.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label11.Location = new System.Drawing.Point(5, 10);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(69, 12);
            this.label11.TabIndex = 0;
            this.label11.Text = "   조회 조건";
            // 
            // panel13
            // 
            this.panel13.Controls.Add(this.btnERP연동목록새로고침);
            this.panel13.Controls.Add(this.btnSidebarClose);
            this.panel13.Controls.Add(this.cboERP서비스);
            this.panel13.Controls.Add(this.lbERP연동목록);
            this.panel13.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel13.Location = new System.Drawing.Point(0, 0);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(420, 56);
            this.panel13.TabIndex = 0;
            // 
            // btnERP연동목록새로고침
            // 
            this.btnERP연동목록새로고침.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnERP연동목록새로고침.BackColor = System.Drawing.SystemColors.Control;
            this.btnERP연동목록새로고침.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.btnERP연동목록새로고침.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnERP연동목록새로고침.ErrorImage = global::AlriLor.Properties.Resources.초기화;
            this.btnERP연동목록새로고침.Image = global::AlriLor.Properties.Resources.초기화;
            this.btnERP연동목록새로고침.InitialImage = global::AlriLor.Properties.Resources.초기화;
            this.btnERP연동목록새로고침.Location = new System.Drawing.Point(394, 30);
            this.btnERP연동목록새로고침.Name = "btnERP연동목록새로고침";
            this.btnERP연동목록새로고침.Size = new System.Drawing.Size(22, 22);
            this.btnERP연동목록새로고침.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnERP연동목록새로고침.TabIndex = 6;
            this.btnERP연동목록새로고침.TabStop = false;
            this.toolTip1.SetToolTip(this.btnERP연동목록새로고침, "새로고침");
            this.btnERP연동목록새로고침.Click += new System.EventHandler(this.btnERP연동목록새로고침_Click);
            this.btnERP연동목록새로고침.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnERP연동목록새로고침_MouseDown);
            this.btnERP연동목록새로고침.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnERP연동목록새로고침_MouseUp);
            // 
            // btnSidebarClose
            // 
            this.btnSidebarClose.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnSidebarClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSidebarClose.Font = new System.Drawing.Font("굴림", 8F);
            this.btnSidebarClose.Location = new System.Drawing.Point(373, 4);
            this.btnSidebarClose.Name = "btnSidebarClose";
            this.btnSidebarClose.Size = new System.Drawing.Size(45, 23);
            this.btnSidebarClose.TabIndex = 5;
            this.btnSidebarClose.Text = "◀◀";
            this.btnSidebarClose.UseVisualStyleBackColor = true;
            this.btnSidebarClose.Click += new System.EventHandler(this.btnSidebarClose_Click);
            // 
            // cboERP서비스
            // 
            this.cboERP서비스.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboERP서비스.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cboERP서비스.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboERP서비스.FormattingEnabled = true;
            this.cboERP서비스.Location = new System.Drawing.Point(3, 30);
            this.cboERP서비스.Name = "cboERP서비스";
            this.cboERP서비스.Size = new System.Drawing.Size(388, 22);
            this.cboERP서비스.TabIndex = 1;
            this.cboERP서비스.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cboERP서비스_DrawItem);
            this.cboERP서비스.SelectedIndexChanged += new System.EventHandler(this.cboERP테이블_SelectedIndexChanged);
            // 
            // lbERP연동목록
            // 
            this.lbERP연동목록.AutoSize = true;
            this.lbERP연동목록.Font = new System.Drawing.Font("굴림", 9F);
            this.lbERP연동목록.Image = global::AlriLor.Properties.Resources.blt_도움말상세;
            this.lbERP연동목록.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbERP연동목록.Location = new System.Drawing.Point(5, 9);
            this.lbERP연동목록.Name = "lbERP연동목록";
            this.lbERP연동목록.Size = new System.Drawing.Size(89, 12);
            this.lbERP연동목록.TabIndex = 0;
            this.lbERP연동목록.Text = "   ERP연동목록";
            // 
            // btnSideBarOpen
            // 
            this.btnSideBarOpen.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSideBarOpen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSideBarOpen.Font = new System.Drawing.Font("굴림", 8F);
            this.btnSideBarOpen.Location = new System.Drawing.Point(0, 0);
            this.btnSideBarOpen.Name = "btnSideBarOpen";
            this.btnSideBarOpen.Size = new System.Drawing.Size(420, 546);
            this.btnSideBarOpen.TabIndex = 3;
            this.btnSideBarOpen.Text = "▶▶";
            this.btnSideBarOpen.UseVisualStyleBackColor = true;
            this.btnSideBarOpen.Visible = false;
            this.btnSideBarOpen.Click += new System.EventHandler(this.btnSideBarOpen_Click);
            // 
            // grdERPTable
            // 
            this.grdERPTable.AllowUserToAddRows = false;
            this.grdERPTable.AllowUserToDeleteRows = false;
            this.grdERPTable.AllowUserToResizeRows = false;
            this.grdERPTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdERPTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdERPTable.Location = new System.Drawing.Point(0, 30);
            this.grdERPTable.MultiSelect = false;
            this.grdERPTable.Name = "grdERPTable";
            this.grdERPTable.RowTemplate.Height = 23;
            this.grdERPTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.grdERPTable.Size = new System.Drawing.Size(486, 516);
            this.grdERPTable.TabIndex = 1;
            // 
            // panel18
            // 
            this.panel18.Controls.Add(this.btn쿼리작성);
            this.panel18.Controls.Add(this.btnPrev);
            this.panel18.Controls.Add(this.lb테이블명);
            this.panel18.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel18.Location = new System.Drawing.Point(0, 0);
            this.panel18.Name = "panel18";
            this.panel18.Size = new System.Drawing.Size(486, 30);
            this.panel18.TabIndex = 2;
            // 
            // lb테이블명
            // 
            this.lb테이블명.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lb테이블명.AutoSize = true;
            this.lb테이블명.Font = new System.Drawing.Font("굴림", 9F);
            this.lb테이블명.Location = new System.Drawing.Point(12, 10);
            this.lb테이블명.Name = "lb테이블명";
            this.lb테이블명.Size = new System.Drawing.Size(0, 12);
            this.lb테이블명.TabIndex = 1;
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 6000000;
            this.toolTip1.InitialDelay = 0;
            this.toolTip1.ReshowDelay = 0;
            this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // btn쿼리작성
            // 
            this.btn쿼리작성.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn쿼리작성.Location = new System.Drawing.Point(3, 3);
            this.btn쿼리작성.Name = "btn쿼리작성";
            this.btn쿼리작성.Size = new System.Drawing.Size(75, 23);
            this.btn쿼리작성.TabIndex = 2;
            this.btn쿼리작성.Text = "쿼리작성";
            this.btn쿼리작성.UseVisualStyleBackColor = true;
            this.btn쿼리작성.Click += new System.EventHandler(this.btn쿼리작성_Click);
            // 
            // F3800
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(910, 573);
            this.Controls.Add(this.pnlPage2);
            this.Controls.Add(this.pnlPage1);
            this.Controls.Add(this.panelTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "F3800";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "F3100";
            this.Load += new System.EventHandler(this.F3800_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.F3800_KeyDown);
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.pnlODBC.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel12.ResumeLayout(false);
            this.panel12.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.pnlPage1.ResumeLayout(false);
            this.panel22.ResumeLayout(false);
            this.panel22.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel19.ResumeLayout(false);
            this.panel19.PerformLayout();
            this.panel20.ResumeLayout(false);
            this.panel20.PerformLayout();
            this.pnlPage2.ResumeLayout(false);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.pnlCondition.ResumeLayout(false);
            this.panel15.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdERPCondition)).EndInit();
            this.panel17.ResumeLayout(false);
            this.panel16.ResumeLayout(false);
            this.panel16.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel13.ResumeLayout(false);
            this.panel13.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnERP연동목록새로고침)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdERPTable)).EndInit();
            this.panel18.ResumeLayout(false);
            this.panel18.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelTitle;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Panel pnlODBC;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btn연결;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbo기업번호;
        private System.Windows.Forms.TextBox tbx외부ERP연결형식;
        private System.Windows.Forms.TextBox tbxUserID;
        private System.Windows.Forms.TextBox tbxDSN;
        private System.Windows.Forms.TextBox tbx데이터베이스형식;
        private System.Windows.Forms.TextBox tbx원격서버;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.TextBox tbxPassword;
        private System.Windows.Forms.Panel pnlPage1;
        private System.Windows.Forms.Panel pnlPage2;
        private System.Windows.Forms.Panel pnlCondition;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.ComboBox cboERP서비스;
        private System.Windows.Forms.Label lbERP연동목록;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.Panel panel15;
        private System.Windows.Forms.DataGridView grdERPCondition;
        private System.Windows.Forms.DataGridView grdERPTable;
        private System.Windows.Forms.Panel panel16;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button btnPrev;
        private System.Windows.Forms.Panel panel17;
        private System.Windows.Forms.Button btnERP조회;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel18;
        private System.Windows.Forms.Label lb테이블명;
        private System.Windows.Forms.Panel panel19;
        private System.Windows.Forms.Panel panel20;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label linkODBC;
        private System.Windows.Forms.Button btnSideBarOpen;
        private System.Windows.Forms.Button btn컬럼정보상세보기;
        private System.Windows.Forms.Label lb조건테이블명;
        private System.Windows.Forms.Button btn컬럼정보숨기기;
        private System.Windows.Forms.Button btnSidebarClose;
        private System.Windows.Forms.PictureBox btnERP연동목록새로고침;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Panel panel21;
        private System.Windows.Forms.Panel panel14;
        private System.Windows.Forms.RadioButton rdo원격서버사용안함;
        private System.Windows.Forms.RadioButton rdo원격서버사용;
        private System.Windows.Forms.Panel panel22;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btn쿼리작성;
    }
}
