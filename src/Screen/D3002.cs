/*
 * Shows the name and .NET data type of each column of one table. A screen message with OPCODE
 * INFOTABLENAME carries TABLE_NAME and SelDB. OnScreen_Recv takes the first such message that
 * names a table. ShowColumns then picks a database manager from SelDB, runs a query that returns
 * no rows, and fills the read-only grid from the column schema of the result.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using AlriLor.RENSANEX.Database;
using AlriLor.RENSANEX.Global;
using AlriLor.Screen.Base;

namespace AlriLor.Screen
{
    /// <summary>
    /// 컬럼정보: 테이블의 컬럼(이름, 형식)을 보여주는 모달리스 창
    /// </summary>
    public class D3002 : DialogScreenBase
    {
        private DataGridView gridColumns;
        private Label lbTable;
        /// <summary>
        /// Empty until a request is accepted. Once set, it makes the window ignore every later
        /// INFOTABLENAME message.
        /// </summary>
        private string _szTableName = string.Empty;

        public D3002()
        {
            InitializeComponent();
        }

        public override string GetScreenCode()
        {
            return "3002";
        }

        public override string GetScreenName()
        {
            return "[D3002] 컬럼정보";
        }

        public override string GetScreenDescription()
        {
            return "테이블의 컬럼정보를 나타냅니다.";
        }

        public override void OnScreen_Recv(object sender, ScreenEventArgs e)
        {
            try
            {
                // 이미 테이블을 보여주고 있는 창은 새 요청을 받지 않는다.
                if (e.Data["OPCODE", string.Empty].ToString() != "INFOTABLENAME" || _szTableName.Length > 0)
                    return;

                // The name is stored before ShowColumns runs, so a failed query still ties this
                // window to that table. A message with an empty TABLE_NAME leaves the window free
                // to take the next request.
                _szTableName = e.Data["TABLE_NAME", string.Empty].ToString();
                ShowColumns(e.Data["SelDB", string.Empty].ToString(), _szTableName);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// 테이블의 결과 스키마(행 없이 조회)에서 컬럼 이름과 형식을 읽는다.
        /// </summary>
        private void ShowColumns(string szSelDB, string szTableName)
        {
            DatabaseManager dbm;
            // "MS" selects M_DB_MS and "SQL" selects M_DB_SQL. Any other value, including a
            // missing SelDB, falls through to M_DB_PG.
            if (szSelDB == "MS")
                dbm = GContainer.M_DB_MS;
            else if (szSelDB == "SQL")
                dbm = GContainer.M_DB_SQL;
            else
                dbm = GContainer.M_DB_PG;

            lbTable.Text = string.Format("{0} ({1})", szTableName, szSelDB);

            DataSet ds;
            // The condition 1=2 is never true, so only the column schema comes back. A nonzero
            // result or a DataSet without tables shows the manager's last error and leaves the
            // grid as it was.
            if (dbm.ExecuteReader(string.Format("SELECT * FROM {0} WHERE 1=2", szTableName), out ds) != 0 || ds.Tables.Count == 0)
            {
                MessageBoxStop(dbm.LastErrorMessage);
                return;
            }

            DataTable dtColumns = new DataTable("COLUMNS");
            dtColumns.Columns.Add("컬럼명");
            dtColumns.Columns.Add("타입");
            // One row per column, in the order the query returns them, with the type's short name,
            // for example Int32 or String.
            foreach (DataColumn col in ds.Tables[0].Columns)
                dtColumns.Rows.Add(col.ColumnName, col.DataType.Name);

            gridColumns.DataSource = dtColumns;
        }

        private void InitializeComponent()
        {
            this.gridColumns = new System.Windows.Forms.DataGridView();
            this.lbTable = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gridColumns)).BeginInit();
            this.SuspendLayout();
            // 
            // gridColumns
            // 
            this.gridColumns.AllowUserToAddRows = false;
            this.gridColumns.AllowUserToDeleteRows = false;
            this.gridColumns.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridColumns.Name = "gridColumns";
            this.gridColumns.ReadOnly = true;
            this.gridColumns.RowHeadersVisible = false;
            // 
            // lbTable
            // 
            this.lbTable.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbTable.Name = "lbTable";
            this.lbTable.Size = new System.Drawing.Size(360, 24);
            this.lbTable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // D3002
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 420);
            this.Controls.Add(this.gridColumns);
            this.Controls.Add(this.lbTable);
            this.Name = "D3002";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "D3002";
            ((System.ComponentModel.ISupportInitialize)(this.gridColumns)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
