/*
 * Drives the F3800 ERP connection screen through its real controls inside Ui.RunMain. It reads
 * private fields by name with Ui.Field and raises protected handlers with Ui.Raise. Page1 opens
 * the screen from the main menu if no F3800 is open, returns it to page 1 and picks a contract,
 * which loads that contract's connection settings. Connect clicks the connect button and returns
 * the message box text; on success the screen moves to page 2. There the service combo fills the
 * condition grid, and Search runs the ERP query with the checked conditions and answers the count
 * prompt. Facts share one screen, so each starts with Page1.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AlriLor.RENSANEX.Global;
using AlriLor.Screen;
using AlriLor.Screen.Base;
using Xunit;

namespace AlriLor.Tests
{
    /// <summary>The ERP DB screen (F3800) against the ERP database behind the ODBC DSN, locally and through the remote stand-in.</summary>
    [Collection("UI")]
    public class ErpTests
    {
        private static F3800 Erp
        {
            // This is null until the menu has opened the screen; every helper reads controls of
            // this one instance.
            get { return Application.OpenForms.OfType<F3800>().FirstOrDefault(); }
        }

        private static T Get<T>(string name)
        {
            // Controls are read by field name, so a renamed control breaks these tests at run
            // time, not at compile time.
            return Ui.Field<T>(Erp, name);
        }

        /// <summary>Opens the screen from the menu (once) and shows page 1 with the contract chosen.</summary>
        private static void Page1(long contractId)
        {
            if (Erp == null)
            {
                // The menu item is matched by its exact text and must be unique, or Single throws.
                var menu = Ui.Main.MainMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "ERP DB연결");
                menu.PerformClick();
                // The form may appear only after the click's events are processed, so its arrival
                // is awaited.
                Assert.True(Ui.WaitFor(() => Erp != null));
            }
            // From page 2, btnPrev returns to page 1 and drops the local connection, as
            // DetailColumnsSideBarAndBackWork checks.
            if (Get<Panel>("pnlPage2").Visible)
                Get<Button>("btnPrev").PerformClick();
            var contracts = Get<ComboBox>("cbo기업번호");
            // Selecting -1 first forces a change even when the same contract is already chosen.
            // The selection handler then reloads fields an earlier test edited, such as the
            // database type or user ID.
            contracts.SelectedValue = -1L;
            contracts.SelectedValue = contractId;
        }

        private static string Connect()
        {
            // MessageBoxText performs the click and returns the text of the box that the click
            // raised.
            return Ui.MessageBoxText(() => Get<Button>("btn연결").PerformClick());
        }

        private static DataTable Conditions
        {
            get { return (DataTable)Get<DataGridView>("grdERPCondition").DataSource; }
        }

        private static DataRow Condition(string erpColumn)
        {
            // The ERP column name is matched ignoring case; Single throws if the row is missing or
            // duplicated.
            return Conditions.Rows.Cast<DataRow>().Single(r => r["ERP컬럼명"].ToString().Equals(erpColumn, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Checks a condition row by clicking its check cell, as the user does.</summary>
        private static void Check(string erpColumn)
        {
            var grid = Get<DataGridView>("grdERPCondition");
            int row = Conditions.Rows.IndexOf(Condition(erpColumn));
            // OnCellClick is raised on the S column so the grid's own click handling toggles the
            // check, as it does for a user.
            Ui.Raise(grid, "OnCellClick", new DataGridViewCellEventArgs(grid.Columns["S"].Index, row));
        }

        private static string Search(DialogResult answer = DialogResult.Yes)
        {
            // The search asks a yes/no question that shows the count; the answer decides whether
            // the rows are loaded.
            return Ui.MessageBoxText(() => Get<Button>("btnERP조회").PerformClick(), answer);
        }

        private static DataTable ErpRows
        {
            get { return (DataTable)Get<DataGridView>("grdERPTable").DataSource; }
        }

        [Fact]
        public void ContractListShowsTheChosenContractsConnectionWithMaskedPassword()
        {
            Ui.RunMain(() =>
            {
                Page1(1001);
                var contracts = Get<ComboBox>("cbo기업번호");
                // The combo lists both contracts: 1001 connects locally over ODBC, and 1002 goes
                // through the remote server.
                Assert.Equal(new[] { "1001", "1002" }, ((DataTable)contracts.DataSource).Rows.Cast<DataRow>().Select(r => r["display"].ToString()));
                Assert.Equal("ODBC", Get<TextBox>("tbx외부ERP연결형식").Text);
                Assert.Equal("MYSQL", Get<TextBox>("tbx데이터베이스형식").Text);
                Assert.Equal("ERPDB", Get<TextBox>("tbxDSN").Text);
                Assert.Equal("erp", Get<TextBox>("tbxUserID").Text);
                // The masked box shows one mark per password character, so only the length can be
                // compared.
                Assert.Equal(new string('●', "erp1234".Length), Get<TextBox>("tbxPassword").Text);
                Assert.Equal("사용안함", Get<TextBox>("tbx원격서버").Text);

                Page1(1002);
                Assert.Equal("tcp://localhost:58100/RemoteDatabase", Get<TextBox>("tbx원격서버").Text);
                Assert.True(Get<RadioButton>("rdo원격서버사용").Checked);
            });
        }

        [Fact]
        public void ColumnInfoOfAMySqlTableNamedInAnotherCaseIsReadInLowerCase()
        {
            Ui.RunMain(() =>
            {
                var odbc = Db.Manager(AlriLor.RENSANEX.Database.DatabaseManager.DatabaseType.ODBC, "DSN=ERPDB;UID=erp;PWD=erp1234");
                // The table is created in lowercase, while the lookup below asks for the uppercase
                // name; finally drops it even if an assertion fails.
                Db.Exec(odbc, "DROP TABLE IF EXISTS t_lower", "CREATE TABLE t_lower (LOW_KEY INT PRIMARY KEY, LOW_NAME VARCHAR(10))");
                try
                {
                    Page1(1001);
                    Assert.Equal("정상적으로 연결되었습니다.", Connect());
                    object service = Ui.Field<object>(Erp, "dbService");
                    // GetERPTableInfo is reached by reflection on the screen's dbService field;
                    // COLUMN_KEY is Y for the primary key column.
                    var info = (DataTable)service.GetType().GetMethod("GetERPTableInfo").Invoke(service, new object[] { "T_LOWER" });
                    Assert.Equal(new[] { "LOW_KEY|Y", "LOW_NAME|N" }, info.Rows.Cast<DataRow>().Select(r => r["COLUMN_NAME"] + "|" + r["COLUMN_KEY"]));
                }
                finally
                {
                    Db.Exec(odbc, "DROP TABLE t_lower");
                }
            });
        }

        [Fact]
        public void LocalConnectionListsServicesConditionsAndFilteredErpRows()
        {
            Ui.RunMain(() =>
            {
                Page1(1001);
                Assert.Equal("정상적으로 연결되었습니다.", Connect());
                Assert.True(Get<Panel>("pnlPage2").Visible);

                var services = Get<ComboBox>("cboERP서비스");
                // The first entry is the placeholder, so index 1 picks the first real service.
                Assert.Equal(new[] { "- 선택 -", "[은행] 전계좌거래내역 - 자유입출예금", "[카드] 승인내역" },
                    ((DataTable)services.DataSource).Rows.Cast<DataRow>().Select(r => r["display"].ToString()));
                services.SelectedIndex = 1;

                // There is one condition row per column of the service's table; INS컬럼명 maps each
                // ERP column to its insert column, so ERP_ACCT_NB maps to ACCT_NB.
                Assert.Equal(5, Conditions.Rows.Count);
                Assert.Equal("ACCT_NB", Condition("ERP_ACCT_NB")["INS컬럼명"]);
                // @PKDEF[ACCT_NB, TR_SEQ] replaces the table's own keys (TR_DATE, ACCT_NB)
                Assert.Equal("Y", Condition("ERP_ACCT_NB")["INS컬럼PK"]);
                Assert.Equal("Y", Condition("ERP_TR_SEQ")["INS컬럼PK"]);
                Assert.Equal("N", Condition("ERP_TR_DATE")["INS컬럼PK"]);
                Assert.Equal("Y", Condition("ERP_ACCT_NB")["ERP컬럼PK"]);

                // Two checked conditions apply together: a single value on the account and a start
                // and end range on the date. Together they leave two rows.
                Check("ERP_ACCT_NB");
                Condition("ERP_ACCT_NB")["조건값"] = "110-222-333";
                Check("ERP_TR_DATE");
                Condition("ERP_TR_DATE")["시작값"] = "20261202";
                Condition("ERP_TR_DATE")["종료값"] = "20261205";
                Assert.StartsWith("총 2건이 존재합니다.", Search());
                // Ordering the remarks by length, then reversing, fixes an order that does not
                // depend on the order the rows come back in.
                Assert.Equal(new[] { "카드대금", "이자" }, ErpRows.Rows.Cast<DataRow>().Select(r => r["ERP_REMARK"].ToString()).OrderBy(s => s.Length).Reverse());

                // answering no keeps the rows shown before
                Condition("ERP_TR_DATE")["종료값"] = "";
                // With the end value cleared the count is still two, and the No answer leaves the
                // grid as it was.
                Assert.StartsWith("총 2건이 존재합니다.", Search(DialogResult.No));
                Assert.Equal(2, ErpRows.Rows.Count);

                // a quote stays inside the value
                Condition("ERP_ACCT_NB")["조건값"] = "110'222";
                // The quote is kept as part of the value, so the query runs and matches no account
                // rather than failing.
                Assert.StartsWith("총 0건이 존재합니다.", Search());
                Assert.Empty(ErpRows.Rows);
            });
        }

        [Fact]
        public void RemoteConnectionGoesThroughTheRemoteServer()
        {
            Ui.RunMain(() =>
            {
                Page1(1002);
                Assert.Equal("정상적으로 연결되었습니다.", Connect());
                // A remote connection fills _odbcRemoteDBM and leaves the local _odbcDBM unset.
                Assert.Null(Ui.Field<object>(Erp, "_odbcDBM"));
                Assert.NotNull(Ui.Field<object>(Erp, "_odbcRemoteDBM"));

                Get<ComboBox>("cboERP서비스").SelectedIndex = 1;
                // without @PKDEF the keys come from the table definition
                Assert.Equal("Y", Condition("ERP_TR_DATE")["INS컬럼PK"]);
                // After the Yes answer, all five rows of the count are loaded into the grid.
                Assert.StartsWith("총 5건이 존재합니다.", Search());
                Assert.Equal(5, ErpRows.Rows.Count);
            });
        }

        [Fact]
        public void UnknownDbTypeAndFailedConnectionAreReported()
        {
            Ui.RunMain(() =>
            {
                Page1(1001);
                // An unsupported type name is rejected with a message naming it, and the screen
                // stays on page 1.
                Get<TextBox>("tbx데이터베이스형식").Text = "DB2";
                Assert.Equal("사용할 수 없는 DBMS입니다.(DB2)", Connect());
                Assert.True(Get<Panel>("pnlPage1").Visible);

                Page1(1001);
                // Page1 first restores the type changed above, so only the wrong user makes this
                // connect fail.
                Get<TextBox>("tbxUserID").Text = "nobody";
                Assert.StartsWith("연결에 실패하였습니다.", Connect());
            });
        }

        [Fact]
        public void MssqlAndOracleServicesFallBackToThePlainColumnList()
        {
            Ui.RunMain(() =>
            {
                foreach (string dbType in new[] { "MSSQL", "ORACLE" })
                {
                    Page1(1001);
                    Get<TextBox>("tbx데이터베이스형식").Text = dbType;
                    // The connect result is not checked here; only the condition grid built for
                    // each type is.
                    Connect();
                    Get<ComboBox>("cboERP서비스").SelectedIndex = 1;
                    Assert.Equal(5, Conditions.Rows.Count);
                    // For these types the key column stays empty while the column mapping is still
                    // filled.
                    Assert.Equal("", Condition("ERP_ACCT_NB")["ERP컬럼PK"]);
                    Assert.Equal("ACCT_NB", Condition("ERP_ACCT_NB")["INS컬럼명"]);
                }
            });
        }

        [Fact]
        public void DetailColumnsSideBarAndBackWork()
        {
            Ui.RunMain(() =>
            {
                Page1(1001);
                Connect();
                var grid = Get<DataGridView>("grdERPCondition");
                // The detail columns start hidden; the detail button shows them and the hide
                // button hides them again.
                Assert.False(grid.Columns["ERP컬럼PK"].Visible);
                Get<Button>("btn컬럼정보상세보기").PerformClick();
                Assert.True(grid.Columns["ERP컬럼PK"].Visible && grid.Columns["INS컬럼TYPE"].Visible);
                Get<Button>("btn컬럼정보숨기기").PerformClick();
                Assert.False(grid.Columns["ERP컬럼PK"].Visible);

                var split = Get<SplitContainer>("splitContainer");
                // Closing the sidebar hides the condition panel and fixes the splitter so it
                // cannot be dragged; opening brings the panel back.
                Get<Button>("btnSidebarClose").PerformClick();
                Assert.False(Get<Panel>("pnlCondition").Visible);
                Assert.True(split.IsSplitterFixed);
                Get<Button>("btnSideBarOpen").PerformClick();
                Assert.True(Get<Panel>("pnlCondition").Visible);

                Get<Button>("btnPrev").PerformClick();
                Assert.True(Get<Panel>("pnlPage1").Visible);
                // Going back to page 1 drops the local connection.
                Assert.Null(Ui.Field<object>(Erp, "_odbcDBM"));
            });
        }

        [Fact]
        public void KeysCopyPasswordAndOpenDecryptionAndQueryPopups()
        {
            Ui.RunMain(() =>
            {
                Page1(1001);
                // Ctrl+Shift+D puts the chosen contract's stored password on the clipboard and
                // confirms it with a message box.
                Assert.Equal("정상적으로 복사되었습니다.", Ui.MessageBoxText(() => Ui.Raise(Erp, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.Shift | Keys.D))));
                Assert.Equal("erp1234", Clipboard.GetText());

                string decrypted = null;
                // Ui.Modal performs the action and offers each shown form to the callback. The
                // null check on decrypted limits the work to the first D3801.
                Ui.Modal(() => Ui.Raise(Erp, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.Shift | Keys.F)), form =>
                {
                    var popup = form as D3801;
                    if (popup == null || decrypted != null) return false;
                    // The popup must turn text encrypted with GCrypto back into the original.
                    Ui.Field<TextBox>(popup, "tbx암호문").Text = GCrypto.EncryptString("비밀1234");
                    Ui.Field<Button>(popup, "btn복호화").PerformClick();
                    decrypted = Ui.Field<TextBox>(popup, "tbx복호문").Text;
                    popup.Close();
                    return true;
                });
                Assert.Equal("비밀1234", decrypted);

                D3802 query = null;
                // 쿼리작성 is on page 2
                Connect();
                Ui.Modal(() => Get<Button>("btn쿼리작성").PerformClick(), form =>
                {
                    var popup = form as D3802;
                    if (popup == null || query != null) return false;
                    query = popup;
                    // D3802 receives the query text under D2003.PARAM_STRING, and after the OK
                    // click it holds the edited text under the same key.
                    Assert.True(popup.Options.Data.ContainsKey(D2003.PARAM_STRING));
                    Ui.Field<TextBox>(popup, "tbxText").Text = "SELECT 1";
                    Ui.Field<Button>(popup, "btn확인").PerformClick();
                    return true;
                });
                Assert.Equal("SELECT 1", query.Options.Data[D2003.PARAM_STRING]);
                Assert.Equal(DialogResult.OK, query.DialogResult);
            });
        }

        [Fact]
        public void OdbcLinkStartsTheOdbcAdministrator()
        {
            Ui.RunMain(() =>
            {
                Page1(1001);
                // A shell script named odbcad32.exe goes in a fresh temporary folder that is put
                // first on PATH. If the link starts it, the script creates the marker file.
                string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
                Directory.CreateDirectory(dir);
                string marker = Path.Combine(dir, "started");
                File.WriteAllText(Path.Combine(dir, "odbcad32.exe"), "#!/bin/sh\ntouch '" + marker + "'\n");
                // The script needs the execute bit, and PATH entries are joined with ':', so this
                // expects a Unix-like host.
                System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(dir, "odbcad32.exe")).WaitForExit();
                string path = Environment.GetEnvironmentVariable("PATH");
                Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
                try
                {
                    Ui.Raise(Get<Label>("linkODBC"), "OnClick", EventArgs.Empty);
                    Assert.True(Ui.WaitFor(() => File.Exists(marker), 5000));
                }
                finally
                {
                    // PATH is restored and the folder removed even when the wait fails.
                    Environment.SetEnvironmentVariable("PATH", path);
                    Directory.Delete(dir, true);
                }
            });
        }
    }
}
