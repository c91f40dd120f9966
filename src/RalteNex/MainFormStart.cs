using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using Oracle.DataAccess.Client;

namespace RalteNex
{
	public partial class MainForm
	{
        private OracleConnection dbConnection;

        /// <summary>
        /// The program's start: the main form, given the data file on the command line.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }

        /// <summary>
        /// Releases what the form holds: the database connection and the trace log listeners. The
        /// form is already closing, so it is not closed again.
        /// </summary>
        private void MainForm_Closing(object sender, CancelEventArgs e)
        {
            if (dbConnection != null && dbConnection.State != ConnectionState.Closed)
            {
                dbConnection.Close();
            }
            // The trace log's writer goes before its stream, which CloseApplication may have closed already.
            Trace.Listeners.Clear();
            if (traceLog != null)
            {
                traceLog.Close();
            }
        }

        /// <summary>
        /// A load manager that writes to the output window and carries this application's versions.
        /// </summary>
        private DbLoadManager NewDbLoadManager()
        {
            DbLoadManager dbLoadManager = new DbLoadManager(tbxOutputWindow);
            dbLoadManager.set_ApplicationVersion(applicationVersion);
            dbLoadManager.set_LoaderVersion(loaderVersion);
            dbLoadManager.set_DbVersion(dbVersion);
            dbLoadManager.set_XsdVersion(xsdVersion);
            dbLoadManager.set_CollectorVersion(collectorVersion);
            return dbLoadManager;
        }

        /// <summary>
        /// Checks each step to the FSVeg database in turn: the connection string, the network
        /// (tnsping), the connection with the user's role and the database version, reporting each
        /// in the output window. Load Data shows only when all are good.
        /// </summary>
        private int CheckDbAccess()
        {
            int status;
            Cursor.Current = Cursors.WaitCursor;
            statusBarMainPanel.Text = "Checking Database Access";
            GetIwebConnection();
            GetTnsName();
            status = CheckForNetworkAccess(tnsnameDbCnn);
            networkIsAlive = (status == (int)AppCommand.cmd_OK);
            if (hasOracleClient && networkIsAlive)
            {
                tbxOutputWindow.AppendText("FSVeg Database " + tnsnameDbCnn + " is accessible.\r\n");
                status = GetDbConnection();
                if (status == (int)AppCommand.cmd_OK)
                {
                    status = CheckDatabaseVersion();
                }
            }
            btnLoadData.Visible = hasOracleClient && networkIsAlive && userPrivilegesOk && status == (int)AppCommand.cmd_OK;
            statusBarMainPanel.Text = btnLoadData.Visible ? "Database Access OK" : "No Database Access";
            Trace.WriteLine(statusBarMainPanel.Text);
            Cursor.Current = Cursors.Default;
            return status;
        }
	}
}
