/*
 * Builds a plain-text load report for a data import. Initialize fills a lookup from column and
 * type names to readable labels, then creates the report file and writes its header; the Write
 * methods then append sections through one shared writer. WriteLoadSummary lists the rows counted
 * as loaded and ends with an ERRORS: heading. WriteLoadErrors and WriteOperationErrors add row,
 * column and operation errors, and WriteUnloadedSummary lists the rows the first summary left out.
 * Every line goes through FormatAndWriteString, which sends write failures to Trace. No method
 * reports failure through its return value, which is 0 whenever a method returns.
 * set_ApplicationVersion must run before Initialize for the version to reach the header, and Close
 * disposes the writer.
 */
namespace RalteNex
{
    using System;
    using System.Collections.Specialized;
    using System.Data;
    using System.Diagnostics;
    using System.IO;

    // Writes error summary file for all errors in all datasets.
    public class LoadErrorReport : IDisposable
    {
        /// <summary>
        /// Joined into the header text by CreateReportFile; if it is still null when Initialize
        /// runs, the header shows nothing after VERSION.
        /// </summary>
        private String applicationVersion;
        /// <summary>
        /// Static, so a value set through any instance is seen by every instance; it starts empty
        /// and is read only when a row error contains the ORA-20000 code.
        /// </summary>
        private static string VpdUnitID = "";
        /// <summary>
        /// Maps upper-case column and type names to readable labels. StringDictionary stores keys
        /// lower-cased, so lookups ignore case, and its indexer returns null for a key it does not
        /// hold.
        /// </summary>
        private StringDictionary sdctJalvelinToPdrXMap;
        /// <summary>
        /// Stays null until CreateReportFile succeeds; every report line is written through this
        /// one writer.
        /// </summary>
        private StreamWriter swReportFile;


        /// <summary>
        /// Constructor.
        /// </summary>
        public LoadErrorReport()
        {
            // The map exists from construction but stays empty until Initialize fills it, so
            // WriteLoadErrors before Initialize finds no labels.
            sdctJalvelinToPdrXMap = new StringDictionary();
        }

        /// <summary>
        /// Sets the ApplicationVersion so it may be printed within the report.
        /// </summary>
        public void set_ApplicationVersion(String ApplicationVersion)
        {
            applicationVersion = ApplicationVersion;
        }

        /// <summary>
        /// Sets the session admin unit shown in admin unit mismatch errors.
        /// </summary>
        public void set_VpdUnitID(String newValue)
        {
            // Writes the static field, so the admin unit text changes for every instance at once.
            VpdUnitID = newValue;
        }

        // Initializes a Load Report Object.
        public int Initialize(String reportPath, String importDataPath)
        {
            int returnValue;
            // The map is filled before the file is created. The bitwise OR merges both status
            // codes; both helpers return 0 even after a traced failure, so the result is 0 either
            // way.
            returnValue = InitializeJalvelinToPdrXMap() | CreateReportFile( reportPath, importDataPath );

            return ( returnValue );
        }


        // Closes the Load Report.
        public int Close()
        {
            // Guards against Initialize never having created the file. The field is not cleared,
            // so a later write reaches a disposed writer and FormatAndWriteString only traces the
            // exception.
            if (swReportFile != null)
            {
                swReportFile.Dispose();
            }

            // Returns 0 whether or not a file was open.
            return (0);
        }


        // Writes a Load Error Summary.
        public int WriteLoadSummary(DataRow[] dataRow)
        {
            int index;
            String unLoadedText;
            int returnValue;
            String functionName = "WriteLoadSummary:DataRow";

            returnValue = 0;

            // Write start of summary report text.
            FormatAndWriteString("-------------------------------------");
            FormatAndWriteString("LIST OF SUCCESSFULLY LOADED SETTINGS:");
            try
            {   // Write report summary for loaded settings.
                FormatAndWriteString(" ");

                // A row counts as loaded only when its status is neither UNLOADED nor ERROR and it
                // has no row or column errors. This is the exact complement of the test in
                // WriteUnloadedSummary, so each row lands in one of the two lists. A null status
                // reads as an empty string through DBNull and counts as loaded.
                for (index = 0; index < dataRow.Length; index++)
                {
                    if (!dataRow[index]["DR_STATUS"].ToString().Equals("UNLOADED") &&
                        !dataRow[index].HasErrors &&
                        !dataRow[index]["DR_STATUS"].ToString().Equals("ERROR"))
                    {
                        // Example: DR_SID "S7" with MEASUREMENT_DATE "M1" gives "Setting: S7 -
                        // M1".
                        unLoadedText = "Setting: " +
                            dataRow[index]["DR_SID"].ToString() + " - " +
                            dataRow[index]["MEASUREMENT_DATE"].ToString();
                        FormatAndWriteString(unLoadedText);
                    }
                }
                FormatAndWriteString(" ");
            }
            catch (Exception exceptionObj)
            {
                // A null array or a missing column ends the list early, but the lines after the
                // catch still run, so the ERRORS heading is always written.
                Trace.WriteLine(functionName + ":" + exceptionObj.Message, this.ToString());
            }

            FormatAndWriteString(" ");
            FormatAndWriteString("-------");
            // Lines written next by WriteLoadErrors or WriteOperationErrors fall under this
            // heading.
            FormatAndWriteString("ERRORS:");
            return (returnValue);
        }


        // Writes Load Errors for Oracle Operations that failed during the Load Report Stage.
        public int WriteLoadErrors(DataTable dataTable)
        {
            int index;
            int innerIndex;
            int returnValue = 0;

            DataRow[] dataRowsInError;
            DataColumn[] dataColumnInError = null;
            String formattedText = null;
            String formattedErrorText = null;
            Exception exceptionObj = null;
            String functionName = "WriteLoadErrors:DataTable";
            String uidToCompare = null;


            try
            {
                // GetErrors returns only rows whose HasErrors is true, so rows without a row or
                // column error are never visited.
                dataRowsInError = dataTable.GetErrors();

                for (index = 0; index < dataRowsInError.Length; index++)
                {
                    String dr_uid = dataRowsInError[index]["DR_UID"].ToString();
                    // Splits DR_UID at its last underscore, so "STAND_7_M1" gives setting
                    // "STAND_7" and measurement "M1". With no underscore, LastIndexOf returns -1,
                    // Substring(0, -1) throws, and the catch abandons the rest of the table.
                    String setting_id = dr_uid.Substring(0, dr_uid.LastIndexOf('_'));
                    String measurement_date = dr_uid.Substring(dr_uid.LastIndexOf('_') + 1);
                    // A DBNull plot or tag converts to an empty string, which the length checks
                    // below treat as absent.
                    String plot_number = dataRowsInError[index]["DR_PID"].ToString();
                    String tag_id = dataRowsInError[index]["DR_TAG"].ToString();

                    // RowError is an empty string when unset, so this test skips rows that carry
                    // only column errors; those still reach the column loop.
                    formattedErrorText = dataRowsInError[index].RowError;
                    if (formattedErrorText.Length > 0)
                    {
                        // Log file will inform user about non-matching Admin Unit!
                        if (formattedErrorText.Contains("ORA-20000"))
                        {
                            // The database message is replaced entirely. The unit in the data is
                            // REGION_ADMIN followed directly by FOREST_ADMIN, so "R1" and "F2"
                            // print as "R1F2".
                            formattedErrorText = "\r\nYour Session Admin Unit (on the FSVeg main Oracle form) is currently set to'" + VpdUnitID.ToString() + "', which will not allow you to load the current data, which is from '" + dataRowsInError[index]["REGION_ADMIN"].ToString() + dataRowsInError[index]["FOREST_ADMIN"].ToString() + "'.  \r\nTo load this data, you must log into FSVeg and set your Session Admin Unit to '" + dataRowsInError[index]["REGION_ADMIN"].ToString() + dataRowsInError[index]["FOREST_ADMIN"].ToString() + "'.\r\n";
                        }
                        // Plot and tag appear only when present. A row with a tag but no plot
                        // falls to the last branch and shows neither.
                        if (plot_number.Length > 0 && tag_id.Length > 0)
                            formattedErrorText = "Setting: " + setting_id + " - " + measurement_date + ", Plot: " + plot_number + ", Tag: " + tag_id + " <=> ERROR: " + formattedErrorText;
                        else if (plot_number.Length > 0 && tag_id.Length <= 0)
                            formattedErrorText = "Setting: " + setting_id + " - " + measurement_date + ", Plot: " + plot_number + " <=> ERROR: " + formattedErrorText;
                        else
                            formattedErrorText = "Setting: " + setting_id + " - " + measurement_date + " <=> ERROR: " + formattedErrorText;

                        // Every row-level message gets its own blank line before it, regardless of
                        // uidToCompare.
                        FormatAndWriteString(" ");
                        FormatAndWriteString(formattedErrorText);
                    }

                    // Column errors are reported in addition to the row error, so one row can
                    // produce several lines.
                    dataColumnInError = dataRowsInError[index].GetColumnsInError();

                    for (innerIndex = 0; innerIndex < dataColumnInError.Length; innerIndex++)
                    {
                        // The table name picks the layout. Down woody shows the value without a
                        // column label. Selection criteria shows neither label nor value. Tree
                        // measurements and disturbances label the column through the map. Any
                        // other table uses the raw column name.
                        if (dataTable.TableName.Equals("JALVELIN_DOWN_WOODY_MEASUREMENTS"))
                        {
                            // If the DR_PTYPE value is not a map key, the indexer returns null and
                            // ToString throws. The catch then stops output for every remaining row
                            // of the table.
                            formattedText = "Setting: " + setting_id + " - " + measurement_date +
                                "\r\n\tPlot: " + dataRowsInError[index]["DR_PID"].ToString() + ",  " +
                                sdctJalvelinToPdrXMap[dataRowsInError[index]["DR_PTYPE"].ToString()].ToString() + " " +
                                dataRowsInError[index][dataColumnInError[innerIndex].Ordinal].ToString() +
                                " <=> ERROR: " + dataRowsInError[index].GetColumnError(dataColumnInError[innerIndex].Ordinal);
                        }
                        else if (dataTable.TableName.Equals("JALVELIN_SELECTION_CRITERIA"))
                        {
                            formattedText = "Setting: " + setting_id + " - " + measurement_date +
                                "\r\n\t" + dataRowsInError[index]["DR_PID"].ToString() + "  " +
                                sdctJalvelinToPdrXMap[dataRowsInError[index]["DR_PTYPE"].ToString()].ToString() + " <=> ERROR: " +
                                dataRowsInError[index].GetColumnError(dataColumnInError[innerIndex].Ordinal);

                        }
                        else if (dataTable.TableName.Equals("JALVELIN_TREE_MEASUREMENTS"))
                        {
                            // Here the column name must also be a map key: a HEIGHT column prints
                            // as "Height = value", and a column without an entry stops the table
                            // the same way.
                            formattedText = "Setting: " + setting_id + " - " + measurement_date +
                                "\r\n\tPlot: " + dataRowsInError[index]["DR_PID"].ToString() + ",  " +
                                sdctJalvelinToPdrXMap[dataRowsInError[index]["DR_PTYPE"].ToString()].ToString() + ",  " +
                                sdctJalvelinToPdrXMap[dataColumnInError[innerIndex].ColumnName].ToString() + " = " +
                                dataRowsInError[index][dataColumnInError[innerIndex].Ordinal].ToString() +
                                " <=> ERROR: " + dataRowsInError[index].GetColumnError(dataColumnInError[innerIndex].Ordinal);

                        }
                        else if (dataTable.TableName.Equals("JALVELIN_TREE_DISTURBANCES"))
                        {
                            formattedText = "Setting: " + setting_id + " - " + measurement_date +
                                "\r\n\tPlot: " + dataRowsInError[index]["DR_PID"].ToString() + ",  " +
                                sdctJalvelinToPdrXMap[dataRowsInError[index]["DR_PTYPE"].ToString()].ToString() + ",  Tag Id = " +
                                dataRowsInError[index]["DR_TAG"].ToString() + ",  " +
                                sdctJalvelinToPdrXMap[dataColumnInError[innerIndex].ColumnName].ToString() + " = " +
                                dataRowsInError[index][dataColumnInError[innerIndex].Ordinal].ToString() +
                                " <=> ERROR: " + dataRowsInError[index].GetColumnError(dataColumnInError[innerIndex].Ordinal);
                        }
                        else
                        {
                            // The raw ColumnName is printed, so any column works, but DR_PTYPE
                            // must still be a map key.
                            formattedText = "Setting: " + setting_id + " - " + measurement_date +
                                "\r\n\tPlot: " + dataRowsInError[index]["DR_PID"].ToString() + ",  " +
                                sdctJalvelinToPdrXMap[dataRowsInError[index]["DR_PTYPE"].ToString()].ToString() + ",  " +
                                dataColumnInError[innerIndex].ColumnName.ToString() + " = " +
                                dataRowsInError[index][dataColumnInError[innerIndex].Ordinal].ToString() +
                                " <=> ERROR: " + dataRowsInError[index].GetColumnError(dataColumnInError[innerIndex].Ordinal);
                        }

                        // uidToCompare starts null, so the first column error always gets a blank
                        // line. Later column errors for the same setting stay grouped, and a new
                        // setting opens a new block. Row-level messages never update this value.
                        if (setting_id.Equals(uidToCompare))
                            FormatAndWriteString(formattedText);
                        else
                        {
                            FormatAndWriteString(" ");
                            FormatAndWriteString(formattedText);
                        }
                        uidToCompare = setting_id;
                    }
                }
            }
            catch (Exception exceptionError)
            {
                exceptionObj = exceptionError;
                // Any exception ends reporting for the remaining rows. Lines already written stay
                // in the file because AutoFlush is on.
                Trace.WriteLine(functionName + ":" + exceptionObj.Message, this.ToString());
            }

            return (returnValue);
        }


        // Writes a High Level Operation Error, such as database connect failure.
        public int WriteOperationErrors(System.Collections.ArrayList arrayList)
        {
            // One blank line precedes the whole block, not each entry.
            FormatAndWriteString(" ");

            for (int index = 0; index < arrayList.Count; index++)
            {
                // A null list or a null entry throws here. Nothing in this method catches it, so
                // the exception reaches the caller.
                String formattedText = "Operation <=> ERROR: " + arrayList[index].ToString();
                FormatAndWriteString(formattedText);
            }

            return (0);
        }


        // Writes a Load Error Summary.
        public int WriteUnloadedSummary(DataRow[] dataRow)
        {
            int index;
            bool boolFlaggedForSummary;
            String unLoadedText;
            int returnValue;
            String functionName = "WriteUnloadedSummary:DataRow";

            returnValue = 0;

            // Write start of summary report text.
            FormatAndWriteString("\r\n");
            FormatAndWriteString("-----------------------------------");
            FormatAndWriteString("LIST OF SETTINGS THAT DID NOT LOAD:");
            try
            {   // Write report summary for unloaded settings.
                FormatAndWriteString(" ");
                for (index = 0; index < dataRow.Length; index++)
                {
                    boolFlaggedForSummary = false;

                    // Any one of the three conditions flags the row, and a row matching several is
                    // still listed once.
                    if (dataRow[index]["DR_STATUS"].ToString().Equals("UNLOADED"))
                        boolFlaggedForSummary = true;

                    if (dataRow[index].HasErrors)
                        boolFlaggedForSummary = true;

                    // Add summary if status is ERROR.
                    if (dataRow[index]["DR_STATUS"].ToString().Equals("ERROR"))
                        boolFlaggedForSummary = true;

                    if (boolFlaggedForSummary == true)
                    {
                        unLoadedText = "Setting: " +
                            dataRow[index]["DR_SID"].ToString() + " - " +
                            dataRow[index]["MEASUREMENT_DATE"].ToString();
                        FormatAndWriteString(unLoadedText);
                    }
                }
                FormatAndWriteString(" ");
            }
            catch (Exception exceptionObj)
            {
                // As in WriteLoadSummary, a failure cuts the list short and is only traced.
                Trace.WriteLine(functionName + ":" + exceptionObj.Message, this.ToString());
            }

            return ( returnValue );
        }


        #region Private Methods

        /// <summary>
        /// All report output passes through here. A null writer (before Initialize or after a
        /// failed create) or a disposed one (after Close) only produces a Trace line, so callers
        /// never learn a line was lost.
        /// </summary>
        private int FormatAndWriteString(String stringToWrite)
        {
            int returnValue;
            String functionName = "FormatAndWriteString";

            returnValue = 0;

            try
            {
                // WriteLine appends the writer's newline after the text.
                swReportFile.WriteLine( stringToWrite);
            }
            catch (Exception exceptionObj)
            {
                Trace.WriteLine(functionName + ":" + exceptionObj.Message, this.ToString());
            }

            return ( returnValue );
        }


        // Local method to create the Log/Error report file.
        private int CreateReportFile(String reportPath, String importDataPath)
        {
            StreamWriter swTmpReportFile;
            int returnValue;

            DateTime today;
            string functionName = "CreateReportFile";
            returnValue = 0;

            try
            {
                // Removes a report left from an earlier run so the new file starts empty.
                if (System.IO.File.Exists(reportPath))
                {
                    System.IO.File.Delete(reportPath);
                }

                swTmpReportFile = System.IO.File.CreateText(reportPath);
                // The field must be set before the header is written, because FormatAndWriteString
                // writes through the field and not through the local.
                swReportFile = swTmpReportFile;

                // AutoFlush pushes each line to disk at once, so lines written before a later
                // failure, or without a Close, are kept.
                swTmpReportFile.AutoFlush = true;


                FormatAndWriteString("====================================================================");

                // LastIndexOf > 0 requires the marker after the first character.
                // "logs\ExamsPcPdrDataErrors.txt" gets the DATA ERRORS title, while a path that
                // starts with the marker or lacks it gets LOAD REPORT.
                if (reportPath.LastIndexOf( "ExamsPcPdrDataErrors" ) > 0)
                {
                    // DateTime.Now.ToString gives local time in the current culture's format.
                    today = System.DateTime.Now;
                    FormatAndWriteString("EXAMSDBLOADER VERSION " + applicationVersion + " - DATA ERRORS - " + today.ToString());
                }
                else
                {
                    today = System.DateTime.Now;
                    FormatAndWriteString("EXAMSDBLOADER VERSION " + applicationVersion + " - LOAD REPORT - " + today.ToString());
                }
                FormatAndWriteString("====================================================================");
                FormatAndWriteString(" ");

                FormatAndWriteString("PDR Data File: " + importDataPath);
                FormatAndWriteString(" ");
            }
            catch (Exception exceptionObj)
            {
                // If the delete or create fails, swReportFile keeps its earlier value (null on
                // first use), and later lines go only to Trace.
                Trace.WriteLine(functionName + ":" + exceptionObj.Message, this.ToString());
                Trace.WriteLine("Log file: " + reportPath + " - could not be created.", "File creation error..");
            }

            return ( returnValue );
        }


        // Initializes the JalvelinToPdrMap containing varible mapping between the JALVELIN and LRS-PDR XML Objects.
        private int InitializeJalvelinToPdrXMap()
        {
            int returnValue;
            String functionName = "InitializeJalvelinToPdrXMap";

            returnValue = 0;

            try
            {
                // Clear the map
                sdctJalvelinToPdrXMap.Clear();

                // Several keys share one label, e.g. DEPTH and FIRST_DUFF both print as "First
                // Duff", so the report does not tell those columns apart.
                sdctJalvelinToPdrXMap.Add("ACRES", "Acres");
                sdctJalvelinToPdrXMap.Add("AGE", "Age");
                sdctJalvelinToPdrXMap.Add("AGENCY", "Owner");
                sdctJalvelinToPdrXMap.Add("AGENT", "Damage Agent");
                sdctJalvelinToPdrXMap.Add("AGENT_CODE", "Damage Agent");
                sdctJalvelinToPdrXMap.Add("ASPECT", "Aspect");
                sdctJalvelinToPdrXMap.Add("CAP_GROWING_AREA", "Cap Growing Area");
                sdctJalvelinToPdrXMap.Add("CAPABLE_GROW_AREA_PCT", "Cap Growing Area");
                sdctJalvelinToPdrXMap.Add("CATEGORY", "Damage Category");
                sdctJalvelinToPdrXMap.Add("CATEGORY_CODE", "Damage Category");
                sdctJalvelinToPdrXMap.Add("COLLECTOR_VERSION", "Collector Version");
                sdctJalvelinToPdrXMap.Add("CONE_SEROTINY", "Cone Serotiny");
                sdctJalvelinToPdrXMap.Add("COUNTY", "County");
                sdctJalvelinToPdrXMap.Add("COVER_PERCENT", "Cover Percent");
                sdctJalvelinToPdrXMap.Add("CROWN_BASE_HEIGHT", "Crown Base Height");
                sdctJalvelinToPdrXMap.Add("CROWN_CLASS", "Crown Class");
                sdctJalvelinToPdrXMap.Add("CROWN_RATIO", "Crown Ratio");
                sdctJalvelinToPdrXMap.Add("CROWN_WIDTH", "Crown Width");
                sdctJalvelinToPdrXMap.Add("DAMAGE_PRESENT", "Damage Present");
                sdctJalvelinToPdrXMap.Add("DECAY_CLASS", "Decay Class");
                sdctJalvelinToPdrXMap.Add("DEPTH", "First Duff");
                sdctJalvelinToPdrXMap.Add("DEPTH2", "Second Duff");
                sdctJalvelinToPdrXMap.Add("DIAMETER", "Diameter");
                sdctJalvelinToPdrXMap.Add("DISTANCE_TO_SEED_WALL", "Distance To SeedWall");
                sdctJalvelinToPdrXMap.Add("DISTRICT_NO", "District");
                sdctJalvelinToPdrXMap.Add("ELEVATION", "Elevation");
                sdctJalvelinToPdrXMap.Add("EV_CODE", "Existing Veg Code");
                sdctJalvelinToPdrXMap.Add("EV_REF_CODE", "Existing Veg Ref Code");
                sdctJalvelinToPdrXMap.Add("EXAM_CODE", "Exam Code");
                sdctJalvelinToPdrXMap.Add("EXAM_PURPOSE", "Exam Purpose");
                sdctJalvelinToPdrXMap.Add("EXAMINER", "Examiner");
                sdctJalvelinToPdrXMap.Add("EXPANSION_FACTOR", "Expansion Factor");
                sdctJalvelinToPdrXMap.Add("FIRST_DUFF", "First Duff");
                sdctJalvelinToPdrXMap.Add("FIRST_TREATMENT_OPTION", "TreatmentOption");
                sdctJalvelinToPdrXMap.Add("FOREST_ADMIN", "Admin Forest");
                sdctJalvelinToPdrXMap.Add("FOREST_PROC", "Proc Forest");
                sdctJalvelinToPdrXMap.Add("FUEL_BED_DEPTH", "Fuel Depth");
                sdctJalvelinToPdrXMap.Add("FUEL_DEPTH", "Fuel Depth");
                sdctJalvelinToPdrXMap.Add("FUEL_MODEL", "Fuel Model");
                sdctJalvelinToPdrXMap.Add("FUEL_PHOTO_FK", "Residue Desc Code");
                sdctJalvelinToPdrXMap.Add("FUEL_PHOTO_REFERENCE", "Fuel Photo Reference");
                sdctJalvelinToPdrXMap.Add("HEIGHT", "Height");
                sdctJalvelinToPdrXMap.Add("HEIGHT_GROWTH", "Height Growth");
                sdctJalvelinToPdrXMap.Add("HEIGTH_GROWTH_INTERVAL", "Heigth Growth Interval");
                sdctJalvelinToPdrXMap.Add("HISTORY_CODE", "History Code");
                sdctJalvelinToPdrXMap.Add("HISTORY_DATE", "History Date");
                sdctJalvelinToPdrXMap.Add("LATITUDE_DEG", "Latitude Deg");
                sdctJalvelinToPdrXMap.Add("LATITUDE_MIN", "Latitude Min");
                sdctJalvelinToPdrXMap.Add("LATITUDE_SEC", "Latitude Sec");
                sdctJalvelinToPdrXMap.Add("LAYER", "Layer Code"); // VEGCOV_DATA COL, DOWN_WOODY_MEASUREMENTS COL CANNOT CHANGE
                sdctJalvelinToPdrXMap.Add("LAYER_CODE_LOCAL", "Layer Code"); // DOWN WOODY DESIGN COL
                sdctJalvelinToPdrXMap.Add("LENGTH", "Piece Length");
                sdctJalvelinToPdrXMap.Add("LEVEL_1_ID", "Stand Number");
                sdctJalvelinToPdrXMap.Add("LEVEL_2_ID", "Plot Number");
                sdctJalvelinToPdrXMap.Add("LIFEFORM_CODE", "Life Form Code");
                sdctJalvelinToPdrXMap.Add("LIVE_DEAD", "Live Dead");
                sdctJalvelinToPdrXMap.Add("LOADER_VERSION", "Loader Version");
                sdctJalvelinToPdrXMap.Add("LOCATION", "Location");
                sdctJalvelinToPdrXMap.Add("LOG_DECAY_CLASS", "Log Snag Decay");
                sdctJalvelinToPdrXMap.Add("LOG_SNAG_DECAY", "Log Snag Decay");
                sdctJalvelinToPdrXMap.Add("LONGITUDE_DEG", "Longitude Deg");
                sdctJalvelinToPdrXMap.Add("LONGITUDE_MIN", "Longitude Min");
                sdctJalvelinToPdrXMap.Add("LONGITUDE_SEC", "Longitude Sec");
                sdctJalvelinToPdrXMap.Add("MATURITY", "Maturity");
                sdctJalvelinToPdrXMap.Add("MEASUREMENT_DATE", "Measurement Date");
                sdctJalvelinToPdrXMap.Add("MEASUREMENT_ORGANIZATION", "Examiner");
                sdctJalvelinToPdrXMap.Add("NO_OF_PIECES", "Piece Count");
                sdctJalvelinToPdrXMap.Add("NO_OF_STEMS", "Number Of Stems");
                sdctJalvelinToPdrXMap.Add("OWNER", "Owner");
                sdctJalvelinToPdrXMap.Add("PART", "Damage Part");
                sdctJalvelinToPdrXMap.Add("PURPOSE_CODE", "Exam Purpose");
                sdctJalvelinToPdrXMap.Add("AIRPH_CN", "Photo ID");
                sdctJalvelinToPdrXMap.Add("PIECE_COUNT", "Piece Count");
                sdctJalvelinToPdrXMap.Add("PIECE_DIAMETER", "Piece Diameter");
                sdctJalvelinToPdrXMap.Add("PIECE_LENGTH", "Piece Length");
                sdctJalvelinToPdrXMap.Add("PLOT_NUMBER", "Plot Number");
                sdctJalvelinToPdrXMap.Add("PLOTS_INSTALLED", "Plots Installed");
                sdctJalvelinToPdrXMap.Add("PRECISION_PROTOCOL", "Precision Protocol");
                sdctJalvelinToPdrXMap.Add("PROJECT_NAME", "Project Name");
                sdctJalvelinToPdrXMap.Add("PV_CODE", "Potential Veg Code");
                sdctJalvelinToPdrXMap.Add("PV_REF_CODE", "Potential Veg Ref Code");
                sdctJalvelinToPdrXMap.Add("RADIAL_GROWTH", "Radial Growth");
                sdctJalvelinToPdrXMap.Add("RADIAL_GROWTH_2", "Radial Growth2");
                sdctJalvelinToPdrXMap.Add("RADIAL_GROWTH_INTERVAL", "Radial Growth Interval");
                sdctJalvelinToPdrXMap.Add("RADIAL_GROWTH_INTERVAL_2", "Radial Growth Interval");
                sdctJalvelinToPdrXMap.Add("REGION_ADMIN", "Admin Region");
                sdctJalvelinToPdrXMap.Add("REGION_PROC", "Proc Region");
                sdctJalvelinToPdrXMap.Add("REMARKS", "Remarks");
                sdctJalvelinToPdrXMap.Add("SAMPLE_METHOD", "Sample Method");
                sdctJalvelinToPdrXMap.Add("SECOND_DUFF", "Second Duff");
                sdctJalvelinToPdrXMap.Add("SEED_WALL_DISTANCE", "Distance To SeedWall");
                sdctJalvelinToPdrXMap.Add("SELCRIT_CN", "Selection Criteria");
                sdctJalvelinToPdrXMap.Add("SELECTION_METHOD_TYPE", "Selection Method");
                sdctJalvelinToPdrXMap.Add("SETTING_ID", "Setting Id");
                sdctJalvelinToPdrXMap.Add("SETTING_SIZE", "Acres");
                sdctJalvelinToPdrXMap.Add("SEVERITY", "Damage Severity");
                sdctJalvelinToPdrXMap.Add("SITE_GROWTH", "Site Growth");
                sdctJalvelinToPdrXMap.Add("SLOPE", "Slope");
                sdctJalvelinToPdrXMap.Add("SLOPE_SHAPE_HORIZ", "Slope Horz Shape");
                sdctJalvelinToPdrXMap.Add("SLOPE_POSITION", "Slope Position");
                sdctJalvelinToPdrXMap.Add("SLOPE_SHAPE_VERT", "Slope Vert Shape");
                sdctJalvelinToPdrXMap.Add("SPECIES_SYMBOL", "Species");
                sdctJalvelinToPdrXMap.Add("STAND_ID", "Stand Number");
                sdctJalvelinToPdrXMap.Add("STARTING_AZIMUTH", "Starting Azimuth");
                sdctJalvelinToPdrXMap.Add("STATE", "State");
                sdctJalvelinToPdrXMap.Add("STATUS", "Status");
                sdctJalvelinToPdrXMap.Add("STRATUM", "Stratum");
                sdctJalvelinToPdrXMap.Add("STRUCTURE", "Structure");
                sdctJalvelinToPdrXMap.Add("SUBPOP_FILTER", "Subpop Filter");
                sdctJalvelinToPdrXMap.Add("SUBPOP_MAX_VALUE", "Subpop Max Value");
                sdctJalvelinToPdrXMap.Add("SUBPOP_MIN_VALUE", "Subpop Min Value");
                sdctJalvelinToPdrXMap.Add("SUBPOP_VARIABLE", "Subpop Variable");
                sdctJalvelinToPdrXMap.Add("SURFACE_COVER_CODE", "Surface");
                sdctJalvelinToPdrXMap.Add("TAG_ID", "Tag Id");
                sdctJalvelinToPdrXMap.Add("TRANSECT_AZIMUTH", "Starting Azimuth");
                sdctJalvelinToPdrXMap.Add("TREE_CLASS", "Tree Class");
                sdctJalvelinToPdrXMap.Add("TREE_COUNT", "Tree Count");
                sdctJalvelinToPdrXMap.Add("USER_CODE", "User Code");
                sdctJalvelinToPdrXMap.Add("LAT_LON_DATUM", "Lat Lon Datum");
                sdctJalvelinToPdrXMap.Add("VOLUME", "Volume");
                sdctJalvelinToPdrXMap.Add("WEIGHT", "Weight");
                sdctJalvelinToPdrXMap.Add("TREE_PART_CODE", "Tree Part");
                sdctJalvelinToPdrXMap.Add("TREE_USAGE", "Wildlife Use");
                // WriteLoadErrors looks up both DR_PTYPE values and column names in this same map,
                // so any entry can serve either lookup.
                sdctJalvelinToPdrXMap.Add("VEGCOV_DATA", "Veg Data");
                sdctJalvelinToPdrXMap.Add("SURCOV_DATA", "Sur Data");
                sdctJalvelinToPdrXMap.Add("DNWDY_DATA", "Dnwdy Data");
                sdctJalvelinToPdrXMap.Add("TREE_DATA", "Tree Data");
                sdctJalvelinToPdrXMap.Add("DNWDY_DESIGN", "Dnwdy Design");
                sdctJalvelinToPdrXMap.Add("VEGCOV_DESIGN", "Veg Design");
                sdctJalvelinToPdrXMap.Add("SURCOV_DESIGN", "Sur Design");
                sdctJalvelinToPdrXMap.Add("TREE_DESIGN", "Tree Design");
                sdctJalvelinToPdrXMap.Add("TREE_DAMAGE", "Tree Damage");
                sdctJalvelinToPdrXMap.Add("STAND_DAMAGE", "Stand Damage");
                sdctJalvelinToPdrXMap.Add("PLOT_HISTORY", "Plot History");
                sdctJalvelinToPdrXMap.Add("SPCMGT_INTEREST", "Mgt Species");
                sdctJalvelinToPdrXMap.Add("SETTING_DATA", "Setting Data");
                sdctJalvelinToPdrXMap.Add("PLOT_DATA", "Plot Data");
            }
            catch (Exception exceptionObj)
            {
                Trace.WriteLine(functionName + ":" + exceptionObj.Message, this.ToString());
            }

            return ( returnValue );
        }
        #endregion



        #region " Standard Disposable Pattern Implementation "

	        /// <summary>
	        /// Empty body; Dispose(true) reaches it, and the report writer is released only by
	        /// Close.
	        /// </summary>
	        private   void  ReleaseResources (){
	    
	        }
		    /// <summary>
		    /// Override dispose function.
		    /// </summary>	
		    protected virtual   void  Dispose ( bool disposing ) 
		    {
		        // ReleaseResources runs only when disposing is true, as it is from the public
		        // Dispose; a derived class can override this to add its own cleanup.
		        if (disposing){
			        ReleaseResources();
		        }
		    }

		    /// <summary>
		    /// Module dispose implementation.
		    /// </summary>
		    public   void  Dispose (){
			        Dispose( true );
				    // Tells the runtime not to run a finalizer for this object.
				    GC.SuppressFinalize( this );
		    }
        #endregion
    }
}
