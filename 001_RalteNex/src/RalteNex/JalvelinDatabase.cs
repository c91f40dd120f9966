/*
 * Builds an in-memory DataSet of fifteen string-typed tables that mirror Oracle tables, together
 * with the SQL text used to select, insert and delete their rows. The constructor creates the
 * empty DataSet, the metadata object and one named DataTable per table. InitializeJalvelinDatabase
 * must then run once. It fills the metadata column lists, then builds the command strings, gives
 * each table thirteen DR_ header columns plus its metadata columns, and adds the tables to the
 * DataSet. Column names flow from JalvelinDbMetadata into both the command texts and the table
 * schemas, which keeps the two in step. Most failures are traced and returned as a nonzero int;
 * those raised during metadata or command building are thrown.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Diagnostics;

namespace RalteNex {
  /// <summary>
  /// Contains the code for initializing the JALVELIN Oracle database for processing of
  /// the non-tree vegetation data returned from the NRIS data pipeline (NDP).
  /// </summary>
  public class JalvelinDatabase : IDisposable {
    #region Public Declarations

    //
    // Xml data document, i.e. the JalvelinDataSet 
    public DataSet        dsetJalvelin;

    //
    // Oracle database metadata
    public JalvelinDbMetadata jalvelinDbMd;

    //
    // data adapter select statements
    public string   strJalvelinCoverMeasurementSelectCmd = null;
    /// <summary>
    /// Each select command stays null until InitializeJalvelinDataAdapterCommands sets it to
    /// SELECT, the table's metadata column list, FROM and the table name, e.g. "SELECT
    /// &lt;columns&gt; FROM JALVELIN_DATA_CODE_SETMEAS". Reading one before that call yields null.
    /// </summary>
    public string   strJalvelinDataCodeSetMeasSelectCmd = null;
    public string   strJalvelinDataCodeTreeMeasSelectCmd = null;
    public string   strJalvelinDnwdyMeasurementSelectCmd = null;
    public string   strJalvelinFireInfoSelectCmd = null;
    public string   strJalvelinFireDetailsSelectCmd = null;
    public string   strJalvelinPlotCountSelectCmd = null;
    public string   strJalvelinSampleDesignSelectCmd = null;
    public string   strJalvelinSelectionCriteriaSelectCmd = null;
    public string   strJalvelinSettingDisturbanceSelectCmd = null;
    public string   strJalvelinSettingHistorySelectCmd = null;
    public string   strJalvelinSettingMeasurementSelectCmd = null;
    public string   strJalvelinTreeDisturbanceSelectCmd = null;
    public string   strJalvelinTreeMeasurementSelectCmd = null;
    public string   strJalvelinReferencePointsSelectCmd = null;

    //
    // data adapter delete statements
    public string   strJalvelinSettingMeasurementDeleteCmd = null;
    /// <summary>
    /// Only three tables get a delete command. Each removes the rows matching one key column passed
    /// as a named parameter: CN for setting measurements, and FIRE_INFO_CN and FIRE_DETAILS_CN for
    /// the two fire tables.
    /// </summary>
    public string   strJalvelinFireInfoDeleteCmd = null;
    public string   strJalvelinFireDetailsDeleteCmd = null;

    //
    // data adapter insert statements
    public string   strJalvelinCoverMeasurementInsertCmd = null;
    /// <summary>
    /// Each insert command lists the table's metadata columns and one bind placeholder per column.
    /// Five of them (cover, sample design, selection criteria, setting measurement and tree
    /// measurement) also end with RETURNING CN INTO :oracleCN, so running one of those binds one
    /// more value than there are columns.
    /// </summary>
    public string   strJalvelinDataCodeSetMeasInsertCmd = null;
    public string   strJalvelinDataCodeTreeMeasInsertCmd = null;
    public string   strJalvelinDnwdyMeasurementInsertCmd = null;
    public string   strJalvelinFireInfoInsertCmd = null;
    public string   strJalvelinFireDetailsInsertCmd = null;
    public string   strJalvelinPlotCountInsertCmd = null;
    public string   strJalvelinSampleDesignInsertCmd = null;
    public string   strJalvelinSelectionCriteriaInsertCmd = null;
    public string   strJalvelinSettingDisturbanceInsertCmd = null;
    public string   strJalvelinSettingHistoryInsertCmd = null;
    public string   strJalvelinSettingMeasurementInsertCmd = null;
    public string   strJalvelinTreeDisturbanceInsertCmd = null;
    public string   strJalvelinTreeMeasurementInsertCmd = null;
    public string   strJalvelinReferencePointsInsertCmd = null;   

    //
    // table names
    public string   strJalvelinCoverMeasurementTbl = "JALVELIN_COVER_MEASUREMENTS";
    /// <summary>
    /// The constructor copies these names into the DataTables, and they reach the SQL through
    /// DataTable.ToString, so they must match the Oracle table names. They also name the table
    /// elements when the DataSet is written as XML. Assigning a field after construction changes
    /// neither the DataTable nor the command texts.
    /// </summary>
    public string   strJalvelinDataCodeSetMeasTbl = "JALVELIN_DATA_CODE_SETMEAS";
    public string   strJalvelinDataCodeTreeMeasTbl = "JALVELIN_DATA_CODE_TREEMEAS";
    public string   strJalvelinDnwdyMeasurementTbl = "JALVELIN_DOWN_WOODY_MEASUREMENTS";
    public string   strJalvelinFireInfoTbl = "JALVELIN_FIRE_INFO";
    public string   strJalvelinFireDetailsTbl = "JALVELIN_FIRE_DETAILS";
    public string   strJalvelinPlotCountTbl = "JALVELIN_PLOT_COUNTS";
    public string   strJalvelinSampleDesignTbl = "JALVELIN_SAMPLE_DESIGNS";
    public string   strJalvelinSelectionCriteriaTbl = "JALVELIN_SELECTION_CRITERIA";
    public string   strJalvelinSettingDisturbanceTbl = "JALVELIN_SETTING_DISTURBANCES";
    public string   strJalvelinSettingHistoryTbl = "JALVELIN_SETTING_HISTORIES";
    public string   strJalvelinSettingMeasurementTbl = "JALVELIN_SETTING_MEASUREMENTS";
    public string   strJalvelinTreeDisturbanceTbl = "JALVELIN_TREE_DISTURBANCES";
    public string   strJalvelinTreeMeasurementTbl = "JALVELIN_TREE_MEASUREMENTS";
    public string   strJalvelinReferencePointsTbl = "JALVELIN_REFERENCE_POINTS";

    //
    // Xml data tables
    public DataTable dtblJalvelinCoverMeasurement = null;
    /// <summary>
    /// Each table is created empty by the constructor and gets its header and metadata columns from
    /// InitializeJalvelinDataTables. It is then added to dsetJalvelin, after which it belongs to
    /// that DataSet and cannot be added to another.
    /// </summary>
    public DataTable dtblJalvelinDataCodeSetMeas = null;
    public DataTable dtblJalvelinDataCodeTreeMeas = null;
    public DataTable dtblJalvelinDnwdyMeasurement = null;
    public DataTable dtblJalvelinFireInfo = null;
    public DataTable dtblJalvelinFireDetails = null;
    public DataTable dtblJalvelinPlotCount = null;
    public DataTable dtblJalvelinSampleDesign = null;
    public DataTable dtblJalvelinSelectionCriteria = null;
    public DataTable dtblJalvelinSettingDisturbance = null;
    public DataTable dtblJalvelinSettingHistory = null;
    public DataTable dtblJalvelinSettingMeasurement = null;
    public DataTable dtblJalvelinTreeDisturbance = null;
    public DataTable dtblJalvelinTreeMeasurement = null;
    public DataTable dtblJalvelinReferencePoints = null;

    #endregion Public Declarations
    #region Constructor

    /*************************************************************************
     *  Class Constructor - JalvelinDatabase()
     *************************************************************************/
    public JalvelinDatabase() {
      // Field initializers run before this body, so each table name field already holds its value
      // when the DataTables below are named with it. No columns exist yet; InitializeJalvelinDatabase
      // adds them.
      dsetJalvelin = new DataSet("JALVELIN_DATABASE");

      // The metadata object only exists at this point. Its column lists are filled later by
      // InitializeJalvelinDbMetadata, which every command text and column set built from it depends on.
      jalvelinDbMd = new JalvelinDbMetadata();
      // Data tables
      dtblJalvelinCoverMeasurement = new DataTable( strJalvelinCoverMeasurementTbl );
      // Code that reads these fields between construction and InitializeJalvelinDatabase sees
      // named tables with no columns that belong to no DataSet yet.
      dtblJalvelinDataCodeSetMeas = new DataTable( strJalvelinDataCodeSetMeasTbl );
      dtblJalvelinDataCodeTreeMeas = new DataTable( strJalvelinDataCodeTreeMeasTbl );
      dtblJalvelinDnwdyMeasurement = new DataTable( strJalvelinDnwdyMeasurementTbl );
      dtblJalvelinFireInfo = new DataTable( strJalvelinFireInfoTbl );
      dtblJalvelinFireDetails = new DataTable( strJalvelinFireDetailsTbl );
      dtblJalvelinPlotCount = new DataTable( strJalvelinPlotCountTbl );
      dtblJalvelinSampleDesign = new DataTable( strJalvelinSampleDesignTbl );
      dtblJalvelinSelectionCriteria = new DataTable( strJalvelinSelectionCriteriaTbl );
      dtblJalvelinSettingDisturbance = new DataTable( strJalvelinSettingDisturbanceTbl );
      dtblJalvelinSettingHistory = new DataTable( strJalvelinSettingHistoryTbl );
      dtblJalvelinSettingMeasurement = new DataTable( strJalvelinSettingMeasurementTbl );
      dtblJalvelinTreeDisturbance = new DataTable( strJalvelinTreeDisturbanceTbl );
      dtblJalvelinTreeMeasurement = new DataTable( strJalvelinTreeMeasurementTbl );
      dtblJalvelinReferencePoints = new DataTable( strJalvelinReferencePointsTbl );
      }

    #endregion Constructor
    #region Public Methods

    /*************************************************************************
     *  Method     - InitializeJalvelinDatabase
     *
     *  Synopsis   - InitializeJalvelinDataAdapterCommands ();
     *               InitializeJalvelinDataTables ();
     *               InitializeJalvelinDataSet ();
     *               InitializeJalvelinDataAdapters ();
     *************************************************************************/
    public int InitializeJalvelinDatabase ()
    {
      // rc holds each step's status and returnValue ORs them together, so any step's 9 makes the
      // result nonzero. For example 0 | 9 | 0 | 0 gives 9, and two failures still give 9 because 9
      // | 9 is 9.
      int   rc;
      int   returnValue = 0;

      // Must run first, because it fills the column strings and ArrayLists that every later step
      // reads. Its result is not checked, and an exception from it is not caught, so such a
      // failure leaves this method without a status code.
      jalvelinDbMd.InitializeJalvelinDbMetadata();

      // Builds the SQL strings from the metadata column lists and the DataTable names. It does not
      // read the table schemas, so it can run before any columns exist.
      rc = InitializeJalvelinDataAdapterCommands();
      returnValue |= rc;

      // A failure here does not stop the sequence, so the later steps still run on whatever
      // columns were added before the exception.
      rc = InitializeJalvelinDataTables();
      returnValue |= rc;

      // On a second call of InitializeJalvelinDatabase the tables already belong to the DataSet,
      // so Tables.Add throws and this step returns 9. The column step before it also fails then,
      // on duplicate column names.
      rc = InitializeJalvelinDataSet();
      returnValue |= rc;

      rc = InitializeJalvelinDataAdapters();
      returnValue |= rc;

      // Callers can only tell zero from nonzero. The OR keeps no record of which step failed, and
      // only the trace output names the failing method.
      return returnValue;
    }

    /*************************************************************************
     *  Method     - InitializeJalvelinDataAdapterCommands
     *
     *  Synopsis   - Create select/delete/insert commands for initializing
     *               the Jalvelin xml document, i.e. the JalvelinDataSet data adapters
     *
     *  Returns    - int - success/failure boolean status.
     *************************************************************************/
    public int InitializeJalvelinDataAdapterCommands ()
    {

      // select statements
      // JALVELIN_COVER_MEASUREMENTS
      strJalvelinCoverMeasurementSelectCmd = "SELECT "
        + jalvelinDbMd.strJalvelinCoverMeasurementColumnList + " FROM " + dtblJalvelinCoverMeasurement;

      // JALVELIN_DATA_CODE_SETMEAS
      strJalvelinDataCodeSetMeasSelectCmd = "SELECT "
        + jalvelinDbMd.strJalvelinDataCodeSetMeasColumnList + " FROM " + dtblJalvelinDataCodeSetMeas;

      // JALVELIN_DATA_CODE_TREEMEAS
      strJalvelinDataCodeTreeMeasSelectCmd = "SELECT "
        + jalvelinDbMd.strJalvelinDataCodeTreeMeasColumnList + " FROM " + dtblJalvelinDataCodeTreeMeas;

      // JALVELIN_DOWN_WOODY_MEASUREMENTS
      strJalvelinDnwdyMeasurementSelectCmd = "SELECT "
        + jalvelinDbMd.strJalvelinDnwdyMeasurementColumnList + " FROM " + dtblJalvelinDnwdyMeasurement;

      // JALVELIN_FIRE_INFO
      strJalvelinFireInfoSelectCmd = "SELECT "
        + jalvelinDbMd.strJalvelinFireInfoColumnList + " FROM " + dtblJalvelinFireInfo;

      // JALVELIN_FIRE_DETAILS
      strJalvelinFireDetailsSelectCmd = "SELECT "
        + jalvelinDbMd.strJalvelinFireDetailsColumnList + " FROM " + dtblJalvelinFireDetails;

      // JALVELIN_PLOT_COUNTS
      strJalvelinPlotCountSelectCmd = "SELECT "
        + jalvelinDbMd.strJalvelinPlotCountColumnList + " FROM " + dtblJalvelinPlotCount;

      // JALVELIN_SAMPLE_DESIGNS
      strJalvelinSampleDesignSelectCmd = "SELECT "
        + jalvelinDbMd.strJalvelinSampleDesignColumnList + " FROM " + dtblJalvelinSampleDesign;

      // JALVELIN_SELECTION_CRITERIA
      strJalvelinSelectionCriteriaSelectCmd = "SELECT "
        + jalvelinDbMd.strJalvelinSelectionCriteriaColumnList + " FROM " + dtblJalvelinSelectionCriteria;

      // JALVELIN_SETTING_DISTURBANCES
      strJalvelinSettingDisturbanceSelectCmd = "SELECT "
        + jalvelinDbMd.strJalvelinSettingDisturbanceColumnList + " FROM " + dtblJalvelinSettingDisturbance;

      // JALVELIN_SETTING_HISTORIES
      strJalvelinSettingHistorySelectCmd = "SELECT "
        + jalvelinDbMd.strJalvelinSettingHistoryColumnList + " FROM " + dtblJalvelinSettingHistory;

      // JALVELIN_SETTING_MEASUREMENTS
      strJalvelinSettingMeasurementSelectCmd = "SELECT "
        + jalvelinDbMd.strJalvelinSettingMeasurementColumnList + " FROM " + dtblJalvelinSettingMeasurement;

      // JALVELIN_TREE_DISTURBANCES
      strJalvelinTreeDisturbanceSelectCmd = "SELECT "
        + jalvelinDbMd.strJalvelinTreeDisturbanceColumnList + " FROM " + dtblJalvelinTreeDisturbance;

      // JALVELIN_TREE_MEASUREMENTS
      strJalvelinTreeMeasurementSelectCmd = "SELECT "
        + jalvelinDbMd.strJalvelinTreeMeasurementColumnList + " FROM " + dtblJalvelinTreeMeasurement;

      // JALVELIN_REFERENCE_POINTS
      strJalvelinReferencePointsSelectCmd = "SELECT "
        + jalvelinDbMd.strJalvelinReferencePointsColumnList + " FROM " + dtblJalvelinReferencePoints;

      // delete statements
      strJalvelinFireInfoDeleteCmd = "DELETE FROM " + dtblJalvelinFireInfo
        + " WHERE FIRE_INFO_CN = @FIRE_INFO_CN";

      // Concatenating a DataTable into a string, here and in every statement in this method, calls
      // DataTable.ToString(), which yields its TableName. Each statement therefore names the table
      // given in the constructor, e.g. "SELECT ... FROM JALVELIN_FIRE_INFO".
      strJalvelinFireDetailsDeleteCmd = "DELETE FROM " + dtblJalvelinFireDetails
        + " WHERE FIRE_DETAILS_CN = @FIRE_DETAILS_CN";

      // Keyed on CN, the same column the setting measurement insert hands back through :oracleCN,
      // so a row inserted with that command can be addressed by the value it returned.
      strJalvelinSettingMeasurementDeleteCmd = "DELETE FROM " + dtblJalvelinSettingMeasurement
        + " WHERE CN = @CN";

      // insert statements
      // coordinates
      strJalvelinCoverMeasurementInsertCmd = "INSERT INTO " + dtblJalvelinCoverMeasurement + " ("
        + jalvelinDbMd.strJalvelinCoverMeasurementColumnList + ") VALUES ("
        + CreateJalvelinValuePlaceHolderList (jalvelinDbMd.arlJalvelinCoverMeasurementColumns) + ")"
        + " RETURNING CN INTO :oracleCN";

      // data codes
      strJalvelinDataCodeSetMeasInsertCmd = "INSERT INTO " + dtblJalvelinDataCodeSetMeas + " ("
        + jalvelinDbMd.strJalvelinDataCodeSetMeasColumnList + ") VALUES ("
        + CreateJalvelinValuePlaceHolderList (jalvelinDbMd.arlJalvelinDataCodeSetMeasColumns) + ")";

      // Built like the other inserts: the column text and the placeholder list come from two
      // separate metadata members, a string and an ArrayList. They must name the same columns in
      // the same order, or values bind to the wrong columns. With columns A and B this yields
      // "INSERT INTO JALVELIN_DATA_CODE_TREEMEAS (<column list>) VALUES (:A,:B)".
      strJalvelinDataCodeTreeMeasInsertCmd = "INSERT INTO " + dtblJalvelinDataCodeTreeMeas + " ("
        + jalvelinDbMd.strJalvelinDataCodeTreeMeasColumnList + ") VALUES ("
        + CreateJalvelinValuePlaceHolderList (jalvelinDbMd.arlJalvelinDataCodeTreeMeasColumns) + ")";

      // down woody or non-tree measurements
      strJalvelinDnwdyMeasurementInsertCmd = "INSERT INTO " + dtblJalvelinDnwdyMeasurement + " ("
        + jalvelinDbMd.strJalvelinDnwdyMeasurementColumnList + ") VALUES ("
        + CreateJalvelinValuePlaceHolderList (jalvelinDbMd.arlJalvelinDnwdyMeasurementColumns) + ")";

      // Unlike the five inserts with a RETURNING clause, this one hands back no generated key.
      // Rows in this table are removed by FIRE_INFO_CN through the fire info delete command.
      strJalvelinFireInfoInsertCmd = "INSERT INTO " + dtblJalvelinFireInfo + " ("
        + jalvelinDbMd.strJalvelinFireInfoColumnList + ") VALUES ("
        + CreateJalvelinValuePlaceHolderList (jalvelinDbMd.arlJalvelinFireInfoColumns) + ")";;

      // Same shape as the fire info insert, with no RETURNING clause. The matching delete command
      // targets rows by FIRE_DETAILS_CN.
      strJalvelinFireDetailsInsertCmd = "INSERT INTO " + dtblJalvelinFireDetails + " ("
        + jalvelinDbMd.strJalvelinFireDetailsColumnList + ") VALUES ("
        + CreateJalvelinValuePlaceHolderList (jalvelinDbMd.arlJalvelinFireDetailsColumns) + ")";;

      // plot & condition counts
      strJalvelinPlotCountInsertCmd = "INSERT INTO " + dtblJalvelinPlotCount + " ("
        + jalvelinDbMd.strJalvelinPlotCountColumnList + ") VALUES ("
        + CreateJalvelinValuePlaceHolderList (jalvelinDbMd.arlJalvelinPlotCountColumns) + ")";

      // sampling methods
      strJalvelinSampleDesignInsertCmd = "INSERT INTO " + dtblJalvelinSampleDesign + " ("
        + jalvelinDbMd.strJalvelinSampleDesignColumnList + ") VALUES ("
        + CreateJalvelinValuePlaceHolderList (jalvelinDbMd.arlJalvelinSampleDesignColumns) + ")"
        + " RETURNING CN INTO :oracleCN";

      // measurement selection criteria
      strJalvelinSelectionCriteriaInsertCmd = "INSERT INTO " + dtblJalvelinSelectionCriteria + " ("
        + jalvelinDbMd.strJalvelinSelectionCriteriaColumnList + ") VALUES ("
        + CreateJalvelinValuePlaceHolderList (jalvelinDbMd.arlJalvelinSelectionCriteriaColumns) + ")"
        + " RETURNING CN INTO :oracleCN";

      // disturbance
      strJalvelinSettingDisturbanceInsertCmd = "INSERT INTO " + dtblJalvelinSettingDisturbance + " ("
        + jalvelinDbMd.strJalvelinSettingDisturbanceColumnList + ") VALUES ("
        + CreateJalvelinValuePlaceHolderList (jalvelinDbMd.arlJalvelinSettingDisturbanceColumns) + ")";

      // history
      strJalvelinSettingHistoryInsertCmd = "INSERT INTO " + dtblJalvelinSettingHistory + " ("
        + jalvelinDbMd.strJalvelinSettingHistoryColumnList + ") VALUES ("
        + CreateJalvelinValuePlaceHolderList (jalvelinDbMd.arlJalvelinSettingHistoryColumns) + ")";

      // line measurements
      strJalvelinSettingMeasurementInsertCmd = "INSERT INTO " + dtblJalvelinSettingMeasurement + " ("
        + jalvelinDbMd.strJalvelinSettingMeasurementColumnList + ") VALUES ("
        + CreateJalvelinValuePlaceHolderList (jalvelinDbMd.arlJalvelinSettingMeasurementColumns) + ")"
        + " RETURNING CN INTO :oracleCN";

      // tree disturbance
      strJalvelinTreeDisturbanceInsertCmd = "INSERT INTO " + dtblJalvelinTreeDisturbance + " ("
        + jalvelinDbMd.strJalvelinTreeDisturbanceColumnList + ") VALUES ("
        + CreateJalvelinValuePlaceHolderList (jalvelinDbMd.arlJalvelinTreeDisturbanceColumns) + ")";

      // tree measurements
      strJalvelinTreeMeasurementInsertCmd = "INSERT INTO " + dtblJalvelinTreeMeasurement + " ("
        + jalvelinDbMd.strJalvelinTreeMeasurementColumnList + ") VALUES ("
        + CreateJalvelinValuePlaceHolderList (jalvelinDbMd.arlJalvelinTreeMeasurementColumns) + ")"
        + " RETURNING CN INTO :oracleCN";

      // reference points
      strJalvelinReferencePointsInsertCmd = "INSERT INTO " + dtblJalvelinReferencePoints + " ("
        + jalvelinDbMd.strJalvelinReferencePointsColumnList + ") VALUES ("
        + CreateJalvelinValuePlaceHolderList (jalvelinDbMd.arlJalvelinReferencePointsColumns) + ")";

      // Always returns 0. An exception while building a command, such as an empty column ArrayList
      // in CreateJalvelinValuePlaceHolderList, is not caught in this method and propagates out of
      // InitializeJalvelinDatabase.
      return 0;
    }

    /****************************************************************************
    * Method     - InitializeJalvelinDataAdapters
    *
    * Synopsis   - Intialize the data adapters and parameter types for inserting
    *              and deleting the Jalvelin tables.
    *
    * Returns    - int - success/failure boolean status.
    ***************************************************************************/
    public int InitializeJalvelinDataAdapters ()
    {
      int returnValue = 0;
      string methodName = "InitializeJalvelinDataAdapters";

      try {
      }
      catch (Exception e) {
        Trace.WriteLine (methodName + ":" + e.Message, ToString());
        // 9 is the failure code every initializer in this class returns; InitializeJalvelinDatabase
        // only tests it for nonzero.
        returnValue = 9;
      } finally {
      };
      return returnValue;
    }

    #endregion PublicMethods
    #region Private Methods

    /*************************************************************************
     *  Method     - AddJalvelinTableDataRelationHeaders
     *
     *  Synopsis   - Base set of data relation header fields to tables in the
     *               Xml document.  Each table in the document has these
     *               columns in common.
     *
     *  Returns    - int - success/failure boolean status.
     *************************************************************************/
    private int AddJalvelinTableDataRelationHeaders ( DataTable dataTable )
    {
      // Adds thirteen string columns that every Jalvelin table starts with. They come before the
      // metadata columns, so those columns begin at index 13.
      int returnValue = 0;
      // The header columns get no DefaultValue, so a new row holds DBNull in them until they are
      // set. The metadata columns added afterwards default to an empty string instead.
      string methodName = "AddJalvelinTableDataRelationHeaders";

      try {
        // DR_IDX is added first and DR_STATUS last, so the header positions run from 0 to 12 in
        // this order. Type.GetType("System.String") resolves to the same Type as typeof(string).
        dataTable.Columns.Add ("DR_IDX", System.Type.GetType ("System.String"));
        dataTable.Columns.Add ("DR_RNO", System.Type.GetType ("System.String"));
        dataTable.Columns.Add ("DR_UID", System.Type.GetType ("System.String"));
        dataTable.Columns.Add ("DR_SID", System.Type.GetType ("System.String"));
        dataTable.Columns.Add ("DR_PID", System.Type.GetType ("System.String"));
        dataTable.Columns.Add ("DR_TAG", System.Type.GetType ("System.String"));
        dataTable.Columns.Add ("DR_PTYPE", System.Type.GetType ("System.String"));
        dataTable.Columns.Add ("DR_STYPE", System.Type.GetType ("System.String"));
        dataTable.Columns.Add ("DR_AFFINITY", System.Type.GetType ("System.String"));
        dataTable.Columns.Add ("DR_PFLAG", System.Type.GetType ("System.String"));
        dataTable.Columns.Add ("DR_SFLAG", System.Type.GetType ("System.String"));
        dataTable.Columns.Add ("DR_SEQUENCE", System.Type.GetType ("System.String"));
        dataTable.Columns.Add ("DR_STATUS", System.Type.GetType ("System.String"));
      }
      catch (Exception e) {
        // Calling this twice on one table makes the first Add throw DuplicateNameException, so
        // that call adds nothing and lands here. The category argument is this object's ToString,
        // which is the type's full name because this class does not override it.
        Trace.WriteLine (methodName + ":" + e.Message, ToString());
        returnValue = 9;
      } finally {
      };
      // The caller, InitializeJalvelinDataTables, ignores this status. A header failure therefore
      // shows only in the trace and as a table with fewer columns.
      return returnValue;
    }

    /*************************************************************************
     *  Method     - InitializeJalvelinDataTables
     *
     *  Synopsis   - Create the various data tables for the JalvelinDataSet/Xml document
     *
     *  Returns    - int - success/failure boolean status.
     *************************************************************************/
    private int InitializeJalvelinDataTables ()
    {
      // columnCount records where the current table's metadata columns start and is set again for
      // each table once its headers are in. columnName and exception serve only the current loop
      // pass and the trace.
      int returnValue = 0, columnCount;
      string columnName = null;
      string methodName = "InitializeJalvelinDataTables";
      Exception exception = null;

      try {
        // JALVELIN_COVER_MEASUREMENTS
        AddJalvelinTableDataRelationHeaders (dtblJalvelinCoverMeasurement);
        // Normally 13. Reading the count rather than assuming 13 keeps the default-value loop
        // aimed at the metadata columns even if the header step added fewer.
        columnCount = dtblJalvelinCoverMeasurement.Columns.Count;
        // Each metadata name becomes a string column in ArrayList order, so the table's column
        // order follows the insert placeholders. A name equal to a DR_ header, or repeated in the
        // list, makes Columns.Add throw DuplicateNameException. That ends the whole method and
        // leaves every later table without columns.
        for (int idx = 0; idx < jalvelinDbMd.arlJalvelinCoverMeasurementColumns.Count; idx++)
          {
            // Calls ToString on the ArrayList element. A null entry throws NullReferenceException
            // here, which the catch below turns into 9.
            columnName = jalvelinDbMd.arlJalvelinCoverMeasurementColumns[idx].ToString();
            dtblJalvelinCoverMeasurement.Columns.Add (columnName,
              System.Type.GetType ("System.String"));
          }
        // Gives only the metadata columns an empty-string default, finding them by offset from
        // columnCount. With three metadata columns after thirteen headers, indices 13, 14 and 15
        // get String.Empty. NewRow then fills them with "" rather than DBNull, while the DR_
        // columns stay DBNull.
        for (int idx = 0; idx < jalvelinDbMd.arlJalvelinCoverMeasurementColumns.Count; idx++)
          dtblJalvelinCoverMeasurement.Columns[columnCount + idx].DefaultValue =
            String.Empty;

        // JALVELIN_DATA_CODE_SETMEAS
        AddJalvelinTableDataRelationHeaders (dtblJalvelinDataCodeSetMeas);
        // Every remaining table follows the same pattern: headers, then metadata columns in list
        // order, then empty-string defaults from the recorded start index.
        columnCount = dtblJalvelinDataCodeSetMeas.Columns.Count;
        for (int idx = 0; idx < jalvelinDbMd.arlJalvelinDataCodeSetMeasColumns.Count; idx++)
        {
          columnName = jalvelinDbMd.arlJalvelinDataCodeSetMeasColumns[idx].ToString();
          dtblJalvelinDataCodeSetMeas.Columns.Add (columnName,
            System.Type.GetType ("System.String"));
        }
        for (int idx = 0; idx < jalvelinDbMd.arlJalvelinDataCodeSetMeasColumns.Count; idx++)
        dtblJalvelinDataCodeSetMeas.Columns[columnCount + idx].DefaultValue =
            String.Empty;

        // JALVELIN_DATA_CODE_TREEMEAS
        AddJalvelinTableDataRelationHeaders (dtblJalvelinDataCodeTreeMeas);
        // Each block uses one metadata ArrayList both to add the columns and to bound the default
        // loop. If a copied block keeps one of those references on another table's list, defaults
        // land on the wrong columns or the index runs past the end.
        columnCount = dtblJalvelinDataCodeTreeMeas.Columns.Count;
        for (int idx = 0; idx < jalvelinDbMd.arlJalvelinDataCodeTreeMeasColumns.Count; idx++)
        {
          columnName = jalvelinDbMd.arlJalvelinDataCodeTreeMeasColumns[idx].ToString();
          dtblJalvelinDataCodeTreeMeas.Columns.Add (columnName,
            System.Type.GetType ("System.String"));
        }
        for (int idx = 0; idx < jalvelinDbMd.arlJalvelinDataCodeTreeMeasColumns.Count; idx++)
          dtblJalvelinDataCodeTreeMeas.Columns[columnCount+idx].DefaultValue =
            String.Empty;

        // JALVELIN_DOWN_WOODY_MEASUREMENTS
        AddJalvelinTableDataRelationHeaders (dtblJalvelinDnwdyMeasurement);
        // An empty metadata ArrayList passes here: both loops skip it and the table keeps only its
        // headers. The same empty list would already have made CreateJalvelinValuePlaceHolderList
        // throw in the command step, which runs earlier.
        columnCount = dtblJalvelinDnwdyMeasurement.Columns.Count;
        for (int idx = 0; idx < jalvelinDbMd.arlJalvelinDnwdyMeasurementColumns.Count; idx++)
          {
            columnName = jalvelinDbMd.arlJalvelinDnwdyMeasurementColumns[idx].ToString();
            dtblJalvelinDnwdyMeasurement.Columns.Add (columnName,
              System.Type.GetType ("System.String"));
          }
        for (int idx = 0; idx < jalvelinDbMd.arlJalvelinDnwdyMeasurementColumns.Count; idx++)
          dtblJalvelinDnwdyMeasurement.Columns[columnCount + idx].DefaultValue =
            String.Empty;

        // JALVELIN_FIRE_INFO
        AddJalvelinTableDataRelationHeaders (dtblJalvelinFireInfo);
        // Tables are processed in the same order as in the constructor and the DataSet step. An
        // exception in one block leaves that table partly built and skips all the blocks after it.
        columnCount = dtblJalvelinFireInfo.Columns.Count;
        for (int idx = 0; idx < jalvelinDbMd.arlJalvelinFireInfoColumns.Count; idx++)
        {
          columnName = jalvelinDbMd.arlJalvelinFireInfoColumns[idx].ToString();
          dtblJalvelinFireInfo.Columns.Add (columnName,
            System.Type.GetType ("System.String"));
        }
        for (int idx = 0; idx < jalvelinDbMd.arlJalvelinFireInfoColumns.Count; idx++)
          dtblJalvelinFireInfo.Columns[columnCount + idx].DefaultValue =
            String.Empty;

        // JALVELIN_FIRE_DETAILS
        AddJalvelinTableDataRelationHeaders (dtblJalvelinFireDetails);
        columnCount = dtblJalvelinFireDetails.Columns.Count;
        for (int idx = 0; idx < jalvelinDbMd.arlJalvelinFireDetailsColumns.Count; idx++)
        {
          columnName = jalvelinDbMd.arlJalvelinFireDetailsColumns[idx].ToString();
          dtblJalvelinFireDetails.Columns.Add (columnName,
            System.Type.GetType ("System.String"));
        }
        for (int idx = 0; idx < jalvelinDbMd.arlJalvelinFireDetailsColumns.Count; idx++)
          dtblJalvelinFireDetails.Columns[columnCount + idx].DefaultValue =
            String.Empty;

        // JALVELIN_PLOT_COUNTS
        AddJalvelinTableDataRelationHeaders (dtblJalvelinPlotCount);
        columnCount = dtblJalvelinPlotCount.Columns.Count;
        for (int idx = 0; idx < jalvelinDbMd.arlJalvelinPlotCountColumns.Count; idx++)
        {
          columnName = jalvelinDbMd.arlJalvelinPlotCountColumns[idx].ToString();
          dtblJalvelinPlotCount.Columns.Add (columnName,
            System.Type.GetType ("System.String"));
        }
        for (int idx = 0; idx < jalvelinDbMd.arlJalvelinPlotCountColumns.Count; idx++)
          dtblJalvelinPlotCount.Columns[columnCount + idx].DefaultValue =
            String.Empty;

        // JALVELIN_SAMPLE_DESIGNS
        AddJalvelinTableDataRelationHeaders (dtblJalvelinSampleDesign);
        columnCount = dtblJalvelinSampleDesign.Columns.Count;
        for (int idx = 0; idx < jalvelinDbMd.arlJalvelinSampleDesignColumns.Count; idx++)
        {
          columnName = jalvelinDbMd.arlJalvelinSampleDesignColumns[idx].ToString();
          dtblJalvelinSampleDesign.Columns.Add (columnName,
            System.Type.GetType ("System.String"));
        }
        for (int idx = 0; idx < jalvelinDbMd.arlJalvelinSampleDesignColumns.Count; idx++)
          dtblJalvelinSampleDesign.Columns[columnCount + idx].DefaultValue =
            String.Empty;

        // JALVELIN_SELECTION_CRITERIA
        AddJalvelinTableDataRelationHeaders (dtblJalvelinSelectionCriteria);
        columnCount = dtblJalvelinSelectionCriteria.Columns.Count;
        for (int idx = 0; idx < jalvelinDbMd.arlJalvelinSelectionCriteriaColumns.Count; idx++)
        {
          columnName = jalvelinDbMd.arlJalvelinSelectionCriteriaColumns[idx].ToString();
          dtblJalvelinSelectionCriteria.Columns.Add (columnName,
            System.Type.GetType ("System.String"));
        }
        for (int idx = 0; idx < jalvelinDbMd.arlJalvelinSelectionCriteriaColumns.Count; idx++)
          dtblJalvelinSelectionCriteria.Columns[columnCount + idx].DefaultValue =
            String.Empty;

        // JALVELIN_SETTING_DISTURBANCES
        AddJalvelinTableDataRelationHeaders (dtblJalvelinSettingDisturbance);
        columnCount = dtblJalvelinSettingDisturbance.Columns.Count;
        for (int idx = 0; idx < jalvelinDbMd.arlJalvelinSettingDisturbanceColumns.Count; idx++)
        {
          columnName = jalvelinDbMd.arlJalvelinSettingDisturbanceColumns[idx].ToString();
          dtblJalvelinSettingDisturbance.Columns.Add (columnName,
            System.Type.GetType ("System.String"));
        }
        for (int idx = 0; idx < jalvelinDbMd.arlJalvelinSettingDisturbanceColumns.Count; idx++)
          dtblJalvelinSettingDisturbance.Columns[columnCount + idx].DefaultValue =
            String.Empty;

        // JALVELIN_SETTING_HISTORIES
        AddJalvelinTableDataRelationHeaders (dtblJalvelinSettingHistory);
        columnCount = dtblJalvelinSettingHistory.Columns.Count;
        for (int idx = 0; idx < jalvelinDbMd.arlJalvelinSettingHistoryColumns.Count; idx++)
        {
          columnName = jalvelinDbMd.arlJalvelinSettingHistoryColumns[idx].ToString();
          dtblJalvelinSettingHistory.Columns.Add (columnName,
            System.Type.GetType ("System.String"));
        }
        for (int idx = 0; idx < jalvelinDbMd.arlJalvelinSettingHistoryColumns.Count; idx++)
          dtblJalvelinSettingHistory.Columns[columnCount + idx].DefaultValue =
            String.Empty;

        // JALVELIN_SETTING_MEASUREMENTS
        AddJalvelinTableDataRelationHeaders (dtblJalvelinSettingMeasurement);
        // Nothing here adds a CN column. CN, which this table's insert returns, appears in the
        // DataTable only if the metadata list names it.
        columnCount = dtblJalvelinSettingMeasurement.Columns.Count;
        for (int idx = 0; idx < jalvelinDbMd.arlJalvelinSettingMeasurementColumns.Count; idx++)
        {
          columnName = jalvelinDbMd.arlJalvelinSettingMeasurementColumns[idx].ToString();
          dtblJalvelinSettingMeasurement.Columns.Add (columnName,
            System.Type.GetType ("System.String"));
        }
        for (int idx = 0; idx < jalvelinDbMd.arlJalvelinSettingMeasurementColumns.Count; idx++)
          dtblJalvelinSettingMeasurement.Columns[columnCount + idx].DefaultValue =
            String.Empty;

        // JALVELIN_TREE_DISTURBANCES
        AddJalvelinTableDataRelationHeaders (dtblJalvelinTreeDisturbance);
        columnCount = dtblJalvelinTreeDisturbance.Columns.Count;
        for (int idx = 0; idx < jalvelinDbMd.arlJalvelinTreeDisturbanceColumns.Count; idx++)
        {
          columnName = jalvelinDbMd.arlJalvelinTreeDisturbanceColumns[idx].ToString();
          dtblJalvelinTreeDisturbance.Columns.Add (columnName,
            System.Type.GetType ("System.String"));
        }
        for (int idx = 0; idx < jalvelinDbMd.arlJalvelinTreeDisturbanceColumns.Count; idx++)
          dtblJalvelinTreeDisturbance.Columns[columnCount + idx].DefaultValue =
            String.Empty;

        // JALVELIN_TREE_MEASUREMENTS
        AddJalvelinTableDataRelationHeaders (dtblJalvelinTreeMeasurement);
        columnCount = dtblJalvelinTreeMeasurement.Columns.Count;
        for (int idx = 0; idx < jalvelinDbMd.arlJalvelinTreeMeasurementColumns.Count; idx++)
        {
          columnName = jalvelinDbMd.arlJalvelinTreeMeasurementColumns[idx].ToString();
          dtblJalvelinTreeMeasurement.Columns.Add (columnName,
            System.Type.GetType ("System.String"));
        }
        for (int idx = 0; idx < jalvelinDbMd.arlJalvelinTreeMeasurementColumns.Count; idx++)
          dtblJalvelinTreeMeasurement.Columns[columnCount + idx].DefaultValue =
            String.Empty;

        // JALVELIN_REFERENCE_POINTS
        AddJalvelinTableDataRelationHeaders (dtblJalvelinReferencePoints);
        // This is the last table; if it completes without an exception the method returns 0.
        columnCount = dtblJalvelinReferencePoints.Columns.Count;
        for (int idx = 0; idx < jalvelinDbMd.arlJalvelinReferencePointsColumns.Count; idx++)
        {
          columnName = jalvelinDbMd.arlJalvelinReferencePointsColumns[idx].ToString();
          dtblJalvelinReferencePoints.Columns.Add (columnName,
           System.Type.GetType ("System.String"));
        }
        for (int idx = 0; idx < jalvelinDbMd.arlJalvelinReferencePointsColumns.Count; idx++)
          dtblJalvelinReferencePoints.Columns[columnCount + idx].DefaultValue =
            String.Empty;

      }
      catch (Exception e) {
        // The exception is kept only for its message and is not rethrown. The caller sees 9, and
        // the tables built before the failure keep their columns.
        exception = e;
        Trace.WriteLine (methodName + ":" + exception.Message, ToString ());
        returnValue = 9;
      } finally {};
      return returnValue;
    }

    /*************************************************************************
     *  Method     - InitializeJalvelinDataSet
     *
     *  Synopsis   - Add the Jalvelin data tables to the Jalvelin data set
     *************************************************************************/
    private int InitializeJalvelinDataSet()
    {
      int returnValue = 0;
      string methodName = "InitializeJalvelinDataSet";

      try
      {
        // The fixed add order sets each table's index in dsetJalvelin.Tables: index 0 is the cover
        // measurement table and index 14 is the reference points table.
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
      catch(Exception e)
      {
        // Tables.Add throws when a table already belongs to a DataSet or its name is already
        // present. The first such throw stops the adds, so earlier tables stay in the set and
        // later ones do not.
        Trace.WriteLine(string.Concat(methodName, ":", e.Message), ToString());
        returnValue = 9;
      }
      finally { };

      return returnValue;
    }

    /*************************************************************************
     *  Method     - CreateJalvelinValuePlaceHolderList
     *
     *  Synopsis   - A collection of column names is used in the Jalvelin/Xml schema.
     *               They are used to dynamically populate the command text for
     *               inserting records in the Xml document/JalvelinDataSet.  This
     *               routine takes an array of names and converts them into a
     *               comma delimited list of place holders for the parameter
     *               values that the Oracle commands use at runtime.
     *
     *  Input      - newList - ArrayList of column names
     *
     *  Returns    - StringBuilder as a string - the place holder list.
     *************************************************************************/
    private static string CreateJalvelinValuePlaceHolderList (ArrayList newList)
    {
      // A null list throws NullReferenceException here, and an empty one throws
      // ArgumentOutOfRangeException at newList[0]. Neither is caught in this method.
      int   listCount = newList.Count;
      StringBuilder strBuilder = new StringBuilder();

      // The first name is written without a comma so the loop can prefix every later name with
      // ",:". The result has no spaces and no trailing comma.
      strBuilder.Append (":");
      strBuilder.Append (newList[0].ToString());

      for (int idx = 1; idx < listCount; idx++)
      {
        strBuilder.Append (",:");
        strBuilder.Append (newList[idx].ToString());
      }

      // For ["A", "B", "C"] this returns ":A,:B,:C", and for a single name "CN" it returns ":CN".
      // Each placeholder uses the column name itself as the bind name.
      return strBuilder.ToString();
    }

    /*************************************************************************
     * Method - ReleaseManagedResources
     *
     * Synopsis - Release the managed resources held by the JalvelinDatabase object.
     *************************************************************************/
    private void ReleaseManagedResources ()
      {
      }

    /*************************************************************************
     * Method - Dispose
     *
     * Synopsis - Dispose of the managed resources when the JalvelinDatabase
     *            object is no longer in scope.  disposing - true when called
     *            from the public Dispose method.
     *************************************************************************/
    protected virtual void Dispose (bool disposing)
      {
        // Being protected and virtual, this method can be extended by a subclass. The false branch
        // releases nothing.
        if (disposing)
          {
            // Release the managed resources made free by allowing gc to release control.
            ReleaseManagedResources ();
          }
      }
    #endregion PrivateMethods

    /*************************************************************************
     * Method - Dispose
     *
     * Synopsis - Public method for releasing resources.  Passes true to the
     *            protected Dispose method and tells the garbage collector
     *            not to call the finalizer.
     *
     *************************************************************************/
    public void Dispose()
      {
        // Passes true so that the managed-resource branch runs.
        Dispose ( true);
        // Runs after Dispose(true), so finalization is suppressed only once the release steps have
        // run. No disposed flag is kept, so a repeated Dispose call runs the same steps again.
        System.GC.SuppressFinalize(this);
      }
    }
  }
