/*
 * Converts exam data files into in-memory staging tables and then loads them into an Oracle
 * schema, reporting progress both to a Windows Forms text box and to the trace log. A setting load
 * runs in a fixed order: import through DataFileImport, then InitializeJalvelinDatabase, then the
 * Map methods, then the per-setting inserts. Each Map method copies import rows through a column
 * map and a business-rule call into the matching staging table. LoadJalvelinSettingData writes one
 * setting, parent rows first, inside its own transaction; RowUpdated handlers copy each generated
 * CN back into the parent row so that children can use it as their foreign key before their own
 * Update. Fire data takes the same import and map path and asks the user before replacing stored
 * records. Most methods report through integer codes that callers OR together: 0 means success,
 * 999 flags an error and -999999 flags a lost connection.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Windows.Forms;
using System.Data;
using Oracle.DataAccess.Client;
using RalteNex;

namespace RalteNex
{
  public partial class DbLoadManager : IDisposable
  {
    /// <summary>
    /// Source side of every load. ImportData and ImportFireData fill its importDb tables, and every
    /// Map method reads from them. ImportData also takes the user-field lists from it.
    /// </summary>
    public DataFileImport dataFileImport;
    /// <summary>
    /// Target side of every load. The Map methods add rows to its staging DataTables through its
    /// column maps. Its data adapters' Update calls write those rows to Oracle, one setting at a
    /// time.
    /// </summary>
    public JalvelinDatabase jalvelinDatabase;
    /// <summary>
    /// Called once for each mapped row to apply that table's rules (Setting, Plot, Tree, VegMeas
    /// and so on). It also receives the loader version in ImportData, before the import runs.
    /// </summary>
    public BusinessRules busRules;
    /// <summary>
    /// Used to process JALVELIN-specific business rules.
    /// </summary>
    public DownWoodySelcrit downWoodySelcrit;

    /// <summary>
    /// The caller's text box. Every progress and error line is appended here as well as written to
    /// Trace, so the box must exist before any load method is called.
    /// </summary>
    private TextBox outputWnd;
    /// <summary>
    /// A new report is created on each WriteLoadReport call. When an insert fails with ORA-20000,
    /// LoadJalvelinSettingData also passes the session unit ID to this object.
    /// </summary>
    private LoadErrorReport report;
    /// <summary>
    /// Collects messages about lost connections, refused spatially linked reloads and stored
    /// procedure failures, across every setting of a run. WriteLoadReport writes them out when the
    /// list is not empty, and nothing in this class clears it.
    /// </summary>
    private ArrayList arlOperationErrorList; // Multi-functional - use for all operational errors.

    /// <summary>
    /// User field lists for each level. ImportData replaces each list with the importer's list only
    /// when the importer's list has entries. MapPdrToJalvelinData also refreshes the veg list,
    /// which busRules.VegMeas then receives.
    /// </summary>
    private ArrayList arlSettingUserFields = null;
    private ArrayList arlPlotUserFields = null;
    private ArrayList arlTreeUserFields = null;
    private ArrayList arlVegUserFields = null;

    /// <summary>
    /// LoadData and LoadFireData set this from the caller's open connection, and every command and
    /// adapter here uses it. A Closed state is the main signal the code reads as a lost network.
    /// </summary>
    private OracleConnection dbConn;
    /// <summary>
    /// Reusable commands, created once in the constructor. The stored procedure commands get their
    /// text and parameter lists from the matching Initialize method and their connection when they
    /// are called.
    /// </summary>
    private OracleCommand getRowUpdatedCmd;
    private OracleCommand gisLinkSPCmd;
    private OracleCommand coverSelcritByCoverSFCmd;
    private OracleCommand treeSelcritByTreeSPCmd;
    /// <summary>
    /// Not created in the constructor. It is pointed at a new stored function command when an
    /// ORA-20000 failure needs the session's unit ID.
    /// </summary>
    private OracleCommand getVpdunitIdCMD;
    private OracleCommand examSpatiallyLinkedSPCmd;
    private OracleCommand dbmsAppInfoSPCmd;
    /// <summary>
    /// Shared by the setting and fire lookups and by the deletes. Every user sets CommandText and
    /// clears Parameters before adding its own, so values never carry over between statements.
    /// </summary>
    private OracleCommand selectCmd;
    private OracleCommand deleteCmd;
    /// <summary>
    /// These output parameters are created in SetJalvelinDataAdapterConnection. Each is shared by one
    /// adapter's InsertCommand and its RowUpdated handler.
    /// </summary>
    OracleParameter settingCN;
    OracleParameter coverCN;
    OracleParameter sampleCN;
    OracleParameter selcritCN;
    OracleParameter treeCN;
    /// <summary>
    /// Number of design rows for the current setting and number of plot-level count rows for the
    /// current plot. They are compared only to add a log line when a plot count insert fails.
    /// </summary>
    private int settingSampleDesignCnt = 0;
    private int plotSampleDesignCnt = 0;
    /// <summary>
    /// Running totals of fire rows the adapters report as inserted. They grow across all records of
    /// a run and are never reset here.
    /// </summary>
    private int fireInfoRowsInserted = 0;
    private int fireDetailRowsInserted = 0;
    /// <summary>
    /// GetThisDbInstancePkSuffix fills this from THIS_DB_INSTANCE. It starts as the empty string
    /// and stays empty if the query fails on an open connection.
    /// </summary>
    private string thisDbInstanceIdPkSuffix;
    private string currentSettingCn;
    /// <summary>
    /// Version strings supplied through the set_ methods before a load. ImportData forwards them to
    /// the importer and to the business rules, and MapSettingData cuts loaderVersion and
    /// collectorVersion to 15 characters in place.
    /// </summary>
    private string applicationVersion;
    private string loaderVersion;
    private string dbVersion;
    private string xsdVersion;
    private string collectorVersion;
    /// <summary>
    /// Output of the exam_spatially_linked procedure. ReloadExistingSetting refuses a reload when
    /// this value starts with linkedExam.
    /// </summary>
    private string examSpatiallyLinked;
    private string linkedExam;
    /// <summary>
    /// IsLocationCheckedOut fills these from the last row it reads. When no open checkout matches,
    /// only locationCheckedOutBy is reset to empty and the date keeps its old value.
    /// </summary>
    private string locationCheckedOutBy;
    private string locationCheckedOutDate;
    /// <summary>
    /// Switches for each component, recomputed from the SAMPLE_DESIGN_* columns at the start of
    /// each setting. The plot loop and PostProcessData both read them, so they must still hold the
    /// current setting's values when post-processing runs.
    /// </summary>
    private bool processTreeMeas = false;
    private bool processVegMeas = false;
    private bool processSfcMeas = false;
    private bool processDnwdyMeas = false;
    private bool processPlotMeas = false;
		/// <summary>
		/// Set whenever a failure is judged to be a lost connection, and cleared at the start of
		/// each LoadJalvelinSettingData call.
		/// </summary>
		private bool reloadSetting_NetworkDown = false;
    
    /// <summary>
    /// Wires the importer to the caller's text box and prepares the reusable commands. No
    /// connection exists yet; LoadData or LoadFireData supplies it later, before any command runs.
    /// </summary>
    public DbLoadManager(TextBox parentEventDisplay)
    {
      new TextBox();

      this.outputWnd  = parentEventDisplay;
      this.dataFileImport = new DataFileImport(parentEventDisplay);
      this.jalvelinDatabase = new JalvelinDatabase();
      this.busRules = new BusinessRules();

      this.getRowUpdatedCmd = new OracleCommand();
      this.gisLinkSPCmd = new OracleCommand();
      this.coverSelcritByCoverSFCmd = new OracleCommand();
      this.treeSelcritByTreeSPCmd = new OracleCommand();
      this.examSpatiallyLinkedSPCmd = new OracleCommand();
      this.dbmsAppInfoSPCmd = new OracleCommand();
      this.selectCmd = new OracleCommand();
      this.deleteCmd = new OracleCommand();
      // ODP.NET binds parameters by position unless BindByName is true. Every statement here uses
      // named placeholders such as :settingId and adds its parameters by name, so binding by name
      // keeps each value in its intended slot.
      this.getRowUpdatedCmd.BindByName = true;
      this.gisLinkSPCmd.BindByName = true;
      this.coverSelcritByCoverSFCmd.BindByName = true;
      this.treeSelcritByTreeSPCmd.BindByName = true;
      this.examSpatiallyLinkedSPCmd.BindByName = true;
      this.dbmsAppInfoSPCmd.BindByName = true;
      this.selectCmd.BindByName = true;
      this.deleteCmd.BindByName = true;
    
      // These start as empty strings rather than null, because MapSettingData reads
      // loaderVersion.Length and collectorVersion.Length, which would throw on null if the setters
      // were never called.
      this.dbVersion = String.Empty;
      this.collectorVersion = String.Empty;
      this.loaderVersion = String.Empty;
      this.examSpatiallyLinked = String.Empty;
      // The prefix that ReloadExistingSetting compares against the spatial link status it gets
      // back from the database.
      this.linkedExam = "C";
      
      // Creates every list up front so that ImportData's Clear calls and the Count checks never
      // meet a null reference.
      this.arlOperationErrorList = new ArrayList();
      this.arlSettingUserFields = new ArrayList();
      this.arlPlotUserFields = new ArrayList();
      this.arlTreeUserFields = new ArrayList();
      this.arlVegUserFields = new ArrayList();
      
      processTreeMeas = false;
      processVegMeas = false;
      processSfcMeas = false;
      processDnwdyMeas = false;
    }

    private void InitializeComponent()
    {
    }

    #region accessor methods

    /// <summary>
    /// Formal property that sets value of applicationVersion.
    /// </summary>
    public void set_ApplicationVersion(string ApplicationVersion)
    {
      this.applicationVersion = ApplicationVersion;
    }

    /// <summary>
    /// Formal property that sets value of loaderVersion.
    /// </summary>
    public void set_LoaderVersion(string LoaderVersion)
    {
      // Stored exactly as given. MapSettingData later trims it to at most 15 characters before
      // writing LOADER_VERSION.
      this.loaderVersion = LoaderVersion;
    }

    /// <summary>
    /// Formal property that sets value of dbVersion.
    /// </summary>
    public void set_DbVersion(string DbVersion)
    {
      // Not used in the mapping itself. ImportData passes it to the importer before each import.
      this.dbVersion = DbVersion;
    }

    /// <summary>
    /// Formal property that sets value of xsdVersion.
    /// </summary>
    public void set_XsdVersion(string XsdVersion)
    {
      // Not used in the mapping itself. ImportData passes it to the importer before each import.
      this.xsdVersion = XsdVersion;
    }

    /// <summary>
    /// Formal property that sets value of collectorVersion.
    /// </summary>
    public void set_CollectorVersion(string CollectorVersion)
    {
      // Stored exactly as given. MapSettingData later trims it to at most 15 characters before
      // writing COLLECTOR_VERSION.
      this.collectorVersion = CollectorVersion;
    } 
    #endregion
    #region JALVELIN Public methods
    /// <summary>
    /// Runs the setting-file import. It first picks up any non-empty user field lists from the
    /// importer and pushes the version strings into the importer and the business rules, then calls
    /// DataFileImport.ImportData. It returns the importer's code, where 0 means success, or 99 when
    /// the path is null; any non-zero code is also echoed to the text box.
    /// </summary>
    public int ImportData(string importDataPath, ArrayList uniqueSettingIdList)
    {
      int returnCode;
      string currMethod = "ImportData";

      if(importDataPath != null)
      {
        outputWnd.AppendText("Converting Exams software data from: " + importDataPath + "\r\n");
        Trace.WriteLine("Converting Exams software data from: " + importDataPath + "");

        // Clear empties the old list object, and the field is then pointed at the importer's own
        // list. From then on both objects share one list, so a later change made through either
        // one shows in the other.
        if(dataFileImport.arlSettingUserFields.Count > 0)
        {
          arlSettingUserFields.Clear();
          arlSettingUserFields = dataFileImport.arlSettingUserFields;
        }
        if(dataFileImport.arlPlotUserFields.Count > 0)
        {
          arlPlotUserFields.Clear();
          arlPlotUserFields = dataFileImport.arlPlotUserFields;
        }
        if(dataFileImport.arlTreeUserFields.Count > 0)
        {
          arlTreeUserFields.Clear();
          arlTreeUserFields = dataFileImport.arlTreeUserFields;
        }
        if(dataFileImport.arlVegUserFields.Count > 0)
        {
          arlVegUserFields.Clear();
          arlVegUserFields = dataFileImport.arlVegUserFields;
        }
        // The versions are pushed before the import call so that the importer and the rules
        // already hold them when the import and the mapping run.
        busRules.set_LoaderVersion(this.loaderVersion);
        dataFileImport.set_LoaderVersion(this.loaderVersion);
        dataFileImport.set_XsdVersion(this.xsdVersion);
        dataFileImport.set_DbVersion(this.dbVersion);
        dataFileImport.set_CollectorVersion(this.collectorVersion);
        // Everything later in a load reads the tables this call fills, so a non-zero code here
        // stops LoadData before any database work.
        returnCode = dataFileImport.ImportData(importDataPath, uniqueSettingIdList);
        if(returnCode != 0)
        {
          outputWnd.AppendText("Conversion failed." + "\r\n");
          Trace.WriteLine("Conversion failed.", this.ToString());
        }
      }
      else
      {
        Trace.WriteLine("Invalid string object", currMethod);
        // 99 is kept only for a null path, which separates it from the 999 flag the load steps OR
        // together.
        returnCode = 99;
      }
      return returnCode;
    }
    /// <summary>
    /// Same shape as ImportData, but for fire files. There are no user field lists and no version
    /// forwarding, and the result is the importer's code or 99 for a null path.
    /// </summary>
    public int ImportFireData(string importDataPath, ArrayList uniqueFireIdList)
    {
      int returnCode;
      string currMethod = "ImportFireData";

      if(importDataPath != null)
      {
        outputWnd.AppendText("Converting Exams software data from: " + importDataPath + "\r\n");
        Trace.WriteLine("Converting Exams software data from: " + importDataPath + "");
        returnCode = dataFileImport.ImportFireData(importDataPath, uniqueFireIdList);
        if(returnCode != 0)
        {
          outputWnd.AppendText("Conversion failed." + "\r\n");
          Trace.WriteLine("Conversion failed.", this.ToString());
        }
      }
      else
      {
        Trace.WriteLine("Invalid string object", currMethod);
        returnCode = 99;
      }
      return returnCode;
    }
    /// <summary>
    /// Top-level setting load. It stores the connection, then runs the import,
    /// InitializeJalvelinDatabase, MapPdrToJalvelinData and LoadJalvelinDataSet in that order, each
    /// only when the step before it returned 0. The first non-zero code is returned, and later
    /// steps are skipped and only traced.
    /// </summary>
    public int LoadData(string importDataPath, OracleConnection dbConnection, ArrayList uniqueSettingIdList)
    {
      // The connection is stored before anything else because every later step, including the
      // adapters, reads dbConn rather than taking it as a parameter.
      this.dbConn = dbConnection;
      int returnCode;

      if (importDataPath != null)
      {
        returnCode = ImportData(importDataPath, uniqueSettingIdList);
        if (returnCode == 0)
        {
          outputWnd.AppendText("Conversion Successful." + "\r\n" + "\r\n");
          Trace.WriteLine("Conversion Successful.");
          // Must succeed before any mapping, because the Map methods add rows to the staging
          // tables held by jalvelinDatabase.
          returnCode = this.jalvelinDatabase.InitializeJalvelinDatabase();
          if (returnCode == 0)
          {
            Trace.WriteLine("Applying business rules, all settings...");
            // Fills every staging table from the import. Only when this returns 0 does the
            // database load start, so a mapping error leaves Oracle untouched.
            returnCode = this.MapPdrToJalvelinData();
            if (returnCode == 0)
            {
              // The import path is passed on so that the load can hand it to NetworkDown when a
              // setting has to be reloaded.
              returnCode = this.LoadJalvelinDataSet(importDataPath);
              if (returnCode != 0)
              {
                Trace.WriteLine("LoadJalvelinDataSet encountered errors.");
              }
            }
            else
            {
              Trace.WriteLine("MapPdrToJalvelinData encountered errors.");
            }
          }
          else
          {
            Trace.WriteLine("InitializeJalvelinDatabase encountered errors.");
          }
        }
        else
        {
          Trace.WriteLine("Data Conversion encountered errors.");
        }
      }
      else
      {
        Trace.WriteLine("Invalid string object", ToString());
        returnCode = 99;
      }
      return returnCode;
    }

    /// <summary>
    /// The fire counterpart of LoadData. It stores the connection, imports, initializes the staging
    /// database, maps fire information and fire details, and loads only when all of those returned
    /// 0.
    /// </summary>
    public int LoadFireData(string importDataPath, OracleConnection dbConnection, ArrayList uniqueFireIdList)
    {
      this.dbConn = dbConnection;
      int returnCode;

      if(importDataPath != null)
      {
        returnCode = ImportFireData(importDataPath, uniqueFireIdList);
        if(returnCode == 0)
        {
          outputWnd.AppendText("Conversion Successful." + "\r\n" + "\r\n");
          Trace.WriteLine("Conversion Successful.");
          returnCode = this.jalvelinDatabase.InitializeJalvelinDatabase();
          if(returnCode == 0)
          {
            Trace.WriteLine("Applying business rules, all settings...");
            // The first map result is assigned, and the second is ORed in on the next line.
            returnCode = this.MapFireInfo();
            // Both maps always run, and the OR keeps any failure. With one failure, 0 | 999 = 999;
            // with two, 999 | 999 = 999. Either way the load step is skipped.
            returnCode = returnCode | this.MapFireDetails();
            if(returnCode == 0)
            {
              returnCode = this.LoadJalvelinFireData(importDataPath);
              if(returnCode != 0)
              {
                Trace.WriteLine("LoadJalvelinDataSet encountered errors.");
              }
            }
            else
            {
              Trace.WriteLine("MapPdrToJalvelinData encountered errors.");
            }
          }
          else
          {
            Trace.WriteLine("InitializeJalvelinDatabase encountered errors.");
          }
        }
        else
        {
          Trace.WriteLine("Data Conversion encountered errors.");
        }
      }
      else
      {
        Trace.WriteLine("Invalid string object", ToString());
        returnCode = 99;
      }
      return returnCode;
    } 
    #endregion JALVELIN Public methods

    #region JALVELIN Private methods
    /// <summary>
    /// Decides whether a failure means the connection is gone. It counts as gone when the
    /// connection state is Closed or the message contains ORA-12571. In that case it sets
    /// reloadSetting_NetworkDown, reports the setting ID to Trace, the text box and
    /// arlOperationErrorList, and returns -999999. Otherwise it returns 0 and changes nothing.
    /// Callers compare the result with -999999 to abandon the current setting.
    /// </summary>
    private int CheckNetworkStatus(OracleConnection dbConn,  string SettingId, string ex_Error_Message)
		{
			int e = 0;
			string ErrorMessage = null;

			// ex_Error_Message must not be null, since Contains is called on it whenever the
			// connection is still open. Every caller passes an exception's Message.
			if (dbConn.State == System.Data.ConnectionState.Closed || ex_Error_Message.Contains("ORA-12571"))
			{
				reloadSetting_NetworkDown = true;
				// This indicates the network connection has gone down!
				ErrorMessage = "Network connection to IWeb has been lost for Setting ID: " + SettingId + ".\r\n";
				Trace.WriteLine(ErrorMessage);
				outputWnd.AppendText(ErrorMessage);
				
				arlOperationErrorList.Add(ErrorMessage);
				
				// -999999 is the sentinel that the callers test to stop the current setting.
				e = -999999;
			}
			return e;
		}
    
		/// <summary>
		/// Returns true when at least one plot of the setting has tree, veg cover, surface cover or
		/// down woody rows in the staging tables. It visits every PLOT_DATA row of the setting and
		/// checks the four child kinds for that plot's DR_PID. It does not stop at the first hit,
		/// so the result only says whether any plot matched, and a setting with no plots gives
		/// false.
		/// </summary>
		private Boolean CheckPlotData(string thisUniqueSettingId)
    {
      DataRow[] daPlotSettingMeasurementRows;
      DataRow[] daTreeMeasurementRows;
      DataRow[] daCoverMeasurementRows;
      DataRow[] daSfcMeasurementRows;
      DataRow[] daDownWoodyMeasurementRows;
      Boolean plotDataExists = false;

      // The filter strings use tabs as separators, which DataTable.Select accepts as whitespace.
      // Every value is placed inside single quotes, so IDs are compared as text.
      daPlotSettingMeasurementRows = jalvelinDatabase.dtblJalvelinSettingMeasurement.Select("DR_PTYPE = 'PLOT_DATA' AND DR_AFFINITY = 'PLOT'" + "\tAND DR_UID = '" + thisUniqueSettingId + "'");
      int design_index = 0;
      while(design_index < daPlotSettingMeasurementRows.Length)
      {
        string thisPlotId;
        thisPlotId = daPlotSettingMeasurementRows[design_index]["DR_PID"].ToString();

        daTreeMeasurementRows = jalvelinDatabase.dtblJalvelinTreeMeasurement.Select("DR_UID = '" + thisUniqueSettingId + "'" + "\tAND DR_PID = '" + thisPlotId + "'" + "\tAND DR_PTYPE = 'TREE_DATA'" + "\tAND DR_AFFINITY = 'PLOT'");
        daCoverMeasurementRows= jalvelinDatabase.dtblJalvelinCoverMeasurement.Select("\tDR_PTYPE = 'VEGCOV_DATA' AND DR_AFFINITY = 'PLOT'" + "\tAND DR_UID = '" + thisUniqueSettingId + "'" + "\tAND DR_PID = '" + thisPlotId + "'");
        daSfcMeasurementRows = jalvelinDatabase.dtblJalvelinCoverMeasurement.Select("\tDR_PTYPE = 'SURCOV_DATA' AND DR_AFFINITY = 'PLOT'" + "\tAND DR_UID = '" + thisUniqueSettingId + "'" + "\tAND DR_PID = '" + thisPlotId + "'");
        daDownWoodyMeasurementRows= jalvelinDatabase.dtblJalvelinDnwdyMeasurement.Select("\tDR_PTYPE = 'DNWDY_DATA' AND DR_AFFINITY = 'PLOT'" + "\tAND DR_UID = '" + thisUniqueSettingId + "'" + "\tAND DR_PID = '" + thisPlotId + "'");
        // Any one of the four child kinds is enough. A plot with only down woody rows still counts
        // as having data.
        if(daTreeMeasurementRows.Length > 0 || daCoverMeasurementRows.Length > 0 || daSfcMeasurementRows.Length > 0 || daDownWoodyMeasurementRows.Length > 0)
        {
          plotDataExists = true;
        }
        design_index++;
      }
      return plotDataExists;
    }
    /// <summary>
    /// Writes one setting, allSettingRows[settingRowIndex], and all of its children to Oracle
    /// inside a single transaction. It deletes any stored copy with the same key columns, inserts
    /// the setting row, then the stand-level children, designs, criteria and plot counts, and then
    /// each plot followed by that plot's children. Each child is stamped with its parent's CN,
    /// which the RowUpdated handlers put into the parent row during the parent's Update. Caught
    /// errors OR 999 into returnCode; once the setting row is inserted, a non-zero code at the end
    /// rolls back and zero commits. The method returns the insert count, or -999999 for a setting
    /// already marked ERROR or a lost connection.
    /// </summary>
    private int LoadJalvelinSettingData(DataRow[] allSettingRows, string importDataPath, int settingRowIndex)
    {
      int returnCode = 0;
      DataRow[] daSampleDesignRows = null;
      DataRow[] daSettingMeasurementRows;
      DataRow[] daSelectionCriteriaRows = null;
      OracleTransaction trans;
      string sn;
      string settingId;
      string tn = null;
      int rowCnt = 0;
      DataRow[] daPlotCountRows = null;
      DataRow[] daPlotSettingMeasurementRows;
      DataRow[] daPlotRows = null;
      DataRow[] daCoverMeasurementRows = null;
      DataRow[] daDataCodeSetMeasRows = null;
      DataRow[] daDownWoodyMeasurementRows = null;		// FS_NRIS_FSVEG.  Renamed from daDownWoodyDetailRows to better match its usage.  It's a Meas table row...
      DataRow[] daDataCodeTreeMeasRows = null;
      DataRow[] daDisturbanceRows = null;
      DataRow[] daSettingHistoryRows = null;
      DataRow[] daTreeMeasurementRows = null;
      DataRow[] daReferencePointRows = null;
      string subpopcode;
      string evalmethod = null;
      DataRow newMeasRow = null;
      string ex_Error_Message = null;
      Exception ex = null;

      // A down woody helper created for each call, wrapping the shared staging database. Its
      // Get*SelcritSubPopArray methods fill the local lists below, and SetDnwdyMeasSelcritCn reads
      // those lists once for each plot.
      DownWoodySelcrit dws = new DownWoodySelcrit(jalvelinDatabase);

      string existingSettingCn = null;
      OracleCommand tempCmd = null;
      object currentSettingCn = null;

      // arlDetailsSubPops serves designs that use one down woody method. The other three lists
      // hold the BROWNS, PIECE and PHOTO halves of designs that use two methods.
      ArrayList arlDetailsSubPops = new ArrayList();
      ArrayList arlDowns_Selcrit = new ArrayList();
      ArrayList arlPieces_Selcrit = new ArrayList();
      ArrayList arlPhotos_Selcrit = new ArrayList();

      DataRow[] daBrownsCriteria;
      DataRow[] daDownsCriteria;
      DataRow[] daPieceCriteria;
      DataRow[] daPhotoCriteria;

      // lc_InsCount adds up every adapter Update result and becomes the return value.
      // settingInsCnt, sampleDesignInsCnt, plotInsCnt and treeInsCnt decide whether the next level
      // of children is attempted at all.
      int lc_InsCount = 0;
      int settingInsCnt = 0;
      int sampleDesignInsCnt = 0;
      int plotInsCnt = 0;
      int treeInsCnt = 0;
      // Numbers the trees across every plot of the setting and is not reset per plot. For example,
      // two trees on the first plot and three on the second get UNIQUE_NO 1 to 2 and then 3 to 5.
      int treeUniqueNo = 0;
      // Down woody criteria result. When it is non-zero the down woody insert is skipped for every
      // plot, and it is ORed into returnCode once after each inserted plot.
      int dr_1_ret = 0;
      int r_3_ret = 0;
      int retr = 0;						// Retr: Return Value Holder
      int rowCount;
      int rowVar;

      // Lets the form repaint and handle input during this long synchronous load; the same call
      // repeats inside the loops below. Any UI event handler that fires here runs in the middle of
      // a setting's transaction.
      System.Windows.Forms.Application.DoEvents();

      // FS_NRIS_FSVEG.  Rather than referencing the entire 'allSettingRows' array
      // everywhere, pull out the unique setting ID
      // so we can construct the single string to uniquely identify the setting.
      string thisUniqueSettingId = allSettingRows[settingRowIndex]["DR_UID"].ToString();

      // Get the unique setting ID.
      string uniqueSettingId = thisUniqueSettingId.Substring (0, thisUniqueSettingId.LastIndexOf ('_')) ;

      // The setting's own row is found by PTYPE SETTING_DATA, AFFINITY STAND and the full DR_UID.
      // The code below reads element 0, so exactly one match is expected.
      daSettingMeasurementRows = jalvelinDatabase.dtblJalvelinSettingMeasurement.Select("\tDR_PTYPE = 'SETTING_DATA' AND DR_AFFINITY = 'STAND'" + "\tAND DR_UID = '" + thisUniqueSettingId + "'");
      // Cleared for each setting, so only a connection loss during this setting sets it again.
      reloadSetting_NetworkDown = false;
			
      Trace.WriteLine(" ");
      outputWnd.AppendText ("\r\n");

      // Current Measurement Date.
      string measurement_date = daSettingMeasurementRows[0]["MEASUREMENT_DATE"].ToString();
      
      // Looks for a stored copy of this measurement by setting ID, date, purpose code, the four
      // SAMPLE_DESIGN columns and location. The date goes in as text and is converted with the
      // 'DD-MM-YY' mask. A stored row with a null PURPOSE_CODE also matches, whatever the staged
      // purpose code is.
      this.selectCmd.CommandText = "SELECT CN FROM JALVELIN_SETTING_MEASUREMENTS" + 
                                 " WHERE SETTING_ID = :settingId" +
                                 " AND MEASUREMENT_DATE = TO_DATE(:measurementDate,'DD-MM-YY')" +
                                 "\tAND (PURPOSE_CODE IS NULL" +
                                 "\tOR PURPOSE_CODE = :purposeCode)" +
                                 " AND SAMPLE_DESIGN_DW = :sampleDesignDw" +
                                 "\tAND SAMPLE_DESIGN_SC = :sampleDesignSc" +
                                 "\tAND SAMPLE_DESIGN_TREE = :sampleDesignTree" +
                                 "\tAND SAMPLE_DESIGN_VEG = :sampleDesignVeg" +
                                 "  AND LOCATION = :location";
      // Cleared first because selectCmd is shared with other methods that add their own parameter
      // sets under other names.
      this.selectCmd.Parameters.Clear();
      this.selectCmd.Parameters.Add("settingId", uniqueSettingId);
      this.selectCmd.Parameters.Add("measurementDate", measurement_date);
      this.selectCmd.Parameters.Add("purposeCode", daSettingMeasurementRows[0]["PURPOSE_CODE"].ToString());
      this.selectCmd.Parameters.Add("sampleDesignDw", daSettingMeasurementRows[0]["SAMPLE_DESIGN_DW"].ToString());
      this.selectCmd.Parameters.Add("sampleDesignSc", daSettingMeasurementRows[0]["SAMPLE_DESIGN_SC"].ToString());
      this.selectCmd.Parameters.Add("sampleDesignTree", daSettingMeasurementRows[0]["SAMPLE_DESIGN_TREE"].ToString());
      this.selectCmd.Parameters.Add("sampleDesignVeg", daSettingMeasurementRows[0]["SAMPLE_DESIGN_VEG"].ToString());
      this.selectCmd.Parameters.Add("location", daSettingMeasurementRows[0]["LOCATION"].ToString());

      // ExecuteScalar returns null when no row matches, which is the case of a new setting. When
      // several rows match, only the first row's CN is used.
      currentSettingCn = this.selectCmd.ExecuteScalar();	// Returns first column of first row in resultset.

      // Open a transaction for this setting, to allow for a rollback in the event of a failure.
      trans = this.dbConn.BeginTransaction();
      // The delete runs inside the same new transaction, so a final rollback restores the old
      // stored copy as well as dropping the partial new one.
      if(currentSettingCn != null)
      {
        existingSettingCn = currentSettingCn.ToString();

        // Do the delete.
        this.deleteCmd.CommandText = "DELETE FROM FS_NRIS_FSVEG.JALVELIN_SETTING_MEASUREMENTS WHERE CN = :cn";
        this.deleteCmd.Parameters.Clear();
        this.deleteCmd.Parameters.Add("cn", existingSettingCn);
        try
        {
          // Attaching deleteCmd to this setting's transaction ties the delete to the commit or
          // rollback at the end of the method.
          this.deleteCmd.Transaction = trans;
          outputWnd.AppendText("Deleting " + uniqueSettingId + "\r\n");
          Trace.WriteLine("Deleting " + uniqueSettingId + "\r\n");
          DbExecuteNonQuery(this.dbConn, this.deleteCmd);
        }
        catch(Exception ex2)
        {
          ex = ex2;
          Trace.WriteLine(ex);
          // A failed delete only ORs 999 into the code. Loading continues, and the check at the
          // end then rolls the whole setting back.
          returnCode = returnCode | 999;
        }
      }
      // sn is the same full DR_UID as thisUniqueSettingId. It is read again here and split below.
      sn = allSettingRows[settingRowIndex]["DR_UID"].ToString();

      // FS_NRIS_FSVEG.  'sn' is the full set of values needed to uniquely identify a setting,
      // not the setting ID by itself.
      settingId = sn.Substring (0, sn.LastIndexOf ('_')) ;
      // Both parts are split at the last underscore. For "S123_2", settingId is "S123" and
      // subpopcode is "2"; for "A_B_2", they are "A_B" and "2". A DR_UID with no underscore makes
      // LastIndexOf return -1, and Substring then throws.
      subpopcode = sn.Substring (sn.LastIndexOf ('_') + 1) ;
      outputWnd.AppendText("Loading " + settingId + "\r\n");
      Trace.WriteLine("Loading " + settingId + "\r\n");

      // FS_NRIS_FSVEG.  If the setting failed validation in the first pass earlier, quit out now.
      // Else this will flood the error window with irrelevant error messages.
      if(allSettingRows[settingRowIndex]["DR_STATUS"].ToString().Equals("ERROR"))
      {
        // A setting that validation already marked ERROR is abandoned before any insert. Its
        // transaction, which may already hold the delete, is rolled back and -999999 is returned,
        // the same value used for a lost connection.
        Trace.WriteLine(settingId + " - " + subpopcode + " -- data errors prevent load!");
        outputWnd.AppendText(settingId + " - " + subpopcode + " -- data errors prevent load!" + "\r\n");
        trans.Rollback();
        trans.Dispose();
        return -999999;
      }

      // Selected again with sn, which holds the same value, and then marked Added so that the
      // setting adapter inserts the row as new.
      daSettingMeasurementRows = jalvelinDatabase.dtblJalvelinSettingMeasurement.Select ("\tDR_PTYPE = 'SETTING_DATA' AND DR_AFFINITY = 'STAND'" + "\tAND DR_UID = '" + sn + "'");

      // Setting must be inserted first, to obtain its parent CN for the child records.
      daSettingMeasurementRows = this.SetDataRowSetAdded(daSettingMeasurementRows);

      //Fire information testing
      if(daSettingMeasurementRows[0]["FIRE_INFO_FK"].ToString().Length > 0)
      {
        // FIRE_INFO_FK arrives holding a fire ID and is replaced with the stored fire's CN from
        // GetFireInfoCn. If that lookup throws, the column is set to the empty string.
        daSettingMeasurementRows[0]["FIRE_INFO_FK"] = this.GetFireInfoCn(daSettingMeasurementRows[0]["FIRE_INFO_FK"].ToString());
      }

      // DR_STYPE of the setting row. Its third character picks the down woody method further down,
      // so when down woody is sampled it must be at least three characters long.
      string drStype = daSettingMeasurementRows[rowCnt]["DR_STYPE"].ToString();
      Trace.WriteLine(settingId + " - " + subpopcode + " loading...");

      try
      {
        // tn labels the step for error messages as "row index:adapter". It is overwritten before
        // each Update, so a trace names the step that threw.
        rowCount = settingRowIndex;
        tn = rowCount.ToString() + ":dadpJalvelinSettingMeasurement->Update";
        // Each adapter's InsertCommand is attached to this setting's transaction before its
        // Update, so the rollback or commit at the end covers that insert.
        this.jalvelinDatabase.dadpJalvelinSettingMeasurement.InsertCommand.Transaction = trans;

        // Update inserts the Added rows and returns how many it wrote. During this call the
        // RowUpdated handler copies the generated CN into the row, and the children below read it
        // from there.
        settingInsCnt = this.jalvelinDatabase.dadpJalvelinSettingMeasurement.Update (daSettingMeasurementRows);
        lc_InsCount = settingInsCnt + lc_InsCount;
      }
      catch(Exception ex_1)
      {
        // Remember, this Exception could also be caused by a Design record.
        ex = ex_1;
        string message = ex.Message.ToString();
        
        if(trans != null)
        {
          trans.Dispose();
        }

        ex_Error_Message = ex.Message.ToString();

        // A lost connection ends the whole setting here: the old CN, setting ID, row index and
        // import path are handed to NetworkDown, and -999999 is returned without a commit or
        // rollback in this method.
        retr = this.CheckNetworkStatus(this.dbConn, settingId, ex.Message.ToString());	// FS_NRIS_FSVEG.

        if (retr == -999999)
        {
					reloadSetting_NetworkDown = true;
          r_3_ret = NetworkDown(dbConn, existingSettingCn, settingId, settingRowIndex, importDataPath);
          return -999999;
        }
        
        // ORA-20000, ORU-10027:
        if (message.Contains("ORA-20000"))
        {
          // FS_NRIS_FSVEG.  We have just been kicked to another unit.
          // Figure out which one.
          tempCmd = new OracleCommand();
          // The field and the local variable refer to the same new command. It is set up as a
          // stored function call whose result comes back through v_return.
          this.getVpdunitIdCMD = tempCmd;
          
          tempCmd.CommandText = "nris_vpd_utils.get_vpdunit_id";	
          tempCmd.CommandType = CommandType.StoredProcedure;
          tempCmd.Parameters.Clear();
          tempCmd.BindByName = true;
          tempCmd.Connection = this.dbConn;
          // v_return holds the function result, up to 50 characters, and it must be marked
          // ReturnValue before the call.
          tempCmd.Parameters.Add(new OracleParameter("v_return", OracleDbType.Varchar2, 50));
          
          tempCmd.Parameters["v_return"].Direction = ParameterDirection.ReturnValue;
          tempCmd.ExecuteNonQuery();

          string vpdunit_id = this.getVpdunitIdCMD.Parameters["v_return"].Value.ToString();
          
          // Passes the session's unit ID to the load report so that the mismatch can be written
          // there.
          this.report.set_VpdUnitID(vpdunit_id);
          // Tells the user which unit the session uses and which region and forest admin codes the
          // data carries. This branch ORs nothing into returnCode, and settingInsCnt stays 0, so
          // the method ends with the "Setting record insertion failed" message.
          string dump_text = ("\r\nYour Session Admin Unit (on the FSVeg main Oracle form) " +
                                                              "is currently set to'" + vpdunit_id + "', which will not allow you " +
                                                              "to load the current data, which is from '" +
                                                              daSettingMeasurementRows[0]["REGION_ADMIN"].ToString() +
                                                              daSettingMeasurementRows[0]["FOREST_ADMIN"].ToString() + "'.  " +
                                                              "\r\nTo load this data, you must log into FSVeg and set your Session Admin Unit to '" +
                                                              daSettingMeasurementRows[0]["REGION_ADMIN"].ToString() +
                                                              daSettingMeasurementRows[0]["FOREST_ADMIN"].ToString() + "'.\r\n");

          outputWnd.AppendText(dump_text);
          Trace.WriteLine(dump_text);
        }
        else
        {
          // Any other insert failure is traced with the step label and flagged with 999.
          Trace.WriteLine(tn + ": " + ex.Message, ToString());
          returnCode = returnCode | 999;
        }
      }
      // The flags are reset for every setting so that values from the previous setting cannot leak
      // into this one's plot loop or into PostProcessData.
      processTreeMeas = false;
      processVegMeas = false;
      processSfcMeas = false;
      processDnwdyMeas = false;

      // A design column holding the text "0" means that component was not sampled. Any other
      // value, including an empty string, turns the component's flag on.
      if(!daSettingMeasurementRows[rowCnt]["SAMPLE_DESIGN_TREE"].Equals("0"))
      {
        processTreeMeas = true;
      }
      if(!daSettingMeasurementRows[rowCnt]["SAMPLE_DESIGN_VEG"].Equals("0"))
      {
        processVegMeas = true;
      }
      if(! daSettingMeasurementRows[rowCnt]["SAMPLE_DESIGN_SC"].Equals("0"))
      {
        processSfcMeas = true;
      }
      if(! daSettingMeasurementRows[rowCnt]["SAMPLE_DESIGN_DW"].Equals("0"))
      {
        processDnwdyMeas = true;
      }
      // Plots are visited only when at least one of the four components was sampled. With all four
      // set to "0", the whole plot loop below is skipped.
      if(processTreeMeas == false && processVegMeas == false && processSfcMeas == false && processDnwdyMeas == false)
      {
        processPlotMeas = false;
      }
      else
      {
        processPlotMeas = true;	// This actually tells us if there is something to process.
      }

      ///////////////////////////////////////////////////////////////////////////////////////////////
      // There cannot be any children or validation rules for these entities affecting saving the master:
      ///////////////////////////////////////////////////////////////////////////////////////////////
      // STAND_DAMAGE
      if(settingInsCnt == 1)
      {
        // Everything below needs the setting's generated CN, so it runs only when exactly one
        // setting row was inserted. From here on, existingSettingCn holds the new CN, and that is
        // what NetworkDown receives on later failures.
        existingSettingCn = daSettingMeasurementRows[rowCnt]["CN"].ToString();

        try
        {
          daDisturbanceRows = null;
          daDisturbanceRows = jalvelinDatabase.dtblJalvelinSettingDisturbance.Select ("\tDR_PTYPE = 'STAND_DAMAGE' AND DR_AFFINITY = 'STAND'" + "\tAND DR_UID = '" + thisUniqueSettingId + "'");
          daDisturbanceRows = this.SetDataRowSetAdded(daDisturbanceRows);
          // Children are stamped with the parent CN after SetDataRowSetAdded, so the value is part
          // of the Added row that Update inserts.
          for (int k = 0; k<daDisturbanceRows.Length; k++)
          {
            daDisturbanceRows[k]["SETMEAS_CN"] = daSettingMeasurementRows[rowCnt]["CN"];
          }

          rowCount = settingRowIndex;
          tn = rowCount.ToString() + ":dadpJalvelinSettingDisturbance->Update";
          this.jalvelinDatabase.dadpJalvelinSettingDisturbance.InsertCommand.Transaction = trans;

          // Stand damage rows go through the setting disturbance adapter. No RowUpdated handler is
          // wired to it, so their CNs are not copied back.
          int insCnt = this.jalvelinDatabase.dadpJalvelinSettingDisturbance.Update (daDisturbanceRows);
          lc_InsCount = insCnt + lc_InsCount;
        }
        catch(Exception ex_2)
        {
          ex = ex_2;
          // The transaction is disposed here only when the connection looks lost. An ordinary
          // error leaves it open for the final rollback.
          if(trans != null && (this.dbConn.State == ConnectionState.Closed || ex.Message.Contains("ORA-12571")))
          {
            trans.Dispose();
          }

          ex_Error_Message = ex.Message.ToString();

          retr = this.CheckNetworkStatus(this.dbConn, settingId, ex.Message.ToString());	// FS_NRIS_FSVEG.

          if (retr == -999999)
          {
						reloadSetting_NetworkDown = true;
            r_3_ret = NetworkDown(dbConn, existingSettingCn, settingId, settingRowIndex, importDataPath);
            return -999999;
          }
          
          Trace.WriteLine(tn + ": " + ex.Message, ToString());
          returnCode = returnCode | 999;
        }

        // STAND_INTEREST
        try
        {
          daDisturbanceRows = null;
          // Species management interest rows live in the cover measurement table, so they are
          // inserted through the cover adapter, whose RowUpdated handler also fills their CN.
          daDisturbanceRows = jalvelinDatabase.dtblJalvelinCoverMeasurement.Select("DR_PTYPE = 'SPCMGT_INTEREST' AND DR_AFFINITY = 'STAND'" + "\tAND DR_UID = '" + thisUniqueSettingId + "'");
          daDisturbanceRows = this.SetDataRowSetAdded(daDisturbanceRows);
          for (int k = 0; k<daDisturbanceRows.Length; k++)
          {
            daDisturbanceRows[k]["SETMEAS_CN"] = daSettingMeasurementRows[rowCnt]["CN"];
          }

          rowCount = settingRowIndex;
          tn = rowCount.ToString() + ":dadpJalvelinCoverMeasurement->Update";
          this.jalvelinDatabase.dadpJalvelinCoverMeasurement.InsertCommand.Transaction = trans;

          int insCnt = this.jalvelinDatabase.dadpJalvelinCoverMeasurement.Update (daDisturbanceRows);
          lc_InsCount = insCnt + lc_InsCount;
        }
        catch(Exception ex_3)
        {
          ex = ex_3;
          if(trans != null && (this.dbConn.State == ConnectionState.Closed || ex.Message.Contains("ORA-12571")))
          {
            trans.Dispose();
          }

          ex_Error_Message = ex.Message.ToString();

          retr = this.CheckNetworkStatus(this.dbConn, settingId, ex.Message.ToString());	// FS_NRIS_FSVEG.

          if (retr == -999999)
          {
						reloadSetting_NetworkDown = true;
            r_3_ret = NetworkDown(dbConn, existingSettingCn, settingId, settingRowIndex, importDataPath);
            return -999999;
          }

          Trace.WriteLine(tn + ": " + ex.Message, ToString());
          returnCode = returnCode | 999;
        }

        // SAMPLE_DESIGN
        try
        {
          daSampleDesignRows = null;
          // Selects every design row of the setting, whatever its type. Each one gets a generated
          // CN during the Update below.
          daSampleDesignRows = jalvelinDatabase.dtblJalvelinSampleDesign.Select(" DR_AFFINITY = 'DESIGN'" + " AND DR_UID = '" + thisUniqueSettingId + "'");
          daSampleDesignRows = this.SetDataRowSetAdded(daSampleDesignRows);	// Need this to insert as new row.
          // Parent is same for both children, so set it once out here.
          for (int k = 0; k<daSampleDesignRows.Length; k++)
          {
            daSampleDesignRows[k]["SETMEAS_CN"] = daSettingMeasurementRows[rowCnt]["CN"];
          }

          rowCount = daSampleDesignRows.Length;
          tn =  rowCount.ToString() + ":dadpJalvelinSampleDesign->Update";
          this.jalvelinDatabase.dadpJalvelinSampleDesign.InsertCommand.Transaction = trans;

          // The criteria loop and the plot count rows below read each design's new CN from these
          // rows. If fewer rows are inserted than were selected, both of those steps are skipped.
          sampleDesignInsCnt = this.jalvelinDatabase.dadpJalvelinSampleDesign.Update (daSampleDesignRows);
          lc_InsCount = sampleDesignInsCnt + lc_InsCount;
        }
        catch(Exception ex_4)
        {
          ex = ex_4;
          if(trans != null && (this.dbConn.State == ConnectionState.Closed || ex.Message.Contains("ORA-12571")))
          {
            trans.Dispose();
          }

          ex_Error_Message = ex.Message.ToString();

          retr = this.CheckNetworkStatus(this.dbConn, settingId, ex.Message.ToString());	// FS_NRIS_FSVEG.

          if (retr == -999999)
          {
						reloadSetting_NetworkDown = true;
            r_3_ret = NetworkDown(dbConn, existingSettingCn, settingId, settingRowIndex, importDataPath);
            return -999999;
          }

          Trace.WriteLine(tn + ": " + ex.Message, ToString());
          returnCode = returnCode | 999;
        }

        // SELECTION_CRITERIA_SPCMGT loop
        if(sampleDesignInsCnt == daSampleDesignRows.Length)
        {
          // Criteria are loaded for each design only after every design row was inserted. A
          // criteria row belongs to a design when DR_TAG, DR_PTYPE and DR_STYPE all equal the
          // design's values.
          for(int crit_idx = 0; crit_idx < daSampleDesignRows.Length; crit_idx++)
          {
            System.Windows.Forms.Application.DoEvents();
            // We have design rows, now load their children...
            try
            {
              daSelectionCriteriaRows = null;
              daSelectionCriteriaRows = jalvelinDatabase.dtblJalvelinSelectionCriteria.Select("DR_TAG = '" + daSampleDesignRows[crit_idx]["DR_TAG"].ToString() + "' AND DR_PTYPE = '" + daSampleDesignRows[crit_idx]["DR_PTYPE"].ToString() + "' AND DR_STYPE = '" + daSampleDesignRows[crit_idx]["DR_STYPE"].ToString() + "' AND DR_AFFINITY = 'CRITERIA'" + "  AND DR_UID = '" + thisUniqueSettingId + "'");
              daSelectionCriteriaRows = this.SetDataRowSetAdded(daSelectionCriteriaRows);
              // Parent is same for both children, so set it once out here.
              for (int k = 0; k<daSelectionCriteriaRows.Length; k++)
              {
                // DESIGN_CN comes from the design's CN, which the sample design RowUpdated handler
                // filled during the Update above.
                daSelectionCriteriaRows[k]["DESIGN_CN"] = daSampleDesignRows[crit_idx]["CN"].ToString();
              }

              rowCount = crit_idx;
              tn = rowCount.ToString() + ":dadpJalvelinSelectionCriteria->Update";
              this.jalvelinDatabase.dadpJalvelinSelectionCriteria.InsertCommand.Transaction = trans;

              int insCnt = this.jalvelinDatabase.dadpJalvelinSelectionCriteria.Update(daSelectionCriteriaRows);
              lc_InsCount = insCnt + lc_InsCount;
            }
            catch(Exception ex_5)
            {
              ex = ex_5;
              if(trans != null && (this.dbConn.State == ConnectionState.Closed || ex.Message.Contains("ORA-12571")))
              {
                trans.Dispose();
              }

              ex_Error_Message = ex.Message.ToString();

              retr = this.CheckNetworkStatus(this.dbConn, settingId, ex.Message.ToString());	// FS_NRIS_FSVEG.

              if (retr == -999999)
              {
								reloadSetting_NetworkDown = true;
                r_3_ret = NetworkDown(dbConn, existingSettingCn, settingId, settingRowIndex, importDataPath);
                return -999999;
              }

              Trace.WriteLine(tn + ": " + ex.Message, ToString());
              returnCode = returnCode | 999;
            }
          }

          if(processDnwdyMeas)
          {
            // The third character of the setting's DR_STYPE picks the method: 1 BROWNS, 2 PHOTO, 3
            // PIECE, 4 PIECE_PHOTO, 5 BROWNS_PHOTO, 6 BROWNS_PIECE. For example, a DR_STYPE whose
            // third character is 4 selects PIECE_PHOTO.
            if(drStype[2] == '1')
            {
              evalmethod = "BROWNS";
            }
            else if(drStype[2] == '2')
            {
              evalmethod = "PHOTO";
            }
            else if(drStype[2] == '3')
            {
              evalmethod = "PIECE";
            }
            else if(drStype[2] == '4')
            {
              evalmethod = "PIECE_PHOTO";
            }
            else if(drStype[2] == '5')
            {
              evalmethod = "BROWNS_PHOTO";
            }
            else if(drStype[2] == '6')
            {
              evalmethod = "BROWNS_PIECE";
            }

            // Filtering on a DR_PTYPE of the text 'NULL' returns no rows unless a row holds that
            // text. This gives all four arrays an empty starting value, so the Length checks below
            // work even when a branch does not select.
            daBrownsCriteria = jalvelinDatabase.dtblJalvelinSelectionCriteria.Select("DR_PTYPE = 'NULL'");
            daPhotoCriteria= daBrownsCriteria;
            daPieceCriteria = daBrownsCriteria;
            daDownsCriteria = daBrownsCriteria;

            // Single-method designs take every DOWN criteria row of the setting, sorted by DR_RNO,
            // into daBrownsCriteria. Two-method designs select each half by DR_STYPE into its own
            // array, so each half keeps its own list.
            if(!evalmethod.Equals("BROWNS_PIECE") &&
               !evalmethod.Equals("PIECE_PHOTO") &&
               !evalmethod.Equals("BROWNS_PHOTO"))
            {
              daBrownsCriteria = jalvelinDatabase.dtblJalvelinSelectionCriteria.Select("DR_PTYPE = 'DNWDY_DESIGN'" +
                                                                             " AND DR_AFFINITY = 'CRITERIA'" +
                                                                             " AND DR_SEQUENCE > '0'" +
                                                                             " AND SUBPOP_CODE_VALUE = 'DOWN'" +
                                                                             " AND DR_UID = '" + thisUniqueSettingId + "'", "DR_RNO ASC");
              daBrownsCriteria = this.SetDataRowSetAdded(daBrownsCriteria);
            }
            else if(evalmethod.Equals("BROWNS_PIECE"))
            {
              daDownsCriteria = jalvelinDatabase.dtblJalvelinSelectionCriteria.Select("DR_PTYPE = 'DNWDY_DESIGN'" +
                                                                            " AND DR_STYPE = 'BROWNS'" +
                                                                            " AND DR_AFFINITY = 'CRITERIA'" +
                                                                            " AND DR_SEQUENCE > '0'" +
                                                                            " AND SUBPOP_CODE_VALUE = 'DOWN'" +
                                                                            " AND DR_UID = '" + thisUniqueSettingId + "'", "DR_RNO ASC");
              daDownsCriteria = this.SetDataRowSetAdded(daDownsCriteria);
              daPieceCriteria = jalvelinDatabase.dtblJalvelinSelectionCriteria.Select("DR_PTYPE = 'DNWDY_DESIGN'" +
                                                                            " AND DR_STYPE = 'PIECE'" +
                                                                            " AND DR_AFFINITY = 'CRITERIA'" +
                                                                            " AND DR_SEQUENCE > '0'" +
                                                                            " AND SUBPOP_CODE_VALUE = 'DOWN'" +
                                                                            " AND DR_UID = '" + thisUniqueSettingId + "'", "DR_RNO ASC");
              daPieceCriteria = this.SetDataRowSetAdded(daPieceCriteria);
            }
            else if(evalmethod.Equals("BROWNS_PHOTO"))
            {
              daDownsCriteria = jalvelinDatabase.dtblJalvelinSelectionCriteria.Select("DR_PTYPE = 'DNWDY_DESIGN'" +
                                                                            " AND DR_STYPE = 'BROWNS'" +
                                                                            " AND DR_AFFINITY = 'CRITERIA'" +
                                                                            " AND DR_SEQUENCE > '0'" +
                                                                            " AND SUBPOP_CODE_VALUE = 'DOWN'" +
                                                                            " AND DR_UID = '" + thisUniqueSettingId + "'", "DR_RNO ASC");
              daDownsCriteria = this.SetDataRowSetAdded(daDownsCriteria);
              daPhotoCriteria= jalvelinDatabase.dtblJalvelinSelectionCriteria.Select("DR_PTYPE = 'DNWDY_DESIGN'" +
                                                                          " AND DR_STYPE = 'PHOTO'" +
                                                                          " AND DR_AFFINITY = 'CRITERIA'" +
                                                                          " AND DR_SEQUENCE > '0'" +
                                                                          " AND SUBPOP_CODE_VALUE = 'DOWN'" +
                                                                          " AND DR_UID = '" + thisUniqueSettingId + "'", "DR_RNO ASC");
              daPhotoCriteria= this.SetDataRowSetAdded(daPhotoCriteria);
            }
            else if(evalmethod.Equals("PIECE_PHOTO"))
            {
              daPieceCriteria = jalvelinDatabase.dtblJalvelinSelectionCriteria.Select("DR_PTYPE = 'DNWDY_DESIGN'" +
                                                                            " AND DR_STYPE = 'PIECE'" +
                                                                            " AND DR_AFFINITY = 'CRITERIA'" +
                                                                            " AND DR_SEQUENCE > '0'" +
                                                                            " AND SUBPOP_CODE_VALUE = 'DOWN'" +
                                                                            " AND DR_UID = '" + thisUniqueSettingId + "'", "DR_RNO ASC");
              daPieceCriteria = this.SetDataRowSetAdded(daPieceCriteria);
              daPhotoCriteria= jalvelinDatabase.dtblJalvelinSelectionCriteria.Select("DR_PTYPE = 'DNWDY_DESIGN'" +
                                                                          " AND DR_STYPE = 'PHOTO'" +
                                                                          " AND DR_AFFINITY = 'CRITERIA'" +
                                                                          " AND DR_SEQUENCE > '0'" +
                                                                          " AND SUBPOP_CODE_VALUE = 'DOWN'" +
                                                                          " AND DR_UID = '" + thisUniqueSettingId + "'", "DR_RNO ASC");
              daPhotoCriteria= this.SetDataRowSetAdded(daPhotoCriteria);
            }

            tn = "GetDnwdySelectionCriteria";
            int size = daDownsCriteria.Length;
            // When none of the two-method arrays was filled, the design uses a single method.
            // daBrownsCriteria then feeds the builder for that method into arlDetailsSubPops, and
            // an empty daBrownsCriteria ORs 999 into returnCode.
            if(size <= 0 && daPieceCriteria.Length <= 0 && daPhotoCriteria.Length <= 0)
            {
              if(daBrownsCriteria.Length > 0)
              {
                if(evalmethod.Equals("BROWNS"))
                {
                  dr_1_ret = dws.GetBrownsSelcritSubPopArray(daBrownsCriteria, arlDetailsSubPops);
                }
                else if(evalmethod.Equals("PIECE"))
                {
                  dr_1_ret = dws.GetPieceSelcritSubPopArray(daBrownsCriteria, arlDetailsSubPops);
                }
                else if(evalmethod.Equals("PHOTO"))
                {
                  dr_1_ret = dws.GetPhotoSelcritSubPopArray(daBrownsCriteria, arlDetailsSubPops);
                }

                if(dr_1_ret != 0)
                {
                  Trace.WriteLine(tn + ": " + "Invalid Down Woody Sample Design or Selection Criteria.", ToString());
                  returnCode = returnCode | dr_1_ret;
                }
              }
              else
              {
                Trace.WriteLine(tn + ": " + "Invalid Down Woody Sample Design/Selection Criteria - No Records.", ToString());
                returnCode = returnCode | 999;
              }
            }
            else // Using multiple Selection Criteria!
            {
              // Each half's builder result is ORed in, so dr_1_ret stays 0 only if every builder
              // returns 0. This result is not ORed into returnCode here; that happens after each
              // plot.
              dr_1_ret = 0;

              if(size > 0)
              {
                dr_1_ret = dws.GetBrownsSelcritSubPopArray(daDownsCriteria, arlDowns_Selcrit);
              }
              if(daPieceCriteria.Length > 0)
              {
                dr_1_ret = dr_1_ret | dws.GetPieceSelcritSubPopArray(daPieceCriteria, arlPieces_Selcrit);
              }
              if(daPhotoCriteria.Length > 0)
              {
                dr_1_ret = dr_1_ret | dws.GetPhotoSelcritSubPopArray(daPhotoCriteria, arlPhotos_Selcrit);
              }
            }
          }

          // PLOT_COUNT / PLOT_COUNT_FIELD_BATCH
          try	// FS_NRIS_FSVEG.
          {
            // The Sample_Designs DataTable contains our Plot Count info.
            this.settingSampleDesignCnt = daSampleDesignRows.Length;

            // Adds one PLOTS PER STAND count row to the staging table for each design, carrying
            // over the design's relation columns and parent keys. Only the rows built here are
            // then selected and inserted.
            int designIdx = 0;
            while(designIdx < daSampleDesignRows.Length)
            {
              System.Windows.Forms.Application.DoEvents();
              newMeasRow = this.jalvelinDatabase.dtblJalvelinPlotCount.NewRow();
              SetDataRelations(newMeasRow, daSampleDesignRows[designIdx]);
              // CN starts as the empty string. Plot count rows have no RowUpdated handler, so they
              // never get their generated key back.
              newMeasRow["CN"] = "";
              newMeasRow["STANDARD_NO_PLOTS"] = "";
              newMeasRow["SETMEAS_CN"] = daSampleDesignRows[designIdx]["SETMEAS_CN"].ToString();
              newMeasRow["DESIGN_CN"] = daSampleDesignRows[designIdx]["CN"].ToString();
              // PLOTS_INSTALLED is the number of import plot design rows that match the design on
              // UID, SID, PTYPE, TAG and AFFINITY; three matches store "3".
              newMeasRow["PLOTS_INSTALLED"] = GetPlotCountPerDesign(daSampleDesignRows[designIdx]["DR_UID"].ToString(), daSampleDesignRows[designIdx]["DR_SID"].ToString(), daSampleDesignRows[designIdx]["DR_PTYPE"].ToString(), daSampleDesignRows[designIdx]["DR_TAG"].ToString(), daSampleDesignRows[designIdx]["DR_AFFINITY"].ToString());
              newMeasRow["COUNT_DESCRIPTION"] = "PLOTS PER STAND";

              jalvelinDatabase.dtblJalvelinPlotCount.Rows.Add(newMeasRow);
              designIdx++;
            }

            string enforcePlotCount = "";

            daPlotCountRows = null;
            daPlotCountRows = this.jalvelinDatabase.dtblJalvelinPlotCount.Select("DR_PID IS NULL OR DR_PID = '" + enforcePlotCount + "'" + " AND DR_UID = '" + thisUniqueSettingId + "'");
            // The rows are marked Added so that Update inserts them. Rows created with Rows.Add
            // are already Added, and SetDataRowSetAdded keeps them that way.
            daPlotCountRows = this.SetDataRowSetAdded(daPlotCountRows);	// Need this to insert as new rows.
            rowCount = settingRowIndex;

            tn = rowCount.ToString() + ":dadpJalvelinPlotCount->Update";
            this.jalvelinDatabase.dadpJalvelinPlotCount.InsertCommand.Transaction = trans;

            int insCnt = this.jalvelinDatabase.dadpJalvelinPlotCount.Update (daPlotCountRows);
            lc_InsCount = insCnt + lc_InsCount;
          }
          catch(Exception ex_6)
          {
            ex = ex_6;
            if(trans != null && (this.dbConn.State == ConnectionState.Closed || ex.Message.Contains("ORA-12571")))
            {
              trans.Dispose();
            }

            ex_Error_Message = ex.Message.ToString();

            retr = this.CheckNetworkStatus(this.dbConn, settingId, ex.Message.ToString());	// FS_NRIS_FSVEG.

            if (retr == -999999)
            {
						  reloadSetting_NetworkDown = true;
              r_3_ret = NetworkDown(dbConn, existingSettingCn, settingId, settingRowIndex, importDataPath);
              return -999999;
            }

            Trace.WriteLine(tn + ": " + ex.Message, ToString());
            returnCode = returnCode | 999;
          }
        }

        // DESD_UCODE
        try
        {
          daDataCodeSetMeasRows = null;
          // User codes for the setting were staged by MapSettingData as SETTING_UCODE rows. Here
          // they get the setting's CN as their parent.
          daDataCodeSetMeasRows = jalvelinDatabase.dtblJalvelinDataCodeSetMeas.Select("DR_PTYPE = 'SETTING_UCODE' AND DR_AFFINITY = 'STAND'" + "\tAND DR_UID = '" + thisUniqueSettingId + "'");
          daDataCodeSetMeasRows = this.SetDataRowSetAdded(daDataCodeSetMeasRows);
          for (int k = 0; k<daDataCodeSetMeasRows.Length; k++)
          {
            daDataCodeSetMeasRows[k]["SETMEAS_CN"] = daSettingMeasurementRows[rowCnt]["CN"];
          }

          rowCount = settingRowIndex;
          tn = rowCount.ToString() + ":dadpJalvelinDataCodeSetMeas->Update";
          this.jalvelinDatabase.dadpJalvelinDataCodeSetMeas.InsertCommand.Transaction = trans;

          int insCnt = this.jalvelinDatabase.dadpJalvelinDataCodeSetMeas.Update (daDataCodeSetMeasRows);
          lc_InsCount = insCnt + lc_InsCount;
        }
        catch(Exception ex_7)
        {
          ex = ex_7;
          if(trans != null && (this.dbConn.State == ConnectionState.Closed || ex.Message.Contains("ORA-12571")))
          {
            trans.Dispose();
          }

          ex_Error_Message = ex.Message.ToString();

          retr = this.CheckNetworkStatus(this.dbConn, settingId, ex.Message.ToString());	// FS_NRIS_FSVEG.

          if (retr == -999999)
          {
						reloadSetting_NetworkDown = true;
            r_3_ret = NetworkDown(dbConn, existingSettingCn, settingId, settingRowIndex, importDataPath);
            return -999999;
          }

          Trace.WriteLine(tn + ": " + ex.Message, ToString());
          returnCode = returnCode | 999;
        }

        // PLOT_DATA
        if(processPlotMeas)
        {
          // The plot rows share the setting measurement table and adapter. They are told apart
          // only by PTYPE PLOT_DATA and AFFINITY PLOT.
          daPlotSettingMeasurementRows = jalvelinDatabase.dtblJalvelinSettingMeasurement.Select("DR_PTYPE = 'PLOT_DATA' AND DR_AFFINITY = 'PLOT'" + "\tAND DR_UID = '" + thisUniqueSettingId + "'");
          daPlotSettingMeasurementRows = this.SetDataRowSetAdded(daPlotSettingMeasurementRows);
          string thisPlotId = null;

          // Each plot is inserted on its own, followed by its children, so each child set reads
          // the plot's fresh CN from daPlotSettingMeasurementRows[sm_idx]. The text box shows the
          // plot number starting at 1.
          for (int sm_idx = 0; sm_idx<daPlotSettingMeasurementRows.Length;sm_idx++)
          {
            outputWnd.AppendText("   Loading Plot: " + Convert.ToString(sm_idx + 1) + "\r\n");	// FS_NRIS_FSVEG!
            try
            {
              // Each plot points at its setting through SETMEAS_CN_OF, and this is set before the
              // plot row is inserted.
              daPlotSettingMeasurementRows[sm_idx]["SETMEAS_CN_OF"] = daSettingMeasurementRows[rowCnt]["CN"];
              thisPlotId = daPlotSettingMeasurementRows[sm_idx]["DR_PID"].ToString();

              daPlotRows = null;
              // The plot row is selected again by DR_PID so that Update sees only that one row. An
              // insert count of 1 unlocks the plot's children; a duplicate DR_PID would give 2 and
              // skip them.
              daPlotRows = jalvelinDatabase.dtblJalvelinSettingMeasurement.Select("DR_PTYPE = 'PLOT_DATA' AND DR_AFFINITY = 'PLOT'" + "\tAND DR_UID = '" + thisUniqueSettingId + "'" + "\tAND DR_PID = '" + thisPlotId + "'");
              daPlotRows = this.SetDataRowSetAdded(daPlotRows);

              rowCount = sm_idx;
              rowVar = settingRowIndex;
              tn = rowVar.ToString() + ":" + rowCount.ToString() + ":dadpJalvelinSettingMeasurement->Update(childRows)";
              this.jalvelinDatabase.dadpJalvelinSettingMeasurement.InsertCommand.Transaction = trans;

              // The setting adapter's RowUpdated handler fills the plot row's CN here, and every
              // child below copies that CN.
              plotInsCnt = this.jalvelinDatabase.dadpJalvelinSettingMeasurement.Update (daPlotRows);
              lc_InsCount = plotInsCnt + lc_InsCount;
            }
            catch(Exception ex_8)
            {
              ex = ex_8;
              if(trans != null && (this.dbConn.State == ConnectionState.Closed || ex.Message.Contains("ORA-12571")))
              {
                trans.Dispose();
              }

              ex_Error_Message = ex.Message.ToString();

              retr = this.CheckNetworkStatus(this.dbConn, settingId, ex.Message.ToString());	// FS_NRIS_FSVEG.

              if (retr == -999999)
              {
								reloadSetting_NetworkDown = true;
                dr_1_ret = NetworkDown(dbConn, existingSettingCn, settingId, settingRowIndex, importDataPath);
                return -999999;
              }

              Trace.WriteLine(tn + ": " + ex.Message, ToString());
              returnCode = returnCode | 999;
            }

            if(plotInsCnt == 1)
            {
              // PLOT_COUNT_FIELD_BATCH
              try	// FS_NRIS_FSVEG.
              {
                daPlotCountRows = null;
                // Plot-level counts are this plot's staged count rows other than the PLOTS PER
                // STAND rows built above. This relies on the COUNT_DESCRIPTION that
                // busRules.PlotDesign set on them.
                daPlotCountRows = this.jalvelinDatabase.dtblJalvelinPlotCount.Select("COUNT_DESCRIPTION <> 'PLOTS PER STAND'" + "\tAND DR_UID = '" + thisUniqueSettingId + "'" + "\tAND DR_PID = '" + thisPlotId + "'");
                daPlotCountRows = this.SetDataRowSetAdded(daPlotCountRows);	// Need this to insert as new rows.
                this.plotSampleDesignCnt = daPlotCountRows.Length;

                int pcIdx = 0;
                while (pcIdx < daPlotCountRows.Length)
                {
                  System.Windows.Forms.Application.DoEvents();
                  daSampleDesignRows = null;
                  daSampleDesignRows = this.jalvelinDatabase.dtblJalvelinSampleDesign.Select("DR_PTYPE = '" + daPlotCountRows[pcIdx]["DR_PTYPE"].ToString() + "' "
                                                                                  + "\tAND DR_TAG = '" + daPlotCountRows[pcIdx]["DR_TAG"].ToString() + "' "
                                                                                  + "\tAND DR_UID = '" + thisUniqueSettingId + "'");
                  daSampleDesignRows = this.SetDataRowSetAdded(daSampleDesignRows);

                  // If tag/ptype didn't link up correctly, don't add the record.
                  if (daSampleDesignRows.Length == 1)
                  {
                    // A count row gets its parents only when exactly one design matches its PTYPE
                    // and TAG. With zero or several matches, SETMEAS_CN and DESIGN_CN stay unset,
                    // but the row is still part of the Update below.
                    daPlotCountRows[pcIdx]["SETMEAS_CN"] = daPlotSettingMeasurementRows[sm_idx]["CN"].ToString();
                    daPlotCountRows[pcIdx]["DESIGN_CN"] = daSampleDesignRows[0]["CN"].ToString();
                  }
                  pcIdx++;
                }

                rowCount = settingRowIndex;
                tn = rowCount.ToString() + ":dadpJalvelinPlotCount->Update";
                this.jalvelinDatabase.dadpJalvelinPlotCount.InsertCommand.Transaction = trans;

                int insCnt = this.jalvelinDatabase.dadpJalvelinPlotCount.Update (daPlotCountRows);
                lc_InsCount = insCnt + lc_InsCount;
              }
              catch(Exception ex_9)
              {
                ex = ex_9;
                if(trans != null && (this.dbConn.State == ConnectionState.Closed || ex.Message.Contains("ORA-12571")))
                {
                  trans.Dispose();
                }

                ex_Error_Message = ex.Message.ToString();

                retr = this.CheckNetworkStatus(this.dbConn, settingId, ex.Message.ToString());	// FS_NRIS_FSVEG.

                if (retr == -999999)
                {
									reloadSetting_NetworkDown = true;
                  r_3_ret = NetworkDown(dbConn, existingSettingCn, settingId, settingRowIndex, importDataPath);
                  return -999999;
                }

                Trace.WriteLine(tn + ": " + ex.Message, ToString());
                // This only adds a log line when a plot has more count rows than the setting has
                // designs. The error is flagged with 999 either way.
                if(this.settingSampleDesignCnt < this.plotSampleDesignCnt) // Should be =
                {
                  Trace.WriteLine("Invalid Data: Plot Sample Design Count (" + this.plotSampleDesignCnt + ") > Setting Sample Design Count (" + this.settingSampleDesignCnt + ")");
                }
                returnCode = returnCode | 999;
              }

              // PLOT_HISTORY
              try
              {
                daSettingHistoryRows = null;
                // History rows are matched to the plot by UID and DR_PID and take the plot's CN as
                // their parent.
                daSettingHistoryRows = jalvelinDatabase.dtblJalvelinSettingHistory.Select("DR_PTYPE = 'PLOT_HISTORY' AND DR_AFFINITY = 'PLOT'" + "\tAND DR_UID = '" + thisUniqueSettingId + "'" + "\tAND DR_PID = '" + thisPlotId + "'");
                daSettingHistoryRows = this.SetDataRowSetAdded(daSettingHistoryRows);
                for (int k = 0; k<daSettingHistoryRows.Length; k++)
                {
                  daSettingHistoryRows[k]["SETMEAS_CN"] = daPlotSettingMeasurementRows[sm_idx]["CN"].ToString();
                }

                rowCount = sm_idx;
                rowVar = settingRowIndex;
                tn = rowVar.ToString() + ":" + rowCount.ToString() + ":dadpJalvelinSettingHistory->Update";
                this.jalvelinDatabase.dadpJalvelinSettingHistory.InsertCommand.Transaction = trans;

                int insCnt = this.jalvelinDatabase.dadpJalvelinSettingHistory.Update (daSettingHistoryRows);
                lc_InsCount = insCnt + lc_InsCount;
              }
              catch(Exception ex_10)
              {
                ex = ex_10;
                if(trans != null && (this.dbConn.State == ConnectionState.Closed || ex.Message.Contains("ORA-12571")))
                {
                  trans.Dispose();
                }

                ex_Error_Message = ex.Message.ToString();

                retr = this.CheckNetworkStatus(this.dbConn, settingId, ex.Message.ToString());	// FS_NRIS_FSVEG.

                if (retr == -999999)
                {
								  reloadSetting_NetworkDown = true;
                  r_3_ret = NetworkDown(dbConn, existingSettingCn, settingId, settingRowIndex, importDataPath);
                  return -999999;
                }

                Trace.WriteLine(tn + ": " + ex.Message, ToString());
                returnCode = returnCode | 999;
              }
              System.Windows.Forms.Application.DoEvents();
              // PLOT_UCODE
              try
              {
                daDataCodeSetMeasRows = null;
                // Plot user codes were staged by MapSettingData as PLOT_UCODE rows. Here they take
                // the plot's CN as their parent.
                daDataCodeSetMeasRows = jalvelinDatabase.dtblJalvelinDataCodeSetMeas.Select("DR_PTYPE = 'PLOT_UCODE' AND DR_AFFINITY = 'PLOT'" + "\tAND DR_UID = '" + thisUniqueSettingId + "'" + "\tAND DR_PID = '" + thisPlotId + "'");
                daDataCodeSetMeasRows = this.SetDataRowSetAdded(daDataCodeSetMeasRows);
                for (int k = 0; k<daDataCodeSetMeasRows.Length; k++)
                {
                  daDataCodeSetMeasRows[k]["SETMEAS_CN"] = daPlotSettingMeasurementRows[sm_idx]["CN"];
                }

                rowCount = sm_idx;
                rowVar = settingRowIndex;
                tn = rowVar.ToString() + ":" + rowCount.ToString() + ":dadpJalvelinDataCodeSetMeas->Update";
                this.jalvelinDatabase.dadpJalvelinDataCodeSetMeas.InsertCommand.Transaction = trans;

                int insCnt = this.jalvelinDatabase.dadpJalvelinDataCodeSetMeas.Update (daDataCodeSetMeasRows);
                lc_InsCount = insCnt + lc_InsCount;
              }
              catch(Exception ex_11)
              {
                ex = ex_11;
                if(trans != null && (this.dbConn.State == ConnectionState.Closed || ex.Message.Contains("ORA-12571")))
                {
                  trans.Dispose();
                }

                ex_Error_Message = ex.Message.ToString();

                retr = this.CheckNetworkStatus(this.dbConn, settingId, ex.Message.ToString());	// FS_NRIS_FSVEG.

                if (retr == -999999)
                {
								  reloadSetting_NetworkDown = true;
                  r_3_ret = NetworkDown(dbConn, existingSettingCn, settingId, settingRowIndex, importDataPath);
                  return -999999;
                }

                Trace.WriteLine(tn + ": " + ex.Message, ToString());
                returnCode = returnCode | 999;
              }
              System.Windows.Forms.Application.DoEvents();

              if(processTreeMeas)
              {
                // TREE_DATA
                try
                {
                  daTreeMeasurementRows = null;
                  // Selects the trees of this plot only, so each pass of the plot loop inserts a
                  // separate batch of trees.
                  daTreeMeasurementRows = jalvelinDatabase.dtblJalvelinTreeMeasurement.Select("DR_UID = '" + thisUniqueSettingId + "'" + "\tAND DR_PID = '" + thisPlotId + "'" + "\tAND DR_PTYPE = 'TREE_DATA'" + "\tAND DR_AFFINITY = 'PLOT'");
                  daTreeMeasurementRows = this.SetDataRowSetAdded(daTreeMeasurementRows);
                  for (int k = 0; k<daTreeMeasurementRows.Length; k++)
                  {
                    daTreeMeasurementRows[k]["SETMEAS_CN"] = daPlotSettingMeasurementRows[sm_idx]["CN"].ToString();
                    treeUniqueNo++;
                    // UNIQUE_NO is written as text and continues counting across plots. The third
                    // tree of the setting gets "3" even if it is the first tree on its plot.
                    daTreeMeasurementRows[k]["UNIQUE_NO"] = treeUniqueNo.ToString();
                  }
                  System.Windows.Forms.Application.DoEvents();

                  rowCount = sm_idx;
                  rowVar = settingRowIndex;
                  tn = rowVar.ToString() + ":" + rowCount.ToString() + ":dadpJalvelinTreeMeasurement->Update";
                  this.jalvelinDatabase.dadpJalvelinTreeMeasurement.InsertCommand.Transaction = trans;

                  treeInsCnt = this.jalvelinDatabase.dadpJalvelinTreeMeasurement.Update (daTreeMeasurementRows);
                  lc_InsCount = treeInsCnt + lc_InsCount;
                }
                catch(Exception ex_12)
                {
                  ex = ex_12;
                  if(trans != null && (this.dbConn.State == ConnectionState.Closed || ex.Message.Contains("ORA-12571")))
                  {
                    trans.Dispose();
                  }

                  ex_Error_Message = ex.Message.ToString();

                  retr = this.CheckNetworkStatus(this.dbConn, settingId, ex.Message.ToString());	// FS_NRIS_FSVEG.

                  if (retr == -999999)
                  {
									  reloadSetting_NetworkDown = true;
                    dr_1_ret = NetworkDown(dbConn, existingSettingCn, settingId, settingRowIndex, importDataPath);
                    return -999999;
                  }

                  Trace.WriteLine(tn + ": " + ex.Message, ToString());
                  returnCode = returnCode | 999;
                }

                // TREE_DAMAGE
                if(treeInsCnt == daTreeMeasurementRows.Length)
                {
                  // Damage and user code rows are loaded only when every tree of the plot was
                  // inserted, because each one takes its tree's generated CN. They are matched to
                  // a tree by DR_TAG within the plot.
                  for(int dis_idx = 0; dis_idx < daTreeMeasurementRows.Length; dis_idx++)
                  {
                    System.Windows.Forms.Application.DoEvents();

                    try
                    {
                      daDisturbanceRows = null;
                      // All damage rows carrying the tree's tag on this plot take that tree's CN,
                      // so two trees sharing a tag would give their damage rows to both.
                      daDisturbanceRows = jalvelinDatabase.dtblJalvelinTreeDisturbance.Select("DR_UID = '" + thisUniqueSettingId + "'" + "\tAND DR_PID = '" + thisPlotId + "'" + "\tAND DR_TAG = '" + daTreeMeasurementRows[dis_idx]["DR_TAG"].ToString() + "'" + "  AND DR_PTYPE = 'TREE_DAMAGE'" + "\tAND DR_AFFINITY = 'TREE'");
                      daDisturbanceRows = this.SetDataRowSetAdded(daDisturbanceRows);
                      for (int k = 0; k<daDisturbanceRows.Length; k++)
                      {
                        daDisturbanceRows[k]["TREMEAS_CN"] = daTreeMeasurementRows[dis_idx]["CN"].ToString() ;
                      }

                      rowCount = sm_idx;
                      rowVar = settingRowIndex;
                      tn = rowVar.ToString() + ":" + rowCount.ToString() + ":dadpJalvelinTreeDisturbance->Update";
                      this.jalvelinDatabase.dadpJalvelinTreeDisturbance.InsertCommand.Transaction = trans;

                      int insCnt = this.jalvelinDatabase.dadpJalvelinTreeDisturbance.Update(daDisturbanceRows);
                      lc_InsCount = insCnt + lc_InsCount;
                    }
                    catch(Exception ex_13)
                    {
                      ex = ex_13;
                      if(trans != null && (this.dbConn.State == ConnectionState.Closed || ex.Message.Contains("ORA-12571")))
                      {
                        trans.Dispose();
                      }

                      ex_Error_Message = ex.Message.ToString();

                      retr = this.CheckNetworkStatus(this.dbConn, settingId, ex.Message.ToString());	// FS_NRIS_FSVEG.

                      if (retr == -999999)
                      {
											  reloadSetting_NetworkDown = true;
                        r_3_ret = NetworkDown(dbConn, existingSettingCn, settingId, settingRowIndex, importDataPath);
                        return -999999;
                      }

                      Trace.WriteLine(tn + ": " + ex.Message, ToString());
                      returnCode = returnCode | 999;
                    }
                  }

                  // TREE_UCODE
                  for(int tmcode_idx = 0; tmcode_idx < daTreeMeasurementRows.Length; tmcode_idx++)
                  {
                    System.Windows.Forms.Application.DoEvents();
                    try
                    {
                      daDataCodeTreeMeasRows = null;
                      // Tree user codes staged by MapTreeMeasurement are matched by the tree's tag
                      // and take its CN as TREMEAS_CN.
                      daDataCodeTreeMeasRows = jalvelinDatabase.dtblJalvelinDataCodeTreeMeas.Select("DR_UID = '" +thisUniqueSettingId + "'" + "\tAND DR_PID = '" + thisPlotId + "'" + "\tAND DR_TAG = '" + daTreeMeasurementRows[tmcode_idx]["DR_TAG"].ToString() + "'" + "  AND DR_PTYPE = 'TREE_UCODE'" + "\tAND DR_AFFINITY = 'TREE'");
                      daDataCodeTreeMeasRows = this.SetDataRowSetAdded(daDataCodeTreeMeasRows);
                      for (int k = 0; k<daDataCodeTreeMeasRows.Length; k++)
                      {
                        daDataCodeTreeMeasRows[k]["TREMEAS_CN"] = daTreeMeasurementRows[tmcode_idx]["CN"].ToString();
                      }
                      System.Windows.Forms.Application.DoEvents();

                      rowCount = sm_idx;
                      rowVar = settingRowIndex;
                      tn = rowVar.ToString() + ":" + rowCount.ToString() + ":dadpJalvelinDataCodeTreeMeas->Update";
                      this.jalvelinDatabase.dadpJalvelinDataCodeTreeMeas.InsertCommand.Transaction = trans;

                      int insCnt = this.jalvelinDatabase.dadpJalvelinDataCodeTreeMeas.Update (daDataCodeTreeMeasRows);
                      lc_InsCount = insCnt + lc_InsCount;
                    }
                    catch(Exception ex_14)
                    {
                      ex = ex_14;
                      if(trans != null && (this.dbConn.State == ConnectionState.Closed || ex.Message.Contains("ORA-12571")))
                      {
                        trans.Dispose();
                      }

                      ex_Error_Message = ex.Message.ToString();

                      retr = this.CheckNetworkStatus(this.dbConn, settingId, ex.Message.ToString());	// FS_NRIS_FSVEG.

                      if (retr == -999999)
                      {
											  reloadSetting_NetworkDown = true;
                        dr_1_ret = NetworkDown(dbConn, existingSettingCn, settingId, settingRowIndex, importDataPath);
                        return -999999;
                      }

                      Trace.WriteLine(tn + ": " + ex.Message, ToString());
                      returnCode = returnCode | 999;
                    }
                  }
                }
              }
              // SURCOV_DESIGN
              if(processSfcMeas)
              {
                // Sets SELCRIT_CN on this plot's surface and veg cover rows before they are
                // inserted below. The method switches processSfcMeas off when the plot has no
                // surface rows, and the next line switches it back on, so later plots still load
                // surface cover. Column errors it sets can show up later in WriteLoadReport.
                this.SetSfcMeasSelcritCn(thisUniqueSettingId, thisPlotId);
                processSfcMeas = true;
              }
              System.Windows.Forms.Application.DoEvents();
              // VEGCOV_DATA
              if(processVegMeas)
              {
                try
                {
                  daCoverMeasurementRows = null;
                  // Veg cover rows already hold the SELCRIT_CN set just above. Here they also get
                  // the plot's CN, and the cover RowUpdated handler gives them their own CN, which
                  // the post-processing step needs.
                  daCoverMeasurementRows = jalvelinDatabase.dtblJalvelinCoverMeasurement.Select("\tDR_PTYPE = 'VEGCOV_DATA' AND DR_AFFINITY = 'PLOT'" + "\tAND DR_UID = '" + thisUniqueSettingId + "'" + "\tAND DR_PID = '" + thisPlotId + "'");
                  daCoverMeasurementRows = this.SetDataRowSetAdded(daCoverMeasurementRows);
                  for (int k = 0; k<daCoverMeasurementRows.Length; k++)
                  {
                    daCoverMeasurementRows[k]["SETMEAS_CN"] = daPlotSettingMeasurementRows[sm_idx]["CN"].ToString();
                  }

                  rowCount = sm_idx;
                  rowVar = settingRowIndex;
                  tn = rowVar.ToString() + ":" + rowCount.ToString() + ":dadpJalvelinCoverMeasurement->Update";
                  this.jalvelinDatabase.dadpJalvelinCoverMeasurement.InsertCommand.Transaction = trans;

                  int insCnt = this.jalvelinDatabase.dadpJalvelinCoverMeasurement.Update (daCoverMeasurementRows);

                  lc_InsCount = insCnt + lc_InsCount;
                }
                catch(Exception ex_15)
                {
                  ex = ex_15;
                  if(trans != null && (this.dbConn.State == ConnectionState.Closed || ex.Message.Contains("ORA-12571")))
                  {
                    trans.Dispose();
                  }

                  ex_Error_Message = ex.Message.ToString();

                  retr = this.CheckNetworkStatus(this.dbConn, settingId, ex.Message.ToString());	// FS_NRIS_FSVEG.

                  if (retr == -999999)
                  {
									  reloadSetting_NetworkDown = true;
                    r_3_ret = NetworkDown(dbConn, existingSettingCn, settingId, settingRowIndex, importDataPath);
                    return -999999;
                  }

                  Trace.WriteLine(tn + ": " + ex.Message, ToString());
                  returnCode = returnCode | 999;
                }
              }
              // SURCOV_DATA

              System.Windows.Forms.Application.DoEvents();

              if(processSfcMeas)
              {
                try
                {
                  daCoverMeasurementRows = null;
                  // Surface cover rows go through the same cover adapter as veg cover,
                  // distinguished by PTYPE SURCOV_DATA.
                  daCoverMeasurementRows = jalvelinDatabase.dtblJalvelinCoverMeasurement.Select("\tDR_PTYPE = 'SURCOV_DATA' AND DR_AFFINITY = 'PLOT'" + "\tAND DR_UID = '" + thisUniqueSettingId + "'" + "\tAND DR_PID = '" + thisPlotId + "'");
                  daCoverMeasurementRows = this.SetDataRowSetAdded(daCoverMeasurementRows);
                  for (int k = 0; k<daCoverMeasurementRows.Length; k++)
                  {
                    daCoverMeasurementRows[k]["SETMEAS_CN"] = daPlotSettingMeasurementRows[sm_idx]["CN"].ToString();
                  }

                  rowCount = sm_idx;
                  rowVar = settingRowIndex;
                  tn = rowVar.ToString() + ":" + rowCount.ToString() + ":dadpJalvelinCoverMeasurement->Update";
                  this.jalvelinDatabase.dadpJalvelinCoverMeasurement.InsertCommand.Transaction = trans;

                  int insCnt = this.jalvelinDatabase.dadpJalvelinCoverMeasurement.Update (daCoverMeasurementRows);
                  lc_InsCount = insCnt + lc_InsCount;
                }
                catch(Exception ex_16)
                {
                  ex = ex_16;
                  if(trans != null && (this.dbConn.State == ConnectionState.Closed || ex.Message.Contains("ORA-12571")))
                  {
                    trans.Dispose();
                  }

                  ex_Error_Message = ex.Message.ToString();

                  retr = this.CheckNetworkStatus(this.dbConn, settingId, ex.Message.ToString());	// FS_NRIS_FSVEG.

                  if (retr == -999999)
                  {
									  reloadSetting_NetworkDown = true;
                    r_3_ret = NetworkDown(dbConn, existingSettingCn, settingId, settingRowIndex, importDataPath);
                    return -999999;
                  }

                  Trace.WriteLine(tn + ": " + ex.Message, ToString());
                  returnCode = returnCode | 999;
                }
              }
              System.Windows.Forms.Application.DoEvents();
              // WITNESS_TREE
              try
              {
                daReferencePointRows = null;
                // Witness tree rows are matched by PTYPE, UID and plot without an AFFINITY filter,
                // unlike most selects in this method.
                daReferencePointRows = jalvelinDatabase.dtblJalvelinReferencePoints.Select("  DR_PTYPE = 'WITNESS_TREE'" + "\tAND DR_UID = '" + thisUniqueSettingId + "'" +	"\tAND DR_PID = '" + thisPlotId + "'");

                daReferencePointRows = this.SetDataRowSetAdded(daReferencePointRows);
                for (int k = 0; k<daReferencePointRows.Length; k++)
                {
                  daReferencePointRows[k]["SETMEAS_CN"] = daPlotSettingMeasurementRows[sm_idx]["CN"].ToString();
                }

                rowCount = settingRowIndex;
                tn = rowCount.ToString() + ":dadpJalvelinReferencePoints->Update";
                this.jalvelinDatabase.dadpJalvelinReferencePoints.InsertCommand.Transaction = trans;

                int insCnt = this.jalvelinDatabase.dadpJalvelinReferencePoints.Update (daReferencePointRows);
                lc_InsCount = insCnt + lc_InsCount;
              }
              catch(Exception ex_17)
              {
                ex = ex_17;
                if(trans != null && (this.dbConn.State == ConnectionState.Closed || ex.Message.Contains("ORA-12571")))
                {
                  trans.Dispose();
                }

                ex_Error_Message = ex.Message.ToString();

                retr = this.CheckNetworkStatus(this.dbConn, settingId, ex.Message.ToString());	// FS_NRIS_FSVEG.

                if (retr == -999999)
                {
								  reloadSetting_NetworkDown = true;
                  dr_1_ret = NetworkDown(dbConn, existingSettingCn, settingId, settingRowIndex, importDataPath);
                  return -999999;
                }

                Trace.WriteLine(tn + ": " + ex.Message, ToString());
                returnCode = returnCode | 999;
              }

              if(processDnwdyMeas)
              {
                // Down woody rows load only when the criteria setup above returned 0 from all its
                // calls.
                if(dr_1_ret == 0)
                {
                  rowVar = sm_idx;
                  rowCount = settingRowIndex;

                  tn = rowCount.ToString() + ":" + rowVar.ToString() + ":SetDnwdyMeasSelcritCn";

                  // Two-method designs call SetDnwdyMeasSelcritCn once for each half that has
                  // criteria, passing that half's method name. Single-method designs pass
                  // evalmethod and arlDetailsSubPops. Every result is ORed into returnCode, so any
                  // non-zero result leads to the final rollback.
                  if(evalmethod.Equals("BROWNS_PIECE"))
                  {
                    if(arlDowns_Selcrit.Count > 0)
                    {
                      returnCode = returnCode | dws.SetDnwdyMeasSelcritCn (thisUniqueSettingId, thisPlotId, "BROWNS", arlDowns_Selcrit);
                    }
                    if(arlPieces_Selcrit.Count > 0)
                    {
                      returnCode = returnCode | dws.SetDnwdyMeasSelcritCn (thisUniqueSettingId, thisPlotId, "PIECE", arlPieces_Selcrit);
                    }
                  }
                  else if(evalmethod.Equals("BROWNS_PHOTO"))
                  {
                    if(arlDowns_Selcrit.Count > 0)
                    {
                      returnCode = returnCode | dws.SetDnwdyMeasSelcritCn (thisUniqueSettingId, thisPlotId, "BROWNS", arlDowns_Selcrit);
                    }
                    if(arlPhotos_Selcrit.Count > 0)
                    {
                      returnCode = returnCode | dws.SetDnwdyMeasSelcritCn (thisUniqueSettingId, thisPlotId, "PHOTO", arlPhotos_Selcrit);
                    }
                  }
                  else if(evalmethod.Equals("PIECE_PHOTO"))
                  {
                    if(arlPieces_Selcrit.Count > 0)
                    {
                      returnCode = returnCode | dws.SetDnwdyMeasSelcritCn (thisUniqueSettingId, thisPlotId, "PIECE", arlPieces_Selcrit);
                    }
                    if(arlPhotos_Selcrit.Count > 0)
                    {
                      returnCode = returnCode | dws.SetDnwdyMeasSelcritCn (thisUniqueSettingId, thisPlotId, "PHOTO", arlPhotos_Selcrit);
                    }
                  }
                  else
                  {
                    returnCode = returnCode | dws.SetDnwdyMeasSelcritCn (thisUniqueSettingId, thisPlotId, evalmethod, arlDetailsSubPops);
                  }

                  try
                  {
                    System.Windows.Forms.Application.DoEvents();
                    daDownWoodyMeasurementRows = null;
                    // For PHOTO, a row is loaded only when both WEIGHT and VOLUME differ from the
                    // text '0.0'; a row with either value equal to '0.0' is left out. The other
                    // methods take every DNWDY_DATA row of the plot.
                    if(evalmethod.Equals("PHOTO"))
                    {
                      daDownWoodyMeasurementRows = jalvelinDatabase.dtblJalvelinDnwdyMeasurement.Select("\tDR_PTYPE = 'DNWDY_DATA' AND DR_AFFINITY = 'PLOT'" + "\tAND DR_UID = '" + thisUniqueSettingId + "'" + "\tAND DR_PID = '" + thisPlotId + "'" + "\tAND WEIGHT <> '0.0'" + "\tAND VOLUME <> '0.0'");
                    }
                    else
                    {
                      daDownWoodyMeasurementRows = jalvelinDatabase.dtblJalvelinDnwdyMeasurement.Select("\tDR_PTYPE = 'DNWDY_DATA' AND DR_AFFINITY = 'PLOT'" +
                                                                                              "\tAND DR_UID = '" + thisUniqueSettingId + "'" + "\tAND DR_PID = '" + thisPlotId + "'");
                    }

                    daDownWoodyMeasurementRows = this.SetDataRowSetAdded(daDownWoodyMeasurementRows);
                    for (int k = 0; k<daDownWoodyMeasurementRows.Length; k++)
                    {
                      daDownWoodyMeasurementRows[k]["SETMEAS_CN"] = daPlotSettingMeasurementRows[sm_idx]["CN"].ToString();
                    }

                    rowCount = sm_idx;
                    rowVar = settingRowIndex;
                    tn = rowVar.ToString() + ":" + rowCount.ToString() + ":dadpJalvelinDnwdyMeasurement->Update";
                    this.jalvelinDatabase.dadpJalvelinDnwdyMeasurement.InsertCommand.Transaction = trans;

                    // No RowUpdated handler is wired to this adapter, so down woody rows keep an
                    // empty local CN after the insert.
                    int insCnt = this.jalvelinDatabase.dadpJalvelinDnwdyMeasurement.Update (daDownWoodyMeasurementRows);
                    lc_InsCount = insCnt + lc_InsCount;
                  }
                  catch(Exception ex_18)
                  {
                    ex = ex_18;
                    if(trans != null && (this.dbConn.State == ConnectionState.Closed || ex.Message.Contains("ORA-12571")))
                    {
                      trans.Dispose();
                    }

                    ex_Error_Message = ex.Message.ToString();

                    retr = this.CheckNetworkStatus(this.dbConn, settingId, ex.Message.ToString());	// FS_NRIS_FSVEG.

                    if (retr == -999999)
                    {
										  reloadSetting_NetworkDown = true;
                      r_3_ret = NetworkDown(dbConn, existingSettingCn, settingId, settingRowIndex, importDataPath);
                      return -999999;
                    }

                    Trace.WriteLine(tn + ": " + ex.Message, ToString());
                    returnCode = returnCode | 999;
                  }
                }
              }
              // dr_1_ret is ORed in once for each plot whose row was inserted. A builder failure
              // of 999 therefore ORs 999 every time and leaves the setting at 999.
              returnCode = returnCode | dr_1_ret;
            }
          }
        }

        Trace.WriteLine("Post-processing upload...");

        int record_delimit = lc_InsCount;
        Trace.WriteLine("Records = " + record_delimit);

        // The stored procedures for trees and veg cover run inside the same transaction after all
        // inserts, because they need the stored CNs. A lost connection can give -999999, or
        // -999999 | 999 = -999449; both are non-zero, so the setting rolls back.
        returnCode = returnCode | this.PostProcessData(thisUniqueSettingId, trans);

        // Application.Exit asks the message loop to close the forms and returns. It does not stop
        // this method, which goes on to the rollback or commit below.
        if(this.dbConn.State == ConnectionState.Closed)
        {
          outputWnd.AppendText(settingId + " - " + subpopcode + " -- Network connection is down.  Program ending." + "\r\n");
          Trace.WriteLine(settingId + " - " + subpopcode + " -- Network connection is down.  Program ending.");
          Application.Exit();
        }
        // Any non-zero code rolls the setting back, including its delete, and the setting row is
        // marked ERROR.
        if(returnCode != 0)	// Errors occurred.
        {
          daSettingMeasurementRows[rowCnt]["DR_STATUS"] = "ERROR";
          outputWnd.AppendText(settingId + " - " + subpopcode + " -- data errors prevented load!" + "\r\n");
          Trace.WriteLine(settingId + " - " + subpopcode + " -- data errors prevented load!");

          trans.Rollback();

          Trace.WriteLine(settingId + " - " + subpopcode + ", " + existingSettingCn + " - rolled back due to errors!");
        }
        else
        {
          Trace.WriteLine(settingId + " - Transaction getting Commited.  Please wait.");
          outputWnd.AppendText(settingId + " - Transaction getting Commited.  Please wait.\r\n");
          // Commit makes the delete of any old copy and all inserts of this setting permanent
          // together.
          trans.Commit();

          Trace.WriteLine(settingId + " - " + subpopcode + " Successful.");
          outputWnd.AppendText(settingId + " - " + subpopcode + " Successful.\r\n");
        }
        if(trans != null)
        {
          trans.Dispose();
        }
      }
      else
      {
        outputWnd.AppendText(settingId + " - " + subpopcode + ": " + "Setting record insertion failed!" + "\r\n");
        Trace.WriteLine(settingId + " - " + subpopcode + ": " + "Setting record insertion failed!");
      }
      // An entry not marked ERROR has its DR_STATUS cleared to the empty string; an ERROR mark
      // stays.
      if(!allSettingRows[settingRowIndex]["DR_STATUS"].ToString().Equals("ERROR"))
      {
        allSettingRows[settingRowIndex]["DR_STATUS"] = "";
      }
      // Returns the insert count, not a status. After a rollback it still reports how many rows
      // the adapters wrote before the rollback.
      return lc_InsCount;
    }

    /// <summary>
    /// Loads one fire information record. When the ID already exists and has no detail rows, the
    /// user chooses whether to replace it; with detail rows it stays as stored. Returns 0 on
    /// success, when the user declines or the record stays, and 999 when the insert fails.
    /// </summary>
    private int LoadJalvelinFireInfo(DataRow[] allFireInfoRows, string importDataPath, int fireInfoIndex)
    {
      int returnCode = 0;
      Boolean overwriteExisting = false;
      string fireInfoId;
      DataTable existingFireInfoTable;
      DataRow[] daFireInfoRows;

      // Every staged row with this FIRE_ID is selected, so a FIRE_ID that appears twice in the
      // file is inserted twice by the single Update below.
      fireInfoId = allFireInfoRows[fireInfoIndex]["FIRE_ID"].ToString();
      daFireInfoRows = jalvelinDatabase.dtblJalvelinFireInfo.Select("FIRE_ID = '" + fireInfoId + "'");
      // The shared commands must use this run's connection because the fire path never calls
      // SetJalvelinDataAdapterConnection itself.
      selectCmd.Connection = this.dbConn;
      deleteCmd.Connection = this.dbConn;
      // Reads the stored record with the same FIRE_ID so that the dialog can show the stored
      // values next to the staged ones.
      string sql = "SELECT FIRE_ID, FIRE_NAME, FIRE_DECLINATION, FIRE_LAT_LON_DATUM, IMAGE_FLAG, "
                   + "FIRE_INFO_REMARKS "
                   + "FROM JALVELIN_FIRE_INFO "
                   + "WHERE FIRE_ID = :fireId";
      OracleCommand fireInfoCmd = new OracleCommand(sql, this.dbConn);
      fireInfoCmd.BindByName = true;
      fireInfoCmd.Parameters.Add("fireId", fireInfoId);
      OracleDataAdapter da = new OracleDataAdapter(fireInfoCmd);
      existingFireInfoTable = new DataTable();

      try
      {
        // If this lookup fails, the table stays empty and the record is treated as new.
        da.Fill(existingFireInfoTable);
      }
      catch(Exception ex)
      {
        string ms= "Error loading Fire Info data: " + ex.Message + "\r\n";
        Trace.WriteLine(ms);
        outputWnd.AppendText(ms);
      }
      // Only an existing stored record leads to the detail check and the overwrite dialog.
      if (existingFireInfoTable.Rows.Count > 0)
      {
        sql = "SELECT FIRE_DETAILS_CN FROM JALVELIN_FIRE_DETAILS " +
              "WHERE FIRE_ID_FK = :fireId";
        OracleCommand fireDetailsCmd = new OracleCommand(sql, dbConn);
        fireDetailsCmd.BindByName = true;
        fireDetailsCmd.Parameters.Add("fireId", fireInfoId);
        OracleDataAdapter fda = new OracleDataAdapter(fireDetailsCmd);
        DataTable dt = new DataTable();
        // This Fill has no try block, so a failure here propagates out of the method to its
        // caller.
        fda.Fill(dt);

        // Only wipe out and replace if there are no Fire Detail child records in the Db.  Could violate
        // JALVELIN_FSVEG_APP if spatial linking active.
        if(dt.Rows.Count > 0)
        {
          System.Windows.Forms.MessageBox.Show("Cannot re-load this Fire Information record " + fireInfoId + "\n" +
            " There are Fire Detail records linked to it.\n" +
            "Modifications must be done using FSVeg Forms.", "CANNOT RE-LOAD THIS FIRE ID",
            MessageBoxButtons.OK, MessageBoxIcon.Warning);
          return returnCode;
        }
        else
        {
          // The dialog shows the staged and stored rows; GetValue returning true means the stored
          // row is replaced. A failed delete is only traced, and the insert is still attempted.
          DbDuplicate dlg = new DbDuplicate(daFireInfoRows, existingFireInfoTable, overwriteExisting);
          dlg.ShowDialog();
          if(dlg.GetValue() == true)
          {
            deleteCmd.CommandText = "DELETE FROM FS_NRIS_FSVEG.JALVELIN_FIRE_INFO WHERE FIRE_ID = :fireId";
            deleteCmd.Parameters.Clear();
            deleteCmd.Parameters.Add("fireId", fireInfoId);
            try
            {
              outputWnd.AppendText("Deleting " + fireInfoId + "\r\n");
              Trace.WriteLine("Deleting " + fireInfoId + "\r\n");
              // The delete runs on its own statement; nothing in this method rolls it back if the
              // insert below fails.
              deleteCmd.ExecuteNonQuery();
            }
            catch(Exception ex)
            {
              Trace.WriteLine(ex);
            }
          }
          else
          {
            return returnCode;
          }
        }
      }  //if (existingFireInfoTable.Rows.Count > 0)

      Trace.WriteLine(fireInfoId + " loading...");

      try
      {
        // Adds this record's inserted rows to fireInfoRowsInserted, which counts across the whole
        // run.
        fireInfoRowsInserted = this.jalvelinDatabase.dadpJalvelinFireInfo.Update(daFireInfoRows) + fireInfoRowsInserted;
      }
      catch(Exception ex)
      {
        string errorMessage= "Error loading Fire Info data: " + ex.Message + "\r\n";
        Trace.WriteLine(errorMessage);
        outputWnd.AppendText(errorMessage);
        Trace.WriteLine(this.ToString());
        returnCode = returnCode | 999;
      }

      return returnCode;
    }

    /// <summary>
    /// Loads one fire observation, identified by fire ID, date, time and location. When a stored
    /// row has the same four values, the user decides whether to delete and replace it. Returns 0
    /// on success or when the user keeps the stored row, and 999 when the insert fails.
    /// </summary>
    private int LoadJalvelinFireDetails(DataRow[] allFireDetailsRows, string importDataPath, int fireDetailsIndex)
    {
      int returnCode = 0;
      Boolean overwriteExisting = false;
      string fireInfoId;
      string fireDate;
      string fireTime;
      string fireLocation;
      string errorMessage;
      DataTable existingFireDetailsTable;
      DataRow[] daFireDetailsRows;

      fireInfoId = allFireDetailsRows[fireDetailsIndex]["FIRE_ID_FK"].ToString();
      fireDate = allFireDetailsRows[fireDetailsIndex]["FIRE_DATE"].ToString();
      fireTime = allFireDetailsRows[fireDetailsIndex]["FIRE_TIME"].ToString();
      fireLocation = allFireDetailsRows[fireDetailsIndex]["FIRE_LOCATION"].ToString();
      // Used as the row label in the Deleting and Loading lines of the text box as well as in
      // error text.
      errorMessage = "Fire ID = " + fireInfoId + "  Date = " + fireDate + "  Time = " + fireTime + "\r\n";
      // DateTime.Parse uses the current culture, so FIRE_DATE must be readable on this machine;
      // otherwise the method throws. The date is then rewritten as dd-MMM-yyyy with invariant
      // month names, so the fifth of March becomes "05-Mar-" followed by the four-digit year.
      System.DateTime compareDate = System.DateTime.Parse(fireDate);
      string compareDateStr = compareDate.ToString ("dd-MMM-yyyy", System.Globalization.DateTimeFormatInfo.InvariantInfo);

      // Input xml file status contains date converted to the Db Date style of the machine it ran on, 
      // which is needed for a correct date search of this data set  
      daFireDetailsRows = jalvelinDatabase.dtblJalvelinFireDetails.Select("FIRE_ID_FK = '" + fireInfoId + "' AND FIRE_DATE = '" 
        + fireDate + "' AND FIRE_TIME = '" + fireTime + "' AND FIRE_LOCATION = '" 
        + fireLocation + "'");

      // The staged FIRE_DATE is rewritten only after the select above has matched on the original
      // text. Only the first match is changed, and [0] assumes at least one staged row matched.
      daFireDetailsRows[0]["FIRE_DATE"] = compareDateStr;

      // Testing for existing matches.
      selectCmd.Connection = this.dbConn;
      deleteCmd.Connection = this.dbConn;
      string sql = "SELECT FIRE_ID_FK, FIRE_DATE, FIRE_TIME, FIRE_LOCATION, DAYS_SINCE_RAIN, DEAD_FUEL_SHADING, FIRE_ACTIVITY, "
                   + "FIRE_ASPECT, FIRE_ELEVATION, FIRE_LATITUDE_DEG, FIRE_LATITUDE_MIN, FIRE_LATITUDE_SEC, "
                   + "FIRE_LONGITUDE_DEG, FIRE_LONGITUDE_MIN, FIRE_LONGITUDE_SEC, FIRE_SLOPE, FLAME_DEPTH, "
                   + "FLAME_HEIGHT, FLAME_LENGTH, FUEL_CONTINUITY_REMARKS, FUEL_MODEL, "
                   + "FUEL_MOISTURE_1, FUEL_MOISTURE_10, FUEL_MOISTURE_100, FUEL_MOISTURE_1000_ROTTEN, "
                   + "FUEL_MOISTURE_1000_SOUND, FUEL_MOISTURE_CROWN_MIXED, FUEL_MOISTURE_DUFF, "
                   + "FUEL_MOISTURE_HERB_MIXED, FUEL_MOISTURE_LITTER, FUEL_MOISTURE_MOSS, "
                   + "FUEL_MOISTURE_SHRUB_MIXED, FUEL_MOISTURE_SOIL, HAINES_INDEX, PERCENT_CLOUDINESS, "
                   + "PLUME_BEHAVIOR, PLUME_DIRECTION_AZIMUTH, PLUME_HEIGHT, PRIMARY_FIRE_CARRIER, "
                   + "PROBABILITY_OF_IGNITION, RELATIVE_HUMIDITY, SPOTTING, SPOTTING_DISTANCE_MIN, "
                   + "SPOTTING_DISTANCE_MAX, SPREAD_AZIMUTH, SPREAD_RATE, SPREAD_TYPE, "
                   + "TEMPERATURE_DEW_POINT, TEMPERATURE_DRY_BULB, TEMPERATURE_WET_BULB, WIND_DIRECTION, "
                   + "WIND_GUST_SPEED, WIND_SPEED, OBSERVATION_LOCATION_REMARKS "
                   + "FROM JALVELIN_FIRE_DETAILS "
                   + "WHERE FIRE_ID_FK = :fireId AND FIRE_DATE = :fireDate AND FIRE_TIME = :fireTime "
                   + "AND FIRE_LOCATION = :fireLocation";
      // The existing-row check binds the reformatted date, so the stored row is looked up with the
      // same text that is later inserted.
      OracleCommand fireDetailsCmd = new OracleCommand(sql, this.dbConn);
      fireDetailsCmd.BindByName = true;
      fireDetailsCmd.Parameters.Add("fireId", fireInfoId);
      fireDetailsCmd.Parameters.Add("fireDate", compareDateStr);
      fireDetailsCmd.Parameters.Add("fireTime", fireTime);
      fireDetailsCmd.Parameters.Add("fireLocation", fireLocation);
      OracleDataAdapter da = new OracleDataAdapter(fireDetailsCmd);
      existingFireDetailsTable = new DataTable();
      try
      {
        da.Fill(existingFireDetailsTable);
      }
      catch(Exception ex)
      {
        string ms= "Error loading Fire Details data: " + ex.Message + "\r\n";
        Trace.WriteLine(ms);
        outputWnd.AppendText(ms);
      }
      // Display a dialog window to give user a choice to load or not.
      if (existingFireDetailsTable.Rows.Count > 0)
      {
        // Show the optional overwrite question dialog box
        DbDuplicate dlg = new DbDuplicate(daFireDetailsRows, existingFireDetailsTable, overwriteExisting);
        // A modal dialog; loading waits until the user closes it.
        dlg.ShowDialog();
        if(dlg.GetValue() == true )
        {
          deleteCmd.CommandText = "DELETE FROM FS_NRIS_FSVEG.JALVELIN_FIRE_DETAILS WHERE FIRE_ID_FK = :fireId AND FIRE_DATE = :fireDate"
                                  + " AND FIRE_TIME = :fireTime AND FIRE_LOCATION = :fireLocation";
          deleteCmd.Parameters.Clear();
          deleteCmd.Parameters.Add("fireId", fireInfoId);
          deleteCmd.Parameters.Add("fireDate", compareDateStr);
          deleteCmd.Parameters.Add("fireTime", fireTime);
          deleteCmd.Parameters.Add("fireLocation", fireLocation);
          try
          {
            outputWnd.AppendText("Deleting " + errorMessage);
            Trace.WriteLine("Deleting " + errorMessage);
            deleteCmd.ExecuteNonQuery();
          }
          catch(Exception ex)
          {
            Trace.WriteLine(ex);
          }
        }
        else
        {
          return returnCode;
        }
      }

      Trace.WriteLine(fireInfoId + " loading...");

      try
      {
        outputWnd.AppendText("Loading " + errorMessage);
        Trace.WriteLine("Loading " + errorMessage);
        // One Update inserts every staged row that matched the four key values.
        fireDetailRowsInserted = this.jalvelinDatabase.dadpJalvelinFireDetails.Update(daFireDetailsRows) + fireDetailRowsInserted;
      }
      catch(Exception ex)
      {
        errorMessage= "Error loading Fire Details data: " + ex.Message + "\r\n";
        Trace.WriteLine(errorMessage);
        outputWnd.AppendText(errorMessage);
        Trace.WriteLine(this.ToString());
        returnCode = returnCode | 999;
      }
      return returnCode;
    }

    /// <summary>
    /// Counts the import plot design rows that match all five relation values and returns that
    /// count as text. Two matches give "2" and none give "0"; a failed select gives the empty
    /// string.
    /// </summary>
    private string GetPlotCountPerDesign(string uid, string sid, string type, string tag, string affinity)
    {
      string currMethod = "GetPlotCountPerDesign";
      string plotsInstalled = "";

      try
      {
        // The plot design rows come from the import table rather than the staging table, so the
        // count reflects the file as imported.
        int plotCount = this.dataFileImport.importDb.dtblPlotDesign.Select("DR_UID = '" + uid + "' AND DR_SID = '" + sid + "' AND DR_PTYPE = '" + type + "' AND DR_TAG = '" + tag + "' AND DR_AFFINITY = '" + affinity + "'").Length;
        plotsInstalled = plotCount.ToString();
      }
      catch(Exception ex)
      {
        Trace.WriteLine(currMethod + ": " + ex.Message, ToString());
      }

      return plotsInstalled;
    }

    /// <summary>
    /// Copies mapped columns from an import row into a target row and returns the same row.
    /// arlInputRowColumns lists the import column names in column order, and sdctColumnNameXMap
    /// maps an import name to a target name. Unmapped names are skipped and values are copied as
    /// strings. If position 4 is named X and X maps to Y, newDataRow[Y] receives inputDataRow[4] as
    /// text. A failure stops at that column, logs both names and returns the row partly filled.
    /// </summary>
    private DataRow FillNewDataRow(DataRow newDataRow, DataRow inputDataRow, ArrayList arlInputRowColumns, StringDictionary sdctColumnNameXMap)
    {
      string[] arrMsg = new string[7];
      int columnCount;
      string inputColumnName = null;
      string outputColumnName = null;
      string columnValue;
      Exception ex = null;
      string currMethod = "FillNewDataRow";

      inputColumnName = null;
      outputColumnName = null;

      try
      {
        columnCount = 0;
        while (columnCount < arlInputRowColumns.Count)
        {
          inputColumnName = arlInputRowColumns[columnCount].ToString ();

          // Only attempt to fill mapped output columns.
          if (sdctColumnNameXMap.ContainsKey (inputColumnName))
          {
            // StringDictionary stores its keys in lower case, so this lookup ignores the case of
            // the import column name.
            outputColumnName = sdctColumnNameXMap[inputColumnName].ToString ();

            // The value is read by position, not by name, so the list order must match the input
            // row's columns exactly.
            columnValue = inputDataRow[columnCount].ToString ();

            newDataRow[outputColumnName] = columnValue;
            outputColumnName = string.Empty;
            columnValue = string.Empty;
          }
          columnCount++;
        }
      }
      catch(Exception exp)
      {
        ex = exp;
        arrMsg[0] = currMethod;
        arrMsg[1] = ": ";
        arrMsg[2] = inputColumnName;
        arrMsg[3] = "=";
        arrMsg[4] = outputColumnName;
        arrMsg[5] = ": ";
        arrMsg[6] = ex.Message;
        Trace.WriteLine(string.Concat(arrMsg), ToString());
      }
      return newDataRow;
    }

    #region Shared static methods
    /// <summary>
    /// Copies the thirteen DR_ relation columns, from DR_IDX to DR_STATUS, from the source row to
    /// the new row as strings. Every staging select filters on these columns. It always returns 0.
    /// </summary>
    private static int SetDataRelations(DataRow newRow, DataRow dataRow)
    {
      newRow["DR_IDX"] = dataRow["DR_IDX"].ToString();
      newRow["DR_RNO"] = dataRow["DR_RNO"].ToString();
      newRow["DR_UID"] = dataRow["DR_UID"].ToString();
      newRow["DR_SID"] = dataRow["DR_SID"].ToString();
      newRow["DR_PID"] = dataRow["DR_PID"].ToString();
      newRow["DR_TAG"] = dataRow["DR_TAG"].ToString();
      newRow["DR_PTYPE"] = dataRow["DR_PTYPE"].ToString();
      newRow["DR_STYPE"] = dataRow["DR_STYPE"].ToString();
      newRow["DR_AFFINITY"] = dataRow["DR_AFFINITY"].ToString();
      newRow["DR_PFLAG"] = dataRow["DR_PFLAG"].ToString();
      newRow["DR_SFLAG"] = dataRow["DR_SFLAG"].ToString();
      newRow["DR_SEQUENCE"] = dataRow["DR_SEQUENCE"].ToString();
      newRow["DR_STATUS"] = dataRow["DR_STATUS"].ToString();
      return 0;
    }
    #endregion

    /// <summary>
    /// Maps settings first and stops if that fails, because later maps look up setting and tree
    /// rows that must already be staged. Each later map runs only when its import table has rows
    /// and every earlier step returned 0; the witness tree map needs only the earlier steps to have
    /// succeeded. Tree measurement precedes tree damage because MapTreeDamage reads the staged tree
    /// row. An empty setting table returns 0 without mapping anything.
    /// </summary>
    private int MapPdrToJalvelinData()
    {
      int returnCode = 0;
      string currMethod = "MapPdrToJalvelinData";

      try
      {
        // With no setting rows there is nothing to load, so the method returns 0 and the load goes
        // on with empty staging tables.
        if(dataFileImport.importDb.dtblSettingData.Rows.Count > 0)
        {
          returnCode = this.MapSettingData();
          if(returnCode == 0)
          {
            if(dataFileImport.importDb.dtblCoverData.Rows.Count > 0)
            {
              // The veg list is refreshed from the importer here because busRules.VegMeas, called
              // inside MapCoverMeasurement, receives it.
              this.arlVegUserFields = this.dataFileImport.arlVegUserFields;
              returnCode = this.MapCoverMeasurement();
            }

            if(returnCode == 0 && dataFileImport.importDb.dtblDnwdyMeas.Rows.Count > 0)
            {
              returnCode = this.MapDnwdyMeas();
            }

            if(returnCode == 0 && dataFileImport.importDb.dtblPlotHistory.Rows.Count > 0)
            {
              returnCode = this.MapPlotHistory();
            }

            if(returnCode == 0 && dataFileImport.importDb.dtblPlotDesign.Rows.Count > 0)
            {
              returnCode = this.MapPlotDesign();
            }

            if(returnCode == 0 && dataFileImport.importDb.dtblSettingDesign.Rows.Count > 0)
            {
              returnCode = this.MapSettingDesign();
            }

            if(returnCode == 0 && dataFileImport.importDb.dtblStandDamage.Rows.Count > 0)
            {
              returnCode = this.MapSettingDamage();
            }

            if(returnCode == 0 && dataFileImport.importDb.dtblTreeMeas.Rows.Count > 0)
            {
              returnCode = this.MapTreeMeasurement();
            }

            if(returnCode == 0 && dataFileImport.importDb.dtblTreeDamage.Rows.Count > 0)
            {
              returnCode = this.MapTreeDamage();
            }

            // Witness trees are mapped whatever the row count; an empty import table simply adds
            // nothing.
            if(returnCode == 0)
            {
              returnCode = this.MapWitnessTreeMeasurement();
            }
          }
        }
      }
      catch(Exception ex)
      {
        Trace.WriteLine(currMethod + ":" + ex.Message, this.ToString());
        returnCode = returnCode | 999;
      }
      return returnCode;
    }

    /// <summary>
    /// Maps the three kinds of cover rows (species interest, vegetation and surface) into the one
    /// staging cover table, each with its own business rule. The loop counter is named returnCode,
    /// and the result is variableCount, which is 999 if any of the three passes threw. A throw
    /// stops that pass at the failing row, but the next pass still runs.
    /// </summary>
    private int MapCoverMeasurement()
    {
      int returnCode;
      DataRow newDataRow;
      DataRow[] daCoverDataRows;
      int variableCount;
      string[] arrSearchString;
      string macsType;

      string currMethod = "MapCoverMeasurement";

      variableCount = 0;

      try
      {
        daCoverDataRows = dataFileImport.importDb.dtblCoverData.Select("DR_PTYPE = 'SPCMGT_INTEREST'");
        returnCode = 0;
        while(returnCode < daCoverDataRows.Length)
        {
          newDataRow = jalvelinDatabase.dtblJalvelinCoverMeasurement.NewRow();
          newDataRow = FillNewDataRow(newDataRow, daCoverDataRows[returnCode],
            dataFileImport.importDb.importDbMd.arlCoverDataColumns,
            jalvelinDatabase.jalvelinDbMd.sdctJalvelinCoverMeasurementXMap);
          // The relation columns are copied after FillNewDataRow, so they overwrite any mapped
          // value with the same name.
          SetDataRelations(newDataRow, daCoverDataRows[returnCode]);

          // Species interest rules receive only the new row, without the import row.
          busRules.SpeciesMgtInterest(newDataRow);

          jalvelinDatabase.dtblJalvelinCoverMeasurement.Rows.Add(newDataRow);
          returnCode++;
        }
      }
      catch(Exception ex)
      {
        Trace.WriteLine(currMethod + ":" + ex.Message, ToString());
        variableCount = variableCount | 999;
      }
      //Process veg data...
      try
      {
        daCoverDataRows = dataFileImport.importDb.dtblCoverData.Select("DR_PTYPE = 'VEGCOV_DATA'");
        returnCode = 0;
        while(returnCode < daCoverDataRows.Length)
        {
          // Create a new DataRow.
          newDataRow = jalvelinDatabase.dtblJalvelinCoverMeasurement.NewRow();
          // Insert the appropriate values into the new DataRow.
          newDataRow = FillNewDataRow(
            newDataRow,
            daCoverDataRows[returnCode],
            dataFileImport.importDb.importDbMd.arlCoverDataColumns,
            jalvelinDatabase.jalvelinDbMd.sdctJalvelinCoverMeasurementXMap);
          SetDataRelations(newDataRow, daCoverDataRows[returnCode]);

          // Put the requisite unformatted fields into the new row.
          arrSearchString = new string[5];
          arrSearchString[0] = " DR_PTYPE = 'SETTING_DATA' ";
          arrSearchString[1] = " AND DR_AFFINITY = 'STAND'";
          arrSearchString[2] = " AND DR_UID = '";
          arrSearchString[3] = daCoverDataRows[returnCode]["DR_UID"].ToString();
          arrSearchString[4] = "'";

          // Veg rules need the setting's REGION_PROC, taken from the staged setting row with the
          // same DR_UID. That row exists only because MapSettingData ran first; without it the [0]
          // index throws and the veg pass stops with 999.
          macsType = this.jalvelinDatabase.dtblJalvelinSettingMeasurement.Select(string.Concat(arrSearchString))[0]["REGION_PROC"].ToString();
          
          this.busRules.VegMeas(newDataRow, daCoverDataRows[returnCode], macsType, this.arlVegUserFields);
          jalvelinDatabase.dtblJalvelinCoverMeasurement.Rows.Add(newDataRow);
          returnCode++;
        }
      }
      catch(Exception ex)
      {
        Trace.WriteLine(currMethod + ":" + ex.Message, this.ToString());
        variableCount = variableCount | 999;
      }
      // Process forest floor data...
      try
      {
        daCoverDataRows = dataFileImport.importDb.dtblCoverData.Select("DR_PTYPE = 'SURCOV_DATA'");
        returnCode = 0;
        while(returnCode < daCoverDataRows.Length)
        {
          newDataRow = jalvelinDatabase.dtblJalvelinCoverMeasurement.NewRow();
          newDataRow = FillNewDataRow(newDataRow, daCoverDataRows[returnCode],
            dataFileImport.importDb.importDbMd.arlCoverDataColumns,
            jalvelinDatabase.jalvelinDbMd.sdctJalvelinCoverMeasurementXMap);
          SetDataRelations(newDataRow, daCoverDataRows[returnCode]);
          busRules.SfcMeas(newDataRow, daCoverDataRows[returnCode]);
          jalvelinDatabase.dtblJalvelinCoverMeasurement.Rows.Add(newDataRow);
          returnCode++;
        }
      }
      catch(Exception ex)
      {
        Trace.WriteLine(currMethod + ":" + ex.Message, ToString());
        variableCount = variableCount | 999;
      }
      return variableCount;
    }

    /// <summary>
    /// Maps DNWDY_DATA rows into the staging down woody table through their column map and the
    /// DnwdyMeas rule. It returns 999 if any row throws, and the rows before that one stay staged.
    /// </summary>
    private int MapDnwdyMeas()
    {
      int returnCode;
      DataRow newDataRow;
      DataRow[] daDwdRows;
      int variableCount;
      string currMethod = "MapDnwdyMeas";

      variableCount = 0;
      try
      {
        daDwdRows = dataFileImport.importDb.dtblDnwdyMeas.Select("DR_PTYPE = 'DNWDY_DATA'");
        returnCode = 0;
        while(returnCode < daDwdRows.Length)
        {
          newDataRow = jalvelinDatabase.dtblJalvelinDnwdyMeasurement.NewRow();
          newDataRow = FillNewDataRow(newDataRow, daDwdRows[returnCode],
            dataFileImport.importDb.importDbMd.arlDnwdyMeasColumns,
            jalvelinDatabase.jalvelinDbMd.sdctJalvelinDnwdyMeasurementXMap);
          SetDataRelations(newDataRow, daDwdRows[returnCode]);
          busRules.DnwdyMeas(newDataRow, daDwdRows[returnCode]);
          jalvelinDatabase.dtblJalvelinDnwdyMeasurement.Rows.Add(newDataRow);
          returnCode++;
        }
      }
      catch(Exception ex)
      {
        Trace.WriteLine(currMethod + ":" + ex.Message, ToString());
        variableCount = variableCount | 999;
      }
      return variableCount;
    }

    /// <summary>
    /// Maps PLOT_HISTORY rows into the staging setting history table through the PlotHistory rule.
    /// It returns 0 or 999.
    /// </summary>
    private int MapPlotHistory()
    {
      int returnCode;
      DataRow newDataRow;
      DataRow[] daPlotHistoryRows;
      int variableCount;
      string currMethod = "MapPlotHistory";

      variableCount = 0;
      try
      {
        daPlotHistoryRows = dataFileImport.importDb.dtblPlotHistory.Select("DR_PTYPE = 'PLOT_HISTORY'");
        returnCode = 0;
        while(returnCode < daPlotHistoryRows.Length)
        {
          newDataRow = jalvelinDatabase.dtblJalvelinSettingHistory.NewRow();
          newDataRow = FillNewDataRow(newDataRow, daPlotHistoryRows[returnCode], dataFileImport.importDb.importDbMd.arlPlotHistoryColumns, jalvelinDatabase.jalvelinDbMd.sdctJalvelinSettingHistoryXMap);
          SetDataRelations(newDataRow, daPlotHistoryRows[returnCode]);
          busRules.PlotHistory(newDataRow, daPlotHistoryRows[returnCode]);
          jalvelinDatabase.dtblJalvelinSettingHistory.Rows.Add(newDataRow);
          returnCode++;
        }
      }
      catch(Exception ex)
      {
        Trace.WriteLine(currMethod + ":" + ex.Message, ToString());
        variableCount = variableCount | 999;
      }
      return variableCount;
    }

    /// <summary>
    /// Turns plot design rows into staging plot count rows. No column map is used: only the
    /// relation columns and busRules.PlotDesign fill them. LoadJalvelinSettingData later links
    /// these rows to a plot and a design.
    /// </summary>
    private int MapPlotDesign()
    {
      int returnCode;
      DataRow newDataRow;

      DataRow[] daPlotDesignRows;
      int variableCount;
      string currMethod = "MapPlotDesign";

      variableCount = 0;
      try
      {
        daPlotDesignRows = dataFileImport.importDb.dtblPlotDesign.Select("DR_AFFINITY = 'DESIGN'");
        returnCode = 0;
        while(returnCode < daPlotDesignRows.Length)
        {
          newDataRow = jalvelinDatabase.dtblJalvelinPlotCount.NewRow();
          SetDataRelations(newDataRow, daPlotDesignRows[returnCode]);
          // An empty CN marks the row as not yet stored.
          newDataRow["CN"] = "";

          busRules.PlotDesign(newDataRow, daPlotDesignRows[returnCode]);

          jalvelinDatabase.dtblJalvelinPlotCount.Rows.Add(newDataRow);
          returnCode++;
        }
      }
      catch(Exception ex)
      {
        Trace.WriteLine(currMethod + ":" + ex.Message, ToString());
        variableCount = variableCount | 999;
      }
      return variableCount;
    }

    /// <summary>
    /// One import table feeds two staging tables: DESIGN rows become sample designs and CRITERIA
    /// rows become selection criteria, each through its own column map. Both loops share one try
    /// block, so a throw in the design loop also skips the criteria loop.
    /// </summary>
    private int MapSettingDesign()
    {
      int returnCode;
      DataRow newDataRow;
      DataRow[] daSettingDesignRows;
      int variableCount;
      string currMethod = "MapSettingDesign";

      variableCount = 0;
      try
      {
        daSettingDesignRows = dataFileImport.importDb.dtblSettingDesign.Select("DR_AFFINITY = 'DESIGN'");
        returnCode = 0;
        while(returnCode < daSettingDesignRows.Length)
        {
          newDataRow = jalvelinDatabase.dtblJalvelinSampleDesign.NewRow();
          newDataRow = FillNewDataRow(newDataRow, daSettingDesignRows[returnCode],
            dataFileImport.importDb.importDbMd.arlSettingDesignColumns,
            jalvelinDatabase.jalvelinDbMd.sdctJalvelinSampleDesignXMap);
          SetDataRelations(newDataRow, daSettingDesignRows[returnCode]);

          jalvelinDatabase.dtblJalvelinSampleDesign.Rows.Add(newDataRow);
          returnCode++;
        }
        // Criteria rows keep the relation columns of their import row. LoadJalvelinSettingData
        // later uses DR_TAG, DR_PTYPE and DR_STYPE to tie each one to its design.
        daSettingDesignRows = dataFileImport.importDb.dtblSettingDesign.Select("DR_AFFINITY = 'CRITERIA'");
        returnCode = 0;
        while(returnCode < daSettingDesignRows.Length)
        {
          newDataRow = jalvelinDatabase.dtblJalvelinSelectionCriteria.NewRow();
          newDataRow = FillNewDataRow(newDataRow, daSettingDesignRows[returnCode],
            dataFileImport.importDb.importDbMd.arlSettingDesignColumns,
            jalvelinDatabase.jalvelinDbMd.sdctJalvelinSelectionCriteriaXMap);
          SetDataRelations(newDataRow, daSettingDesignRows[returnCode]);

          jalvelinDatabase.dtblJalvelinSelectionCriteria.Rows.Add(newDataRow);
          returnCode++;
        }
      }
      catch(Exception ex)
      {
        Trace.WriteLine(currMethod + ":" + ex.Message, ToString());
        variableCount = variableCount | 999;
      }
      return variableCount;
    }

    /// <summary>
    /// Maps SETTING_DATA rows to setting measurement rows, then PLOT_DATA rows to plot rows in the
    /// same table. Each row also gets a data code row when its USER_CODE is non-empty. Plot rules
    /// receive the plot's setting row from the import table as their third argument. The two passes
    /// have separate try blocks, so a setting failure does not stop the plot pass.
    /// </summary>
    private int MapSettingData()
    {
      DataRow newDataRow;
      int returnCode;
      DataRow[] daSettingDataRows;
      string userCode;
      int variableCount;
      DataRow[] selSet;
      string currMethod = "MapSettingData";

      variableCount = 0;
      try
      {
        daSettingDataRows = dataFileImport.importDb.dtblSettingData.Select("DR_PTYPE = 'SETTING_DATA'");
        returnCode = 0;
        while(returnCode < daSettingDataRows.Length)
        {
          newDataRow = jalvelinDatabase.dtblJalvelinSettingMeasurement.NewRow();
          newDataRow = FillNewDataRow(newDataRow, daSettingDataRows[returnCode],
            dataFileImport.importDb.importDbMd.arlSettingDataColumns,
            jalvelinDatabase.jalvelinDbMd.sdctJalvelinSettingMeasurementXMap);
          SetDataRelations(newDataRow, daSettingDataRows[returnCode]);
          // Settings take SETTING_ID from DR_SID, while plot rows below get an empty SETTING_ID.
          newDataRow["SETTING_ID"] = daSettingDataRows[returnCode]["DR_SID"].ToString();
          // The truncation rewrites the field itself, so every later row, and any later run, uses
          // the shortened value. A 20-character version keeps its first 15 characters.
          if(loaderVersion.Length > 15)
          {
            loaderVersion = loaderVersion.Substring(0, 15);
          }
          newDataRow["LOADER_VERSION"] = loaderVersion;
          if(collectorVersion.Length > 15)
          {
            collectorVersion = collectorVersion.Substring(0, 15);
          }
          newDataRow["COLLECTOR_VERSION"] = collectorVersion;
          busRules.Setting(newDataRow, daSettingDataRows[returnCode]);
          jalvelinDatabase.dtblJalvelinSettingMeasurement.Rows.Add(newDataRow);

          userCode = daSettingDataRows[returnCode]["USER_CODE"].ToString();
          if(userCode.Length != 0)
          {
            // A user code becomes its own data code row. It copies the setting's relation columns
            // and then overrides PTYPE to SETTING_UCODE and AFFINITY to STAND, the values that
            // LoadJalvelinSettingData selects on.
            newDataRow = jalvelinDatabase.dtblJalvelinDataCodeSetMeas.NewRow();
            newDataRow["DATA"] = userCode;
            SetDataRelations(newDataRow, daSettingDataRows[returnCode]);
            newDataRow["DR_PTYPE"] = "SETTING_UCODE";
            newDataRow["DR_AFFINITY"] = "STAND";
            jalvelinDatabase.dtblJalvelinDataCodeSetMeas.Rows.Add(newDataRow);
          }
          returnCode++;
        }
      }
      catch(Exception ex)
      {
        Trace.WriteLine(ex.Message, ToString());
        variableCount = variableCount | 999;
      }

      // Process plot data
      try
      {
        daSettingDataRows = dataFileImport.importDb.dtblSettingData.Select("DR_PTYPE = 'PLOT_DATA'");
        returnCode = 0;
        while(returnCode < daSettingDataRows.Length)
        {
          // selSet[0] assumes every plot's DR_UID has a setting row in the import table. A plot
          // without one throws and ends the plot pass with 999.
          selSet = dataFileImport.importDb.dtblSettingData.Select("DR_PTYPE = 'SETTING_DATA'" + " AND DR_UID = '" + daSettingDataRows[returnCode]["DR_UID"].ToString() + "'");
          newDataRow = jalvelinDatabase.dtblJalvelinSettingMeasurement.NewRow();
          newDataRow = FillNewDataRow(newDataRow, daSettingDataRows[returnCode],
            dataFileImport.importDb.importDbMd.arlSettingDataColumns,
            jalvelinDatabase.jalvelinDbMd.sdctJalvelinSettingMeasurementXMap);
          SetDataRelations(newDataRow, daSettingDataRows[returnCode]);
          // Plot rows are told apart from setting rows by their PTYPE and by this empty
          // SETTING_ID.
          newDataRow["SETTING_ID"] = "";
          busRules.Plot(newDataRow, daSettingDataRows[returnCode],selSet[0]);
          jalvelinDatabase.dtblJalvelinSettingMeasurement.Rows.Add(newDataRow);

          userCode = daSettingDataRows[returnCode]["USER_CODE"].ToString();
          if(userCode.Length != 0)
          {
            newDataRow = jalvelinDatabase.dtblJalvelinDataCodeSetMeas.NewRow();
            newDataRow["DATA"] = userCode;
            SetDataRelations(newDataRow, daSettingDataRows[returnCode]);
            newDataRow["DR_PTYPE"] = "PLOT_UCODE";
            newDataRow["DR_AFFINITY"] = "PLOT";
            jalvelinDatabase.dtblJalvelinDataCodeSetMeas.Rows.Add(newDataRow);
          }
          returnCode++;
        }
      }
      catch(Exception ex)
      {
        Trace.WriteLine(currMethod + ":" + ex.Message, ToString());
        variableCount = variableCount | 999;
      }
      return variableCount;
    }

    /// <summary>
    /// Maps STAND_DAMAGE rows into the staging setting disturbance table through the SettingDamage
    /// rule. It returns 0 or 999.
    /// </summary>
    private int MapSettingDamage()
    {
      DataRow newDataRow;
      int returnCode;
      DataRow[] daSettingDamageRows;
      int variableCount;
      string currMethod = "MapSettingDamage";

      variableCount = 0;
      try
      {
        daSettingDamageRows = dataFileImport.importDb.dtblStandDamage.Select("DR_PTYPE = 'STAND_DAMAGE'");
        returnCode = 0;
        while(returnCode < daSettingDamageRows.Length)
        {
          newDataRow = jalvelinDatabase.dtblJalvelinSettingDisturbance.NewRow();
          newDataRow = FillNewDataRow(newDataRow, daSettingDamageRows[returnCode],
            dataFileImport.importDb.importDbMd.arlStandDamageColumns,
            jalvelinDatabase.jalvelinDbMd.sdctJalvelinSettingDisturbanceXMap);
          SetDataRelations(newDataRow, daSettingDamageRows[returnCode]);
          busRules.SettingDamage(newDataRow);
          jalvelinDatabase.dtblJalvelinSettingDisturbance.Rows.Add(newDataRow);
          returnCode++;
        }
      }
      catch(Exception ex)
      {
        Trace.WriteLine(currMethod + ":" + ex.Message, ToString());
        variableCount = variableCount | 999;
      }
      return variableCount;
    }

    /// <summary>
    /// Maps TREE_DAMAGE rows and passes each one to its rule together with its staged tree, matched
    /// by UID, PID and TAG. Because the lookup reads the staging table, MapTreeMeasurement must
    /// have run first. A damage row with no staged tree throws at [0] and stops the pass with 999.
    /// </summary>
    private int MapTreeDamage()
    {
      DataRow newDataRow;
      int returnCode;
      DataRow[] daTreeDamageRows;
      int variableCount;
      DataRow[] selSet;
      string[] strSearchStr;
      string currMethod = "MapTreeDamage";

      variableCount = 0;

      try
      {
        daTreeDamageRows = dataFileImport.importDb.dtblTreeDamage.Select("DR_PTYPE = 'TREE_DAMAGE'");
        returnCode = 0;
        while(returnCode < daTreeDamageRows.Length)
        {
          newDataRow = jalvelinDatabase.dtblJalvelinTreeDisturbance.NewRow();
          newDataRow = FillNewDataRow(newDataRow, daTreeDamageRows[returnCode],
            dataFileImport.importDb.importDbMd.arlTreeDamageColumns,
            jalvelinDatabase.jalvelinDbMd.sdctJalvelinTreeDisturbanceXMap);
          SetDataRelations(newDataRow, daTreeDamageRows[returnCode]);
          strSearchStr = new string[7];
          strSearchStr[0] = "DR_UID = '";
          strSearchStr[1] = newDataRow["DR_UID"].ToString();
          strSearchStr[2] = "'\tAND DR_PID = '";
          strSearchStr[3] = newDataRow["DR_PID"].ToString();
          strSearchStr[4] = "'\tAND DR_PTYPE = 'TREE_DATA'\tAND DR_TAG = '";
          strSearchStr[5] = newDataRow["DR_TAG"].ToString();
          strSearchStr[6] = "'";
          // The filter is built from the new row's relation columns, so it depends on
          // SetDataRelations having run just above.
          selSet = jalvelinDatabase.dtblJalvelinTreeMeasurement.Select(string.Concat(strSearchStr));
          busRules.TreeDamage(newDataRow, selSet[0]);
          jalvelinDatabase.dtblJalvelinTreeDisturbance.Rows.Add(newDataRow);

          returnCode++;
        }
      }
      catch(Exception ex)
      {
        Trace.WriteLine(currMethod + ":" + ex.Message, ToString());
        variableCount = variableCount | 999;
      }
      return variableCount;
    }

    /// <summary>
    /// Maps TREE_DATA rows through the Tree rule and stages a TREE_UCODE data code row for each
    /// tree with a non-empty USER_CODE. It returns 0 or 999.
    /// </summary>
    private int MapTreeMeasurement()
    {
      DataRow newDataRow;
      int returnCode;
      DataRow[] daTreeDataRows;
      string userCode;
      int variableCount;
      string currMethod = "MapTreeMeasurement";

      variableCount = 0;

      try
      {
        daTreeDataRows = dataFileImport.importDb.dtblTreeMeas.Select("DR_PTYPE = 'TREE_DATA'");
        returnCode = 0;
        while(returnCode < daTreeDataRows.Length)
        {
          newDataRow = jalvelinDatabase.dtblJalvelinTreeMeasurement.NewRow();
          newDataRow = FillNewDataRow(newDataRow, daTreeDataRows[returnCode],
            dataFileImport.importDb.importDbMd.arlTreeMeasColumns,
            jalvelinDatabase.jalvelinDbMd.sdctJalvelinTreeMeasurementXMap);
          SetDataRelations(newDataRow, daTreeDataRows[returnCode]);

          busRules.Tree(newDataRow, daTreeDataRows[returnCode]);

          jalvelinDatabase.dtblJalvelinTreeMeasurement.Rows.Add(newDataRow);
          userCode = daTreeDataRows[returnCode]["USER_CODE"].ToString();

          if(userCode.Length != 0)
          {
            // The code row copies the tree's relation columns, so its DR_TAG and DR_PID match the
            // tree, which is how LoadJalvelinSettingData finds it. DR_STYPE is cleared.
            newDataRow = jalvelinDatabase.dtblJalvelinDataCodeTreeMeas.NewRow();
            SetDataRelations(newDataRow, daTreeDataRows[returnCode]);
            newDataRow["DR_PTYPE"] = "TREE_UCODE";
            newDataRow["DR_STYPE"] = "";
            newDataRow["DR_AFFINITY"] = "TREE";
            newDataRow["DATA"] = userCode;
            jalvelinDatabase.dtblJalvelinDataCodeTreeMeas.Rows.Add(newDataRow);
          }
          returnCode++;
        }
      }
      catch(Exception ex)
      {
        Trace.WriteLine(currMethod + ":" + ex.Message, ToString());
        variableCount = variableCount | 999;
      }
      return variableCount;
    }

    /// <summary>
    /// Maps WITNESS_TREE rows into the staging reference points table through the WitnessTree rule.
    /// It returns 0 or 999.
    /// </summary>
    private int MapWitnessTreeMeasurement()
    {
      int returnCode;
      DataRow newDataRow;
      DataRow[] daReferencePointsRows;
      int variableCount;
      string currMethod = "MapWitnessTreeMeasurement";

      variableCount = 0;
      try
      {
        daReferencePointsRows = dataFileImport.importDb.dtblReferencePoints.Select("DR_PTYPE = 'WITNESS_TREE'");
        returnCode = 0;
        while(returnCode < daReferencePointsRows.Length)
        {
          newDataRow = jalvelinDatabase.dtblJalvelinReferencePoints.NewRow();
          newDataRow = FillNewDataRow(newDataRow, daReferencePointsRows[returnCode],
            dataFileImport.importDb.importDbMd.arlReferencePointsColumns,
            jalvelinDatabase.jalvelinDbMd.sdctJalvelinReferencePointsXMap);
          SetDataRelations(newDataRow, daReferencePointsRows[returnCode]);
          busRules.WitnessTree(newDataRow, daReferencePointsRows[returnCode]);
          jalvelinDatabase.dtblJalvelinReferencePoints.Rows.Add(newDataRow);
          returnCode++;
        }
      }
      catch(Exception ex)
      {
        Trace.WriteLine(currMethod + ":" + ex.Message, ToString());
        variableCount = variableCount | 999;
      }
      return variableCount;
    }

    /// <summary>
    /// Maps FIRE_INFORMATION rows into the staging fire information table. No business rule is
    /// applied, and it returns 0 or 999.
    /// </summary>
    private int MapFireInfo()
    {
      int returnCode;
      DataRow newDataRow;
      DataRow[] daFireInformationRows;
      int variableCount;
      string currMethod = "MapFireInfo";

      variableCount = 0;
      try
      {
        daFireInformationRows = dataFileImport.importDb.dtblFireInformation.Select("DR_PTYPE = 'FIRE_INFORMATION'");
        returnCode = 0;
        while(returnCode < daFireInformationRows.Length)
        {
          newDataRow = jalvelinDatabase.dtblJalvelinFireInfo.NewRow();
          newDataRow = FillNewDataRow(newDataRow, daFireInformationRows[returnCode],
            dataFileImport.importDb.importDbMd.arlFireInformationColumns,
            jalvelinDatabase.jalvelinDbMd.sdctJalvelinFireInfoXMap);
          SetDataRelations(newDataRow, daFireInformationRows[returnCode]);

          jalvelinDatabase.dtblJalvelinFireInfo.Rows.Add(newDataRow);
          returnCode++;
        }
      }
      catch(Exception ex)
      {
        Trace.WriteLine(currMethod + ":" + ex.Message, ToString());
        variableCount = variableCount | 999;
      }
      return variableCount;
    }

    /// <summary>
    /// Maps FIRE_OBSERVATION rows into the staging fire details table. No business rule is applied,
    /// and it returns 0 or 999.
    /// </summary>
    private int MapFireDetails()
    {
      int returnCode;
      DataRow newDataRow;
      DataRow[] daFireDetailsRows;
      int variableCount;
      string currMethod = "MapFireDetails";

      variableCount = 0;
      try
      {
        daFireDetailsRows = dataFileImport.importDb.dtblFireObservation.Select("DR_PTYPE = 'FIRE_OBSERVATION'");
        returnCode = 0;
        while(returnCode < daFireDetailsRows.Length)
        {
          newDataRow = jalvelinDatabase.dtblJalvelinFireDetails.NewRow();
          newDataRow = FillNewDataRow(newDataRow, daFireDetailsRows[returnCode],
            dataFileImport.importDb.importDbMd.arlFireObservationColumns,
            jalvelinDatabase.jalvelinDbMd.sdctJalvelinFireDetailsXMap);
          SetDataRelations(newDataRow, daFireDetailsRows[returnCode]);

          jalvelinDatabase.dtblJalvelinFireDetails.Rows.Add(newDataRow);
          returnCode++;
        }
      }
      catch(Exception ex)
      {
        Trace.WriteLine(currMethod + ":" + ex.Message, ToString());
        variableCount = variableCount | 999;
      }
      return variableCount;
    }

    /// <summary>
    /// Writes the load report to a fixed path. The report lists every staged setting, any operation
    /// messages, the row errors of each staging table that has them, and a summary of unloaded
    /// settings. It returns 999 when any table has errors and 0 otherwise. The tables are checked
    /// only when the DataSet as a whole reports errors.
    /// </summary>
    private int WriteLoadReport(string importDataPath)
    {
      int e = 0;
      DataRow[] daSettingRows;

      this.report = new LoadErrorReport();
      this.report.set_ApplicationVersion (this.applicationVersion);

      // The report always goes to the same file under C:\Exams\DbLoaderFiles, and the import path
      // is passed along for the report to show.
      this.report.Initialize("C:\\Exams\\DbLoaderFiles\\LoadErrorReport.txt", importDataPath);
      daSettingRows = this.jalvelinDatabase.dtblJalvelinSettingMeasurement.Select("DR_PTYPE = 'SETTING_DATA'" +
        " AND DR_AFFINITY = 'STAND'");
      this.report.WriteLoadSummary(daSettingRows);

      if(arlOperationErrorList.Count > 0)
      {
        this.report.WriteOperationErrors(arlOperationErrorList);
      }
      // The DataSet's HasErrors is true when any of its tables has row errors, such as those set
      // by SetColumnError in the cover and tree checks.
      if(this.jalvelinDatabase.dsetJalvelin.HasErrors)
      {
        if(this.jalvelinDatabase.dtblJalvelinCoverMeasurement.HasErrors)
        {
          this.report.WriteLoadErrors(this.jalvelinDatabase.dtblJalvelinCoverMeasurement);
          // The first hit assigns 999 and later hits OR in 999, so the result is 999 however many
          // tables have errors.
          e = 999;
        }
        if(this.jalvelinDatabase.dtblJalvelinDataCodeSetMeas.HasErrors)
        {
          this.report.WriteLoadErrors(this.jalvelinDatabase.dtblJalvelinDataCodeSetMeas);
          e  = e | 999;
        }
        if(this.jalvelinDatabase.dtblJalvelinDataCodeTreeMeas.HasErrors)
        {
          this.report.WriteLoadErrors(this.jalvelinDatabase.dtblJalvelinDataCodeTreeMeas);
          e = e | 999;
        }
        if(this.jalvelinDatabase.dtblJalvelinDnwdyMeasurement.HasErrors)
        {
          this.report.WriteLoadErrors(this.jalvelinDatabase.dtblJalvelinDnwdyMeasurement);
          e = e | 999;
        }
        if(this.jalvelinDatabase.dtblJalvelinPlotCount.HasErrors)
        {
          this.report.WriteLoadErrors(this.jalvelinDatabase.dtblJalvelinPlotCount);
          e = e | 999;
        }
        if(this.jalvelinDatabase.dtblJalvelinSampleDesign.HasErrors)
        {
          this.report.WriteLoadErrors(this.jalvelinDatabase.dtblJalvelinSampleDesign);
          e = e | 999;
        }
        if(this.jalvelinDatabase.dtblJalvelinSelectionCriteria.HasErrors)
        {
          this.report.WriteLoadErrors(this.jalvelinDatabase.dtblJalvelinSelectionCriteria);
          e = e | 999;
        }
        if(this.jalvelinDatabase.dtblJalvelinSettingDisturbance.HasErrors)
        {
          this.report.WriteLoadErrors(this.jalvelinDatabase.dtblJalvelinSettingDisturbance);
          e = e | 999;
        }
        if(this.jalvelinDatabase.dtblJalvelinTreeDisturbance.HasErrors)
        {
          this.report.WriteLoadErrors(this.jalvelinDatabase.dtblJalvelinTreeDisturbance);
          e = e | 999;
        }
        if(this.jalvelinDatabase.dtblJalvelinSettingHistory.HasErrors)
        {
          this.report.WriteLoadErrors(this.jalvelinDatabase.dtblJalvelinSettingHistory);
          e = e | 999;
        }
        if(this.jalvelinDatabase.dtblJalvelinSettingMeasurement.HasErrors)
        {
          this.report.WriteLoadErrors(this.jalvelinDatabase.dtblJalvelinSettingMeasurement);
          e = e | 999;
        }
        if(this.jalvelinDatabase.dtblJalvelinTreeMeasurement.HasErrors)
        {
          this.report.WriteLoadErrors(this.jalvelinDatabase.dtblJalvelinTreeMeasurement);
          e = e | 999;
        }
        if(this.jalvelinDatabase.dtblJalvelinReferencePoints.HasErrors)
        {
          this.report.WriteLoadErrors(this.jalvelinDatabase.dtblJalvelinReferencePoints);
          e = e | 999;
        }
      }
      // The unloaded summary reads the same setting rows as the load summary, after the load has
      // set their DR_STATUS.
      this.report.WriteUnloadedSummary(daSettingRows);
      this.report.Close();
      return e;
    }
    /// <summary>
    /// Shared body of the five RowUpdated handlers. After a successful insert of a row whose CN is
    /// still the empty string, it copies the key from the adapter's output parameter into the row.
    /// That way a child can read its parent's CN as soon as the parent's Update returns. Rows with
    /// errors, other update statuses or an already filled CN are left as they are. Only the
    /// adapters wired in SetJalvelinRowUpdatedEventHandler get this, so only their tables can serve as
    /// parents in LoadJalvelinSettingData.
    /// </summary>
    private void GetUpdatedRowCn(OracleParameter oracleCN, OracleRowUpdatedEventArgs args)
    {
      // See http://download.microsoft.com/documents/uk/enterprise/Implementing-generated-Primary-Keys-using-Oracle-with-     Microsoft-dotnet.doc
      string lastInsertCn = null;
      // The exception is kept only for its message; the handler never rethrows, so a failure here
      // cannot stop the adapter's Update.
      Exception ex = null;
      string currMethod = "GetUpdatedRowCn";

      lastInsertCn = string.Empty;
      try
      {
        // A row whose insert failed gets no CN, so its children keep an empty parent key.
        if(args.Status != UpdateStatus.ErrorsOccurred)
        {
          if(args.Status == UpdateStatus.Continue)
          {
            //'autonumber' field is Oracle CN is null when insert has been done;
            // we can retrieve it from our output parameter
            if(args.StatementType == StatementType.Insert &&
              args.Row["CN"] == (object)string.Empty)
            {
              // The output parameter holds the CN returned by this row's insert. It is read before
              // the adapter moves on to the next row, whose insert overwrites it.
              lastInsertCn = oracleCN.Value.ToString();
              args.Row["CN"] = lastInsertCn;
            }
          }
        }
      }
      catch(Exception exp)
      {
        ex = exp;
        // A failure is only traced, and the row keeps whatever CN it had.
        Trace.WriteLine(currMethod + ":" + ex.Message, this.ToString());
      }
    }

    /// <summary>
    /// Looks up the stored CN for a fire ID. It returns the empty string if the query throws.
    /// </summary>
    private string GetFireInfoCn(string FireID)
    {
      OracleCommand cmd;
      string outputValue = null;
      string sql;
      string currMethod = "GetFireInfoCn";
      Exception ex = null;

      outputValue = string.Empty;
      sql = "SELECT FIRE_INFO_CN FROM FS_NRIS_FSVEG.JALVELIN_FIRE_INFO WHERE FIRE_ID = :fireId";
      try
      {
        cmd = new OracleCommand(sql, dbConn);
        cmd.BindByName = true;
        cmd.Parameters.Add("fireId", FireID);
        // DbExecuteScalar receives the method name, which it can use in its own messages.
        outputValue = DbExecuteScalar(this.dbConn, cmd, currMethod);
      }
      catch(Exception exp)
      {
        ex = exp;
        Trace.WriteLine(currMethod + ":" + ex.Message, ToString());
      }
      return outputValue;
    }

    /// <summary>
    /// Points every adapter command at dbConn and adds an Int64 output parameter named :oracleCN to
    /// the five insert commands whose keys are copied back. It must run after dbConn is set and
    /// before any Update. A failure is only traced, so later Updates may run without a connection.
    /// </summary>
    private void SetJalvelinDataAdapterConnection()
    {
      string currMethod = "SetJalvelinDataAdapterConnection";
      try
      {
        // Only the insert commands need a connection for the loads here, plus the delete commands
        // of the setting and fire adapters.
        this.jalvelinDatabase.dadpJalvelinCoverMeasurement.InsertCommand.Connection = this.dbConn;
        this.jalvelinDatabase.dadpJalvelinDataCodeSetMeas.InsertCommand.Connection = this.dbConn;
        this.jalvelinDatabase.dadpJalvelinDataCodeTreeMeas.InsertCommand.Connection = this.dbConn;
        this.jalvelinDatabase.dadpJalvelinDnwdyMeasurement.InsertCommand.Connection = this.dbConn;
        this.jalvelinDatabase.dadpJalvelinPlotCount.InsertCommand.Connection = this.dbConn;
        this.jalvelinDatabase.dadpJalvelinSampleDesign.InsertCommand.Connection = this.dbConn;
        this.jalvelinDatabase.dadpJalvelinSelectionCriteria.InsertCommand.Connection = this.dbConn;
        this.jalvelinDatabase.dadpJalvelinSettingDisturbance.InsertCommand.Connection = this.dbConn;
        this.jalvelinDatabase.dadpJalvelinSettingHistory.InsertCommand.Connection = this.dbConn;
        this.jalvelinDatabase.dadpJalvelinSettingMeasurement.InsertCommand.Connection = this.dbConn;
        this.jalvelinDatabase.dadpJalvelinTreeDisturbance.InsertCommand.Connection = this.dbConn;
        this.jalvelinDatabase.dadpJalvelinTreeMeasurement.InsertCommand.Connection = this.dbConn;
        this.jalvelinDatabase.dadpJalvelinReferencePoints.InsertCommand.Connection = this.dbConn;
        this.jalvelinDatabase.dadpJalvelinSettingMeasurement.DeleteCommand.Connection = this.dbConn;
        this.jalvelinDatabase.dadpJalvelinFireInfo.InsertCommand.Connection = this.dbConn;
        this.jalvelinDatabase.dadpJalvelinFireInfo.DeleteCommand.Connection = this.dbConn;
        this.jalvelinDatabase.dadpJalvelinFireDetails.InsertCommand.Connection = this.dbConn;
        this.jalvelinDatabase.dadpJalvelinFireDetails.DeleteCommand.Connection = this.dbConn;

        // Each output parameter is also kept in a field, because the matching RowUpdated handler
        // reads its Value after every insert on that adapter.
        OracleParameter setOPC = new OracleParameter(":oracleCN", OracleDbType.Int64);
        this.settingCN = setOPC;
        setOPC.Direction = ParameterDirection.Output;
        this.jalvelinDatabase.dadpJalvelinSettingMeasurement.InsertCommand.Parameters.Add(this.settingCN);

        OracleParameter covOPC = new OracleParameter(":oracleCN", OracleDbType.Int64);
        this.coverCN = covOPC;
        covOPC.Direction = ParameterDirection.Output;
        this.jalvelinDatabase.dadpJalvelinCoverMeasurement.InsertCommand.Parameters.Add(this.coverCN);

        OracleParameter sampOPC = new OracleParameter(":oracleCN", OracleDbType.Int64);
        this.sampleCN = sampOPC;
        sampOPC.Direction = ParameterDirection.Output;
        this.jalvelinDatabase.dadpJalvelinSampleDesign.InsertCommand.Parameters.Add(this.sampleCN);

        OracleParameter selOPC = new OracleParameter(":oracleCN", OracleDbType.Int64);
        this.selcritCN = selOPC;
        selOPC.Direction = ParameterDirection.Output;
        this.jalvelinDatabase.dadpJalvelinSelectionCriteria.InsertCommand.Parameters.Add(this.selcritCN);

        OracleParameter treOPC = new OracleParameter(":oracleCN", OracleDbType.Int64);
        this.treeCN = treOPC;
        treOPC.Direction = ParameterDirection.Output;
        this.jalvelinDatabase.dadpJalvelinTreeMeasurement.InsertCommand.Parameters.Add(this.treeCN);
      }

      catch(Exception ex)
      {
        Trace.WriteLine(currMethod + ":" + ex.Message, ToString());
      }
    }

    /// <summary>
    /// Subscribes the five handlers that copy keys back. += adds a new subscription on every call;
    /// after a second call each handler runs twice per row, and the second run finds CN already
    /// filled and leaves it.
    /// </summary>
    private void SetJalvelinRowUpdatedEventHandler()
    {
      Exception ex = null;
      string currMethod = "SetJalvelinRowUpdatedEventHandler";

      try
      {
        // Only these five tables get generated keys copied back into their rows. Plot count,
        // disturbance, history, data code, reference point and down woody rows are never read as
        // parents in LoadJalvelinSettingData, so their CN is not needed locally.
        this.jalvelinDatabase.dadpJalvelinSampleDesign.RowUpdated += new OracleRowUpdatedEventHandler(this.JalvelinSampleDesign_OnRowUpdated);
        this.jalvelinDatabase.dadpJalvelinSelectionCriteria.RowUpdated += new OracleRowUpdatedEventHandler(this.JalvelinSelectionCriteria_OnRowUpdated);
        this.jalvelinDatabase.dadpJalvelinSettingMeasurement.RowUpdated += new OracleRowUpdatedEventHandler(this.JalvelinSettingMeasurement_OnRowUpdated);
        this.jalvelinDatabase.dadpJalvelinTreeMeasurement.RowUpdated += new OracleRowUpdatedEventHandler(this.JalvelinTreeMeasurement_OnRowUpdated);
        this.jalvelinDatabase.dadpJalvelinCoverMeasurement.RowUpdated += new OracleRowUpdatedEventHandler(this.JalvelinCoverMeasurement_OnRowUpdated);
      }
      catch(Exception exp)
      {
        ex = exp;
        Trace.WriteLine(currMethod + ":" + ex.Message, ToString());
      }
    }
    /// <summary>
    /// Reads PK_SUFFIX from THIS_DB_INSTANCE into thisDbInstanceIdPkSuffix. A failure on a closed
    /// connection is rethrown; other failures are traced and leave the suffix empty.
    /// </summary>
    private void GetThisDbInstancePkSuffix()
    {
      OracleCommand cmd = null;
      Exception ex = null;
      string currMethod = "GetThisDbInstancePkSuffix";

      this.thisDbInstanceIdPkSuffix = string.Empty;
      try
      {
        cmd = new OracleCommand("SELECT PK_SUFFIX FROM THIS_DB_INSTANCE");
        cmd.BindByName = true;
        cmd.Connection = this.dbConn;
        this.thisDbInstanceIdPkSuffix = DbExecuteScalar(this.dbConn, cmd, "");
      }
      catch(Exception exp)
      {
        ex = exp;
        if(dbConn.State == ConnectionState.Closed)
        {
          // The bare throw rethrows the original exception with its stack, so the caller sees the
          // network failure itself.
          throw;
        }
        Trace.WriteLine(currMethod + ":" + ex.Message, this.ToString());
      }
    }

    /// <summary>
    /// Runs before cover rows are inserted and gives a plot's surface cover rows and veg cover rows
    /// their SELCRIT_CN from the setting's criteria rows. Surface cover needs exactly one
    /// SURCOV_DESIGN criteria row; veg cover takes the first of any VEGCOV_DESIGN rows. A missing
    /// or ambiguous match puts a column error on the first cover row and returns 999. A plot with
    /// no rows of a kind also returns 999, and missing surface rows switch processSfcMeas off.
    /// </summary>
    private int SetSfcMeasSelcritCn(string thisUniqueSettingId, string thisPlotId)
    {
      DataRow[] sfcMeasRows;
      DataRow[] selcritRows;
      int returnCode;
      string nullErrorMessage;

      string[] strSearchStr0;
      string[] strSearchStr1;
      string[] strSearchStr2;
      string[] strSearchStr3;
      string[] strSearchStr4;
      string[] strSearchStr5;

      string currMethod = "SetSfcMeasSelcritCn";

      returnCode = 0;

      try
      {
        strSearchStr0 = new string[6];
        strSearchStr0[0] = "\tDR_PTYPE = 'SURCOV_DATA'";
        strSearchStr0[1] = "\tAND DR_UID = '";
        strSearchStr0[2] = thisUniqueSettingId;
        strSearchStr0[3] = "'\tAND DR_PID = '";
        strSearchStr0[4] = thisPlotId;
        strSearchStr0[5] = "'";
        sfcMeasRows = jalvelinDatabase.dtblJalvelinCoverMeasurement.Select(string.Concat(strSearchStr0));

        if(sfcMeasRows.Length > 0)
        {
          strSearchStr1 = new string[5];
          strSearchStr1[0] = "\tDR_PTYPE = 'SURCOV_DESIGN'";
          strSearchStr1[1] = "\tAND DR_AFFINITY = 'CRITERIA'";
          strSearchStr1[2] = "\tAND DR_UID = '";
          strSearchStr1[3] = thisUniqueSettingId;
          strSearchStr1[4] = "'";
          selcritRows = jalvelinDatabase.dtblJalvelinSelectionCriteria.Select(string.Concat(strSearchStr1));
          // Every surface row of the plot takes the single criteria row's CN. That CN was filled
          // by the RowUpdated handler when the criteria were inserted earlier in
          // LoadJalvelinSettingData.
          if(selcritRows.Length == 1)
          {
            int sfcIdx = 0;
            while(sfcIdx < sfcMeasRows.Length)
            {
              // Only one SELCRIT, so this must be the one needed.
              sfcMeasRows[sfcIdx]["SELCRIT_CN"] = selcritRows[0]["CN"];
              sfcIdx++;
            }
          }
          else
          {
            // Trap our 'no match' error and log it...
            nullErrorMessage = "Surface Cover: Invalid Sample Design or Selection Criteria.";
            // The error is attached to the first surface row only. It shows in WriteLoadReport
            // through the cover table's HasErrors.
            sfcMeasRows[0].SetColumnError("SELCRIT_CN", nullErrorMessage);
            returnCode = 999;
          }
        }
        else
        {
          // Switching the flag off here affects the caller's plot loop, which reads
          // processSfcMeas.
          processSfcMeas = false;
          strSearchStr2 = new string[5];
          strSearchStr2[0] = thisUniqueSettingId;
          strSearchStr2[1] = ", ";
          strSearchStr2[2] = thisPlotId;
          strSearchStr2[3] = ": ";
          strSearchStr2[4] = "Surface Cover: Invalid data - no records";
          Trace.WriteLine(string.Concat(strSearchStr2));
          returnCode = 999;
        }

        // Now do the VEG selection criteria.
        strSearchStr3 = new string[6];
        strSearchStr3[0] = "\tDR_PTYPE = 'VEGCOV_DATA'";
        strSearchStr3[1] = "\tAND DR_UID = '";
        strSearchStr3[2] = thisUniqueSettingId;
        strSearchStr3[3] = "'\tAND DR_PID = '";
        strSearchStr3[4] = thisPlotId;
        strSearchStr3[5] = "'";
        sfcMeasRows = jalvelinDatabase.dtblJalvelinCoverMeasurement.Select(string.Concat(strSearchStr3));
        if(sfcMeasRows.Length > 0)
        {
          strSearchStr4 = new string[5];
          strSearchStr4[0] = "\tDR_PTYPE = 'VEGCOV_DESIGN'";
          strSearchStr4[1] = "\tAND DR_AFFINITY = 'CRITERIA'";
          strSearchStr4[2] = "\tAND DR_UID = '";
          strSearchStr4[3] = thisUniqueSettingId;
          strSearchStr4[4] = "'";
          selcritRows = jalvelinDatabase.dtblJalvelinSelectionCriteria.Select(string.Concat(strSearchStr4));
          // Unlike surface cover, any number of veg criteria rows above zero is accepted, and the
          // first one is used for every veg row of the plot.
          if(selcritRows.Length > 0)
          {
            int vegIdx = 0;
            while(vegIdx < sfcMeasRows.Length)
            {
              sfcMeasRows[vegIdx]["SELCRIT_CN"] = selcritRows[0]["CN"];
              vegIdx++;
            }
          }
          else
          {
            // Trap our 'no match' error and log it...
            nullErrorMessage = "Veg Composition: Invalid Sample Design or Selection Criteria.";
            sfcMeasRows[0].SetColumnError("SELCRIT_CN", nullErrorMessage);
            returnCode = 999;
          }
        }
        else
        {
          strSearchStr5 = new string[5];
          strSearchStr5[0] = thisUniqueSettingId;
          strSearchStr5[1] = ", ";
          strSearchStr5[2] = thisPlotId;
          strSearchStr5[3] = ": ";
          strSearchStr5[4] = "Veg Composition: Invalid data - no records";
          Trace.WriteLine(string.Concat(strSearchStr5));
          returnCode = 999;
        }
      }
      catch(Exception ex)
      {
        Trace.WriteLine(currMethod + ":" + ex.Message, ToString());
      }
      return returnCode;
    }
    /// <summary>
    /// Runs the database-side criteria assignment, first for trees and then for veg cover, inside
    /// the setting's transaction and after all rows are inserted. The tree result is assigned and
    /// the veg result ORed in. An exception from either call is only traced, and the code reached
    /// so far is returned.
    /// </summary>
    private int PostProcessData(string thisUniqueSettingId, OracleTransaction trans)
    {
      int returnCode;
      string currMethod = "PostProcessData";

      returnCode = 0;
      try
      {
        // Each step runs only for components the setting sampled, using the flags set earlier in
        // LoadJalvelinSettingData.
        if(processTreeMeas == true)
        {
          returnCode = this.CallSPTreeSelcritByTree(thisUniqueSettingId, trans);
        }
        if(processVegMeas == true)
        {
          returnCode = returnCode | this.CallSFCoverSelcritByCover(thisUniqueSettingId, trans);
        }
      }
      catch(Exception ex)
      {
        Trace.WriteLine(currMethod + ":" + ex.Message, ToString());
      }
      return returnCode;
    }

    /// <summary>
    /// Asks whether an already stored measurement may be replaced. It looks for a stored CN by
    /// setting ID, date, measurement number, purpose, the four design columns and location. No
    /// match returns true. With a match it checks the spatial link status and returns false if the
    /// setting is linked; otherwise it returns true only when the user answers Yes. Query errors on
    /// an open connection show a message and return false.
    /// </summary>
    private Boolean ReloadExistingSetting(string thisUniqueSettingId)
    {
      DataRow[] daSettingMeasurementRows;
      string settingId = null;
      string measurementNumber = null;
      string measurementDate;
      string siteClass;
      string purposeCode;
      string examLevel;
      string message;
      string msg = null;
      string[] opMsg = new string[5];
      string[] appInfo;
      string[] appInfoMessage;
      string currCMethod = "ReloadExistingSetting";
      string cn = null;
      DialogResult dlgResult = DialogResult.None;
      Exception ex = null;
      object rtnVal;
			object spValue;
      int retr;

      settingId = string.Empty;
      measurementNumber = string.Empty;
      cn = string.Empty;
      spValue = new object();
      try
      {
        selectCmd.Connection = this.dbConn;
        daSettingMeasurementRows = jalvelinDatabase.dtblJalvelinSettingMeasurement.Select("\tDR_PTYPE = 'SETTING_DATA' AND DR_AFFINITY = 'STAND'" + "\tAND DR_UID = '" + thisUniqueSettingId + "'");
        measurementDate = daSettingMeasurementRows[0]["MEASUREMENT_DATE"].ToString();
        settingId = thisUniqueSettingId.Substring (0, thisUniqueSettingId.LastIndexOf ('_'));
        // For "S123_2", settingId is "S123" and measurementNumber is "2". The query itself binds
        // MEASUREMENT_NO from the staged row; this value only appears in messages.
        measurementNumber = thisUniqueSettingId.Substring(thisUniqueSettingId.LastIndexOf('_') + 1);
        siteClass = daSettingMeasurementRows[0]["SAMPLE_DESIGN_SC"].ToString();
        
        // Fire back a query to see if it already exists in FSVeg Oracle db...
        selectCmd.CommandText = "SELECT CN FROM JALVELIN_SETTING_MEASUREMENTS WHERE SETTING_ID = :settingId" +
          " AND MEASUREMENT_DATE = TO_DATE(:measurementDate,'DD-MM-YY')" +
          "\tAND MEASUREMENT_NO = :measurementNo" +
          "\tAND (PURPOSE_CODE IS NULL" +
          "\tOR PURPOSE_CODE = :purposeCode) AND SAMPLE_DESIGN_DW = :sampleDesignDw" +
          "\tAND SAMPLE_DESIGN_SC = :sampleDesignSc" +
          "\tAND SAMPLE_DESIGN_TREE = :sampleDesignTree" +
          "\tAND SAMPLE_DESIGN_VEG = :sampleDesignVeg" +
          "  AND LOCATION = :location";
        selectCmd.Parameters.Clear();
        selectCmd.Parameters.Add("settingId", settingId);
        selectCmd.Parameters.Add("measurementDate", measurementDate);
        selectCmd.Parameters.Add("measurementNo", daSettingMeasurementRows[0]["MEASUREMENT_NO"].ToString());
        selectCmd.Parameters.Add("purposeCode", daSettingMeasurementRows[0]["PURPOSE_CODE"].ToString());
        selectCmd.Parameters.Add("sampleDesignDw", daSettingMeasurementRows[0]["SAMPLE_DESIGN_DW"].ToString());
        selectCmd.Parameters.Add("sampleDesignSc", daSettingMeasurementRows[0]["SAMPLE_DESIGN_SC"].ToString());
        selectCmd.Parameters.Add("sampleDesignTree", daSettingMeasurementRows[0]["SAMPLE_DESIGN_TREE"].ToString());
        selectCmd.Parameters.Add("sampleDesignVeg", daSettingMeasurementRows[0]["SAMPLE_DESIGN_VEG"].ToString());
        selectCmd.Parameters.Add("location", daSettingMeasurementRows[0]["LOCATION"].ToString());

        try
        {
          // ExecuteScalar returns null when no stored row matches, and the method then falls
          // through to return true.
          rtnVal = selectCmd.ExecuteScalar();

          spValue = new object();
          spValue = selectCmd.RowSize;

          if(rtnVal != null)
					{
						// The setting/measurement number already exists in FSVeg Oracle, so we need to check its spatial status.
            cn = rtnVal.ToString();
						Trace.WriteLine(settingId + " - " + measurementNumber + " already exists in FSVeg.");
						outputWnd.AppendText(settingId + " - " + measurementNumber + " already exists in FSVeg." + "\r\n");

            purposeCode = daSettingMeasurementRows[0]["PURPOSE_CODE"].ToString();
            examLevel = daSettingMeasurementRows[0]["SAMPLE_DESIGN_TREE"].ToString() +
              daSettingMeasurementRows[0]["SAMPLE_DESIGN_VEG"].ToString() +
              daSettingMeasurementRows[0]["SAMPLE_DESIGN_DW"].ToString() +
              daSettingMeasurementRows[0]["SAMPLE_DESIGN_SC"].ToString();

			      // The date is parsed with the current culture and shown in MM/dd/yyyy form in
			      // the dialog, so day 5 of month 3 reads 03/05 followed by the year.
			      DateTime txtmdate = DateTime.Parse (measurementDate);
            measurementDate = txtmdate.ToString ("MM/dd/yyyy", System.Globalization.DateTimeFormatInfo.InvariantInfo);

            dlgResult = DialogResult.None;
            message = "Setting  " + settingId + "  exists in FSVeg\n" +
              "\n   with Measurement Date = " + measurementDate +
              "\n   with Measurement Number = " + daSettingMeasurementRows[0]["MEASUREMENT_NO"].ToString() +
              "\n   and Exam Level = " + examLevel +
              "\n   and Purpose Code = " + purposeCode +
              "\n\nDo you want to delete and reload?";

            // Link check.
            CallSPExamSpatiallyLinked(cn);

            // examSpatiallyLinked is set only when CallSPExamSpatiallyLinked succeeds. If that
            // call fails, the value from an earlier call decides this test.
            if (examSpatiallyLinked.StartsWith(linkedExam))
            {
              // Inform the user they must unlink this combination before continuing....
              msg = "The setting with same meas. date already exists in fsveg, and is spatially linked.  Settings must be unlinked in order to delete the setting during a reload.";
              message = "Setting  " + settingId + "  exists in FSVeg\n" +
                "\n   with Measurement Date = " + measurementDate +
                "\n   and Exam Level = " + examLevel +
                "\n   and Purpose Code = " + purposeCode +
                "\n\n" + msg;
              
              // A linked setting cannot be reloaded. The user gets an information box with an OK
              // button, the refusal is added to arlOperationErrorList, and false is returned.
              dlgResult = System.Windows.Forms.MessageBox.Show(message, "Setting is Spatially Linked - Cannot reload!", 
                MessageBoxButtons.OK, MessageBoxIcon.Question);

              Trace.WriteLine(settingId + " - " + measurementNumber + msg);
              opMsg[0] = settingId;
              opMsg[1] = " - ";
              opMsg[2] = measurementNumber;
              opMsg[3] = " ";
              opMsg[4] = msg;
              outputWnd.AppendText(string.Concat(opMsg));
              outputWnd.AppendText("\r\n");
              arlOperationErrorList.Add(string.Concat(opMsg));
              return false;
            }

            // Yes returns true, meaning delete and reload. No returns false and writes the
            // cancellation to the text box, but not to the error list.
            dlgResult = System.Windows.Forms.MessageBox.Show(message, "Setting Exists in FSVeg - confirm delete and reload!", 
                                           MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            if(dlgResult==DialogResult.Yes)
            {
              return true;
            }
            else
            {
              Trace.WriteLine(settingId + " - " + measurementNumber + " user canceled reload.");
              opMsg[0] = settingId;
              opMsg[1] = " - ";
              opMsg[2] = measurementNumber;
              opMsg[3] = " user canceled reload.";
              opMsg[4] = "\r\n";
              outputWnd.AppendText(string.Concat(opMsg));
              return false;
            }
          }
        }
        catch(Exception exp)
        {
          ex = exp;

          // A closed connection is rethrown to the outer catch. Other errors report that the
          // setting cannot be deleted and cancel its reload.
          if(dbConn.State == ConnectionState.Closed)
          {
            throw;
          }
          Trace.WriteLine(currCMethod + ":" + ex.Message, ToString());
					appInfo = new string[6] {"\r\n\r\n", " Errors deleting Setting ID: ", settingId,
											  " - ", measurementNumber, " ... reload canceled.\r\n\r\n Please contact an FSVeg Wizard and have them delete this setting for you.\r\n\r\n"};
					Trace.WriteLine(string.Concat(appInfo));

					appInfo = new string[7] {"\r\n\r\n", " Errors deleting Setting ID: ", settingId,
											  " - ", measurementNumber, " ... reload canceled.", "\r\n\r\n Please contact an FSVeg Wizard and have them delete this setting for you.\r\n\r\n"};
					outputWnd.AppendText(string.Concat(appInfo));

          appInfoMessage = new string[5];
          appInfoMessage[0] = "Errors deleting Setting ID: ";
          appInfoMessage[1] = settingId;
          appInfoMessage[2] = " - ";
          appInfoMessage[3] = measurementNumber;
          appInfoMessage[4] = " ... reload canceled.\r\n\r\nPlease contact an FSVeg Wizard and have them delete this setting for you.\r\n\r\n";
          message = string.Concat(appInfoMessage);
          System.Windows.Forms.MessageBox.Show(message, "ERROR Deleting Setting ID", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          
					// Records a lost connection in the error list when the message shows one. The
					// method returns false either way.
					retr = this.CheckNetworkStatus(this.dbConn, settingId, ex.Message.ToString());		// FS_NRIS_FSVEG.
          return false;
        }
      }
      catch(Exception exp)
      {
        ex = exp;
        Trace.WriteLine(currCMethod + ":" + ex.Message, ToString());
      }
      return true;
    }

    /// <summary>
    /// Sets up the passed command as a call to get_cover_selcrit: stand_cn and cover_cn as
    /// Varchar2(50) inputs and cover_selcrit_cn as the return value, all starting empty.
    /// CallSFCoverSelcritByCover sets values by these names, so it needs this setup first.
    /// </summary>
    void InitializeSFCoverSelcritByCover(OracleCommand OracleCommand)
    {
      Exception ex = null;
      string currMethod = "InitializeSFCoverSelcritByCover";

      try
      {
        OracleCommand.CommandText = "jalvelin_get_selcrit.get_cover_selcrit";
        OracleCommand.CommandType = CommandType.StoredProcedure;
        OracleCommand.Parameters.Clear();

        OracleCommand.Parameters.Add(new OracleParameter ("stand_cn",             OracleDbType.Varchar2, 50));
        OracleCommand.Parameters.Add(new OracleParameter ("cover_cn",             OracleDbType.Varchar2, 50));
        OracleCommand.Parameters.Add(new OracleParameter ("cover_selcrit_cn",     OracleDbType.Varchar2, 50));

        OracleCommand.Parameters["cover_selcrit_cn"].Direction = ParameterDirection.ReturnValue;

        OracleCommand.Parameters["stand_cn"].Value = string.Empty;
        OracleCommand.Parameters["cover_cn"].Value = string.Empty;
        OracleCommand.Parameters["cover_selcrit_cn"].Value = string.Empty;
      }
      catch(Exception exp)
      {
        ex = exp;
        Trace.WriteLine(currMethod + ":" + ex.Message, ToString());
      }
    }

    /// <summary>
    /// Sets up the GIS link procedure with eleven Varchar2(50) inputs and one output,
    /// gis_link_value, all starting as empty strings. Because the commands bind by name, these
    /// names must match the procedure's argument names.
    /// </summary>
    void InitializeSPGisLink(OracleCommand OracleCommand)
    {
      int paramCount;
      Exception ex = null;
      string currMethod = "InitializeSPGisLink";

      try
      {
        OracleCommand.CommandText = "jalvelin_pdr_wrapper.call_create_update_gis_link";
        OracleCommand.CommandType = CommandType.StoredProcedure;
        OracleCommand.Parameters.Clear();

        OracleCommand.Parameters.Add(new OracleParameter ("parent_cn",        OracleDbType.Varchar2, 50));
        OracleCommand.Parameters.Add(new OracleParameter ("setting_id",      OracleDbType.Varchar2, 50));
        OracleCommand.Parameters.Add(new OracleParameter ("proc_region",     OracleDbType.Varchar2, 50));
        OracleCommand.Parameters.Add(new OracleParameter ("proc_forest",     OracleDbType.Varchar2, 50));
        OracleCommand.Parameters.Add(new OracleParameter ("admin_forest",    OracleDbType.Varchar2, 50));
        OracleCommand.Parameters.Add(new OracleParameter ("district",        OracleDbType.Varchar2, 50));
        OracleCommand.Parameters.Add(new OracleParameter ("location",        OracleDbType.Varchar2, 50));
        OracleCommand.Parameters.Add(new OracleParameter ("stand_number",    OracleDbType.Varchar2, 50));
        OracleCommand.Parameters.Add(new OracleParameter ("measurement_date",OracleDbType.Varchar2, 50));
        OracleCommand.Parameters.Add(new OracleParameter ("plot_number",     OracleDbType.Varchar2, 50));
        OracleCommand.Parameters.Add(new OracleParameter ("record_type",     OracleDbType.Varchar2, 50));
        OracleCommand.Parameters.Add(new OracleParameter ("gis_link_value",  OracleDbType.Varchar2, 50));

        OracleCommand.Parameters["gis_link_value"].Direction = ParameterDirection.Output;

        paramCount = 0;
        while(paramCount < OracleCommand.Parameters.Count)
        {
          OracleCommand.Parameters[paramCount].Value = string.Empty;
          paramCount++;
        }
      }
      catch(Exception exp)
      {
        ex = exp;
        Trace.WriteLine(currMethod + ":" + ex.Message, ToString());
      }
    }

    /// <summary>
    /// Calls the GIS link procedure once for the stand and, unless REGION_PROC is "09", once per
    /// plot. Each returned link is stored in the staged row's GIS_LINK column; no update is issued
    /// here. parent_cn is the setting's stored CN, so the call must come after the setting was
    /// inserted. A closed connection is rethrown; other errors are listed, traced and return 999.
    /// </summary>
    private int CallSPGisLink(string thisUniqueSettingId)
    {
      DataRow[] setCnRow;
      int rtnVal;
      DataRow[] plotRows;
      string rptOut = null;
      string proc_rgn = null;
      Exception ex = null;
      DateTime drTemp;
      int returnCode;
      string uniqueSettingId;

      string currMethod = "CallSPGisLink";

      // Set the FSVeg Return Code to successful by default.
      returnCode = 0;
      rptOut = null;
      proc_rgn = null;
      plotRows = null;

      try
      {
        gisLinkSPCmd.Connection = this.dbConn;

        // Get the unique setting ID.
        uniqueSettingId = thisUniqueSettingId.Substring(0, thisUniqueSettingId.LastIndexOf('_'));

        // Setting CN.
        setCnRow = jalvelinDatabase.dtblJalvelinSettingMeasurement.Select("\tDR_PTYPE = 'SETTING_DATA'" + "\tAND DR_AFFINITY = 'STAND'" + "\tAND DR_UID = '" + thisUniqueSettingId + "'");
        // The staged setting row holds the generated CN only after its insert and the RowUpdated
        // copy.
        gisLinkSPCmd.Parameters["parent_cn"].Value = setCnRow[0]["CN"].ToString();

        gisLinkSPCmd.Parameters["setting_id"].Value = uniqueSettingId;
        gisLinkSPCmd.Parameters["proc_region"].Value = setCnRow[0]["REGION_PROC"].ToString();
        gisLinkSPCmd.Parameters["proc_forest"].Value = setCnRow[0]["FOREST_PROC"].ToString();
        gisLinkSPCmd.Parameters["admin_forest"].Value = setCnRow[0]["FOREST_ADMIN"].ToString();
        gisLinkSPCmd.Parameters["district"].Value = setCnRow[0]["DISTRICT_NO"].ToString();
        gisLinkSPCmd.Parameters["location"].Value = setCnRow[0]["LOCATION"].ToString();
        gisLinkSPCmd.Parameters["stand_number"].Value = setCnRow[0]["LEVEL_1_ID"].ToString();

        // The date is parsed with the current culture and sent as MM/dd/yy with invariant
        // formatting, so day 5 of month 3 is sent as 03/05 followed by two year digits.
        drTemp = DateTime.Parse(setCnRow[0]["MEASUREMENT_DATE"].ToString());
        gisLinkSPCmd.Parameters["measurement_date"].Value = drTemp.ToString("MM/dd/yy",
          System.Globalization.DateTimeFormatInfo.InvariantInfo);
        gisLinkSPCmd.Parameters["plot_number"].Value = string.Empty;
        gisLinkSPCmd.Parameters["record_type"].Value = "STAND";

        DbExecuteNonQuery(this.dbConn, gisLinkSPCmd);

        rptOut = this.gisLinkSPCmd.Parameters["gis_link_value"].Value.ToString();
        setCnRow[0]["GIS_LINK"] = rptOut;

        // 09 regions do not have plot-level GIS records.
        proc_rgn = setCnRow[0]["REGION_PROC"].ToString();
        // With REGION_PROC "09", only the stand-level link is requested.
        if(!proc_rgn.Equals("09"))
        {
          gisLinkSPCmd.Parameters["record_type"].Value = "PLOT";

          plotRows = jalvelinDatabase.dtblJalvelinSettingMeasurement.Select("\tDR_PTYPE = 'PLOT_DATA' AND DR_AFFINITY = 'PLOT'" + "\tAND DR_UID = '" + thisUniqueSettingId + "'");

          rtnVal = 0;
          // The same parameter values are reused for every plot. Only plot_number changes, taken
          // from each plot's LEVEL_2_ID, and record_type stays PLOT.
          while(rtnVal < plotRows.Length)
          {
            gisLinkSPCmd.Parameters["plot_number"].Value = plotRows[rtnVal]["LEVEL_2_ID"].ToString();
            DbExecuteNonQuery(this.dbConn, gisLinkSPCmd);
            rptOut = gisLinkSPCmd.Parameters["gis_link_value"].Value.ToString();
            plotRows[rtnVal]["GIS_LINK"] = rptOut;
            rtnVal++;
          }
        }
      }
      catch(Exception exp)
      {
        ex = exp;
        if(dbConn.State == ConnectionState.Closed)
        {
          throw;
        }
        else
        {
          this.arlOperationErrorList.Add(ex.Message);
          Trace.WriteLine(currMethod + ":" + ex.Message, this.ToString());
          this.CheckNetworkStatus(this.dbConn, thisUniqueSettingId, ex.Message.ToString());	// FS_NRIS_FSVEG.
          returnCode = 999;
        }
      }
      return returnCode;
    }


		/// <summary>
		/// Sets up proc_one_tree. Its inputs are the tree and setting keys, size, status, species,
		/// count, tag and off-plot flag. Its outputs are scrno, tpa, basal and nine message
		/// strings. The numeric parameters get their size and precision, and every value is given a
		/// starting value.
		/// </summary>
		void InitializeSPTreeSelcritByTree(OracleCommand OracleCommand)
		{
			Exception ex = null;
			string currMethod = "InitializeSPTreeSelcritByTree";

			try
			{
				OracleCommand.CommandText = "jalvelin_get_selcrit.proc_one_tree";
				OracleCommand.CommandType = CommandType.StoredProcedure;
				OracleCommand.Parameters.Clear();
				
				OracleCommand.Parameters.Add(new OracleParameter ("tree_cn",                  OracleDbType.Varchar2,   34));
				OracleCommand.Parameters.Add(new OracleParameter ("drc_no_of_stems",          OracleDbType.Decimal,     3));
				OracleCommand.Parameters.Add(new OracleParameter ("diameter",                 OracleDbType.Decimal,    6));
				OracleCommand.Parameters.Add(new OracleParameter ("height",                   OracleDbType.Decimal,    7));
				OracleCommand.Parameters.Add(new OracleParameter ("cse_tree_status",          OracleDbType.Varchar2,   1));
				OracleCommand.Parameters.Add(new OracleParameter ("live_dead",                OracleDbType.Varchar2,   1));
				OracleCommand.Parameters.Add(new OracleParameter ("species",                  OracleDbType.Varchar2,   8));
				OracleCommand.Parameters.Add(new OracleParameter ("tree_count",               OracleDbType.Decimal,     4));
				OracleCommand.Parameters.Add(new OracleParameter ("tag_id",                   OracleDbType.Varchar2,   5));
				OracleCommand.Parameters.Add(new OracleParameter ("parent_set_cn",            OracleDbType.Varchar2,   34));
				OracleCommand.Parameters.Add(new OracleParameter ("scrno",                    OracleDbType.Varchar2,   34));
				OracleCommand.Parameters.Add(new OracleParameter ("tpa",                      OracleDbType.Decimal,   10));
				OracleCommand.Parameters.Add(new OracleParameter ("basal",                    OracleDbType.Decimal,    8));
				OracleCommand.Parameters.Add(new OracleParameter ("msg_too_many_rows_1",      OracleDbType.Varchar2, 300));
				OracleCommand.Parameters.Add(new OracleParameter ("msg_too_many_rows_2",      OracleDbType.Varchar2, 300));
				OracleCommand.Parameters.Add(new OracleParameter ("msg_no_data_found",        OracleDbType.Varchar2, 300));
				OracleCommand.Parameters.Add(new OracleParameter ("msg_invalid_drc_no_stems", OracleDbType.Varchar2, 300));
				OracleCommand.Parameters.Add(new OracleParameter ("msg_debug_location_1",     OracleDbType.Varchar2, 300));
				OracleCommand.Parameters.Add(new OracleParameter ("msg_debug_location_2",     OracleDbType.Varchar2, 300));
				OracleCommand.Parameters.Add(new OracleParameter ("msg_debug_location_3",     OracleDbType.Varchar2, 300));
				OracleCommand.Parameters.Add(new OracleParameter ("msg_debug_location_4",     OracleDbType.Varchar2, 300));
				OracleCommand.Parameters.Add(new OracleParameter ("msg_debug_result",         OracleDbType.Varchar2, 300));
                OracleCommand.Parameters.Add(new OracleParameter("off_plot_flag", OracleDbType.Varchar2, 300));

				// Precision is set on the decimal parameters to limit the digits ODP.NET sends and
				// receives for them.
				OracleCommand.Parameters["diameter"].Precision = 3;
				OracleCommand.Parameters["height"].Precision = 4;
				OracleCommand.Parameters["tpa"].Precision = 5;
				OracleCommand.Parameters["basal"].Precision = 4;
        
                // Only these twelve parameters are outputs. Every other parameter stays an input
                // whose value CallSPTreeSelcritByTree sets for each tree.
                OracleCommand.Parameters["scrno"].Direction = ParameterDirection.Output;
                OracleCommand.Parameters["tpa"].Direction = ParameterDirection.Output;
				OracleCommand.Parameters["basal"].Direction = ParameterDirection.Output;
				OracleCommand.Parameters["msg_too_many_rows_1"].Direction = ParameterDirection.Output;
				OracleCommand.Parameters["msg_too_many_rows_2"].Direction = ParameterDirection.Output;
				OracleCommand.Parameters["msg_no_data_found"].Direction = ParameterDirection.Output;
				OracleCommand.Parameters["msg_invalid_drc_no_stems"].Direction = ParameterDirection.Output;
				OracleCommand.Parameters["msg_debug_location_1"].Direction = ParameterDirection.Output;
				OracleCommand.Parameters["msg_debug_location_2"].Direction = ParameterDirection.Output;
				OracleCommand.Parameters["msg_debug_location_3"].Direction = ParameterDirection.Output;
				OracleCommand.Parameters["msg_debug_location_4"].Direction = ParameterDirection.Output;
				OracleCommand.Parameters["msg_debug_result"].Direction = ParameterDirection.Output;

                OracleCommand.Parameters["drc_no_of_stems"].Value = 0;
				OracleCommand.Parameters["drc_no_of_stems"].Value = string.Empty;
				OracleCommand.Parameters["diameter"].Value = 0.0d;
				OracleCommand.Parameters["height"].Value = 0.0d;
				OracleCommand.Parameters["cse_tree_status"].Value = string.Empty;
				OracleCommand.Parameters["live_dead"].Value = string.Empty;
				OracleCommand.Parameters["species"].Value = string.Empty;
                OracleCommand.Parameters["tree_count"].Value = 0;
				OracleCommand.Parameters["tag_id"].Value = string.Empty;
				OracleCommand.Parameters["parent_set_cn"].Value = string.Empty;
				OracleCommand.Parameters["scrno"].Value = string.Empty;
				OracleCommand.Parameters["tpa"].Value = 0.0d;
				OracleCommand.Parameters["basal"].Value = 0.0d;
				OracleCommand.Parameters["msg_too_many_rows_1"].Value = string.Empty;
				OracleCommand.Parameters["msg_too_many_rows_2"].Value = string.Empty;
				OracleCommand.Parameters["msg_no_data_found"].Value = string.Empty;
				OracleCommand.Parameters["msg_invalid_drc_no_stems"].Value = string.Empty;
                OracleCommand.Parameters["msg_debug_location_1"].Value = string.Empty;
				OracleCommand.Parameters["msg_debug_location_2"].Value = string.Empty;
				OracleCommand.Parameters["msg_debug_location_3"].Value = string.Empty;
				OracleCommand.Parameters["msg_debug_location_4"].Value = string.Empty;
				OracleCommand.Parameters["msg_debug_result"].Value = string.Empty;
                OracleCommand.Parameters["off_plot_flag"].Value = string.Empty;
			}
			catch(Exception exp)
			{
				ex = exp;
				Trace.WriteLine(currMethod + ":" + ex.Message, ToString());
			}
		}

    /// <summary>
    /// For every staged veg cover row of the setting, calls get_cover_selcrit with the stand CN and
    /// the cover CN inside the setting's transaction, and stores the returned CN in the row's
    /// SELCRIT_CN with an UPDATE. A result of NO MATCHES or TOO MANY instead marks the staged row
    /// ERROR with a TAG_ID column error and ORs in 999. It needs the CNs filled by the RowUpdated
    /// handlers, so it runs after the inserts.
    /// </summary>
    private int CallSFCoverSelcritByCover(string thisUniqueSettingId, OracleTransaction trans)
    {
      int returnCode;
      OracleCommand updateCommand;
      string selCritCn;
      string coverCn;
      string standCn;
      Exception ex = null;
      string currMethod = "CallSFCoverSelcritByCover";

      returnCode = 0;

      try
      {
        coverSelcritByCoverSFCmd.Connection = this.dbConn;
        coverSelcritByCoverSFCmd.Transaction = trans;

        updateCommand= new OracleCommand ();
        updateCommand.BindByName = true;
        updateCommand.Connection = this.dbConn;
        updateCommand.Transaction = trans;

        DataRow[] daSettingMeasurementRows = jalvelinDatabase.dtblJalvelinSettingMeasurement.Select ("\tDR_PTYPE = 'SETTING_DATA'" + " AND DR_AFFINITY = 'STAND'" + "\tAND DR_UID = '" + thisUniqueSettingId + "'");
        // Selects veg cover rows across all plots of the setting, with no plot or affinity filter.
        DataRow[] daCoverMeasurementRows = jalvelinDatabase.dtblJalvelinCoverMeasurement.Select ("\tDR_PTYPE = 'VEGCOV_DATA'" + "\tAND DR_UID = '" + thisUniqueSettingId + "'");

        coverSelcritByCoverSFCmd.Parameters["stand_cn"].Value = daSettingMeasurementRows[0]["CN"].ToString();

        for(int cmIndex = 0; cmIndex < daCoverMeasurementRows.Length; cmIndex++)
        {
          coverSelcritByCoverSFCmd.Parameters["cover_cn"].Value = daCoverMeasurementRows[cmIndex]["CN"].ToString();
          coverSelcritByCoverSFCmd.ExecuteNonQuery();
          selCritCn = this.coverSelcritByCoverSFCmd.Parameters["cover_selcrit_cn"].Value.ToString();
          coverCn = this.coverSelcritByCoverSFCmd.Parameters["cover_cn"].Value.ToString();
          standCn = this.coverSelcritByCoverSFCmd.Parameters["stand_cn"].Value.ToString();
          // Any other text is taken as a criteria CN and written to the stored cover row.
          if ((!(selCritCn == "NO MATCHES")) && (!(selCritCn == "TOO MANY")))
          {
            updateCommand.CommandText = "UPDATE JALVELIN_COVER_MEASUREMENTS SET SELCRIT_CN = :selcritCn WHERE CN = :coverCn";
            updateCommand.Parameters.Clear();
            updateCommand.Parameters.Add("selcritCn", selCritCn);
            updateCommand.Parameters.Add("coverCn", this.coverSelcritByCoverSFCmd.Parameters["cover_cn"].Value.ToString());
            updateCommand.ExecuteNonQuery();
          }
          // Update DataRow irrespective of caller.
          else
          {
            // The error goes only on the staged row. The stored row keeps its SELCRIT_CN, and the
            // setting is rolled back through the non-zero code.
            daCoverMeasurementRows[cmIndex]["DR_STATUS"] = "ERROR";
            daCoverMeasurementRows[cmIndex].SetColumnError("TAG_ID", "Cannot match a Selection Criteria to this record.");
            returnCode = returnCode | 999;
          }
        }
      }
      catch(Exception exp)
      {
        ex = exp;
        // A closed connection returns -999999 directly, without listing the error.
        if(dbConn.State == ConnectionState.Closed)
        {
          returnCode = -999999;
        }
        else
        {
          arlOperationErrorList.Add(ex.Message);
          Trace.WriteLine(currMethod + ":" + ex.Message, ToString());
          if(dbConn.State == ConnectionState.Closed)
          {
            throw;
          }
          else
          {
            // The connection is open at this point, so CheckNetworkStatus gives 0 or -999999. ORed
            // with 999 that is 999 or -999449, and both are non-zero.
            returnCode = this.CheckNetworkStatus(this.dbConn, thisUniqueSettingId, ex.Message.ToString());	// FS_NRIS_FSVEG. 
            returnCode = returnCode | 999;
          }
        }
      }
      return returnCode;
    }
    /// <summary>
    /// For each staged tree of the setting, fills the proc_one_tree inputs from the row and calls
    /// the procedure inside the setting's transaction. When a criteria CN comes back, an UPDATE
    /// stores it with the tpa and basal outputs on the stored tree row. A tree whose scrno is
    /// "null" and that has any message set is marked ERROR and skipped; this ORs in 999.
    /// </summary>
    private int CallSPTreeSelcritByTree(string thisUniqueSettingId, OracleTransaction trans)
    {
      int returnCode;
      DataRow[] daTreeMeasurementRows;
      string outputValue= null;
      string msg2 = null;
      Exception ex = null;
      OracleCommand updateCommand;
      DataRow[] daSettingMeasurementRows;
      Decimal drcNoOfStems;
      decimal diameter;
      decimal height;
      decimal treeCount;
      string currMethod = "CallSPTreeSelcritByTree";

      returnCode = 0;
      try
      {
        treeSelcritByTreeSPCmd.Connection = this.dbConn;
        treeSelcritByTreeSPCmd.Transaction = trans;

        updateCommand = new OracleCommand();
        updateCommand.BindByName = true;
        updateCommand.Connection = this.dbConn;
        updateCommand.Transaction = trans;

        daSettingMeasurementRows = null;
        daTreeMeasurementRows = null;

        daSettingMeasurementRows = jalvelinDatabase.dtblJalvelinSettingMeasurement.Select(
          "\tDR_PTYPE = 'SETTING_DATA'" + " AND DR_AFFINITY = 'STAND'" + "\tAND DR_UID = '" + thisUniqueSettingId + "'");
        daTreeMeasurementRows = jalvelinDatabase.dtblJalvelinTreeMeasurement.Select(
          "\tDR_PTYPE = 'TREE_DATA'" + "\tAND DR_UID = '" + thisUniqueSettingId + "'");

        // Every tree call uses the setting's stored CN, so this parameter is set once before the
        // loop.
        treeSelcritByTreeSPCmd.Parameters["parent_set_cn"].Value = daSettingMeasurementRows[0]["CN"].ToString();
        
        for(int tmIndex = 0; tmIndex < daTreeMeasurementRows.Length; tmIndex++)
        {
          treeSelcritByTreeSPCmd.Parameters["tree_cn"].Value = daTreeMeasurementRows[tmIndex]["CN"].ToString();

          // A blank NO_OF_STEMS, DIAMETER or HEIGHT is sent as DBNull, and any other value is
          // converted to decimal. A value that is not numeric makes Convert.ToDecimal throw, which
          // ends the loop in the catch.
          if(daTreeMeasurementRows[tmIndex]["NO_OF_STEMS"].ToString() == "")
            treeSelcritByTreeSPCmd.Parameters["drc_no_of_stems"].Value = DBNull.Value;
          else
          {
            drcNoOfStems = System.Convert.ToDecimal(daTreeMeasurementRows[tmIndex]["NO_OF_STEMS"]);
            treeSelcritByTreeSPCmd.Parameters["drc_no_of_stems"].Value = drcNoOfStems;
          }
          if(daTreeMeasurementRows[tmIndex]["DIAMETER"].ToString() == "")
            treeSelcritByTreeSPCmd.Parameters["diameter"].Value = DBNull.Value;
          else
          {
            diameter = System.Convert.ToDecimal(daTreeMeasurementRows[tmIndex]["DIAMETER"]);
            treeSelcritByTreeSPCmd.Parameters["diameter"].Value = diameter;
          }
          if(daTreeMeasurementRows[tmIndex]["HEIGHT"].ToString() == "")
            treeSelcritByTreeSPCmd.Parameters["height"].Value = DBNull.Value;
          else
          {
            height = System.Convert.ToDecimal(daTreeMeasurementRows[tmIndex]["HEIGHT"]);
            treeSelcritByTreeSPCmd.Parameters["height"].Value = height;
          }
          treeSelcritByTreeSPCmd.Parameters["cse_tree_status"].Value = daTreeMeasurementRows[tmIndex]["TREE_STATUS"].ToString();
          treeSelcritByTreeSPCmd.Parameters["live_dead"].Value = daTreeMeasurementRows[tmIndex]["LIVE_DEAD"].ToString();
          treeSelcritByTreeSPCmd.Parameters["species"].Value = daTreeMeasurementRows[tmIndex]["SPECIES_SYMBOL"].ToString();
          // TREE_COUNT has no blank check. A blank or null count throws during conversion and ends
          // the tree loop through the catch.
          treeCount = System.Convert.ToDecimal(daTreeMeasurementRows[tmIndex]["TREE_COUNT"]);
          treeSelcritByTreeSPCmd.Parameters["tree_count"].Value = treeCount;
          treeSelcritByTreeSPCmd.Parameters["tag_id"].Value = daTreeMeasurementRows[tmIndex]["TAG_ID"].ToString();
          treeSelcritByTreeSPCmd.Parameters["off_plot_flag"].Value = daTreeMeasurementRows[tmIndex]["OFF_PLOT_FLAG"].ToString();

          treeSelcritByTreeSPCmd.ExecuteNonQuery();

          // Set an ERR_REPORT row for PDR where our spatial linking criteria matched none or more than once...
          if (treeSelcritByTreeSPCmd.Parameters["scrno"].Value.ToString() == "null")
          {
            if ((treeSelcritByTreeSPCmd.Parameters["msg_too_many_rows_1"].Value.ToString().Length > 0) ||
                (treeSelcritByTreeSPCmd.Parameters["msg_too_many_rows_2"].Value.ToString().Length > 0) ||
                (treeSelcritByTreeSPCmd.Parameters["msg_no_data_found"].Value.ToString().Length > 0) ||
                (treeSelcritByTreeSPCmd.Parameters["msg_invalid_drc_no_stems"].Value.ToString().Length > 0) ||
                (treeSelcritByTreeSPCmd.Parameters["msg_debug_location_1"].Value.ToString().Length > 0) ||
                (treeSelcritByTreeSPCmd.Parameters["msg_debug_location_2"].Value.ToString().Length > 0) ||
                (treeSelcritByTreeSPCmd.Parameters["msg_debug_location_3"].Value.ToString().Length > 0) ||
                (treeSelcritByTreeSPCmd.Parameters["msg_debug_location_4"].Value.ToString().Length > 0) ||
                (treeSelcritByTreeSPCmd.Parameters["msg_debug_result"].Value.ToString().Length > 0))
            {
              // Update DataRow irrespective of caller.
              daTreeMeasurementRows[tmIndex]["DR_STATUS"] = "ERROR";
              daTreeMeasurementRows[tmIndex].SetColumnError("TAG_ID", "Cannot match a Selection Criteria to this record.");

              returnCode = returnCode | 999;
              continue;
            }
          }
          // A tree with a non-empty off-plot flag gets no UPDATE, so its stored criteria columns
          // stay as inserted.
          if (treeSelcritByTreeSPCmd.Parameters["off_plot_flag"].Value.ToString() == string.Empty)
          {

            outputValue = treeSelcritByTreeSPCmd.Parameters["scrno"].Value.ToString();
            // ODP.NET output values read as the text "null" when the procedure returns NULL. A
            // null criteria CN that the check above let through stops the loop with 999.
            if (outputValue == "null")
            {
              returnCode = returnCode | 999;
              return returnCode;
            }

            // A "null" tpa or basal output is stored as an empty string rather than the text
            // "null".
            msg2 = treeSelcritByTreeSPCmd.Parameters["tpa"].Value.ToString();
            if(msg2 == "null")
            {
              msg2 = "";
            }

            string msg3 = treeSelcritByTreeSPCmd.Parameters["basal"].Value.ToString();
            if(msg3 == "null")
            {
              msg3 = "";
            }

            updateCommand.CommandText = "UPDATE JALVELIN_TREE_MEASUREMENTS " +
              "SET SELCRIT_CN = :selcritCn, TPA_EQUIV = :tpaEquiv, BASAL_AREA_EQUIV = :basalAreaEquiv WHERE CN = :treeCn";
            updateCommand.Parameters.Clear();
            updateCommand.Parameters.Add("selcritCn", treeSelcritByTreeSPCmd.Parameters["scrno"].Value.ToString());
            updateCommand.Parameters.Add("tpaEquiv", msg2);
            updateCommand.Parameters.Add("basalAreaEquiv", msg3);
            updateCommand.Parameters.Add("treeCn", treeSelcritByTreeSPCmd.Parameters["tree_cn"].Value.ToString());
            updateCommand.ExecuteNonQuery();
          }
        }
      }

      catch(Exception exp)
      {
        ex = exp;
        // A closed connection returns -999999 directly, without listing the error.
        if(dbConn.State == ConnectionState.Closed)
        {
          returnCode = -999999;
        }
        else
        {
          arlOperationErrorList.Add(ex.Message);
          Trace.WriteLine(currMethod + ":" + ex.Message, ToString());
          if(dbConn.State == ConnectionState.Closed)
          {
            throw;
          }
          else
          {
            // The connection is open here, so the result is 999 or -999449 (-999999 | 999), and
            // both make the setting roll back.
            returnCode = CheckNetworkStatus(dbConn, thisUniqueSettingId, ex.Message.ToString());	// FS_NRIS_FSVEG.
            returnCode = returnCode | 999;
          }
        }
      }
      return returnCode;
    }

    /// <summary>
    /// Sets up exam_spatially_linked with p_cn_in as input and two Varchar2(50) outputs, all
    /// starting as empty strings.
    /// </summary>
    private void InitializeSPExamSpatiallyLinked(OracleCommand OracleCommand)
    {
      int paramCount;
      Exception ex = null;
      string currMethod = "InitializeSPExamSpatiallyLinked";

      try
      {
        OracleCommand.CommandText = "jalvelin_parse.exam_spatially_linked";
        OracleCommand.CommandType = CommandType.StoredProcedure;
        OracleCommand.Parameters.Clear();

        OracleCommand.Parameters.Add(new OracleParameter ("p_cn_in",                  OracleDbType.Varchar2, 50));
        OracleCommand.Parameters.Add(new OracleParameter ("p_exam_spatially_linked",  OracleDbType.Varchar2, 50));
        OracleCommand.Parameters.Add(new OracleParameter ("p_stand_alone_plots",      OracleDbType.Varchar2, 50));
        
        OracleCommand.Parameters["p_exam_spatially_linked"].Direction = ParameterDirection.Output;
        OracleCommand.Parameters["p_stand_alone_plots"].Direction = ParameterDirection.Output;

        paramCount = 0;
        while(paramCount < OracleCommand.Parameters.Count)
        {
          OracleCommand.Parameters[paramCount].Value = string.Empty;
          paramCount++;
        }
      }
      catch(Exception exp)
      {
        ex = exp;
        Trace.WriteLine(currMethod + ":" + ex.Message, ToString());
      }
    }
    /// <summary>
    /// Passes its argument as p_cn_in; ReloadExistingSetting supplies the stored setting CN. On
    /// success it stores the p_exam_spatially_linked output. A closed connection is rethrown; other
    /// errors are listed and return 999.
    /// </summary>
    private int CallSPExamSpatiallyLinked(string thisUniqueSettingId)
    {
      int returnCode;
      Exception ex = null;
      string currMethod = "CallSPExamSpatiallyLinked";

      returnCode = 0;
      try
      {
        examSpatiallyLinkedSPCmd.Connection = this.dbConn;
        examSpatiallyLinkedSPCmd.Parameters["p_cn_in"].Value= thisUniqueSettingId;
        DbExecuteNonQuery(this.dbConn, examSpatiallyLinkedSPCmd);
        // This is the value ReloadExistingSetting compares with linkedExam.
        examSpatiallyLinked= examSpatiallyLinkedSPCmd.Parameters["p_exam_spatially_linked"].Value.ToString();
      }
      catch(Exception exp)
      {
        ex = exp;
        if(dbConn.State == ConnectionState.Closed)
        {
          throw;
        }
        else
        {
          this.arlOperationErrorList.Add(ex.Message);
          Trace.WriteLine(currMethod + ":" + ex.Message, this.ToString());
          returnCode = 999;
        }
      }
      return returnCode;
    }
    /// <summary>
    /// Returns true when any checkout whose status is not CHECKED IN, PURGED or UNLOCKED covers the
    /// given region, forest, district and location. The last row read sets locationCheckedOutBy and
    /// locationCheckedOutDate. Errors are traced and give false.
    /// </summary>
    private Boolean IsLocationCheckedOut(string regionProc, string forestProc, string districtNo, string location)
    {
      string strLocationChk;
      OracleDataReader reader;
      OracleCommand cmd;
      Boolean returnCode;
      Exception ex = null;
      string currMethod = "IsLocationCheckedOut";

      returnCode = false;

      // NVL falls back to the creator and creation date when a location row was never modified.
      strLocationChk = " SELECT DISTINCT " +
        " NVL(l.MODIFIED_BY, l.CREATED_BY) CHECKED_OUT_BY, NVL(l.MODIFIED_DATE, l.CREATED_DATE) CHECKED_OUT_DATE" +
        " FROM JALVELIN_SPATIAL_CHECKOUTS c, JALVELIN_SPATIAL_CHECKOUT_LOCS l" +
        " WHERE CHECKOUT_FK = CHECKOUT_CN" +
        " AND CHECKOUT_STATUS NOT IN ('CHECKED IN', 'PURGED', 'UNLOCKED')" +
        " AND REGION_PROC  = :regionProc" +
        " AND FOREST_PROC  = :forestProc" +
        " AND DISTRICT_NO  =  :districtNo" +
        " AND LOCATION     =  :location";

      cmd = new OracleCommand();
      cmd.BindByName = true;
      try
      {
        cmd.Connection = this.dbConn;
        cmd.CommandText = strLocationChk;
        cmd.Parameters.Add("regionProc", regionProc);
        cmd.Parameters.Add("forestProc", forestProc);
        cmd.Parameters.Add("districtNo", districtNo);
        cmd.Parameters.Add("location", location);
        reader = cmd.ExecuteReader();
        // HasRows is false when no open checkout matches. The else branch then clears
        // locationCheckedOutBy.
        if(!(reader.IsClosed) && reader.HasRows)
        {
          if(reader.HasRows)
          {
            while(reader.Read())
            {
              locationCheckedOutBy = reader["CHECKED_OUT_BY"].ToString();
              locationCheckedOutDate = reader["CHECKED_OUT_DATE"].ToString();
              returnCode = true;
            }
          }
        }
        else
        {
          locationCheckedOutBy = string.Empty;
        }
        reader.Close();
      }
      catch(Exception exp)
      {
        ex = exp;
        Trace.WriteLine(currMethod + ":" + ex.Message, ToString());
      }
      return returnCode;
    }

    /// <summary>
    /// Sets up dbms_application_info.set_module with module_name and action_name inputs, both
    /// starting as empty strings.
    /// </summary>
    void InitializeSPDbmsAppInfo(OracleCommand OracleCommand)
    {
      int paramCount;
      Exception ex = null;
      string currMethod = "InitializeSPDbmsAppInfo";

      try
      {
        OracleCommand.CommandText = "dbms_application_info.set_module";
        OracleCommand.CommandType = CommandType.StoredProcedure;
        OracleCommand.Parameters.Clear();

        OracleCommand.Parameters.Add(new OracleParameter ("module_name",         OracleDbType.Varchar2, 50));
        OracleCommand.Parameters.Add(new OracleParameter ("action_name",         OracleDbType.Varchar2, 50));

        paramCount = 0;
        while(paramCount < OracleCommand.Parameters.Count)
        {
          OracleCommand.Parameters[paramCount].Value = string.Empty;
          paramCount++;
        }
      }
      catch(Exception exp)
      {
        ex = exp;
        Trace.WriteLine(currMethod + ":" + ex.Message, ToString());
      }
    }
    /// <summary>
    /// Tags the database session with the module name examsdbloader so that the session can be
    /// identified on the server. A closed connection is rethrown; other errors are listed and
    /// return 999.
    /// </summary>
    private int CallSPDbmsAppInfo()
    {
      int returnCode;
      Exception ex = null;
      string currMethod = "CallSPDbmsAppInfo";

      returnCode = 0;
      try
      {
        dbmsAppInfoSPCmd.Connection = this.dbConn;
        dbmsAppInfoSPCmd.Parameters["module_name"].Value= "examsdbloader";
        // action_name is the four-letter text NULL, not a database null.
        dbmsAppInfoSPCmd.Parameters["action_name"].Value= "NULL";
        DbExecuteNonQuery(this.dbConn, dbmsAppInfoSPCmd);
      }
      catch(Exception exp)
      {
        ex = exp;
        if(dbConn.State == ConnectionState.Closed)
        {
          throw;
        }
        else
        {
          this.arlOperationErrorList.Add(ex.Message);
          Trace.WriteLine(currMethod + ":" + ex.Message, this.ToString());
          returnCode = 999;
        }
      }
      return returnCode;
    }

    #region EventHandlers
    /// <summary>
    /// Each handler passes its own adapter's output parameter, so the CN it reads always comes from
    /// the insert that raised the event.
    /// </summary>
    private void JalvelinSampleDesign_OnRowUpdated(Object sender, OracleRowUpdatedEventArgs args)
    {
      GetUpdatedRowCn(this.sampleCN, args);
    }
    void JalvelinSelectionCriteria_OnRowUpdated(Object sender, OracleRowUpdatedEventArgs args)
    {
      GetUpdatedRowCn(this.selcritCN, args);
    }
    void JalvelinSettingMeasurement_OnRowUpdated(Object sender, OracleRowUpdatedEventArgs args)
    {
      GetUpdatedRowCn(this.settingCN, args);
    }
    void JalvelinTreeMeasurement_OnRowUpdated(Object sender, OracleRowUpdatedEventArgs args)
    {
      GetUpdatedRowCn(this.treeCN, args);
    }
    void JalvelinCoverMeasurement_OnRowUpdated(Object sender, OracleRowUpdatedEventArgs args)
    {
      GetUpdatedRowCn(this.coverCN, args);
    }
    #endregion

    /// <summary>
    /// Writes each row to Trace on one line: its index, then its values separated by spaces. An
    /// empty array writes only the header line, and the Length checks in front of both do-while
    /// loops keep them from indexing an empty array or a row with no columns.
    /// </summary>
    private void DebugWrite(string sWhere, DataRow[] arrayName)
    {
      Trace.WriteLine(sWhere, "Module : ");
      int idx = 0;
      if(0 < arrayName.Length) 
      {
        do 
        {
          Trace.Write("  DataRow: " + idx);
          int sub_idx = 0;
          if(0 < arrayName[idx].ItemArray.Length) 
          {
            do 
            {
              Trace.Write(" ");
              Trace.Write(arrayName[idx].ItemArray[sub_idx].ToString());
              ++sub_idx;
            } 
            while (sub_idx < arrayName[idx].ItemArray.Length);
          }
          Trace.WriteLine("");
          ++idx;
        } 
        while (idx < arrayName.Length);
      }
    }

    /// <summary>
    /// Marks every row of the array as Added so that the next adapter Update inserts it.
    /// DataRow.SetAdded throws unless the row is Unchanged, hence the AcceptChanges first; this
    /// also means a row already inserted once counts as new again. A failure stops at that row and
    /// is traced. A null array is traced and returned as null.
    /// </summary>
    private DataRow[] SetDataRowSetAdded(DataRow[] arrayName)
    {
      int lim;
      int idx;

      try
      {
        lim = arrayName.Length;
        idx = 0;
        while(idx < arrayName.Length)
        {
          // Need to update the existing rows before marking them as Added, to avoid "Data adapter exception"
          arrayName[idx].AcceptChanges();
          // After this call the row's state is Added, so any column set afterwards, such as a
          // parent CN, is included in the insert.
          arrayName[idx].SetAdded();
          idx++;
        }
      }
      catch(Exception ex)
      {
        Trace.WriteLine(ex.Message,
          "Exception raised in DbLoadManager::SetDataRowSetAdded:");
      }
      return arrayName;
    }
    #endregion

    /// <summary>
    /// Nothing is released here. The connection is the caller's and is not closed by this class.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if(!disposing)
        return;
    }


    #region IDisposable Members

    /// <summary>
    /// Follows the standard dispose pattern. SuppressFinalize is called even though this class
    /// declares no finalizer.
    /// </summary>
    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }

    #endregion
  }
}
