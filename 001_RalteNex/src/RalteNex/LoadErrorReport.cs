/*
 * Builds a plain-text load report: a header, the settings that loaded, the errors recorded on
 * DataTable rows and columns, operation errors, and the settings that did not load. Initialize
 * must come first: it fills a dictionary that turns column and plot-type codes into readable
 * labels, then opens the report file. Each Write method appends lines through
 * FormatAndWriteString, which writes to the one shared StreamWriter. Most failures are caught and
 * written to Trace rather than thrown, and every public int method returns 0 whenever it returns.
 * Call set_ApplicationVersion before Initialize so the header shows the version, and call Close at
 * the end to dispose the writer.
 */
namespace RalteNex
{
	using System;
	using System.Data;
	using System.IO;
	using System.Collections;
	using System.Collections.Specialized;
	using System.Diagnostics;
	using System.Windows.Forms;
  
	/// <summary>
	/// Writes a load report file in sections; the caller chooses the order of the sections by the
	/// order of its Write calls.
	/// </summary>
	public class LoadErrorReport : System.IDisposable
	{
    #region Fields

    /// <summary>
    /// Goes into the header line; it stays null, and prints as nothing, if set_ApplicationVersion
    /// is not called before Initialize.
    /// </summary>
    private string applicationVersion;

    /// <summary>
    /// Maps database column names and DR_PTYPE codes to the labels printed in error lines;
    /// StringDictionary keys are case-insensitive, so lookups ignore case.
    /// </summary>
    private StringDictionary sdctJalvelinToPdrXMap;

    /// <summary>
    /// Is null until CreateReportFile succeeds, and is disposed by Close; every line of output goes
    /// through it.
    /// </summary>
    private StreamWriter swReportFile;
 
    #endregion Fields

    #region Constructors
    
    /// <summary>
    /// Creates the map empty, so label lookups made before Initialize return null.
    /// </summary>
    public LoadErrorReport()
		{
      this.sdctJalvelinToPdrXMap = new StringDictionary();
		}
    
    #endregion Constructors
    
    #region Methods

    #region Public Methods

    /// <summary>
    /// Sets the value CreateReportFile prints; it has no effect on a header that has already been
    /// written.
    /// </summary>
    public void set_ApplicationVersion(string ApplicationVersion)
    {
      this.applicationVersion = ApplicationVersion;
    }

    /// <summary>
    /// Fills the label map before the file is created, so the map is ready whatever happens to the
    /// file; the two return codes are ORed so a non-zero from either part would show.
    /// </summary>
    public int Initialize(string reportPath, string importDataPath)
    {
      int errCode = this.InitializeJalvelinToPdrXMap();

      errCode |= this.CreateReportFile(reportPath, importDataPath);

      return errCode;     

    } // Initialize

    /// <summary>
    /// The null check covers an Initialize that was never called or a file that could not be
    /// created; later writes then fail inside FormatAndWriteString and are only traced.
    /// </summary>
    public int Close()
    {
      if (this.swReportFile != null)
        this.swReportFile.Dispose();

      return 0;

    } // Close

    /// <summary>
    /// Lists each row that counts as loaded: DR_STATUS is neither "UNLOADED" nor "ERROR" and the
    /// row has no errors. It ends by writing the "ERRORS:" heading, so WriteLoadErrors and
    /// WriteOperationErrors output is expected to follow it.
    /// </summary>
    public int WriteLoadSummary(DataRow[] dataRow)
    {
      // Never changed, so the method returns 0.
      int errCode = 0;
      string stringToWrite;

      string fxnName = "WriteLoadSummary:DataRow";

      try
      {

        this.FormatAndWriteString("-------------------------------------");
        this.FormatAndWriteString("LIST OF SUCCESSFULLY LOADED SETTINGS:");
        this.FormatAndWriteString(" ");

        // A null array or a missing column throws here; the catch stops the listing but the
        // closing heading below is still written.
        int i = 0;
        while (i < dataRow.Length)
        { 

          // successfully loaded - no errors and not unloaded - write the setting
          if ((!dataRow[i]["DR_STATUS"].ToString().Equals("UNLOADED")) && (!dataRow[i].HasErrors) && (!dataRow[i]["DR_STATUS"].ToString().Equals("ERROR")))
          {
            // For DR_SID "S1" and MEASUREMENT_DATE "6/1/2020" this writes "Setting: S1 -
            // 6/1/2020".
            stringToWrite = "Setting: " + dataRow[i]["DR_SID"].ToString() + " - " + dataRow[i]["MEASUREMENT_DATE"].ToString();

            this.FormatAndWriteString(stringToWrite);
          }

          i++;

        } // end while

        this.FormatAndWriteString(" ");


      }
      catch (System.Exception e)
      {
        // The Trace category is this.ToString(), which is the class's full type name because
        // ToString is not overridden.
        Trace.WriteLine(fxnName + ":" + e.Message, this.ToString());
      }

      // Sits after the catch so the "ERRORS:" heading appears even when the listing above failed
      // partway.
      this.FormatAndWriteString(" ");

      this.FormatAndWriteString("-------");
      this.FormatAndWriteString("ERRORS:");

      return (errCode);

    } // WriteLoadSummary(DataRow[] dataRow)

    /// <summary>
    /// Walks only the rows that report errors. Each row can write one line for its row-level error
    /// and one line per column in error, and the wording depends on the table name. An exception
    /// from any row is caught once, so the rest of the table is skipped.
    /// </summary>
    public int WriteLoadErrors(DataTable dataTable)
    {
      int errCode = 0;

      string fxnName = "WriteLoadErrors:DataTable";

      // Holds the setting of the last column-error line, so a blank separator is written only when
      // the setting changes.
      string previousSettingIDString = null;

      string settingIDString = null;
      string plotNoString = null;

      string fileNameContextString;

      string stringToWrite = null;

      try
      {

        // GetErrors returns only rows whose HasErrors is true, so rows without errors never reach
        // the loop.
        DataRow[] dataRow = dataTable.GetErrors();
 
        for (int drIndex = 0; drIndex < dataRow.Length; drIndex++)
        {

          // Splits DR_UID at its last underscore: "AB_12_3" gives setting "AB_12" and, below, plot
          // number "3". With no underscore, LastIndexOf returns -1 and Substring(0, -1) throws,
          // which ends the loop through the catch.
          settingIDString = dataRow[drIndex]["DR_UID"].ToString();
          settingIDString = settingIDString.Substring(0, settingIDString.LastIndexOf('_'));
      
          plotNoString    = dataRow[drIndex]["DR_UID"].ToString();
          plotNoString    = plotNoString.Substring(plotNoString.LastIndexOf('_') + 1);
          
          // Despite its name, this holds DR_PID; it is printed after the "Plot:" label.
          string measurementDate = dataRow[drIndex]["DR_PID"].ToString();

          string tagID = dataRow[drIndex]["DR_TAG"].ToString();

          // the current error record - set the message file context accordingly

          if (((string) dataRow[drIndex].RowError).Length > 0)
          {
            // Picks the row-error wording: both DR_PID and DR_TAG present gives Plot and Tag,
            // DR_PID alone gives Plot, and any other case shows only the setting. The last case
            // includes a tag with an empty DR_PID, where the tag is dropped.
            if ( (measurementDate.Length > 0) && (tagID.Length > 0) )
              fileNameContextString = "Setting: " + settingIDString + " - " + plotNoString + ", Plot: " + measurementDate + ", Tag: " + tagID + " <=> ERROR: " + ((string) dataRow[drIndex].RowError);
            
            else if ( (measurementDate.Length > 0) && (tagID.Length <= 0) )
              fileNameContextString = "Setting: " + settingIDString + " - " + plotNoString + ", Plot: " + measurementDate + " <=> ERROR: " + ((string) dataRow[drIndex].RowError);
            
            else
              fileNameContextString = "Setting: " + settingIDString + " - " + plotNoString + " <=> ERROR: " + ((string) dataRow[drIndex].RowError);

            // Always writes a blank line before a row-level error, independent of
            // previousSettingIDString.
            this.FormatAndWriteString(" ");

            this.FormatAndWriteString(fileNameContextString);

          }

          // A row that has only a RowError and no column errors gets an empty array, so it
          // produces just the line above.
          DataColumn[] errorDataColumn = dataRow[drIndex].GetColumnsInError();

          for (int i=0; i < errorDataColumn.Length; i++)
          {

           
            // The table name selects the line layout; every layout except the final else runs
            // DR_PTYPE through the label map, and so does the final else.
            if (dataTable.TableName.Equals("JALVELIN_DOWN_WOODY_MEASUREMENTS"))
            {
              // A DR_PTYPE value missing from sdctJalvelinToPdrXMap makes the indexer return null, so
              // ToString throws; the catch below then logs it and every remaining error row in
              // this table is skipped, not just this column.
              stringToWrite = "Setting: " + settingIDString + " - " + plotNoString + "\r\n\tPlot: " +
                dataRow[drIndex]["DR_PID"].ToString() + ",  " + this.sdctJalvelinToPdrXMap[dataRow[drIndex]["DR_PTYPE"].ToString()].ToString() + " " +
                dataRow[drIndex][errorDataColumn[i].Ordinal].ToString() + " <=> ERROR: " + dataRow[drIndex].GetColumnError(errorDataColumn[i].Ordinal);
            }

            else if (dataTable.TableName.Equals("JALVELIN_SELECTION_CRITERIA"))
            {
              // For selection criteria the line carries no "Plot:" label and no value of the
              // failing column, only DR_PID, the plot-type label and the column's error text.
              stringToWrite = "Setting: " + settingIDString + " - " + plotNoString + "\r\n\t" +
                dataRow[drIndex]["DR_PID"].ToString() + "  " + this.sdctJalvelinToPdrXMap[dataRow[drIndex]["DR_PTYPE"].ToString()].ToString() +
                " <=> ERROR: " + dataRow[drIndex].GetColumnError(errorDataColumn[i].Ordinal);
            }

            else if (dataTable.TableName.Equals("JALVELIN_TREE_MEASUREMENTS"))
            {
              // Tree measurements also pass the failing column's name through the map, so a column
              // missing from the map throws here just as a missing DR_PTYPE does.
              stringToWrite = "Setting: " + settingIDString + " - " + plotNoString + "\r\n\tPlot: " +
                dataRow[drIndex]["DR_PID"].ToString() + ",  " + this.sdctJalvelinToPdrXMap[dataRow[drIndex]["DR_PTYPE"].ToString()].ToString() + ",  " +
                this.sdctJalvelinToPdrXMap[errorDataColumn[i].ColumnName].ToString() + " = " +
                dataRow[drIndex][errorDataColumn[i].Ordinal].ToString() + " <=> ERROR: " + dataRow[drIndex].GetColumnError(errorDataColumn[i].Ordinal);
            }

            else if (dataTable.TableName.Equals("JALVELIN_TREE_DISTURBANCES"))
            {
              // Disturbances add the DR_TAG value as "Tag Id" between the plot-type label and the
              // translated column name.
              stringToWrite = "Setting: " + settingIDString + " - " + plotNoString + "\r\n\tPlot: " +
                dataRow[drIndex]["DR_PID"].ToString() + ",  " + 
                this.sdctJalvelinToPdrXMap[dataRow[drIndex]["DR_PTYPE"].ToString()].ToString() + ",  Tag Id = " + 
                dataRow[drIndex]["DR_TAG"].ToString() + ",  " +
                this.sdctJalvelinToPdrXMap[errorDataColumn[i].ColumnName].ToString() + " = " +
                dataRow[drIndex][errorDataColumn[i].Ordinal].ToString() + 
                " <=> ERROR: " + dataRow[drIndex].GetColumnError(errorDataColumn[i].Ordinal);
            }

            else
            {
              // Any other table prints the raw column name rather than a mapped label, so only
              // DR_PTYPE has to be in the map.
              stringToWrite = "Setting: " + settingIDString + " - " + plotNoString + "\r\n\tPlot: " +
                dataRow[drIndex]["DR_PID"].ToString() + ",  " + this.sdctJalvelinToPdrXMap[dataRow[drIndex]["DR_PTYPE"].ToString()].ToString() + ",  " +
                errorDataColumn[i].ColumnName.ToString() + " = " +
                dataRow[drIndex][errorDataColumn[i].Ordinal].ToString() + " <=> ERROR: " + dataRow[drIndex].GetColumnError(errorDataColumn[i].Ordinal);
            }


            // a situation where multiple errors are reported at the same time on the same row
            if (settingIDString.Equals(previousSettingIDString))
            {
              // Shares the setting of the previous error line, so the line is written without a
              // separator.
              this.FormatAndWriteString(stringToWrite);
            }
            else
            {
              // A new setting, or the first column-error line, starts with a blank line.
              this.FormatAndWriteString(" ");

              this.FormatAndWriteString(stringToWrite);
            }

            // Updated only after column errors; rows that have only a row-level error leave the
            // previous value unchanged.
            previousSettingIDString = settingIDString;

          } // end for errorDataColumn[i]

        } // end for drIndex

      }
      catch (System.Exception e)
      {
        Trace.WriteLine(fxnName + ":" + e.Message, this.ToString());
      }

      return (errCode);

    } // public int WriteLoadErrors(DataTable dataTable)

    /// <summary>
    /// Writes one "Operation &lt;=&gt; ERROR:" line per list item, using the item's ToString. There
    /// is no try/catch, so a null list or a null item throws to the caller, though failed writes
    /// are still caught inside FormatAndWriteString.
    /// </summary>
    public int WriteOperationErrors(ArrayList arrayList)
    {
      this.FormatAndWriteString(" ");

      for (int i=0; i < arrayList.Count; i++)
      {
        string outputString = "Operation <=> ERROR: "+arrayList[i].ToString();

        this.FormatAndWriteString(outputString);
      }

      return (0);

    } // public int WriteOperationErrors(ArrayList arrayList)

    /// <summary>
    /// Lists rows that fail the loaded test in WriteLoadSummary: DR_STATUS is "UNLOADED" or
    /// "ERROR", or the row has errors. Given the same array, each row appears in exactly one of the
    /// two lists.
    /// </summary>
    public int WriteUnloadedSummary(DataRow[] dataRow)
    {
      int errCode = 0;
      string stringToWrite;

      string fxnName = "WriteUnloadedSummary:DataRow";

      try
      {

        // WriteLine adds its own line break after the "\r\n", so this writes two empty lines
        // before the section rule.
        this.FormatAndWriteString("\r\n");
        this.FormatAndWriteString("-----------------------------------");
        this.FormatAndWriteString("LIST OF SETTINGS THAT DID NOT LOAD:");
        this.FormatAndWriteString(" ");

        int i = 0;
        while (i < dataRow.Length)
        {

          // The flag is reset for each row; any one of the three checks below is enough to list
          // the setting.
          bool settingNOTLoaded = false;

          if (dataRow[i]["DR_STATUS"].ToString().Equals("UNLOADED"))
            settingNOTLoaded = true;

          if (dataRow[i].HasErrors)
            settingNOTLoaded = true;

          if (dataRow[i]["DR_STATUS"].ToString().Equals("ERROR"))
            settingNOTLoaded = true;

          // not loaded - unloaded, in error or with errors - write the setting
          if (settingNOTLoaded)
          {
            // Uses the same "Setting: DR_SID - MEASUREMENT_DATE" form as the loaded list, so a
            // setting reads the same in both sections.
            stringToWrite = "Setting: " + dataRow[i]["DR_SID"].ToString() + " - " + dataRow[i]["MEASUREMENT_DATE"].ToString();

            this.FormatAndWriteString(stringToWrite);
          }

          i++;

        } // end while

        this.FormatAndWriteString(" ");


      }
      catch (System.Exception e)
      {
        // An exception from a bad row ends the listing; the trailing blank line inside the try is
        // then not written.
        Trace.WriteLine(fxnName + ":" + e.Message, this.ToString());
      }

      return (errCode);
    
    } // WriteUnloadedSummary(DataRow[] dataRow)


    #endregion Public Methods

    #region Private Methods

    #region File and Report Gen Operations

    /// <summary>
    /// Writes the string unchanged as one line. Any failure, such as a null writer after a failed
    /// create or a writer already disposed by Close, is traced and the line is lost without the
    /// caller learning of it.
    /// </summary>
    private int FormatAndWriteString(string stringToWrite)
    {
      int errCode = 0;

      string fxnName = "FormatAndWriteString";

      try
      {

        // AutoFlush, set in CreateReportFile, pushes each line to disk as it is written.
        this.swReportFile.WriteLine(stringToWrite);

      }
      catch (System.Exception e)
      {
        Trace.WriteLine(fxnName + ":" + e.Message, this.ToString());
      }

      return (errCode);

    }

    /// <summary>
    /// Replaces any existing report, writes the banner and the import file path, and leaves
    /// swReportFile open for the Write methods. If creation fails, swReportFile keeps its earlier
    /// value, null on the first call, and the failure only reaches Trace.
    /// </summary>
    private int CreateReportFile(string reportPath, string importDataPath)
    {
      int errCode = 0;
      string fxnName = "CreateReportFile";

      try
      {

        // Removes an existing report first, so each run starts a fresh file.
        if (System.IO.File.Exists(reportPath))
          System.IO.File.Delete(reportPath);

        this.swReportFile = System.IO.File.CreateText(reportPath);
 
        // Lines reach the file as they are written, so the report keeps what was written even if
        // Close is never called.
        this.swReportFile.AutoFlush = true;

        this.FormatAndWriteString("====================================================================");

        // Picks the title from the path. "C:\out\ExamsPcPdrDataErrors.txt" gives "DATA ERRORS",
        // but a match at index 0, or no match (-1), gives "LOAD REPORT".
        if (reportPath.LastIndexOf("ExamsPcPdrDataErrors") > 0)
        {
          // Local time, formatted by DateTime.ToString in the current culture.
          System.DateTime appRunTime = System.DateTime.Now;

          this.FormatAndWriteString("EXAMSDBLOADER VERSION " + this.applicationVersion + " - DATA ERRORS - " + appRunTime.ToString());
        }
        else
        {
          System.DateTime appRunTime = System.DateTime.Now;

          this.FormatAndWriteString("EXAMSDBLOADER VERSION " + this.applicationVersion + " - LOAD REPORT - " + appRunTime.ToString());
        }

        this.FormatAndWriteString("====================================================================");
        this.FormatAndWriteString(" ");
        // Records which import file the report describes, below the banner.
        this.FormatAndWriteString("PDR Data File: " + importDataPath);
        this.FormatAndWriteString(" ");

      }
      catch (System.Exception e)
      {

        Trace.WriteLine(fxnName + ":" + e.Message, this.ToString());
        // Both trace lines name the failing path; errCode stays 0, so Initialize cannot report the
        // failure.
        Trace.WriteLine("Log file: " + reportPath + " - could not be created.", "File creation error..");

      }

      return (errCode);

    } // CreateReportFile(string reportPath)

    #endregion File and Report Gen Operations

    /// <summary>
    /// Fills the label map used by WriteLoadErrors. Keys are column names or DR_PTYPE codes, and
    /// several keys share one label, such as "AGENT" and "AGENT_CODE" both giving "Damage Agent".
    /// </summary>
    private int InitializeJalvelinToPdrXMap()
    {
      int errCode = 0;
      string fxnName = "InitializeJalvelinToPdrXMap";

      try
      {
        // Clearing first lets Initialize run more than once without Add throwing on keys already
        // present.
        this.sdctJalvelinToPdrXMap.Clear();

        // Add throws on a duplicate key; the catch would then leave the map holding only the
        // entries added before it.
        this.sdctJalvelinToPdrXMap.Add("ACRES","Acres");
        this.sdctJalvelinToPdrXMap.Add("AGE","Age");
        this.sdctJalvelinToPdrXMap.Add("AGENCY","Owner");
        this.sdctJalvelinToPdrXMap.Add("AGENT","Damage Agent");
        this.sdctJalvelinToPdrXMap.Add("AGENT_CODE","Damage Agent");
        this.sdctJalvelinToPdrXMap.Add("ASPECT","Aspect");
        this.sdctJalvelinToPdrXMap.Add("CAP_GROWING_AREA","Cap Growing Area");
        this.sdctJalvelinToPdrXMap.Add("CAPABLE_GROW_AREA_PCT","Cap Growing Area");
        this.sdctJalvelinToPdrXMap.Add("CATEGORY","Damage Category");
        this.sdctJalvelinToPdrXMap.Add("CATEGORY_CODE","Damage Category");
        this.sdctJalvelinToPdrXMap.Add("COLLECTOR_VERSION","Collector Version");
        this.sdctJalvelinToPdrXMap.Add("CONE_SEROTINY","Cone Serotiny");
        this.sdctJalvelinToPdrXMap.Add("COUNTY","County");
        this.sdctJalvelinToPdrXMap.Add("COVER_PERCENT","Cover Percent");
        this.sdctJalvelinToPdrXMap.Add("CROWN_BASE_HEIGHT","Crown Base Height");
        this.sdctJalvelinToPdrXMap.Add("CROWN_CLASS","Crown Class");
        this.sdctJalvelinToPdrXMap.Add("CROWN_RATIO","Crown Ratio");
        this.sdctJalvelinToPdrXMap.Add("CROWN_WIDTH","Crown Width");
        this.sdctJalvelinToPdrXMap.Add("DAMAGE_PRESENT","Damage Present");
        this.sdctJalvelinToPdrXMap.Add("DECAY_CLASS","Decay Class");
        this.sdctJalvelinToPdrXMap.Add("DEPTH","First Duff");
        this.sdctJalvelinToPdrXMap.Add("DEPTH2","Second Duff");
        this.sdctJalvelinToPdrXMap.Add("DIAMETER","Diameter");
        this.sdctJalvelinToPdrXMap.Add("DISTANCE_TO_SEED_WALL","Distance To SeedWall");
        this.sdctJalvelinToPdrXMap.Add("DISTRICT_NO","District");
        this.sdctJalvelinToPdrXMap.Add("ELEVATION","Elevation");
        this.sdctJalvelinToPdrXMap.Add("EV_CODE","Existing Veg Code");
        this.sdctJalvelinToPdrXMap.Add("EV_REF_CODE","Existing Veg Ref Code");
        this.sdctJalvelinToPdrXMap.Add("EXAM_CODE","Exam Code");
        this.sdctJalvelinToPdrXMap.Add("EXAM_PURPOSE","Exam Purpose");
        this.sdctJalvelinToPdrXMap.Add("EXAMINER","Examiner");
        this.sdctJalvelinToPdrXMap.Add("EXPANSION_FACTOR","Expansion Factor");
        this.sdctJalvelinToPdrXMap.Add("FIRST_DUFF","First Duff");
        this.sdctJalvelinToPdrXMap.Add("FIRST_TREATMENT_OPTION","TreatmentOption");
        this.sdctJalvelinToPdrXMap.Add("FOREST_ADMIN","Admin Forest");
        this.sdctJalvelinToPdrXMap.Add("FOREST_PROC","Proc Forest");
        this.sdctJalvelinToPdrXMap.Add("FUEL_BED_DEPTH","Fuel Depth");
        this.sdctJalvelinToPdrXMap.Add("FUEL_DEPTH","Fuel Depth");
        this.sdctJalvelinToPdrXMap.Add("FUEL_MODEL","Fuel Model");
        this.sdctJalvelinToPdrXMap.Add("FUEL_PHOTO_FK","Residue Desc Code");
        this.sdctJalvelinToPdrXMap.Add("FUEL_PHOTO_REFERENCE","Fuel Photo Reference");
        this.sdctJalvelinToPdrXMap.Add("HEIGHT","Height");
        this.sdctJalvelinToPdrXMap.Add("HEIGHT_GROWTH","Height Growth");
        this.sdctJalvelinToPdrXMap.Add("HEIGTH_GROWTH_INTERVAL","Heigth Growth Interval");
        this.sdctJalvelinToPdrXMap.Add("HISTORY_CODE","History Code");
        this.sdctJalvelinToPdrXMap.Add("HISTORY_DATE","History Date");
        this.sdctJalvelinToPdrXMap.Add("LATITUDE_DEG","Latitude Deg");
        this.sdctJalvelinToPdrXMap.Add("LATITUDE_MIN","Latitude Min");
        this.sdctJalvelinToPdrXMap.Add("LATITUDE_SEC","Latitude Sec");
        this.sdctJalvelinToPdrXMap.Add("LAYER","Layer Code");
        this.sdctJalvelinToPdrXMap.Add("LAYER_CODE_LOCAL","Layer Code");
        this.sdctJalvelinToPdrXMap.Add("LENGTH","Piece Length");
        this.sdctJalvelinToPdrXMap.Add("LEVEL_1_ID","Stand Number");
        this.sdctJalvelinToPdrXMap.Add("LEVEL_2_ID","Plot Number");
        this.sdctJalvelinToPdrXMap.Add("LIFEFORM_CODE","Life Form Code");
        this.sdctJalvelinToPdrXMap.Add("LIVE_DEAD","Live Dead");
        this.sdctJalvelinToPdrXMap.Add("LOADER_VERSION","Loader Version");
        this.sdctJalvelinToPdrXMap.Add("LOCATION","Location");
        this.sdctJalvelinToPdrXMap.Add("LOG_DECAY_CLASS","Log Snag Decay");
        this.sdctJalvelinToPdrXMap.Add("LOG_SNAG_DECAY","Log Snag Decay");
        this.sdctJalvelinToPdrXMap.Add("LONGITUDE_DEG","Longitude Deg");
        this.sdctJalvelinToPdrXMap.Add("LONGITUDE_MIN","Longitude Min");
        this.sdctJalvelinToPdrXMap.Add("LONGITUDE_SEC","Longitude Sec");
        this.sdctJalvelinToPdrXMap.Add("MATURITY","Maturity");
        this.sdctJalvelinToPdrXMap.Add("MEASUREMENT_DATE","Measurement Date");
        this.sdctJalvelinToPdrXMap.Add("MEASUREMENT_ORGANIZATION","Examiner");
        this.sdctJalvelinToPdrXMap.Add("NO_OF_PIECES","Piece Count");
        this.sdctJalvelinToPdrXMap.Add("NO_OF_STEMS","Number Of Stems");
        this.sdctJalvelinToPdrXMap.Add("OWNER","Owner");
        this.sdctJalvelinToPdrXMap.Add("PART","Damage Part");
        this.sdctJalvelinToPdrXMap.Add("PURPOSE_CODE","Exam Purpose");
        this.sdctJalvelinToPdrXMap.Add("AIRPH_CN","Photo ID");
        this.sdctJalvelinToPdrXMap.Add("PIECE_COUNT","Piece Count");
        this.sdctJalvelinToPdrXMap.Add("PIECE_DIAMETER","Piece Diameter");
        this.sdctJalvelinToPdrXMap.Add("PIECE_LENGTH","Piece Length");
        this.sdctJalvelinToPdrXMap.Add("PLOT_NUMBER","Plot Number");
        this.sdctJalvelinToPdrXMap.Add("PLOTS_INSTALLED","Plots Installed");
        this.sdctJalvelinToPdrXMap.Add("PRECISION_PROTOCOL","Precision Protocol");
        this.sdctJalvelinToPdrXMap.Add("PROJECT_NAME","Project Name");
        this.sdctJalvelinToPdrXMap.Add("PV_CODE","Potential Veg Code");
        this.sdctJalvelinToPdrXMap.Add("PV_REF_CODE","Potential Veg Ref Code");
        this.sdctJalvelinToPdrXMap.Add("RADIAL_GROWTH","Radial Growth");
        this.sdctJalvelinToPdrXMap.Add("RADIAL_GROWTH_2","Radial Growth2");
        this.sdctJalvelinToPdrXMap.Add("RADIAL_GROWTH_INTERVAL","Radial Growth Interval");
        this.sdctJalvelinToPdrXMap.Add("RADIAL_GROWTH_INTERVAL_2","Radial Growth Interval");
        this.sdctJalvelinToPdrXMap.Add("REGION_ADMIN","Admin Region");
        this.sdctJalvelinToPdrXMap.Add("REGION_PROC","Proc Region");
        this.sdctJalvelinToPdrXMap.Add("REMARKS","Remarks");
        this.sdctJalvelinToPdrXMap.Add("SAMPLE_METHOD","Sample Method");
        this.sdctJalvelinToPdrXMap.Add("SECOND_DUFF","Second Duff");
        this.sdctJalvelinToPdrXMap.Add("SEED_WALL_DISTANCE","Distance To SeedWall");
        this.sdctJalvelinToPdrXMap.Add("SELCRIT_CN","Selection Criteria");
        this.sdctJalvelinToPdrXMap.Add("SELECTION_METHOD_TYPE","Selection Method");
        this.sdctJalvelinToPdrXMap.Add("SETTING_ID","Setting Id");
        this.sdctJalvelinToPdrXMap.Add("SETTING_SIZE","Acres");
        this.sdctJalvelinToPdrXMap.Add("SEVERITY","Damage Severity");
        this.sdctJalvelinToPdrXMap.Add("SITE_GROWTH","Site Growth");
        this.sdctJalvelinToPdrXMap.Add("SLOPE","Slope");
        this.sdctJalvelinToPdrXMap.Add("SLOPE_SHAPE_HORIZ","Slope Horz Shape");
        this.sdctJalvelinToPdrXMap.Add("SLOPE_POSITION","Slope Position");
        this.sdctJalvelinToPdrXMap.Add("SLOPE_SHAPE_VERT","Slope Vert Shape");
        this.sdctJalvelinToPdrXMap.Add("SPECIES_SYMBOL","Species");
        this.sdctJalvelinToPdrXMap.Add("STAND_ID","Stand Number");
        this.sdctJalvelinToPdrXMap.Add("STARTING_AZIMUTH","Starting Azimuth");
        this.sdctJalvelinToPdrXMap.Add("STATE","State");
        this.sdctJalvelinToPdrXMap.Add("STATUS","Status");
        this.sdctJalvelinToPdrXMap.Add("STRATUM","Stratum");
        this.sdctJalvelinToPdrXMap.Add("STRUCTURE","Structure");
        this.sdctJalvelinToPdrXMap.Add("SUBPOP_FILTER","Subpop Filter");
        this.sdctJalvelinToPdrXMap.Add("SUBPOP_MAX_VALUE","Subpop Max Value");
        this.sdctJalvelinToPdrXMap.Add("SUBPOP_MIN_VALUE","Subpop Min Value");
        this.sdctJalvelinToPdrXMap.Add("SUBPOP_VARIABLE","Subpop Variable");
        this.sdctJalvelinToPdrXMap.Add("SURFACE_COVER_CODE","Surface");
        this.sdctJalvelinToPdrXMap.Add("TAG_ID","Tag Id");
        this.sdctJalvelinToPdrXMap.Add("TRANSECT_AZIMUTH","Starting Azimuth");
        this.sdctJalvelinToPdrXMap.Add("TREE_CLASS","Tree Class");
        this.sdctJalvelinToPdrXMap.Add("TREE_COUNT","Tree Count");
        this.sdctJalvelinToPdrXMap.Add("USER_CODE","User Code");
        this.sdctJalvelinToPdrXMap.Add("LAT_LON_DATUM","Lat Lon Datum");
        this.sdctJalvelinToPdrXMap.Add("VOLUME","Volume");
        this.sdctJalvelinToPdrXMap.Add("WEIGHT","Weight");

        // Tree part and usage labels, looked up by column name for the disturbance and measurement
        // layouts.
        this.sdctJalvelinToPdrXMap.Add("TREE_PART_CODE","Tree Part");
        this.sdctJalvelinToPdrXMap.Add("TREE_USAGE","Wildlife Use");

        // These keys look like DR_PTYPE values, which every layout in WriteLoadErrors runs through
        // the map.
        this.sdctJalvelinToPdrXMap.Add("VEGCOV_DATA","Veg Data");
        this.sdctJalvelinToPdrXMap.Add("SURCOV_DATA", "Sur Data");
        this.sdctJalvelinToPdrXMap.Add("DNWDY_DATA","Dnwdy Data");
        this.sdctJalvelinToPdrXMap.Add("TREE_DATA","Tree Data");

        this.sdctJalvelinToPdrXMap.Add("DNWDY_DESIGN","Dnwdy Design");
        this.sdctJalvelinToPdrXMap.Add("VEGCOV_DESIGN","Veg Design");
        this.sdctJalvelinToPdrXMap.Add("SURCOV_DESIGN", "Sur Design");
        this.sdctJalvelinToPdrXMap.Add("TREE_DESIGN","Tree Design");

        this.sdctJalvelinToPdrXMap.Add("TREE_DAMAGE","Tree Damage");
        this.sdctJalvelinToPdrXMap.Add("STAND_DAMAGE","Stand Damage");
        this.sdctJalvelinToPdrXMap.Add("PLOT_HISTORY","Plot History");
        this.sdctJalvelinToPdrXMap.Add("SPCMGT_INTEREST","Mgt Species");
        this.sdctJalvelinToPdrXMap.Add("SETTING_DATA","Setting Data");

        this.sdctJalvelinToPdrXMap.Add("PLOT_DATA","Plot Data");

      }
      catch (System.Exception e)
      {
        Trace.WriteLine(fxnName + ":" + e.Message, this.ToString());
      }

      return (errCode);
    }

    #endregion Private Methods
     
    #endregion Methods


	
  #region IDisposable Members

  /// <summary>
  /// Has an empty body, so Dispose(true) releases nothing; Close is what disposes swReportFile.
  /// </summary>
  private void ReleaseManagedResources()
  {
  }

  /// <summary>
  /// Acts only when disposing is true, and that path calls the empty ReleaseManagedResources; the
  /// MarshalAs attribute only shapes how the bool is marshalled.
  /// </summary>
  protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
  {
  if (disposing)
  {
    this.ReleaseManagedResources();
  }
  }
  /// <summary>
  /// Calls Dispose(true) and then asks the runtime to skip finalization for this object; neither
  /// step closes the report file.
  /// </summary>
  public void Dispose()
  {
    this.Dispose(true);
    GC.SuppressFinalize(this);
  }

  #endregion
	}

}
