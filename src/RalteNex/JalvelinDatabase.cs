/*
 * Keeps an in-memory DataSet of 15 string-typed DataTables, each paired with SELECT and INSERT
 * text and an OracleDataAdapter, all built from the column lists held in jalvelinDbMd. The
 * constructor only allocates the objects and fixes the table names. InitializeJalvelinDatabase
 * then fills in metadata, command strings, table columns, DataSet membership and adapter commands,
 * in that order, because each step reads what the step before produced. Tables, strings and
 * adapters are all public fields, so callers work with them directly after initialization. The
 * later steps report failure by tracing the exception message and returning 9, while the
 * command-string step catches nothing and can throw.
 */
using System;
using System.Data;
using Oracle.DataAccess.Client;

namespace RalteNex
{
    // Summary description for JalvelinDatabase.
	public class JalvelinDatabase: System.IDisposable
	{
		/// <summary>
		/// Holds all 15 tables once InitializeJalvelinDatabase has run.
		/// </summary>
		public DataSet dsetJalvelin;
		/// <summary>
		/// Supplies, for each table, a comma-separated column-list string
		/// (strJalvelin...ColumnList) and an ArrayList of the same names (arlJalvelin...Columns).
		/// The select and insert text, the DataTable columns and the insert parameters are all
		/// built from these, so its InitializeJalvelinDbMetadata has to run before anything else
		/// here reads them.
		/// </summary>
		public JalvelinDbMetadata jalvelinDbMd;
		
		/// <summary>
		/// SELECT text for each table, null until InitializeJalvelinDataAdapterCommands runs. None
		/// has a WHERE clause, so a Fill with one reads every row of its table.
		/// </summary>
		public string strJalvelinCoverMeasurementSelectCmd;
		public string strJalvelinDataCodeSetMeasSelectCmd;
		public string strJalvelinDataCodeTreeMeasSelectCmd;
		public string strJalvelinDnwdyMeasurementSelectCmd;
		public string strJalvelinFireInfoSelectCmd;
		public string strJalvelinFireDetailsSelectCmd;
		public string strJalvelinPlotCountSelectCmd;
		public string strJalvelinSampleDesignSelectCmd;
		public string strJalvelinSelectionCriteriaSelectCmd;
		public string strJalvelinSettingDisturbanceSelectCmd;
		public string strJalvelinSettingHistorySelectCmd;
		public string strJalvelinSettingMeasurementSelectCmd;
		public string strJalvelinTreeDisturbanceSelectCmd;
		public string strJalvelinTreeMeasurementSelectCmd;
		public string strJalvelinReferencePointsSelectCmd;

		/// <summary>
		/// DELETE text exists for only these three tables. Each deletes by a single key column
		/// whose value the adapter parameter reads from the row being deleted.
		/// </summary>
		public string strJalvelinSettingMeasurementDeleteCmd;
		public string strJalvelinFireInfoDeleteCmd;
		public string strJalvelinFireDetailsDeleteCmd;

		/// <summary>
		/// INSERT text for each table, naming the metadata columns in list order with one
		/// placeholder per column.
		/// </summary>
		public string strJalvelinCoverMeasurementInsertCmd;
		public string strJalvelinDataCodeSetMeasInsertCmd;
		public string strJalvelinDataCodeTreeMeasInsertCmd;
		public string strJalvelinDnwdyMeasurementInsertCmd;
		public string strJalvelinFireInfoInsertCmd;
		public string strJalvelinFireDetailsInsertCmd;
		public string strJalvelinPlotCountInsertCmd;
		public string strJalvelinSampleDesignInsertCmd;
		public string strJalvelinSelectionCriteriaInsertCmd;
		public string strJalvelinSettingDisturbanceInsertCmd;
		public string strJalvelinSettingHistoryInsertCmd;
		public string strJalvelinSettingMeasurementInsertCmd;
		public string strJalvelinTreeDisturbanceInsertCmd;
		public string strJalvelinTreeMeasurementInsertCmd;
		public string strJalvelinReferencePointsInsertCmd;

		/// <summary>
		/// Oracle table names. The constructor passes each into the matching DataTable as its
		/// TableName, and the SQL reads the name back from the DataTable rather than from these
		/// strings.
		/// </summary>
		public string strJalvelinCoverMeasurementTbl;
		public string strJalvelinDataCodeSetMeasTbl;
		public string strJalvelinDataCodeTreeMeasTbl;
		public string strJalvelinDnwdyMeasurementTbl;
		public string strJalvelinFireInfoTbl;
		public string strJalvelinFireDetailsTbl;
		public string strJalvelinPlotCountTbl;
		public string strJalvelinSampleDesignTbl;
		public string strJalvelinSelectionCriteriaTbl;
		public string strJalvelinSettingDisturbanceTbl;
		public string strJalvelinSettingHistoryTbl;
		public string strJalvelinSettingMeasurementTbl;
		public string strJalvelinTreeDisturbanceTbl;
		public string strJalvelinTreeMeasurementTbl;
		public string strJalvelinReferencePointsTbl;
		
		/// <summary>
		/// In-memory tables. Every column is typed string, with 13 DR_ columns first and the
		/// metadata columns after them.
		/// </summary>
		public DataTable dtblJalvelinCoverMeasurement;
		public DataTable dtblJalvelinDataCodeSetMeas;
		public DataTable dtblJalvelinDataCodeTreeMeas;
		public DataTable dtblJalvelinDnwdyMeasurement;
		public DataTable dtblJalvelinFireInfo;
		public DataTable dtblJalvelinFireDetails;
		public DataTable dtblJalvelinPlotCount;
		public DataTable dtblJalvelinSampleDesign;
		public DataTable dtblJalvelinSelectionCriteria;
		public DataTable dtblJalvelinSettingDisturbance;
		public DataTable dtblJalvelinSettingHistory;
		public DataTable dtblJalvelinSettingMeasurement;
		public DataTable dtblJalvelinTreeDisturbance;
		public DataTable dtblJalvelinTreeMeasurement;
		public DataTable dtblJalvelinReferencePoints;

		/// <summary>
		/// One adapter per table, created bare in the constructor and given its commands only by
		/// InitializeJalvelinDataAdapters.
		/// </summary>
		public OracleDataAdapter dadpJalvelinCoverMeasurement;
		public OracleDataAdapter dadpJalvelinDataCodeSetMeas;
		public OracleDataAdapter dadpJalvelinDataCodeTreeMeas;
		public OracleDataAdapter dadpJalvelinDnwdyMeasurement;
		public OracleDataAdapter dadpJalvelinFireInfo;
		public OracleDataAdapter dadpJalvelinFireDetails;
		public OracleDataAdapter dadpJalvelinPlotCount;
		public OracleDataAdapter dadpJalvelinSampleDesign;
		public OracleDataAdapter dadpJalvelinSelectionCriteria;
		public OracleDataAdapter dadpJalvelinSettingDisturbance;
		public OracleDataAdapter dadpJalvelinSettingHistory;
		public OracleDataAdapter dadpJalvelinSettingMeasurement;
		public OracleDataAdapter dadpJalvelinTreeDisturbance;
		public OracleDataAdapter dadpJalvelinTreeMeasurement;
		public OracleDataAdapter dadpJalvelinReferencePoints;

		/// <summary>
		/// The constructor only creates the empty DataSet, the 15 named tables and the adapters.
		/// The tables have no columns and the adapters no commands until InitializeJalvelinDatabase
		/// runs.
		/// </summary>
		public JalvelinDatabase()
		{
			// The DataSet name is only a label. It takes no part in any SQL built here.
			dsetJalvelin = new DataSet("JALVELIN_DATABASE");
			// Created here, but its lists are read only after InitializeJalvelinDatabase has
			// called InitializeJalvelinDbMetadata on it.
			jalvelinDbMd = new JalvelinDbMetadata();
			
			// These names become the DataTable names below and, through them, the table names in
			// every SELECT, INSERT and DELETE. Changing one changes the Oracle table that the SQL
			// targets.
			strJalvelinCoverMeasurementTbl = "JALVELIN_COVER_MEASUREMENTS";
			strJalvelinDataCodeSetMeasTbl = "JALVELIN_DATA_CODE_SETMEAS";
			strJalvelinDataCodeTreeMeasTbl = "JALVELIN_DATA_CODE_TREEMEAS";
			strJalvelinDnwdyMeasurementTbl = "JALVELIN_DOWN_WOODY_MEASUREMENTS";
			strJalvelinFireInfoTbl = "JALVELIN_FIRE_INFO";
			strJalvelinFireDetailsTbl = "JALVELIN_FIRE_DETAILS";
			strJalvelinPlotCountTbl = "JALVELIN_PLOT_COUNTS";
			strJalvelinSampleDesignTbl = "JALVELIN_SAMPLE_DESIGNS";
			strJalvelinSelectionCriteriaTbl = "JALVELIN_SELECTION_CRITERIA";
			strJalvelinSettingDisturbanceTbl = "JALVELIN_SETTING_DISTURBANCES";
			strJalvelinSettingHistoryTbl = "JALVELIN_SETTING_HISTORIES";
			strJalvelinSettingMeasurementTbl = "JALVELIN_SETTING_MEASUREMENTS";
			strJalvelinTreeDisturbanceTbl = "JALVELIN_TREE_DISTURBANCES";
			strJalvelinTreeMeasurementTbl = "JALVELIN_TREE_MEASUREMENTS";
			strJalvelinReferencePointsTbl = "JALVELIN_REFERENCE_POINTS";

			// Each table starts with a name but no columns. DataSet.Tables.Add in
			// InitializeJalvelinDataSet rejects a second table with a name already present, so the
			// 15 names must stay distinct.
			dtblJalvelinCoverMeasurement = new DataTable(strJalvelinCoverMeasurementTbl);
			dtblJalvelinDataCodeSetMeas = new DataTable(strJalvelinDataCodeSetMeasTbl);
			dtblJalvelinDataCodeTreeMeas = new DataTable(strJalvelinDataCodeTreeMeasTbl);
			dtblJalvelinDnwdyMeasurement = new DataTable(strJalvelinDnwdyMeasurementTbl);
			dtblJalvelinFireInfo = new DataTable(strJalvelinFireInfoTbl);
			dtblJalvelinFireDetails = new DataTable(strJalvelinFireDetailsTbl);
			dtblJalvelinPlotCount = new DataTable(strJalvelinPlotCountTbl);
			dtblJalvelinSampleDesign = new DataTable(strJalvelinSampleDesignTbl);
			dtblJalvelinSelectionCriteria = new DataTable(strJalvelinSelectionCriteriaTbl);
			// This literal equals strJalvelinSettingDisturbanceTbl. The SQL built later takes the name
			// from this DataTable, so the two must stay equal.
			dtblJalvelinSettingDisturbance = new DataTable("JALVELIN_SETTING_DISTURBANCES");
			dtblJalvelinSettingHistory = new DataTable(strJalvelinSettingHistoryTbl);
			dtblJalvelinSettingMeasurement = new DataTable(strJalvelinSettingMeasurementTbl);
			dtblJalvelinTreeDisturbance = new DataTable(strJalvelinTreeDisturbanceTbl);
			dtblJalvelinTreeMeasurement = new DataTable(strJalvelinTreeMeasurementTbl);
			dtblJalvelinReferencePoints = new DataTable(strJalvelinReferencePointsTbl);

			// With no commands set yet, Fill on one of these adapters throws until
			// InitializeJalvelinDataAdapters has run, and so does Update when the table holds rows
			// to write.
			dadpJalvelinCoverMeasurement = new OracleDataAdapter();
			dadpJalvelinDataCodeSetMeas = new OracleDataAdapter();
			dadpJalvelinDataCodeTreeMeas = new OracleDataAdapter();
			dadpJalvelinDnwdyMeasurement = new OracleDataAdapter();
			dadpJalvelinFireInfo = new OracleDataAdapter();
			dadpJalvelinFireDetails = new OracleDataAdapter();
			dadpJalvelinPlotCount = new OracleDataAdapter();
			dadpJalvelinSampleDesign = new OracleDataAdapter();
			dadpJalvelinSelectionCriteria = new OracleDataAdapter();
			dadpJalvelinSettingDisturbance = new OracleDataAdapter();
			dadpJalvelinSettingHistory = new OracleDataAdapter();
			dadpJalvelinSettingMeasurement = new OracleDataAdapter();
			dadpJalvelinTreeDisturbance = new OracleDataAdapter();
			dadpJalvelinTreeMeasurement = new OracleDataAdapter();
			dadpJalvelinReferencePoints = new OracleDataAdapter();
		}

		/// <summary>
		/// Reached only through Dispose(bool) when disposing is true. Its body is empty.
		/// </summary>
		private void DisposeManagedResources()
		{
		}

		/// <summary>
		/// The steps run in dependency order. Metadata comes first because every column list comes
		/// from jalvelinDbMd, and the commands are built before the adapters because the adapters read
		/// the command strings. Each later step returns 0 on success or 9 on a caught failure. The
		/// |= keeps any 9 without stopping the later steps, so a nonzero result only says that at
		/// least one step failed. A second call on the same instance returns 9, because the columns
		/// and tables are already present.
		/// </summary>
		public int InitializeJalvelinDatabase()
		{
			// Starts from the command step's value, since that step's return is assigned and not
			// ORed.
			int result;
			
			// initialize various metadata structures
			jalvelinDbMd.InitializeJalvelinDbMetadata();

			// initialize data adapter commands
			result = InitializeJalvelinDataAdapterCommands();

			// initialize data tables
			result |= InitializeJalvelinDataTables();

			// initialize data set
			result |= InitializeJalvelinDataSet();

			// initialize data adapters
			result |= InitializeJalvelinDataAdapters();

			// The value is 0 or 9. Each step returns only those two values, and 0 | 9 is 9. An
			// exception from the metadata or command step skips this line and reaches the caller.
			return result;
		}

		/// <summary>
		/// Each insert takes its column names from the metadata column-list string and its
		/// placeholders from the metadata ArrayList. Both must name the same columns in the same
		/// order, or values land in the wrong columns. The table name comes from concatenating the
		/// DataTable itself. Its ToString returns the TableName, plus the DisplayExpression if one
		/// is set, so renaming a table or giving it a display expression changes the SQL. Only the
		/// cover, sample design, selection criteria, setting measurement and tree measurement
		/// inserts end with a RETURNING CN clause. This must run after
		/// jalvelinDbMd.InitializeJalvelinDbMetadata. Nothing here is caught, so an exception such as the one
		/// from an empty column list propagates to the caller.
		/// </summary>
		public int InitializeJalvelinDataAdapterCommands()
		{
			// SELECT statement for dadpJalvelinCoverMeasurement
			strJalvelinCoverMeasurementSelectCmd = "SELECT " + jalvelinDbMd.strJalvelinCoverMeasurementColumnList + 
				" FROM " + dtblJalvelinCoverMeasurement;

			// insert statement for dadpJalvelinCoverMeasurement
			strJalvelinCoverMeasurementInsertCmd = "INSERT INTO " + dtblJalvelinCoverMeasurement + " (" + 
				jalvelinDbMd.strJalvelinCoverMeasurementColumnList + ") VALUES (" + 
				CreateJalvelinValuePlaceHolderList(jalvelinDbMd.arlJalvelinCoverMeasurementColumns) + ")" + 
				" RETURNING CN INTO :oracleCN";

			// SELECT statement for dadpJalvelinDataCodeSetMeas
			strJalvelinDataCodeSetMeasSelectCmd = "SELECT " + jalvelinDbMd.strJalvelinDataCodeSetMeasColumnList + 
				" FROM " + dtblJalvelinDataCodeSetMeas;

			// insert statement for dadpJalvelinDataCodeSetMeas
			strJalvelinDataCodeSetMeasInsertCmd = "INSERT INTO " + dtblJalvelinDataCodeSetMeas + " (" + 
				jalvelinDbMd.strJalvelinDataCodeSetMeasColumnList + ") VALUES (" + 
				CreateJalvelinValuePlaceHolderList(jalvelinDbMd.arlJalvelinDataCodeSetMeasColumns) + ")";

			// SELECT statement for dadpJalvelinDataCodeTreeMeas
			strJalvelinDataCodeTreeMeasSelectCmd = "SELECT " + jalvelinDbMd.strJalvelinDataCodeTreeMeasColumnList + 
				" FROM " + dtblJalvelinDataCodeTreeMeas;

			// insert statement for dadpJalvelinDataCodeTreeMeas
			strJalvelinDataCodeTreeMeasInsertCmd = "INSERT INTO " + dtblJalvelinDataCodeTreeMeas + " (" + 
				jalvelinDbMd.strJalvelinDataCodeTreeMeasColumnList + ") VALUES (" + 
				CreateJalvelinValuePlaceHolderList(jalvelinDbMd.arlJalvelinDataCodeTreeMeasColumns) + ")";

			// SELECT statement for dadpJalvelinDnwdyMeasurement
			strJalvelinDnwdyMeasurementSelectCmd = "SELECT " + jalvelinDbMd.strJalvelinDnwdyMeasurementColumnList + 
				" FROM " + dtblJalvelinDnwdyMeasurement;

			// insert statement for dadpJalvelinDnwdyMeasurement
			strJalvelinDnwdyMeasurementInsertCmd = "INSERT INTO " + dtblJalvelinDnwdyMeasurement + " (" + 
				jalvelinDbMd.strJalvelinDnwdyMeasurementColumnList + ") VALUES (" + 
				CreateJalvelinValuePlaceHolderList(jalvelinDbMd.arlJalvelinDnwdyMeasurementColumns) + ")";

			// SELECT statement for dadpJalvelinFireInfo
			strJalvelinFireInfoSelectCmd = "SELECT " + jalvelinDbMd.strJalvelinFireInfoColumnList + 
				" FROM " + dtblJalvelinFireInfo;

			// insert statement for dadpJalvelinFireInfo
			strJalvelinFireInfoInsertCmd = "INSERT INTO " + dtblJalvelinFireInfo + " (" + 
				jalvelinDbMd.strJalvelinFireInfoColumnList + ") VALUES (" + 
				CreateJalvelinValuePlaceHolderList(jalvelinDbMd.arlJalvelinFireInfoColumns) + ")";

			// delete statement for FireInfo
			strJalvelinFireInfoDeleteCmd = "DELETE FROM " + dtblJalvelinFireInfo + " WHERE FIRE_INFO_CN = :FIRE_INFO_CN";

			// SELECT statement for dadpJalvelinFireDetails
			strJalvelinFireDetailsSelectCmd = "SELECT " + jalvelinDbMd.strJalvelinFireDetailsColumnList + 
				" FROM " + dtblJalvelinFireDetails;

			// insert statement for dadpJalvelinFireDetails
			strJalvelinFireDetailsInsertCmd = "INSERT INTO " + dtblJalvelinFireDetails + " (" + 
				jalvelinDbMd.strJalvelinFireDetailsColumnList + ") VALUES (" + 
				CreateJalvelinValuePlaceHolderList(jalvelinDbMd.arlJalvelinFireDetailsColumns) + ")";

			// delete statement for FireDetails
			strJalvelinFireDetailsDeleteCmd = "DELETE FROM " + dtblJalvelinFireDetails + " WHERE FIRE_DETAILS_CN = :FIRE_DETAILS_CN";

			// SELECT statement for dadpJalvelinPlotCount
			strJalvelinPlotCountSelectCmd = "SELECT " + jalvelinDbMd.strJalvelinPlotCountColumnList + 
				" FROM " + dtblJalvelinPlotCount;

			// insert statement for dadpJalvelinPlotCount
			strJalvelinPlotCountInsertCmd = "INSERT INTO " + dtblJalvelinPlotCount + " (" + 
				jalvelinDbMd.strJalvelinPlotCountColumnList + ") VALUES (" + 
				CreateJalvelinValuePlaceHolderList(jalvelinDbMd.arlJalvelinPlotCountColumns) + ")";

			// SELECT statement for dadpJalvelinSampleDesign
			strJalvelinSampleDesignSelectCmd = "SELECT " + jalvelinDbMd.strJalvelinSampleDesignColumnList + 
				" FROM " + dtblJalvelinSampleDesign;

			// insert statement for dadpJalvelinSampleDesign
			strJalvelinSampleDesignInsertCmd = "INSERT INTO " + dtblJalvelinSampleDesign + " (" + 
				jalvelinDbMd.strJalvelinSampleDesignColumnList + ") VALUES (" + 
				CreateJalvelinValuePlaceHolderList(jalvelinDbMd.arlJalvelinSampleDesignColumns) + ")" + 
				" RETURNING CN INTO :oracleCN";

			// SELECT statement for dadpJalvelinSelectionCriteria
			strJalvelinSelectionCriteriaSelectCmd = "SELECT " + jalvelinDbMd.strJalvelinSelectionCriteriaColumnList + 
				" FROM " + dtblJalvelinSelectionCriteria;

			// insert statement for dadpJalvelinSelectionCriteria
			strJalvelinSelectionCriteriaInsertCmd = "INSERT INTO " + dtblJalvelinSelectionCriteria + " (" + 
				jalvelinDbMd.strJalvelinSelectionCriteriaColumnList + ") VALUES (" +
				CreateJalvelinValuePlaceHolderList(jalvelinDbMd.arlJalvelinSelectionCriteriaColumns) + ")" + 
				" RETURNING CN INTO :oracleCN";

			// SELECT statement for dadpJalvelinSettingDisturbance
			strJalvelinSettingDisturbanceSelectCmd = "SELECT " + jalvelinDbMd.strJalvelinSettingDisturbanceColumnList + 
				" FROM " + dtblJalvelinSettingDisturbance;

			// insert statement for dadpJalvelinSettingDisturbance
			strJalvelinSettingDisturbanceInsertCmd = "INSERT INTO " + dtblJalvelinSettingDisturbance + " (" + 
				jalvelinDbMd.strJalvelinSettingDisturbanceColumnList + ") VALUES (" + 
				CreateJalvelinValuePlaceHolderList(jalvelinDbMd.arlJalvelinSettingDisturbanceColumns) + ")";

			// SELECT statement for dadpJalvelinSettingHistory
			strJalvelinSettingHistorySelectCmd = "SELECT " + jalvelinDbMd.strJalvelinSettingHistoryColumnList + 
				" FROM " + dtblJalvelinSettingHistory;

			// insert statement for dadpJalvelinSettingHistory
			strJalvelinSettingHistoryInsertCmd = "INSERT INTO " + dtblJalvelinSettingHistory + " (" + 
				jalvelinDbMd.strJalvelinSettingHistoryColumnList + ") VALUES (" + 
				CreateJalvelinValuePlaceHolderList(jalvelinDbMd.arlJalvelinSettingHistoryColumns) + ")";

			// SELECT statement for dadpJalvelinSettingMeasurement
			strJalvelinSettingMeasurementSelectCmd = "SELECT " + jalvelinDbMd.strJalvelinSettingMeasurementColumnList + 
				" FROM " + dtblJalvelinSettingMeasurement;

			// insert statement for dadpJalvelinSettingMeasurement
			strJalvelinSettingMeasurementInsertCmd = "INSERT INTO " + dtblJalvelinSettingMeasurement + " (" + 
				jalvelinDbMd.strJalvelinSettingMeasurementColumnList + ") VALUES (" + 
				CreateJalvelinValuePlaceHolderList(jalvelinDbMd.arlJalvelinSettingMeasurementColumns) + ")" + 
				" RETURNING CN INTO :oracleCN";

			// delete statement for SettingMeasurement
			strJalvelinSettingMeasurementDeleteCmd = "DELETE FROM " + dtblJalvelinSettingMeasurement + " WHERE CN = :CN";

			// SELECT statement for dadpJalvelinTreeDisturbance
			strJalvelinTreeDisturbanceSelectCmd = "SELECT " + jalvelinDbMd.strJalvelinTreeDisturbanceColumnList + 
				" FROM " + dtblJalvelinTreeDisturbance;

			// insert statement for dadpJalvelinTreeDisturbance
			strJalvelinTreeDisturbanceInsertCmd = "INSERT INTO " + dtblJalvelinTreeDisturbance + " (" + 
				jalvelinDbMd.strJalvelinTreeDisturbanceColumnList + ") VALUES (" + 
				CreateJalvelinValuePlaceHolderList(jalvelinDbMd.arlJalvelinTreeDisturbanceColumns) + ")";

			// SELECT statement for dadpJalvelinTreeMeasurement
			strJalvelinTreeMeasurementSelectCmd = "SELECT " + jalvelinDbMd.strJalvelinTreeMeasurementColumnList + 
				" FROM " + dtblJalvelinTreeMeasurement;

			// insert statement for dadpJalvelinTreeMeasurement
			strJalvelinTreeMeasurementInsertCmd = "INSERT INTO " + dtblJalvelinTreeMeasurement + " (" + 
				jalvelinDbMd.strJalvelinTreeMeasurementColumnList + ") VALUES (" + 
				CreateJalvelinValuePlaceHolderList(jalvelinDbMd.arlJalvelinTreeMeasurementColumns) + ")" + 
				" RETURNING CN INTO :oracleCN";

			// SELECT statement for dadpJalvelinReferencePoints
			strJalvelinReferencePointsSelectCmd = "SELECT " + jalvelinDbMd.strJalvelinReferencePointsColumnList + 
				" FROM " + dtblJalvelinReferencePoints;

			// insert statement for dadpJalvelinReferencePoints
			strJalvelinReferencePointsInsertCmd = "INSERT INTO " + dtblJalvelinReferencePoints + " (" + 
				jalvelinDbMd.strJalvelinReferencePointsColumnList + ") VALUES (" + 
				CreateJalvelinValuePlaceHolderList(jalvelinDbMd.arlJalvelinReferencePointsColumns) + ")";

			// The method has no failure value. It returns 0 whenever it gets here, and any problem
			// shows up as an exception instead.
			return 0;
		}

		/// <summary>
		/// Gives each adapter a select command and an insert command. FireInfo, FireDetails and
		/// SettingMeasurement also get a delete command. The commands use the strings from
		/// InitializeJalvelinDataAdapterCommands, which must run first. No connection is set on any
		/// command, so one has to be assigned before Fill or Update. On the first exception the
		/// remaining adapters are left unconfigured and 9 is returned.
		/// </summary>
		public int InitializeJalvelinDataAdapters()
		{
			int result;
			string tempString;
			int paramCount;

			// The trace line is prefixed with this name, so a log shows which initialization step
			// failed.
			string thisMethodName = "InitializeJalvelinDataAdapters";

			// Stays 0 unless the catch below runs.
			result = 0;
			
			// One try covers all the adapters, and they are configured in the order written here,
			// not the order of the DataSet's tables. Which adapters are left bare after a failure
			// therefore depends on this sequence.
			try
			{
				// the CoverMeasurement adapter
				dadpJalvelinCoverMeasurement.SelectCommand = new OracleCommand(strJalvelinCoverMeasurementSelectCmd);
				// With UpdateRowSource.None, after this command runs during Update the adapter
				// copies neither output parameters nor a returned first row back into the DataRow.
				dadpJalvelinCoverMeasurement.SelectCommand.UpdatedRowSource = UpdateRowSource.None;
				// This table's INSERT ends with RETURNING CN INTO :oracleCN. With UpdatedRowSource
				// set to None just below, the adapter does not place any returned value into the
				// inserted row. The same holds for the sample design, selection criteria, setting
				// measurement and tree measurement inserts.
				dadpJalvelinCoverMeasurement.InsertCommand = new OracleCommand(strJalvelinCoverMeasurementInsertCmd);
				dadpJalvelinCoverMeasurement.InsertCommand.UpdatedRowSource = UpdateRowSource.None;

				// Parameters are added in the same order as the placeholders from
				// CreateJalvelinValuePlaceHolderList. ODP.NET binds by position unless BindByName is
				// set, so this order, not the names, decides which value fills which placeholder.
				// Each parameter is Varchar2 with size 255. It takes its value from the DataTable
				// column of the same name, which InitializeJalvelinDataTables adds.
				paramCount = 0;
				while(paramCount < jalvelinDbMd.arlJalvelinCoverMeasurementColumns.Count)
				{
					// ToString on the ArrayList element yields the column name. A null element
					// throws NullReferenceException, which the catch turns into 9.
					tempString = jalvelinDbMd.arlJalvelinCoverMeasurementColumns[paramCount].ToString();
					// The fourth argument is the SourceColumn. If the DataTable has no column by
					// this name, Update throws when it reaches an added row, because the adapter
					// cannot find a value for the parameter.
					dadpJalvelinCoverMeasurement.InsertCommand.Parameters.Add(tempString, OracleDbType.Varchar2, 
						255, 
						tempString);
					paramCount++;
				}

				// the DnwdyMeasurement adapter
				dadpJalvelinDnwdyMeasurement.SelectCommand = new OracleCommand(strJalvelinDnwdyMeasurementSelectCmd);
				dadpJalvelinDnwdyMeasurement.SelectCommand.UpdatedRowSource = UpdateRowSource.None;
				dadpJalvelinDnwdyMeasurement.InsertCommand = new OracleCommand(strJalvelinDnwdyMeasurementInsertCmd);
				dadpJalvelinDnwdyMeasurement.InsertCommand.UpdatedRowSource = UpdateRowSource.None;

				paramCount = 0;
				while(paramCount < jalvelinDbMd.arlJalvelinDnwdyMeasurementColumns.Count)
				{
					tempString = jalvelinDbMd.arlJalvelinDnwdyMeasurementColumns[paramCount].ToString();
					dadpJalvelinDnwdyMeasurement.InsertCommand.Parameters.Add(tempString, OracleDbType.Varchar2, 
						255, 
						tempString);
					paramCount++;
				}

				// the FireInfo adapter
				dadpJalvelinFireInfo.SelectCommand = new OracleCommand(strJalvelinFireInfoSelectCmd);
				dadpJalvelinFireInfo.SelectCommand.UpdatedRowSource = UpdateRowSource.None;
				dadpJalvelinFireInfo.InsertCommand = new OracleCommand(strJalvelinFireInfoInsertCmd);
				dadpJalvelinFireInfo.InsertCommand.UpdatedRowSource = UpdateRowSource.None;
				// This DELETE has the single placeholder :FIRE_INFO_CN, so the one parameter added
				// below is all it binds. Its SourceColumn FIRE_INFO_CN must be a column of
				// dtblJalvelinFireInfo, which holds only if the metadata list for this table names
				// it.
				dadpJalvelinFireInfo.DeleteCommand = new OracleCommand(strJalvelinFireInfoDeleteCmd);
				dadpJalvelinFireInfo.DeleteCommand.UpdatedRowSource = UpdateRowSource.None;
				// The delete and insert commands each have their own Parameters collection. Adding
				// this one before the insert loop does not shift the insert parameters' positions.
				dadpJalvelinFireInfo.DeleteCommand.Parameters.Add("FIRE_INFO_CN", OracleDbType.Varchar2, 
					255, "FIRE_INFO_CN");

				paramCount = 0;
				// This loop fills only the InsertCommand. The DeleteCommand keeps its single key
				// parameter.
				while(paramCount < jalvelinDbMd.arlJalvelinFireInfoColumns.Count)
				{
					tempString = jalvelinDbMd.arlJalvelinFireInfoColumns[paramCount].ToString();
					dadpJalvelinFireInfo.InsertCommand.Parameters.Add(tempString, OracleDbType.Varchar2, 
						255, tempString);
					paramCount++;
				}

				// the FireDetails adapter
				dadpJalvelinFireDetails.SelectCommand = new OracleCommand(strJalvelinFireDetailsSelectCmd);
				dadpJalvelinFireDetails.SelectCommand.UpdatedRowSource = UpdateRowSource.None;
				dadpJalvelinFireDetails.InsertCommand = new OracleCommand(strJalvelinFireDetailsInsertCmd);
				dadpJalvelinFireDetails.InsertCommand.UpdatedRowSource = UpdateRowSource.None;
				// Same pattern as FireInfo, keyed on FIRE_DETAILS_CN, which must also be a column
				// of dtblJalvelinFireDetails.
				dadpJalvelinFireDetails.DeleteCommand = new OracleCommand(strJalvelinFireDetailsDeleteCmd);
				dadpJalvelinFireDetails.DeleteCommand.UpdatedRowSource = UpdateRowSource.None;
				dadpJalvelinFireDetails.DeleteCommand.Parameters.Add("FIRE_DETAILS_CN", OracleDbType.Varchar2, 
					255, "FIRE_DETAILS_CN");

				paramCount = 0;
				while(paramCount < jalvelinDbMd.arlJalvelinFireDetailsColumns.Count)
				{
					tempString = jalvelinDbMd.arlJalvelinFireDetailsColumns[paramCount].ToString();
					dadpJalvelinFireDetails.InsertCommand.Parameters.Add(tempString, OracleDbType.Varchar2, 
						255, tempString);
					paramCount++;
				}

				// the DataCodeSetMeas adapter
				dadpJalvelinDataCodeSetMeas.SelectCommand = new OracleCommand(strJalvelinDataCodeSetMeasSelectCmd);
				dadpJalvelinDataCodeSetMeas.SelectCommand.UpdatedRowSource = UpdateRowSource.None;
				dadpJalvelinDataCodeSetMeas.InsertCommand = new OracleCommand(strJalvelinDataCodeSetMeasInsertCmd);
				dadpJalvelinDataCodeSetMeas.InsertCommand.UpdatedRowSource = UpdateRowSource.None;

				paramCount = 0;
				while(paramCount < jalvelinDbMd.arlJalvelinDataCodeSetMeasColumns.Count)
				{
					tempString = jalvelinDbMd.arlJalvelinDataCodeSetMeasColumns[paramCount].ToString();
					dadpJalvelinDataCodeSetMeas.InsertCommand.Parameters.Add(tempString, OracleDbType.Varchar2, 
						255, tempString);
					paramCount++;
				}

				// the DataCodeTreeMeas adapter
				dadpJalvelinDataCodeTreeMeas.SelectCommand = new OracleCommand(strJalvelinDataCodeTreeMeasSelectCmd);
				dadpJalvelinDataCodeTreeMeas.SelectCommand.UpdatedRowSource = UpdateRowSource.None;
				dadpJalvelinDataCodeTreeMeas.InsertCommand = new OracleCommand(strJalvelinDataCodeTreeMeasInsertCmd);
				dadpJalvelinDataCodeTreeMeas.InsertCommand.UpdatedRowSource = UpdateRowSource.None;

				paramCount = 0;
				while(paramCount < jalvelinDbMd.arlJalvelinDataCodeTreeMeasColumns.Count)
				{
					tempString = jalvelinDbMd.arlJalvelinDataCodeTreeMeasColumns[paramCount].ToString();
					dadpJalvelinDataCodeTreeMeas.InsertCommand.Parameters.Add(tempString, OracleDbType.Varchar2, 
						255, tempString);
					paramCount++;
				}

				// the DnwdyMeasurement adapter
				dadpJalvelinDnwdyMeasurement.SelectCommand = new OracleCommand(strJalvelinDnwdyMeasurementSelectCmd);
				dadpJalvelinDnwdyMeasurement.SelectCommand.UpdatedRowSource = UpdateRowSource.None;
				dadpJalvelinDnwdyMeasurement.InsertCommand = new OracleCommand(strJalvelinDnwdyMeasurementInsertCmd);
				dadpJalvelinDnwdyMeasurement.InsertCommand.UpdatedRowSource = UpdateRowSource.None;

				paramCount = 0;
				while(paramCount < jalvelinDbMd.arlJalvelinDnwdyMeasurementColumns.Count)
				{
					tempString = jalvelinDbMd.arlJalvelinDnwdyMeasurementColumns[paramCount].ToString();
					dadpJalvelinDnwdyMeasurement.InsertCommand.Parameters.Add(tempString, OracleDbType.Varchar2, 
						255, tempString);
					paramCount++;
				}

				// the PlotCount adapter
				dadpJalvelinPlotCount.SelectCommand = new OracleCommand(strJalvelinPlotCountSelectCmd);
				dadpJalvelinPlotCount.SelectCommand.UpdatedRowSource = UpdateRowSource.None;
				dadpJalvelinPlotCount.InsertCommand = new OracleCommand(strJalvelinPlotCountInsertCmd);
				dadpJalvelinPlotCount.InsertCommand.UpdatedRowSource = UpdateRowSource.None;

				paramCount = 0;
				while(paramCount < jalvelinDbMd.arlJalvelinPlotCountColumns.Count)
				{
					tempString = jalvelinDbMd.arlJalvelinPlotCountColumns[paramCount].ToString();
					dadpJalvelinPlotCount.InsertCommand.Parameters.Add(tempString, OracleDbType.Varchar2, 
						255, tempString);
					paramCount++;
				}

				// the SampleDesign adapter
				dadpJalvelinSampleDesign.SelectCommand = new OracleCommand(strJalvelinSampleDesignSelectCmd);
				dadpJalvelinSampleDesign.SelectCommand.UpdatedRowSource = UpdateRowSource.None;
				dadpJalvelinSampleDesign.InsertCommand = new OracleCommand(strJalvelinSampleDesignInsertCmd);
				dadpJalvelinSampleDesign.InsertCommand.UpdatedRowSource = UpdateRowSource.None;

				paramCount = 0;
				while(paramCount < jalvelinDbMd.arlJalvelinSampleDesignColumns.Count)
				{
					tempString = jalvelinDbMd.arlJalvelinSampleDesignColumns[paramCount].ToString();
					dadpJalvelinSampleDesign.InsertCommand.Parameters.Add(tempString, OracleDbType.Varchar2, 
						255, tempString);
					paramCount++;
				}

				// the SelectionCriteria adapter
				dadpJalvelinSelectionCriteria.SelectCommand = new OracleCommand(strJalvelinSelectionCriteriaSelectCmd);
				dadpJalvelinSelectionCriteria.SelectCommand.UpdatedRowSource = UpdateRowSource.None;
				dadpJalvelinSelectionCriteria.InsertCommand = new OracleCommand(strJalvelinSelectionCriteriaInsertCmd);
				dadpJalvelinSelectionCriteria.InsertCommand.UpdatedRowSource = UpdateRowSource.None;

				paramCount = 0;
				while(paramCount < jalvelinDbMd.arlJalvelinSelectionCriteriaColumns.Count)
				{
					tempString = jalvelinDbMd.arlJalvelinSelectionCriteriaColumns[paramCount].ToString();
					dadpJalvelinSelectionCriteria.InsertCommand.Parameters.Add(tempString, OracleDbType.Varchar2, 
						255, tempString);
					paramCount++;
				}

				// the SettingDisturbance adapter
				dadpJalvelinSettingDisturbance.SelectCommand = new OracleCommand(strJalvelinSettingDisturbanceSelectCmd);
				dadpJalvelinSettingDisturbance.SelectCommand.UpdatedRowSource = UpdateRowSource.None;
				dadpJalvelinSettingDisturbance.InsertCommand = new OracleCommand(strJalvelinSettingDisturbanceInsertCmd);
				dadpJalvelinSettingDisturbance.InsertCommand.UpdatedRowSource = UpdateRowSource.None;

				paramCount = 0;
				while(paramCount < jalvelinDbMd.arlJalvelinSettingDisturbanceColumns.Count)
				{
					tempString = jalvelinDbMd.arlJalvelinSettingDisturbanceColumns[paramCount].ToString();
					dadpJalvelinSettingDisturbance.InsertCommand.Parameters.Add(tempString, OracleDbType.Varchar2, 
						255, tempString);
					paramCount++;
				}

				// the SettingHistory adapter
				dadpJalvelinSettingHistory.SelectCommand = new OracleCommand(strJalvelinSettingHistorySelectCmd);
				dadpJalvelinSettingHistory.SelectCommand.UpdatedRowSource = UpdateRowSource.None;
				dadpJalvelinSettingHistory.InsertCommand = new OracleCommand(strJalvelinSettingHistoryInsertCmd);
				dadpJalvelinSettingHistory.InsertCommand.UpdatedRowSource = UpdateRowSource.None;

				paramCount = 0;
				while(paramCount < jalvelinDbMd.arlJalvelinSettingHistoryColumns.Count)
				{
					tempString = jalvelinDbMd.arlJalvelinSettingHistoryColumns[paramCount].ToString();
					dadpJalvelinSettingHistory.InsertCommand.Parameters.Add(tempString, OracleDbType.Varchar2, 
						255, tempString);
					paramCount++;
				}

				// the SettingMeasurement adapter
				dadpJalvelinSettingMeasurement.SelectCommand = new OracleCommand(strJalvelinSettingMeasurementSelectCmd);
				dadpJalvelinSettingMeasurement.SelectCommand.UpdatedRowSource = UpdateRowSource.None;
				dadpJalvelinSettingMeasurement.InsertCommand = new OracleCommand(strJalvelinSettingMeasurementInsertCmd);
				dadpJalvelinSettingMeasurement.InsertCommand.UpdatedRowSource = UpdateRowSource.None;
				// Deletion keys on CN alone. The CN parameter reads the row's CN column, so
				// dtblJalvelinSettingMeasurement must hold a column named CN for Update to delete
				// its rows.
				dadpJalvelinSettingMeasurement.DeleteCommand = new OracleCommand(strJalvelinSettingMeasurementDeleteCmd);
				dadpJalvelinSettingMeasurement.DeleteCommand.UpdatedRowSource = UpdateRowSource.None;
				dadpJalvelinSettingMeasurement.DeleteCommand.Parameters.Add("CN", OracleDbType.Varchar2, 
					255, "CN");

				paramCount = 0;
				while(paramCount < jalvelinDbMd.arlJalvelinSettingMeasurementColumns.Count)
				{
					tempString = jalvelinDbMd.arlJalvelinSettingMeasurementColumns[paramCount].ToString();
					dadpJalvelinSettingMeasurement.InsertCommand.Parameters.Add(tempString, OracleDbType.Varchar2, 
						255, tempString);
					paramCount++;
				}

				// the TreeDisturbance adapter
				dadpJalvelinTreeDisturbance.SelectCommand = new OracleCommand(strJalvelinTreeDisturbanceSelectCmd);
				dadpJalvelinTreeDisturbance.SelectCommand.UpdatedRowSource = UpdateRowSource.None;
				dadpJalvelinTreeDisturbance.InsertCommand = new OracleCommand(strJalvelinTreeDisturbanceInsertCmd);
				dadpJalvelinTreeDisturbance.InsertCommand.UpdatedRowSource = UpdateRowSource.None;

				paramCount = 0;
				while(paramCount < jalvelinDbMd.arlJalvelinTreeDisturbanceColumns.Count)
				{
					tempString = jalvelinDbMd.arlJalvelinTreeDisturbanceColumns[paramCount].ToString();
					dadpJalvelinTreeDisturbance.InsertCommand.Parameters.Add(tempString, OracleDbType.Varchar2, 
						255, tempString);
					paramCount++;
				}

				// the TreeMeasurement adapter
				dadpJalvelinTreeMeasurement.SelectCommand = new OracleCommand(strJalvelinTreeMeasurementSelectCmd);
				dadpJalvelinTreeMeasurement.SelectCommand.UpdatedRowSource = UpdateRowSource.None;
				dadpJalvelinTreeMeasurement.InsertCommand = new OracleCommand(strJalvelinTreeMeasurementInsertCmd);
				dadpJalvelinTreeMeasurement.InsertCommand.UpdatedRowSource = UpdateRowSource.None;

				paramCount = 0;
				while(paramCount < jalvelinDbMd.arlJalvelinTreeMeasurementColumns.Count)
				{
					tempString = jalvelinDbMd.arlJalvelinTreeMeasurementColumns[paramCount].ToString();
					dadpJalvelinTreeMeasurement.InsertCommand.Parameters.Add(tempString, OracleDbType.Varchar2, 
						255, tempString);
					paramCount++;
				}

				// the ReferencePoints adapter
				dadpJalvelinReferencePoints.SelectCommand = new OracleCommand(strJalvelinReferencePointsSelectCmd);
				dadpJalvelinReferencePoints.SelectCommand.UpdatedRowSource = UpdateRowSource.None;
				dadpJalvelinReferencePoints.InsertCommand = new OracleCommand(strJalvelinReferencePointsInsertCmd);
				dadpJalvelinReferencePoints.InsertCommand.UpdatedRowSource = UpdateRowSource.None;

				paramCount = 0;
				while(paramCount < jalvelinDbMd.arlJalvelinReferencePointsColumns.Count)
				{
					tempString = jalvelinDbMd.arlJalvelinReferencePointsColumns[paramCount].ToString();
					dadpJalvelinReferencePoints.InsertCommand.Parameters.Add(tempString, OracleDbType.Varchar2, 
						255, tempString);
					paramCount++;
				}
			}
			catch(Exception ex)
			{
				// Trace.WriteLine takes the message and a category. The category is
				// this.ToString(), which is the full type name because this class does not
				// override ToString. Only the method name and exception message are written, not
				// the exception type or stack trace.
				System.Diagnostics.Trace.WriteLine(thisMethodName + ":" + ex.Message, this.ToString());
				// 9 is the failure code used by every Initialize step; InitializeJalvelinDatabase ORs
				// it into its result.
				result = 9;
			}

			// 0 if every adapter was configured, 9 otherwise.
			return result;
		}

		/// <summary>
		/// Adds 13 string columns named with a DR_ prefix, so on a fresh table they take indices 0
		/// to 12, ahead of the metadata columns. They come from this method, not from jalvelinDbMd,
		/// and get no DefaultValue, so new rows hold DBNull in them. Fill matches result columns by
		/// name, so loaded rows also keep DBNull here unless the SELECT returns a column of the
		/// same name. A name already present throws DuplicateNameException: the columns added
		/// before it stay, and the catch traces and returns 9.
		/// </summary>
		private int AddJalvelinTableDataRelationHeaders(DataTable dataTable)
		{
			int result;
			
			string thisMethodName = "AddJalvelinTableDataRelationHeaders";

			result = 0;

			try
			{
				// Type.GetType("System.String") resolves to the string type. Every column in these
				// tables uses it, so all values are held as strings whatever their Oracle type.
				dataTable.Columns.Add("DR_IDX", Type.GetType("System.String"));
				dataTable.Columns.Add("DR_RNO", Type.GetType("System.String"));

				dataTable.Columns.Add("DR_UID", Type.GetType("System.String"));
				dataTable.Columns.Add("DR_SID", Type.GetType("System.String"));
				dataTable.Columns.Add("DR_PID", Type.GetType("System.String"));
				dataTable.Columns.Add("DR_TAG", Type.GetType("System.String"));
				
				dataTable.Columns.Add("DR_PTYPE", Type.GetType("System.String"));
				dataTable.Columns.Add("DR_STYPE", Type.GetType("System.String"));
				dataTable.Columns.Add("DR_AFFINITY", Type.GetType("System.String"));
				dataTable.Columns.Add("DR_PFLAG", Type.GetType("System.String"));
				dataTable.Columns.Add("DR_SFLAG", Type.GetType("System.String"));
				
				dataTable.Columns.Add("DR_SEQUENCE", Type.GetType("System.String"));
				dataTable.Columns.Add("DR_STATUS", Type.GetType("System.String"));
			}
			catch(Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(thisMethodName + ":" + ex.Message, this.ToString());
				result = 9;
			}

			// 0 when all 13 columns were added, 9 when any add failed.
			return result;
		}

		/// <summary>
		/// Builds each table in the same three steps: the DR_ columns, then one string column per
		/// metadata name, then an empty-string default on the metadata columns only. One try covers
		/// all 15 tables, so an exception stops the build there, leaves the tables after it without
		/// metadata columns, and returns 9.
		/// </summary>
		private int InitializeJalvelinDataTables()
		{
			int result;
			int paramCount;
			string strTempColumn;
			int colCount;
			// Holds the caught exception only for the trace line in the catch.
			System.Exception unexpectedError = null;

			string thisMethodName = "InitializeJalvelinDataTables";

			result = 0;
			strTempColumn = null;
			
			try
			{
				// build the CoverMeasurement table
				AddJalvelinTableDataRelationHeaders(dtblJalvelinCoverMeasurement);
				// colCount is the column count after the DR_ columns, which is the index where the
				// metadata columns begin. Example: a fresh table has 13 DR_ columns, so colCount
				// is 13; with 4 metadata names, columns 13 to 16 are added below and each receives
				// the default.
				colCount = dtblJalvelinCoverMeasurement.Columns.Count;
			
				paramCount = 0;
				while(paramCount < jalvelinDbMd.arlJalvelinCoverMeasurementColumns.Count)
				{
					strTempColumn = jalvelinDbMd.arlJalvelinCoverMeasurementColumns[paramCount].ToString();
					// Adding a name the table already holds throws DuplicateNameException, which
					// ends the build of this table and of every table after it. A name repeated in
					// a metadata list, or one that equals a DR_ column name, triggers this.
					dtblJalvelinCoverMeasurement.Columns.Add(strTempColumn, Type.GetType("System.String"));
					paramCount++;
				}
				
				// The defaults are set in a second pass by position. This relies on the adds above
				// having appended the columns in list order starting at colCount.
				paramCount = 0;
				while(paramCount < jalvelinDbMd.arlJalvelinCoverMeasurementColumns.Count)
				{
					// With DefaultValue set to String.Empty, NewRow puts "" instead of DBNull in
					// each metadata column, while the DR_ columns at lower indices keep DBNull.
					// Oracle treats a zero-length VARCHAR2 value as NULL, so a column left
					// untouched is inserted as NULL.
					dtblJalvelinCoverMeasurement.Columns[colCount + paramCount].DefaultValue = String.Empty;
					paramCount++;
				}

				// build the DataCodeSetMeas table
				AddJalvelinTableDataRelationHeaders(dtblJalvelinDataCodeSetMeas);
				colCount = dtblJalvelinDataCodeSetMeas.Columns.Count;
			
				paramCount = 0;
				while(paramCount < jalvelinDbMd.arlJalvelinDataCodeSetMeasColumns.Count)
				{
					strTempColumn = jalvelinDbMd.arlJalvelinDataCodeSetMeasColumns[paramCount].ToString();
					dtblJalvelinDataCodeSetMeas.Columns.Add(strTempColumn, Type.GetType("System.String"));
					paramCount++;
				}
				
				paramCount = 0;
				while(paramCount < jalvelinDbMd.arlJalvelinDataCodeSetMeasColumns.Count)
				{
					dtblJalvelinDataCodeSetMeas.Columns[colCount + paramCount].DefaultValue = String.Empty;
					paramCount++;
				}

				// build the DataCodeTreeMeas table
				AddJalvelinTableDataRelationHeaders(dtblJalvelinDataCodeTreeMeas);
				colCount = dtblJalvelinDataCodeTreeMeas.Columns.Count;
			
				paramCount = 0;
				while(paramCount < jalvelinDbMd.arlJalvelinDataCodeTreeMeasColumns.Count)
				{
					strTempColumn = jalvelinDbMd.arlJalvelinDataCodeTreeMeasColumns[paramCount].ToString();
					dtblJalvelinDataCodeTreeMeas.Columns.Add(strTempColumn, Type.GetType("System.String"));
					paramCount++;
				}
				
				paramCount = 0;
				while(paramCount < jalvelinDbMd.arlJalvelinDataCodeTreeMeasColumns.Count)
				{
					dtblJalvelinDataCodeTreeMeas.Columns[colCount + paramCount].DefaultValue = String.Empty;
					paramCount++;
				}

				// build the DnwdyMeasurement table
				AddJalvelinTableDataRelationHeaders(dtblJalvelinDnwdyMeasurement);
				colCount = dtblJalvelinDnwdyMeasurement.Columns.Count;
			
				paramCount = 0;
				while(paramCount < jalvelinDbMd.arlJalvelinDnwdyMeasurementColumns.Count)
				{
					strTempColumn = jalvelinDbMd.arlJalvelinDnwdyMeasurementColumns[paramCount].ToString();
					dtblJalvelinDnwdyMeasurement.Columns.Add(strTempColumn, Type.GetType("System.String"));
					paramCount++;
				}
				
				paramCount = 0;
				while(paramCount < jalvelinDbMd.arlJalvelinDnwdyMeasurementColumns.Count)
				{
					dtblJalvelinDnwdyMeasurement.Columns[colCount + paramCount].DefaultValue = String.Empty;
					paramCount++;
				}

				// build the FireInfo table
				AddJalvelinTableDataRelationHeaders(dtblJalvelinFireInfo);
				colCount = dtblJalvelinFireInfo.Columns.Count;
			
				paramCount = 0;
				while(paramCount < jalvelinDbMd.arlJalvelinFireInfoColumns.Count)
				{
					strTempColumn = jalvelinDbMd.arlJalvelinFireInfoColumns[paramCount].ToString();
					dtblJalvelinFireInfo.Columns.Add(strTempColumn, Type.GetType("System.String"));
					paramCount++;
				}
				
				paramCount = 0;
				while(paramCount < jalvelinDbMd.arlJalvelinFireInfoColumns.Count)
				{
					dtblJalvelinFireInfo.Columns[colCount + paramCount].DefaultValue = String.Empty;
					paramCount++;
				}

				// build the FireDetails table
				AddJalvelinTableDataRelationHeaders(dtblJalvelinFireDetails);
				colCount = dtblJalvelinFireDetails.Columns.Count;
			
				paramCount = 0;
				while(paramCount < jalvelinDbMd.arlJalvelinFireDetailsColumns.Count)
				{
					strTempColumn = jalvelinDbMd.arlJalvelinFireDetailsColumns[paramCount].ToString();
					dtblJalvelinFireDetails.Columns.Add(strTempColumn, Type.GetType("System.String"));
					paramCount++;
				}
				
				paramCount = 0;
				while(paramCount < jalvelinDbMd.arlJalvelinFireDetailsColumns.Count)
				{
					dtblJalvelinFireDetails.Columns[colCount + paramCount].DefaultValue = String.Empty;
					paramCount++;
				}

				// build the PlotCount table
				AddJalvelinTableDataRelationHeaders(dtblJalvelinPlotCount);
				colCount = dtblJalvelinPlotCount.Columns.Count;
			
				paramCount = 0;
				while(paramCount < jalvelinDbMd.arlJalvelinPlotCountColumns.Count)
				{
					strTempColumn = jalvelinDbMd.arlJalvelinPlotCountColumns[paramCount].ToString();
					dtblJalvelinPlotCount.Columns.Add(strTempColumn, Type.GetType("System.String"));
					paramCount++;
				}
				
				paramCount = 0;
				while(paramCount < jalvelinDbMd.arlJalvelinPlotCountColumns.Count)
				{
					dtblJalvelinPlotCount.Columns[colCount + paramCount].DefaultValue = String.Empty;
					paramCount++;
				}

				// build the SampleDesign table
				AddJalvelinTableDataRelationHeaders(dtblJalvelinSampleDesign);
				colCount = dtblJalvelinSampleDesign.Columns.Count;
			
				paramCount = 0;
				while(paramCount < jalvelinDbMd.arlJalvelinSampleDesignColumns.Count)
				{
					strTempColumn = jalvelinDbMd.arlJalvelinSampleDesignColumns[paramCount].ToString();
					dtblJalvelinSampleDesign.Columns.Add(strTempColumn, Type.GetType("System.String"));
					paramCount++;
				}
				
				paramCount = 0;
				while(paramCount < jalvelinDbMd.arlJalvelinSampleDesignColumns.Count)
				{
					dtblJalvelinSampleDesign.Columns[colCount + paramCount].DefaultValue = String.Empty;
					paramCount++;
				}

				// build the SelectionCriteria table
				AddJalvelinTableDataRelationHeaders(dtblJalvelinSelectionCriteria);
				colCount = dtblJalvelinSelectionCriteria.Columns.Count;
			
				paramCount = 0;
				while(paramCount < jalvelinDbMd.arlJalvelinSelectionCriteriaColumns.Count)
				{
					strTempColumn = jalvelinDbMd.arlJalvelinSelectionCriteriaColumns[paramCount].ToString();
					dtblJalvelinSelectionCriteria.Columns.Add(strTempColumn, Type.GetType("System.String"));
					paramCount++;
				}
				
				paramCount = 0;
				while(paramCount < jalvelinDbMd.arlJalvelinSelectionCriteriaColumns.Count)
				{
					dtblJalvelinSelectionCriteria.Columns[colCount + paramCount].DefaultValue = String.Empty;
					paramCount++;
				}

				// build the SettingDisturbance table
				AddJalvelinTableDataRelationHeaders(dtblJalvelinSettingDisturbance);
				// For this table colCount is read the same way. The table was created in the
				// constructor from a literal name, but the column build does not look at the name.
				colCount = dtblJalvelinSettingDisturbance.Columns.Count;
			
				paramCount = 0;
				while(paramCount < jalvelinDbMd.arlJalvelinSettingDisturbanceColumns.Count)
				{
					strTempColumn = jalvelinDbMd.arlJalvelinSettingDisturbanceColumns[paramCount].ToString();
					dtblJalvelinSettingDisturbance.Columns.Add(strTempColumn, Type.GetType("System.String"));
					paramCount++;
				}
				
				paramCount = 0;
				while(paramCount < jalvelinDbMd.arlJalvelinSettingDisturbanceColumns.Count)
				{
					dtblJalvelinSettingDisturbance.Columns[colCount + paramCount].DefaultValue = String.Empty;
					paramCount++;
				}

				// build the SettingHistory table
				AddJalvelinTableDataRelationHeaders(dtblJalvelinSettingHistory);
				colCount = dtblJalvelinSettingHistory.Columns.Count;
			
				paramCount = 0;
				while(paramCount < jalvelinDbMd.arlJalvelinSettingHistoryColumns.Count)
				{
					strTempColumn = jalvelinDbMd.arlJalvelinSettingHistoryColumns[paramCount].ToString();
					dtblJalvelinSettingHistory.Columns.Add(strTempColumn, Type.GetType("System.String"));
					paramCount++;
				}
				
				paramCount = 0;
				while(paramCount < jalvelinDbMd.arlJalvelinSettingHistoryColumns.Count)
				{
					dtblJalvelinSettingHistory.Columns[colCount + paramCount].DefaultValue = String.Empty;
					paramCount++;
				}

				// build the SettingMeasurement table
				AddJalvelinTableDataRelationHeaders(dtblJalvelinSettingMeasurement);
				// The metadata list for this table has to include CN for the DELETE parameter
				// bound in InitializeJalvelinDataAdapters to find its SourceColumn.
				colCount = dtblJalvelinSettingMeasurement.Columns.Count;
			
				paramCount = 0;
				while(paramCount < jalvelinDbMd.arlJalvelinSettingMeasurementColumns.Count)
				{
					strTempColumn = jalvelinDbMd.arlJalvelinSettingMeasurementColumns[paramCount].ToString();
					dtblJalvelinSettingMeasurement.Columns.Add(strTempColumn, Type.GetType("System.String"));
					paramCount++;
				}
				
				paramCount = 0;
				while(paramCount < jalvelinDbMd.arlJalvelinSettingMeasurementColumns.Count)
				{
					dtblJalvelinSettingMeasurement.Columns[colCount + paramCount].DefaultValue = String.Empty;
					paramCount++;
				}

				// build the TreeDisturbance table
				AddJalvelinTableDataRelationHeaders(dtblJalvelinTreeDisturbance);
				colCount = dtblJalvelinTreeDisturbance.Columns.Count;
			
				paramCount = 0;
				while(paramCount < jalvelinDbMd.arlJalvelinTreeDisturbanceColumns.Count)
				{
					strTempColumn = jalvelinDbMd.arlJalvelinTreeDisturbanceColumns[paramCount].ToString();
					dtblJalvelinTreeDisturbance.Columns.Add(strTempColumn, Type.GetType("System.String"));
					paramCount++;
				}
				
				paramCount = 0;
				while(paramCount < jalvelinDbMd.arlJalvelinTreeDisturbanceColumns.Count)
				{
					dtblJalvelinTreeDisturbance.Columns[colCount + paramCount].DefaultValue = String.Empty;
					paramCount++;
				}

				// build the TreeMeasurement table
				AddJalvelinTableDataRelationHeaders(dtblJalvelinTreeMeasurement);
				colCount = dtblJalvelinTreeMeasurement.Columns.Count;
			
				paramCount = 0;
				while(paramCount < jalvelinDbMd.arlJalvelinTreeMeasurementColumns.Count)
				{
					strTempColumn = jalvelinDbMd.arlJalvelinTreeMeasurementColumns[paramCount].ToString();
					dtblJalvelinTreeMeasurement.Columns.Add(strTempColumn, Type.GetType("System.String"));
					paramCount++;
				}
				
				paramCount = 0;
				while(paramCount < jalvelinDbMd.arlJalvelinTreeMeasurementColumns.Count)
				{
					dtblJalvelinTreeMeasurement.Columns[colCount + paramCount].DefaultValue = String.Empty;
					paramCount++;
				}

				// build the ReferencePoints table
				AddJalvelinTableDataRelationHeaders(dtblJalvelinReferencePoints);
				// Last table in the try. Reaching the end of its loops is the only way this method
				// returns 0.
				colCount = dtblJalvelinReferencePoints.Columns.Count;
			
				paramCount = 0;
				while(paramCount < jalvelinDbMd.arlJalvelinReferencePointsColumns.Count)
				{
					strTempColumn = jalvelinDbMd.arlJalvelinReferencePointsColumns[paramCount].ToString();
					dtblJalvelinReferencePoints.Columns.Add(strTempColumn, Type.GetType("System.String"));
					paramCount++;
				}
				
				paramCount = 0;
				while(paramCount < jalvelinDbMd.arlJalvelinReferencePointsColumns.Count)
				{
					dtblJalvelinReferencePoints.Columns[colCount + paramCount].DefaultValue = String.Empty;
					paramCount++;
				}
			}
			catch(Exception ex)
			{
				// The exception is only traced and not rethrown, so the caller sees nothing but
				// the 9.
				unexpectedError = ex;
				System.Diagnostics.Trace.WriteLine(thisMethodName + ":" + unexpectedError.Message, this.ToString());
				// Tables built before the failure keep their columns. Running this method again on
				// them throws DuplicateNameException at the first DR_ column.
				result = 9;
			}

			return result;
		}

		/// <summary>
		/// Adds the 15 tables to dsetJalvelin in a fixed order, and that order is their index in
		/// dsetJalvelin.Tables, with cover measurements at 0 and reference points at 14.
		/// DataTableCollection.Add throws DuplicateNameException for a name already present and
		/// ArgumentException for a table that already belongs to a DataSet. The first such throw
		/// stops the remaining adds, and 9 is returned. Adding a table does not copy it, so each
		/// dtbl field and its DataSet entry are the same object, and a change through either is
		/// seen by both.
		/// </summary>
		private int InitializeJalvelinDataSet()
		{
			int result;
			
			string thisMethodName = "InitializeJalvelinDataSet";

			result = 0;

			try
			{
				dsetJalvelin.Tables.Add(dtblJalvelinCoverMeasurement);
				dsetJalvelin.Tables.Add(dtblJalvelinDataCodeSetMeas);
				dsetJalvelin.Tables.Add(dtblJalvelinDataCodeTreeMeas);
				dsetJalvelin.Tables.Add(dtblJalvelinDnwdyMeasurement);
				dsetJalvelin.Tables.Add(dtblJalvelinFireInfo);
				dsetJalvelin.Tables.Add(dtblJalvelinFireDetails);
				dsetJalvelin.Tables.Add(dtblJalvelinPlotCount);
				dsetJalvelin.Tables.Add(dtblJalvelinSampleDesign);
				dsetJalvelin.Tables.Add(dtblJalvelinSelectionCriteria);
				dsetJalvelin.Tables.Add(dtblJalvelinSettingDisturbance);
				dsetJalvelin.Tables.Add(dtblJalvelinSettingHistory);
				dsetJalvelin.Tables.Add(dtblJalvelinSettingMeasurement);
				dsetJalvelin.Tables.Add(dtblJalvelinTreeDisturbance);
				dsetJalvelin.Tables.Add(dtblJalvelinTreeMeasurement);
				dsetJalvelin.Tables.Add(dtblJalvelinReferencePoints);
			}
			catch(Exception ex)
			{
				// Traced with the same method-name prefix and type-name category as the other
				// steps.
				System.Diagnostics.Trace.WriteLine(thisMethodName + ":" + ex.Message, this.ToString());
				result = 9;
			}

			// 0 when all 15 tables were added, 9 otherwise.
			return result;
		}

		/// <summary>
		/// Turns a list of column names into the placeholder text for a VALUES clause: a colon
		/// before each name, with the names joined by commas. Example: ["CN","X","Y"] gives
		/// ":CN,:X,:Y". The first element is read without a check, so an empty list throws
		/// ArgumentOutOfRangeException and a null list throws NullReferenceException. Names are
		/// inserted as written, so each must also be usable as an Oracle bind name.
		/// </summary>
		private static string CreateJalvelinValuePlaceHolderList(System.Collections.ArrayList newList)
		{
			int paramCount;
			int maxParam;
			System.Text.StringBuilder placeHolderList;

			// Read once, so the loop bound is the list size at the start of the call.
			maxParam = newList.Count;
			
			placeHolderList = new System.Text.StringBuilder();
			// The first name gets only a colon and each later one gets ",:", so the text has no
			// leading or trailing comma. A one-element list skips the loop and yields just ":CN".
			placeHolderList.Append(":");
			placeHolderList.Append(newList[0].ToString());

			// Starts at 1 because element 0 was written above.
			paramCount = 1;
			while(paramCount < maxParam)
			{
				placeHolderList.Append(",:");
				placeHolderList.Append(newList[paramCount].ToString());
				paramCount++;
			}

			return(placeHolderList.ToString());
		}

		/// <summary>
		/// disposing is true only on the call from Dispose(), and a call with false does nothing
		/// here. Being protected virtual, it lets a subclass override it to release its own
		/// resources and call this base version.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if(disposing)
			{
				DisposeManagedResources();
			}
		}

		public void Dispose()
		{
		// This object will be cleaned up by the Dispose method.
		// Therefore, you should call GC.SupressFinalize to
		// take this object off the finalization queue
		// and prevent finalization code for this object
		// from executing a second time.
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
