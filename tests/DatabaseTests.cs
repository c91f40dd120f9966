/*
 * Tests run against the FSVeg database that FsvegDatabase opens. They check that
 * ApplicationUtility reads an account's role and the database version, and that a JalvelinDatabase
 * adapter insert hands back the new key through an output parameter. They also check that a stored
 * procedure called with named parameters returns its result in an output parameter.
 */
using System.Data;
using Oracle.DataAccess.Client;
using Xunit;

namespace RalteNex.Tests
{
    public class DatabaseTests
    {
        [Fact]
        public void LoaderHasItsFsvegRoleAndTheDatabaseItsVersion()
        {
            OracleConnection connection = FsvegDatabase.Open();
            ApplicationUtility utility = new ApplicationUtility();

            Assert.Equal("JALVELIN_DATA_COLLECTOR", utility.CheckUserPrivileges(connection));
            Assert.Equal("1.0.0", utility.CheckDatabaseVersion(connection));
        }

        [Fact]
        public void UserWithoutFsvegRoleGetsTheMessage()
        {
            // For an account without the role, the method returns a message text instead of a role
            // name.
            Assert.Equal("Oracle account does not have FSVeg load privileges.",
                new ApplicationUtility().CheckUserPrivileges(FsvegDatabase.Open("fsveg_viewer")));
        }

        [Fact]
        public void AdapterInsertHandsTheNewCnToRowUpdated()
        {
            JalvelinDatabase jalvelin = new JalvelinDatabase();
            // A return of 0 is required before the adapter and table fields are used.
            Assert.Equal(0, jalvelin.InitializeJalvelinDatabase());
            OracleConnection connection = FsvegDatabase.Open();
            OracleDataAdapter adapter = jalvelin.dadpJalvelinFireInfo;
            adapter.InsertCommand.Connection = connection;
            DataRow row = jalvelin.dtblJalvelinFireInfo.NewRow();
            row["FIRE_ID"] = "DBTEST1";
            row["FIRE_NAME"] = "Adapter fire";
            jalvelin.dtblJalvelinFireInfo.Rows.Add(row);
            // The RETURNING clause makes the database write the new row's generated key into the
            // :oracleCN output parameter added below.
            adapter.InsertCommand.CommandText += " RETURNING FIRE_INFO_CN INTO :oracleCN";
            OracleParameter key = new OracleParameter(":oracleCN", OracleDbType.Int64);
            key.Direction = ParameterDirection.Output;
            adapter.InsertCommand.Parameters.Add(key);
            string updatedCn = null;
            // RowUpdated fires after the row's insert has run, when the output parameter already
            // holds the key.
            adapter.RowUpdated += delegate (object sender, OracleRowUpdatedEventArgs e) { updatedCn = key.Value.ToString(); };

            // Update returns the number of rows it changed, and here the one added row is the only
            // one.
            Assert.Equal(1, adapter.Update(new[] { row }));

            Assert.Equal(FsvegDatabase.Scalar(connection, "SELECT FIRE_INFO_CN FROM JALVELIN_FIRE_INFO WHERE FIRE_ID = 'DBTEST1'").ToString(), updatedCn);
            // The remarks column was never set, and "as string" turns a DBNull result into null as
            // well.
            Assert.Null(FsvegDatabase.Scalar(connection, "SELECT FIRE_INFO_REMARKS FROM JALVELIN_FIRE_INFO WHERE FIRE_ID = 'DBTEST1'") as string);
            // The row is removed so the fixed FIRE_ID can be inserted again on the next run.
            new OracleCommand("DELETE FROM JALVELIN_FIRE_INFO WHERE FIRE_ID = 'DBTEST1'", connection).ExecuteNonQuery();
        }

        [Fact]
        public void StoredProcedureTakesItsArgumentsByName()
        {
            OracleCommand command = new OracleCommand();
            command.Connection = FsvegDatabase.Open();
            command.CommandText = "jalvelin_pdr_wrapper.call_create_update_gis_link";
            command.CommandType = CommandType.StoredProcedure;
            // With BindByName the parameters match the procedure's arguments by name. Without it,
            // they would bind by the order in which they were added.
            command.BindByName = true;
            foreach (string name in new[] { "record_type", "plot_number", "stand_number", "location", "district", "proc_forest",
                "proc_region", "admin_forest", "setting_id", "parent_cn", "measurement_date" })
            {
                // Each value is its own name upper-cased, so the output shows which arguments were
                // used.
                command.Parameters.Add(new OracleParameter(name, OracleDbType.Varchar2, 50)).Value = name.ToUpper();
            }
            command.Parameters.Add(new OracleParameter("gis_link_value", OracleDbType.Varchar2, 50)).Direction = ParameterDirection.Output;

            command.ExecuteNonQuery();

            // The result joins five inputs with hyphens in the order region, forest, district,
            // location, stand.
            Assert.Equal("PROC_REGION-PROC_FOREST-DISTRICT-LOCATION-STAND_NUMBER", command.Parameters["gis_link_value"].Value.ToString());
        }
    }
}
