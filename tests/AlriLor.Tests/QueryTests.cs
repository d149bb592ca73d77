/*
 * Drives the query tool through its controls: F3000 with three database trees, and the F3001 tab
 * with the QueryEdit editor, database combo and result grid. Helpers read private controls by name
 * and raise protected handlers, so a test acts as a user would. It picks a combo index, sets the
 * editor text and caret, clicks a toolbar button and reads the grid and count label. Index 0 pairs
 * with treeMS, 1 with treeSQL (SQLite) and 2 with treePG. Tests make their own tables through
 * GContainer's managers and drop them in finally blocks. The D3002 column-info popup and the G9001
 * and G9002 side trees are covered too.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using AlriLor.RENSANEX.Control;
using AlriLor.RENSANEX.Database;
using AlriLor.RENSANEX.Global;
using AlriLor.Screen;
using Xunit;

namespace AlriLor.Tests
{
    /// <summary>The query tool (F3000, F3001, QueryEdit, D3002, G9001, G9002) on all three databases.</summary>
    [Collection("UI")]
    public class QueryTests
    {
        private static F3000 Tool
        {
            // F3000 is found among the MDI tab pages by each page's first control; First throws if
            // the tool is not open.
            get { return GApplication.MDIControl.TabPages.Cast<TabPage>().Select(p => p.Controls[0]).OfType<F3000>().First(); }
        }

        private static F3001 Query
        {
            get { return (F3001)GApplication.QueryMDIControl.TabPages[0].Controls[0]; }
        }

        private static QueryEdit Editor { get { return Ui.Field<QueryEdit>(Query, "txtQuery"); } }

        private static ToolStripComboBox DbCombo { get { return Ui.Field<ToolStripComboBox>(Query, "cboDb"); } }

        private static DataGridView Grid { get { return Ui.Field<DataGridView>(Query, "dataGridView1"); } }

        private static void Click(string button)
        {
            Ui.Field<ToolStripButton>(Query, button).PerformClick();
        }

        private static TreeNode TableNode(TreeView tree, string name)
        {
            // Only the third level is searched (database, then group, then table nodes), with
            // names compared ignoring case because engines return different casing.
            return tree.Nodes.Cast<TreeNode>().SelectMany(db => db.Nodes.Cast<TreeNode>()).SelectMany(t => t.Nodes.Cast<TreeNode>())
                .FirstOrDefault(n => string.Equals(n.Text, name, StringComparison.OrdinalIgnoreCase));
        }

        private static void DoubleClick(TreeView tree, TreeNode node)
        {
            // A left double-click is raised straight at the tree's handler, so no mouse position
            // needs to match the node.
            Ui.Raise(tree, "OnNodeMouseDoubleClick", new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 2, 0, 0));
        }

        private static void Key(Control control, Keys keys)
        {
            Ui.Raise(control, "OnKeyDown", new KeyEventArgs(keys));
        }

        private static void Exec(DatabaseManager dbm, string sql)
        {
            int rows;
            Assert.True(dbm.ExecuteNonQuery(sql, out rows) == 0, dbm.LastErrorMessage);
        }

        private static void UseDb(int index)
        {
            DbCombo.SelectedIndex = index;
        }

        private static void SetText(string text, int caret)
        {
            Editor.Text = text;
            // A selection of length 0 places the caret, which the insert, F4 and completion code
            // read from.
            Editor.Select(caret, 0);
        }

        [Fact]
        public void ToolTreesListTablesAndTabAndDoubleClickChooseDatabase()
        {
            Ui.RunMain(() =>
            {
                foreach (string tree in new[] { "treeMS", "treeSQL", "treePG" })
                    Assert.NotNull(TableNode(Ui.Field<TreeView>(Tool, tree), "GLOG"));

                var tabs = Ui.Field<TabControl>(Tool, "tabControl2");
                for (int i = 0; i < 3; i++)
                {
                    // The modulo wraps the index from 2 back to 0, so each of the three tabs is
                    // selected once; the combo must follow each selection.
                    tabs.SelectedIndex = (tabs.SelectedIndex + 1) % 3;
                    Assert.True(Ui.WaitFor(() => DbCombo.SelectedIndex == tabs.SelectedIndex));
                }

                UseDb(0);
                // The caret sits at the end of the text. The double-click should insert the table
                // name there and switch the combo to that tree's database, index 1.
                SetText("SELECT * FROM ", 14);
                var treeSQL = Ui.Field<TreeView>(Tool, "treeSQL");
                DoubleClick(treeSQL, TableNode(treeSQL, "GLOG"));
                Assert.True(Ui.WaitFor(() => Editor.Text == "SELECT * FROM GLOG" && DbCombo.SelectedIndex == 1));
                // SelDB follows the tree the name came from.
                Assert.Equal("SQL", Editor.SelDB);
            });
        }

        [Fact]
        public void ToolTreeRebuildsOnF5()
        {
            Ui.RunMain(() =>
            {
                // A table made outside the tool appears in the tree only after F5 rebuilds it.
                Exec(GContainer.M_DB_PG, "CREATE TABLE T_REBUILD (A INT)");
                try
                {
                    var treePG = Ui.Field<TreeView>(Tool, "treePG");
                    Assert.Null(TableNode(treePG, "T_REBUILD"));
                    Key(treePG, Keys.F5);
                    Assert.NotNull(TableNode(treePG, "T_REBUILD"));
                }
                finally
                {
                    Exec(GContainer.M_DB_PG, "DROP TABLE T_REBUILD");
                }
            });
        }

        [Fact]
        public void QueryRunsSelectionElseWholeTextAndListsEachResultTable()
        {
            Ui.RunMain(() =>
            {
                UseDb(2);
                // With no selection, the whole text runs. Its two statements give two result
                // tables in cboQueryTable, and the grid shows the first, with two rows.
                SetText("select 'a' as c union all select 'b'; select 1 as n", 0);
                Click("btn실행");
                var tables = Ui.Field<ComboBox>(Query, "cboQueryTable");
                Assert.Equal(2, tables.Items.Count);
                Assert.Equal(2, Grid.Rows.Count);
                Assert.Equal("2건", Ui.Field<ToolStripStatusLabel>(Query, "lb건수").Text);
                // The row header numbers are filled in after the grid shows, so they are awaited.
                Assert.True(Ui.WaitFor(() => "2".Equals(Grid.Rows[1].HeaderCell.Value)));

                // a double-click in a sorted grid takes the value of the row it shows
                Grid.Sort(Grid.Columns[0], ListSortDirection.Descending);
                SetText("", 0);
                Ui.Raise(Grid, "OnCellMouseDoubleClick", new DataGridViewCellMouseEventArgs(0, 0, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)));
                Assert.Equal("b", Editor.Text);
                SetText("select 'a' as c union all select 'b'; select 1 as n", 0);

                // Selecting just the first statement runs only that statement, so one table is
                // listed.
                Editor.Select(0, "select 'a' as c".Length);
                Click("btn실행");
                Assert.Single(tables.Items);
                Assert.Equal("1건", Ui.Field<ToolStripStatusLabel>(Query, "lb건수").Text);

                SetText("", 0);
                // The new run leaves the grid unsorted, so row 0 is 'a' again.
                Ui.Raise(Grid, "OnCellMouseDoubleClick", new DataGridViewCellMouseEventArgs(0, 0, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)));
                Assert.Equal("a", Editor.Text);

                // a result without rows is listed and shows an empty grid
                SetText("select 1 as n where 1 = 0", 0);
                Click("btn실행");
                Assert.Single(tables.Items);
                Assert.Empty(Grid.Rows);
                Assert.Equal("0건", Ui.Field<ToolStripStatusLabel>(Query, "lb건수").Text);
            });
        }

        [Fact]
        public void BadQueryShowsTheDatabaseError()
        {
            Ui.RunMain(() =>
            {
                // Each engine's error reaches a message box; the text is lowercased because
                // engines report the table name in different cases.
                foreach (int db in new[] { 0, 1, 2 })
                {
                    UseDb(db);
                    SetText("select * from NO_SUCH_TABLE", 0);
                    string message = Ui.MessageBoxText(() => Click("btn실행"));
                    Assert.Contains("no_such_table", message.ToLowerInvariant());
                }
            });
        }

        [Fact]
        public void LogQueryShowsGlogRowsOfTheDateOrOfToday()
        {
            Ui.RunMain(() =>
            {
                // The row for today's date lets the empty-date search be checked. GLOG is emptied
                // first, so three known rows remain.
                string today = DateTime.Now.ToString("yyyyMMdd");
                Exec(GContainer.M_DB_PG, "DELETE FROM GLOG");
                Exec(GContainer.M_DB_PG, "INSERT INTO GLOG (LOG_DATE, LOG_TIME, LOG_LEVEL, MESSAGE, USER_IP) VALUES ('20260101', '090000', 'INFO', 'new year', '127.0.0.1'), " +
                                         "('20260102', '090000', 'INFO', 'next day', '127.0.0.1'), ('" + today + "', '100000', 'WARN', 'today', '127.0.0.1')");
                UseDb(2);
                var date = Ui.Field<ToolStripTextBox>(Query, "txtLogDate");

                date.Text = "20260101";
                Click("btnSchLog");
                Assert.Equal(new[] { "new year" }, Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["message"].Value.ToString()));

                // An empty date falls back to today, and the SQL put into the editor carries that
                // date.
                date.Text = "";
                Click("btnSchLog");
                Assert.Equal(new[] { "today" }, Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["message"].Value.ToString()));
                Assert.Contains("LOG_DATE = '" + today + "'", Editor.Text);

                // A date with no rows gives an empty grid and a zero count.
                date.Text = "20250101";
                Click("btnSchLog");
                Assert.Empty(Grid.Rows);
                Assert.Equal("0건", Ui.Field<ToolStripStatusLabel>(Query, "lb건수").Text);
            });
        }

        [Fact]
        public void AttachButtonPutsTheAttachScriptIntoTheEditor()
        {
            Ui.RunMain(() =>
            {
                SetText("select 1", 8);
                Click("btnDBAttach");
                // The attach script replaces the editor's text rather than being inserted at the
                // caret.
                Assert.Contains("EXEC sp_attach_db @dbname = N'DZICUBE'", Editor.Text);
                Assert.DoesNotContain("select 1", Editor.Text);
            });
        }

        private static List<string> ColumnInfo(Action open)
        {
            // Leftover popups are closed so that Single below finds only the popup this call
            // opens.
            foreach (var old in Application.OpenForms.OfType<D3002>().ToList())
                old.Close();
            open();
            // The popup fills its grid after opening, so the test waits for rows; names are
            // uppercased because engines return different casing.
            Assert.True(Ui.WaitFor(() => Application.OpenForms.OfType<D3002>().Any(f => Ui.Field<DataGridView>(f, "gridColumns").Rows.Count > 0)));
            var info = Application.OpenForms.OfType<D3002>().Single();
            var names = Ui.Field<DataGridView>(info, "gridColumns").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString().ToUpper()).ToList();
            info.Close();
            return names;
        }

        [Fact]
        public void F4OnATableNameOpensColumnInfoOfTheChosenDatabase()
        {
            Ui.RunMain(() =>
            {
                var sqliteGlog = new[] { "LOG_DATE", "LOG_TIME", "LOG_LEVEL", "MESSAGE", "USER_IP" };
                // The SQLite GLOG has five columns, and the InsideBank GLOG on the other two
                // engines has nine.
                var insideBankGlog = new[] { "LOG_SEQ", "LOG_DATE", "LOG_TIME", "LOG_TIME_MSEC", "LOG_LEVEL", "CONTRACT_ID", "BANK_USER_ID", "MESSAGE", "USER_IP" };
                foreach (int db in new[] { 0, 1, 2 })
                {
                    UseDb(db);
                    // the word ends at ';' and starts after the space, whatever its case
                    SetText("select * from glog;\nselect 1", 16);
                    // SQL Server and PostgreSQL hold the InsideBank GLOG, SQLite its own
                    Assert.Equal(db == 1 ? sqliteGlog : insideBankGlog, ColumnInfo(() => Key(Editor, Keys.F4)));
                }
            });
        }

        [Fact]
        public void TreeMenuOpensColumnInfoOfTheSelectedTable()
        {
            Ui.RunMain(() =>
            {
                var tabs = Ui.Field<TabControl>(Tool, "tabControl2");
                tabs.SelectedIndex = 0;
                var treeMS = Ui.Field<TreeView>(Tool, "treeMS");
                treeMS.SelectedNode = TableNode(treeMS, "GLOG");
                // The context menu comes from a non-public method reached by reflection; the GLOG
                // node is selected first so the menu acts on it.
                var menu = (ContextMenuStrip)typeof(F3000).GetMethod("GetContextMenuStrip", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(Tool, null);
                Assert.Contains("MESSAGE", ColumnInfo(() => menu.Items.Cast<ToolStripItem>().Single(i => i.Text == "컬럼정보").PerformClick()));
            });
        }

        [Fact]
        public void CompletionListsMatchingTablesIgnoringCaseAndEnterInsertsTheChoice()
        {
            Ui.RunMain(() =>
            {
                UseDb(2);
                var list = Ui.Field<ListBox>(Editor, "cboAuto");
                // With the caret after "gl", Ctrl+Space lists the tables starting with it,
                // ignoring case; on PostgreSQL that is GLOG alone.
                SetText("select * from gl", 16);
                Key(Editor, Keys.Control | Keys.Space);
                Assert.True(list.Visible);
                Assert.Equal(new[] { "GLOG" }, list.Items.Cast<object>().Select(o => o.ToString()));

                // Enter replaces the typed prefix with the chosen name in its listed case.
                Key(Editor, Keys.Enter);
                Assert.Equal("select * from GLOG", Editor.Text);
                // the Enter that took the choice is not typed after it
                var enter = new KeyPressEventArgs('\r');
                Ui.Raise(Editor, "OnKeyPress", enter);
                Assert.True(enter.Handled);

                SetText("select * from gl", 16);
                Key(Editor, Keys.Control | Keys.Space);
                // Escape hides the list without inserting anything.
                Key(Editor, Keys.Escape);
                Assert.False(list.Visible);

                SetText("select * from zz", 16);
                // With no match the list is not shown at all.
                Key(Editor, Keys.Control | Keys.Space);
                Assert.False(list.Visible);
            });
        }

        [Fact]
        public void SideTreesListTablesRebuildOnF5AndSendDoubleClickedNames()
        {
            Ui.RunMain(() =>
            {
                // Each side tree form must be open exactly once; G9001 holds the SQL Server tree
                // and G9002 the SQLite one.
                var g9001 = Application.OpenForms.OfType<G9001>().Single();
                var g9002 = Application.OpenForms.OfType<G9002>().Single();
                Assert.NotNull(TableNode(Ui.Field<TreeView>(g9001, "treeDB"), "GLOG"));

                var treeSQL = Ui.Field<TreeView>(g9002, "treeDB");
                Exec(GContainer.M_DB_SQL, "CREATE TABLE T_SIDE (A INT)");
                try
                {
                    // F5 rebuilds the side tree, so the table made just before appears.
                    Key(treeSQL, Keys.F5);
                    Assert.NotNull(TableNode(treeSQL, "T_SIDE"));
                }
                finally
                {
                    Exec(GContainer.M_DB_SQL, "DROP TABLE T_SIDE");
                }

                // The combo starts on PostgreSQL, so the switch to each tree's own database is
                // visible: 1 for SQLite, then 0 for SQL Server.
                UseDb(2);
                SetText("SELECT * FROM ", 14);
                DoubleClick(treeSQL, TableNode(treeSQL, "GLOG"));
                Assert.True(Ui.WaitFor(() => Editor.Text == "SELECT * FROM GLOG" && DbCombo.SelectedIndex == 1));

                var treeMS = Ui.Field<TreeView>(g9001, "treeDB");
                SetText("SELECT * FROM ", 14);
                DoubleClick(treeMS, TableNode(treeMS, "GLOG"));
                Assert.True(Ui.WaitFor(() => Editor.Text == "SELECT * FROM GLOG" && DbCombo.SelectedIndex == 0));
            });
        }
    }
}
