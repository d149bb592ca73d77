using System.Linq;
using System.Windows.Forms;
using AlriLor.RENSANEX.Global;
using AlriLor.Screen;
using Xunit;

namespace AlriLor.Tests
{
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
                Assert.Contains(GApplication.MDIControl.TabPages.Cast<TabPage>(), p => p.Controls[0] is F3000);
                Assert.IsType<F3001>(GApplication.QueryMDIControl.TabPages[0].Controls[0]);
                Assert.Contains(Application.OpenForms.Cast<Form>(), f => f is G9001);
                Assert.Contains(Application.OpenForms.Cast<Form>(), f => f is G9002);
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
                Assert.True(Ui.WaitFor(() => status.Text == "상태 확인"));
            });
        }
    }
}
