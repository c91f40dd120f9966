/*
 * Loads record lines from a collector data file into an in-memory import dataset, then exports and
 * validates that dataset. ImportData opens the file and builds parallel lists of setting ids and
 * exam levels. ImportThisSetting then uses each selected setting's four exam-level digits to pick
 * which record lists become DataRows. Each record is turned from space-separated into comma form,
 * split, skipped unless it belongs to the current setting, given fixed header values, and copied
 * by FillNewDataRow when its length matches the field metadata. Status codes merge by bitwise OR:
 * 99 marks a failure and 88888 marks duplicate vegetation cover.
 */
namespace RalteNex 
{
    using System;
    using System.Collections;
    using System.Collections.Specialized;
    using System.Data;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.XPath;
    using System.Windows.Forms;



    public partial class DataFileImport : IDisposable
    {
        /// <summary>
        /// Holds the dataset and its tables (setting data, cover data, tree, damage, down woody,
        /// design, version, fire) that every import method adds rows to. ImportData exports this
        /// dataset and checks the HasErrors flag of each table after validation.
        /// </summary>
        public ImportDatabase            importDb;
        /// <summary>
        /// Column lists and StringDictionary maps that tell FillNewDataRow which DataRow column
        /// each list position goes to. Both import entry points re-initialize it before each load.
        /// </summary>
        public ImportDbMetadata          importDbMd;
        /// <summary>
        /// Holds the record lists read from the opened file, one ArrayList of raw lines per form.
        /// ImportData disposes it and sets it to null when it finishes.
        /// </summary>
        private DataFile                 dataFile;
        /// <summary>
        /// Field-name lists, one per form. A built record list must match one of these in count
        /// before its row is added, and FillNewDataRow uses them to name each position.
        /// </summary>
        private DataFileMetadata         dataFMd;
        /// <summary>
        /// Supplies the layer-to-lifeform map and VegMeasIsValid, which the vegetation cover
        /// imports call on each row before adding it.
        /// </summary>
        private BusinessRules            busRules;
        /// <summary>
        /// The caller's text box. Import failures and validation messages are appended here as they
        /// happen, alongside the Trace output.
        /// </summary>
        private TextBox                  outputWnd;
        /// <summary>
        /// These five strings are copied in by the set_ methods. applicationVersion goes into the
        /// log header and the error report; the other four go into the version row that SetVersion
        /// builds.
        /// </summary>
        private string                   applicationVersion;
        private string                   loaderVersion;
        private string                   xsdVersion;
        private string                   dbVersion;
        private string                   collectorVersion;
        /// <summary>
        /// The path of the current import. It is passed to the error report so that the report can
        /// name the source file.
        /// </summary>
        private string                   importDataPath;

        // COLLECTOR pdr data import controls
        private bool                     processPlotMeas;
        /// <summary>
        /// ImportThisSetting sets these flags again for each setting from the exam level digits.
        /// processPlotMeas turns on when any of the four is on, and it gates all plot-level
        /// imports.
        /// </summary>
        private bool                     processTreeMeas;
        private bool                     processVegMeas;
        private bool                     processSfcMeas;
        private bool                     processDnwdyMeas;
        /// <summary>
        /// The constructor turns these two on. With them on, witness trees load with every setting
        /// that has plot data, and ImportFireData runs both fire forms.
        /// </summary>
        private bool                     processWitnessTree;
        private bool                     processFireForms;

        /// <summary>
        /// Three parallel lists filled by SetUniqueSettingIdList and indexed by a setting's
        /// position in dataFile.arlSettingData. The same index is used to read the per-setting
        /// design and design remarks lists, so those lists must hold one line per setting, in the
        /// same order.
        /// </summary>
        private ArrayList                arlUniqueIdList;
        private ArrayList                arlSelectedSettingIds;
        private ArrayList                arlSettingExamLevel;

        /// <summary>
        /// Scratch row shared by all import methods. Each method takes a NewRow here, fills it, and
        /// adds it to its table before it builds the next one.
        /// </summary>
        private DataRow                  newRow;

        /// <summary>
        /// Chain counter for selection criteria. ImportThisSetting resets it for each setting, and
        /// SettingDesign raises it whenever a new criteria chain begins. The numbers therefore keep
        /// counting across the tree, vegetation, surface and down woody design records of one
        /// setting.
        /// </summary>
        private int                      SelcritSequenceNumber=0;

        /// <summary>
        /// Import log writer. CreateImportDataLogFile opens it at the start of each import and
        /// CloseImportDataLogFile closes it at the end. In between, each record accepted for the
        /// current setting is written to it.
        /// </summary>
        private StreamWriter             swImportLogFile;
        


// Public Methods
// *****************************************************

        public DataFileImport(TextBox parentEventDisplay)
        {
            TextBox dummyOutputBox;
            // Get parent event capture output console text
            dummyOutputBox = new TextBox();
            // Every message is appended to this text box, so the caller must pass one that is not
            // null.
            outputWnd = parentEventDisplay;

            // Initial PDR Collector Data File Objects
            dataFile = new DataFile();
            // The metadata, dataset and rule objects are created once here. Each import call
            // re-initializes the metadata and the dataset through their Initialize methods before
            // loading.
            importDbMd = new ImportDbMetadata();
            dataFMd = new DataFileMetadata();
            importDb = new ImportDatabase();
            busRules = new BusinessRules();

            arlUniqueIdList = new ArrayList();
            arlSelectedSettingIds = new ArrayList();
            arlSettingExamLevel = new ArrayList();

            // The four measurement flags start off, and ImportThisSetting resets them for each
            // setting. processPlotMeas keeps its default of false until then.
            processTreeMeas = false;
            processVegMeas = false;
            processSfcMeas = false;
            processDnwdyMeas = false;
            processWitnessTree = true;
            processFireForms = true;
        }



        /// <summary>
        /// Call the version setters before ImportData. An unset applicationVersion joins the log
        /// header as empty text. An unset one of the other four puts a null into the list that
        /// SetVersion fills.
        /// </summary>
        public void set_ApplicationVersion(string ApplicationVersion)
        {
            applicationVersion = ApplicationVersion;
        }


        public void set_LoaderVersion(string LoaderVersion)
        {
            loaderVersion = LoaderVersion;
        }


        public void set_XsdVersion(string XsdVersion)
        {
            xsdVersion = XsdVersion;
        }


        public void set_DbVersion(string DbVersion)
        {
            dbVersion = DbVersion;
        }


        public void set_CollectorVersion(string CollectorVersion)
        {
            collectorVersion = CollectorVersion;
        }




        /// <summary>
        /// Returns 0 on success or an OR of failure codes. For collector files the steps form a
        /// fixed chain, and each runs only when the previous one returned 0: OpenDataFile, the two
        /// metadata initializers, the dataset initializer, SetUniqueSettingIdList, then
        /// ImportSettingList. uniqueSettingIdList names the settings to load; each entry is the
        /// built setting id plus '_' plus the setting's field 11.
        /// </summary>
        public int ImportData(string filePath, ArrayList uniqueSettingIdList)
        {
            int            returnStatus = 0;
		    string         funcName = "ImportData";

            /* Set File Path for Import Data */
            importDataPath = filePath;
            // CreateImportDataLogFile returns 0 even when it falls back to a writer that discards
            // its text, so log trouble does not stop the import.
            returnStatus = CreateImportDataLogFile();

            // A null path skips all loading and returns 99 after the log is closed.
            if (filePath != null)
            {
                // IndexOf > 0 looks for the extension text anywhere after the first character.
                // 'plot.pdr' matches at index 4, while a path starting with '.pdr' gives 0 and
                // fails. Because this is a substring test, any path containing '.im' also matches.
                if (filePath.IndexOf(".pdr") > 0 || filePath.IndexOf(".cse") > 0 || filePath.IndexOf(".im") > 0)
                {
                    // OpenDataFile swaps in a default file when this path does not exist. A 0 here
                    // therefore means some file was opened, not necessarily the one requested.
                    returnStatus = OpenDataFile(filePath);
                    if (returnStatus == 0)
                    {
                        // These initializers run only after the file has opened, so a failed open
                        // returns before any metadata is rebuilt in this call.
                        returnStatus = importDbMd.InitializeImportDbMetadata();
                        if (returnStatus == 0)
                        {
                            returnStatus = dataFMd.InitializeDataFileMetadata();
                            if (returnStatus == 0)
                            {
                                returnStatus = importDb.InitializeImportDatabase();
                                if (returnStatus == 0)
                                {
                                    // This must follow OpenDataFile because it reads
                                    // dataFile.arlSettingData. It marks settings not named in
                                    // uniqueSettingIdList as NOLOAD, and ImportSettingList skips
                                    // those.
                                    returnStatus = SetUniqueSettingIdList(uniqueSettingIdList);
                                    if (returnStatus == 0)
                                    {
                                            /* Import entire Collector Data file */
                                            returnStatus = ImportSettingList();
                                    }
                                }
                            }
                        }
                    }
                }
                else if (filePath.IndexOf(".xml") > 0)
                {
                    // returnStatus still holds the result of CreateImportDataLogFile here, which
                    // is 0.
                    if (returnStatus == 0)
                    {
                        returnStatus = importDbMd.InitializeImportDbMetadata();
                        if (returnStatus == 0)
                        {
                            returnStatus = importDb.InitializeImportDatabase();
                            if (returnStatus == 0)
                            {
                                // On the XML path SetUniqueSettingIdList and ImportSettingList do
                                // not run, so uniqueSettingIdList plays no part.
                                returnStatus = XmlFileData(filePath);
                            }
                        }
        		    }
                }

                // Both branches arrive here. A path that matches neither extension also arrives
                // with status 0, and then exports and validates whatever the dataset holds.
                if (returnStatus == 0)
                {
				    try
				    {
                        // Fixed output files: the data is written without an inline schema, and
                        // the schema goes to its own file beside it.
                        string strPdrCseData = @"C:\Exams\DbLoaderFiles\PdrCseData.xml";
                        string strPdrValData = @"C:\Exams\DbLoaderFiles\PdrCseData.xsd";

					    importDb.importDs.WriteXml(strPdrCseData, XmlWriteMode.IgnoreSchema);
					    importDb.importDs.WriteXmlSchema(strPdrValData);
					    Trace.WriteLine("XML Export File: " + strPdrCseData);
					    Trace.WriteLine("XML Schema Export File: " + strPdrValData);

                        // Validation runs after the export. The exported XML therefore shows the
                        // rows before ValidateDownWoody blanks small piece values or sets column
                        // errors.
                        returnStatus = ValidateImportData();
                        if (returnStatus != 0)
                        {
                            Trace.WriteLine("\r\nValidation Failed.");
                            outputWnd.AppendText("\r\nValidation Failed." + "\r\n");

                            // Note the errors and create an error report.
                            if (importDb.importDs.HasErrors)
                            {
                                // HasErrors is true when FillNewDataRow or ValidateDownWoody has
                                // set a column error on any row. Each listed table with errors is
                                // written to the fixed report file and merges 99 into the status.
                                LoadErrorReport Ler = new LoadErrorReport();
                                Ler.set_ApplicationVersion(applicationVersion);
                                Ler.Initialize (@"C:\Exams\DbLoaderFiles\ExamsPcPdrDataErrors.txt", importDataPath);

                                if (importDb.dtblCoverData.HasErrors)
                                {
                                    Ler.WriteLoadErrors(importDb.dtblCoverData);
                                    // 99 | 99 stays 99, so one failing table and several failing
                                    // tables give the same code.
                                    returnStatus = returnStatus | 99;
                                }

                                if (importDb.dtblDnwdyMeas.HasErrors)
                                {
                                    Ler.WriteLoadErrors(importDb.dtblDnwdyMeas);
                                    returnStatus = returnStatus | 99;
                                }

                                if (importDb.dtblPlotDesign.HasErrors)
                                {
                                    Ler.WriteLoadErrors(importDb.dtblPlotDesign);
                                    returnStatus = returnStatus | 99;
                                }

                                if (importDb.dtblPlotHistory.HasErrors)
                                {
                                    Ler.WriteLoadErrors(importDb.dtblPlotHistory);
                                    returnStatus = returnStatus | 99;
                                }

                                if (importDb.dtblSettingDesign.HasErrors)
                                {
                                    Ler.WriteLoadErrors(importDb.dtblSettingDesign);
                                    returnStatus = returnStatus | 99;
                                }

                                if (importDb.dtblSettingData.HasErrors)
                                {
                                    Ler.WriteLoadErrors(importDb.dtblSettingData);
                                    returnStatus = returnStatus | 99;
                                }

                                if (importDb.dtblStandDamage.HasErrors)
                                {
                                    Ler.WriteLoadErrors(importDb.dtblStandDamage);
                                    returnStatus = returnStatus | 99;
                                }

                                if (importDb.dtblTreeDamage.HasErrors)
                                {
                                    Ler.WriteLoadErrors(importDb.dtblTreeDamage);
                                    returnStatus = returnStatus | 99;
                                }

                                if (importDb.dtblTreeMeas.HasErrors)
                                {
                                    Ler.WriteLoadErrors(importDb.dtblTreeMeas);
                                    returnStatus = returnStatus | 99;
                                }

                                if (importDb.dtblFireInformation.HasErrors)
                                {
                                    Ler.WriteLoadErrors(importDb.dtblFireInformation);
                                    returnStatus = returnStatus | 99;
                                }

                                if (importDb.dtblFireObservation.HasErrors)
                                {
                                    Ler.WriteLoadErrors(importDb.dtblFireObservation);
                                    returnStatus = returnStatus | 99;
                                }
                            }
                        }
				    }
				    catch (Exception E)
				    {
            			// Any exception from the export, validation or reporting is shown and
            			// traced, and 99 is merged into the status.
            			Trace.WriteLine(funcName + ":" + E.Message, ToString());
                        outputWnd.AppendText(E.Message + "\r\n");
                        returnStatus = returnStatus | 99;
				    }
                }

            }
            else
            {
    			Trace.WriteLine("Import File Path is not valid.", ToString());
                outputWnd.AppendText("Import File Path is not valid." + "\r\n");
			    returnStatus = returnStatus | 99;
            }

            // The log is closed on every path, including a null path, because it was opened before
            // the null check.
            returnStatus = returnStatus | CloseImportDataLogFile();

            // Close opened PDR Collector Data File
            if (dataFile != null)
            {
                // The data file object is released and nulled here. OpenDataFile would then have
                // no object to call for a later collector import through this instance.
                dataFile.Dispose();
                dataFile = null;
	        }
            return returnStatus;
        }



        /// <summary>
        /// Fire-form path. It opens the file and initializes like ImportData, but it builds no
        /// setting lists, does not export or validate, and leaves dataFile open. FireInformation
        /// and FireObservation match records against uniqueFireIdList instead of the setting lists.
        /// </summary>
        public int ImportFireData(string filePath, ArrayList uniqueFireIdList)
        {
            int    returnStatus = 0;

            /* Set File Path for Import Data */
            importDataPath = filePath;
            returnStatus = CreateImportDataLogFile();

            if (filePath != null)
            {
                // Same extension test as ImportData. A null or XML path loads nothing here and
                // returns 0 from the log steps.
                if (filePath.IndexOf(".pdr") > 0 || filePath.IndexOf(".cse") > 0 || filePath.IndexOf(".im") > 0)
                {
                    returnStatus = OpenDataFile(filePath);
                    if (returnStatus == 0)
                    {
                        returnStatus = importDbMd.InitializeImportDbMetadata();
                        if (returnStatus == 0)
                        {
                            returnStatus = dataFMd.InitializeDataFileMetadata();
                            if (returnStatus == 0)
                            {
                                returnStatus = importDb.InitializeImportDatabase();
                            }
                        }
                    }



                    // This block sits outside the status checks above, so the fire forms are read
                    // even when opening or initializing failed. Their codes are ORed with that
                    // failure.
                    if (processFireForms)
                    {
                        int ReturnStatus;

                        //Import FireInformation and FireObservation forms
                        ReturnStatus = FireInformation(uniqueFireIdList);
                        if (ReturnStatus != 0)
                        {
                            returnStatus = returnStatus | ReturnStatus;
                            Trace.WriteLine("FireInformation failed!");
                        }

                        ReturnStatus = FireObservation(uniqueFireIdList);
                        if (ReturnStatus != 0)
                        {
                            returnStatus = returnStatus | ReturnStatus;
                            Trace.WriteLine("FireObservation failed!");
                        }
                    }
                }
            }

            // Only the log is closed here. dataFile stays open, unlike in ImportData.
            returnStatus = returnStatus | CloseImportDataLogFile();

            return returnStatus;
        }

        /// <summary>
        /// Splits on every comma and keeps empty fields: 'A,,B' gives three items, and 'A,B,' gives
        /// three with an empty last item. That is why callers drop one trailing comma first. No
        /// quoting is handled, so a comma inside a value splits it.
        /// </summary>
        public static ArrayList ExtractCsvSubStrings(string csvString)
	    {
		    string[]   strArray;
            ArrayList  arlString = new ArrayList();
            
            // split string into individual fields
            strArray = csvString.Split(','); 

            for (int i=0; i<strArray.Length; i++)
            {
                arlString.Add(strArray[i]);
            }
		    return arlString;
	    }



// Private Methods
// *****************************************************

        private int CreateImportDataLogFile()
        {
            // Recreates the log at a fixed path for every import, so only the newest import's log
            // remains. If deleting or creating the file fails, the writer is replaced by one over
            // Stream.Null. Later WriteLine and close calls then still run, and their text is
            // discarded. The result is always 0.
            int    returnStatus = 0;
            string funcName = "CreateImportDataLogFile";
            string strLogFile = @"C:\Exams\DbLoaderFiles\ImportLog.txt";

            try
            {
                // Create a new file     
                if  (File.Exists(strLogFile)) 
                {
                    File.Delete(strLogFile);
                }

                // Open the file to write information to it.
                swImportLogFile = File.CreateText(strLogFile);   
                // The header line stamps the log with the local time and the version set through
                // set_ApplicationVersion.
                DateTime CurrentTime = DateTime.Now;

                // Add some information
                swImportLogFile.WriteLine("Exams Data Reporter - Version " + applicationVersion + " Import Data Log - Initialized: " + CurrentTime.ToString() );
            }
            catch(Exception E) 
            {
                Trace.WriteLine(funcName + ":" + E.Message, ToString());
                Trace.WriteLine("Log file: "+ strLogFile +" - could not be created." , "File creation error..");
                swImportLogFile = new StreamWriter(Stream.Null);
            }
            return returnStatus;
        }



        private int CloseImportDataLogFile()
        {
            // Closes and disposes the writer opened by CreateImportDataLogFile. Each import calls
            // this once; any logging after it needs a new writer from CreateImportDataLogFile.
            swImportLogFile.Close();
            // Close the file      
            swImportLogFile.Dispose();
           return 0;
        }

        /// <summary>
        /// Turns a space-separated record into comma form. Every space becomes a comma, then every
        /// '+' becomes a space, so '+' carries a space inside a value. For example, 'A B+C D'
        /// becomes 'A,B C,D', which splits into three fields. The order matters: swapping the two
        /// Replace calls would turn the restored spaces into commas as well.
        /// </summary>
        private static string ConvertSsvToCsv(string ssvString)
	    {
            return ssvString.Replace(" ", ",").Replace("+", " ");
	    }

        /// <summary>
        /// Returns 0 once a file has been handed to dataFile, and 99 otherwise. A path that does
        /// not exist is swapped for a fixed default collector file, so the import can load that
        /// file instead. Only when neither file exists is 99 returned.
        /// </summary>
        private int OpenDataFile(string filePath)
        {
            int returnStatus = 0;
            if (filePath != null)
            {
                if (!File.Exists(filePath))
                    filePath = @"C:\Exams\StdExams\CseData.pdr";

                if (File.Exists(filePath))
                {
                    // Copy source file name to the log file
                    swImportLogFile.WriteLine(filePath + "\r\n");

                    // Open the file for loading and data validation
                    dataFile.OpenDataFile(filePath);
                }
                else
                {
                    Trace.WriteLine(filePath + " is not a valid conversion file!", ToString());
                    returnStatus = 99;
                }
            }
            else
            {
                Trace.WriteLine("\"filePath\" is not a valid string!", ToString());
                returnStatus = 99;
            }
            return returnStatus;
        }



        private static int CheckXmlFileVersion()
        {
            int ReturnStatus = 0;

            return ReturnStatus;
        }



        /// <summary>
        /// Fills the three parallel lists from each setting line. The line is converted and split.
        /// Fields 0 to 4 are joined without a separator into the setting id, the unique id adds '_'
        /// and field 11, and field 13 is the exam level. Example: fields 'A','B','C','D','E' with
        /// field 11 '3' give 'ABCDE' and 'ABCDE_3'. Returns 99 when the file has no setting lines
        /// or a line has fewer than 14 fields.
        /// </summary>
        private int SetUniqueSettingIdList(ArrayList uniqueSettingIdList)
        {
            int            returnStatus = 0;

            StringBuilder  builder = new StringBuilder();
            int            i;
            ArrayList      arlSite                             = new ArrayList();
            int            SettingCount;
            string         SelectedSettingId;
            string         UniqueId;


            SettingCount = dataFile.arlSettingData.Count;
            if (SettingCount > 0)
            {
                arlUniqueIdList.Clear();
                arlSelectedSettingIds.Clear();
                arlSettingExamLevel.Clear();

                // Capacity is set after Clear. Insert(i, ...) with i equal to the current count
                // acts as an append, which keeps the three lists aligned by setting index.
                arlUniqueIdList.Capacity = SettingCount;
                arlSelectedSettingIds.Capacity = SettingCount;
                arlSettingExamLevel.Capacity = SettingCount;

                for (i=0; i < SettingCount; i++)
                {
                    SelectedSettingId = dataFile.arlSettingData[i].ToString();

                    SelectedSettingId = ConvertSsvToCsv(SelectedSettingId);
                    arlSite = ExtractCsvSubStrings(SelectedSettingId);
                    // Fields 11 and 13 are read, so a line needs at least 14 fields. A shorter
                    // line stops the loop with 99 and leaves the lists filled only up to the
                    // previous setting; ImportData then skips ImportSettingList.
                    if (arlSite.Count < 14)
                    {
                        returnStatus = 99;
                        break;
                    }

                    // The builder is reused for each setting, so it is emptied before the next id
                    // is assembled.
                    builder.Remove(0, builder.Length);

                    builder.Append(arlSite[0].ToString());
                    builder.Append(arlSite[1].ToString());
                    builder.Append(arlSite[2].ToString());
                    builder.Append(arlSite[3].ToString());
                    builder.Append(arlSite[4].ToString());

                    arlSelectedSettingIds.Insert(i,builder.ToString());                               // Setting ID sans EstabSeq number
                    UniqueId = builder.ToString() + "_" + arlSite[11].ToString();           // Unique Setting Id
                    arlUniqueIdList.Insert(i,UniqueId);
                    arlSettingExamLevel.Insert(i, arlSite[13].ToString());              // exam level

                    // Mask off settings that are not specified to load.  Set exam level to NOLOAD.
                    if (uniqueSettingIdList.IndexOf(UniqueId) < 0)
                    {
                        // IndexOf compares with Equals, so only an exact unique-id match in the
                        // caller's list keeps the exam level. Every other setting is masked to
                        // NOLOAD and skipped by ImportSettingList.
                        arlSettingExamLevel[i] = "NOLOAD";
                    }
                }
            }
            else
            {
                returnStatus = 99;
            }

            return returnStatus;
        }


        /// <summary>
        /// Copies arlRecordData into newDataRow by position. Item i is named by
        /// arlRecordColumns[i]; when that name is a key in the map, the value is written to the
        /// mapped DataRow column, and names without a key are dropped. arlRecordColumns must be at
        /// least as long as arlRecordData. Callers ensure this by comparing the two counts before
        /// the call.
        /// </summary>
        private DataRow FillNewDataRow(DataRow           newDataRow,
                                       ArrayList         arlRecordData,
                                       ArrayList         arlRecordColumns,
                                       StringDictionary  sdctColumnNameXMap)
        {
            int    ColumnIndex;
            string dctValue = null;
            string columnValue = null;
            string funcName = "FillNewDataRow";

            try
            {
                ColumnIndex = 0; 
                // The loop runs over the data count, so column names past the end of the data are
                // not visited.
                while (ColumnIndex < arlRecordData.Count)
                {
                    columnValue = arlRecordColumns[ColumnIndex].ToString();

                    // StringDictionary keys are case-insensitive, so a list name matches its map
                    // key whatever its case.
                    if (sdctColumnNameXMap.ContainsKey(columnValue))
                    {
                        dctValue = sdctColumnNameXMap[columnValue].ToString();
                        string strNewValue  = arlRecordData[ColumnIndex].ToString();
                        newDataRow[dctValue] = strNewValue;

                        // dctValue is cleared after each successful copy. In the catch below it
                        // therefore names a column only when the assignment itself failed.
                        dctValue = "";
                        strNewValue = "";
                    }

                    ColumnIndex++;
                }
            }

            catch(Exception E)
            {
        	    Trace.WriteLine(funcName + ": " + columnValue + "=" + dctValue + ": " + E.Message, ToString());
                // The first failure stops the copy and marks the target column. The partly filled
                // row is still returned; once the caller adds it, its table reports HasErrors and
                // ImportData writes it to the error report. If dctValue is empty here,
                // SetColumnError itself throws to the caller's handler.
                newDataRow.SetColumnError(dctValue, "Undefined Value");
            }
            return newDataRow;
        }



        /// <summary>
        /// Returns the down woody design type of the setting at this index, read from field 1 of
        /// its design line. BROWNS, BROWNS_PIECE, BROWNS_PHOTO, PIECE_PHOTO and PHOTO are returned
        /// as read, and any other value becomes PIECE. For example, a line whose field 1 is
        /// 'BROWNS_PHOTO' gives BROWNS_PHOTO, and one whose field 1 is 'X' gives PIECE. A line
        /// under 10 characters gives an empty string.
        /// </summary>
        private string GetDnwdyRecordType(int uniqueSettingIdIndex)
        {
            ArrayList  arlRecordValues = new ArrayList();
            string     SelectedRecord   = "";
            string     DnwdySetting     = "";

            // An index past the end of arlDnwdySettingDesign throws here. DnwdyMeas, the caller,
            // catches it and ends with 99.
            DnwdySetting = dataFile.arlDnwdySettingDesign[uniqueSettingIdIndex].ToString();

            if (DnwdySetting.Length >= 10)
            {
                SelectedRecord = ConvertSsvToCsv(DnwdySetting);
                arlRecordValues = ExtractCsvSubStrings(SelectedRecord);
                // The length test is taken to mean the line has a second field. A line of 10 or
                // more characters with no space gives one field, and this read throws.
                SelectedRecord = arlRecordValues[1].ToString();

                if (!SelectedRecord.Equals("BROWNS") &&
                    !SelectedRecord.Equals("BROWNS_PIECE") &&
                    !SelectedRecord.Equals("BROWNS_PHOTO") &&
                    !SelectedRecord.Equals("PIECE_PHOTO") &&
                    !SelectedRecord.Equals("PHOTO"))
                {
                    SelectedRecord = "PIECE";
                }
            }

            return SelectedRecord;
        }



        /// <summary>
        /// Walks the unique ids in setting order. Each id is split at its last '_' for the trace
        /// line, and every setting whose exam level is not NOLOAD goes to ImportThisSetting with
        /// its index. Returns 99 when the lists are empty.
        /// </summary>
        private int ImportSettingList()
        {
            int         returnStatus = 0;
            int         SettingIndex;
            int         SelectedSettingCount;

            // Setting ID sans EstabSeq number
            string      UniqueSettingId;
            string      SelectedSettingId;
            string      EstabSeqNumber;
            int         LastIndex_;
            string      ExamLevel;


            SelectedSettingCount = arlSelectedSettingIds.Count;
            if (SelectedSettingCount > 0)
            {
            // Loop thru all unique settings ids and import data for selected settings
            for (SettingIndex=0; SettingIndex < SelectedSettingCount; SettingIndex++)
            {
                // Split at the last '_'
                UniqueSettingId = arlUniqueIdList[SettingIndex].ToString();
                // Example: 'ABCDE_3' splits into 'ABCDE' and '3'. Splitting at the last '_' keeps
                // any '_' inside the leading part.
                LastIndex_ = UniqueSettingId.LastIndexOf('_');
                SelectedSettingId = UniqueSettingId.Substring(0, LastIndex_);
                EstabSeqNumber = UniqueSettingId.Substring(LastIndex_ + 1);
                // The exam level at the same index. NOLOAD marks the settings the caller did not
                // ask for.
                ExamLevel = arlSettingExamLevel[SettingIndex].ToString();

                if (!ExamLevel.Equals("NOLOAD"))
                {
                    Trace.WriteLine("Converting Setting Id: " + SelectedSettingId + " - " + EstabSeqNumber);
                    // returnStatus accumulates across settings, so the test for 88888 holds only
                    // while no other bit has been set. For instance, 99 | 88888 is 88955, which
                    // the test does not match.
                    returnStatus = returnStatus | ImportThisSetting(ExamLevel, UniqueSettingId, SettingIndex);
                    if (returnStatus == 88888)
                    {
                        // The continue skips the SetVersion call below. When the first setting
                        // ends with exactly 88888, no version row is added.
                        continue;
                    }
                }

                // SetVersion runs once, on the first setting, whether that setting was loaded or
                // masked as NOLOAD. Its result is not merged into the status.
                if (SettingIndex == 0)
                {
                    SetVersion();
                }
            }
            }
            else
            {
                // Both the trace and the user window get this message before 99 is returned.
                Trace.WriteLine("PDR File has no Setting data to convert!", ToString());
                outputWnd.AppendText("PDR File has no Setting data to convert!" + "\r\n");
                returnStatus = 99;
            }

            return returnStatus;
        }



        /// <summary>
        /// Returns 0 for a four-digit level whose digits fall in 0-3, 0-4, 0-6 and 0-1, in that
        /// order, except '0000'. '1201' passes; '0000', '1270' (third digit above 6) and '12' fail.
        /// A null level makes IsMatch throw, and the catch turns that into 99.
        /// </summary>
        private int IsValidExamLevel(string examLevel)
        {
            int    returnStatus = 0;
    	    string funcName = "IsValidExamLevel";

            try
            {
                if (!Regex.IsMatch(examLevel, @"^[0-3][0-4][0-6][0-1]$") || examLevel.Equals("0000"))
                {
                    returnStatus = 99;
                }
            }
            catch (System.Exception E1)
            {
	            Trace.WriteLine(funcName + ":" + E1.Message, ToString());
	            returnStatus = returnStatus | 99;
            }

    	    return returnStatus;
        }



        /// <summary>
        /// Adds one version row holding the loader, XSD, database and collector versions, in that
        /// order. The row is added only when that list has as many items as arlVersionColumns;
        /// otherwise the mismatch is traced and the status stays 0. An exception while building or
        /// adding the row returns 99.
        /// </summary>
        private int SetVersion()
        {
            ArrayList arlData;
            int returnStatus = 0;
    	    string funcName = "SetVersion";
            string[] arrMsgStrings;

            arlData = new ArrayList();
            try
            {
                arlData.Clear();
			    arlData.Add(loaderVersion);
                arlData.Add(xsdVersion);
                arlData.Add(dbVersion);
                arlData.Add(collectorVersion);
        	    arlData.TrimToSize();
                try
                {
        		    // Four items always go in, so this matches only when the version column list
        		    // has four entries.
        		    if (arlData.Count == importDbMd.arlVersionColumns.Count)
        		    {
			            newRow = importDb.dtblVersion.NewRow();
                        newRow = FillNewDataRow(newRow, arlData, importDbMd.arlVersionColumns, importDbMd.sdctVersionXMap);
                        importDb.dtblVersion.Rows.Add(newRow);
			        }
                    else
                    {

    				    arrMsgStrings = new string[6];
					    arrMsgStrings[0] = funcName;
					    arrMsgStrings[1] = ": PDR field count is incorrect!";
					    arrMsgStrings[2] = " - Found ";
					    arrMsgStrings[3] = Convert.ToString(arlData.Count);
					    arrMsgStrings[4] = ", Expected ";
					    arrMsgStrings[5] = Convert.ToString(importDbMd.arlVersionColumns.Count);
					    Trace.WriteLine(string.Concat(arrMsgStrings), ToString());
                    }
        		}
        		catch (Exception E)
        		{
    			    Trace.WriteLine(funcName + ":" + E.Message, ToString());
                    outputWnd.AppendText(E.Message + "\r\n");
                    returnStatus = 99;
                }
    		}
     		catch(Exception E)
     		{
    			Trace.WriteLine(funcName + ":" + E.Message, ToString());
    			returnStatus = returnStatus | 99;
     		}

    	    return returnStatus;
        }



        /// <summary>
        /// Loads every form for one setting. The exam level's digits set the measurement flags, and
        /// SettingData must succeed before anything else runs. The stand-level forms and design
        /// records follow, and plot-level forms run when at least one digit is not zero. Each
        /// step's code is ORed into the result. An invalid level or a failed SettingData gives 99
        /// without loading the rest.
        /// </summary>
        private int ImportThisSetting(string    examLevel,
                                      string    uniqueSettingId,
                                      int       uniqueSettingIdIndex)
      {
        int returnStatus = 0;     // Error Return code
        // Resetting here makes the selection-criteria chain numbers start over for each setting.
        SelcritSequenceNumber = 0;

        // Get the exam level and determine what to load into the xml import db.
        if (IsValidExamLevel(examLevel) == 0)
        {
            // Trees
            if (examLevel[0] != '0')
            {
                // Each digit switches one form on when it is not '0': the first trees, the second
                // vegetation, the third down woody, the fourth surface cover. Example: '1201'
                // turns on trees, vegetation and surface cover, leaves down woody off, and so
                // turns plot data on too.
                processTreeMeas = true;
            }
            else
            {
                processTreeMeas = false;
            }

            // Vegies
            if (examLevel[1] != '0')
            {
                processVegMeas = true;
            }
            else
            {
                processVegMeas = false;
            }

            // Dead Wood
            if (examLevel[2] != '0')
            {
                processDnwdyMeas = true;
            }
            else
            {
                processDnwdyMeas = false;
            }

            // Ground Cover
            if (examLevel[3] != '0')
            {
                processSfcMeas = true;
            }
            else
            {
                processSfcMeas = false;
            }

            // Plot Data
            if (!processTreeMeas && !processVegMeas && !processSfcMeas && !processDnwdyMeas)
            {
                processPlotMeas = false;
            }
            else
            {
                processPlotMeas = true;
            }


            //***************************************
            // Check exam type and process or not...
            //***************************************

            // Setting Data...REQUIRED
            if (SettingData(uniqueSettingId, uniqueSettingIdIndex) == 0)
            {
                // SettingData adds the setting's own row, and SettingRemarks below looks that row
                // up, so the order of these calls matters.
                int ReturnStatus;

                // Import other settings related data
                ReturnStatus = SettingRemarks(uniqueSettingId);
                if (ReturnStatus != 0)
                {
                    // This first code is assigned rather than ORed. Because returnStatus is still
                    // 0 at this point, the effect is the same.
                    returnStatus = ReturnStatus;
                    Trace.WriteLine("SettingRemarks failed!");
                }

                ReturnStatus = SpeciesMgtInterest(uniqueSettingId);
                if (ReturnStatus != 0)
                {
                    returnStatus = returnStatus | ReturnStatus;
                    Trace.WriteLine("SpeciesMgtInterest failed!");
                }

                ReturnStatus = StandDamage(uniqueSettingId);
                if (ReturnStatus != 0)
                {
                    returnStatus = returnStatus | ReturnStatus;
                    Trace.WriteLine("StandDamage failed!");
                }

                // Import Selection Criteria records for plot and subplot measures
                // Setting Design
                if (processTreeMeas)
                {
                    // The results of the tree, vegetation and surface design calls are not kept.
                    // Only the down woody design result is merged into the status.
                    SettingDesign("TREE_DESIGN", uniqueSettingId, uniqueSettingIdIndex);
                }


                if (processVegMeas)
                {
                    SettingDesign("VEGCOV_DESIGN", uniqueSettingId, uniqueSettingIdIndex);
                }


                if (processSfcMeas)
                {
                    SettingDesign("SURCOV_DESIGN", uniqueSettingId, uniqueSettingIdIndex);
                }


                if (processDnwdyMeas)
                {
                    // Down woody design goes through the same SettingDesign, which for
                    // DNWDY_DESIGN also works out the fuel subtype of each row.
                    ReturnStatus = SettingDesign("DNWDY_DESIGN", uniqueSettingId, uniqueSettingIdIndex);
                    if (ReturnStatus != 0)
                    {
                        returnStatus = returnStatus | ReturnStatus;
                        Trace.WriteLine("DnwdySettingDesign failed!");
                    }
                }


                
                // Plot data  ...OPTIONAL
                if (processPlotMeas)
                {
                    // Plot History
                    ReturnStatus = PlotHistory(uniqueSettingId);
                    if (ReturnStatus != 0)
                    {
                        returnStatus = returnStatus | ReturnStatus;
                        Trace.WriteLine("PlotHistory failed!");
                    }

                    // Plot Meas
                    ReturnStatus = PlotMeas(uniqueSettingId);
                    // PlotMeas has just added the PLOT_DATA rows that PlotRemarks, next, finds by
                    // setting and plot id, so PlotMeas must run first.
                    if (ReturnStatus != 0)
                    {
                        returnStatus = returnStatus | ReturnStatus;
                        Trace.WriteLine("PlotMeas failed!");
                    }

                    // Plot Remarks
                    ReturnStatus = PlotRemarks(uniqueSettingId);
                    if (ReturnStatus != 0)
                    {
                        returnStatus = returnStatus | ReturnStatus;
                        Trace.WriteLine("PlotRemarks failed!");
                    }

                    // Down Woody Data
                    if (processDnwdyMeas)
                    {
                        // DnwdyMeas also takes the setting index, so it can read the setting's
                        // design type when a line does not mark itself as a photo line.
                        ReturnStatus = DnwdyMeas(uniqueSettingId, uniqueSettingIdIndex);
                        if (ReturnStatus != 0)
                        {
                            returnStatus = returnStatus | ReturnStatus;
                            Trace.WriteLine("DnwdyMeas failed!");
                        }
                    }


                    if (processSfcMeas)
                    {
                        ReturnStatus = SfcMeas(uniqueSettingId);
                        if (ReturnStatus != 0)
                        {
                            returnStatus = returnStatus | ReturnStatus;
                            Trace.WriteLine("SfcMeas failed!");
                        }
                    }


                    if (processTreeMeas)
                    {
                        ReturnStatus = TreeMeas(uniqueSettingId);
                        if (ReturnStatus != 0)
                        {
                            returnStatus = returnStatus | ReturnStatus;
                            Trace.WriteLine("TreeMeas failed!");
                        }
                    }


                    if (processVegMeas)
                    {
                        // The three vegetation forms all write to the cover data table and check
                        // it for duplicate rows. A duplicate shows a message and merges 88888 into
                        // the code.
                        ReturnStatus = VegMeasByLifeform(uniqueSettingId);
                        if (ReturnStatus != 0)
                        {
                            returnStatus = returnStatus | ReturnStatus;
                            Trace.WriteLine("VegMeasByLifeform failed!");
                        }

                        ReturnStatus = VegMeasBySpeciesLayer(uniqueSettingId);
                        if (ReturnStatus != 0)
                        {
                            returnStatus = returnStatus | ReturnStatus;
                            Trace.WriteLine("VegMeasBySpeciesLayer failed!");

                            if (returnStatus == 88888)
                            {
                                // This returns at once only when the merged code is exactly 88888;
                                // the remaining vegetation and plot design steps are then skipped.
                                // With any other bit already set, the steps go on.
                                return 88888;
                            }
                        }

                        ReturnStatus = VegMeasBySpecies(uniqueSettingId);
                        if (ReturnStatus != 0)
                        {
                            returnStatus = returnStatus | ReturnStatus;
                            Trace.WriteLine("VegMeasBySpecies failed!");
                        }
                    }



                    // Import Plot Design - depends exam level for success
                    if (processTreeMeas)
                    {
                        // Plot design rows come from the plot design lists through PlotDesign, one
                        // row per 'Y' selection flag.
                        ReturnStatus = TreePlotDesign(uniqueSettingId);
                        if (ReturnStatus != 0)
                        {
                            returnStatus = returnStatus | ReturnStatus;
                            Trace.WriteLine("TreePlotDesign failed!");
                        }
                    }


                    if (processVegMeas)
                    {
                        ReturnStatus = VegPlotDesign(uniqueSettingId);
                        if (ReturnStatus != 0)
                        {
                            returnStatus = returnStatus | ReturnStatus;
                            Trace.WriteLine("VegPlotDesign failed!");
                        }
                    }


                    if (processSfcMeas)
                    {
                        ReturnStatus = SfcPlotDesign(uniqueSettingId);
                        if (ReturnStatus != 0)
                        {
                            returnStatus = returnStatus | ReturnStatus;
                            Trace.WriteLine("SfcPlotDesign failed!");
                        }
                    }


                    if (processDnwdyMeas)
                    {
                        ReturnStatus = DnwdyPlotDesign(uniqueSettingId);
                        if (ReturnStatus != 0)
                        {
                            returnStatus = returnStatus | ReturnStatus;
                            Trace.WriteLine("DnwdyPlotDesign failed!");
                        }
                    }

                    // Load Witness Tree Data
                    if (processWitnessTree)
                    {
                        // Witness trees load for every setting with plot data while
                        // processWitnessTree is on.
                        ReturnStatus = WitnessTree(uniqueSettingId);
                        if (ReturnStatus != 0)
                        {
                            returnStatus = returnStatus | ReturnStatus;
                            Trace.WriteLine("WitnessTree failed!");
                        }
                    }
                }
            }
            else      // Setting Data failed...
            {
                // Without the setting row, nothing else is loaded for this setting.
                returnStatus = 99;
            }
        }
        else      // Exam Level is not valid.
        {
    		// The level text and the setting id go to the user window and the trace, and the
    		// setting is skipped with 99.
    		outputWnd.AppendText("Exam Level (" + examLevel
                                                + ") for Setting, "
                                                + uniqueSettingId
                                                + ", is invalid!" + "\r\n");
            string[] arrMsgStrings = new string[5];
            arrMsgStrings[0] = "Exam Level (";
            arrMsgStrings[1] = examLevel;
            arrMsgStrings[2] = ") "
			                  + " for Setting, ";
            arrMsgStrings[3] = uniqueSettingId;
            arrMsgStrings[4] = ", is invalid!";
		    Trace.WriteLine(string.Concat(arrMsgStrings));
		    returnStatus = returnStatus | 99;
        }

        return returnStatus;
    }



        /// <summary>
        /// Turns the down woody lines of one setting into down woody rows. Each line's type comes
        /// from its photo marker or from the setting's design type: PHOTO, PIECE, BROWNS or 'BROWNS
        /// &amp; PIECE'. Each type writes a header row with sequence 0 when transect length, quad
        /// size or L size is present, then its detail rows. PHOTO lines give decay/weight pairs,
        /// PIECE lines give piece groups of six, and BROWNS lines give three diameter rows plus
        /// piece rows. Every row built here has 26 items.
        /// </summary>
        private int DnwdyMeas(string uniqueSettingId, int uniqueSettingIdIndex)
        {
            int         returnStatus = 0;     // Error Return code
            int         SequenceNum = 0;
            int         rowCount = 0;
            int         cellIndx;
            int         cnt;
            int         LastIndex_;
            int         RecordCount;

            ArrayList   arlRecordValues = new ArrayList();
            ArrayList   arlDownWoodyData = new ArrayList();

            string      SelectedRecord;
            string      ConvertedRecord;
            string      DnwdyRecord;

            string      rowSiteId = string.Empty;
            string      rowPlotId = string.Empty;
            string      rowFuels;
            string      rowTransectLength = string.Empty;
            string      rowQuadSize = string.Empty;
            string      rowLSize = string.Empty;
            string      rowWeight = string.Empty;
            string      rowVolume = string.Empty;
            string      rowDecayClass = string.Empty;
            string      rowDiameterSmall = string.Empty;
            string      rowDiameterLarge = string.Empty;
            string      rowTransectSelector = string.Empty;
            string      rowHours1000Limbwood = string.Empty;
            string      rowPileVolume = string.Empty;
            string      strDecayClass;
            string      strWeight;
            // Holds fields 7 to 9, the three diameter values of a BROWNS line; each is written as
            // its own row.
            string[]    strDiameterArray = new string[3];
            string      strPtype = string.Empty;
            string      strSubptype;
            string      strUid;
            string      strOrder;
            string      strSeqnum;
            string      verifyPiece;
            string[]    arrMsgStrings;
            // Used to trim leading '0' characters from plot ids: '007' becomes '7', and '000'
            // becomes empty.
            char[]      trimChar = new char[1];

	        string funcName = "DnwdyMeas";
            trimChar[0] = '0';

         try
         {
            // rowCount feeds the order column and is not reset per line, so order numbers run
            // across all rows this call adds for the setting.
            RecordCount = dataFile.arlDnwdyMeas.Count;
            for (int RecordIndx=0; RecordIndx < RecordCount; RecordIndx++)
            {
                SelectedRecord = dataFile.arlDnwdyMeas[RecordIndx].ToString();

                // skip empty line(s)
                if (SelectedRecord.Length < 10)
                    continue;

                // Lines under 10 characters were skipped above. That also keeps the last-character
                // test below from running on an empty string.
                ConvertedRecord = ConvertSsvToCsv(SelectedRecord);
                DnwdyRecord = ""; 
                arlRecordValues = ExtractCsvSubStrings(ConvertedRecord);

                // A COMBO_BROWNS or COMBO_PIECE value in field 2 shifts the later fields by one.
                // On those lines the photo marker is read from field 11; on others it is read from
                // field 10.
                rowFuels = arlRecordValues[2].ToString();
                if (!rowFuels.Equals ("COMBO_BROWNS") &&
                    !rowFuels.Equals ("COMBO_PIECE"))
                {
                    rowFuels = arlRecordValues[10].ToString();
                }
                else if (rowFuels.Equals("COMBO_BROWNS") ||
                         rowFuels.Equals("COMBO_PIECE"))
                {
                    rowFuels = arlRecordValues[11].ToString();
                }

                // A marker that is not empty and not DOWN makes this a PHOTO line, without
                // consulting the setting's design type.
                if (rowFuels != string.Empty && !rowFuels.Equals("DOWN"))
                {
                    DnwdyRecord = "PHOTO";
                }


                // The trailing comma is dropped and the line is split again, so the positions from
                // here on do not include the empty last field.
                if (ConvertedRecord.Substring((ConvertedRecord.Length - 1), 1).Equals(","))
                {
                    ConvertedRecord = ConvertedRecord.Remove((ConvertedRecord.Length - 1), 1);
                }
                arlRecordValues = ExtractCsvSubStrings(ConvertedRecord);

                // Field 0 must equal the full unique setting id, sequence suffix included. Lines
                // of other settings are skipped.
                rowSiteId = arlRecordValues[0].ToString();

                // Process only the account for the particular site...
                if (!rowSiteId.Equals(uniqueSettingId))
                {
                    continue;
                }

                swImportLogFile.WriteLine(ConvertedRecord);
                // SequenceNum restarts for every line, so detail rows are numbered from 1 within
                // their own line.
                SequenceNum = 0;

                if (DnwdyRecord == string.Empty)
                {
                    // When the line has no photo marker, the setting's design line decides the
                    // type through GetDnwdyRecordType.
                    DnwdyRecord = GetDnwdyRecordType(uniqueSettingIdIndex);
                }

                // PIECE_PHOTO lines without a photo marker are handled as PIECE lines.
                if (DnwdyRecord == "PIECE_PHOTO")
                {
                    strPtype = "PIECE";
                    DnwdyRecord = strPtype;
                }
                else if (DnwdyRecord == "BROWNS_PHOTO")
                {
                    // For BROWNS_PHOTO, a line with all three diameters empty is PHOTO when field
                    // 10 holds a value other than DOWN, and BROWNS otherwise. A line with any
                    // diameter is BROWNS.
                    verifyPiece = string.Empty;
                    strDiameterArray[0] = arlRecordValues[7].ToString();
                    strDiameterArray[1] = arlRecordValues[8].ToString();
                    strDiameterArray[2] = arlRecordValues[9].ToString();

                    verifyPiece = arlRecordValues[10].ToString();
                    if (strDiameterArray[0].Length <= 0 &&
                        strDiameterArray[1].Length <= 0 &&
                        strDiameterArray[2].Length <= 0)
                    {
                        if (verifyPiece.Length > 0 && !verifyPiece.Equals("DOWN"))
                        {
                            strPtype = "PHOTO";
                            DnwdyRecord = strPtype;
                        }
                        else
                        {
                            strPtype = "BROWNS";
                            DnwdyRecord = strPtype;
                        }
                    }
                    else
                    {
                        strPtype = "BROWNS";
                        DnwdyRecord = strPtype;
                    }
                }
                else if (DnwdyRecord.Equals("BROWNS_PIECE"))
                {
                    // BROWNS_PIECE lines start as 'BROWNS & PIECE'. A COMBO_BROWNS or COMBO_PIECE
                    // value in field 2 picks one type instead and is removed. The removal shifts
                    // the rest left, so the reads below use the same positions as on plain lines.
                    strPtype = "BROWNS & PIECE";
                    strSubptype = arlRecordValues[2].ToString();
                    if (strSubptype.Equals("COMBO_BROWNS"))
                    {
                        strPtype = "BROWNS";
                        arlRecordValues.RemoveAt(2);
                    }
                    else if (strSubptype.Equals("COMBO_PIECE"))
                    {
                        strPtype = "PIECE";
                        arlRecordValues.RemoveAt(2);
                    }
                }
                else
                {
                    // Any other type (PHOTO, BROWNS, PIECE, or empty text from a short design
                    // line) is used as it stands. An empty type goes down the PIECE path below.
                    strPtype = DnwdyRecord;
                }

                // BROWNS and 'BROWNS & PIECE' skip this block and are handled after it. Everything
                // else is PHOTO or goes down the PIECE path.
                if (!strPtype.Equals("BROWNS") && !strPtype.Equals("BROWNS & PIECE"))
                {
                    if (strPtype.Equals("PHOTO"))
                    {
                        // Fields 2 to 6 hold transect length, quad size, L size, weight and
                        // volume, and all of them are copied into the header row.
                        rowPlotId = arlRecordValues[1].ToString();
                        rowPlotId = rowPlotId.TrimStart(trimChar);

                        SequenceNum = 0;

                        rowTransectLength = arlRecordValues[2].ToString();
                        rowQuadSize = arlRecordValues[3].ToString();
                        rowLSize = arlRecordValues[4].ToString();
                        rowWeight = arlRecordValues[5].ToString();
                        rowVolume = arlRecordValues[6].ToString();

                        // The header row is written only when one of the first three values is
                        // present. Weight and volume alone do not produce it.
                        if (rowTransectLength.Length > 0 ||
                            rowQuadSize.Length > 0 ||
                            rowLSize.Length > 0)
                        {
                            arlDownWoodyData.Clear();

                            arlDownWoodyData.Add("");
                            // cellIndx takes rowCount before the increment and is written as five
                            // digits: the first row gives '00000', the thirteenth '00012'.
                            cellIndx = rowCount++;
                            strOrder = cellIndx.ToString("00000");
                            arlDownWoodyData.Add(strOrder);
                            arlDownWoodyData.Add(uniqueSettingId);

                            // The unique id without its last '_' part; for example, 'ABCDE_3'
                            // gives 'ABCDE'.
                            strUid = uniqueSettingId.Substring(0, uniqueSettingId.LastIndexOf('_'));
                            arlDownWoodyData.Add(strUid);
                            arlDownWoodyData.Add(rowPlotId);
                            arlDownWoodyData.Add("");
                            arlDownWoodyData.Add("DNWDY_DATA");
                            arlDownWoodyData.Add(strPtype);
                            arlDownWoodyData.Add("PLOT");
                            arlDownWoodyData.Add("");
                            arlDownWoodyData.Add("");

                            // Header rows carry sequence 0; detail rows count from 1.
                            strSeqnum = (0).ToString();
                            arlDownWoodyData.Add(strSeqnum);

                            arlDownWoodyData.Add("UNLOADED");
                            arlDownWoodyData.Add(rowTransectLength);
                            arlDownWoodyData.Add(rowQuadSize);
                            arlDownWoodyData.Add(rowLSize);
                            arlDownWoodyData.Add(rowWeight);
                            arlDownWoodyData.Add(rowVolume);
                            arlDownWoodyData.Add("");
                            arlDownWoodyData.Add("");
                            arlDownWoodyData.Add("");
                            arlDownWoodyData.Add("");
                            arlDownWoodyData.Add("");
                            arlDownWoodyData.Add("");
                            arlDownWoodyData.Add("");
                            arlDownWoodyData.Add("");

                            arlDownWoodyData.TrimToSize();

                            try
                            {
                                // Stuff this record's data in a DataRow and add to the table
                                if (arlDownWoodyData.Count == dataFMd.arlDnwdyMeasFlds.Count)
                                {
                                    newRow = importDb.dtblDnwdyMeas.NewRow();
                                    newRow = FillNewDataRow(newRow, arlDownWoodyData, dataFMd.arlDnwdyMeasFlds, importDbMd.sdctDnwdyMeasXMap);
                                    importDb.dtblDnwdyMeas.Rows.Add(newRow);
                                }
                                else
                                {
                                    arrMsgStrings = new string[6];
                                    arrMsgStrings[0] = funcName;
                                    arrMsgStrings[1] = ": PDR field count is incorrect!";
                                    arrMsgStrings[2] = " - Found ";
                                    arrMsgStrings[3] = Convert.ToString(arlDownWoodyData.Count);
                                    arrMsgStrings[4] = ", Expected ";
                                    arrMsgStrings[5] = Convert.ToString(dataFMd.arlDnwdyMeasFlds.Count);
                                    Trace.WriteLine(string.Concat(arrMsgStrings), ToString());
                                    returnStatus = returnStatus | 99;
                                }
                            }
                            catch(Exception E)
                            {
                                Trace.WriteLine(funcName + ":" + E.Message, ToString());
                                outputWnd.AppendText(E.Message + "\r\n");
                                returnStatus = returnStatus | 99;
                            }
                        }

                        // Decay class / weight pairs until the fuel type marker
                        cnt = 10;
                        // Reads decay/weight pairs from field 10 onward until a decay value
                        // contains 'OWN' at position 1 or later, such as 'DOWN'. Example: fields
                        // '1','2.5','0.0','0.00','DOWN' give row 1 with decay '1' and weight
                        // '2.5', then row 2 with both empty, then stop. Without such a marker the
                        // reads pass the last field and throw. The outer catch then ends the
                        // method with 99, leaving later lines unread.
                        while (true)
                        {
                            strDecayClass = arlRecordValues[cnt].ToString();
                            cnt++;
                            // '0.0', '00.0' and '0.00' are written as empty. Other spellings of
                            // zero, such as '0', are kept.
                            if ((string.Compare(strDecayClass, "0.0") == 0) || (string.Compare(strDecayClass, "00.0") == 0) || (string.Compare(strDecayClass, "0.00") == 0))
                            {
                                strDecayClass = "";
                            }
                            if (strDecayClass.IndexOf("OWN") >= 1)
                            {
                                break;
                            }
                            SequenceNum++;

                            strWeight = arlRecordValues[cnt].ToString();
                            cnt++;
                            if ((string.Compare(strWeight, "0.0") == 0) || (string.Compare(strWeight, "00.0") == 0) || (string.Compare(strWeight, "0.00") == 0))
                            {
                                strWeight = "";
                            }

                            arlDownWoodyData.Clear();

                            arlDownWoodyData.Add("");
                            cellIndx = rowCount++;
                            strOrder = cellIndx.ToString("00000");
                            arlDownWoodyData.Add(strOrder);
                            arlDownWoodyData.Add(uniqueSettingId);

                            strUid = uniqueSettingId.Substring(0, uniqueSettingId.LastIndexOf('_'));
                            arlDownWoodyData.Add(strUid);
                            arlDownWoodyData.Add(rowPlotId);
                            arlDownWoodyData.Add("");
                            arlDownWoodyData.Add("DNWDY_DATA");
                            arlDownWoodyData.Add(strPtype);
                            arlDownWoodyData.Add("PLOT");
                            arlDownWoodyData.Add("");
                            arlDownWoodyData.Add("");

                            strSeqnum = SequenceNum.ToString();
                            arlDownWoodyData.Add(strSeqnum);

                            arlDownWoodyData.Add("UNLOADED");
                            arlDownWoodyData.Add("");
                            arlDownWoodyData.Add("");
                            arlDownWoodyData.Add("");
                            arlDownWoodyData.Add("");
                            arlDownWoodyData.Add("");
                            arlDownWoodyData.Add("");
                            arlDownWoodyData.Add("");
                            arlDownWoodyData.Add("");
                            arlDownWoodyData.Add("");
                            arlDownWoodyData.Add("");
                            arlDownWoodyData.Add("");
                            // Decay class and weight fill the last two of the 26 positions, and
                            // every measurement position before them stays empty.
                            arlDownWoodyData.Add(strDecayClass);
                            arlDownWoodyData.Add(strWeight);

                            arlDownWoodyData.TrimToSize();

                            try
                            {
                                // Stuff this record's data in a DataRow and add to the table
                                if (arlDownWoodyData.Count == dataFMd.arlDnwdyMeasFlds.Count)
                                {
                                    newRow = importDb.dtblDnwdyMeas.NewRow();
                                    newRow = FillNewDataRow(newRow, arlDownWoodyData, dataFMd.arlDnwdyMeasFlds, importDbMd.sdctDnwdyMeasXMap);
                                    importDb.dtblDnwdyMeas.Rows.Add(newRow);
                                }
                                else
                                {
                                    arrMsgStrings = new string[6];
                                    arrMsgStrings[0] = funcName;
                                    arrMsgStrings[1] = ": PDR field count is incorrect!";
                                    arrMsgStrings[2] = " - Found ";
                                    arrMsgStrings[3] = Convert.ToString(arlDownWoodyData.Count);
                                    arrMsgStrings[4] = ", Expected ";
                                    arrMsgStrings[5] = Convert.ToString(dataFMd.arlDnwdyMeasFlds.Count);
                                    Trace.WriteLine(string.Concat(arrMsgStrings), ToString());
                                    returnStatus = returnStatus | 99;
                                }
                            }
                            catch(Exception E)
                            {
                                Trace.WriteLine(funcName + ":" + E.Message, ToString());
                                outputWnd.AppendText(E.Message + "\r\n");
                                returnStatus = returnStatus | 99;
                            }
                        }
                        // PHOTO lines are finished here, and the next line starts over.
                        continue;
                    }

                    // PIECE
                    rowPlotId = arlRecordValues[1].ToString();
                    rowPlotId = rowPlotId.TrimStart(trimChar);

                    SequenceNum = 0;

                    rowTransectLength = arlRecordValues[2].ToString();
                    rowQuadSize = arlRecordValues[3].ToString();
                    rowLSize = arlRecordValues[4].ToString();
                    rowWeight = arlRecordValues[5].ToString();
                    rowVolume = arlRecordValues[6].ToString();

                    // As in the PHOTO path, the header row needs one of the first three values.
                    if (rowTransectLength.Length > 0 ||
                        rowQuadSize.Length > 0 ||
                        rowLSize.Length > 0)
                    {
                        arlDownWoodyData.Clear();

                        arlDownWoodyData.Add("");
                        cellIndx = rowCount++;
                        strOrder = cellIndx.ToString("00000");
                        arlDownWoodyData.Add(strOrder);
                        arlDownWoodyData.Add(uniqueSettingId);

                        strUid = uniqueSettingId.Substring(0, uniqueSettingId.LastIndexOf('_'));
                        arlDownWoodyData.Add(strUid);
                        arlDownWoodyData.Add(rowPlotId);
                        arlDownWoodyData.Add("");
                        arlDownWoodyData.Add("DNWDY_DATA");
                        arlDownWoodyData.Add(strPtype);
                        arlDownWoodyData.Add("PLOT");
                        arlDownWoodyData.Add("");
                        arlDownWoodyData.Add("");

                        strSeqnum = (0).ToString();
                        arlDownWoodyData.Add(strSeqnum);

                        arlDownWoodyData.Add("UNLOADED");
                        arlDownWoodyData.Add(rowTransectLength);
                        arlDownWoodyData.Add(rowQuadSize);
                        arlDownWoodyData.Add(rowLSize);
                        arlDownWoodyData.Add(rowWeight);
                        arlDownWoodyData.Add(rowVolume);
                        arlDownWoodyData.Add("");
                        arlDownWoodyData.Add("");
                        arlDownWoodyData.Add("");
                        arlDownWoodyData.Add("");
                        arlDownWoodyData.Add("");
                        arlDownWoodyData.Add("");
                        arlDownWoodyData.Add("");
                        arlDownWoodyData.Add("");

                        arlDownWoodyData.TrimToSize();
                        try
                        {
                            // Stuff this record's data in a DataRow and add to the table
                            if (arlDownWoodyData.Count == dataFMd.arlDnwdyMeasFlds.Count)
                            {
                                newRow = importDb.dtblDnwdyMeas.NewRow();
                                newRow = FillNewDataRow(newRow, arlDownWoodyData, dataFMd.arlDnwdyMeasFlds, importDbMd.sdctDnwdyMeasXMap);
                                importDb.dtblDnwdyMeas.Rows.Add(newRow);
                            }
                            else
                            {
                                arrMsgStrings = new string[6];
                                arrMsgStrings[0] = funcName;
                                arrMsgStrings[1] = ": PDR field count is incorrect!";
                                arrMsgStrings[2] = " - Found ";
                                arrMsgStrings[3] = Convert.ToString(arlDownWoodyData.Count);
                                arrMsgStrings[4] = ", Expected ";
                                arrMsgStrings[5] = Convert.ToString(dataFMd.arlDnwdyMeasFlds.Count);
                                Trace.WriteLine(string.Concat(arrMsgStrings), ToString());
                                returnStatus = returnStatus | 99;
                            }
                        }
                        catch(Exception E)
                        {
                            Trace.WriteLine(funcName + ":" + E.Message, ToString());
                            outputWnd.AppendText(E.Message + "\r\n");
                            returnStatus = returnStatus | 99;
                        }
                    }

                    cnt = 10;
                    // LastIndex_ is the field count, not the last index. Each of the first six
                    // piece values (decay class, small and large diameter, transect selector,
                    // limbwood, pile volume) is read from fields 11 to 16 only when present. An
                    // absent value keeps its earlier value, which can come from a previous line
                    // because these variables are declared once for the whole method.
                    LastIndex_ = arlRecordValues.Count;
                    cnt = 11;
                    if (11 < LastIndex_)
                    {
                        rowDecayClass = arlRecordValues[11].ToString();
                    }
                    cnt = 12;
                    if (12 < LastIndex_)
                    {
                        rowDiameterSmall = arlRecordValues[12].ToString();
                    }
                    cnt = 13;
                    if (13 < LastIndex_)
                    {
                        rowDiameterLarge = arlRecordValues[13].ToString();
                    }
                    cnt = 14;
                    if (14 < LastIndex_)
                    {
                        rowTransectSelector = arlRecordValues[14].ToString();
                    }
                    cnt = 15;
                    if (15 < LastIndex_)
                    {
                        rowHours1000Limbwood = arlRecordValues[15].ToString();
                    }
                    cnt = 16;
                    if (16 < LastIndex_)
                    {
                        rowPileVolume = arlRecordValues[16].ToString();
                    }

                    // Writes one row per group of six, then reads the next six. Example: 23 fields
                    // give one row from fields 11-16 and one from 17-22. 17 fields give one row,
                    // and 15 or fewer give none, because cnt starts at 16.
                    while (cnt <= LastIndex_)
                    {
                        // PIECE detail rows are numbered 1, 2, 3 in group order.
                        SequenceNum++;

                        rowPlotId = arlRecordValues[1].ToString();
                        rowPlotId = rowPlotId.TrimStart(trimChar);

                        arlDownWoodyData.Clear();

                        arlDownWoodyData.Add("");
                        cellIndx = rowCount++;
                        strOrder = cellIndx.ToString("00000");
                        arlDownWoodyData.Add(strOrder);
                        arlDownWoodyData.Add(uniqueSettingId);

                        strUid = uniqueSettingId.Substring(0, uniqueSettingId.LastIndexOf('_'));
                        arlDownWoodyData.Add(strUid);
                        arlDownWoodyData.Add(rowPlotId);
                        arlDownWoodyData.Add("");
                        arlDownWoodyData.Add("DNWDY_DATA");
                        arlDownWoodyData.Add(strPtype);
                        arlDownWoodyData.Add("PLOT");
                        arlDownWoodyData.Add("");
                        arlDownWoodyData.Add("");

                        strSeqnum = SequenceNum.ToString();
                        arlDownWoodyData.Add(strSeqnum);

                        arlDownWoodyData.Add("UNLOADED");
                        arlDownWoodyData.Add("");
                        arlDownWoodyData.Add("");
                        arlDownWoodyData.Add("");
                        arlDownWoodyData.Add("");
                        arlDownWoodyData.Add("");
                        arlDownWoodyData.Add(rowDecayClass);
                        arlDownWoodyData.Add(rowDiameterSmall);
                        arlDownWoodyData.Add(rowDiameterLarge);
                        arlDownWoodyData.Add(rowTransectSelector);
                        arlDownWoodyData.Add(rowHours1000Limbwood);
                        arlDownWoodyData.Add(rowPileVolume);
                        arlDownWoodyData.Add("");
                        arlDownWoodyData.Add("");

                        arlDownWoodyData.TrimToSize();
                        // Stuff this record's data in a DataRow and add to the table
                        try
                        {
                            if ( arlDownWoodyData.Count == dataFMd.arlDnwdyMeasFlds.Count)
                            {
                                newRow = importDb.dtblDnwdyMeas.NewRow();
                                newRow = FillNewDataRow(newRow, arlDownWoodyData, dataFMd.arlDnwdyMeasFlds, importDbMd.sdctDnwdyMeasXMap);
                                importDb.dtblDnwdyMeas.Rows.Add(newRow);
                            }
                            else
                            {
                                arrMsgStrings = new string[6];
                                arrMsgStrings[0] = funcName;
                                arrMsgStrings[1] = ": PDR field count is incorrect!";
                                arrMsgStrings[2] = " - Found ";
                                arrMsgStrings[3] = Convert.ToString(arlDownWoodyData.Count);
                                arrMsgStrings[4] = ", Expected ";
                                arrMsgStrings[5] = Convert.ToString(dataFMd.arlDnwdyMeasFlds.Count);
                                Trace.WriteLine(string.Concat(arrMsgStrings), ToString());
                                returnStatus = returnStatus | 99;
                            }
                        }
                        catch(Exception E)
                        {
                            Trace.WriteLine(funcName + ":" + E.Message, ToString());
                            outputWnd.AppendText(E.Message + "\r\n");
                            returnStatus = returnStatus | 99;
                        }

                        // cnt moves six places, and each next value is read only if it exists. The
                        // loop ends once cnt passes the field count.
                        cnt++;
                        if (cnt < LastIndex_)
                        {
                            rowDecayClass = arlRecordValues[cnt].ToString();
                        }
                        cnt++;
                        if (cnt < LastIndex_)
                        {
                            rowDiameterSmall = arlRecordValues[cnt].ToString();
                        }
                        cnt++;
                        if (cnt < LastIndex_)
                        {
                            rowDiameterLarge = arlRecordValues[cnt].ToString();
                        }
                        cnt++;
                        if (cnt < LastIndex_)
                        {
                            rowTransectSelector = arlRecordValues[cnt].ToString();
                        }
                        cnt++;
                        if (cnt < LastIndex_)
                        {
                            rowHours1000Limbwood = arlRecordValues[cnt].ToString();
                        }
                        cnt++;
                        if (cnt < LastIndex_)
                        {
                            rowPileVolume = arlRecordValues[cnt].ToString();
                        }
                    }
                    continue;
                }

                // BROWNS or BROWNS & PIECE
                rowPlotId = arlRecordValues[1].ToString();
                rowPlotId = rowPlotId.TrimStart(trimChar);

                rowTransectLength = arlRecordValues[2].ToString();
                rowQuadSize = arlRecordValues[3].ToString();
                rowLSize = arlRecordValues[4].ToString();
                rowWeight = arlRecordValues[5].ToString();
                rowVolume = arlRecordValues[6].ToString();
                strDiameterArray[0] = arlRecordValues[7].ToString();
                strDiameterArray[1] = arlRecordValues[8].ToString();
                strDiameterArray[2] = arlRecordValues[9].ToString();

                // A 'BROWNS & PIECE' line always writes the header row, even when all three
                // leading values are empty.
                if (rowTransectLength.Length > 0 ||
                    rowQuadSize.Length > 0 ||
                    rowLSize.Length > 0 ||
                    strPtype.Equals("BROWNS & PIECE"))
                {
                    arlDownWoodyData.Clear();

                    arlDownWoodyData.Add("");
                    cellIndx = rowCount++;
                    strOrder = cellIndx.ToString("00000");
                    arlDownWoodyData.Add(strOrder);
                    arlDownWoodyData.Add(uniqueSettingId);

                    strUid = uniqueSettingId.Substring(0, uniqueSettingId.LastIndexOf('_'));
                    arlDownWoodyData.Add(strUid);
                    arlDownWoodyData.Add(rowPlotId);
                    arlDownWoodyData.Add("");
                    arlDownWoodyData.Add("DNWDY_DATA");
                    arlDownWoodyData.Add(strPtype);
                    arlDownWoodyData.Add("PLOT");
                    arlDownWoodyData.Add("");
                    arlDownWoodyData.Add("");

                    strSeqnum = (0).ToString();
                    arlDownWoodyData.Add(strSeqnum);

                    arlDownWoodyData.Add("UNLOADED");
                    arlDownWoodyData.Add(rowTransectLength);
                    arlDownWoodyData.Add(rowQuadSize);
                    arlDownWoodyData.Add(rowLSize);
                    arlDownWoodyData.Add(rowWeight);
                    arlDownWoodyData.Add(rowVolume);
                    arlDownWoodyData.Add("");
                    arlDownWoodyData.Add("");
                    arlDownWoodyData.Add("");
                    arlDownWoodyData.Add("");
                    arlDownWoodyData.Add("");
                    arlDownWoodyData.Add("");
                    arlDownWoodyData.Add("");
                    arlDownWoodyData.Add("");

                    arlDownWoodyData.TrimToSize();
                    try
                    {
                        // Stuff this record's data in a DataRow and add to the table
                        if (arlDownWoodyData.Count == dataFMd.arlDnwdyMeasFlds.Count)
                        {
                            newRow = importDb.dtblDnwdyMeas.NewRow();
                            newRow = FillNewDataRow(newRow, arlDownWoodyData, dataFMd.arlDnwdyMeasFlds, importDbMd.sdctDnwdyMeasXMap);
                            importDb.dtblDnwdyMeas.Rows.Add(newRow);
                        }
                        else
                        {
                            arrMsgStrings = new string[6];
                            arrMsgStrings[0] = funcName;
                            arrMsgStrings[1] = ": PDR field count is incorrect!";
                            arrMsgStrings[2] = " - Found ";
                            arrMsgStrings[3] = Convert.ToString(arlDownWoodyData.Count);
                            arrMsgStrings[4] = ", Expected ";
                            arrMsgStrings[5] = Convert.ToString(dataFMd.arlDnwdyMeasFlds.Count);
                            Trace.WriteLine(string.Concat(arrMsgStrings), ToString());
                            returnStatus = returnStatus | 99;
                        }
                    }
                    catch(Exception E)
                    {
                        Trace.WriteLine(funcName + ":" + E.Message, ToString());
                        outputWnd.AppendText(E.Message + "\r\n");
                        returnStatus = returnStatus | 99;
                    }
                }

                // Diameter rows are numbered 1 to 3 by field position (field 7 is 1, field 8 is 2,
                // field 9 is 3), because SequenceNum rises even when an empty diameter writes no
                // row. 'BROWNS & PIECE' writes all three rows. The loop leaves SequenceNum at 4.
                SequenceNum = 1;
                for (int selIndx=0; selIndx < 3; selIndx++)
                {
                    if (strDiameterArray[selIndx].Length > 0 ||
                        strPtype.Equals("BROWNS & PIECE"))
                    {
                        arlDownWoodyData.Clear();

                        arlDownWoodyData.Add("");
                        cellIndx = rowCount++;
                        strOrder = cellIndx.ToString("00000");
                        arlDownWoodyData.Add(strOrder);
                        arlDownWoodyData.Add(uniqueSettingId);

                        strUid = uniqueSettingId.Substring(0, uniqueSettingId.LastIndexOf('_'));
                        arlDownWoodyData.Add(strUid);
                        arlDownWoodyData.Add(rowPlotId);
                        arlDownWoodyData.Add("");
                        arlDownWoodyData.Add("DNWDY_DATA");
                        arlDownWoodyData.Add(strPtype);
                        arlDownWoodyData.Add("PLOT");
                        arlDownWoodyData.Add("");
                        arlDownWoodyData.Add("");

                        // associated 1, 10, 100 hr fuel sequence number
                        strSeqnum = SequenceNum.ToString();
                        arlDownWoodyData.Add(strSeqnum);

                        arlDownWoodyData.Add("UNLOADED");
                        arlDownWoodyData.Add("");
                        arlDownWoodyData.Add("");
                        arlDownWoodyData.Add("");
                        arlDownWoodyData.Add("");
                        arlDownWoodyData.Add("");
                        arlDownWoodyData.Add("");
                        // The diameter goes to position 19 of the 26, and every other measurement
                        // position stays empty.
                        arlDownWoodyData.Add(strDiameterArray[selIndx]);
                        arlDownWoodyData.Add("");
                        arlDownWoodyData.Add("");
                        arlDownWoodyData.Add("");
                        arlDownWoodyData.Add("");
                        arlDownWoodyData.Add("");
                        arlDownWoodyData.Add("");

                        arlDownWoodyData.TrimToSize();
                        try
                        {
                            // Stuff this record's data in a DataRow and add to the table
                            if (arlDownWoodyData.Count == dataFMd.arlDnwdyMeasFlds.Count)
                            {
                                newRow = importDb.dtblDnwdyMeas.NewRow();
                                newRow = FillNewDataRow(newRow, arlDownWoodyData, dataFMd.arlDnwdyMeasFlds, importDbMd.sdctDnwdyMeasXMap);
                                importDb.dtblDnwdyMeas.Rows.Add(newRow);
                            }
                            else
                            {
                                arrMsgStrings = new string[6];
                                arrMsgStrings[0] = funcName;
                                arrMsgStrings[1] = ": PDR field count is incorrect!";
                                arrMsgStrings[2] = " - Found ";
                                arrMsgStrings[3] = Convert.ToString(arlDownWoodyData.Count);
                                arrMsgStrings[4] = ", Expected ";
                                arrMsgStrings[5] = Convert.ToString(dataFMd.arlDnwdyMeasFlds.Count);
                                Trace.WriteLine(string.Concat(arrMsgStrings), ToString());
                                returnStatus = returnStatus | 99;
                            }
                        }
                        catch(Exception E)
                        {
                            Trace.WriteLine(funcName + ":" + E.Message, ToString());
                            outputWnd.AppendText(E.Message + "\r\n");
                            returnStatus = returnStatus | 99;
                        }
                    }
                    SequenceNum++;
                }

                // The piece values after the diameters are read as in the PIECE path: from fields
                // 11 to 16, with earlier values kept when absent.
                cnt = 10;
                LastIndex_ = arlRecordValues.Count;
                cnt = 11;
                if (11 < LastIndex_)
                {
                    rowDecayClass = arlRecordValues[11].ToString();
                }
                cnt = 12;
                if (12 < LastIndex_)
                {
                    rowDiameterSmall = arlRecordValues[12].ToString();
                }
                cnt = 13;
                if (13 < LastIndex_)
                {
                    rowDiameterLarge = arlRecordValues[13].ToString();
                }
                cnt = 14;
                if (14 < LastIndex_)
                {
                    rowTransectSelector = arlRecordValues[14].ToString();
                }
                cnt = 15;
                if (15 < LastIndex_)
                {
                    rowHours1000Limbwood = arlRecordValues[15].ToString();
                }
                cnt = 16;
                if (16 < LastIndex_)
                {
                    rowPileVolume = arlRecordValues[16].ToString();
                }
                // Unlike the PIECE path, SequenceNum is not raised here, so every piece row of a
                // BROWNS line has sequence 4. That is the value ValidateDownWoody selects when it
                // checks decay class, piece count and piece diameter.
                while (cnt <= LastIndex_)
                {
                    arlDownWoodyData.Clear();
                    arlDownWoodyData.Add("");
                    cellIndx = rowCount++;
                    strOrder = cellIndx.ToString("00000");
                    arlDownWoodyData.Add(strOrder);
                    arlDownWoodyData.Add(uniqueSettingId);

                    strUid = uniqueSettingId.Substring(0, uniqueSettingId.LastIndexOf('_'));
                    arlDownWoodyData.Add(strUid);
                    arlDownWoodyData.Add(rowPlotId);
                    arlDownWoodyData.Add("");
                    arlDownWoodyData.Add("DNWDY_DATA");
                    arlDownWoodyData.Add(strPtype);
                    arlDownWoodyData.Add("PLOT");
                    arlDownWoodyData.Add("");
                    arlDownWoodyData.Add("");

                    strSeqnum = SequenceNum.ToString();
                    arlDownWoodyData.Add(strSeqnum);

                    arlDownWoodyData.Add("UNLOADED");
                    arlDownWoodyData.Add("");
                    arlDownWoodyData.Add("");
                    arlDownWoodyData.Add("");
                    arlDownWoodyData.Add("");
                    arlDownWoodyData.Add("");
                    arlDownWoodyData.Add(rowDecayClass);
                    arlDownWoodyData.Add(rowDiameterSmall);
                    arlDownWoodyData.Add(rowDiameterLarge);
                    arlDownWoodyData.Add(rowTransectSelector);
                    arlDownWoodyData.Add(rowHours1000Limbwood);
                    arlDownWoodyData.Add(rowPileVolume);
                    arlDownWoodyData.Add("");
                    arlDownWoodyData.Add("");

                    arlDownWoodyData.TrimToSize();
                    try
                    {
                        // Stuff this record's data in a DataRow and add to the table
                        if (arlDownWoodyData.Count == dataFMd.arlDnwdyMeasFlds.Count)
                        {
                            newRow = importDb.dtblDnwdyMeas.NewRow();
                            newRow = FillNewDataRow(newRow, arlDownWoodyData, dataFMd.arlDnwdyMeasFlds, importDbMd.sdctDnwdyMeasXMap);
                            importDb.dtblDnwdyMeas.Rows.Add(newRow);
                        }
                        else
                        {
                            arrMsgStrings = new string[6];
                            arrMsgStrings[0] = funcName;
                            arrMsgStrings[1] = ": PDR field count is incorrect!";
                            arrMsgStrings[2] = " - Found ";
                            arrMsgStrings[3] = Convert.ToString(arlDownWoodyData.Count);
                            arrMsgStrings[4] = ", Expected ";
                            arrMsgStrings[5] = Convert.ToString(dataFMd.arlDnwdyMeasFlds.Count);
                            Trace.WriteLine(string.Concat(arrMsgStrings), ToString());
                            returnStatus = returnStatus | 99;
                        }
                    }
                    catch(Exception E)
                    {
                        Trace.WriteLine(funcName + ":" + E.Message, ToString());
                        outputWnd.AppendText(E.Message + "\r\n");
                        returnStatus = returnStatus | 99;
                    }
                    cnt++;
                    if (cnt < LastIndex_)
                    {
                        rowDecayClass = arlRecordValues[cnt].ToString();
                    }
                    cnt++;
                    if (cnt < LastIndex_)
                    {
                        rowDiameterSmall = arlRecordValues[cnt].ToString();
                    }
                    cnt++;
                    if (cnt < LastIndex_)
                    {
                        rowDiameterLarge = arlRecordValues[cnt].ToString();
                    }
                    cnt++;
                    if (cnt < LastIndex_)
                    {
                        rowTransectSelector = arlRecordValues[cnt].ToString();
                    }
                    cnt++;
                    if (cnt < LastIndex_)
                    {
                        rowHours1000Limbwood = arlRecordValues[cnt].ToString();
                    }
                    cnt++;
                    if (cnt < LastIndex_)
                    {
                        rowPileVolume = arlRecordValues[cnt].ToString();
                    }
                }
            }
         }
         catch (Exception E1)
         {
             // Any uncaught error, such as a short line read past its end, ends the whole method
             // with 99, so the remaining lines of the setting are not read.
             Trace.WriteLine(funcName + ":" + E1.Message, ToString());
             returnStatus = returnStatus | 99;
         }
         return returnStatus;

        }

        /// <summary>
        /// Down woody plot design rows come from the shared PlotDesign walk over
        /// arlDnwdyPlotDesign.
        /// </summary>
        private int DnwdyPlotDesign(string uniqueSettingId) {
            return PlotDesign(dataFile.arlDnwdyPlotDesign, "DNWDY_DESIGN", uniqueSettingId);
        }

        /// <summary>
        /// Returns the code from SettingDesign. The surface, tree and vegetation wrappers return 0
        /// instead.
        /// </summary>
        private int DnwdySettingDesign(string uniqueSettingId, int uniqueSettingIdIndex) {
            return SettingDesign("DNWDY_DESIGN", uniqueSettingId, uniqueSettingIdIndex);
        }

        /// <summary>
        /// Adds a PLOT_HISTORY row for each history line of the setting: a 13-item header followed
        /// by every field of the line. Lines under 10 characters, with fewer than 5 fields, or with
        /// an empty field 3 are skipped. The row is added only when its total equals the history
        /// field list count, so each line must have exactly that count minus 13 fields; for a list
        /// of 20, that is 7.
        /// </summary>
        private int PlotHistory(string uniqueSettingId)
        {
            int            returnStatus = 0;     // Error Return code
            ArrayList  arlRecordValues = new ArrayList();
            string         SelectedRecord = null;
            string         ConvertedRecord = null;
            string         rowSiteId = null;
            string         rowPlotId = null;
            string         strOrder;
            string         strUid;
            int            RecordCount;
            int            RecordIndx;
            int            rowCount = 0;
            char[]         trimChar = new char[1];

            ArrayList  arlSettingData;

        	string funcName = "PlotHistory";
            trimChar[0] = '0';

         try
         {
            rowSiteId = String.Empty;
            rowPlotId = String.Empty;

            arlSettingData = new ArrayList();

            RecordCount = dataFile.arlPlotHistory.Count;
            for (RecordIndx=0; RecordIndx < RecordCount; RecordIndx++)
            {
                SelectedRecord = dataFile.arlPlotHistory[RecordIndx].ToString();

                // skip empty line(s)
                if (SelectedRecord.Length < 10)
                    continue;
                ConvertedRecord = ConvertSsvToCsv(SelectedRecord);
                if (ConvertedRecord.Substring(( ConvertedRecord.Length - 1), 1).Equals(","))
                {
                    ConvertedRecord = ConvertedRecord.Remove((ConvertedRecord.Length - 1), 1);
                }
                arlRecordValues = ExtractCsvSubStrings(ConvertedRecord);

                if (arlRecordValues.Count < 5 || arlRecordValues[3].ToString().Length <= 0)
                    continue;

                // Field 0 must equal the full unique setting id, sequence suffix included.
                rowSiteId = arlRecordValues[0].ToString();
                // Process only the account for the particular site...
                if (!rowSiteId.Equals(uniqueSettingId))
                { 
                    continue;
                }

                swImportLogFile.WriteLine(ConvertedRecord);
                rowPlotId = arlRecordValues[1].ToString();
                // Plot ids lose their leading zeros, so '007' becomes '7'.
                rowPlotId = rowPlotId.TrimStart(trimChar);

                arlSettingData.Clear();
                arlSettingData.Add("");         //PK
                // rowCount++ formats the value before incrementing, so the first row's order is
                // '00000' and the next '00001'.
                strOrder = rowCount++.ToString("00000");
                arlSettingData.Add(strOrder);
                arlSettingData.Add(uniqueSettingId);
                strUid = uniqueSettingId.Substring(0, uniqueSettingId.LastIndexOf('_'));
                arlSettingData.Add(strUid);
                arlSettingData.Add(rowPlotId);
                arlSettingData.Add("");
                arlSettingData.Add("PLOT_HISTORY");
                arlSettingData.Add("");
                arlSettingData.Add("PLOT");
                arlSettingData.Add("");
                arlSettingData.Add("");
                arlSettingData.Add("");
                arlSettingData.Add("UNLOADED");
                // GetRange over the full count copies every field, so the row's length depends on
                // the line.
                arlSettingData.AddRange(arlRecordValues.GetRange(0, arlRecordValues.Count));

                arlSettingData.TrimToSize();
                // Stuff this record's data in a DataRow and add to the table
                try
                {
                    // A row whose length differs from the history field list is traced and merges
                    // 99. ValidatePlotHistory later checks HISTORY_DATE on the rows that were
                    // added.
                    if (arlSettingData.Count == dataFMd.arlPlotHistoryFlds.Count)
                    {
                        newRow = importDb.dtblPlotHistory.NewRow();
                        newRow = FillNewDataRow(newRow, arlSettingData, dataFMd.arlPlotHistoryFlds, importDbMd.sdctPlotHistoryXMap);
                        importDb.dtblPlotHistory.Rows.Add(newRow);
                    }
                    else
                    {
                        string[]  arrMsgStrings = new string[6];
					    arrMsgStrings[0] = funcName;
					    arrMsgStrings[1] = ": PDR field count is incorrect!";
					    arrMsgStrings[2] = " - Found ";
					    arrMsgStrings[3] = Convert.ToString(arlSettingData.Count);
					    arrMsgStrings[4] = ", Expected ";
					    arrMsgStrings[5] = Convert.ToString(dataFMd.arlPlotHistoryFlds.Count);
					    Trace.WriteLine(string.Concat(arrMsgStrings), ToString());
                        returnStatus = returnStatus | 99;
                    }
                }
                catch (Exception E)
                {
                    Trace.WriteLine(funcName + ":" + E.Message, ToString());
                    outputWnd.AppendText(E.Message + "\r\n");
                    returnStatus = returnStatus | 99;
                }
            }
         }
         catch (Exception E1)
         {
                Trace.WriteLine(funcName + ":" + E1.Message, ToString());
                returnStatus = returnStatus | 99;
         }

            return returnStatus;
        }

        /// <summary>
        /// Shared walker for the plot design lists. For each line with at least 3 fields, every 'Y'
        /// or 'N' from field 2 onward raises a selection counter. Each 'Y' on a line of the current
        /// setting adds a DESIGN row carrying that counter. Example: fields 'S','P1','Y','N','Y'
        /// give rows with counters 1 and 3. recordType names the design kind in each row.
        /// </summary>
        private int PlotDesign(ArrayList arrayList, string recordType, string uniqueSettingId) {
            int            returnStatus = 0;     // Error Return code
            ArrayList  arlRecordValues = new ArrayList();
            string         SelectedRecord = null;
            string         ConvertedRecord = null;
            string         rowSiteId = null;
            string         rowPlotId = null;
            string         strCriterion = null;
            string         strCsc = null;
            string         strOrder;
            string         strUid;
            int            RecordCount;
            int            RecordIndx;
            int            cellIndx;
            int            rowCount = 0;
            char[]         trimChar = new char[1];

            ArrayList  arlSettingData;

        	string funcName = "PlotDesign";
        	
            trimChar[0] = '0';

         try
         {
            rowSiteId = String.Empty;
            rowPlotId = String.Empty;
            strCsc = String.Empty;

            arlSettingData = new ArrayList();

            RecordCount = arrayList.Count;
            for (RecordIndx=0; RecordIndx < RecordCount; RecordIndx++)
            {
                int i;

                SelectedRecord = arrayList[RecordIndx].ToString();
                // Only empty lines are skipped; any other line is converted and split.
                if (SelectedRecord.Length == 0)
                    continue;
                ConvertedRecord = ConvertSsvToCsv(SelectedRecord);
                if (ConvertedRecord.Substring(( ConvertedRecord.Length - 1), 1).Equals(","))
                {
                    ConvertedRecord = ConvertedRecord.Remove((ConvertedRecord.Length - 1), 1);
                }
                arlRecordValues = ExtractCsvSubStrings(ConvertedRecord);

                if (arlRecordValues.Count >= 3)
                {
                    int criteriaSequenceNumber = 0;
                    // The line is logged before the setting check below, so lines of other
                    // settings with 3 or more fields are logged too.
                    swImportLogFile.WriteLine(ConvertedRecord);
                    for (i = 2; i < arlRecordValues.Count; i++)
                    {
                        strCriterion = arlRecordValues[i].ToString();
                        // Every Y or N raises the counter, whether or not it adds a row, so the
                        // counter gives the flag's place among the flags. Other tokens between
                        // flags do not count.
                        if (strCriterion.Equals("Y") || strCriterion.Equals("N"))
                        {
                            criteriaSequenceNumber++;
                        }

                        if (arlRecordValues[i].ToString().Equals("Y"))
                        {
                            // The setting check runs per 'Y' rather than per line. On a line of
                            // another setting every flag is skipped, but the counter still
                            // advances.
                            rowSiteId = arlRecordValues[0].ToString();
                            // Process only the account for the particular site...
                            if (!rowSiteId.Equals(uniqueSettingId))
                            { 
                                continue;
                            }

                            // Get selection attributes
                            rowPlotId = arlRecordValues[1].ToString();
                            // Trimming zeros from '000' leaves an empty plot id.
                            rowPlotId = rowPlotId.TrimStart(trimChar);
                            strCsc = Convert.ToString(criteriaSequenceNumber);

                            arlSettingData.Clear();
                            arlSettingData.Add("");
                            cellIndx = rowCount++;
                            strOrder = cellIndx.ToString("00000");
                            arlSettingData.Add(strOrder);
                            arlSettingData.Add(uniqueSettingId);

                            strUid = uniqueSettingId.Substring(0, uniqueSettingId.LastIndexOf('_'));
                            arlSettingData.Add(strUid);
                            arlSettingData.Add(rowPlotId);
                            arlSettingData.Add(strCsc);

                            arlSettingData.Add(recordType);
                            arlSettingData.Add("");
                            arlSettingData.Add("DESIGN");
                            arlSettingData.Add("");
                            arlSettingData.Add("");
                            arlSettingData.Add("");
                            arlSettingData.Add("UNLOADED");
                            arlSettingData.TrimToSize();
                            // Stuff this record's data in a DataRow and add to the table
                            try
                            {
                                // The count is checked against the import database's plot design
                                // column list. A mismatch is only traced and does not change the
                                // status.
                                if (arlSettingData.Count == importDbMd.arlPlotDesignColumns.Count)
						        {
							        newRow = importDb.dtblPlotDesign.NewRow();
	                                newRow = FillNewDataRow(newRow, arlSettingData, importDbMd.arlPlotDesignColumns, importDbMd.sdctPlotDesignXMap);
			                        importDb.dtblPlotDesign.Rows.Add(newRow);
						        }
                                else
                                {
                                    string[]  arrMsgStrings = new string[6];
                                    arrMsgStrings[0] = funcName;
						            arrMsgStrings[1] = ": PDR field count is incorrect!";
						            arrMsgStrings[2] = " - Found ";
						            arrMsgStrings[3] = Convert.ToString(arlSettingData.Count);
						            arrMsgStrings[4] = ", Expected ";
						            arrMsgStrings[5] = Convert.ToString(importDbMd.arlPlotDesignColumns.Count);	
						            Trace.WriteLine(string.Concat(arrMsgStrings), ToString());
                                }
                            }
                            catch (Exception E)
                            {
						        Trace.WriteLine(funcName + ":" + E.Message, ToString());
						        outputWnd.AppendText(E.Message + "\r\n");
                                returnStatus = returnStatus | 99;
					        }
        		        }
                    }
                }
            }
         }
         catch (Exception E1)
         {
                Trace.WriteLine(funcName + ":" + E1.Message, ToString());
                returnStatus = returnStatus | 99;
         }

            return returnStatus;
        }

        /// <summary>
        /// Adds a PLOT_DATA row to the setting data table for each plot measurement line of the
        /// setting: a 13-item header followed by all of the line's fields. Unlike the other plot
        /// forms, this one reads the plot id from field 4.
        /// </summary>
        private int PlotMeas(string uniqueSettingId) {
            int            returnStatus = 0;     // Error Return code
            ArrayList  arlRecordValues = new ArrayList();
            string         SelectedRecord = null;
            string         ConvertedRecord = null;
            string         rowSiteId = null;
            string         rowPlotId = null;
            string         strPlot;
            string         strUid;
            int            RecordCount;
            int            RecordIndx;
            int            rowCount = 0;
            char[]         trimChar = new char[1];

			ArrayList  arlSettingData;

	        string funcName = "PlotMeas";
            trimChar[0] = '0';

         try
         {
            rowSiteId = String.Empty;
            rowPlotId = String.Empty;

            arlSettingData = new ArrayList();

            RecordCount = dataFile.arlPlotMeas.Count;

            for ( RecordIndx=0; RecordIndx < RecordCount; RecordIndx++)
            {
                SelectedRecord = dataFile.arlPlotMeas[RecordIndx].ToString();

                // skip empty line(s)
                if (SelectedRecord.Length < 10)
                    continue;

                ConvertedRecord = ConvertSsvToCsv(SelectedRecord);
                if (ConvertedRecord.Substring(( ConvertedRecord.Length - 1), 1).Equals(","))
                {
                    ConvertedRecord = ConvertedRecord.Remove((ConvertedRecord.Length - 1), 1);
                }
                arlRecordValues = ExtractCsvSubStrings(ConvertedRecord);
                // No field-count test comes before this read, but each line has already passed the
                // 10-character check, so field 0 exists.
                rowSiteId = arlRecordValues[0].ToString();
                // Process only the account for the particular site...
                if (!rowSiteId.Equals(uniqueSettingId))
                { 
                    continue;
                }

                swImportLogFile.WriteLine(ConvertedRecord);
                rowPlotId = arlRecordValues[4].ToString();
                rowPlotId = rowPlotId.TrimStart(trimChar);

                arlSettingData.Clear();
                arlSettingData.Add("");         // PK
                strPlot = rowCount++.ToString("00000");
                arlSettingData.Add(strPlot);
                arlSettingData.Add(uniqueSettingId);
                strUid = uniqueSettingId.Substring(0, uniqueSettingId.LastIndexOf('_'));
                arlSettingData.Add(strUid);
                arlSettingData.Add(rowPlotId);
                arlSettingData.Add("");
                arlSettingData.Add("PLOT_DATA");
                arlSettingData.Add("");         
                arlSettingData.Add("PLOT");
                arlSettingData.Add("");
                arlSettingData.Add("");
                arlSettingData.Add("");
                arlSettingData.Add("UNLOADED");
                arlSettingData.AddRange(arlRecordValues.GetRange(0, arlRecordValues.Count));

                arlSettingData.TrimToSize();
                // Stuff this record's data in a DataRow and add to the table
					try
					{
        			    // These rows share the setting data table with the setting's own row and
        			    // are told apart by their PLOT_DATA type, which PlotRemarks selects on.
        			    if (arlSettingData.Count == dataFMd.arlPlotMeasFlds.Count)
						{
							newRow = importDb.dtblSettingData.NewRow();
							newRow = FillNewDataRow(newRow, arlSettingData, dataFMd.arlPlotMeasFlds, importDbMd.sdctSettingDataXMap);
							importDb.dtblSettingData.Rows.Add(newRow);
						}
					    else
					    {
    						string[]  arrMsgStrings = new string[6];
							arrMsgStrings[0] = funcName;
							arrMsgStrings[1] = ": PDR field count is incorrect!";
							arrMsgStrings[2] = " - Found ";
							arrMsgStrings[3] = Convert.ToString(arlSettingData.Count);
							arrMsgStrings[4] = ", Expected ";
							arrMsgStrings[5] = Convert.ToString(dataFMd.arlPlotMeasFlds.Count);	
							Trace.WriteLine(string.Concat(arrMsgStrings), ToString());
						    returnStatus = returnStatus | 99;
					    }
					}
					catch (Exception E)
					{
						Trace.WriteLine(funcName + ":" + E.Message, ToString());
						outputWnd.AppendText(E.Message + "\r\n");
                  		returnStatus = returnStatus | 99;
					}
            }
         }
         catch (Exception E1)
         {
                Trace.WriteLine(funcName + ":" + E1.Message, ToString());
                returnStatus = returnStatus | 99;
         }

            return returnStatus;
        }

        /// <summary>
        /// Appends remark text to plot rows added earlier by PlotMeas. Each remarks line of the
        /// setting with a non-empty field 2 is matched to its PLOT_DATA row by setting id and
        /// trimmed plot id. Field 2 is then appended to that row's REMARKS, so several remark lines
        /// for one plot add up in order.
        /// </summary>
        private int PlotRemarks(string uniqueSettingId) {
            int returnStatus = 0;     // Error Return code
		    string funcName = "PlotRemarks";
            ArrayList  arlRecordValues = new ArrayList();
            string         SelectedRecord = null;
            string         ConvertedRecord = null;
            string         rowSiteId = null;
            string         rowPlotId = null;
            int            RecordCount;
            int            RecordIndx;
            char[]         trimChar = new char[1];

	DataRow[]  rowValues;
	string[]   filterStrings;

    trimChar[0] = '0';

    try
    {
        rowSiteId = String.Empty;

        RecordCount = dataFile.arlPlotRemarks.Count;

        for (RecordIndx=0; RecordIndx < RecordCount; RecordIndx++)
        {
            SelectedRecord = dataFile.arlPlotRemarks[RecordIndx].ToString();
         
                    // skip empty line(s)
                    if (SelectedRecord.Length < 10)
                        continue;

            ConvertedRecord = ConvertSsvToCsv(SelectedRecord);
            if (ConvertedRecord.Substring(( ConvertedRecord.Length - 1), 1).Equals(","))
            {
                ConvertedRecord = ConvertedRecord.Remove((ConvertedRecord.Length - 1), 1);
            }
            arlRecordValues = ExtractCsvSubStrings(ConvertedRecord);

            // A line needs at least 3 fields and a non-empty field 2, the remark text.
            if (arlRecordValues.Count < 3 || arlRecordValues[2].ToString().Length <= 0)
            continue;

    rowSiteId = arlRecordValues[0].ToString();
    // Process only the account for the particular site...
            if (!rowSiteId.Equals(uniqueSettingId))
            { 
                continue;
            }

            swImportLogFile.WriteLine(ConvertedRecord);
            rowPlotId = arlRecordValues[1].ToString();
                rowPlotId = rowPlotId.TrimStart(trimChar);

            // Append Remarks data
                    filterStrings = new string[6];
                    // Single quotes are doubled so that a quote inside an id stays part of the
                    // string literal in the DataTable.Select filter. The tabs only act as spacing
                    // in the filter.
                    filterStrings[0] = "\tDR_PTYPE = 'PLOT_DATA'";
                    filterStrings[1] = "\tAND DR_UID = '";
                    filterStrings[2] = rowSiteId.Replace("'", "''"); 
                    filterStrings[3] = "'\tAND DR_PID = '";
                    filterStrings[4] = rowPlotId.Replace("'", "''"); 
                    filterStrings[5] = "'";
                rowValues = importDb.dtblSettingData.Select(string.Concat(filterStrings));
                // Exactly one matching row is required. No match, or several matches, leaves
                // REMARKS unchanged and merges 99.
                if (rowValues.Length == 1)
                {
                // string.Concat treats a DBNull REMARKS value as empty, so the first remark simply
                // becomes the text.
                rowValues[0]["REMARKS"] = string.Concat(rowValues[0]["REMARKS"], arlRecordValues[2].ToString());
                    }
            else
            {
                returnStatus = returnStatus | 99;
            }
                }
            }
            catch (Exception E1)
            {
                Trace.WriteLine(funcName + ":" + E1.Message, ToString());
                returnStatus = returnStatus | 99;
            }

        return returnStatus;
        }

    /// <summary>
    /// Turns one setting's design line of one kind into setting design rows. A leading token naming
    /// the kind is removed first; FUEL lines may also lose a fuel subtype token. What is left must
    /// start with BAF, FRQ, TRN or TPT. Each such specifier and the three tokens after it make a
    /// DESIGN row. Each criterion that follows makes a CRITERIA row of four tokens: variable, min,
    /// max and tag. Short or unrecognized lines return 0.
    /// </summary>
    private int SettingDesign(string  recordType,
                              string  uniqueSettingId,
                              int     uniqueSettingIdIndex)
    {
        int         returnStatus = 0;     // Error Return code

        ArrayList   arlRecordValues = new ArrayList();
        ArrayList   settingDesign = new ArrayList();
        int         RecordIndx;
        int         recordCount;
        string      SelectedRecord;
        string      designRecord = null;
        string      rowStype = null;
        string      rowFuels = null;
        string      rowAttribute = null;
        string      rowCriterion = null;
        string      rowExpression = null;
        string      rowTest = null;
        string      strVariable;
        string      strMinValue;
        string      strMaxValue;
        string      strTag;
        string      strToken;
        string      strOrder;
        string      strUid;
        string      designRemarks;
        int         containsORs;
        int         criterionSeqNumber;
        int         designDataCount;
        int         cellIndx;
        int         designSelCritRemarksIndex;
        bool        isCriterion;

        string      designSelCritRemarksArray;
        string      designSelCritRemarks;
        string      funcName;
        
        funcName = "SettingDesign";
        // Used only to name the setting in the invalid-format message.
        designSelCritRemarksArray = uniqueSettingId.ToString();

        try
        {
            // The design lists are read by setting index, so each must hold one line per setting,
            // in setting order. An index past the end throws, and the catch returns 99.
            if (recordType.Equals("DNWDY_DESIGN"))
            {
                designRecord = dataFile.arlDnwdySettingDesign[uniqueSettingIdIndex].ToString();
            }
            else if (recordType.Equals("SURCOV_DESIGN"))
            {
                designRecord = dataFile.arlSfcSettingDesign[uniqueSettingIdIndex].ToString();
            }
            else if (recordType.Equals("TREE_DESIGN"))
            {
                designRecord = dataFile.arlTreeSettingDesign[uniqueSettingIdIndex].ToString();
            }
            else if (recordType.Equals("VEGCOV_DESIGN"))
            {
                designRecord = dataFile.arlVegSettingDesign[uniqueSettingIdIndex].ToString();
            }
            else
            {
                /* Unknown record type */
                return 99;
            }

            // A short line means the setting has no design of this kind, which is not an error.
            if (designRecord.Length < 10)
            {
                return 0;
            }

            SelectedRecord = ConvertSsvToCsv(designRecord);
            if (SelectedRecord.Substring((SelectedRecord.Length - 1), 1).Equals(","))
            {
                SelectedRecord = SelectedRecord.Remove((SelectedRecord.Length - 1), 1);
            }
            arlRecordValues = ExtractCsvSubStrings(SelectedRecord);

            // TREE, SURCOV and VEGCOV lines need a second token, and FUEL lines need a third. A
            // line meeting neither test adds nothing and returns 0.
            if ((arlRecordValues.Count > 1 &&
                  (arlRecordValues[0].ToString().Equals("TREE") ||
                   arlRecordValues[0].ToString().Equals("SURCOV") ||
                   arlRecordValues[0].ToString().Equals("VEGCOV")))
                 || 
                 (arlRecordValues.Count > 2 &&
                  arlRecordValues[0].ToString().Equals("FUEL")))
            {
                swImportLogFile.WriteLine(SelectedRecord);
                rowFuels = null;
                rowStype = null;
                // On FUEL lines a recognized subtype in token 1 is removed along with the FUEL
                // token. BROWNS, BROWNS_PHOTO and PHOTO also set rowStype; BROWNS_PIECE and
                // PIECE_PHOTO leave it to be chosen per row below.
                if (!arlRecordValues[0].ToString().Equals("TREE") &&
                    !arlRecordValues[0].ToString().Equals("SURCOV") &&
                    !arlRecordValues[0].ToString().Equals("VEGCOV"))
                {
                    if (arlRecordValues[0].ToString().Equals("FUEL"))
                    {
                        // Determine record subtype (BROWNS_PHOTO, BROWNS_PIECE, BROWNS, PHOTO, PIECE).
                        if (arlRecordValues[1].ToString().Equals("BROWNS"))
                        {
                            arlRecordValues.RemoveAt(0);
                            arlRecordValues.RemoveAt(0);
                            rowStype = "BROWNS";
                            rowFuels = rowStype;
                        }
                        else if (arlRecordValues[1].ToString().Equals("BROWNS_PHOTO"))
                        {
                            arlRecordValues.RemoveAt(0);
                            arlRecordValues.RemoveAt(0);
                            rowStype = "BROWNS_PHOTO";
                            rowFuels = rowStype;
                        }
                        else if (arlRecordValues[1].ToString().Equals("BROWNS_PIECE"))
                        {
                            arlRecordValues.RemoveAt(0);
                            arlRecordValues.RemoveAt(0);
                            rowFuels = "BROWNS_PIECE";
                        }
                        else if (arlRecordValues[1].ToString().Equals("PIECE_PHOTO"))
                        {
                            arlRecordValues.RemoveAt(0);
                            arlRecordValues.RemoveAt(0);
                            rowFuels = "PIECE_PHOTO";
                        }
                        else if (arlRecordValues[1].ToString().Equals("PHOTO"))
                        {
                            arlRecordValues.RemoveAt(0);
                            arlRecordValues.RemoveAt(0);
                            rowStype = "PHOTO";
                            rowFuels = rowStype;
                        }
                        else
                        {
                            // An unrecognized token 1 is kept, only FUEL is removed, and the line
                            // is treated as PIECE.
                            arlRecordValues.RemoveAt(0);
                            rowStype = "PIECE";
                            rowFuels = rowStype;
                        }
                    }
                }
                else
                {
                    // Non-fuel kinds drop only their leading kind token, and rowFuels stays null
                    // for them.
                    arlRecordValues.RemoveAt(0);             // remove PType (TREE, SURCOV, VEGCOV)
                }

                // Now check for a valid SELCRIT specifier (BAF, FRQ, TRN, or TPT)
                if (!arlRecordValues[0].ToString().Equals("BAF") &&
                    !arlRecordValues[0].ToString().Equals("FRQ") &&
                    !arlRecordValues[0].ToString().Equals("TRN") &&
                    !arlRecordValues[0].ToString().Equals("TPT"))
                {
                    // Reached when the first token left is none of BAF, FRQ, TRN or TPT. The whole
                    // line is rejected with 99 and a message to the user.
                    string[] arrMsgStrings = new string[5];
                    arrMsgStrings[0] = "Setting: ";
                    arrMsgStrings[1] = designSelCritRemarksArray;
                    arrMsgStrings[2] = " - ";
                    arrMsgStrings[3] = recordType;
                    arrMsgStrings[4] = " <=> Invalid record format!";
                    designSelCritRemarks = String.Concat(arrMsgStrings);
                    outputWnd.AppendText(designSelCritRemarks + "\r\n");
                    Trace.WriteLine(designSelCritRemarks);
                    return 99;
                }

                // containsORs is 1 right after a design group and 0 otherwise.
                // designSelCritRemarksIndex starts at 1 and points at the remarks field for the
                // next design row.
                containsORs = 0;
                criterionSeqNumber = 0;
                designDataCount = 0;
                cellIndx = 0;
                designSelCritRemarksIndex = 1;
                recordCount = arlRecordValues.Count;

                // RecordIndx is also advanced inside the loop as groups are read. Example with
                // tokens t0 to t8 and t0 = BAF: t0-t3 form a design row, and t4 is passed over
                // while a new chain number is taken. t5-t8 then form a criteria row unless t5 is
                // OR or AND. Too few tokens after a design group make the reads pass the end and
                // throw into the outer catch.
                for (RecordIndx = 0; RecordIndx < recordCount; RecordIndx++) 
                {
                    strToken = arlRecordValues[RecordIndx].ToString();

                    if (!strToken.Equals("BAF") &&
                        !strToken.Equals("FRQ") &&
                        !strToken.Equals("TRN") &&
                        !strToken.Equals("TPT"))
                    {
                        // Tokens that can begin a criterion: OR, AND, ALL, LIVE, DOWN, DOWNDT,
                        // DOWNLT, DEAD, STUMPS, or anything containing '-'.
                        isCriterion = strToken.Equals("OR") ||
                                      strToken.Equals("AND") ||
                                      strToken.Equals("ALL") ||
                                      strToken.Equals("LIVE") ||
                                      strToken.Equals("DOWN") ||
                                      strToken.Contains("-") ||
                                      strToken.Equals("DOWNDT") ||
                                      strToken.Equals("DOWNLT") ||
                                      strToken.Equals("DEAD") ||
                                      strToken.Equals("STUMPS");

                        // Other tokens are skipped unless a design group has just ended.
                        if (!isCriterion && containsORs == 0)
                        {
                            continue;
                        }

                        if (containsORs != 0)
                        {
                            // Right after a design group, the next token is passed over without
                            // being read.
                            RecordIndx++;
                        }

                        // Process a unique Selcrit sequence number for each chain of criteria
                        if (arlRecordValues[RecordIndx].ToString().Equals("OR") || containsORs != 0)
                        {
                            // An OR, or the first criterion after a design group, starts a new
                            // chain and takes the next chain number; AND keeps the current chain.
                            // Example: a design group, criterion A, OR, criterion B gives A and B
                            // consecutive chain numbers.
                            SelcritSequenceNumber++;
                        }

                        containsORs = 0;

                        // Skip value fields when currently positioned to a logical operator
                        if (arlRecordValues[RecordIndx].ToString().Equals("OR") ||
                            arlRecordValues[RecordIndx].ToString().Equals("AND"))
                        {
                            // The operator itself carries no values, so the loop moves on to the
                            // next token.
                            continue;
                        }

                        // criterionSeqNumber counts the criteria within the current design group,
                        // and each new design group resets it to 0.
                        criterionSeqNumber++;
                        strVariable = arlRecordValues[RecordIndx].ToString();
                        RecordIndx++;
                        strMinValue = arlRecordValues[RecordIndx].ToString();
                        RecordIndx++;
                        strMaxValue = arlRecordValues[RecordIndx].ToString();
                        RecordIndx++;
                        strTag = arlRecordValues[RecordIndx].ToString();

                        settingDesign.Clear();
                        settingDesign.Add("");                         // PK
                        // cellIndx numbers the design and criteria rows of this call in the order
                        // they are built, starting at '00000'.
                        strOrder = cellIndx.ToString("00000");
                        settingDesign.Add(strOrder);
                        settingDesign.Add(uniqueSettingId);
                        strUid = uniqueSettingId.Substring(0, uniqueSettingId.LastIndexOf('_'));
                        settingDesign.Add(strUid);
                        settingDesign.Add("");                         // PID
                        // designDataCount tells which design group a row belongs to: 1 for the
                        // rows of and after the first group, 2 after the second, and so on.
                        settingDesign.Add(designDataCount.ToString());
                        settingDesign.Add(recordType);

                        // Only for down woody, combined fuel types get their subtype per row.
                        // BROWNS_PIECE and BROWNS_PHOTO use BROWNS for design groups 1 to 4, then
                        // PIECE or PHOTO from group 5 on. PIECE_PHOTO follows the test token of
                        // the latest design group, '5PIECE' or '5PHOTO'. Other kinds leave the
                        // subtype empty.
                        if (recordType.Equals("DNWDY_DESIGN"))
                        {
                            if (rowFuels.Equals("BROWNS_PIECE") && designDataCount < 5)
                            {
                                rowStype = "BROWNS";
                            }
                            else if (rowFuels.Equals("BROWNS_PIECE") && designDataCount >= 5)
                            {
                                rowStype = "PIECE";
                            }

                            if (rowFuels.Equals("BROWNS_PHOTO") && designDataCount < 5)
                            {
                                rowStype = "BROWNS";
                            }
                            else if (rowFuels.Equals("BROWNS_PHOTO") && designDataCount >= 5)
                            {
                                rowStype = "PHOTO";
                            }

                            if (rowFuels.Equals("PIECE_PHOTO") && rowTest.Equals("5PIECE"))
                            {
                                rowStype = "PIECE";
                            }
                            else if (rowFuels.Equals("PIECE_PHOTO") && rowTest.Equals("5PHOTO"))
                            {
                                rowStype = "PHOTO";
                            }
                        }
                        else
                        {
                            rowStype = "";
                        }

                        settingDesign.Add(rowStype);                   // DR_STYPE
                        settingDesign.Add("CRITERIA");                 // DR_AFFINITY
                        settingDesign.Add(rowAttribute);
                        settingDesign.Add(rowCriterion);
                        settingDesign.Add(criterionSeqNumber.ToString());
                        settingDesign.Add("UNLOADED");
                        settingDesign.Add("");
                        settingDesign.Add("");
                        settingDesign.Add("");
                        settingDesign.Add("");
                        settingDesign.Add(strVariable);
                        settingDesign.Add(strMinValue);
                        settingDesign.Add(strMaxValue);
                        settingDesign.Add(strTag);

                        // Now set current Setting CSC number
                        settingDesign.Add(SelcritSequenceNumber.ToString());

                        // TrimToSize changes only the capacity, not the count compared below.
                        settingDesign.TrimToSize();
                        cellIndx++;

					    try
					    {
                            // Criteria rows and design rows both have 22 items, and that number
                            // must match the setting design field list.
                            if (settingDesign.Count == dataFMd.arlSettingDesignFlds.Count)
                            {
                                newRow = importDb.dtblSettingDesign.NewRow();
                                newRow = FillNewDataRow(newRow, settingDesign, dataFMd.arlSettingDesignFlds, importDbMd.sdctSettingDesignXMap);
                                // Counts the criteria rows added, so the next design row reads the
                                // remarks field one place further along. The first design row
                                // reads field 1; after two criteria rows, the next design row
                                // reads field 3.
                                designSelCritRemarksIndex++;
                                importDb.dtblSettingDesign.Rows.Add(newRow);
                            }
                            else
                            {
                                string[]  arrMsgStrings = new string[6];
							    arrMsgStrings[0] = funcName;
							    arrMsgStrings[1] = ": PDR field count is incorrect!";
							    arrMsgStrings[2] = " - Found ";
							    arrMsgStrings[3] = Convert.ToString(settingDesign.Count);
							    arrMsgStrings[4] = ", Expected ";
							    arrMsgStrings[5] = Convert.ToString(dataFMd.arlSettingDesignFlds.Count);	
							    Trace.WriteLine(string.Concat(arrMsgStrings), ToString());
                                returnStatus = returnStatus | 99;
                            }
					    }
					    catch (Exception E)
					    {
						    Trace.WriteLine(funcName + ":" + E.Message, ToString());
						    outputWnd.AppendText(E.Message + "\r\n");
						    returnStatus = returnStatus | 99;
					    }
                        // Criteria rows are done; the loop moves past the tag token.
                        continue;
                    }

                    // Design specifier (BAF, FRQ, TRN, TPT)
                    containsORs = 1;
                    // A design group. The specifier itself becomes the attribute, followed by the
                    // criterion, expression and test tokens, and the criteria count restarts for
                    // this group.
                    designDataCount++;
                    criterionSeqNumber = 0;
                    rowAttribute = arlRecordValues[RecordIndx].ToString();
                    RecordIndx++;
                    rowCriterion = arlRecordValues[RecordIndx].ToString();
                    RecordIndx++;
                    rowExpression = arlRecordValues[RecordIndx].ToString();
                    RecordIndx++;
                    rowTest = arlRecordValues[RecordIndx].ToString();

                    settingDesign.Clear();
                    settingDesign.Add("");                         // PK
                    strOrder = cellIndx.ToString("00000");
                    settingDesign.Add(strOrder);
                    settingDesign.Add(uniqueSettingId);
                    strUid = uniqueSettingId.Substring(0, uniqueSettingId.LastIndexOf('_'));
                    settingDesign.Add(strUid);
                    settingDesign.Add("");                         // PID
                    settingDesign.Add(designDataCount.ToString());
                    settingDesign.Add(recordType);

                    if (recordType.Equals("DNWDY_DESIGN"))
                    {
                        if (rowFuels.Equals("BROWNS_PIECE") && designDataCount < 5)
                        {
                            rowStype = "BROWNS";
                        }
                        else if (rowFuels.Equals("BROWNS_PIECE") && designDataCount >= 5)
                        {
                            rowStype = "PIECE";
                        }

                        if (rowFuels.Equals("BROWNS_PHOTO") && designDataCount < 5)
                        {
                            rowStype = "BROWNS";
                        }
                        else if (rowFuels.Equals("BROWNS_PHOTO") && designDataCount >= 5)
                        {
                            rowStype = "PHOTO";
                        }

                        if (rowFuels.Equals("PIECE_PHOTO") && rowTest.Equals("5PIECE"))
                        {
                            rowStype = "PIECE";
                        }
                        else if (rowFuels.Equals("PIECE_PHOTO") && rowTest.Equals("5PHOTO"))
                        {
                            rowStype = "PHOTO";
                        }
                    }
                    else
                    {
                        rowStype = "";
                    }

                    settingDesign.Add(rowStype);                   // DR_STYPE
                    settingDesign.Add("DESIGN");                   // DR_AFFINITY
                    settingDesign.Add(rowAttribute);
                    settingDesign.Add(rowCriterion);
                    // Design rows carry sequence 0. Their four tokens go in the four positions
                    // after UNLOADED that criteria rows leave empty, and the criteria values and
                    // the chain number are left empty.
                    settingDesign.Add((0).ToString());
                    settingDesign.Add("UNLOADED");
                    settingDesign.Add(rowAttribute);
                    settingDesign.Add(rowCriterion);
                    settingDesign.Add(rowExpression);
                    settingDesign.Add(rowTest);
                    settingDesign.Add("");
                    settingDesign.Add("");
                    settingDesign.Add("");
                    settingDesign.Add("");
                    settingDesign.Add("");

                    settingDesign.TrimToSize();
                    cellIndx++;

                    try
                    {
                        if (settingDesign.Count == dataFMd.arlSettingDesignFlds.Count)
                        {
                            newRow = importDb.dtblSettingDesign.NewRow();
                            newRow = FillNewDataRow(newRow, settingDesign, dataFMd.arlSettingDesignFlds, importDbMd.sdctSettingDesignXMap);
                            // The remarks text for a design row comes from the matching remarks
                            // line, at the position designSelCritRemarksIndex has reached.
                            designRemarks = SettingDesignRemarks(recordType, uniqueSettingIdIndex, designSelCritRemarksIndex);
                            newRow["REMARKS"] = designRemarks;
                            importDb.dtblSettingDesign.Rows.Add(newRow);
                        }
                        else
                        {
                            string[]  arrMsgStrings = new string[6];
                            arrMsgStrings[0] = funcName;
                            arrMsgStrings[1] = ": PDR field count is incorrect!";
                            arrMsgStrings[2] = " - Found ";
                            arrMsgStrings[3] = Convert.ToString(settingDesign.Count);
                            arrMsgStrings[4] = ", Expected ";
                            arrMsgStrings[5] = Convert.ToString(dataFMd.arlSettingDesignFlds.Count);	
                            Trace.WriteLine(string.Concat(arrMsgStrings), ToString());
                            returnStatus = returnStatus | 99;
                        }
                    }
                    catch (Exception E)
                    {
                        Trace.WriteLine(funcName + ":" + E.Message, ToString());
                        outputWnd.AppendText(E.Message + "\r\n");
                        returnStatus = returnStatus | 99;
                    }
                }
            }
        }

        catch (Exception E1)
        {
                Trace.WriteLine(funcName + ":" + E1.Message, ToString());
                returnStatus = returnStatus | 99;
        }


        return returnStatus;

    }


	/// <summary>
	/// Returns one remarks field for a design row, or empty text. The remarks line of the given
	/// kind is read by setting index, converted and split, and the field at
	/// designSelCritRemarksIndex is returned when it exists. If no line exists for the index, the
	/// length test below throws on the null string, and the catch returns the empty default.
	/// </summary>
	private string SettingDesignRemarks(string  recordType,
									    int     uniqueSettingIdIndex,
                                        int     designSelCritRemarksIndex)
   {
        string         SelectedRecordRemarks = null;
		ArrayList  arlRecordValues = new ArrayList();
		string         ConvertedRecordRemarks;
		string         SettingMeasAuxDesignRemarks = "";
	string funcName = "SettingDesignRemarks";

    try
    {
        if (recordType.Equals("DNWDY_DESIGN"))
        {
            if (uniqueSettingIdIndex <= dataFile.arlDnwdySettingDesignRemarks.Count - 1)
            {
                SelectedRecordRemarks = dataFile.arlDnwdySettingDesignRemarks[uniqueSettingIdIndex].ToString();
            }
        }
        else if (recordType.Equals("SURCOV_DESIGN"))
        {
            if (uniqueSettingIdIndex <= dataFile.arlSfcSettingDesignRemarks.Count - 1)
            {
                SelectedRecordRemarks = dataFile.arlSfcSettingDesignRemarks[uniqueSettingIdIndex].ToString();
            }
        }
        else if (recordType.Equals("TREE_DESIGN"))
        {
            if (uniqueSettingIdIndex <= dataFile.arlTreeSettingDesignRemarks.Count - 1)
            {
                SelectedRecordRemarks = dataFile.arlTreeSettingDesignRemarks[uniqueSettingIdIndex].ToString();
            }
        }
        else if (recordType.Equals("VEGCOV_DESIGN") && uniqueSettingIdIndex <= dataFile.arlVegSettingDesignRemarks.Count - 1)
        {
            SelectedRecordRemarks = dataFile.arlVegSettingDesignRemarks[uniqueSettingIdIndex].ToString();
        }

        // Lines under 10 characters hold no remarks.
        if (SelectedRecordRemarks.Length < 10)
        {
            return "";
        }

        ConvertedRecordRemarks = ConvertSsvToCsv(SelectedRecordRemarks);
        if (ConvertedRecordRemarks.Substring((ConvertedRecordRemarks.Length - 1), 1).Equals(","))
        {
            ConvertedRecordRemarks = ConvertedRecordRemarks.Remove((ConvertedRecordRemarks.Length - 1), 1);
        }
        arlRecordValues = ExtractCsvSubStrings(ConvertedRecordRemarks);


        // Remarks is stuffed at the end of the Setting Design record.
        if (designSelCritRemarksIndex <= arlRecordValues.Count - 1)
        {
            SettingMeasAuxDesignRemarks = arlRecordValues[designSelCritRemarksIndex].ToString();
        }
       }
       catch (Exception ex)
       {
            Trace.WriteLine(funcName + ":" + ex.Message, ToString());
       }
       return SettingMeasAuxDesignRemarks;
    }



    /// <summary>
    /// Adds the setting's own SETTING_DATA row from its setting line: a 16-item header followed by
    /// every field of the line. The header's subtype slot takes field 13, the same field
    /// SetUniqueSettingIdList keeps as the exam level. Returns 99 for a short line or a count
    /// mismatch, and ImportThisSetting then loads nothing more for the setting.
    /// </summary>
    private int SettingData(string    uniqueSettingId,
                            int       uniqueSettingIdIndex)
    {
        ArrayList  arlRecordValues = new ArrayList();
        string         SelectedRecord = null;
        string         ConvertedRecord = null;
        string         rowSiteId = null;
        string         rowLocation = null;
        string         rowSubPlotId = null;
        string         rowPlotId = null;
        string         strOrder;
        int            rowCount = 0;

        ArrayList  settingData;

        int returnStatus = 0;     // Error Return code

    	string funcName = "SettingData";
	    string        rowPluginCode;

        settingData = new ArrayList();

        try
        {
            rowSiteId = String.Empty;

            // All verified SettingData records should be valid
            SelectedRecord = dataFile.arlSettingData[uniqueSettingIdIndex].ToString();

            if (SelectedRecord.Length < 10)
            {
                Trace.WriteLine("SiteId, " + uniqueSettingId + ", has an invalid Setting record!", ToString());
                outputWnd.AppendText("SiteId, " + uniqueSettingId + 
                                     ", has an invalid Setting record!" + "\r\n");
                return 99;
            }

            ConvertedRecord = ConvertSsvToCsv(SelectedRecord);
            // The converted line is logged before its trailing comma is dropped.
            swImportLogFile.WriteLine(ConvertedRecord);
                    
            if (ConvertedRecord.Substring((ConvertedRecord.Length - 1), 1).Equals(","))
            {
                ConvertedRecord = ConvertedRecord.Remove((ConvertedRecord.Length - 1), 1);
            }
            arlRecordValues = ExtractCsvSubStrings(ConvertedRecord);

            rowSubPlotId = "";
            // Plot, location and subplot ids are empty for the setting row.
            rowLocation = rowSubPlotId;
            rowPlotId = String.Empty;

            settingData.Clear();
            settingData.Add("");         // PK
            strOrder = rowCount++.ToString("00000");
            settingData.Add(strOrder);
            settingData.Add(uniqueSettingId);
            // The setting id without its sequence suffix; for example, 'ABCDE_3' gives 'ABCDE'.
            rowSiteId = uniqueSettingId.Substring(0, uniqueSettingId.LastIndexOf('_'));
            settingData.Add(rowSiteId);
            settingData.Add("");         // PID
            settingData.Add("");         // SDID
            settingData.Add("SETTING_DATA");
            rowPluginCode = arlRecordValues[13].ToString();
            settingData.Add(rowPluginCode);
            settingData.Add("STAND");
            settingData.Add("");
            settingData.Add("");
            settingData.Add("");
            settingData.Add("UNLOADED");
            settingData.Add(rowPlotId);
            settingData.Add(rowLocation);
            settingData.Add(rowSubPlotId);
            settingData.AddRange(arlRecordValues.GetRange(0, arlRecordValues.Count));

            settingData.TrimToSize();

            // Stuff this record's data in a DataRow and add to the table
            if (settingData.Count == dataFMd.arlSettingDataFlds.Count)
            {
                newRow = importDb.dtblSettingData.NewRow();
                newRow = FillNewDataRow(newRow, settingData, dataFMd.arlSettingDataFlds, importDbMd.sdctSettingDataXMap);
                importDb.dtblSettingData.Rows.Add(newRow);
            }
            else
            {
                string[]  arrMsgStrings = new string[6];
                arrMsgStrings[0] = funcName;
                arrMsgStrings[1] = ": PDR field count is incorrect!";
                arrMsgStrings[2] = " - Found ";
                arrMsgStrings[3] = Convert.ToString(settingData.Count);
                arrMsgStrings[4] = ", Expected ";
                arrMsgStrings[5] = Convert.ToString(dataFMd.arlSettingDataFlds.Count);	
                Trace.WriteLine(string.Concat(arrMsgStrings), ToString());
                returnStatus = 99;
            }
        }
        catch (Exception E1)
        {
            Trace.WriteLine(funcName + ":" + E1.Message, ToString());
            outputWnd.AppendText(E1.Message + "\r\n");
            returnStatus = returnStatus | 99;
        }

        return returnStatus;

    }



    /// <summary>
    /// Appends setting remark lines to the SETTING_DATA row that SettingData added. Lines under 10
    /// characters, lines with fewer than 2 fields or an empty field 1, and lines of other settings
    /// are skipped. Field 1 is appended to the REMARKS of the single matching row.
    /// </summary>
    private int SettingRemarks(string uniqueSettingId)
    {
        int            returnStatus = 0;     // Error Return code
        ArrayList  arlRecordValues = new ArrayList();
        string         SelectedRecord = null;
        string         ConvertedRecord = null;
        string         rowSiteId = null;
        string         rowRemarkKey = null;
        int            RecordCount;
        int            RecordIndx;
        char[] trimChar = new char[1];

	DataRow[]  rowValues;
    trimChar[0] = '0';

    	string funcName = "SettingRemarks";

	string[]   filterStrings;

      try
      {
        rowSiteId = String.Empty;

        RecordCount = dataFile.arlSettingRemarks.Count;
        for (  RecordIndx=0; RecordIndx < RecordCount; RecordIndx++ )
        {
            SelectedRecord = dataFile.arlSettingRemarks[RecordIndx].ToString();

            // skip empty line(s)
            if ( SelectedRecord.Length < 10 )
                continue;

            ConvertedRecord = ConvertSsvToCsv(SelectedRecord);
            if (ConvertedRecord.Substring(( ConvertedRecord.Length - 1), 1).Equals(","))
            {
                ConvertedRecord = ConvertedRecord.Remove((ConvertedRecord.Length - 1), 1);
            }
            arlRecordValues = ExtractCsvSubStrings(ConvertedRecord);

            if (arlRecordValues.Count < 2 || arlRecordValues[1].ToString().Length <= 0 )
                continue;

            rowSiteId = arlRecordValues[0].ToString();
            // Process only the account for the particular site...
            if (!rowSiteId.Equals(uniqueSettingId))
            { 
                continue;
            }

            swImportLogFile.WriteLine(ConvertedRecord);
            rowRemarkKey = arlRecordValues[1].ToString();
            rowRemarkKey = rowRemarkKey.TrimStart(trimChar);

                    filterStrings = new string[4];
                    // Doubling the quotes keeps the id a valid string literal for
                    // DataTable.Select.
                    filterStrings[0] = "\tDR_PTYPE = 'SETTING_DATA'";
                    filterStrings[1] = "\tAND DR_UID = '";
                    filterStrings[2] = rowSiteId.Replace("'", "''"); 
                    filterStrings[3] = "'";
                rowValues = importDb.dtblSettingData.Select(string.Concat(filterStrings));
                // Exactly one row must match; otherwise 99 is merged and the remark is dropped.
                if (rowValues.Length == 1)
                {
                    rowValues[0]["REMARKS"] = string.Concat(rowValues[0]["REMARKS"], arlRecordValues[1].ToString());
                }
            else
            {
                returnStatus = returnStatus | 99;
            }
        }
        }
        catch (Exception E1)
        {
                Trace.WriteLine(funcName + ":" + E1.Message, ToString());
                outputWnd.AppendText(E1.Message + "\r\n");
                returnStatus = returnStatus | 99;
        }

        return returnStatus;

    }



    /// <summary>
    /// Adds a SURCOV_DATA row to the cover data table for each surface cover line of the setting:
    /// the usual 13-item header followed by all of the line's fields. Lines under 10 characters,
    /// with fewer than 5 fields, or with an empty field 3 are skipped.
    /// </summary>
    private int SfcMeas(string uniqueSettingId)
    {
        int            returnStatus = 0;     // Error Return code
        ArrayList  arlRecordValues = new ArrayList();
        string         SelectedRecord = null;
        string         ConvertedRecord = null;
        string         rowSiteId = null;
        string         rowPlotId = null;
        string         strOrder;
        string         strUid;
        int            RecordCount;
        int            RecordIndx;
        int            rowCount = 0;
    char[] trimChar = new char[1];

	ArrayList  arlSettingData;

	string funcName = "SfcMeas";

         trimChar[0] = '0';

        try
        {
             rowSiteId = String.Empty;
             rowPlotId = String.Empty;

             arlSettingData = new ArrayList();

             RecordCount = dataFile.arlSfcMeas.Count;
    
             for ( RecordIndx=0; RecordIndx < RecordCount; RecordIndx++ )
             {
                 SelectedRecord = dataFile.arlSfcMeas[RecordIndx].ToString();

                 // skip empty line(s)
                 if (SelectedRecord.Length < 10)
                     continue;

                 ConvertedRecord = ConvertSsvToCsv(SelectedRecord);
                 if (ConvertedRecord.Substring((ConvertedRecord.Length - 1), 1).Equals(","))
                 {
                     ConvertedRecord = ConvertedRecord.Remove((ConvertedRecord.Length - 1), 1);
                 }
                 arlRecordValues = ExtractCsvSubStrings(ConvertedRecord);

                 if (arlRecordValues.Count < 5 || arlRecordValues[3].ToString().Length <= 0)
                     continue;

                 rowSiteId = arlRecordValues[0].ToString();
                 // Process only the account for the particular site...
                 if (!rowSiteId.Equals(uniqueSettingId))
                 { 
                     continue;
                 }
    
                 swImportLogFile.WriteLine(ConvertedRecord);
                 rowPlotId = arlRecordValues[1].ToString();
                 // Plot ids lose their leading zeros, so '007' becomes '7'.
                 rowPlotId = rowPlotId.TrimStart(trimChar);
                 arlSettingData.Clear();
                 arlSettingData.Add("");         // PK
                 strOrder = rowCount++.ToString("00000");
                 arlSettingData.Add(strOrder);
                 arlSettingData.Add(uniqueSettingId);
                 strUid = uniqueSettingId.Substring(0, uniqueSettingId.LastIndexOf('_'));
                 arlSettingData.Add(strUid);
                 arlSettingData.Add(rowPlotId);
                 arlSettingData.Add("");
                 arlSettingData.Add("SURCOV_DATA");
                 arlSettingData.Add("");
                 arlSettingData.Add("PLOT");
                 arlSettingData.Add("");
                 arlSettingData.Add("");
                 arlSettingData.Add("");
                 arlSettingData.Add("UNLOADED");
                 arlSettingData.AddRange(arlRecordValues.GetRange(0, arlRecordValues.Count));

                arlSettingData.TrimToSize();

                // Stuff this record's data in a DataRow and add to the table
                try
                {
                    // The count must equal the surface field list. The row then goes to the cover
                    // data table, mapped through the cover data column map.
                    if (arlSettingData.Count == dataFMd.arlSfcMeasFlds.Count)
						{
							newRow = importDb.dtblCoverData.NewRow();
	                        newRow = FillNewDataRow(newRow, arlSettingData, dataFMd.arlSfcMeasFlds, importDbMd.sdctCoverDataXMap);
			                importDb.dtblCoverData.Rows.Add(newRow);
						}
                    else
                    {
                        string[]  arrMsgStrings = new string[6];
                        arrMsgStrings[0] = funcName;
						arrMsgStrings[1] = ": PDR field count is incorrect!";
						arrMsgStrings[2] = " - Found ";
						arrMsgStrings[3] = Convert.ToString(arlSettingData.Count);
						arrMsgStrings[4] = ", Expected ";
						arrMsgStrings[5] = Convert.ToString(dataFMd.arlSfcMeasFlds.Count);	
						Trace.WriteLine(string.Concat(arrMsgStrings), ToString());
                        returnStatus = returnStatus | 99;
                    }
                }
                catch (Exception E)
                {
						Trace.WriteLine(funcName + ":" + E.Message, ToString());
						outputWnd.AppendText(E.Message + "\r\n");
						returnStatus = returnStatus | 99;
				}
            }
        }
        catch (Exception E1)
        {
            Trace.WriteLine(funcName + ":" + E1.Message, ToString());
            outputWnd.AppendText(E1.Message + "\r\n");
            returnStatus = returnStatus | 99;
        }

        return returnStatus;
    }

    /// <summary>
    /// Surface plot design rows come from the shared PlotDesign walk.
    /// </summary>
    private int SfcPlotDesign(string uniqueSettingId) {
            return PlotDesign(dataFile.arlSfcPlotDesign, "SURCOV_DESIGN", uniqueSettingId);
        }

        /// <summary>
        /// The code from SettingDesign is not kept; this wrapper returns 0.
        /// </summary>
        private int SfcSettingDesign(string uniqueSettingId, int uniqueSettingIdIndex) {
            SettingDesign("SURCOV_DESIGN", uniqueSettingId, uniqueSettingIdIndex);
            return 0;
        }

    /// <summary>
    /// Adds a SPCMGT_INTEREST row to the cover data table for each species line of the setting. The
    /// row is stand-level, so its plot id stays empty. Lines under 10 characters, with fewer than 3
    /// fields, or with an empty field 2 are skipped.
    /// </summary>
    private int SpeciesMgtInterest(string uniqueSettingId)
    {
        int            returnStatus = 0;     // Error Return code
        ArrayList  arlRecordValues = new ArrayList();
        string         SelectedRecord = null;
        string         ConvertedRecord = null;
        string         rowSiteId = null;
        string         strOrder;
        string         strUid;
        int            RecordCount;
        int            RecordIndx;
        int            rowCount = 0;

	string funcName = "SpeciesMgtInterest";

	ArrayList  arlSettingData;

        try
        {
            rowSiteId = String.Empty;

            arlSettingData = new ArrayList();

            RecordCount = dataFile.arlSpeciesMgtInterest.Count;
            for ( RecordIndx=0; RecordIndx < RecordCount; RecordIndx++ )
            {
                SelectedRecord = dataFile.arlSpeciesMgtInterest[RecordIndx].ToString();

                // skip empty line(s)
                    if (SelectedRecord.Length < 10)
                        continue;

                ConvertedRecord = ConvertSsvToCsv(SelectedRecord);
                if (ConvertedRecord.Substring((ConvertedRecord.Length - 1), 1).Equals(","))
                {
                    ConvertedRecord = ConvertedRecord.Remove((ConvertedRecord.Length - 1), 1);
                }
                arlRecordValues = ExtractCsvSubStrings(ConvertedRecord);

                if (arlRecordValues.Count < 3 || arlRecordValues[2].ToString().Length <= 0)
                    continue;

                rowSiteId = arlRecordValues[0].ToString();
                // Process only the account for the particular site...
                if (!rowSiteId.Equals(uniqueSettingId))
                { 
                    continue;
                }

                swImportLogFile.WriteLine(ConvertedRecord);

                arlSettingData.Clear();
                arlSettingData.Add("");         // PK
                strOrder = rowCount++.ToString("00000");
                arlSettingData.Add(strOrder);
                arlSettingData.Add(uniqueSettingId);
                strUid = uniqueSettingId.Substring(0, uniqueSettingId.LastIndexOf('_'));
                arlSettingData.Add(strUid);
                arlSettingData.Add("");         // PID
                arlSettingData.Add("");         // SDID
                arlSettingData.Add("SPCMGT_INTEREST");
                arlSettingData.Add("");
                arlSettingData.Add("STAND");
                arlSettingData.Add("");
                arlSettingData.Add("");
                arlSettingData.Add("");
                arlSettingData.Add("UNLOADED");
                arlSettingData.AddRange(arlRecordValues.GetRange(0, arlRecordValues.Count));

                    arlSettingData.TrimToSize();

                // Stuff this record's data in a DataRow and add to the table
                                try
                                {
                    // The count is checked against the species field list, and the columns come
                    // from the cover data map.
                    if (arlSettingData.Count == dataFMd.arlSpeciesMgtInterestFlds.Count)
						{
							newRow = importDb.dtblCoverData.NewRow();
	                        newRow = FillNewDataRow(newRow, arlSettingData, dataFMd.arlSpeciesMgtInterestFlds, importDbMd.sdctCoverDataXMap);
			                importDb.dtblCoverData.Rows.Add(newRow);
						}
                    else
                    {
                        string[]  arrMsgStrings = new string[6];
						arrMsgStrings[0] = funcName;
						arrMsgStrings[1] = ": PDR field count is incorrect!";
						arrMsgStrings[2] = " - Found ";
						arrMsgStrings[3] = Convert.ToString(arlSettingData.Count);
						arrMsgStrings[4] = ", Expected ";
						arrMsgStrings[5] = Convert.ToString(dataFMd.arlSpeciesMgtInterestFlds.Count);	
						Trace.WriteLine(string.Concat(arrMsgStrings), ToString());
                        returnStatus = returnStatus | 99;
                    }
                                }
                                catch (Exception E)
                                {
						Trace.WriteLine(funcName + ":" + E.Message, ToString());
						outputWnd.AppendText(E.Message + "\r\n");
						returnStatus = returnStatus | 99;
                                }
                            }
        }
        catch (Exception E1)
        {
            Trace.WriteLine(funcName + ":" + E1.Message, ToString());
            outputWnd.AppendText(E1.Message + "\r\n");
            returnStatus = returnStatus | 99;
        }

        return returnStatus;
    }

    /// <summary>
    /// Adds a STAND_DAMAGE row for each damage line of the setting whose fields 2, 3 and 4 are all
    /// non-empty. The row is the usual 13-item header, two empty items, then the three damage
    /// types: 18 items in all.
    /// </summary>
    private int StandDamage(string uniqueSettingId)
        {
        int            returnStatus = 0;     // Error Return code
        ArrayList  arlRecordValues = new ArrayList();
        string         SelectedRecord = null;
        string         ConvertedRecord = null;
        string         rowSiteId = null;
        string         rowPlotId = null;
        string         rowDamType1 = null;
        string         rowDamType2= null;
        string         rowDamType3= null;
        string         strOrder;
        int            RecordCount;
        int            RecordIndx;
        int            rowCount = 0;

	string funcName = "StandDamage";

	ArrayList  settingArrayData;	

      try
      {
        rowSiteId = String.Empty;

        settingArrayData = new ArrayList();

        RecordCount = dataFile.arlSettingDamage.Count;
        for ( RecordIndx=0; RecordIndx < RecordCount; RecordIndx++ )
        {
            SelectedRecord = dataFile.arlSettingDamage[RecordIndx].ToString();

            // skip empty line(s)
            if (SelectedRecord.Length < 10)
                continue;

            ConvertedRecord = ConvertSsvToCsv(SelectedRecord);
            if (ConvertedRecord.Substring((ConvertedRecord.Length - 1), 1).Equals(","))
            {
                ConvertedRecord = ConvertedRecord.Remove((ConvertedRecord.Length - 1), 1);
            }
            arlRecordValues = ExtractCsvSubStrings(ConvertedRecord);

                    // Damage lines need three non-empty damage types in fields 2 to 4. Shorter
                    // lines are skipped.
                    if (arlRecordValues.Count >= 5 &&
                        arlRecordValues[2].ToString().Length != 0 &&
                        arlRecordValues[3].ToString().Length != 0 &&
                        arlRecordValues[4].ToString().Length != 0)
                    {
                        // Only lines with three damage types reach the setting check.
                        rowSiteId = arlRecordValues[0].ToString();
                        // Process only the account for the particular site...
                        if (!rowSiteId.Equals(uniqueSettingId))
                        { 
                            continue;
                        }

                swImportLogFile.WriteLine(ConvertedRecord);

                        rowDamType1 = arlRecordValues[2].ToString();
                        rowDamType2 = arlRecordValues[3].ToString();
                        rowDamType3 = arlRecordValues[4].ToString();

                        if (rowDamType1.Length != 0)
                {
                    settingArrayData.Clear();
                    settingArrayData.Add("");         // PK
                    strOrder = rowCount++.ToString("00000");
                    settingArrayData.Add(strOrder);
                    settingArrayData.Add(uniqueSettingId);

                            rowPlotId = uniqueSettingId.Substring(0, uniqueSettingId.LastIndexOf('_'));
                            settingArrayData.Add(rowPlotId);
                    settingArrayData.Add("");         // PID
                    settingArrayData.Add("");         // SDID
                    settingArrayData.Add("STAND_DAMAGE");
                    settingArrayData.Add("");
                    settingArrayData.Add("STAND");
                    settingArrayData.Add("");
                    settingArrayData.Add("");
                    settingArrayData.Add("");
                    settingArrayData.Add("UNLOADED");
                    settingArrayData.Add("");
                    settingArrayData.Add("");

                        settingArrayData.Add(rowDamType1);
                        settingArrayData.Add(rowDamType2);
                        settingArrayData.Add(rowDamType3);

                    settingArrayData.TrimToSize();

                    // Stuff this record's data in a DataRow and add to the table
                                try
                                {
                        // This test uses >= rather than ==. A shorter list is only traced and does
                        // not change the status.
                        if (settingArrayData.Count >= dataFMd.arlStandDamageFlds.Count)
							{
								newRow = importDb.dtblStandDamage.NewRow();
	                            newRow = FillNewDataRow(newRow, settingArrayData, dataFMd.arlStandDamageFlds, importDbMd.sdctStandDamageXMap);
    				            importDb.dtblStandDamage.Rows.Add(newRow);
							}

                        else
                        {
                            string[]  arrMsgStrings = new string[6];
							arrMsgStrings[0] = funcName;
							arrMsgStrings[1] = ": PDR field count is incorrect!";
							arrMsgStrings[2] = " - Found ";
							arrMsgStrings[3] = Convert.ToString(settingArrayData.Count);
							arrMsgStrings[4] = ", Expected ";
							arrMsgStrings[5] = Convert.ToString(dataFMd.arlStandDamageFlds.Count);	
							Trace.WriteLine(string.Concat(arrMsgStrings), ToString());
                        }
                                }
                                catch (Exception E)
                                {
						Trace.WriteLine(funcName + ":" + E.Message, ToString());
						outputWnd.AppendText(E.Message + "\r\n");
                    returnStatus = returnStatus | 99;
                                }
                            }
                    }
                }
        }
        catch (Exception E1)
        {
            Trace.WriteLine(funcName + ":" + E1.Message, ToString());
            outputWnd.AppendText(E1.Message + "\r\n");
            returnStatus = returnStatus | 99;
        }

        return returnStatus;

    }



    /// <summary>
    /// Adds a TREE_DATA row for each tree line of the setting. For lines flagged 'Y' in field 33,
    /// it also adds a TREE_DAMAGE row for each group of four damage fields from field 37 on. Tree
    /// rows hold the 13-item header and the first 37 fields, 50 items in all. Lines under 10
    /// characters, or with an empty field 4 or 7, are skipped.
    /// </summary>
    private int TreeMeas(string uniqueSettingId)
    {
        int returnStatus = 0;     // Error Return code

        ArrayList  arlRecordValues = new ArrayList();
        string         SelectedRecord = null;
        string         ConvertedRecord;
        string         rowSiteId = null;
        string         rowPlotId = null;
        string         rowTreeTag = null;
        string         rowDamage1 = null;
        string         rowDamage2 = null;
        string         rowDamage3 = null;
        string         rowDamage4 = null;
        string         strOrder;
        string         strUid;
        char[] trimChar = new char[1];

        ArrayList  arlSettingData;

        int            RecordCount;
        int            RecordIndx;
        int            SubDamageIndx;
        int            arlRecordValuesCount;
        int            rowSequenceNum = 0;
        int            damageSequenceNum = 0;

	string funcName = "TreeMeas";
	trimChar[0] = '0';

        rowSiteId = string.Empty;
        rowPlotId = string.Empty;

        try
        {
            arlSettingData = new ArrayList();

            RecordCount = dataFile.arlTreeMeas.Count;
            for ( RecordIndx=0; RecordIndx < RecordCount; RecordIndx++ )
            {
                // The damage values are cleared for each line.
                rowTreeTag = null;
                rowDamage1 = null;
                rowDamage2 = null;
                rowDamage3 = null;
                rowDamage4 = null;

                SelectedRecord = dataFile.arlTreeMeas[RecordIndx].ToString();

                // skip empty line(s)
                if ( SelectedRecord.Length < 10 )
                    continue;

                ConvertedRecord = ConvertSsvToCsv(SelectedRecord);
                if (ConvertedRecord.Substring((ConvertedRecord.Length - 1), 1).Equals(","))
                {
                    ConvertedRecord = ConvertedRecord.Remove((ConvertedRecord.Length - 1), 1);
                }
                arlRecordValues = ExtractCsvSubStrings(ConvertedRecord);

                // Fields 4 and 7 must be present for a tree row. Field 7 exists only when the line
                // has 8 or more fields; otherwise this read throws into the outer catch.
                if (arlRecordValues[4].ToString().Length == 0 ||
                    arlRecordValues[7].ToString().Length == 0)
                {
                    continue;
                }

                rowSiteId = arlRecordValues[0].ToString();
                // Process only the account for the particular site...
                if (!rowSiteId.Equals(uniqueSettingId))
                {
                    continue;
                }
                swImportLogFile.WriteLine(ConvertedRecord);
                // The tree tag loses its leading zeros like the plot id and fills the position
                // after the plot id.
                rowTreeTag = arlRecordValues[3].ToString();
                rowTreeTag = rowTreeTag.TrimStart(trimChar);
                rowPlotId = arlRecordValues[1].ToString();
                rowPlotId = rowPlotId.TrimStart(trimChar);

                arlSettingData.Clear();
                arlSettingData.Add("");         // PK
                strOrder = rowSequenceNum++.ToString("00000");
                arlSettingData.Add(strOrder);
                arlSettingData.Add(uniqueSettingId);
                strUid = uniqueSettingId.Substring(0, uniqueSettingId.LastIndexOf('_'));
                arlSettingData.Add(strUid);
                arlSettingData.Add(rowPlotId);
                arlSettingData.Add(rowTreeTag); 
                arlSettingData.Add("TREE_DATA");
                arlSettingData.Add("");
                arlSettingData.Add("PLOT");
                arlSettingData.Add("");
                arlSettingData.Add("");
                arlSettingData.Add("");
                arlSettingData.Add("UNLOADED");
                // GetRange throws when the line has fewer than 37 fields. This call sits outside
                // the inner try, so the outer catch ends the method and traces the invalid-values
                // message.
                arlSettingData.AddRange(arlRecordValues.GetRange(0, 37));

                arlSettingData.TrimToSize();
                
                arlSettingData[12] = arlSettingData[12].ToString().TrimStart(trimChar);

                // Positions 47 and 48 hold line fields 34 and 35 (the 13-item header plus the
                // index). A value containing '-' at either position is written as empty.
                if (arlSettingData[47].ToString().Contains("-"))
                {
                    arlSettingData[47] = string.Empty;
                }
                if (arlSettingData[48].ToString().Contains("-"))
                {
                    arlSettingData[48] = string.Empty;
                }
                    
				// Stuff this record's data in a DataRow and add to the table
				try
				{
					// The 50 items must equal the tree field list count. Position 5 holds the tree
					// tag, which the damage rows repeat.
					if (arlSettingData.Count == dataFMd.arlTreeMeasFlds.Count)
					{
						newRow = importDb.dtblTreeMeas.NewRow();
						newRow = FillNewDataRow(newRow, arlSettingData, dataFMd.arlTreeMeasFlds, importDbMd.sdctTreeMeasXMap);
						importDb.dtblTreeMeas.Rows.Add(newRow);
					}
					else
					{
						string[]  arrMsgStrings = new string[6];
						arrMsgStrings[0] = funcName;
						arrMsgStrings[1] = ": PDR field count is incorrect!";
						arrMsgStrings[2] = " - Found ";
						arrMsgStrings[3] = Convert.ToString(arlSettingData.Count);
						arrMsgStrings[4] = ", Expected ";
						arrMsgStrings[5] = Convert.ToString(dataFMd.arlTreeMeasFlds.Count);	
						Trace.WriteLine(string.Concat(arrMsgStrings), ToString());
						returnStatus = returnStatus | 99;
					}
				}
				catch (Exception E)
				{
					Trace.WriteLine(funcName + ":" + E.Message, ToString());
					outputWnd.AppendText(E.Message + "\r\n");
					returnStatus = returnStatus | 99;
				}


                if (arlRecordValues[33].ToString().Equals("Y"))
                {
                    // convert Tree Damage records - 4-tuples following the tree fields
                    arlRecordValuesCount = arlRecordValues.Count;
                    // Damage fields come in groups of four from field 37. Example: 45 fields give
                    // groups 37-40 and 41-44. 43 fields give group 37-40, and the 2 fields left
                    // over are reported as an invalid damage record with 99.
                    SubDamageIndx = 37;
                    while (SubDamageIndx < arlRecordValuesCount)
                    {
                        if (SubDamageIndx + 4 <= arlRecordValuesCount)
                        {
                            rowDamage1 = arlRecordValues[SubDamageIndx].ToString();
                            // An empty first field ends the damage groups for the line.
                            if (rowDamage1.Length == 0)
                                break;
                            rowDamage2 = arlRecordValues[SubDamageIndx + 1].ToString();
                            rowDamage3 = arlRecordValues[SubDamageIndx + 2].ToString();
                            rowDamage4 = arlRecordValues[SubDamageIndx + 3].ToString();

                            rowTreeTag = arlRecordValues[3].ToString();
                            rowPlotId = arlRecordValues[1].ToString();
                            rowPlotId = rowPlotId.TrimStart(trimChar);

                            arlSettingData.Clear();
                            arlSettingData.Add("");         // PK
                            // damageSequenceNum numbers damage rows across all lines of the call,
                            // separately from the tree rows.
                            strOrder = damageSequenceNum++.ToString("00000");
                            arlSettingData.Add(strOrder);
                            arlSettingData.Add(uniqueSettingId);
                            strUid = uniqueSettingId.Substring(0, uniqueSettingId.LastIndexOf('_'));
                            arlSettingData.Add(strUid);
                            arlSettingData.Add(rowPlotId);
                            arlSettingData.Add(rowTreeTag);
                            arlSettingData.Add("TREE_DAMAGE");
                            arlSettingData.Add("");
                            arlSettingData.Add("TREE");
                            arlSettingData.Add("");
                            arlSettingData.Add("");
                            arlSettingData.Add("");
                            arlSettingData.Add("UNLOADED");
                            arlSettingData.Add(rowTreeTag);
                            arlSettingData.Add(rowDamage1);
                            arlSettingData.Add(rowDamage2);
                            arlSettingData.Add(rowDamage3);
                            arlSettingData.Add(rowDamage4);

                            arlSettingData.TrimToSize();


                            // Stuff this record's data in a DataRow and add to the table
                            try
                            {
                                if (arlSettingData.Count == dataFMd.arlTreeDamageFlds.Count)
						        {
							        newRow = importDb.dtblTreeDamage.NewRow();
							        newRow = FillNewDataRow(newRow, arlSettingData, dataFMd.arlTreeDamageFlds, importDbMd.sdctTreeDamageXMap);
							        importDb.dtblTreeDamage.Rows.Add(newRow);
						        }
					            else
					            {
						            string[]  arrMsgStrings = new string[6];
						            arrMsgStrings[0] = funcName;
						            arrMsgStrings[1] = ": PDR field count is incorrect!";
						            arrMsgStrings[2] = " - Found ";
						            arrMsgStrings[3] = Convert.ToString(arlSettingData.Count);
						            arrMsgStrings[4] = ", Expected ";
						            arrMsgStrings[5] = Convert.ToString(dataFMd.arlTreeDamageFlds.Count);
						            Trace.WriteLine(string.Concat(arrMsgStrings), ToString());
						            returnStatus = returnStatus | 99;
					            }
                            }
                            catch (Exception E)
                            {
						        Trace.WriteLine(funcName + ":" + E.Message, ToString());
						        outputWnd.AppendText(E.Message + "\r\n");
						        returnStatus = returnStatus | 99;
					        }
                        }
                        else
                        {
                            // A group that would run past the last field is reported with the plot
                            // and tree tag just read and merges 99; the step below then moves past
                            // the end and ends the loop.
                            string[]  arrMsgStrings = new string[5];
                            arrMsgStrings[0] = "Plot: ";
                            arrMsgStrings[1] = rowPlotId;
                            arrMsgStrings[2] = ", Tree Tag: ";
                            arrMsgStrings[3] = rowTreeTag;
                            arrMsgStrings[4] = " - Invalid Tree Damage record!";
                            Trace.WriteLine(string.Concat(arrMsgStrings));
                            returnStatus = returnStatus | 99;
                        }
                        SubDamageIndx = SubDamageIndx + 4;
                    }
                }
            }
        }
        catch (Exception E1)
        {
            // Besides the error message, the last plot id read is traced to help find the line.
            Trace.WriteLine(funcName + ":" + E1.Message, ToString());
            outputWnd.AppendText(E1.Message + "\r\n");
            Trace.WriteLine("Plot: " + rowPlotId + " - One or More Tree records have invalid values!");
            returnStatus = returnStatus | 99;
        }

        return returnStatus;
    }

    /// <summary>
    /// Tree plot design rows come from the shared PlotDesign walk.
    /// </summary>
    private int TreePlotDesign(string uniqueSettingId) {
            return PlotDesign(dataFile.arlTreePlotDesign, "TREE_DESIGN", uniqueSettingId);
        }

        /// <summary>
        /// The code from SettingDesign is not kept; this wrapper returns 0.
        /// </summary>
        private int TreeSettingDesign(string uniqueSettingId, int uniqueSettingIdIndex) {
            SettingDesign("TREE_DESIGN", uniqueSettingId, uniqueSettingIdIndex);
            return 0;
        }

    /// <summary>
    /// Adds COVER_BY_LIFEFORM rows to the cover data table for each lifeform line of the setting.
    /// Each row gets LIFEFORM_CODE from its layer and is passed to VegMeasIsValid. The row is added
    /// only when that call returns non-zero and the table holds no row with the same layer,
    /// species, live/dead, subtype, setting and plot. A duplicate shows a message box, merges 88888
    /// and can stop this form's loop.
    /// </summary>
    private int VegMeasByLifeform(string uniqueSettingId)
    {
        int            returnStatus = 0;     // Error Return code
        ArrayList  arlRecordValues = new ArrayList();
        string         SelectedRecord = null;
        string         ConvertedRecord;
        string         rowSiteId = null;
        string         rowPlotId = null;
        string         strOrder;
        string         strUid;
        string         strFilter;
        string         strMessage;
        int            RecordCount;
        int            RecordIndx;
        int            rowCount = 0;
        char[] trimChar = new char[1];

	DataRow[]  rowValues;

	string funcName = "VegMeasByLifeform";

    trimChar[0] = '0';

        ArrayList  arlSettingData;

      try
      {
        rowSiteId = String.Empty;
        rowPlotId = String.Empty;

        arlSettingData = new ArrayList();

        RecordCount = dataFile.arlVegMeasByLifeform.Count;
        for ( RecordIndx=0; RecordIndx < RecordCount; RecordIndx++ )
        {
            SelectedRecord = dataFile.arlVegMeasByLifeform[RecordIndx].ToString();

            // skip empty line(s)
            if (SelectedRecord.Length < 10)
                    continue;

            ConvertedRecord = ConvertSsvToCsv(SelectedRecord);
            if (ConvertedRecord.Substring((ConvertedRecord.Length - 1), 1).Equals(","))
            {
                ConvertedRecord = ConvertedRecord.Remove((ConvertedRecord.Length - 1), 1);
            }
            arlRecordValues = ExtractCsvSubStrings(ConvertedRecord);

            // A line needs more than 4 fields and a non-empty field 3.
            if (arlRecordValues.Count <=4 || arlRecordValues[3].ToString().Length == 0)
            {
                continue;
            }
            rowSiteId = arlRecordValues[0].ToString();
            // Process only the account for the particular site...
            if (!rowSiteId.Equals(uniqueSettingId))
            { 
                continue;
            }


            swImportLogFile.WriteLine(ConvertedRecord);
            rowPlotId = arlRecordValues[1].ToString();
            rowPlotId = rowPlotId.TrimStart(trimChar);

            arlSettingData.Clear();
            arlSettingData.Add("");         // PK
            strOrder = rowCount++.ToString("00000");
            arlSettingData.Add(strOrder);
            // Field 0 is written here; after the check above it equals uniqueSettingId.
            arlSettingData.Add(rowSiteId);
            strUid = uniqueSettingId.Substring(0, uniqueSettingId.LastIndexOf('_'));
            arlSettingData.Add(strUid);
            arlSettingData.Add(rowPlotId);
            arlSettingData.Add("");
            arlSettingData.Add("VEGCOV_DATA");
            arlSettingData.Add("COVER_BY_LIFEFORM");
            arlSettingData.Add("PLOT");
            arlSettingData.Add("");
            arlSettingData.Add("");
            arlSettingData.Add("");
            arlSettingData.Add("UNLOADED");

            arlSettingData.AddRange(arlRecordValues.GetRange(0, arlRecordValues.Count));

            arlSettingData.TrimToSize();

            // Stuff this record's data in a DataRow and add to the table
			try
			{
			    if (arlSettingData.Count == dataFMd.arlVegMeasByLifeformFlds.Count)
				{
				    newRow = importDb.dtblCoverData.NewRow();
				    newRow = FillNewDataRow(newRow, arlSettingData, dataFMd.arlVegMeasByLifeformFlds, importDbMd.sdctCoverDataXMap);
					
	                // The layer must be a key of the lifeform map. A missing key gives null, and
	                // the ToString call then throws into the catch below, which merges 99 for this
	                // line.
	                newRow["LIFEFORM_CODE"] = busRules.sdctVegLayerToLifeformXMap[newRow["LAYER"].ToString()].ToString();

                    // A zero result leaves the row out without changing the status.
                    if (busRules.VegMeasIsValid(newRow) != 0)
                    {
                        // Quotes are doubled so the values stay valid literals in the Select
                        // filter. The filter searches rows from all three vegetation forms already
                        // in the table.
                        strFilter = "LAYER = '" + newRow["LAYER"].ToString().Replace("'", "''") +
                                    "' AND SPECIES_SYMBOL = '" + newRow["SPECIES_SYMBOL"].ToString().Replace("'", "''") +
                                    "' AND LIVE_DEAD = '" + newRow["LIVE_DEAD"].ToString().Replace("'", "''") +
                                    "' AND DR_STYPE = '" + newRow["DR_STYPE"].ToString().Replace("'", "''") +
                                    "' AND DR_SID = '" + newRow["DR_SID"].ToString().Replace("'", "''") +
                                    "' AND DR_PID = '" + newRow["DR_PID"].ToString().Replace("'", "''") + "'";
                        rowValues = importDb.dtblCoverData.Select(strFilter);
	                    if (rowValues.Length > 0)
	                    {
				            // 88888 is merged before the throw, so the catch can tell a duplicate
				            // from other failures.
				            returnStatus = returnStatus | 88888;
                            strMessage = "Duplicate values found in Cover by Lifeform."
				                       + "\nSetting = '" + newRow["DR_SID"].ToString()
				                       + "'  Plot = '" + newRow["DR_PID"].ToString()
				                       + "'\nPlease fix data and reload.";
                            DialogResult result;
                            // The message box waits for the user before the exception is thrown.
                            result = MessageBox.Show(strMessage, "Duplicate Values in Veg Cover data.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            throw new Exception(strMessage);
                        }
                        importDb.dtblCoverData.Rows.Add(newRow);
                    }
				}
			    else
			    {
                    arlSettingData[11] = "ERROR";
                    string[]  arrMsgStrings = new string[6];
					arrMsgStrings[0] = funcName;
					arrMsgStrings[1] = ": PDR field count is incorrect!";
					arrMsgStrings[2] = " - Found ";
					arrMsgStrings[3] = Convert.ToString(arlSettingData.Count);
					arrMsgStrings[4] = ", Expected ";
					arrMsgStrings[5] = Convert.ToString(dataFMd.arlVegMeasByLifeformFlds.Count);	
					Trace.WriteLine(string.Concat(arrMsgStrings), ToString());
					returnStatus = returnStatus | 99;
			   }
			}
			catch (Exception E)
			{
                Trace.WriteLine(funcName + ":" + E.Message, ToString());
                outputWnd.AppendText(E.Message + "\r\n");
                // The loop breaks only when the code is exactly 88888. If an earlier line had set
                // 99, the code here is 88955; 99 is then merged and the loop goes on.
                if (returnStatus == 88888)
                {
					break;
				}
				returnStatus = returnStatus | 99;
			}
        }
        }
        catch (Exception E1)
        {
            Trace.WriteLine(funcName + ":" + E1.Message, ToString());
            outputWnd.AppendText(E1.Message + "\r\n");
            returnStatus = returnStatus | 99;
        }

        return returnStatus;

    }

    /// <summary>
    /// Same steps as VegMeasByLifeform, applied to species-by-layer lines and written with the
    /// COVER_BY_SPECIES_LAYER subtype. Duplicates are matched on the same six columns.
    /// </summary>
    private int VegMeasBySpeciesLayer(string uniqueSettingId)
    {
        int            returnStatus = 0;     // Error Return code
        ArrayList  arlRecordValues = new ArrayList();
        string         SelectedRecord = null;
        string         ConvertedRecord;
        string         rowSiteId = null;
        string         rowPlotId = null;
        string         strOrder;
        string         strUid;
        string         strFilter;
        string         value;
        int            RecordCount;
        int            RecordIndx;
        int            rowCount = 0;
        char[] trimChar = new char[1];

	DataRow[]  rowValues;

	string funcName = "VegMeasBySpeciesLayer";

    trimChar[0] = '0';

        ArrayList  arlSettingData;

      try
      {
        rowSiteId = String.Empty;
        rowPlotId = String.Empty;

        arlSettingData = new ArrayList();
            RecordCount = dataFile.arlVegMeasBySpeciesLayer.Count;
            for ( RecordIndx=0; RecordIndx < RecordCount; RecordIndx++ )
            {
                SelectedRecord = dataFile.arlVegMeasBySpeciesLayer[RecordIndx].ToString();

                // skip empty line(s)
                if (SelectedRecord.Length < 10)
                    continue;

                ConvertedRecord = ConvertSsvToCsv(SelectedRecord);
                if (ConvertedRecord.Substring((ConvertedRecord.Length - 1), 1).Equals(","))
                {
                    ConvertedRecord = ConvertedRecord.Remove((ConvertedRecord.Length - 1), 1);
                }
                arlRecordValues = ExtractCsvSubStrings(ConvertedRecord);

                if (arlRecordValues.Count <= 4 || arlRecordValues[3].ToString().Length == 0)
                { 
                    continue;
                }
                rowSiteId = arlRecordValues[0].ToString();
                // Process only the account for the particular site...
                if (!rowSiteId.Equals(uniqueSettingId))
                { 
                    continue;
                }

                swImportLogFile.WriteLine(ConvertedRecord);
                rowPlotId = arlRecordValues[1].ToString();
                rowPlotId = rowPlotId.TrimStart(trimChar);

                arlSettingData.Clear();
                arlSettingData.Add("");         // PK
                strOrder = rowCount++.ToString("00000");
                arlSettingData.Add(strOrder);
                arlSettingData.Add(rowSiteId);
                strUid = uniqueSettingId.Substring(0, uniqueSettingId.LastIndexOf('_'));
                arlSettingData.Add(strUid);
                arlSettingData.Add(rowPlotId);
                arlSettingData.Add("");
                arlSettingData.Add("VEGCOV_DATA");
                arlSettingData.Add("COVER_BY_SPECIES_LAYER");
                arlSettingData.Add("PLOT");
                arlSettingData.Add("");
                arlSettingData.Add("");
                arlSettingData.Add("");
                arlSettingData.Add("UNLOADED");

                arlSettingData.AddRange(arlRecordValues.GetRange(0, arlRecordValues.Count));

                arlSettingData.TrimToSize();

            // Stuff this record's data in a DataRow and add to the table
                try
                {
                    if (arlSettingData.Count == dataFMd.arlVegMeasBySpeciesLayerFlds.Count)
				    {
				        newRow = importDb.dtblCoverData.NewRow();
				        newRow = FillNewDataRow(newRow, arlSettingData, dataFMd.arlVegMeasBySpeciesLayerFlds, importDbMd.sdctCoverDataXMap);
					
	                    // As in the lifeform form, a layer missing from the map throws into the
	                    // catch below.
	                    newRow["LIFEFORM_CODE"] = busRules.sdctVegLayerToLifeformXMap[newRow["LAYER"].ToString()].ToString();

                        if (busRules.VegMeasIsValid(newRow) != 0)
                        {
                            strFilter = "LAYER = '" + newRow["LAYER"].ToString().Replace("'", "''") +
                                        "' AND SPECIES_SYMBOL = '" + newRow["SPECIES_SYMBOL"].ToString().Replace("'", "''") +
                                        "' AND LIVE_DEAD = '" + newRow["LIVE_DEAD"].ToString().Replace("'", "''") +
                                        "' AND DR_STYPE = '" + newRow["DR_STYPE"].ToString().Replace("'", "''") +
                                        "' AND DR_SID = '" + newRow["DR_SID"].ToString().Replace("'", "''") +
                                        "' AND DR_PID = '" + newRow["DR_PID"].ToString().Replace("'", "''") + "'";
                            rowValues = importDb.dtblCoverData.Select(strFilter);
                    	    if (rowValues.Length > 0)
	                        {
				                returnStatus = returnStatus | 88888;
                                value = "Duplicate values found in Cover by Species and Layer."
				                      + "\nSetting = '" + newRow["DR_SID"].ToString()
				                      + "'  Plot = '" + newRow["DR_PID"].ToString()
				                      + "'\nPlease fix data and reload.";
                                DialogResult result;
                                result = MessageBox.Show(value, "Duplicate Values in Veg Cover data.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                throw new Exception(value);
                            }
                            importDb.dtblCoverData.Rows.Add(newRow);
                        }
                    }
			        else
			        {
                        arlSettingData[11] = "ERROR";
                        string[]  arrMsgStrings = new string[6];
					    arrMsgStrings[0] = funcName;
					    arrMsgStrings[1] = ": PDR field count is incorrect!";
					    arrMsgStrings[2] = " - Found ";
					    arrMsgStrings[3] = Convert.ToString(arlSettingData.Count);
					    arrMsgStrings[4] = ", Expected ";
					    arrMsgStrings[5] = Convert.ToString(dataFMd.arlVegMeasBySpeciesLayerFlds.Count);	
					    Trace.WriteLine(string.Concat(arrMsgStrings), ToString());
					    returnStatus = returnStatus | 99;
			        }
			    }
			    catch (Exception E)
			    {
                    Trace.WriteLine(funcName + ":" + E.Message, ToString());
                    outputWnd.AppendText(E.Message + "\r\n");
                    // A duplicate ends this loop only when the code is exactly 88888, which
                    // ImportThisSetting can then return at once.
                    if (returnStatus == 88888)
                    {
					    break;
				    }
				    returnStatus = returnStatus | 99;
			    }
            }
      }
        catch (Exception E1)
        {
            Trace.WriteLine(funcName + ":" + E1.Message, ToString());
            outputWnd.AppendText(E1.Message + "\r\n");
            returnStatus = returnStatus | 99;
        }

        return returnStatus;

    }

    /// <summary>
    /// Same steps for species lines, written with the COVER_BY_SPECIES subtype. No lifeform lookup
    /// is made, and the duplicate filter uses LIFEFORM_CODE in place of LAYER.
    /// </summary>
    private int VegMeasBySpecies(string uniqueSettingId)
    {
        int            returnStatus = 0;     // Error Return code
        ArrayList  arlRecordValues = new ArrayList();
        string         SelectedRecord = null;
        string         ConvertedRecord;
        string         rowSiteId = null;
        string         rowPlotId = null;
        string         strOrder;
        string         strUid;
        string         strFilter;
        string         strMessage;
        int            RecordCount;
        int            RecordIndx;
        int            rowCount = 0;
        char[] trimChar = new char[1];

	DataRow[]  rowValues;

	string funcName = "VegMeasBySpecies";

	 trimChar[0] = '0';

        ArrayList  arlSettingData;

      try
      {
        rowSiteId = String.Empty;
        rowPlotId = String.Empty;

        arlSettingData = new ArrayList();

            RecordCount = dataFile.arlVegMeasBySpecies.Count;
            for ( RecordIndx=0; RecordIndx < RecordCount; RecordIndx++ )
            {
                SelectedRecord = dataFile.arlVegMeasBySpecies[RecordIndx].ToString();

                // skip empty line(s)
                if (SelectedRecord.Length < 10)
                    continue;

                ConvertedRecord = ConvertSsvToCsv(SelectedRecord);
                if (ConvertedRecord.Substring((ConvertedRecord.Length - 1), 1).Equals(","))
                {
                    ConvertedRecord = ConvertedRecord.Remove((ConvertedRecord.Length - 1), 1);
                }
                arlRecordValues = ExtractCsvSubStrings(ConvertedRecord);

                if (arlRecordValues.Count <=4 || arlRecordValues[3].ToString().Length == 0)
                { 
                    continue;
                }

                rowSiteId = arlRecordValues[0].ToString();
                // Process only the account for the particular site...
                if (!rowSiteId.Equals(uniqueSettingId))
                { 
                    continue;
                }

                swImportLogFile.WriteLine(ConvertedRecord);
                rowPlotId = arlRecordValues[1].ToString();
                rowPlotId = rowPlotId.TrimStart(trimChar);

                arlSettingData.Clear();
                arlSettingData.Add("");         // PK
                strOrder = rowCount++.ToString("00000");
                arlSettingData.Add(strOrder);
                arlSettingData.Add(uniqueSettingId);
                strUid = uniqueSettingId.Substring(0, uniqueSettingId.LastIndexOf('_'));
                arlSettingData.Add(strUid);
                arlSettingData.Add(rowPlotId);
                arlSettingData.Add("");
                arlSettingData.Add("VEGCOV_DATA");
                arlSettingData.Add("COVER_BY_SPECIES");
                arlSettingData.Add("PLOT");
                arlSettingData.Add("");
                arlSettingData.Add("");
                arlSettingData.Add("");
                arlSettingData.Add("UNLOADED");

                arlSettingData.AddRange(arlRecordValues.GetRange(0, arlRecordValues.Count));

                arlSettingData.TrimToSize();

            // Stuff this record's data in a DataRow and add to the table
                try
                {
                    if (arlSettingData.Count == dataFMd.arlVegMeasBySpeciesFlds.Count)
				    {
				        newRow = importDb.dtblCoverData.NewRow();
				        newRow = FillNewDataRow(newRow, arlSettingData, dataFMd.arlVegMeasBySpeciesFlds, importDbMd.sdctCoverDataXMap);

                        if (busRules.VegMeasIsValid(newRow) != 0)
                        {
                            strFilter = "LIFEFORM_CODE = '" + newRow["LIFEFORM_CODE"].ToString().Replace("'", "''") +
                                        "' AND SPECIES_SYMBOL = '" + newRow["SPECIES_SYMBOL"].ToString().Replace("'", "''") +
                                        "' AND LIVE_DEAD = '" + newRow["LIVE_DEAD"].ToString().Replace("'", "''") +
                                        "' AND DR_STYPE = '" + newRow["DR_STYPE"].ToString().Replace("'", "''") +
                                        "' AND DR_SID = '" + newRow["DR_SID"].ToString().Replace("'", "''") +
                                        "' AND DR_PID = '" + newRow["DR_PID"].ToString().Replace("'", "''") + "'";
                            rowValues = importDb.dtblCoverData.Select(strFilter);
                    	    if (rowValues.Length > 0)
	                        {
				                returnStatus = returnStatus | 88888;
                                strMessage = "Duplicate values found in Cover by Species."
				                           + "\nSetting = '" + newRow["DR_SID"].ToString()
				                           + "'  Plot = '" + newRow["DR_PID"].ToString()
				                           + "'\nPlease fix data and reload.";
                                DialogResult result;
                                result = MessageBox.Show(strMessage, "Duplicate Values in Veg Cover data.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                throw new Exception(strMessage);
                            }
                            importDb.dtblCoverData.Rows.Add(newRow);
                        }							
                    }
			        else
			        {
                        arlSettingData[11] = "ERROR";
                        string[]  arrMsgStrings = new string[6];
				        arrMsgStrings[0] = funcName;
				        arrMsgStrings[1] = ": PDR field count is incorrect!";
				        arrMsgStrings[2] = " - Found ";
				        arrMsgStrings[3] = Convert.ToString(arlSettingData.Count);
				        arrMsgStrings[4] = ", Expected ";
				        arrMsgStrings[5] = Convert.ToString(dataFMd.arlVegMeasBySpeciesFlds.Count);	
				        Trace.WriteLine(string.Concat(arrMsgStrings), ToString());
				        returnStatus = returnStatus | 99;
			        }
			    }
			    catch (Exception E)
			    {
                    Trace.WriteLine(funcName + ":" + E.Message, ToString());
                    outputWnd.AppendText(E.Message + "\r\n");
                    if (returnStatus == 88888)
                    {
					    break;
				    }
				    returnStatus = returnStatus | 99;
			    }
            }
      }
        catch (Exception E1)
        {
            Trace.WriteLine(funcName + ":" + E1.Message, ToString());
            outputWnd.AppendText(E1.Message + "\r\n");
            returnStatus = returnStatus | 99;
        }

        return returnStatus;

    }

    /// <summary>
    /// Vegetation plot design rows come from the shared PlotDesign walk.
    /// </summary>
    private int VegPlotDesign(string uniqueSettingId) {
            return PlotDesign(dataFile.arlVegPlotDesign, "VEGCOV_DESIGN", uniqueSettingId);
        }

        /// <summary>
        /// The code from SettingDesign is not kept; this wrapper returns 0.
        /// </summary>
        private int VegSettingDesign(string uniqueSettingId, int uniqueSettingIdIndex) {
            SettingDesign("VEGCOV_DESIGN", uniqueSettingId, uniqueSettingIdIndex);
            return 0;
        }

    /// <summary>
    /// Runs the three checks in order: setting dates, plot history years, and down woody values.
    /// ReturnStatus keeps earlier bits, so once one check fails, the trace messages of the later
    /// checks are written too.
    /// </summary>
    private int ValidateImportData() {
        int returnStatus = 0;
        int ReturnStatus = ValidateSettingData();
    if (ReturnStatus != 0)
    {
        Trace.WriteLine("ExamsPC/PDR Setting Data has errors!");
        returnStatus = ReturnStatus;
    }

    ReturnStatus = ReturnStatus | ValidatePlotHistory();
    if (ReturnStatus != 0)
    {
        Trace.WriteLine("ExamsPC/PDR Plot History Data has errors!");
        returnStatus = returnStatus | ReturnStatus;
    }

    ReturnStatus = ReturnStatus | ValidateDownWoody();
    if (ReturnStatus != 0)
    {
        Trace.WriteLine("ExamsPC/PDR Down Woody Data has errors!");
        returnStatus = returnStatus | ReturnStatus;
    }
    return returnStatus;
    }

    /// <summary>
    /// Each SETTING_DATA row's MEASUREMENT_DATE must be two digits with the first 0 or 1, a slash,
    /// two digits with the first 0 to 3, a slash, then four digits starting with 1 or 2. A failure
    /// is traced and gives 99, but it sets no column error, so it does not reach the error report.
    /// </summary>
    private int ValidateSettingData() {
        int            returnStatus = 0;     // Error Return code
        string         rowSiteId = null;
        string         validationError = null;

        DataRow[]      SelectSettingData;
        int            settingDataRecordCount;

    	string funcName = "ValidateSettingData";

      try
      {
          SelectSettingData = importDb.dtblSettingData.Select("DR_PTYPE = 'SETTING_DATA'");
        settingDataRecordCount = SelectSettingData.Length;
        for (int rowSubscript = 0; rowSubscript < settingDataRecordCount; rowSubscript++)
        {
            rowSiteId = SelectSettingData[rowSubscript]["DR_UID"].ToString();

            // Validate record and log any errors
            if (!Regex.IsMatch(SelectSettingData[rowSubscript]["MEASUREMENT_DATE"].ToString(), @"^[0-1][0-9]/[0-3][0-9]/[1-2][0-9]{3,3}$"))
            {
                validationError = "Setting: ," + rowSiteId + ", "
                                + " Measurement Date is invalid.";
                Trace.WriteLine(funcName + " - VALIDATION ERROR: " + validationError, ToString());
                returnStatus = returnStatus | 99;
            }
        }
      }
      catch (Exception E)
      {
            Trace.WriteLine(funcName + ":" + E.Message, ToString());
            returnStatus = returnStatus | 99;
      }
        return returnStatus;
    }

    /// <summary>
    /// HISTORY_DATE must be exactly four digits, from 1701 to 2100 inclusive. Other values are
    /// traced and give 99, without a column error.
    /// </summary>
    private int ValidatePlotHistory() {
        int            returnStatus = 0;     // Error Return code
        string         rowSiteId = null;
        string         rowPlotId = null;
        string         validationError = null;

        DataRow[]      SelectHistoryData;
        int            settingDataRecordCount;

    	string funcName = "ValidatePlotHistory";

      try
      {
          // PlotHistory writes PLOT_HISTORY rows, and those rows are selected here.
          SelectHistoryData = importDb.dtblPlotHistory.Select("DR_PTYPE = 'PLOT_HISTORY'");
        settingDataRecordCount = SelectHistoryData.Length;
        for (int rowSubscript = 0; rowSubscript < settingDataRecordCount; rowSubscript++)
        {
            int rowPlotYear;
            string  rowDate;
            
	    	rowSiteId = SelectHistoryData[rowSubscript]["DR_SID"].ToString();
            rowPlotId = SelectHistoryData[rowSubscript]["DR_PID"].ToString();
            rowDate = SelectHistoryData[rowSubscript]["HISTORY_DATE"].ToString();
            // Validate record and log any errors
            if (Regex.IsMatch(rowDate, @"^[0-9]{4,4}$"))
            {
                rowPlotYear = System.Convert.ToInt32(rowDate);
                if (rowPlotYear < 1701 || rowPlotYear > 2100)
	    		{
                    validationError = "Setting, " + rowSiteId + "  Plot:, " + rowPlotId + ", "
                                    + "History Date is invalid.";
                    Trace.WriteLine(funcName + " - VALIDATION ERROR: " + validationError, ToString());
                    returnStatus = returnStatus | 99;
     	        }
            }
            else
            {
                validationError = "Setting, " + rowSiteId + "  Plot:, " + rowPlotId + ", "
                                + "History Date is invalid.";
                Trace.WriteLine(funcName + " - VALIDATION ERROR: " + validationError, ToString());
                returnStatus = returnStatus | 99;
            }
        }

        }
        catch (Exception E)
        {
            	Trace.WriteLine(funcName + ":" + E.Message, ToString());
                returnStatus = returnStatus | 99;
        }
        return returnStatus;
    }



    /// <summary>
    /// Checks down woody rows and design rows and marks column errors that make ImportData write an
    /// error report. BROWNS rows with sequence 4 and PIECE rows above sequence 0 need piece count
    /// and diameter, and the BROWNS rows also need decay class. PHOTO rows need weight and volume
    /// to be both '0.0' or both something else. BROWNS criteria rows need fixed min and max strings
    /// for each fuel tag.
    /// </summary>
    private int ValidateDownWoody()
    {
        int returnStatus = 0;     // Error Return code
        DataRow[]      selectedRow;
        int            i;
        string         errorString;
        double         testValue;
        string funcName = "ValidateDownWoody";

   try
   {
        errorString = "Required value is missing.";

        // Validate if all required fields have a value...
        selectedRow = importDb.dtblDnwdyMeas.Select("DR_PTYPE = 'DNWDY_DATA'" +
                                            " AND DR_STYPE = 'BROWNS' AND DR_SEQUENCE = '4'");
        // These are the piece rows that DnwdyMeas writes for BROWNS lines, all with sequence 4.
        for (i=0; i < selectedRow.Length; i++)
        {
            // First check for zero length parsed items
            if (selectedRow[i]["DECAY_CLASS"].ToString().Length < 1)
            {
                // SetColumnError makes dtblDnwdyMeas report HasErrors, so ImportData writes this
                // row to the error report.
                selectedRow[i].SetColumnError("DECAY_CLASS", errorString);
                returnStatus = returnStatus | 99;
            }

            if (selectedRow[i]["PIECE_COUNT"].ToString().Length < 1)
            {
                selectedRow[i].SetColumnError("PIECE_COUNT", errorString);
                returnStatus = returnStatus | 99;
            }

            if (selectedRow[i]["PIECE_DIAMETER"].ToString().Length < 1)
            {
                selectedRow[i].SetColumnError("PIECE_DIAMETER", errorString);
                returnStatus = returnStatus | 99;
            }


            // When parsing fails, TryParse leaves 0, so an empty or non-numeric value is blanked
            // too; '0.0' and 'abc' both end up empty.
            double.TryParse(selectedRow[i]["PIECE_LENGTH"].ToString(), NumberStyles.Float, null, out testValue);
            if (testValue <= 0.001)
            {
                selectedRow[i]["PIECE_LENGTH"] = "";
            }

            double.TryParse(selectedRow[i]["DIAMETER_SMALL_END"].ToString(), NumberStyles.Float, null, out testValue);
            if (testValue <= 0.001)
            {
                selectedRow[i]["DIAMETER_SMALL_END"] = "";
            }
            double.TryParse(selectedRow[i]["DIAMETER_LARGE_END"].ToString(), NumberStyles.Float, null, out testValue);

            if (testValue <= 0.001)
            {
                selectedRow[i]["DIAMETER_LARGE_END"] = "";
            }
        }


        errorString = "Required value is missing.";

        // Validate if all required fields have a value...
        selectedRow = importDb.dtblDnwdyMeas.Select("DR_PTYPE = 'DNWDY_DATA'" +
                                            " AND DR_STYPE = 'PIECE' AND DR_SEQUENCE > '0'");
        // Selects the PIECE detail rows and leaves out their sequence-0 header rows.
        for (i=0; i < selectedRow.Length; i++)
        {
            // First check for zero length parsed items
            if (selectedRow[i]["PIECE_COUNT"].ToString().Length < 1)
            {
                selectedRow[i].SetColumnError("PIECE_COUNT", errorString);
                returnStatus = returnStatus | 99;
            }

            if (selectedRow[i]["PIECE_DIAMETER"].ToString().Length < 1)
            {
                selectedRow[i].SetColumnError("PIECE_DIAMETER", errorString);
                returnStatus = returnStatus | 99;
            }


            double.TryParse(selectedRow[i]["PIECE_LENGTH"].ToString(), NumberStyles.Float, null, out testValue);
            if (testValue <= 0.001)
            {
                selectedRow[i]["PIECE_LENGTH"] = "";
            }

            double.TryParse(selectedRow[i]["DIAMETER_SMALL_END"].ToString(), NumberStyles.Float, null, out testValue);
            if (testValue <= 0.001)
            {
                selectedRow[i]["DIAMETER_SMALL_END"] = "";
            }
            double.TryParse(selectedRow[i]["DIAMETER_LARGE_END"].ToString(), NumberStyles.Float, null, out testValue);

            if (testValue <= 0.001)
            {
                selectedRow[i]["DIAMETER_LARGE_END"] = "";
            }
        }


        errorString = "Invalid value.";

        // Validate photo weight and volume pairs...
        selectedRow = importDb.dtblDnwdyMeas.Select("DR_PTYPE = 'DNWDY_DATA'" +
                                            " AND DR_STYPE = 'PHOTO' AND DR_SEQUENCE > '0'");
        for (i=0; i < selectedRow.Length; i++)
        {
            errorString = "Invalid value.";
            // The comparison is on exact text, so '0' and '0.00' count as different from '0.0'.
            if (selectedRow[i]["WEIGHT"].ToString().Equals("0.0") &&
                !selectedRow[i]["VOLUME"].ToString().Equals("0.0"))
            {
                selectedRow[i].SetColumnError("WEIGHT", errorString);
                returnStatus = returnStatus | 99;
            }
            else if (!selectedRow[i]["WEIGHT"].ToString().Equals("0.0") &&
                     selectedRow[i]["VOLUME"].ToString().Equals("0.0"))
            {
                selectedRow[i].SetColumnError("VOLUME", errorString);
                returnStatus = returnStatus | 99;
            }
        }

        selectedRow = importDb.dtblDnwdyMeas.Select("");


        selectedRow = importDb.dtblSettingDesign.Select("DR_PTYPE = 'DNWDY_DESIGN'" +
                                            " AND DR_STYPE = 'BROWNS' AND DR_AFFINITY = 'CRITERIA'" +
                                            " AND DR_SEQUENCE > '0'");

        // Tags 1 to 3 need exact min and max strings, and tag 4 checks only the min. Example: tag
        // 2 with min '0.25' and max '0.99' passes, while min '0.250' fails because the comparison
        // is on text.
        for (i=0; i < selectedRow.Length; i++)
        {
            if (selectedRow[i]["DR_TAG"].ToString().Equals("1"))
            {
                if (!selectedRow[i]["SUBPOP_MIN_VALUE"].ToString().Equals("0.01") ||
                    !selectedRow[i]["SUBPOP_MAX_VALUE"].ToString().Equals("0.24"))
                {
                    errorString = "(1Hr Fuels) Invalid Selection Criteria Min or Max.";
                    selectedRow[i].SetColumnError("SUBPOP_VARIABLE", errorString);
                    returnStatus = returnStatus | 99;
                    continue;
                }
            }

            if (selectedRow[i]["DR_TAG"].ToString().Equals("2"))
            {
                if (!selectedRow[i]["SUBPOP_MIN_VALUE"].ToString().Equals("0.25") ||
                    !selectedRow[i]["SUBPOP_MAX_VALUE"].ToString().Equals("0.99"))
                {
                    errorString = "(10Hr Fuels) Invalid Selection Criteria Min or Max.";
                    selectedRow[i].SetColumnError("SUBPOP_VARIABLE", errorString);
                    returnStatus = returnStatus | 99;
                    continue;
                }
            }

            if (selectedRow[i]["DR_TAG"].ToString().Equals("3"))
            {
                if (!selectedRow[i]["SUBPOP_MIN_VALUE"].ToString().Equals("1.00") ||
                    !selectedRow[i]["SUBPOP_MAX_VALUE"].ToString().Equals("2.99"))
                {
                    errorString = "(100Hr Fuels) Invalid Selection Criteria Min or Max.";
                    selectedRow[i].SetColumnError("SUBPOP_VARIABLE", errorString);
                    returnStatus = returnStatus | 99;
                    continue;
                }
            }

            // Tag 4 has no max check; only the min '3.00' is required.
            if (selectedRow[i]["DR_TAG"].ToString().Equals("4"))
            {
                if (!selectedRow[i]["SUBPOP_MIN_VALUE"].ToString().Equals("3.00"))
                {
                    errorString = "(1000Hr Fuels) Invalid Selection Criteria Min or Max.";
                    selectedRow[i].SetColumnError("SUBPOP_VARIABLE", errorString);
                    returnStatus = returnStatus | 99;
                }
            }
            
        }

        selectedRow = importDb.dtblSettingDesign.Select("");
   }
   catch (Exception E)
   {
        	Trace.WriteLine(funcName + ":" + E.Message, ToString());
        	returnStatus = returnStatus | 99;
   }
    return returnStatus;
    }

    /// <summary>
    /// Adds a FIRE_INFORMATION row for each fire information line whose field 0 is in
    /// uniqueFireIdList. The row holds a 13-item header, with empty setting and site ids, followed
    /// by fields 0 to 5. Lines are not length-checked: an empty line, or one with fewer than 6
    /// fields, throws and the outer catch stops the loop.
    /// </summary>
    private int FireInformation(ArrayList uniqueFireIdList)
    {
        int            returnStatus = 0;     // Error Return code
        ArrayList  arlRecordValues = new ArrayList();
        string         SelectedRecord = null;
        string         ConvertedRecord = null;
        string         uniqueSettingId = String.Empty;
        string         siteId = String.Empty;
        string         strOrder;
        int            RecordIndx;
        int            rowCount = 0;

	string funcName = "FireInformation";

	ArrayList  arlSettingData = new ArrayList();

		try
		{
             for (RecordIndx = 0; RecordIndx < dataFile.arlFireInformation.Count; RecordIndx++)
             {
                SelectedRecord = dataFile.arlFireInformation[RecordIndx].ToString();

                ConvertedRecord = ConvertSsvToCsv(SelectedRecord);
                if (ConvertedRecord.Substring((ConvertedRecord.Length - 1), 1).Equals(","))
                {
                    ConvertedRecord = ConvertedRecord.Remove((ConvertedRecord.Length - 1), 1);
                }
                arlRecordValues = ExtractCsvSubStrings(ConvertedRecord);
				
				var siteID = arlRecordValues[0].ToString();
				var burnPlanNumber = arlRecordValues[1].ToString();
				var techFirstName = arlRecordValues[2].ToString();
				var techLastName = arlRecordValues[3].ToString();
				var burnUnitSize = arlRecordValues[4].ToString();
				var burnAcresPerHr = arlRecordValues[5].ToString();

				// ArrayList.Contains compares with Equals, so the id must match an entry exactly;
				// FireObservation uses a substring test instead.
				if(!uniqueFireIdList.Contains(siteID)) continue;

                arlSettingData.Clear();

	    	    arlSettingData.Add("");         // PK
		    	strOrder = rowCount++.ToString("00000");
		    	arlSettingData.Add(strOrder);

				// uniqueSettingId and siteId stay empty, so fire rows are not tied to a setting.
				arlSettingData.Add(uniqueSettingId);
				arlSettingData.Add("");
				arlSettingData.Add(siteId);
				arlSettingData.Add(""); 	//StandID
				arlSettingData.Add("FIRE_INFORMATION");
				arlSettingData.Add("");
				arlSettingData.Add("");
				arlSettingData.Add("");
				arlSettingData.Add("");
				arlSettingData.Add("");       
				arlSettingData.Add("UNLOADED");
				
				arlSettingData.Add(siteID);
				arlSettingData.Add(burnPlanNumber);
				arlSettingData.Add(techFirstName);
				arlSettingData.Add(techLastName);
				arlSettingData.Add(burnUnitSize);
				arlSettingData.Add(burnAcresPerHr);


                // Stuff this record's data in a DataRow and add to the table
                try
                {
                    // The 19 items must equal the fire information field list count.
                    if (arlSettingData.Count == dataFMd.arlFireInformationFlds.Count)
					{
						newRow = importDb.dtblFireInformation.NewRow();

	                    newRow = FillNewDataRow(newRow, arlSettingData, dataFMd.arlFireInformationFlds, importDbMd.sdctFireInformationXMap);
				        importDb.dtblFireInformation.Rows.Add(newRow);
					}
                    else
                    {
						string[]  arrMsgStrings = new string[6];
						arrMsgStrings[0] = funcName;
						arrMsgStrings[1] = ": PDR field count is incorrect!";
						arrMsgStrings[2] = " - Found ";
						arrMsgStrings[3] = Convert.ToString(arlSettingData.Count);
						arrMsgStrings[4] = ", Expected ";
						arrMsgStrings[5] = Convert.ToString(dataFMd.arlFireInformationFlds.Count);	
						Trace.WriteLine(string.Concat(arrMsgStrings), ToString());
                        returnStatus = returnStatus | 99;
                    }
                }
                catch (Exception E)
                {
						Trace.WriteLine(funcName + ":" + E.Message, ToString());
						outputWnd.AppendText(E.Message + "\r\n");
						returnStatus = returnStatus | 99;
				}
            }
        }
        catch (Exception E1)
        {
            Trace.WriteLine(funcName + ":" + E1.Message, ToString());
            returnStatus = returnStatus | 99;
        }

        return returnStatus;

    }

    /// <summary>
    /// Adds a FIRE_OBSERVATION row for each observation line whose site, plan and base ids each
    /// appear within an entry of uniqueFireIdList. For each line, the site info, behavior, weather
    /// and fuels lists are searched for the first line carrying the same three ids. Values from a
    /// match are copied, and missing ones are left empty. The row has a 13-item header and 54
    /// values.
    /// </summary>
    private int FireObservation(ArrayList uniqueFireIdList)
    {
        int            returnStatus = 0;     // Error Return code
        ArrayList  arlForm = new ArrayList();
        ArrayList  siteInfoArrayList = new ArrayList();
        ArrayList  fireBehaviorArrayList = new ArrayList();
        ArrayList  fireWeatherArrayList = new ArrayList();
        ArrayList  fireFuelsArrayList = new ArrayList();
        ArrayList  arlSettingData = new ArrayList();
        string         lineToProcess = null;
        string         previousRecord = null;
        string         uniqueSettingId = String.Empty;
        string         siteId = String.Empty;
        string         strOrder;
        int            RecordIndx;
        int            rowCount = 0;
        bool           found;

	string funcName = "FireObservation";

		try
		{
			for(RecordIndx = 0; RecordIndx < dataFile.arlFireObservation.Count; ++RecordIndx)
			{
				string FireObservationFlags = dataFile.arlFireObservation[RecordIndx].ToString();
				lineToProcess = ConvertSsvToCsv(FireObservationFlags);
			    if (lineToProcess.Substring((lineToProcess.Length - 1), 1).Equals(","))
			    {
			        lineToProcess = lineToProcess.Remove((lineToProcess.Length - 1), 1);
			    }
			    arlForm = ExtractCsvSubStrings(lineToProcess);
			    
			    // Fields 0 to 4 must exist; a shorter line throws and the outer catch ends the
			    // method.
			    var SiteID = arlForm[0].ToString();
			    var PlanID = arlForm[1].ToString();
			    var baseNumber = arlForm[2].ToString();
			    var burnFirstName = arlForm[3].ToString();
			    var burnLastName = arlForm[4].ToString();
    
			    // Each id is tested on its own, so the three ids may match different list entries.
			    if(!FireListContains(SiteID,uniqueFireIdList)) continue;
			    if(!FireListContains(PlanID,uniqueFireIdList)) continue;
			    if(!FireListContains(baseNumber,uniqueFireIdList)) continue;

				string averageWindOnSite, maximumWindOnSite, maximumWindOnSiteTime;
				string windDirection, windDirectionLong, windCategory;
				string dominantSkyCover, dominantSkyCoverLong, skyCoverCategory;
			    
			    // found is reset before each search. When no line matches, the values are set
			    // empty below, even though the list variable still holds the last line parsed.
			    found = false;
			    for(int siteInfoDataTableCount = 0; siteInfoDataTableCount < dataFile.arlFireObservationSiteInfo.Count; siteInfoDataTableCount++)
			    {
	    			string siteInfoString = dataFile.arlFireObservationSiteInfo[siteInfoDataTableCount].ToString();
					lineToProcess = ConvertSsvToCsv(siteInfoString);
			    	if (lineToProcess.Substring((lineToProcess.Length - 1), 1).Equals(","))
			        {
			            lineToProcess = lineToProcess.Remove((lineToProcess.Length - 1), 1);
			        }
			        siteInfoArrayList = ExtractCsvSubStrings(lineToProcess);
				    // Site info lines need more than 7 fields so that fields 3 to 7 can be read
				    // after a match.
				    if(siteInfoArrayList.Count > 7)
				    {
					    if(siteInfoArrayList[0].ToString() == SiteID && siteInfoArrayList[1].ToString() == PlanID && siteInfoArrayList[2].ToString() == baseNumber)
					    {
						    found = true;
						    break;
					    }
				    }
				}
				
				if(found)
				{
				    // Fields 3 to 5 hold the wind values. Field 6 holds the wind direction text,
				    // whose spaces came from '+' in the raw line.
				    averageWindOnSite = siteInfoArrayList[3].ToString();
				    maximumWindOnSite = siteInfoArrayList[4].ToString();
				    maximumWindOnSiteTime = siteInfoArrayList[5].ToString();
				    previousRecord = siteInfoArrayList[6].ToString();
				    windDirection = "";
				    windDirectionLong = "";
				    windCategory = "";
				    dominantSkyCover = "";
				    dominantSkyCoverLong = "";
				    skyCoverCategory = "";
				    if(previousRecord != string.Empty)
				    {
				        // Field 6 is split at its first and last space into a short code, a middle
				        // text and a category: 'NE Northeast Calm' gives 'NE', 'Northeast' and
				        // 'Calm'. The length passed to Substring is LastIndexOf(' ') minus
				        // IndexOf(' ') minus 1. With fewer than two spaces, a cut fails, and the
				        // outer catch ends the method.
				        windDirection = previousRecord.Substring(0,previousRecord.IndexOf(' '));
				        int windend = -1 - previousRecord.IndexOf(' ');
				        windDirectionLong = previousRecord.Substring((previousRecord.IndexOf(' ') + 1),previousRecord.LastIndexOf(' ') + windend);
				        windCategory = previousRecord.Substring(previousRecord.LastIndexOf(' ') + 1);
				    }
				    // Field 7 is split the same way into a sky cover code, its text and a
				    // category.
				    previousRecord = siteInfoArrayList[7].ToString();
				    if(previousRecord != string.Empty)
				    {
				        dominantSkyCover = previousRecord.Substring(0,previousRecord.IndexOf(' '));
				        int skyend = -1 - previousRecord.IndexOf(' ');
				        dominantSkyCoverLong = previousRecord.Substring((previousRecord.IndexOf(' ') + 1),previousRecord.LastIndexOf(' ') + skyend);
				        skyCoverCategory = previousRecord.Substring(previousRecord.LastIndexOf(' ') + 1);
				    }
				}
				else
				{
					averageWindOnSite = string.Empty;
					maximumWindOnSite = string.Empty;
					maximumWindOnSiteTime = string.Empty;
					windDirection = string.Empty;
					windDirectionLong = string.Empty;
					windCategory = string.Empty;
					dominantSkyCover = string.Empty;
					dominantSkyCoverLong = string.Empty;
					skyCoverCategory = string.Empty;
				}

				string avgROS, minROS, maxROS, avgFlameLength, minFlameLength, maxFlameLength, maxSPot;
				string perimeterUsed, avgFirelineIntensity, minFirelineIntensity, maxFirelineIntensity;
				string maxResidualTime, ResidualOutstandingFlame;
				
				found = false;
			    for(int fireBehaviorDataTableCount = 0; fireBehaviorDataTableCount < dataFile.arlFireObservationBehavior.Count; fireBehaviorDataTableCount++)
			    {
	    			string fireBehaviorString = dataFile.arlFireObservationBehavior[fireBehaviorDataTableCount].ToString();
					lineToProcess = ConvertSsvToCsv(fireBehaviorString);
			    	if (lineToProcess.Substring((lineToProcess.Length - 1), 1).Equals(","))
			        {
			            lineToProcess = lineToProcess.Remove((lineToProcess.Length - 1), 1);
			        }
			        fireBehaviorArrayList = ExtractCsvSubStrings(lineToProcess);
				    // Behavior lines need more than 15 fields, which covers the reads of fields 3
				    // to 15.
				    if(fireBehaviorArrayList.Count > 15)
				    {
					    if(fireBehaviorArrayList[0].ToString() == SiteID && fireBehaviorArrayList[1].ToString() == PlanID && fireBehaviorArrayList[2].ToString() == baseNumber)
					    {
						    found = true;
						    break;
					    }
				    }
				}
				
				if(found)
				{
				    avgROS = fireBehaviorArrayList[3].ToString();
				    minROS = fireBehaviorArrayList[4].ToString();
				    maxROS = fireBehaviorArrayList[5].ToString();
				    avgFlameLength = fireBehaviorArrayList[6].ToString();
				    minFlameLength = fireBehaviorArrayList[7].ToString();
				    maxFlameLength = fireBehaviorArrayList[8].ToString();
				    maxSPot = fireBehaviorArrayList[9].ToString();
				    perimeterUsed = fireBehaviorArrayList[10].ToString();
				    avgFirelineIntensity = fireBehaviorArrayList[11].ToString();
				    minFirelineIntensity = fireBehaviorArrayList[12].ToString();
				    maxFirelineIntensity = fireBehaviorArrayList[13].ToString();
				    maxResidualTime = fireBehaviorArrayList[14].ToString();
				    ResidualOutstandingFlame = fireBehaviorArrayList[15].ToString();
				}
				else
				{
					avgROS = string.Empty;
					minROS = string.Empty;
					maxROS = string.Empty;
					avgFlameLength = string.Empty;
					minFlameLength = string.Empty;
					maxFlameLength = string.Empty;
					maxSPot = string.Empty;
					perimeterUsed = string.Empty;
					avgFirelineIntensity = string.Empty;
					minFirelineIntensity = string.Empty;
					maxFirelineIntensity = string.Empty;
					maxResidualTime = string.Empty;
					ResidualOutstandingFlame = string.Empty;
				}

				string OutsideSummerPostMonsoonPeriod, InteriorDrought, CascadedDrought, PacificCoastalSpring;
				string PacificCoastalConvection, PacificCoastalFoehn, GreatLakesLongWaveTrough;
				string AtlanticCoastalLongWaveTrough, FloridaFrontalRain, otherWeather;
				
				found = false;
			    for(int weatherTableCount = 0; weatherTableCount < dataFile.arlFireObservationWeather.Count; weatherTableCount++)
			    {
	    			string fireWeatherString = dataFile.arlFireObservationWeather[weatherTableCount].ToString();
					lineToProcess = ConvertSsvToCsv(fireWeatherString);
			    	if (lineToProcess.Substring((lineToProcess.Length - 1), 1).Equals(","))
			        {
			            lineToProcess = lineToProcess.Remove((lineToProcess.Length - 1), 1);
			        }
			        fireWeatherArrayList = ExtractCsvSubStrings(lineToProcess);
				    // This test only guarantees field 3, but the reads below go up to field 12. A
				    // matched weather line therefore needs at least 13 fields, or it throws into
				    // the outer catch.
				    if(fireWeatherArrayList.Count > 3)
				    {
					    if(fireWeatherArrayList[0].ToString() == SiteID && fireWeatherArrayList[1].ToString() == PlanID && fireWeatherArrayList[2].ToString() == baseNumber)
					    {
						    found = true;
						    break;
					    }
				    }
				}
				
				if(found)
				{
				    OutsideSummerPostMonsoonPeriod = fireWeatherArrayList[3].ToString();
				    InteriorDrought = fireWeatherArrayList[4].ToString();
				    CascadedDrought = fireWeatherArrayList[5].ToString();
				    PacificCoastalSpring = fireWeatherArrayList[6].ToString();
				    PacificCoastalConvection = fireWeatherArrayList[7].ToString();
				    PacificCoastalFoehn = fireWeatherArrayList[8].ToString();
				    GreatLakesLongWaveTrough = fireWeatherArrayList[9].ToString();
				    AtlanticCoastalLongWaveTrough = fireWeatherArrayList[10].ToString();
				    FloridaFrontalRain = fireWeatherArrayList[11].ToString();
				    otherWeather = fireWeatherArrayList[12].ToString();
				}
				else
				{
					OutsideSummerPostMonsoonPeriod = string.Empty;
					InteriorDrought = string.Empty;
					CascadedDrought = string.Empty;
					PacificCoastalSpring = string.Empty;
					PacificCoastalConvection = string.Empty;
					PacificCoastalFoehn = string.Empty;
					GreatLakesLongWaveTrough = string.Empty;
					AtlanticCoastalLongWaveTrough = string.Empty;
					FloridaFrontalRain = string.Empty;
					otherWeather = string.Empty;
				}

				string FM1, FM10, FM100, woodyLiveQ1, woodyLiveQ2, woodyLiveQ3, foliageLive;
				string woodyDeadQ1, woodyDeadQ2, woodyDeadQ3, duffQ4Moisture, duffQ5Moisture, duffQ6Moisture;
				string herbageLive, fuelConsumptionTotalTons, pctMineralSoil, fuelConsumptionKWM;
				
				found = false;
			    for(int fuelTableCount = 0; fuelTableCount < dataFile.arlFireObservationFuels.Count; fuelTableCount++)
			    {
	    			string fuelfuelString = dataFile.arlFireObservationFuels[fuelTableCount].ToString();
					lineToProcess = ConvertSsvToCsv(fuelfuelString);
			    	if (lineToProcess.Substring((lineToProcess.Length - 1), 1).Equals(","))
			        {
			            lineToProcess = lineToProcess.Remove((lineToProcess.Length - 1), 1);
			        }
			        fireFuelsArrayList = ExtractCsvSubStrings(lineToProcess);
				    // Fuels lines need more than 19 fields, which covers the reads of fields 3 to
				    // 19.
				    if(fireFuelsArrayList.Count > 19)
				    {
					    if(fireFuelsArrayList[0].ToString() == SiteID && fireFuelsArrayList[1].ToString() == PlanID && fireFuelsArrayList[2].ToString() == baseNumber)
					    {
						    found = true;
						    break;
					    }
				    }
				}
				
				if(found)
				{
				    FM1 = fireFuelsArrayList[3].ToString();
				    FM10 = fireFuelsArrayList[4].ToString();
				    FM100 = fireFuelsArrayList[5].ToString();
				    woodyLiveQ1 = fireFuelsArrayList[6].ToString();
				    woodyLiveQ2 = fireFuelsArrayList[7].ToString();
				    woodyLiveQ3 = fireFuelsArrayList[8].ToString();
				    foliageLive = fireFuelsArrayList[9].ToString();
				    woodyDeadQ1 = fireFuelsArrayList[10].ToString();
				    woodyDeadQ2 = fireFuelsArrayList[11].ToString();
				    woodyDeadQ3 = fireFuelsArrayList[12].ToString();
				    duffQ4Moisture = fireFuelsArrayList[13].ToString();
				    duffQ5Moisture = fireFuelsArrayList[14].ToString();
				    duffQ6Moisture = fireFuelsArrayList[15].ToString();
				    herbageLive = fireFuelsArrayList[16].ToString();
				    fuelConsumptionTotalTons = fireFuelsArrayList[17].ToString();
				    pctMineralSoil = fireFuelsArrayList[18].ToString();
				    fuelConsumptionKWM = fireFuelsArrayList[19].ToString();
				}
				else
				{
					FM1 = string.Empty;
					FM10 = string.Empty;
					FM100 = string.Empty;
					woodyLiveQ1 = string.Empty;
					woodyLiveQ2 = string.Empty;
					woodyLiveQ3 = string.Empty;
					foliageLive = string.Empty;
					woodyDeadQ1 = string.Empty;
					woodyDeadQ2 = string.Empty;
					woodyDeadQ3 = string.Empty;
					duffQ4Moisture = string.Empty;
					duffQ5Moisture = string.Empty;
					duffQ6Moisture = string.Empty;
					herbageLive = string.Empty;
					fuelConsumptionTotalTons = string.Empty;
					pctMineralSoil = string.Empty;
					fuelConsumptionKWM = string.Empty;
				}


    	        // arlSettingData is reused for each line and rebuilt from empty.
    	        arlSettingData.Clear();
		        arlSettingData.Add("");         // PK
    	        strOrder = rowCount++.ToString("00000");
    	        arlSettingData.Add(strOrder);

		        arlSettingData.Add(uniqueSettingId);
		        arlSettingData.Add("");
		        arlSettingData.Add(siteId);
		        arlSettingData.Add(""); 		//StandID
		        arlSettingData.Add("FIRE_OBSERVATION");
	            arlSettingData.Add("");
	            arlSettingData.Add("");
	            arlSettingData.Add("");
	            arlSettingData.Add("");
		        arlSettingData.Add("");       
		        arlSettingData.Add("UNLOADED");

				// The 54 values follow in the order read: five from the observation line, nine
				// from site info, thirteen from behavior, ten from weather and seventeen from
				// fuels.
				arlSettingData.Add(SiteID);
				arlSettingData.Add(PlanID);
				arlSettingData.Add(baseNumber);
				arlSettingData.Add(burnFirstName);
				arlSettingData.Add(burnLastName);
				arlSettingData.Add(averageWindOnSite);
				arlSettingData.Add(maximumWindOnSite);
				arlSettingData.Add(maximumWindOnSiteTime);
				arlSettingData.Add(windDirection);
				arlSettingData.Add(windDirectionLong);
				arlSettingData.Add(windCategory);
				arlSettingData.Add(dominantSkyCover);
				arlSettingData.Add(dominantSkyCoverLong);
				arlSettingData.Add(skyCoverCategory);
				arlSettingData.Add(avgROS);
				arlSettingData.Add(minROS);
				arlSettingData.Add(maxROS);
				arlSettingData.Add(avgFlameLength);
				arlSettingData.Add(minFlameLength);
				arlSettingData.Add(maxFlameLength);
				arlSettingData.Add(maxSPot);
				arlSettingData.Add(perimeterUsed);
				arlSettingData.Add(avgFirelineIntensity);
				arlSettingData.Add(minFirelineIntensity);
				arlSettingData.Add(maxFirelineIntensity);
				arlSettingData.Add(maxResidualTime);
				arlSettingData.Add(ResidualOutstandingFlame);
				arlSettingData.Add(OutsideSummerPostMonsoonPeriod);
				arlSettingData.Add(InteriorDrought);
				arlSettingData.Add(CascadedDrought);
				arlSettingData.Add(PacificCoastalSpring);
				arlSettingData.Add(PacificCoastalConvection);
				arlSettingData.Add(PacificCoastalFoehn);
				arlSettingData.Add(GreatLakesLongWaveTrough);
				arlSettingData.Add(AtlanticCoastalLongWaveTrough);
				arlSettingData.Add(FloridaFrontalRain);
				arlSettingData.Add(otherWeather);
				arlSettingData.Add(FM1);
				arlSettingData.Add(FM10);
				arlSettingData.Add(FM100);
				arlSettingData.Add(woodyLiveQ1);
				arlSettingData.Add(woodyLiveQ2);
				arlSettingData.Add(woodyLiveQ3);
				arlSettingData.Add(foliageLive);
				arlSettingData.Add(woodyDeadQ1);
				arlSettingData.Add(woodyDeadQ2);
				arlSettingData.Add(woodyDeadQ3);
				arlSettingData.Add(duffQ4Moisture);
				arlSettingData.Add(duffQ5Moisture);
				arlSettingData.Add(duffQ6Moisture);
				arlSettingData.Add(herbageLive);
				arlSettingData.Add(fuelConsumptionTotalTons);
				arlSettingData.Add(pctMineralSoil);
				arlSettingData.Add(fuelConsumptionKWM);


                // Stuff this record's data in a DataRow and add to the table
                try
                {
                    // The 67 items (13 header items and 54 values) must equal the observation
                    // field list count for the row to be added.
                    if (arlSettingData.Count == dataFMd.arlFireObservationFlds.Count)
					{
						newRow = importDb.dtblFireObservation.NewRow();
	                    newRow = FillNewDataRow(newRow, arlSettingData, dataFMd.arlFireObservationFlds, importDbMd.sdctFireObservationXMap);
				        importDb.dtblFireObservation.Rows.Add(newRow);
					}
                    else
                    {
						string[]  arrMsgStrings = new string[6];
						arrMsgStrings[0] = funcName;
						arrMsgStrings[1] = ": PDR field count is incorrect!";
						arrMsgStrings[2] = " - Found ";
						arrMsgStrings[3] = Convert.ToString(arlSettingData.Count);
						arrMsgStrings[4] = ", Expected ";
						arrMsgStrings[5] = Convert.ToString(dataFMd.arlFireObservationFlds.Count);	
						Trace.WriteLine(string.Concat(arrMsgStrings), ToString());
                        returnStatus = returnStatus | 99;
                    }
                }
                catch (Exception E)
                {
						Trace.WriteLine(funcName + ":" + E.Message, ToString());
						outputWnd.AppendText(E.Message + "\r\n");
						returnStatus = returnStatus | 99;
				}
	    	}
        }
        catch (Exception E1)
        {
            Trace.WriteLine(funcName + ":" + E1.Message, ToString());
            returnStatus = returnStatus | 99;
        }

        return returnStatus;

    }

    /// <summary>
    /// Returns true when any entry of the list contains ID as a substring, so 'B1' matches an entry
    /// 'AB12', and an empty ID matches any entry. The loop does not stop at the first match, but
    /// the result is the same. An empty list gives false.
    /// </summary>
    private bool FireListContains(string ID, ArrayList uniqueFireIdList)
    {
			bool found = false;
			for(int i = 0; i < uniqueFireIdList.Count; ++i)
			{
				if(uniqueFireIdList[i].ToString().Contains(ID))
				{
					found = true;
				}
			}
			
			return found;
    }

        // Implement IDisposable.
        public void Dispose()
        {
            // Dispose releases nothing itself; the import methods close the log writer and the
            // data file.
            Dispose(true);
            // Take this object off the finalization queue.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
