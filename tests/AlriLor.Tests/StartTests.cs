/*
 * Checks start-up and screen handling inside the shared main window that Ui.RunMain starts once
 * and keeps for every later test, so each test sees the state earlier tests left behind. The
 * checks cover several things: the main form is registered, both database connections report open,
 * and the expected screens sit in the two tab controls. Loading screen 3000 again must hand back
 * the open instance without adding a tab. Status text set from a screen must reach the main
 * window's status strip.
 */
using System.Linq;
using System.Windows.Forms;
using AlriLor.RENSANEX.Global;
using AlriLor.Screen;
using AlriLor.Screen.Base;
using Xunit;

namespace AlriLor.Tests
{
    /// <summary>
    /// The "UI" collection, together with the assembly-wide switch in Ui.cs, keeps these tests from
    /// running beside the other window tests.
    /// </summary>
    [Collection("UI")]
    public class StartTests
    {
        [Fact]
        public void MainWindowConnectsDatabasesAndOpensQueryTool()
        {
            Ui.RunMain(() =>
            {
                Assert.Same(Ui.Main, GApplication.MainForm);
                Assert.True(GContainer.M_DB_PG.PGConnectionState);
                Assert.True(GContainer.M_DB_SQL.SQLConnectionState);
                // The F3000 page may be at any position among the tabs, so the check searches
                // every page's first control instead of using an index.
                Assert.Contains(GApplication.MDIControl.TabPages.Cast<TabPage>(), p => p.Controls[0] is F3000);
                Assert.IsType<F3001>(GApplication.QueryMDIControl.TabPages[0].Controls[0]);
                // each side tree holds its one database node at the root
                foreach (Form side in new Form[] { Application.OpenForms.OfType<G9001>().Single(), Application.OpenForms.OfType<G9002>().Single() })
                    Assert.Single(Ui.Field<TreeView>(side, "treeDB").Nodes);
            });
        }

        [Fact]
        public void LoadingAnOpenFormScreenAgainGivesTheOpenOne()
        {
            Ui.RunMain(() =>
            {
                var tool = GApplication.MDIControl.TabPages.Cast<TabPage>().Select(p => p.Controls[0]).OfType<F3000>().Single();
                int tabs = GApplication.MDIControl.TabPages.Count;
                ScreenResult result;
                // A non-negative return counts as success, and the out result carries the screen
                // instance that was loaded.
                Assert.True(GApplication.LoadScreen(3000, new ScreenOption(), out result) >= 0);
                Assert.Same(tool, result.ScreenBase);
                // An unchanged page count shows that no second tab was opened.
                Assert.Equal(tabs, GApplication.MDIControl.TabPages.Count);
            });
        }

        [Fact]
        public void StatusTextFromAnyScreenShowsInMainWindow()
        {
            Ui.RunMain(() =>
            {
                var query = (F3001)GApplication.QueryMDIControl.TabPages[0].Controls[0];
                GApplication.SetStatusText(query, "상태 확인");
                var status = Ui.Main.Controls.OfType<StatusStrip>().Single().Items[0];
                // WaitFor pumps messages between checks, so a label update that arrives through
                // the message queue is still seen within its 15 seconds.
                Assert.True(Ui.WaitFor(() => status.Text == "상태 확인"));
            });
        }
    }
}
