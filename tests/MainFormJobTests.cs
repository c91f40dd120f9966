/*
 * ImportData, run with the versions TestFiles sets, must write an XML export holding those
 * versions and only the selected setting. The sign-in test sets NRMCLIENT_ variables before
 * creating and authenticating a Login. It fills a connection-string template from the Login's
 * fields, pings the TNS name, then connects and checks the role and version through
 * ApplicationUtility.
 */
using System;
using System.Diagnostics;
using Oracle.DataAccess.Client;
using Xunit;

namespace RalteNex.Tests
{
    /// <summary>
    /// The jobs MainForm joins, through the classes it calls, in the order it calls them.
    /// </summary>
    public class MainFormJobTests : TestFiles
    {
        [Fact]
        public void ImportDataConvertsTheSelectedSettingsWithTheVersions()
        {
            Assert.Equal(0, LoadManager().ImportData(SamplePath, List(FirstSetting)));

            string export = Read(@"C:\Exams\DbLoaderFiles\PdrCseData.xml");
            // These values are exactly the ones set through set_LoaderVersion and set_DbVersion.
            Assert.Contains("<LOADER_VERSION>PDR_1.0.0.0</LOADER_VERSION>", export);
            Assert.Contains("<DB_VERSION>1.0.0</DB_VERSION>", export);
            Assert.DoesNotContain(SecondSetting, export);
        }

        [Fact]
        public void CheckDbAccessSignsInPingsAndFindsTheRoleAndVersion()
        {
            Environment.SetEnvironmentVariable("NRMCLIENT_USERNAME", "fsveg_loader");
            Environment.SetEnvironmentVariable("NRMCLIENT_PASSWORD", "fsveg");
            Environment.SetEnvironmentVariable("NRMCLIENT_TNSNAME", FsvegDatabase.Tns);
            NRMClient.Login login = new NRMClient.Login();
            login.Authenticate("00000000-0000-0000-0000-000000000000", true);
            Assert.True(login.Authenticated);
            // Each placeholder is replaced in turn by the Login's user name, password and TNS
            // name.
            string connectionString = "Data Source=@tnsname;User Id=@username;Password=@password"
                .Replace("@username", login.UserName).Replace("@password", login.PassWord).Replace("@tnsname", login.TnsName);

            Assert.Equal(0, TnsPing(login.TnsName));
            // A port with no listener must give a non-zero tnsping exit code, so success is not
            // the only outcome seen.
            Assert.NotEqual(0, TnsPing("localhost:1/fsveg"));
            OracleConnection connection = new OracleConnection(connectionString);
            connection.Open();
            Assert.Equal("JALVELIN_DATA_COLLECTOR", new ApplicationUtility().CheckUserPrivileges(connection));
            // Only the version's start is checked here, where DatabaseTests expects the exact
            // "1.0.0".
            Assert.StartsWith("1.0", new ApplicationUtility().CheckDatabaseVersion(connection));
        }

        /// <summary>
        /// Runs tnsping.exe for the name with a count of 5, waits for it to end, and returns its
        /// exit code.
        /// </summary>
        private static int TnsPing(string tnsname)
        {
            Process ping = new Process();
            ping.StartInfo.FileName = "tnsping.exe";
            ping.StartInfo.Arguments = tnsname + " 5";
            ping.Start();
            ping.WaitForExit();
            return ping.ExitCode;
        }
    }
}
