/*
 * Builds connection strings from the FSVEG_TNS variable, falling back to a local address when it
 * is unset. Open hands back an already opened connection, for the loader account unless another is
 * named. Scalar runs one query and returns ExecuteScalar's value, which is null when no row
 * returns.
 */
using System;
using Oracle.DataAccess.Client;

namespace RalteNex.Tests
{
    /// <summary>
    /// The FSVeg stand-in database that scripts/test.sh starts: FSVEG_TNS names it.
    /// </summary>
    public static class FsvegDatabase
    {
        public static string Tns
        {
            get { return Environment.GetEnvironmentVariable("FSVEG_TNS") ?? "localhost:5432/fsveg"; }
        }

        public static string ConnectionString(string user)
        {
            return "Data Source=" + Tns + ";User Id=" + user + ";Password=fsveg";
        }

        public static OracleConnection Open(string user = "fsveg_loader")
        {
            OracleConnection connection = new OracleConnection(ConnectionString(user));
            connection.Open();
            return connection;
        }

        public static object Scalar(OracleConnection connection, string sql)
        {
            OracleCommand command = new OracleCommand(sql, connection);
            return command.ExecuteScalar();
        }
    }
}
