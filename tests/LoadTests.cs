/*
 * Runs DbLoadManager and FireForm against a database opened by FsvegDatabase and checks the stored
 * rows with SQL through Value. xUnit creates a new instance for each test, so the constructor
 * clears three tables before every test. Dialogs answers the confirmation boxes that a repeated
 * load opens, and its Answered count shows how many boxes appeared. FireForm's private AddAll and
 * LoadData are called through reflection in that order, because the items are picked before they
 * are loaded.
 */
using System;
using System.IO;
using System.Reflection;
using Oracle.DataAccess.Client;
using Xunit;

namespace RalteNex.Tests
{
    public class LoadTests : TestFiles
    {
        private const string Fire = "MT001";
        private const string FireObservation = "MT001_07/04/2005_1400_North ridge";
        /// <summary>
        /// A single connection per test instance serves the cleanup, the Value queries and most of
        /// the loads.
        /// </summary>
        private readonly OracleConnection connection = FsvegDatabase.Open();

        public LoadTests()
        {
            new OracleCommand("DELETE FROM JALVELIN_SETTING_MEASUREMENTS", connection).ExecuteNonQuery();
            new OracleCommand("DELETE FROM JALVELIN_FIRE_DETAILS", connection).ExecuteNonQuery();
            new OracleCommand("DELETE FROM JALVELIN_FIRE_INFO", connection).ExecuteNonQuery();
        }

        private string Value(string sql)
        {
            // Each scalar result is turned into text, so counts and CNs are compared as strings.
            return FsvegDatabase.Scalar(connection, sql).ToString();
        }

        [Fact]
        public void LoadDataStoresTheSettingsWithTheirChildrenLinkedByCn()
        {
            Assert.Equal(0, LoadManager().LoadData(SamplePath, connection, List(FirstSetting, SecondSetting)));

            // The two rows with no parent CN are the top-level rows of the two settings. Each plot
            // row points to its parent through SETMEAS_CN_OF, and the queries below follow that
            // link from a setting id down to its plot.
            Assert.Equal("2", Value("SELECT count(*) FROM JALVELIN_SETTING_MEASUREMENTS WHERE SETMEAS_CN_OF IS NULL"));
            string stand = Value("SELECT CN FROM JALVELIN_SETTING_MEASUREMENTS WHERE SETTING_ID = '0116053021001'");
            string plot = Value("SELECT CN FROM JALVELIN_SETTING_MEASUREMENTS WHERE SETMEAS_CN_OF = '" + stand + "'");
            // count(SELCRIT_CN) counts only trees whose criterion link was filled. The replacing
            // test below finds 74 tree rows in all for this setting, so every one of its trees got
            // a link.
            Assert.Equal("74", Value("SELECT count(SELCRIT_CN) FROM JALVELIN_TREE_MEASUREMENTS WHERE SETMEAS_CN = '" + plot + "'"));
            Assert.Equal("1", Value("SELECT count(*) FROM JALVELIN_TREE_DISTURBANCES d JOIN JALVELIN_TREE_MEASUREMENTS t ON t.CN = d.TREMEAS_CN WHERE t.SETMEAS_CN = '" + plot + "'"));
            Assert.Equal("3", Value("SELECT count(*) FROM JALVELIN_COVER_MEASUREMENTS WHERE SETMEAS_CN = '" + plot + "' AND SELCRIT_CN IS NOT NULL"));
            Assert.Equal("1", Value("SELECT count(*) FROM JALVELIN_SETTING_DISTURBANCES WHERE SETMEAS_CN = '" + stand + "'"));
            Assert.Equal("1", Value("SELECT count(*) FROM JALVELIN_SETTING_HISTORIES WHERE SETMEAS_CN = '" + plot + "'"));
            Assert.Equal("From road", Value("SELECT TRAVEL_DESC FROM JALVELIN_REFERENCE_POINTS WHERE SETMEAS_CN = '" + plot + "'"));
            // Down woody rows hang on the plot, so the second setting is reached through two
            // joins: from the plot to its parent row, then to that row's setting id.
            Assert.Equal("5", Value("SELECT count(*) FROM JALVELIN_DOWN_WOODY_MEASUREMENTS w JOIN JALVELIN_SETTING_MEASUREMENTS p ON p.CN = w.SETMEAS_CN JOIN JALVELIN_SETTING_MEASUREMENTS s ON s.CN = p.SETMEAS_CN_OF WHERE s.SETTING_ID = '0116053021002'"));
        }

        [Fact]
        public void LoadingASettingAgainAsksBeforeReplacingIt()
        {
            Assert.Equal(0, LoadManager().LoadData(SamplePath, connection, List(FirstSetting)));
            string stored = Value("SELECT CN FROM JALVELIN_SETTING_MEASUREMENTS WHERE SETTING_ID = '0116053021001'");

            // Answering No must open exactly one box for the one setting already stored. The
            // unchanged CN afterwards shows that declining keeps the stored row.
            using (Dialogs no = new Dialogs("No"))
            {
                LoadManager().LoadData(SamplePath, connection, List(FirstSetting));
                Assert.Equal(1, no.Answered);
            }
            Assert.Equal(stored, Value("SELECT CN FROM JALVELIN_SETTING_MEASUREMENTS WHERE SETTING_ID = '0116053021001'"));

            // Answering Yes replaces the setting. There is still one row, but under a new CN, and
            // the tree count stays at 74 instead of doubling to 148.
            using (Dialogs yes = new Dialogs("Yes"))
            {
                Assert.Equal(0, LoadManager().LoadData(SamplePath, connection, List(FirstSetting)));
                Assert.Equal(1, yes.Answered);
            }
            Assert.Equal("1", Value("SELECT count(*) FROM JALVELIN_SETTING_MEASUREMENTS WHERE SETTING_ID = '0116053021001'"));
            Assert.NotEqual(stored, Value("SELECT CN FROM JALVELIN_SETTING_MEASUREMENTS WHERE SETTING_ID = '0116053021001'"));
            Assert.Equal("74", Value("SELECT count(*) FROM JALVELIN_TREE_MEASUREMENTS"));
        }

        [Fact]
        public void SettingFailingABusinessRuleIsNotStoredAndNamedInTheLoadReport()
        {
            // The first setting still loads afterwards, so the changed declination line belongs to
            // the second setting. The load returns 999 and the error report names that setting.
            string path = WriteSampleWith("NAD83 1 15 MT001", "NAD83 1 60 MT001");

            Assert.Equal(999, LoadManager().LoadData(path, connection, List(FirstSetting, SecondSetting)));

            // string_agg joins all stored setting ids, so a single id shows that no other setting
            // was stored.
            Assert.Equal("0116053021001", Value("SELECT string_agg(SETTING_ID, ',') FROM JALVELIN_SETTING_MEASUREMENTS"));
            string report = Read(@"C:\Exams\DbLoaderFiles\LoadErrorReport.txt");
            Assert.Contains("DECLINATION", report);
            // The report is cut at the DID NOT LOAD heading, so the setting must be named in that
            // section. If the heading is missing, IndexOf gives -1 and Substring throws, which
            // fails the test.
            Assert.Contains("Setting: 0116053021002", report.Substring(report.IndexOf("DID NOT LOAD")));
        }

        [Fact]
        public void TreeMatchingNoCriterionIsNamedInTheLoadReport()
        {
            // Lowering the DBH range's upper bound from 999.9 to 20.0 leaves larger trees
            // unmatched by this criterion.
            string path = WriteSampleWith("AND ALL DBH 0.1 999.9", "AND ALL DBH 0.1 20.0");

            Assert.Equal(999, LoadManager().LoadData(path, connection, List(FirstSetting)));

            Assert.Contains("Cannot match a Selection Criteria to this record.", Read(@"C:\Exams\DbLoaderFiles\LoadErrorReport.txt"));
        }

        [Fact]
        public void SurfaceCoverOfAPlotLoadsAfterAPlotWithout()
        {
            // The edits add a second plot to the first setting, with a remarks record and a down
            // woody design line, and move the BARE cover from plot 1 to plot 2. One linked Bare
            // soil row shows that the later plot's cover still gets its criterion, even though
            // plot 1 has no cover.
            string path = WriteSampleWith(
                "\n[PlotRemarks]", "\n0116053021001_06/15/2021 1 1 1 2 1 46 30 0 113 15 0 100 180 20 3 1 1 4500 EV1 ABGR 8 R1 100 A\n[PlotRemarks]",
                "\n[DnwdyPlotDesign]", "\n0116053021001_06/15/2021 2 Y\n[DnwdyPlotDesign]",
                "0116053021001_06/15/2021 1 1 BARE", "0116053021001_06/15/2021 2 1 BARE");

            Assert.Equal(0, LoadManager().LoadData(path, connection, List(FirstSetting)));

            Assert.Equal("1", Value("SELECT count(SELCRIT_CN) FROM JALVELIN_COVER_MEASUREMENTS WHERE REMARKS = 'Bare soil'"));
        }

        [Fact]
        public void SettingOfAnotherAdminUnitIsRefusedWithTheSessionUnit()
        {
            // Giving the session a unit other than the sample's makes the loader refuse the
            // setting. Its message quotes the session value, and nothing is stored.
            new OracleCommand("SET fsveg.vpdunit_id = '0199'", connection).ExecuteNonQuery();

            Assert.Equal(999, LoadManager().LoadData(SamplePath, connection, List(FirstSetting)));

            Assert.Contains("is currently set to'0199'", output.Text);
            Assert.Equal("0", Value("SELECT count(*) FROM JALVELIN_SETTING_MEASUREMENTS"));
        }

        [Fact]
        public void LostConnectionEndsTheLoadWithTheReportWritten()
        {
            // Closing a freshly opened connection makes the load's database calls fail. The load
            // then returns -999999, yet it still writes the error report.
            OracleConnection lost = FsvegDatabase.Open();
            lost.Close();

            Assert.Equal(-999999, LoadManager().LoadData(SamplePath, lost, List(FirstSetting)));

            Assert.Contains("Network connection lost", Read(@"C:\Exams\DbLoaderFiles\LoadErrorReport.txt"));
        }

        [Fact]
        public void FireFormLoadsNothingForAUserWithoutAnFsvegRole()
        {
            // The connection string written here is for the fsveg_viewer user, so LoadData returns
            // 9, reports failure and stores no fire row.
            File.WriteAllText(@"C:\exams\DbLoaderFiles\DbCnnString.txt", FsvegDatabase.ConnectionString("fsveg_viewer"));
            DataFile dataFile = new DataFile();
            dataFile.OpenDataFile(SamplePath);
            using (FireForm form = new FireForm(output, dataFile, SamplePath))
            {
                Call(form, "AddAll");
                Assert.Equal(9, Call(form, "LoadData"));
            }

            Assert.Contains("Loading Fire forms into FSVeg Failed.", output.Text);
            Assert.Equal("0", Value("SELECT count(*) FROM JALVELIN_FIRE_INFO"));
        }

        [Fact]
        public void FireFormSignsInSavesTheConnectionEncryptedAndLoadsWithIt()
        {
            // With the three NRMCLIENT variables set, the form signs in without prompting. The
            // connection it saves must not hold the password as plain text.
            Environment.SetEnvironmentVariable("NRMCLIENT_USERNAME", "fsveg_loader");
            Environment.SetEnvironmentVariable("NRMCLIENT_PASSWORD", "fsveg");
            Environment.SetEnvironmentVariable("NRMCLIENT_TNSNAME", FsvegDatabase.Tns);
            DataFile dataFile = new DataFile();
            dataFile.OpenDataFile(SamplePath);
            using (FireForm form = new FireForm(output, dataFile, SamplePath))
            {
                Call(form, "AddAll");
                Assert.Equal(0, Call(form, "LoadData"));
            }
            Assert.DoesNotContain("Password=fsveg", Read(@"C:\exams\DbLoaderFiles\DbCnnString.txt"));
            // With the password variable cleared, the second form loads using the saved
            // connection. Dialogs clicks OK or Skip on any box the repeated fire load opens, and
            // one fire row remains.
            Environment.SetEnvironmentVariable("NRMCLIENT_PASSWORD", null);

            using (Dialogs skip = new Dialogs("OK", "Skip"))
            using (FireForm form = new FireForm(output, dataFile, SamplePath))
            {
                Call(form, "AddAll");
                Assert.Equal(0, Call(form, "LoadData"));
            }
            Assert.Equal("1", Value("SELECT count(*) FROM JALVELIN_FIRE_INFO"));
        }

        private static object Call(object form, string method)
        {
            // GetMethod returns null when the name or binding flags do not match, so a renamed
            // method fails here with a NullReferenceException. Invoke boxes the int result, which
            // is then compared as an object.
            return form.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
        }

        [Fact]
        public void LoadFireDataStoresTheFireAndAsksBeforeReplacingAnObservation()
        {
            // The CN of the stored observation is kept so the later loads can show whether it was
            // replaced.
            Assert.Equal(0, LoadManager().LoadFireData(SamplePath, connection, List(Fire, FireObservation)));
            Assert.Equal("Bear Creek Fire", Value("SELECT FIRE_NAME FROM JALVELIN_FIRE_INFO WHERE FIRE_ID = 'MT001'"));
            string observation = Value("SELECT FIRE_DETAILS_CN FROM JALVELIN_FIRE_DETAILS WHERE FIRE_ID_FK = 'MT001' AND FIRE_DATE = DATE '2005-07-04'");

            // Two boxes are answered with OK or Skip, and the observation keeps its CN.
            using (Dialogs skip = new Dialogs("OK", "Skip"))
            {
                Assert.Equal(0, LoadManager().LoadFireData(SamplePath, connection, List(Fire, FireObservation)));
                Assert.Equal(2, skip.Answered);
            }
            Assert.Equal(observation, Value("SELECT FIRE_DETAILS_CN FROM JALVELIN_FIRE_DETAILS"));

            // Overwrite replaces the observation. Each fire table still holds one row, but the
            // observation now has a new CN.
            using (Dialogs overwrite = new Dialogs("OK", "Overwrite"))
            {
                Assert.Equal(0, LoadManager().LoadFireData(SamplePath, connection, List(Fire, FireObservation)));
            }
            Assert.Equal("1", Value("SELECT count(*) FROM JALVELIN_FIRE_DETAILS"));
            Assert.NotEqual(observation, Value("SELECT FIRE_DETAILS_CN FROM JALVELIN_FIRE_DETAILS"));
            Assert.Equal("1", Value("SELECT count(*) FROM JALVELIN_FIRE_INFO"));
        }
    }
}
