using System;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Text;


using System.Windows.Forms;

using Oracle.DataAccess.Client;

namespace RalteNex
{
	///<summary>
	///Utility functions for this application.
	///</summary>

	public class ApplicationUtility : System.IDisposable
	{
		public ApplicationUtility()
		{
		}

		private void Initialize()
		{
		}

		#region METHODS
		public string CheckUserPrivileges(OracleConnection dbConnection)
		{
			//Check to see if the user has the privileges to edit Exams data.
			string Result = null;
			string THIS_METHOD = "CheckUserPrivileges";

			// Each fragment starts with tabs so the joined SQL keeps its words apart.
			string sSql = "	SELECT USERNAME, GRANTED_ROLE FROM SYS.USER_ROLE_PRIVS" + "		WHERE GRANTED_ROLE = 'JALVELIN_WIZARD'" + "		OR GRANTED_ROLE = 'JALVELIN_SUMMARY'" + "		OR GRANTED_ROLE = 'JALVELIN_DATA_COLLECTOR'";

			OracleDataReader drdr;

			Result = null;

			OracleCommand oraCmd = new OracleCommand();
			oraCmd.BindByName = true;
			try {
				oraCmd.Connection = dbConnection;
				oraCmd.CommandText = sSql;

				drdr = oraCmd.ExecuteReader();
				if (drdr.IsClosed == false && drdr.HasRows == true) {
					while (drdr.Read()) {
						// Every matching row overwrites Result, so the role of the last row read
						// is returned. Callers get a role name on success and a message on
						// failure.
						Result = drdr["GRANTED_ROLE"].ToString();
					}
				} else {
					Result = "Oracle account does not have FSVeg load privileges.";
				}

				drdr.Close();
			} catch (Exception e) {
				// The error is only traced. Result stays null, so callers see null rather than a
				// role or a message.
				Trace.WriteLine(THIS_METHOD + ":" + e.Message, ToString());
			}
			return Result;
		}

		public string CheckDatabaseVersion(OracleConnection dbConnection)
		{
			string Result = null;
			OracleDataReader drdr = null;
			Exception ex = null;

			string THIS_METHOD = "CheckDatabaseVersion";

			//Check the version of Database..
			Result = string.Empty;
			string sSql = "	SELECT APPLICATION_ID, VERSION_NUMBER FROM JALVELIN_APPLICATION_INFO" + "			WHERE VERSION_NUMBER = (SELECT MAX(VERSION_NUMBER) FROM JALVELIN_APPLICATION_INFO WHERE APPLICATION_ID = 'FSVeg')        ORDER BY VERSION_DATE DESC ";

			OracleCommand oraCmd = new OracleCommand();
			oraCmd.BindByName = true;
			try {
				oraCmd.Connection = dbConnection;
				oraCmd.CommandText = sSql;

				drdr = oraCmd.ExecuteReader();
				if (drdr.IsClosed == false && drdr.HasRows == true) {
					// Only the first row is read; ORDER BY puts the newest VERSION_DATE first.
					drdr.Read();
					Result = drdr["VERSION_NUMBER"].ToString();
					// Short versions get a suffix, e.g. "5.2" becomes "5.2.0".
					if (Result.Length <= 3) {
						Result = Result + ".0";
					}
				} else {
					Result = "The database version cannot be determined!" + "\n\nThe Application is unable to continue and will be closed!";
					System.Diagnostics.Trace.WriteLine(Result);
				}
				drdr.Close();

			} catch (Exception myException) {
				ex = myException;
				// The error is only traced and the empty string set above is returned.
				Trace.WriteLine(THIS_METHOD + ":" + ex.Message, ToString());
			}
			return Result;
		}

		// The connection string saved after a sign-in is kept encrypted for the Windows user
		// (DPAPI), so its password is not on disk as plain text.
		public static string ProtectConnectionString(string connectionString)
		{
			return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(connectionString), null, DataProtectionScope.CurrentUser));
		}

		// A saved line that was not encrypted for this user, such as one written by hand, is
		// given back as it is.
		public static string UnprotectConnectionString(string savedLine)
		{
			try {
				return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(savedLine), null, DataProtectionScope.CurrentUser));
			} catch (FormatException) {
				return savedLine;
			} catch (CryptographicException) {
				return savedLine;
			}
		}
		#endregion

		#region IDisposable Support

		// IDisposable
		protected virtual void Dispose(bool disposing)
		{
			if (!disposing) {
				GC.SuppressFinalize(this);
			}
		}

		public void Dispose()
		{
			// Do not change this code.  Put cleanup code in Dispose(bool disposing) above.
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
	}
}
