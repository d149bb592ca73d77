/*
 * Tests for InsConfigure, which loads DRADEREXConfig.xml from the Config folder under the
 * InsideBank directory, and for the Xml profile class that reads and writes that file. Each test
 * gets a new temporary folder, which Dispose deletes. The constructor resets InsConfigure's
 * private static _profile by reflection so the next Initialize reads the new file. It also keys
 * GCrypto once if nothing has keyed it yet, because the password setting is stored in the file in
 * a form that differs from its plain text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using AlriLor.RENSANEX.Common.Profile;
using AlriLor.RENSANEX.Global;
using DRADEREX.Common.Application;
using Xunit;

namespace AlriLor.Tests
{
    /// <summary>InsideBank settings (InsConfigure) and the XML profile contract.</summary>
    [Collection("UI")]
    public class SettingsTests : IDisposable
    {
        /// <summary>
        /// The GUID gives each test instance its own folder, so runs never share a config file.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "ib-" + Guid.NewGuid().ToString("N"));

        public SettingsTests()
        {
            Directory.CreateDirectory(Path.Combine(_root, "Config"));
            if (GCrypto.M_CRYPTO == null)
                GCrypto.Initialize(Convert.ToBase64String(new byte[] { 9, 8, 7, 6, 5, 4, 3, 2, 1, 0, 1, 2, 3, 4, 5, 6 }));
            typeof(InsConfigure).GetField("_profile", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        }

        public void Dispose()
        {
            Directory.Delete(_root, true);
        }

        private string ConfigFile
        {
            get { return Path.Combine(_root, "Config", "DRADEREXConfig.xml"); }
        }

        /// <summary>
        /// Writes only the entries the tests read back. Leaving out port, timeout and password lets
        /// the tests check InsConfigure's defaults.
        /// </summary>
        private void WriteConfig(int appMode)
        {
            File.WriteAllText(ConfigFile,
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<profile>\n" +
                "  <section name=\"APPLICATION\"><entry name=\"AppMode\">" + appMode + "</entry><entry name=\"AppFontSize\">11</entry></section>\n" +
                "  <section name=\"DATABASE\"><entry name=\"DbServerIp\">10.1.2.3</entry><entry name=\"DbServerMode\">True</entry></section>\n" +
                "  <section name=\"SERVICE\"><entry name=\"SvcCmsServerPort\">7999</entry></section>\n" +
                "</profile>\n");
        }

        [Fact]
        public void InitializeReadsTheInsideBankConfigAndSettingsReadAndWriteIt()
        {
            WriteConfig(1);
            // the InsideBank folder is the client folder without its "\Client" suffix
            Assert.Equal(0, InsConfigure.Initialize(_root + "\\Client"));
            Assert.Equal(_root, InsConfigure.InsideBankDirectory);
            // Reports lies under the folder passed in, not under the InsideBank folder.
            Assert.Equal(_root + "\\Client\\Reports", InsConfigure.AppReportDirectory);

            Assert.Equal("10.1.2.3", InsConfigure.DbServerIp);
            Assert.True(InsConfigure.DbServerMode);
            Assert.Equal(7999, InsConfigure.SvcCmsServerPort);
            Assert.Equal(11, InsConfigure.AppFontSize);
            // Neither port nor timeout is in the file, so 5432 and 180 are defaults.
            Assert.Equal("5432", InsConfigure.DbServerPort);
            Assert.Equal(180, InsConfigure.DbCommandTimeout);
            Assert.False(InsConfigure.IsAppModeTest);
            // an absent password entry is an empty password
            Assert.Equal("", InsConfigure.DbUserPassword);

            // The setters write through to the file. A fresh Xml sees the catalog as set, and it
            // sees the password in a different form, while InsConfigure reads it back as typed.
            InsConfigure.DbCatalog = "ibdb";
            InsConfigure.DbUserPassword = "secret!";
            var file = new Xml(ConfigFile);
            Assert.Equal("ibdb", file.GetValue("DATABASE", "DbCatalog", ""));
            Assert.NotEqual("secret!", file.GetValue("DATABASE", "DbUserPassword", ""));
            Assert.Equal("secret!", InsConfigure.DbUserPassword);
        }

        [Fact]
        public void InitializeStripsServiceSuffixAndThrowsWithoutConfig()
        {
            WriteConfig(1);
            Assert.Equal(0, InsConfigure.Initialize(_root + "\\Service"));
            Assert.Equal(_root, InsConfigure.InsideBankDirectory);

            // Clearing _profile again forces a reload. With the file deleted, Initialize throws an
            // Exception whose message names the file.
            typeof(InsConfigure).GetField("_profile", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
            File.Delete(ConfigFile);
            var ex = Assert.Throws<Exception>(() => InsConfigure.Initialize(_root + "\\Client"));
            Assert.Contains("DRADEREXConfig.xml", ex.Message);
        }

        /// <summary>
        /// Worked cases: 2 and 4 each turn on test mode, 16 alone turns on neither, and 18 = 16 + 2
        /// turns on both. In these cases debug shows only when 16 comes with a test bit.
        /// </summary>
        [Theory]
        [InlineData(1, false, false)]
        [InlineData(2, true, false)]
        [InlineData(4, true, false)]
        [InlineData(16, false, false)]
        [InlineData(18, true, true)]
        public void AppModeBitsSetTestAndDebug(int appMode, bool test, bool debug)
        {
            WriteConfig(appMode);
            InsConfigure.Initialize(_root + "\\Client");
            Assert.Equal(test, InsConfigure.IsAppModeTest);
            Assert.Equal(debug, InsConfigure.IsAppModeDebug);
        }

        [Fact]
        public void ProfileChangesAreAnnouncedCanBeCancelledAndReachTheFile()
        {
            var profile = new Xml(ConfigFile);
            var seen = new List<string>();
            // Changing fires before each change, and setting e.Cancel stops it: Blocked gets no
            // changed event and is never written. For RemoveSection e.Entry is empty, hence the
            // trailing space in the expected strings.
            profile.Changing += (s, e) => { seen.Add("changing " + e.ChangeType + " " + e.Entry); e.Cancel = "Blocked".Equals(e.Entry); };
            profile.Changed += (s, e) => seen.Add("changed " + e.ChangeType + " " + e.Entry);

            profile.SetValue("A", "Port", 80);
            profile.SetValue("A", "Blocked", 1);
            profile.SetValue("B", "Rate", 1.5);
            profile.RemoveEntry("A", "Port");
            profile.RemoveSection("B");

            Assert.Equal(new[]
            {
                "changing SetValue Port", "changed SetValue Port", "changing SetValue Blocked",
                "changing SetValue Rate", "changed SetValue Rate",
                "changing RemoveEntry Port", "changed RemoveEntry Port",
                "changing RemoveSection ", "changed RemoveSection ",
            }, seen);
            // Reading the file again shows each change was saved: section B is gone, and A remains
            // with neither Port nor Blocked.
            var again = new Xml(ConfigFile);
            Assert.Equal(new[] { "A" }, again.GetSectionNames());
            Assert.False(again.HasEntry("A", "Blocked"));
            Assert.False(again.HasEntry("A", "Port"));
        }

        [Fact]
        public void ProfileTypedValuesFallBackToDefaults()
        {
            var profile = new Xml(ConfigFile);
            profile.SetValue("T", "Int", 42);
            profile.SetValue("T", "Double", 2.5);
            profile.SetValue("T", "Bool", true);
            profile.SetValue("T", "Text", "abc");

            Assert.Equal(42, profile.GetValue("T", "Int", 0));
            Assert.Equal(2.5, profile.GetValue("T", "Double", 0.0));
            Assert.True(profile.GetValue("T", "Bool", false));
            // A stored value that does not parse as the default's type yields the default, so
            // "abc" read as an int gives 7.
            Assert.Equal(7, profile.GetValue("T", "Text", 7));
            Assert.Equal(-1, profile.GetValue("T", "Missing", -1));
            // The overload without a default returns null for a missing section.
            Assert.Null(profile.GetValue("Nowhere", "Int"));
            Assert.True(profile.HasSection("T"));
            Assert.False(profile.HasSection("Nowhere"));
        }

        [Fact]
        public void ReadOnlyProfileRefusesChangesAndDataSetViewWorksBothWays()
        {
            var profile = new Xml(ConfigFile);
            profile.SetValue("S", "E", "v");
            // The read-only view reads the same values but throws InvalidOperationException on
            // writes through IProfile. Setting ReadOnly on a Clone does the same and leaves the
            // original writable.
            var view = profile.CloneReadOnly();
            Assert.Equal("v", view.GetValue("S", "E", ""));
            Assert.Throws<InvalidOperationException>(() => ((IProfile)view).SetValue("S", "E", "w"));

            var copy = (Xml)profile.Clone();
            copy.ReadOnly = true;
            Assert.Throws<InvalidOperationException>(() => copy.RemoveSection("S"));
            Assert.False(profile.ReadOnly);

            // Section S becomes table S, with entry E as a column of its first row. SetDataSet
            // writes edited cells back to the file.
            DataSet ds = profile.GetDataSet();
            Assert.Equal("v", ds.Tables["S"].Rows[0]["E"]);
            ds.Tables["S"].Rows[0]["E"] = "from dataset";
            profile.SetDataSet(ds);
            Assert.Equal("from dataset", new Xml(ConfigFile).GetValue("S", "E", ""));
        }
    }
}
