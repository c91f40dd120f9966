/*
 * Turns the record lists of a field data file into rows of the import dataset. Each
 * space-separated line becomes comma fields, is matched to a selected setting by its unique id, is
 * prefixed with a 13-value header and is mapped column by column into a table. ImportData opens
 * the log, the data file and the metadata, marks unselected settings NOLOAD, and imports each
 * remaining setting according to its four-digit exam level. It then exports the dataset, validates
 * it and writes row errors to a report. Step results are OR-ed into one int, where 0 means
 * success. The setting index, the log writer and a criteria counter are shared across the methods.
 */
#pragma warning disable 1591

#region Namespace Inclusions

using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

#endregion

namespace RalteNex
{
    public partial class DataFileImport : IDisposable
    {
        /// <summary>
        /// Source of every record list read below. ImportData disposes it and sets the field to
        /// null when it finishes, so a second ImportData call on the same instance finds no data
        /// file.
        /// </summary>
        public DataFile dataFile;
        /// <summary>
        /// The four user field lists start empty. In OpenDataFile each one is replaced by the data
        /// file's own list object when that list is non-empty, so afterwards both refer to the same
        /// ArrayList.
        /// </summary>
        public ArrayList arlSettingUserFields;
        public ArrayList arlPlotUserFields;
        public ArrayList arlTreeUserFields;
        public ArrayList arlVegUserFields;

        /// <summary>
        /// Target dataset. Every builder adds rows to one of its dtbl tables, and ImportData later
        /// exports importDs and checks each table's HasErrors.
        /// </summary>
        public ImportDatabase importDb;
        /// <summary>
        /// Import-side metadata. It supplies the column-name maps (the sdct...XMap dictionaries)
        /// that FillNewDataRow uses, plus the version and plot design column lists that are
        /// compared against record lengths.
        /// </summary>
        public ImportDbMetadata importDbMd;

        /// <summary>
        /// Data-file field lists (the arl...Flds lists). A builder's record must have exactly as
        /// many values as the matching list before a row is filled; StandDamage is the one
        /// exception and only needs at least as many.
        /// </summary>
        private DataFileMetadata dataFMd;

        /// <summary>
        /// Supplies the layer-to-lifeform map and the VegMeasIsValid check that the vegetation
        /// cover builders use.
        /// </summary>
        private BusinessRules busRules;
        /// <summary>
        /// The caller's text box. Failures are appended here so the user sees them during the
        /// import, alongside the Trace output.
        /// </summary>
        private TextBox outputWnd;
        /// <summary>
        /// Written into the log header and passed to the error report, so set_ApplicationVersion
        /// has to run before ImportData for either to show a version.
        /// </summary>
        private string applicationVersion;
        /// <summary>
        /// These four strings make up the single version row that SetVersion adds. Any of them that
        /// is never set stays null.
        /// </summary>
        private string loaderVersion;
        private string xsdVersion;
        private string dbVersion;
        private string collectorVersion;

        /// <summary>
        /// Kept so the error report written after validation can name the file that was imported.
        /// </summary>
        private string importDataPath;

        /// <summary>
        /// Per-setting switches derived from the exam level digits in ImportThisSetting. They
        /// decide which builders run for the setting currently being imported.
        /// </summary>
        private bool processPlotMeas, processTreeMeas, processVegMeas,
                     processSfcMeas, processDnwdyMeas, processWitnessTree, processFireForms;

        /// <summary>
        /// Three lists index-aligned with dataFile.arlSettingData: the selected id, the unique id
        /// (selected id + '_' + field 11), and the exam level or NOLOAD. The same index also
        /// addresses the per-setting design and remarks lists.
        /// </summary>
        private ArrayList arlUniqueIdList, arlSelectedSettingIds, arlSettingExamLevel;
        /// <summary>
        /// Row currently being built. Builders point it at the row returned by NewRow and
        /// FillNewDataRow, and the vegetation and design builders set extra columns on it before
        /// adding it.
        /// </summary>
        private DataRow newRow;
        /// <summary>
        /// Criteria group counter. ImportThisSetting resets it for each setting, and SettingDesign
        /// advances it through all design types of that setting, so group numbers do not restart
        /// between the tree and vegetation designs.
        /// </summary>
        private int SelcritSequenceNumber;
        /// <summary>
        /// Import log. Every matched source line is written here. It is created at the start of
        /// each import by CreateImportDataLogFile and closed at the end by CloseImportDataLogFile.
        /// </summary>
        private StreamWriter swImportLogFile;

        #region Constructors and Destructors

        /// <summary>
        /// DataFileImport opens and reads the project's PDR data file and uses the retrieved
        /// data to fill the appropriate tables of the import dataset.
        /// </summary>
        public DataFileImport(TextBox parentEventDisplay)
        {
            TextBox windowHandle = new TextBox();
            // Only the caller's text box is kept; every other member starts as a new, empty
            // object.
            outputWnd = parentEventDisplay;

            dataFile = new DataFile();
            importDbMd = new ImportDbMetadata();
            dataFMd = new DataFileMetadata();
            importDb = new ImportDatabase();
            busRules = new BusinessRules();
            arlUniqueIdList = new ArrayList();
            arlSelectedSettingIds = new ArrayList();
            arlSettingExamLevel = new ArrayList();
            arlSettingUserFields = new ArrayList();
            arlPlotUserFields = new ArrayList();
            arlTreeUserFields = new ArrayList();
            arlVegUserFields = new ArrayList();
            // The measurement flags start off. ImportThisSetting sets all of them from the exam
            // level before any builder reads them.
            processTreeMeas = false;
            processVegMeas = false;
            processSfcMeas = false;
            processDnwdyMeas = false;
            // Witness tree and fire form processing start on, and nothing here turns them off.
            // WitnessTree therefore runs for every loaded setting, and the fire builders run
            // whenever ImportFireData passes its extension test.
            processWitnessTree = true;
            processFireForms = true;
        }

        #endregion

        /// <summary>
        /// Version setters. They must run before ImportData, because the log header and SetVersion
        /// read these values during the import.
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
        /// Returns 0 when loading, export and validation all succeed, and otherwise a non-zero OR
        /// of the step codes. uniqueSettingIdList holds the unique ids the caller chose, each a
        /// selected id + '_' + field 11. Settings not in the list are marked NOLOAD and skipped.
        /// </summary>
        public int ImportData(string filePath, ArrayList uniqueSettingIdList)
        {
            int returnCode;

            LoadErrorReport exceptionReport;
            DataFile importDataFile;
            string badFilePath;
            string badXmlSchemaFilePath;

            string subName = "ImportData";
            // Remembered so the error report written after validation can name this file.
            importDataPath = filePath;
            // The log has to exist before OpenDataFile and the builders run, because they write
            // matched lines to it. Its creation always returns 0, so returnCode starts at 0.
            returnCode = CreateImportDataLogFile();
            // A null path skips loading, export and validation; the else branch below returns 99.
            if (filePath != null)
            {
                // The extensions are found by substring position, which must be greater than 0;
                // for data\site.pdr, IndexOf(".pdr") is 9. A path matching none of these and not
                // .xml leaves returnCode at 0 from the log step, so the export and validation
                // below still run.
                if (filePath.IndexOf(".pdr") > 0 || filePath.IndexOf(".cse") > 0 || filePath.IndexOf(".im") > 0)
                {
                    try
                    {
                        // Each step runs only when every earlier step returned 0, so the first
                        // failing step's code is returned. The metadata and the empty import
                        // database must be ready before SetUniqueSettingIdList reads the opened
                        // lists and ImportSettingList fills the tables.
                        returnCode = OpenDataFile(filePath);
                        if (returnCode == 0)
                            returnCode = importDbMd.InitializeImportDbMetadata();
                        if (returnCode == 0)
                            returnCode = dataFMd.InitializeDataFileMetadata();
                        if (returnCode == 0)
                            returnCode = importDb.InitializeImportDatabase();
                        if (returnCode == 0)
                            returnCode = SetUniqueSettingIdList(uniqueSettingIdList);
                        if (returnCode == 0)
                            returnCode = ImportSettingList();
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine(subName + ":" + ex.Message, ToString());
                        outputWnd.AppendText(ex.Message + "\r\n");
                        // Any exception in these steps is shown to the user and makes the result
                        // non-zero; 0 | 99 gives 99.
                        returnCode = returnCode | 99;
                    }
                }
                else if (filePath.IndexOf(".xml") > 0)
                {
                    // This route does not open a data file or initialize the data-file field
                    // lists. XmlFileData is called with the path once both import-side structures
                    // are ready.
                    if (returnCode == 0)
                        returnCode = importDbMd.InitializeImportDbMetadata();
                    if (returnCode == 0)
                        returnCode = importDb.InitializeImportDatabase();
                    if (returnCode == 0)
                        returnCode = XmlFileData(filePath);
                }
                // Export and validation run only after a load that returned 0.
                if (returnCode == 0)
                {
                    try
                    {
                        // The dataset and its schema go to fixed file names before validation, so
                        // they hold the data exactly as loaded, and each run overwrites them.
                        badFilePath = @"C:\Exams\DbLoaderFiles\PdrCseData.xml";
                        badXmlSchemaFilePath = @"C:\Exams\DbLoaderFiles\PdrCseData.xsd";
                        // IgnoreSchema writes data only; the schema goes to its own file on the
                        // next line.
                        importDb.importDs.WriteXml(badFilePath, XmlWriteMode.IgnoreSchema);
                        importDb.importDs.WriteXmlSchema(badXmlSchemaFilePath);
                        Trace.WriteLine("XML Export File: " + badFilePath);
                        Trace.WriteLine("XML Schema Export File: " + badXmlSchemaFilePath);
                        // ValidateImportData can blank values and set column errors on rows, and
                        // only rows with column errors make a table's HasErrors true below.
                        // Setting dates and history dates are traced without column errors, so
                        // they can fail validation while leaving the report empty.
                        returnCode = ValidateImportData();
                        if (returnCode != 0)
                        {
                            Trace.WriteLine("\r\nValidation Failed.");
                            outputWnd.AppendText("\r\nValidation Failed." + "\r\n");

                            // The report is written only when at least one row in the dataset
                            // carries an error.
                            if (importDb.importDs.HasErrors)
                            {
                                // Initialize receives the fixed report file name and the path of
                                // the imported file.
                                exceptionReport = new LoadErrorReport();
                                exceptionReport.set_ApplicationVersion(applicationVersion);
                                exceptionReport.Initialize("C:\\Exams\\DbLoaderFiles\\ExamsPcPdrDataErrors.txt", importDataPath);
                                // Each table with row errors is written to the report in turn and
                                // ORs 99 into the result.
                                if (importDb.dtblCoverData.HasErrors)
                                {
                                    // There are errors...
                                    exceptionReport.WriteLoadErrors(importDb.dtblCoverData);
                                    returnCode = returnCode | 99;
                                }
                                if (importDb.dtblDnwdyMeas.HasErrors)
                                {
                                    // There are errors...
                                    exceptionReport.WriteLoadErrors(importDb.dtblDnwdyMeas);
                                    returnCode = returnCode | 99;
                                }
                                if (importDb.dtblPlotDesign.HasErrors)
                                {
                                    // There are errors...
                                    exceptionReport.WriteLoadErrors(importDb.dtblPlotDesign);
                                    returnCode = returnCode | 99;
                                }
                                if (importDb.dtblPlotHistory.HasErrors)
                                {
                                    // There are errors...
                                    exceptionReport.WriteLoadErrors(importDb.dtblPlotHistory);
                                    returnCode = returnCode | 99;
                                }
                                if (importDb.dtblSettingDesign.HasErrors)
                                {
                                    // There are errors...
                                    exceptionReport.WriteLoadErrors(importDb.dtblSettingDesign);
                                    returnCode = returnCode | 99;
                                }
                                if (importDb.dtblSettingData.HasErrors)
                                {
                                    // There are errors...
                                    exceptionReport.WriteLoadErrors(importDb.dtblSettingData);
                                    returnCode = returnCode | 99;
                                }
                                if (importDb.dtblStandDamage.HasErrors)
                                {
                                    // There are errors...
                                    exceptionReport.WriteLoadErrors(importDb.dtblStandDamage);
                                    returnCode = returnCode | 99;
                                }
                                if (importDb.dtblTreeDamage.HasErrors)
                                {
                                    // There are errors...
                                    exceptionReport.WriteLoadErrors(importDb.dtblTreeDamage);
                                    returnCode = returnCode | 99;
                                }
                                if (importDb.dtblTreeMeas.HasErrors)
                                {
                                    // There are errors...
                                    exceptionReport.WriteLoadErrors(importDb.dtblTreeMeas);
                                    returnCode = returnCode | 99;
                                }
                                if (importDb.dtblFireInformation.HasErrors)
                                {
                                    // There are errors...
                                    exceptionReport.WriteLoadErrors(importDb.dtblFireInformation);
                                    returnCode = returnCode | 99;
                                }
                                if (importDb.dtblFireObservation.HasErrors)
                                {
                                    // There are errors...
                                    exceptionReport.WriteLoadErrors(importDb.dtblFireObservation);
                                    returnCode = returnCode | 99;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine(subName + ":" + ex.Message, ToString());
                        outputWnd.AppendText(ex.Message + "\r\n");
                        returnCode = returnCode | 99;
                    }
                }
            }
            else
            {
                Trace.WriteLine("Import File Path is not valid.", ToString());
                outputWnd.AppendText("Import File Path is not valid." + "\r\n");
                returnCode = returnCode | 99;
            }
            // The log is closed on every path. Its result is always 0, so OR-ing it in leaves the
            // code unchanged.
            returnCode = returnCode | CloseImportDataLogFile();
            // The data file is disposed after every run, successful or not, and the field is
            // cleared. The public user-field lists keep the list objects taken from it in
            // OpenDataFile.
            importDataFile = dataFile;
            if (importDataFile != null)
            {
                importDataFile.Dispose();
                dataFile = null;
            }
            return returnCode;
        }

        /// <summary>
        /// Loads fire information and fire observations for the given fire ids. The three setup
        /// steps chain on success, but the fire builders run whatever those steps returned, and
        /// their codes are OR-ed in. There is no try block here, so an exception outside the
        /// builders' own handlers reaches the caller. The data file is not disposed here.
        /// </summary>
        public int ImportFireData(string filePath, ArrayList uniqueFireIdList)
        {
            int returnCode;
            importDataPath = filePath;
            returnCode = CreateImportDataLogFile();
            // A null path, or one without .pdr, .cse or .im, goes straight to closing the log and
            // returns 0.
            if (filePath != null)
                if (filePath.IndexOf(".pdr") > 0 || filePath.IndexOf(".cse") > 0 || filePath.IndexOf(".im") > 0)
                {
                    // The file is opened and the metadata initialized in the same order as in
                    // ImportData, each step running only when the previous one returned 0.
                    returnCode = OpenDataFile(filePath);
                    if (returnCode == 0)
                    {
                        returnCode = importDbMd.InitializeImportDbMetadata();
                        if (returnCode == 0)
                        {
                            returnCode = dataFMd.InitializeDataFileMetadata();
                            if (returnCode == 0)
                            {
                                returnCode = importDb.InitializeImportDatabase();
                            }
                        }
                    }
                    // processFireForms is true from construction, so this block runs every time
                    // the extension test passes.
                    if (processFireForms)
                    {
                        // Information and observations are imported independently; a failure in
                        // one does not stop the other.
                        int r = FireInformation(uniqueFireIdList);
                        if (r != 0)
                        {
                            returnCode = returnCode | r;
                            Trace.WriteLine("FireInformation failed!");
                        }

                        int q = FireObservation(uniqueFireIdList);
                        if (q != 0)
                        {
                            returnCode = returnCode | q;
                            Trace.WriteLine("FireObservation failed!");
                        }
                    }
                }
            // The log is closed and its result of 0 OR-ed in, as in ImportData.
            returnCode = returnCode | CloseImportDataLogFile();
            return returnCode;
        }

        /// <summary>
        /// Splits on every comma with no quoting and keeps empty fields. "a,,b" gives "a", "" and
        /// "b", and a trailing comma gives a trailing empty entry. An empty string gives one empty
        /// entry, and a null string throws. The positions in the returned list are the field
        /// numbers the builders index by.
        /// </summary>
        public static ArrayList ExtractCsvSubStrings(string csvString)
        {
            int i;
            string[] stringArray;
            ArrayList arlCsvStrings;
            char[] delimeter = new char[1];
            delimeter[0] = ',';
            // The one-character delimiter array splits at each comma separately, so consecutive
            // commas produce empty entries rather than being merged.
            stringArray = csvString.Split(delimeter);

            arlCsvStrings = new ArrayList();
            for (i = 0; i < stringArray.Length; ++i)
            {
                arlCsvStrings.Add(stringArray[i]);
            }
            return arlCsvStrings;
        }

        /// <summary>
        /// Always returns 0. If the file cannot be created, the failure is traced and the writer is
        /// replaced by one over Stream.Null, so later WriteLine calls are discarded instead of
        /// throwing.
        /// </summary>
        private int CreateImportDataLogFile()
        {
            string swImportLogPath;
            int returnCode;

            const string subName = "CreateImportDataLogFile";
            returnCode = 0;
            swImportLogPath = "C:\\Exams\\DbLoaderFiles\\ImportLog.txt";
            try
            {
                // Any older log is deleted first, so the log holds only the current import.
                if (File.Exists(swImportLogPath)) File.Delete(swImportLogPath);
                swImportLogFile = File.CreateText(swImportLogPath);
                DateTime now = DateTime.Now;
                // applicationVersion must already be set; a null value is concatenated as an empty
                // string, leaving the version blank in the header.
                swImportLogFile.WriteLine("ExamsDbLoader Version " + applicationVersion + " Import Data Log - Initialized: " + now.ToString());
            }
            catch (Exception ex)
            {
                Trace.WriteLine(subName + ":" + ex.Message, ToString());
                Trace.WriteLine("Log file: " + swImportLogPath +" - could not be created.", "File creation error..");
                // A writer over Stream.Null accepts every later write and keeps nothing.
                swImportLogFile = new StreamWriter(Stream.Null);
            }
            return returnCode;
        }

        /// <summary>
        /// Closes the writer and always returns 0. The field keeps the closed object, so writing
        /// again needs CreateImportDataLogFile first, which both import methods call at their
        /// start.
        /// </summary>
        private int CloseImportDataLogFile()
        {
            if (swImportLogFile != null)
                swImportLogFile.Close();
            // Disposing after Close releases the same writer a second time, which StreamWriter
            // accepts.
            StreamWriter importDataLogFile = swImportLogFile;
            if (importDataLogFile != null)
            {
                importDataLogFile.Dispose();
            }
            return 0;
        }

        /// <summary>
        /// Turns a space-separated record into comma fields. A '+' standing alone marks an empty
        /// field, and a '+' inside a token stands for a space within that field, so text containing
        /// spaces survives the split. Example: "12 + A+B" becomes "12,+,A+B", then "12,,A+B", then
        /// "12,,A B", giving three fields with an empty middle one. Every blank separates fields,
        /// so two blanks in a row also give an empty field.
        /// </summary>
        private static string ConvertSsvToCsv(string ssvString)
        {
            string csvString;
            csvString = ssvString.Replace(" ", ","); // Replace blanks (" ") with commas (",")
            if (csvString.IndexOf(", ,") != -1)      // Replace ", ," with ",,".
            {
                csvString = csvString.Replace(", ,", ",,");
            }
            if (csvString.IndexOf(",+,") != -1)      // Replace ",+," with ",,".
            {
                // Only a '+' with a comma on both sides is an empty-field marker, so a '+' at the
                // very start or end of the line is not caught here and becomes a blank in the last
                // step.
                csvString = csvString.Replace(",+,", ",,");
            }
            // Done last, so that only the '+' characters inside tokens remain to be turned back
            // into spaces.
            return csvString.Replace("+", " ");      // Replace plus sign ("+") with blank (" ")
        }

        /// <summary>
        /// Opens the project's data file and takes over its user field lists.
        /// Falls back to the standard data file when the given file does not exist.
        /// </summary>
        /// <param name="filePath"></param>
        private int OpenDataFile(string filePath)
        {
            int returnCode;

            returnCode = 0;
            // A null path returns 99 without touching the data file.
            if (filePath != null)
            {
                // A missing file is replaced by a fixed standard CseData.pdr. Only when that file
                // is missing too does the method fail with 99.
                if (!File.Exists(filePath))
                {
                    filePath = "C:\\Exams\\StdExams\\CseData.pdr";
                }
                if (File.Exists(filePath))
                {
                    // The path actually opened, which may be the fallback, is recorded in the log.
                    swImportLogFile.WriteLine(filePath + "\r\n");
                    // Fills the record lists of dataFile that every builder reads.
                    dataFile.OpenDataFile(filePath);
                    // An empty list in the data file leaves this instance's list unchanged; a
                    // non-empty one replaces it after the old contents are cleared.
                    if (dataFile.arlSettingUserFields.Count > 0)
                    {
                        arlSettingUserFields.Clear();
                        arlSettingUserFields = dataFile.arlSettingUserFields;
                    }
                    if (dataFile.arlPlotUserFields.Count > 0)
                    {
                        arlPlotUserFields.Clear();
                        arlPlotUserFields = dataFile.arlPlotUserFields;
                    }
                    if (dataFile.arlTreeUserFields.Count > 0)
                    {
                        arlTreeUserFields.Clear();
                        arlTreeUserFields = dataFile.arlTreeUserFields;
                    }
                    if (dataFile.arlVegUserFields.Count > 0)
                    {
                        arlVegUserFields.Clear();
                        arlVegUserFields = dataFile.arlVegUserFields;
                    }
                }
                else
                {
                    Trace.WriteLine(filePath + " is not a valid conversion file!", ToString());
                    returnCode = 99;
                }
            }
            else
            {
                // Reached only for a null path; the caller then skips every later step.
                Trace.WriteLine("\"filePath\" is not a valid string!", ToString());
                returnCode = 99;
            }
            return returnCode;
        }

        private static int CheckXmlFileVersion()
        {
            return 0;
        }

        /// <summary>
        /// Builds three lists index-aligned with dataFile.arlSettingData. Each setting line needs
        /// at least 39 fields, because index 38 is read; a shorter line throws, and ImportData's
        /// catch turns that into 99. An empty setting list returns 99 and leaves the three lists
        /// untouched.
        /// </summary>
        private int SetUniqueSettingIdList(ArrayList uniqueSettingIdList)
        {
            ArrayList alSettingRow;
            int row;
            int returnCode;
            string temp;
            StringBuilder sb;

            returnCode = 0;
            sb = new StringBuilder();

            alSettingRow = new ArrayList();
            // The number of setting lines fixes the length of all three lists.
            row = dataFile.arlSettingData.Count;
            if (row > 0)
            {
                // The lists are cleared so that a second call does not keep settings from an
                // earlier file.
                arlUniqueIdList.Clear();
                arlSelectedSettingIds.Clear();
                arlSettingExamLevel.Clear();
                // Capacity is preset to the final length, since exactly one entry per line is
                // inserted.
                arlUniqueIdList.Capacity = row;
                arlSelectedSettingIds.Capacity = row;
                arlSettingExamLevel.Capacity = row;
                for (int i = 0; i < row; ++i)
                {
                    temp = dataFile.arlSettingData[i].ToString();
                    temp = ConvertSsvToCsv(temp);
                    alSettingRow = ExtractCsvSubStrings(temp);
                    // The selected id is fields 0 to 4 joined with no separator. Example: fields
                    // a, b, c, d, e with field 11 equal to 9 give the selected id abcde and the
                    // unique id abcde_9.
                    sb.Remove(0, sb.Length);
                    sb.Append(alSettingRow[0].ToString());
                    sb.Append(alSettingRow[1].ToString());
                    sb.Append(alSettingRow[2].ToString());
                    sb.Append(alSettingRow[3].ToString());
                    sb.Append(alSettingRow[4].ToString());
                    arlSelectedSettingIds.Insert(i, sb.ToString());
                    // The StringBuilder is concatenated through its ToString. Later code splits at
                    // the last '_' with LastIndexOf, which recovers abcde and 9 as long as field
                    // 11 holds no '_'.
                    temp = sb + "_" + alSettingRow[11];
                    arlUniqueIdList.Insert(i, temp);
                    // Field 38 is the four-character exam level that ImportThisSetting decodes.
                    arlSettingExamLevel.Insert(i, alSettingRow[38].ToString());
                    // Settings that were not selected are not loaded.
                    if (uniqueSettingIdList.IndexOf(temp) < 0)
                    {
                        // The match against the caller's list is exact and case-sensitive. An
                        // unmatched setting keeps its index slot, so the lists stay aligned, but
                        // ImportSettingList skips it.
                        arlSettingExamLevel[i] = "NOLOAD";
                    }
                }
            }
            else
            {
                // A file with no setting lines cannot supply any ids, so the caller stops before
                // ImportSettingList.
                returnCode = 99;
            }
            return returnCode;
        }

        /// <summary>
        /// Copies each record value into the table column that its source field name maps to.
        /// arlRecordData[i] is named by arlRecordColumns[i], so the two lists must line up by
        /// position; callers compare their lengths first. Names missing from the map are skipped,
        /// leaving that column at its default. The first failing assignment stops the copy: it is
        /// traced and the mapped column gets the error Undefined Value, which later makes the
        /// dataset report HasErrors. The same row object that came in is returned.
        /// </summary>
        private DataRow FillNewDataRow(DataRow newDataRow, ArrayList arlRecordData, ArrayList arlRecordColumns, StringDictionary sdctColumnNameXMap)
        {
            string[] stringArray;
            string columnName;
            string mappedColumnName;
            string columnValue;
            const string subName = "FillNewDataRow";
            columnName = null;
            mappedColumnName = null;
            try
            {
                // The loop runs over the data, so the column list must be at least as long as the
                // data.
                for (int i = 0; i < arlRecordData.Count; ++i)
                {
                    columnName = arlRecordColumns[i].ToString();
                    // Only source fields with an entry in the map reach the table; the header
                    // slots and any unmapped fields are dropped here.
                    if (sdctColumnNameXMap.ContainsKey(columnName))
                    {
                        mappedColumnName = sdctColumnNameXMap[columnName].ToString();
                        columnValue = arlRecordData[i].ToString();
                        newDataRow[mappedColumnName] = columnValue;
                        // Cleared after each success so that a later failure does not report the
                        // previous column.
                        mappedColumnName = string.Empty;
                    }
                }
            }
            catch (Exception ex)
            {
                // The trace names both the source field and the table column that were being
                // processed when the failure happened.
                stringArray = new[] { subName, ": ", columnName, "=", mappedColumnName, ": ", ex.Message };
                Trace.WriteLine(string.Concat(stringArray), ToString());
                // The row keeps the values assigned before the failure and is still returned and
                // added by the caller, carrying this error.
                newDataRow.SetColumnError(mappedColumnName, "Undefined Value");
            }
            // Callers assign the result back to newRow, but it is the same object they passed in.
            return newDataRow;
        }

        /// <summary>
        /// Reads the fuel type from field 1 of the setting's down woody design line, the same field
        /// SettingDesign reads after the FUEL token. BROWNS, PHOTO, PIECE_PHOTO, BROWNS_PIECE and
        /// BROWNS_PHOTO pass through unchanged, and anything else becomes PIECE, matching
        /// SettingDesign's default. A line shorter than 10 characters gives an empty string.
        /// </summary>
        private string GetDnwdyRecordType(int uniqueSettingIdIndex)
        {
            string recordType = "";
            // The index must be valid in arlDnwdySettingDesign, which is read at the same position
            // as arlSettingData.
            string dnwdySettingDesign = dataFile.arlDnwdySettingDesign[uniqueSettingIdIndex].ToString();
            if (dnwdySettingDesign.Length >= 10)
            {
                // The line is converted and split the same way as every measurement line, so '+'
                // marks apply here too.
                recordType = ExtractCsvSubStrings(ConvertSsvToCsv(dnwdySettingDesign))[1].ToString();
                if (!recordType.Equals("BROWNS") && !recordType.Equals("PHOTO") && !recordType.Equals("PIECE_PHOTO")
                    && !recordType.Equals("BROWNS_PIECE") && !recordType.Equals("BROWNS_PHOTO"))
                {
                    recordType = "PIECE";
                }
            }
            return recordType;
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted literal of a DataTable.Select
        /// filter: a'b becomes a''b. Null stays null.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Walks the setting lists by index and imports each setting that is not marked NOLOAD.
        /// Results are OR-ed, so one setting's failure does not stop later settings. An empty list
        /// returns 99 with a message to the user.
        /// </summary>
        private int ImportSettingList()
        {
            int returnCode;
            returnCode = 0;
            int rows = arlUniqueIdList.Count;
            string examLevel;
            string uniqueSettingId;
            string shortSettingId;
            string setCpxId;
            // The count is taken from the selected-id list. All three lists have the same length,
            // because SetUniqueSettingIdList fills them together.
            rows = arlSelectedSettingIds.Count;
            if (rows > 0)
            {
                for (int i = 0; i < rows; ++i)
                {
                    uniqueSettingId = arlUniqueIdList[i].ToString();
                    // There is always a '_', since every unique id was built with one. The two
                    // parts are used only in the trace line.
                    int idx = uniqueSettingId.LastIndexOf('_');
                    shortSettingId = uniqueSettingId.Substring(0, idx);
                    setCpxId = uniqueSettingId.Substring(idx + 1);
                    examLevel = arlSettingExamLevel[i].ToString();
                    if (!(examLevel.Equals("NOLOAD")))
                    {
                        Trace.WriteLine("Converting Setting Id: "+ shortSettingId + " - "+ setCpxId);
                        // Passing i lets ImportThisSetting read this setting's own line in each
                        // parallel list.
                        returnCode = returnCode | ImportThisSetting(examLevel, uniqueSettingId, i);
                        // returnCode equals 88888 exactly only when a duplicate vegetation cover
                        // code is the only result so far; 88888 | 99 gives 88955, which does not
                        // match. The continue skips only the SetVersion call below, and that call
                        // matters only at index 0.
                        if (returnCode == 88888)
                        {
                            continue;
                        }
                    }
                    // The version row is added once per import, at index 0, whether or not that
                    // first setting was loaded. Its result is not merged into returnCode.
                    if (i == 0)
                    {
                        SetVersion();
                    }
                }
            }
            else
            {
                Trace.WriteLine("PDR File has no Setting data to convert!", ToString());
                outputWnd.AppendText("PDR File has no Setting data to convert!" + "\r\n");
                // A file whose lists are empty reports this both to Trace and to the user.
                returnCode = 99;
            }
            return returnCode;
        }

        /// <summary>
        /// Accepts exactly four digits, each within its own range: first 0-3 (trees), second 0-4
        /// (vegetation), third 0-6 (down woody), fourth 0-1 (surface). The value 0000 is also
        /// rejected. Examples: 2310 passes, 0000 and 4000 fail, and 231 fails on length. Returns 0
        /// when valid and 99 otherwise; a null level throws inside IsMatch and is caught as 99.
        /// </summary>
        private int IsValidExamLevel(string examLevel)
        {
            int returnCode;

            const string subName = "IsValidExamLevel";
            returnCode = 0;
            try
            {
                // The anchors ^ and $ reject extra characters, so a level with a trailing blank or
                // a fifth digit fails.
                if (!Regex.IsMatch(examLevel, "^[0-3][0-4][0-6][0-1]$") || examLevel.Equals("0000"))
                {
                    returnCode = 99;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(subName + ":" + ex.Message, ToString());
                returnCode = returnCode | 99;
            }
            return returnCode;
        }

        /// <summary>
        /// Adds one row to the version table from the four strings set by the callers. The row is
        /// added only when the version column list also has four names. Otherwise the mismatch is
        /// traced and 0 is still returned.
        /// </summary>
        private int SetVersion()
        {
            ArrayList arlVersionTableData;
            string[] stringArray;
            DataRow newVersionRow;
            int returnCode;

            const string subName = "SetVersion";
            returnCode = 0;
            arlVersionTableData = new ArrayList();
            try
            {
                arlVersionTableData.Clear();
                // The order loader, xsd, db, collector must match the order of arlVersionColumns,
                // because FillNewDataRow pairs them by position.
                arlVersionTableData.Add(loaderVersion);
                arlVersionTableData.Add(xsdVersion);
                arlVersionTableData.Add(dbVersion);
                arlVersionTableData.Add(collectorVersion);
                arlVersionTableData.TrimToSize();

                try
                {
                    // An unset version is null. ToString then fails inside FillNewDataRow, which
                    // marks that column with Undefined Value and still returns the row to be
                    // added.
                    if (arlVersionTableData.Count == importDbMd.arlVersionColumns.Count)
                    {
                        newRow = importDb.dtblVersion.NewRow();
                        newVersionRow = FillNewDataRow(newRow, arlVersionTableData, importDbMd.arlVersionColumns, importDbMd.sdctVersionXMap);
                        newRow = newVersionRow;
                        importDb.dtblVersion.Rows.Add(newVersionRow);
                    }
                    else
                    {
                        // The trace shows the found and expected counts, so a change in the column
                        // list is easy to spot.
                        stringArray = new[] {subName + ": PDR field count is incorrect!", " - Found ", Convert.ToString(arlVersionTableData.Count), ", Expected ", Convert.ToString(importDbMd.arlVersionColumns.Count)};
                        Trace.WriteLine(string.Concat(stringArray), ToString());
                    }
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(subName + ":" + ex.Message, ToString());
                    outputWnd.AppendText(ex.Message + "\r\n");
                    returnCode = 99;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(subName + ":" + ex.Message, ToString());
                returnCode = returnCode | 99;
            }
            return returnCode;
        }

        /// <summary>
        /// Imports one setting. The four digits of the exam level switch on tree, vegetation, down
        /// woody and surface processing. Then the setting row, its remarks, species of interest and
        /// stand damage are loaded, followed by the enabled designs and the plot-level data.
        /// SettingData must succeed, because the remark builders look up the rows it and PlotMeas
        /// add; if it fails, the setting returns 99 with nothing else loaded.
        /// </summary>
        private int ImportThisSetting(string examLevel, string uniqueSettingId, int uniqueSettingIdIndex)
        {
            int returnCode;
            returnCode = 0;
            // Criteria numbering restarts for each setting and then runs on through all of this
            // setting's design types.
            SelcritSequenceNumber = 0;

            if (IsValidExamLevel(examLevel) == 0)
            {
                // Digit 0 is trees, 1 is vegetation, 2 is down woody and 3 is surface, and any
                // non-zero digit turns its part on. Example: 2010 enables trees and down woody
                // only.
                if (examLevel[0] != '0')
                {
                    processTreeMeas = true;
                }
                else
                {
                    processTreeMeas = false;
                }
                if (examLevel[1] != '0')
                {
                    processVegMeas = true;
                }
                else
                {
                    processVegMeas = false;
                }
                if (examLevel[2] != '0')
                {
                    processDnwdyMeas = true;
                }
                else
                {
                    processDnwdyMeas = false;
                }
                if (examLevel[3] != '0')
                {
                    processSfcMeas = true;
                }
                else
                {
                    processSfcMeas = false;
                }
                // Because 0000 fails validation, at least one flag is on at this point, so every
                // setting that reaches here has processPlotMeas set to true.
                if (!processTreeMeas && !processVegMeas && !processSfcMeas && !processDnwdyMeas)
                {
                    processPlotMeas = false;
                }
                else
                {
                    processPlotMeas = true;
                }
                // The setting row is added first, because SettingRemarks appends to its REMARKS
                // column.
                if (SettingData(uniqueSettingId, uniqueSettingIdIndex) == 0)
                {
                    // Remarks, species of interest and stand damage are setting-level data, so
                    // they are loaded whatever the exam level is.
                    int q = SettingRemarks(uniqueSettingId);
                    if (q != 0)
                    {
                        returnCode = q;
                        Trace.WriteLine("SettingRemarks failed!");
                    }
                    q = SpeciesMgtInterest(uniqueSettingId);
                    if (q != 0)
                    {
                        returnCode = returnCode | q;
                        Trace.WriteLine("SpeciesMgtInterest failed!");
                    }
                    q = StandDamage(uniqueSettingId);
                    if (q != 0)
                    {
                        returnCode = returnCode | q;
                        Trace.WriteLine("StandDamage failed!");
                    }

                    // The results of the tree, vegetation and surface design calls are not merged
                    // into returnCode; only the down woody design's result is.
                    if (processTreeMeas)
                    {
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
                        // The down woody design must be loaded whenever down woody measurements
                        // are, because DnwdyMeas derives each line's class from the same design
                        // line.
                        q = SettingDesign("DNWDY_DESIGN", uniqueSettingId, uniqueSettingIdIndex);
                        if (q != 0)
                        {
                            returnCode = returnCode | q;
                            Trace.WriteLine("DnwdySettingDesign failed!");
                        }
                    }
                    if (processPlotMeas)
                    {
                        // Plot history and plot measurements come before PlotRemarks, which looks
                        // up the PLOT_DATA rows that PlotMeas has just added.
                        q = PlotHistory(uniqueSettingId);
                        if (q != 0)
                        {
                            returnCode = returnCode | q;
                            Trace.WriteLine("PlotHistory failed!");
                        }
                        // PlotMeas writes into dtblSettingData next to the SETTING_DATA row added
                        // above.
                        q = PlotMeas(uniqueSettingId);
                        if (q != 0)
                        {
                            returnCode = returnCode | q;
                            Trace.WriteLine("PlotMeas failed!");
                        }
                        // Must follow PlotMeas; a remark for a plot without a PLOT_DATA row adds
                        // 99.
                        q = PlotRemarks(uniqueSettingId);
                        if (q != 0)
                        {
                            returnCode = returnCode | q;
                            Trace.WriteLine("PlotRemarks failed!");
                        }
                        // Down woody measurements need the setting index to look up the record
                        // type in the design line.
                        if (processDnwdyMeas)
                        {
                            q = DnwdyMeas(uniqueSettingId, uniqueSettingIdIndex);
                            if (q != 0)
                            {
                                returnCode = returnCode | q;
                                Trace.WriteLine("DnwdyMeas failed!");
                            }
                        }
                        if (processSfcMeas)
                        {
                            q = SfcMeas(uniqueSettingId);
                            if (q != 0)
                            {
                                returnCode = returnCode | q;
                                Trace.WriteLine("SfcMeas failed!");
                            }
                        }
                        if (processTreeMeas)
                        {
                            q = TreeMeas(uniqueSettingId);
                            if (q != 0)
                            {
                                returnCode = returnCode | q;
                                Trace.WriteLine("TreeMeas failed!");
                            }
                        }
                        if (processVegMeas)
                        {
                            // Lifeform, species-layer and species cover all go into the same cover
                            // table. Their duplicate checks include DR_STYPE, so each method finds
                            // duplicates only among its own kind.
                            int r = VegMeasByLifeform(uniqueSettingId);
                            if (r != 0)
                            {
                                returnCode = returnCode | r;
                                Trace.WriteLine("VegMeasByLifeform failed!");
                            }
                            // A duplicate found here sets 88888 in s, and VegMeasBySpeciesLayer
                            // stops reading further lines.
                            int s = VegMeasBySpeciesLayer(uniqueSettingId);
                            if (s != 0)
                            {
                                returnCode = returnCode | s;
                                Trace.WriteLine("VegMeasBySpeciesLayer failed!");
                                // The early return happens only when the combined code equals
                                // 88888 exactly, and it skips species cover, the plot designs and
                                // the witness trees for this setting. A duplicate reported only by
                                // VegMeasByLifeform does not return here.
                                if (returnCode == 88888)
                                {
                                    return 88888;
                                }
                            }
                            q = VegMeasBySpecies(uniqueSettingId);
                            if (q != 0)
                            {
                                returnCode = returnCode | q;
                                Trace.WriteLine("VegMeasBySpecies failed!");
                            }
                        }
                        if (processTreeMeas)
                        {
                            q = TreePlotDesign(uniqueSettingId);
                            if (q != 0)
                            {
                                returnCode = returnCode | q;
                                Trace.WriteLine("TreePlotDesign failed!");
                            }
                        }
                        if (processVegMeas)
                        {
                            q = VegPlotDesign(uniqueSettingId);
                            if (q != 0)
                            {
                                returnCode = returnCode | q;
                                Trace.WriteLine("VegPlotDesign failed!");
                            }
                        }
                        if (processSfcMeas)
                        {
                            q = SfcPlotDesign(uniqueSettingId);
                            if (q != 0)
                            {
                                returnCode = returnCode | q;
                                Trace.WriteLine("SfcPlotDesign failed!");
                            }
                        }
                        if (processDnwdyMeas)
                        {
                            q = DnwdyPlotDesign(uniqueSettingId);
                            if (q != 0)
                            {
                                returnCode = returnCode | q;
                                Trace.WriteLine("DnwdyPlotDesign failed!");
                            }
                        }
                        // processWitnessTree never turns off here, so WitnessTree runs for every
                        // loaded setting.
                        if (processWitnessTree)
                        {
                            int t = WitnessTree(uniqueSettingId);
                            if (t != 0)
                            {
                                returnCode = returnCode | t;
                                Trace.WriteLine("WitnessTree failed!");
                            }
                        }
                    }
                }
                else
                {
                    // Without its base row the setting cannot take remarks or plot rows, so
                    // nothing dependent is loaded.
                    returnCode = 99;
                }
            }
            else
            {
                // An invalid exam level is reported to the user and the setting is skipped with
                // 99; the next setting still runs.
                string[] args =
                    {"Exam Level (", examLevel, ") for Setting, ", uniqueSettingId, ", is invalid!\r\n"};
                outputWnd.AppendText( String.Concat(args));
                string[] stringArray =
                    {"Exam Level (", examLevel, ")  for Setting, ", uniqueSettingId, ", is invalid!"};
                Trace.WriteLine(String.Concat(stringArray));
                returnCode = 99;
            }
            return returnCode;
        }

        /// <summary>
        /// Converts one setting's down woody lines into rows of the down woody table. Each line is
        /// classed as BROWNS, PHOTO or PIECE, either from its own marker or from the setting's fuel
        /// design type, and the class decides whether counts, piece size groups or photo weight and
        /// volume pairs are read. Every row has 26 values behind the same 13-value header. An
        /// exception outside the per-row try blocks ends the scan of all remaining lines with 99.
        /// </summary>
        private int DnwdyMeas(string uniqueSettingId, int uniqueSettingIdIndex)
        {
            ArrayList dnwdyRows;
            ArrayList alDnwdyMeasRecord;

            int sequence;
            string siteId;
            string shortSiteId;
            string downs;
            string recordLine;
            string tagRecordLine;
            string typeField;
            string fileLine;
            string lineX;
            string lineY;
            string tagLineX;
            string tagLineY;
            string tagDist;
            string azimuth;
            string photoNumber;
            string photoWeight;
            string photoVolume;
            string[] pieceSizeClassCounts;
            string[] sizeClassValues;
            string[] stringArray;
            // Numbers every row built in this call, header rows included, starting at 00000.
            var rowNumber = 0;
            int returnCode;
            int i;

            // Used to strip leading zeros from plot ids: 007 becomes 7, and 000 becomes empty.
            char[] trimChar = new char[1];
            trimChar[0] = '0';

            recordLine = string.Empty;
            siteId = string.Empty;
            downs = string.Empty;
            tagLineX = string.Empty;
            tagLineY = string.Empty;
            tagDist = string.Empty;
            azimuth = string.Empty;
            photoNumber = string.Empty;
            photoWeight = string.Empty;
            photoVolume = string.Empty;
            pieceSizeClassCounts = new string[3];
            // The six size class slots are reused for every piece row. Only complete groups of six
            // are ever written, so values left over from an earlier group or line are never
            // emitted.
            sizeClassValues = new[] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
            sequence = 0;
            returnCode = 0;
            alDnwdyMeasRecord = new ArrayList();
            const string subName = "DnwdyMeas";
            try
            {
                // The scan covers every setting's lines; the match with uniqueSettingId below
                // picks this setting's lines.
                int rows = dataFile.arlDnwdyMeas.Count;
                for (i = 0; i < rows; ++i)
                {
                    fileLine = dataFile.arlDnwdyMeas[i].ToString();
                    // Skip blank lines easily, if any...
                    if (fileLine.Length < 10)
                    {
                        continue;
                    }
                    // Blanks become commas and '+' marks become empty fields or spaces, as
                    // ConvertSsvToCsv defines.
                    lineX = ConvertSsvToCsv(fileLine);
                    tagRecordLine = "";
                    dnwdyRows = ExtractCsvSubStrings(lineX);

                    // Field 2 holds COMBO_BROWNS or COMBO_PIECE on combined lines, which moves the
                    // marker from field 10 to field 11. Fields 10 or 11 are read on every line of
                    // 10 or more characters before the setting match, so a line with too few
                    // fields ends the scan through the outer catch.
                    lineY = dnwdyRows[2].ToString();
                    if (!lineY.Equals("COMBO_BROWNS") && !lineY.Equals("COMBO_PIECE"))
                        lineY = dnwdyRows[10].ToString();
                    else if(lineY.Equals("COMBO_BROWNS") || lineY.Equals("COMBO_PIECE"))
                        lineY = dnwdyRows[11].ToString();
                    // A non-empty marker other than DOWN classes the line as PHOTO before any
                    // design lookup.
                    if(lineY != string.Empty && !lineY.Equals("DOWN"))
                        tagRecordLine = "PHOTO";

                    // One trailing comma, left by a trailing blank, is removed and the line is
                    // split again. This keeps an empty last field out of the count that bounds the
                    // size class loops.
                    if (lineX.Substring(lineX.Length - 1, 1).Equals(","))
                    {
                        lineX = lineX.Remove(lineX.Length - 1, 1);
                    }
                    dnwdyRows = ExtractCsvSubStrings(lineX);
                    shortSiteId = dnwdyRows[0].ToString();
                    // Field 0 must equal the full unique id, including its '_' suffix; lines of
                    // other settings are ignored.
                    if (shortSiteId.Equals(uniqueSettingId)) // includes projNo in dnwdyRows[0]
                    {
                        swImportLogFile.WriteLine(lineX);
                        sequence = 0;

                        // Lines without a PHOTO marker take their class from the setting's design
                        // type.
                        if (tagRecordLine == string.Empty)
                            tagRecordLine = GetDnwdyRecordType(uniqueSettingIdIndex);
                        // For a PIECE_PHOTO design, a line that reaches this point has no photo
                        // marker and is treated as PIECE.
                        if (tagRecordLine == "PIECE_PHOTO")
                        {
                            recordLine = "PIECE";
                            tagRecordLine = recordLine;
                        }
                        else if (tagRecordLine == "BROWNS_PHOTO")
                        {
                            // This branch is reached only when the marker at position 10 is empty
                            // or "DOWN", because other markers already set PHOTO. Any piece count
                            // in fields 7 to 9 makes the line BROWNS. With no counts, an empty
                            // or "DOWN" marker also gives BROWNS.
                            typeField = string.Empty;
                            pieceSizeClassCounts[0] = dnwdyRows[7].ToString();
                            pieceSizeClassCounts[1] = dnwdyRows[8].ToString();
                            pieceSizeClassCounts[2] = dnwdyRows[9].ToString();
                            typeField = dnwdyRows[10].ToString();
                            if (pieceSizeClassCounts[0].Length <= 0 && pieceSizeClassCounts[1].Length <= 0 && pieceSizeClassCounts[2].Length <= 0)
                            {
                                if (typeField.Length > 0 && !typeField.Equals("DOWN"))
                                {
                                    recordLine = "PHOTO";
                                    tagRecordLine = recordLine;
                                }
                                else
                                {
                                    recordLine = "BROWNS";
                                    tagRecordLine = recordLine;
                                }
                            }
                            else
                            {
                                recordLine = "BROWNS";
                                tagRecordLine = recordLine;
                            }
                        }
                        else if (tagRecordLine.Equals("BROWNS_PIECE"))
                        {
                            // For BROWNS_PIECE designs, the line's own COMBO_ field picks the
                            // class.
                            typeField = dnwdyRows[2].ToString(); // recType
                            pieceSizeClassCounts[0] = dnwdyRows[7].ToString();
                            pieceSizeClassCounts[1] = dnwdyRows[8].ToString();
                            pieceSizeClassCounts[2] = dnwdyRows[9].ToString();
                            if (typeField.Equals("COMBO_BROWNS"))
                            {
                                recordLine = "BROWNS";
                                // Removing the COMBO_ field shifts every later field down by one,
                                // so the BROWNS and PIECE readers below find their usual
                                // positions.
                                dnwdyRows.RemoveAt(2);
                            }
                            else if (typeField.Equals("COMBO_PIECE"))
                            {
                                recordLine = "PIECE";
                                dnwdyRows.RemoveAt(2);
                            }
                        }
                        else
                        {
                            // BROWNS, PHOTO and PIECE pass through. An empty type, from a short
                            // design line, falls to the PIECE-style branch at the end with an
                            // empty class.
                            recordLine = tagRecordLine;
                        }
                        // BROWNS layout: field 1 is the plot, fields 2 to 6 are the tag and photo
                        // values, fields 7 to 9 are three piece counts, field 10 is the marker,
                        // and size class groups start at field 11.
                        if (recordLine.Equals("BROWNS"))
                        {
                            // The plot id loses its leading zeros, as in the other builders, so it
                            // matches their DR_PID values.
                            downs = dnwdyRows[1].ToString(); // Sample Id, DownSegmentPlot
                            downs = downs.TrimStart(trimChar);
                            tagLineX = dnwdyRows[2].ToString();
                            tagLineY = dnwdyRows[3].ToString();
                            tagDist = dnwdyRows[4].ToString();
                            azimuth = dnwdyRows[5].ToString();
                            photoNumber = dnwdyRows[6].ToString();
                            pieceSizeClassCounts[0] = dnwdyRows[7].ToString();
                            pieceSizeClassCounts[1] = dnwdyRows[8].ToString();
                            pieceSizeClassCounts[2] = dnwdyRows[9].ToString();
                            // A header row with sequence 0 is written only when at least one of
                            // the first three tag values is present.
                            if (tagLineX.Length > 0 || tagLineY.Length > 0 || tagDist.Length > 0)
                            {
                                alDnwdyMeasRecord.Clear();
                                alDnwdyMeasRecord.Add("");
                                // rowNumber++ returns the current value and then advances it, so
                                // the first row of the call is 00000 and the next is 00001.
                                alDnwdyMeasRecord.Add(rowNumber++.ToString("00000"));
                                alDnwdyMeasRecord.Add(uniqueSettingId);
                                // The site id is the unique id up to its last '_': abcde_9 gives
                                // abcde.
                                siteId = uniqueSettingId.Substring(0, uniqueSettingId.LastIndexOf('_'));
                                alDnwdyMeasRecord.Add(siteId);
                                alDnwdyMeasRecord.Add(downs);
                                alDnwdyMeasRecord.Add("");
                                // DNWDY_DATA is the type, and recordLine the subtype, that
                                // ValidateDownWoody filters on.
                                alDnwdyMeasRecord.Add("DNWDY_DATA");
                                alDnwdyMeasRecord.Add(recordLine);
                                alDnwdyMeasRecord.Add("PLOT");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                // Header rows carry sequence 0, which the validation queries with
                                // DR_SEQUENCE > '0' leave out.
                                alDnwdyMeasRecord.Add("0");
                                alDnwdyMeasRecord.Add("UNLOADED");
                                alDnwdyMeasRecord.Add(tagLineX);
                                alDnwdyMeasRecord.Add(tagLineY);
                                alDnwdyMeasRecord.Add(tagDist);
                                alDnwdyMeasRecord.Add(azimuth);
                                alDnwdyMeasRecord.Add(photoNumber);
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.TrimToSize();
                                try
                                {
                                    // The record must match the data-file field list in length. A
                                    // mismatch is traced and skipped with 99 rather than filling a
                                    // misaligned row.
                                    if (alDnwdyMeasRecord.Count == dataFMd.arlDnwdyMeasFlds.Count)
                                    {
                                        DataRow dr = importDb.dtblDnwdyMeas.NewRow();
                                        newRow = dr;
                                        DataRow newDnwdyMeasRow =
                                            FillNewDataRow(dr, alDnwdyMeasRecord, dataFMd.arlDnwdyMeasFlds, importDbMd.sdctDnwdyMeasXMap);
                                        newRow = newDnwdyMeasRow;
                                        importDb.dtblDnwdyMeas.Rows.Add(newDnwdyMeasRow);
                                    }
                                    else
                                    {
                                        stringArray = new[] { subName + ": PDR field count is incorrect!", " - Found ", Convert.ToString(alDnwdyMeasRecord.Count), ", Expected ", Convert.ToString(dataFMd.arlDnwdyMeasFlds.Count) };
                                        Trace.WriteLine(string.Concat(stringArray), ToString());
                                        returnCode = returnCode | 99;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Trace.WriteLine(subName + ":" + ex.Message, ToString());
                                    outputWnd.AppendText(ex.Message + "\r\n");
                                    returnCode = returnCode | 99;
                                }
                            }
                            // Each of the three count slots owns a fixed sequence from 1 to 3,
                            // whether or not its row is written. A count only in the second slot
                            // yields one row with sequence 2.
                            sequence = 1;
                            for (var i2 = 0; i2 < 3; ++i2)
                            {
                                if (pieceSizeClassCounts[i2].Length > 0)
                                {
                                    alDnwdyMeasRecord.Clear();
                                    alDnwdyMeasRecord.Add("");
                                    alDnwdyMeasRecord.Add(rowNumber++.ToString("00000"));
                                    alDnwdyMeasRecord.Add(uniqueSettingId);
                                    siteId = uniqueSettingId.Substring(0, uniqueSettingId.LastIndexOf('_'));
                                    alDnwdyMeasRecord.Add(siteId);
                                    alDnwdyMeasRecord.Add(downs);
                                    alDnwdyMeasRecord.Add("");
                                    alDnwdyMeasRecord.Add("DNWDY_DATA");
                                    alDnwdyMeasRecord.Add(recordLine);
                                    alDnwdyMeasRecord.Add("PLOT");
                                    alDnwdyMeasRecord.Add("");
                                    alDnwdyMeasRecord.Add("");
                                    alDnwdyMeasRecord.Add(sequence.ToString());
                                    alDnwdyMeasRecord.Add("UNLOADED");
                                    alDnwdyMeasRecord.Add("");
                                    alDnwdyMeasRecord.Add("");
                                    alDnwdyMeasRecord.Add("");
                                    alDnwdyMeasRecord.Add("");
                                    alDnwdyMeasRecord.Add("");
                                    alDnwdyMeasRecord.Add("");
                                    // The count goes into position 19 of the record, and the tag
                                    // and photo positions stay empty.
                                    alDnwdyMeasRecord.Add(pieceSizeClassCounts[i2]);
                                    alDnwdyMeasRecord.Add("");
                                    alDnwdyMeasRecord.Add("");
                                    alDnwdyMeasRecord.Add("");
                                    alDnwdyMeasRecord.Add("");
                                    alDnwdyMeasRecord.Add("");
                                    alDnwdyMeasRecord.Add("");
                                    alDnwdyMeasRecord.TrimToSize();
                                    try
                                    {
                                        if (alDnwdyMeasRecord.Count == dataFMd.arlDnwdyMeasFlds.Count)
                                        {
                                            DataRow dr = importDb.dtblDnwdyMeas.NewRow();
                                            newRow = dr;
                                            DataRow newDnwdyMeasRow =
                                                FillNewDataRow(dr, alDnwdyMeasRecord, dataFMd.arlDnwdyMeasFlds, importDbMd.sdctDnwdyMeasXMap);
                                            newRow = newDnwdyMeasRow;
                                            importDb.dtblDnwdyMeas.Rows.Add(newDnwdyMeasRow);
                                        }
                                        else
                                        {
                                            stringArray = new[] { subName + ": PDR field count is incorrect!", " - Found ", Convert.ToString(alDnwdyMeasRecord.Count), ", Expected ", Convert.ToString(dataFMd.arlDnwdyMeasFlds.Count) };
                                            Trace.WriteLine(string.Concat(stringArray), ToString());
                                            returnCode = returnCode | 99;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        Trace.WriteLine(subName + ":" + ex.Message, ToString());
                                        outputWnd.AppendText(ex.Message + "\r\n");
                                        returnCode = returnCode | 99;
                                    }
                                }
                                // After the three slots, sequence is 4 and stays 4 for every size
                                // class row below. ValidateDownWoody selects BROWNS rows with
                                // DR_SEQUENCE 4.
                                sequence = sequence + 1;
                            }
                            // Size class groups of six start at field 11, and a group is written
                            // only when its last field exists. With 23 fields, groups 11-16 and
                            // 17-22 give two rows. With 22 fields only the first group is written
                            // and fields 17 to 21 are dropped.
                            int fieldNumber = dnwdyRows.Count;
                            int datasourcePosition = 10;
                            for (var k = 0; k < 6; ++k)
                            {
                                datasourcePosition = 11 + k;
                                if (datasourcePosition < fieldNumber)
                                {
                                    sizeClassValues[k] = dnwdyRows[datasourcePosition].ToString();
                                }
                            }
                            // datasourcePosition is the last field of the group just read, so this
                            // test checks that the group is complete.
                            while (datasourcePosition < fieldNumber)
                            {
                                alDnwdyMeasRecord.Clear();
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add(rowNumber++.ToString("00000"));
                                alDnwdyMeasRecord.Add(uniqueSettingId);
                                siteId = uniqueSettingId.Substring(0, uniqueSettingId.LastIndexOf('_'));
                                alDnwdyMeasRecord.Add(siteId);
                                alDnwdyMeasRecord.Add(downs);
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("DNWDY_DATA");
                                alDnwdyMeasRecord.Add(recordLine);
                                alDnwdyMeasRecord.Add("PLOT");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add(sequence.ToString());
                                alDnwdyMeasRecord.Add("UNLOADED");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                // The six values fill positions 18 to 23 of the record.
                                alDnwdyMeasRecord.AddRange(sizeClassValues);
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.TrimToSize();
                                try
                                {
                                    if (alDnwdyMeasRecord.Count == dataFMd.arlDnwdyMeasFlds.Count)
                                    {
                                        DataRow dr = importDb.dtblDnwdyMeas.NewRow();
                                        newRow = dr;
                                        DataRow newDnwdyMeasRow =
                                            FillNewDataRow(dr, alDnwdyMeasRecord, dataFMd.arlDnwdyMeasFlds, importDbMd.sdctDnwdyMeasXMap);
                                        newRow = newDnwdyMeasRow;
                                        importDb.dtblDnwdyMeas.Rows.Add(newDnwdyMeasRow);
                                    }
                                    else
                                    {
                                        stringArray = new[] { subName + ": PDR field count is incorrect!", " - Found ", Convert.ToString(alDnwdyMeasRecord.Count), ", Expected ", Convert.ToString(dataFMd.arlDnwdyMeasFlds.Count) };
                                        Trace.WriteLine(string.Concat(stringArray), ToString());
                                        returnCode = returnCode | 99;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Trace.WriteLine(subName + ":" + ex.Message, ToString());
                                    outputWnd.AppendText(ex.Message + "\r\n");
                                    returnCode = returnCode | 99;
                                }
                                // Advances six positions and reads the next group. Positions past
                                // the end keep their old values, but the loop test then fails, so
                                // those values are not written.
                                for (var k = 0; k < 6; ++k)
                                {
                                    datasourcePosition = datasourcePosition + 1;
                                    if (datasourcePosition < fieldNumber)
                                    {
                                        sizeClassValues[k] = dnwdyRows[datasourcePosition].ToString();
                                    }
                                }
                            }
                        }
                        else if (recordLine.Equals("PHOTO"))
                        {
                            // PHOTO layout: the same plot, tag and photo fields as BROWNS, then
                            // weight and volume pairs starting at field 10 until a token that
                            // contains OWN after its first character, such as DOWN.
                            downs = dnwdyRows[1].ToString(); // Sample Id, DownSegmentPlot
                            downs = downs.TrimStart(trimChar);
                            sequence = 0;
                            tagLineX = dnwdyRows[2].ToString();
                            tagLineY = dnwdyRows[3].ToString();
                            tagDist = dnwdyRows[4].ToString();
                            azimuth = dnwdyRows[5].ToString();
                            photoNumber = dnwdyRows[6].ToString();
                            if (tagLineX.Length > 0 || tagLineY.Length > 0 || tagDist.Length > 0)
                            {
                                alDnwdyMeasRecord.Clear();
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add(rowNumber++.ToString("00000"));
                                alDnwdyMeasRecord.Add(uniqueSettingId);
                                siteId = uniqueSettingId.Substring(0, uniqueSettingId.LastIndexOf('_'));
                                alDnwdyMeasRecord.Add(siteId);
                                alDnwdyMeasRecord.Add(downs);
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("DNWDY_DATA");
                                alDnwdyMeasRecord.Add(recordLine);
                                alDnwdyMeasRecord.Add("PLOT");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("0");
                                alDnwdyMeasRecord.Add("UNLOADED");
                                alDnwdyMeasRecord.Add(tagLineX);
                                alDnwdyMeasRecord.Add(tagLineY);
                                alDnwdyMeasRecord.Add(tagDist);
                                alDnwdyMeasRecord.Add(azimuth);
                                alDnwdyMeasRecord.Add(photoNumber);
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.TrimToSize();
                                try
                                {
                                    if (alDnwdyMeasRecord.Count == dataFMd.arlDnwdyMeasFlds.Count)
                                    {
                                        DataRow dr = importDb.dtblDnwdyMeas.NewRow();
                                        newRow = dr;
                                        DataRow newDnwdyMeasRow =
                                            FillNewDataRow(dr, alDnwdyMeasRecord, dataFMd.arlDnwdyMeasFlds, importDbMd.sdctDnwdyMeasXMap);
                                        newRow = newDnwdyMeasRow;
                                        importDb.dtblDnwdyMeas.Rows.Add(newDnwdyMeasRow);
                                    }
                                    else
                                    {
                                        stringArray = new[] { subName + ": PDR field count is incorrect!", " - Found ", Convert.ToString(alDnwdyMeasRecord.Count), ", Expected ", Convert.ToString(dataFMd.arlDnwdyMeasFlds.Count) };
                                        Trace.WriteLine(string.Concat(stringArray), ToString());
                                        returnCode = returnCode | 99;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Trace.WriteLine(subName + ":" + ex.Message, ToString());
                                    outputWnd.AppendText(ex.Message + "\r\n");
                                    returnCode = returnCode | 99;
                                }
                            }
                            // Pairs are read from field 10. Each pair increments sequence, so the
                            // first pair is sequence 1.
                            int photoPosition = 10;
                            while (true)
                            {
                                photoWeight = dnwdyRows[photoPosition].ToString();
                                photoPosition = photoPosition + 1;
                                // 0.0, 00.0 and 0.00 are stored as empty; other spellings of zero,
                                // such as 0, are kept.
                                if (String.Compare(photoWeight, "0.0") == 0 || String.Compare(photoWeight, "00.0") == 0 || String.Compare(photoWeight, "0.00") == 0)
                                {
                                    photoWeight = "";
                                }
                                // The stop test looks only at the weight slot. A line with no such
                                // token reads past the end of the list, and the exception reaches
                                // the outer catch, which ends the scan of all remaining lines with
                                // 99.
                                if (photoWeight.IndexOf("OWN") >= 1)
                                {
                                    break;
                                }
                                // Example: the fields 1.5, 2.0, DOWN after field 9 give one row
                                // with sequence 1, weight 1.5 and volume 2.0.
                                sequence = sequence + 1;
                                photoVolume = dnwdyRows[photoPosition].ToString();
                                photoPosition = photoPosition + 1;
                                if (String.Compare(photoVolume, "0.0") == 0 || String.Compare(photoVolume, "00.0") == 0 || String.Compare(photoVolume, "0.00") == 0)
                                {
                                    photoVolume = "";
                                }
                                alDnwdyMeasRecord.Clear();
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add(rowNumber++.ToString("00000"));
                                alDnwdyMeasRecord.Add(uniqueSettingId);
                                siteId = uniqueSettingId.Substring(0, uniqueSettingId.LastIndexOf('_'));
                                alDnwdyMeasRecord.Add(siteId);
                                alDnwdyMeasRecord.Add(downs);
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("DNWDY_DATA");
                                alDnwdyMeasRecord.Add(recordLine);
                                alDnwdyMeasRecord.Add("PLOT");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add(sequence.ToString());
                                alDnwdyMeasRecord.Add("UNLOADED");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                // Weight and volume fill the last two positions, 24 and 25.
                                alDnwdyMeasRecord.Add(photoWeight);
                                alDnwdyMeasRecord.Add(photoVolume);
                                alDnwdyMeasRecord.TrimToSize();
                                try
                                {
                                    if (alDnwdyMeasRecord.Count == dataFMd.arlDnwdyMeasFlds.Count)
                                    {
                                        DataRow dr = importDb.dtblDnwdyMeas.NewRow();
                                        newRow = dr;
                                        DataRow newDnwdyMeasRow =
                                            FillNewDataRow(dr, alDnwdyMeasRecord, dataFMd.arlDnwdyMeasFlds, importDbMd.sdctDnwdyMeasXMap);
                                        newRow = newDnwdyMeasRow;
                                        importDb.dtblDnwdyMeas.Rows.Add(newDnwdyMeasRow);
                                    }
                                    else
                                    {
                                        stringArray = new[] { subName + ": PDR field count is incorrect!", " - Found ", Convert.ToString(alDnwdyMeasRecord.Count), ", Expected ", Convert.ToString(dataFMd.arlDnwdyMeasFlds.Count) };
                                        Trace.WriteLine(string.Concat(stringArray), ToString());
                                        returnCode = returnCode | 99;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Trace.WriteLine(subName + ":" + ex.Message, ToString());
                                    outputWnd.AppendText(ex.Message + "\r\n");
                                    returnCode = returnCode | 99;
                                }
                            }
                        }
                        else
                        {
                            // PIECE layout, also used for an empty class: the same header fields
                            // as BROWNS, no count slots, and size class groups from field 11
                            // numbered 1, 2 and onward.
                            downs = dnwdyRows[1].ToString(); // Sample Id, DownSegmentPlot
                            downs = downs.TrimStart(trimChar);
                            sequence = 0;
                            tagLineX = dnwdyRows[2].ToString();
                            tagLineY = dnwdyRows[3].ToString();
                            tagDist = dnwdyRows[4].ToString();
                            azimuth = dnwdyRows[5].ToString();
                            photoNumber = dnwdyRows[6].ToString();
                            if (tagLineX.Length > 0 || tagLineY.Length > 0 || tagDist.Length > 0)
                            {
                                alDnwdyMeasRecord.Clear();
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add(rowNumber++.ToString("00000"));
                                alDnwdyMeasRecord.Add(uniqueSettingId);
                                siteId = uniqueSettingId.Substring(0, uniqueSettingId.LastIndexOf('_'));
                                alDnwdyMeasRecord.Add(siteId);
                                alDnwdyMeasRecord.Add(downs);
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("DNWDY_DATA");
                                alDnwdyMeasRecord.Add(recordLine);
                                alDnwdyMeasRecord.Add("PLOT");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("0");
                                alDnwdyMeasRecord.Add("UNLOADED");
                                alDnwdyMeasRecord.Add(tagLineX);
                                alDnwdyMeasRecord.Add(tagLineY);
                                alDnwdyMeasRecord.Add(tagDist);
                                alDnwdyMeasRecord.Add(azimuth);
                                alDnwdyMeasRecord.Add(photoNumber);
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.TrimToSize();
                                try
                                {
                                    if (alDnwdyMeasRecord.Count == dataFMd.arlDnwdyMeasFlds.Count)
                                    {
                                        DataRow dr = importDb.dtblDnwdyMeas.NewRow();
                                        newRow = dr;
                                        DataRow newDnwdyMeasRow =
                                            FillNewDataRow(dr, alDnwdyMeasRecord, dataFMd.arlDnwdyMeasFlds, importDbMd.sdctDnwdyMeasXMap);
                                        newRow = newDnwdyMeasRow;
                                        importDb.dtblDnwdyMeas.Rows.Add(newDnwdyMeasRow);
                                    }
                                    else
                                    {
                                        stringArray = new[] { subName + ": PDR field count is incorrect!", " - Found ", Convert.ToString(alDnwdyMeasRecord.Count), ", Expected ", Convert.ToString(dataFMd.arlDnwdyMeasFlds.Count) };
                                        Trace.WriteLine(string.Concat(stringArray), ToString());
                                        returnCode = returnCode | 99;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Trace.WriteLine(subName + ":" + ex.Message, ToString());
                                    outputWnd.AppendText(ex.Message + "\r\n");
                                    returnCode = returnCode | 99;
                                }
                            }
                            int fieldNumber = dnwdyRows.Count;
                            int datasourcePosition = 10;
                            for (var k = 0; k < 6; ++k)
                            {
                                datasourcePosition = 11 + k;
                                if (datasourcePosition < fieldNumber)
                                {
                                    sizeClassValues[k] = dnwdyRows[datasourcePosition].ToString();
                                }
                            }
                            // Here each group raises sequence first, so with 23 fields the two
                            // groups get sequences 1 and 2.
                            while (datasourcePosition < fieldNumber)
                            {
                                sequence = sequence + 1;
                                alDnwdyMeasRecord.Clear();
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add(rowNumber++.ToString("00000"));
                                alDnwdyMeasRecord.Add(uniqueSettingId);
                                siteId = uniqueSettingId.Substring(0, uniqueSettingId.LastIndexOf('_'));
                                alDnwdyMeasRecord.Add(siteId);
                                alDnwdyMeasRecord.Add(downs);
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("DNWDY_DATA");
                                alDnwdyMeasRecord.Add(recordLine);
                                alDnwdyMeasRecord.Add("PLOT");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add(sequence.ToString());
                                alDnwdyMeasRecord.Add("UNLOADED");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.AddRange(sizeClassValues);
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.Add("");
                                alDnwdyMeasRecord.TrimToSize();
                                try
                                {
                                    if (alDnwdyMeasRecord.Count == dataFMd.arlDnwdyMeasFlds.Count)
                                    {
                                        DataRow dr = importDb.dtblDnwdyMeas.NewRow();
                                        newRow = dr;
                                        DataRow newDnwdyMeasRow =
                                            FillNewDataRow(dr, alDnwdyMeasRecord, dataFMd.arlDnwdyMeasFlds, importDbMd.sdctDnwdyMeasXMap);
                                        newRow = newDnwdyMeasRow;
                                        importDb.dtblDnwdyMeas.Rows.Add(newDnwdyMeasRow);
                                    }
                                    else
                                    {
                                        stringArray = new[] { subName + ": PDR field count is incorrect!", " - Found ", Convert.ToString(alDnwdyMeasRecord.Count), ", Expected ", Convert.ToString(dataFMd.arlDnwdyMeasFlds.Count) };
                                        Trace.WriteLine(string.Concat(stringArray), ToString());
                                        returnCode = returnCode | 99;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Trace.WriteLine(subName + ":" + ex.Message, ToString());
                                    outputWnd.AppendText(ex.Message + "\r\n");
                                    returnCode = returnCode | 99;
                                }
                                for (var k = 0; k < 6; ++k)
                                {
                                    datasourcePosition = datasourcePosition + 1;
                                    if (datasourcePosition < fieldNumber)
                                    {
                                        sizeClassValues[k] = dnwdyRows[datasourcePosition].ToString();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Rows already added stay in the table; lines after the failing one are not read.
                Trace.WriteLine(subName + ":" + ex.Message, ToString());
                returnCode =  returnCode | 99;
            }
            return returnCode;
        } // End of Dnwdy Meas

        /// <summary>
        /// Plot selections for the down woody design, tagged DNWDY_DESIGN.
        /// </summary>
        private int DnwdyPlotDesign(string uniqueSettingId)
        {
            return PlotDesign(dataFile.arlDnwdyPlotDesign, "DNWDY_DESIGN", uniqueSettingId);
        }
        /// <summary>
        /// Returns SettingDesign's result unchanged. ImportThisSetting calls SettingDesign directly
        /// with the same arguments.
        /// </summary>
        private int DnwdySettingDesign(string uniqueSettingId, int uniqueSettingIdIndex)
        {
            return SettingDesign("DNWDY_DESIGN", uniqueSettingId, uniqueSettingIdIndex);
        }
        /// <summary>
        /// Adds one plot history row for each line of the setting that has at least five fields and
        /// a non-empty field 3. The row is the 13-value header followed by every field of the line,
        /// so a line must split into exactly as many fields as arlPlotHistoryFlds has beyond those
        /// 13; otherwise it is skipped with 99.
        /// </summary>
        private int PlotHistory(string uniqueSettingId)
        {
            ArrayList alPlotHistoryRow;
            string temp;
            var rowNumber = 0;
            int returnCode;
            string[] tempArray;
            int i;
            string plotId;
            string fileLine;
            string cursorA;
            ArrayList alPlotHistory;
            char[] trimChar = new char[1];
            trimChar[0] = '0';
            plotId = string.Empty;
            returnCode = 0;
            const string subName = "PlotHistory";
            try
            {
                alPlotHistory = new ArrayList();
                int rows = dataFile.arlPlotHistory.Count;
                rowNumber = 0;
                for (i = 0; i < rows; ++i)
                {
                    fileLine = dataFile.arlPlotHistory[i].ToString();
                    // Skip blank lines easily, if any...
                    if (fileLine.Length < 10)
                    {
                        continue;
                    }
                    // Blanks and '+' marks become fields as ConvertSsvToCsv defines, and one
                    // trailing comma is removed next.
                    cursorA = ConvertSsvToCsv(fileLine);
                    if (cursorA.Substring(cursorA.Length - 1, 1).Equals(","))
                    {
                        cursorA = cursorA.Remove(cursorA.Length - 1, 1);
                    }
                    alPlotHistoryRow = ExtractCsvSubStrings(cursorA);
                    // Lines failing this test, including lines of other settings, are not logged.
                    if (alPlotHistoryRow.Count >= 5 && alPlotHistoryRow[3].ToString().Length > 0)
                    {
                        plotId = alPlotHistoryRow[0].ToString();
                        if (plotId.Equals(uniqueSettingId))
                        {
                            swImportLogFile.WriteLine(cursorA);
                            // Field 1 is the plot. Its leading zeros are removed, so 007 becomes 7
                            // and 000 becomes an empty id.
                            temp = alPlotHistoryRow[1].ToString();
                            temp = temp.TrimStart(trimChar);
                            alPlotHistory.Clear();
                            alPlotHistory.Add("");                            // DR_RID. Auto-Number. Key value.
                            alPlotHistory.Add(rowNumber++.ToString("00000")); // DR_ROW. No Blanks.
                            alPlotHistory.Add(uniqueSettingId);               // DR_UID
                            string siteId = uniqueSettingId.Substring(0, uniqueSettingId.LastIndexOf('_'));
                            alPlotHistory.Add(siteId);                        // DR_SID
                            alPlotHistory.Add(temp);                          // DR_PID
                            alPlotHistory.Add("");                            // DR_TAG
                            alPlotHistory.Add("PLOT_HISTORY");                // DR_PTYPE. No Blanks.
                            alPlotHistory.Add("");                            // DR_STYPE
                            alPlotHistory.Add("PLOT");
                            alPlotHistory.Add("");
                            alPlotHistory.Add("");
                            alPlotHistory.Add("");
                            alPlotHistory.Add("UNLOADED");                    // DR_ACTION
                            // GetRange(0, Count) appends the whole line after the header, field 0
                            // included.
                            alPlotHistory.AddRange(alPlotHistoryRow.GetRange(0,alPlotHistoryRow.Count));
                            alPlotHistory.TrimToSize();
                            try
                            {
                                // A line with one field too many or too few fails here rather than
                                // shifting every later column.
                                if (alPlotHistory.Count == dataFMd.arlPlotHistoryFlds.Count)
                                {
                                    DataRow dr = importDb.dtblPlotHistory.NewRow();
                                    newRow = dr;
                                    DataRow newDataRow = FillNewDataRow(dr, alPlotHistory, dataFMd.arlPlotHistoryFlds, importDbMd.sdctPlotHistoryXMap);
                                    newRow = newDataRow;
                                    importDb.dtblPlotHistory.Rows.Add(newDataRow);
                                }
                                else
                                {
                                    tempArray = new[] { subName + ": PDR field count is incorrect!", " - Found ", Convert.ToString(alPlotHistory.Count), ", Expected ", Convert.ToString(dataFMd.arlPlotHistoryFlds.Count) };
                                    Trace.WriteLine(string.Concat(tempArray), ToString());
                                    returnCode = returnCode | 99;
                                }
                            }
                            catch (Exception ex)
                            {
                                Trace.WriteLine(subName + ":" + ex.Message, ToString());
                                outputWnd.AppendText(ex.Message + "\r\n");
                                returnCode = returnCode | 99;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(subName + ":" + ex.Message, ToString());
                returnCode =  returnCode | 99;
            }
            return returnCode;
        }
        /// <summary>
        /// Shared by the four plot design readers. Each line lists a unique id, a plot and a run of
        /// Y or N flags, one per design criterion. Every Y on a line of this setting becomes a row
        /// whose tag is that flag's 1-based position among the Y and N tokens. Example: the fields
        /// id, 003, N, Y, X, Y give rows for plot 3 with tags 2 and 3, because X is not counted.
        /// </summary>
        private int PlotDesign(ArrayList arrayList, string recordType, string uniqueSettingId)
        {
            ArrayList alPlotDesignRow;
            string[] stringArray;
            string temp;
            string criteriaIndexPoint;
            string criteriaPoint;
            var rowNumber = 0;
            int returnCode;
            int i;
            string plotId;
            string fileLine;
            string cursorA;
            ArrayList alSelectedPlots;
            char[] trimChar = new char[1];
            trimChar[0] = '0';
            plotId = string.Empty;
            returnCode = 0;
            const string subName = "PlotDesign";
            try
            {
                alSelectedPlots = new ArrayList();
                int rows = arrayList.Count;
                var criteriaSequnceId = 0;
                rowNumber = 0;
                for (i = 0; i < rows; ++i)
                {
                    // There is no short-line skip here. An empty line makes Substring(-1, 1)
                    // throw, and the outer catch ends the scan with 99.
                    fileLine = arrayList[i].ToString();
                    cursorA = ConvertSsvToCsv(fileLine);
                    if (cursorA.Substring(cursorA.Length - 1, 1).Equals(","))
                    {
                        cursorA = cursorA.Remove(cursorA.Length - 1, 1);
                    }
                    alPlotDesignRow = ExtractCsvSubStrings(cursorA);
                    if (alPlotDesignRow.Count >= 3)
                    {
                        criteriaSequnceId = 0;
                        // Every line with three or more fields is logged, including lines of other
                        // settings.
                        swImportLogFile.WriteLine(cursorA);
                        // The count restarts on each line and counts Y and N alike, so each flag's
                        // number is its position among the flags.
                        for (var j = 2; j < alPlotDesignRow.Count; ++j)
                        {
                            criteriaPoint = alPlotDesignRow[j].ToString();
                            if (criteriaPoint.Equals("Y") || criteriaPoint.Equals("N"))
                            {
                                criteriaSequnceId = criteriaSequnceId + 1;
                            }
                            // Only Y flags produce rows; an N only advances the count.
                            if (alPlotDesignRow[j].ToString().Equals("Y"))
                            {
                                plotId = alPlotDesignRow[0].ToString();
                                if (plotId.Equals(uniqueSettingId))
                                {
                                    temp = alPlotDesignRow[1].ToString();
                                    temp = temp.TrimStart(trimChar);
                                    // The flag's position becomes DR_TAG, the same numbering
                                    // SettingDesign gives its designs through designCount.
                                    criteriaIndexPoint = Convert.ToString(criteriaSequnceId);
                                    alSelectedPlots.Clear();
                                    alSelectedPlots.Add("");                            // DR_RID. Auto-Number. Key value.
                                    alSelectedPlots.Add(rowNumber++.ToString("00000")); // DR_ROW. No Blanks.
                                    alSelectedPlots.Add(uniqueSettingId);               // DR_UID
                                    string siteId = uniqueSettingId.Substring(0, uniqueSettingId.LastIndexOf('_'));
                                    alSelectedPlots.Add(siteId);                        // DR_SID
                                    alSelectedPlots.Add(temp);                          // DR_PID
                                    alSelectedPlots.Add(criteriaIndexPoint);            // DR_TAG
                                    alSelectedPlots.Add(recordType);                    // DR_PTYPE. No Blanks.
                                    alSelectedPlots.Add("");
                                    alSelectedPlots.Add("DESIGN");
                                    alSelectedPlots.Add("");
                                    alSelectedPlots.Add("");
                                    alSelectedPlots.Add("");
                                    alSelectedPlots.Add("UNLOADED");                    // DR_ACTION
                                    alSelectedPlots.TrimToSize();
                                    try
                                    {
                                        // Checked against the import-side column list rather than
                                        // a data-file field list. A mismatch is traced but does
                                        // not change the result.
                                        if (alSelectedPlots.Count == importDbMd.arlPlotDesignColumns.Count)
                                        {
                                            DataRow dr = importDb.dtblPlotDesign.NewRow();
                                            newRow = dr;
                                            DataRow newDataRow = FillNewDataRow(dr, alSelectedPlots, importDbMd.arlPlotDesignColumns, importDbMd.sdctPlotDesignXMap);
                                            newRow = newDataRow;
                                            importDb.dtblPlotDesign.Rows.Add(newDataRow);
                                        }
                                        else
                                        {
                                            const string subPart1 = subName + ": PDR field count is incorrect!";
                                            stringArray = new []{subPart1, " - Found ", Convert.ToString(alSelectedPlots.Count), ", Expected ", Convert.ToString(importDbMd.arlPlotDesignColumns.Count)};
                                            Trace.WriteLine(String.Concat(stringArray), ToString());
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        Trace.WriteLine(subName + ":" + ex.Message, ToString());
                                        outputWnd.AppendText(ex.Message + "\r\n");
                                        returnCode = returnCode | 99;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(subName + ":" + ex.Message, ToString());
                returnCode = returnCode | 99;
            }
            return returnCode;
        }
        /// <summary>
        /// Adds a PLOT_DATA row to the setting data table for each of this setting's lines. Unlike
        /// the other plot readers, the plot id comes from field 4. PlotRemarks later finds these
        /// rows by DR_UID and DR_PID, so its plot ids must match this trimmed field.
        /// </summary>
        private int PlotMeas(string uniqueSettingId)
        {
            ArrayList alPlotMeasRow;
            string[] stringArray;
            string temp;
            var rowNumber = 0;
            int returnCode;
            int i;
            string plotId;
            string fileLine;
            string cursorA;
            ArrayList alPlotsMeas;
            char[] trimChar = new char[1];
            trimChar[0] = '0';
            plotId = string.Empty;
            returnCode = 0;
            const string subName = "PlotMeas";
            try
            {
                alPlotsMeas = new ArrayList();
                int rows = dataFile.arlPlotMeas.Count;
                rowNumber = 0;
                for (i = 0; i < rows; ++i)
                {
                    fileLine = dataFile.arlPlotMeas[i].ToString();
                    // Skip blank lines easily, if any...
                    if (fileLine.Length < 10)
                    {
                        continue;
                    }
                    cursorA = ConvertSsvToCsv(fileLine);
                    if (cursorA.Substring(cursorA.Length - 1, 1).Equals(","))
                    {
                        cursorA = cursorA.Remove(cursorA.Length - 1, 1);
                    }
                    alPlotMeasRow = ExtractCsvSubStrings(cursorA);
                    // No field count is checked before fields 0 and 4 are read. A matching line
                    // with fewer than five fields throws, and the outer catch ends the scan with
                    // 99.
                    plotId = alPlotMeasRow[0].ToString();
                    if (plotId.Equals(uniqueSettingId))
                    {
                        swImportLogFile.WriteLine(cursorA);
                        // Leading zeros are removed, so a remark naming plot 007 still finds plot
                        // 7.
                        temp = alPlotMeasRow[4].ToString();
                        temp = temp.TrimStart(trimChar);
                        alPlotsMeas.Clear();
                        alPlotsMeas.Add("");                            // DR_RID. Auto-Number. Key value.
                        alPlotsMeas.Add(rowNumber++.ToString("00000")); // DR_ROW. No Blanks.
                        alPlotsMeas.Add(uniqueSettingId);               // DR_UID
                        string siteId = uniqueSettingId.Substring(0, uniqueSettingId.LastIndexOf('_'));
                        alPlotsMeas.Add(siteId);                        // DR_SID
                        alPlotsMeas.Add(temp);                          // DR_PID
                        alPlotsMeas.Add("");                            // DR_TAG
                        alPlotsMeas.Add("PLOT_DATA");                   // DR_PTYPE. No Blanks.
                        alPlotsMeas.Add("");                            // DR_STYPE
                        alPlotsMeas.Add("PLOT");
                        alPlotsMeas.Add("");
                        alPlotsMeas.Add("");
                        alPlotsMeas.Add("");
                        alPlotsMeas.Add("UNLOADED");                    // DR_ACTION
                        alPlotsMeas.AddRange(alPlotMeasRow.GetRange(0, alPlotMeasRow.Count));
                        alPlotsMeas.TrimToSize();
                        try
                        {
                            if (alPlotsMeas.Count == dataFMd.arlPlotMeasFlds.Count)
                            {
                                // Plot rows share dtblSettingData with the SETTING_DATA row, and
                                // DR_PTYPE tells them apart.
                                DataRow dr = importDb.dtblSettingData.NewRow();
                                newRow = dr;
                                DataRow newDataRow = FillNewDataRow(dr, alPlotsMeas, dataFMd.arlPlotMeasFlds, importDbMd.sdctSettingDataXMap);
                                newRow = newDataRow;
                                importDb.dtblSettingData.Rows.Add(newDataRow);
                            }
                            else
                            {
                                stringArray = new []{subName + ": PDR field count is incorrect!", " - Found ", Convert.ToString(alPlotsMeas.Count), ", Expected ", Convert.ToString(dataFMd.arlPlotMeasFlds.Count)};
                                Trace.WriteLine(string.Concat(stringArray), ToString());
                                returnCode = returnCode | 99;
                            }
                        }
                        catch (Exception ex)
                        {
                            Trace.WriteLine(subName + ":" + ex.Message, ToString());
                            outputWnd.AppendText(ex.Message + "\r\n");
                            returnCode = returnCode | 99;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(subName + ":" + ex.Message, ToString());
                returnCode =  returnCode | 99;
            }
            return returnCode;
        }
        /// <summary>
        /// Appends remark text to the PLOT_DATA row of the plot named in field 1, so it must run
        /// after PlotMeas. Because blanks separate fields, a remark written with '+' for its spaces
        /// arrives whole in field 2, and any further fields are ignored. Several remark lines for
        /// one plot are joined with no separator: ROCKY then SLOPE gives ROCKYSLOPE.
        /// </summary>
        private int PlotRemarks(string uniqueSettingId)
        {
            string fileLine;
            ArrayList alPlotRemarksRow;
            string temp;
            int returnCode;
            string cursorA;
            int plotRemRows;
            int i;
            string plotId;
            DataRow[] rows = null;
            char[] trimChar = new char[1];
            trimChar[0] = '0';
            plotId = string.Empty;
            returnCode = 0;
            const string subName = "PlotRemarks";
            try
            {
                plotRemRows = dataFile.arlPlotRemarks.Count;
                for (i = 0; i < plotRemRows; ++i)
                {
                    fileLine = dataFile.arlPlotRemarks[i].ToString();
                    // Skip blank lines easily, if any...
                    if (fileLine.Length < 10)
                    {
                        continue;
                    }
                    cursorA = ConvertSsvToCsv(fileLine);
                    if (cursorA.Substring(cursorA.Length - 1, 1).Equals(","))
                    {
                        cursorA = cursorA.Remove(cursorA.Length - 1, 1);
                    }
                    alPlotRemarksRow = ExtractCsvSubStrings(cursorA);
                    // Lines without a field 2, or with an empty one, carry no remark and are
                    // skipped without a code.
                    if (alPlotRemarksRow.Count >= 3)
                        if (alPlotRemarksRow[2].ToString().Length > 0)
                        {
                            plotId = alPlotRemarksRow[0].ToString();
                            if (plotId.Equals(uniqueSettingId))
                            {
                                swImportLogFile.WriteLine(cursorA);
                                // Field 1 loses its leading zeros so that it matches the DR_PID
                                // that PlotMeas stored.
                                temp = alPlotRemarksRow[1].ToString();
                                temp = temp.TrimStart(trimChar);
                                // Tabs count as whitespace in the filter expression, and the
                                // values are quote-escaped.
                                string[] rowFilter = new[]
                                        {"\tDR_PTYPE = 'PLOT_DATA'",
                                         "\tAND DR_UID = '", EscapeFilterValue(plotId),
                                         "'\tAND DR_PID = '", EscapeFilterValue(temp), "'"};
                                rows = importDb.dtblSettingData.Select(string.Concat(rowFilter));
                                // Exactly one PLOT_DATA row must match. No match, or several,
                                // leaves the remarks unchanged and adds 99.
                                if(rows.Length == 1)
                                {
                                    // A DBNull REMARKS value converts to an empty string in the
                                    // concatenation, so the first remark stands alone.
                                    rows[0]["REMARKS"] = rows[0]["REMARKS"] + alPlotRemarksRow[2].ToString();
                                }
                                else
                                {
                                    returnCode = returnCode | 99;
                                }
                            }
                        }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(subName + ":" + ex.Message, ToString());
                returnCode =  returnCode | 99;
            }
            return returnCode;
        }
        /// <summary>
        /// Turns the setting's design line of one type into DESIGN and CRITERIA rows of the setting
        /// design table, each with 22 values. Once its leading type token is removed (for FUEL,
        /// also the fuel type), the line must start with BAF, FRQ, TRN or TPT. Each such keyword
        /// opens a design of four tokens, and criteria of four tokens follow, grouped by
        /// SelcritSequenceNumber. A short line returns 0 with nothing added, and an unknown
        /// recordType returns 99.
        /// </summary>
        private int SettingDesign(string recordType, string uniqueSettingId, int uniqueSettingIdIndex)
        {
            ArrayList alSettingDesignRow;
            ArrayList alSelCritRow;
            int returnCode;
            string[] stringArray;
            string fileLine;
            string examsSettingDesign;
            string designType;
            string designFuels;
            string designVariable = null;
            string designMinValue = null;
            string designMaxValue;
            string subpopType = null;
            string selCritVariable;
            string selCritMinValue;
            string selCritMaxValue;
            string selCritType;

            returnCode = 0;
            const string subName = "SettingDesign";
            try
            {
                alSelCritRow = new ArrayList();
                // The setting index picks this setting's line from the list for the requested
                // type.
                if (recordType.Equals("DNWDY_DESIGN"))
                {
                    examsSettingDesign = dataFile.arlDnwdySettingDesign[uniqueSettingIdIndex].ToString();
                }
                else if (recordType.Equals("SURCOV_DESIGN"))
                {
                    examsSettingDesign = dataFile.arlSfcSettingDesign[uniqueSettingIdIndex].ToString();
                }
                else if (recordType.Equals("TREE_DESIGN"))
                {
                    examsSettingDesign = dataFile.arlTreeSettingDesign[uniqueSettingIdIndex].ToString();
                }
                else if (recordType.Equals("VEGCOV_DESIGN"))
                {
                    examsSettingDesign = dataFile.arlVegSettingDesign[uniqueSettingIdIndex].ToString();
                }
                else
                {
                    return 99;
                }
                // A line under 10 characters counts as no design and returns 0.
                if (examsSettingDesign.Length < 10)
                {
                    return 0;
                }
                fileLine = ConvertSsvToCsv(examsSettingDesign);
                // One trailing comma is removed so that the last token is not an empty field.
                if (fileLine.Substring(fileLine.Length - 1, 1).Equals(","))
                {
                    fileLine = fileLine.Remove(fileLine.Length - 1, 1);
                }
                alSettingDesignRow = ExtractCsvSubStrings(fileLine);
                // && binds tighter than ||. TREE, SURCOV or VEGCOV lines need at least two fields,
                // and FUEL lines at least three. Any other line adds nothing and returns 0 without
                // a log entry.
                if (alSettingDesignRow.Count > 1
                        && (alSettingDesignRow[0].ToString().Equals("TREE")
                            || alSettingDesignRow[0].ToString().Equals("SURCOV")
                            || alSettingDesignRow[0].ToString().Equals("VEGCOV"))
                    || alSettingDesignRow.Count > 2 && alSettingDesignRow[0].ToString().Equals("FUEL"))
                {
                    swImportLogFile.WriteLine(fileLine);
                    designType = null;
                    designFuels = null;

                    // FUEL lines carry a fuel type in field 1. For the five known types, both
                    // tokens are removed.
                    if (!alSettingDesignRow[0].ToString().Equals("TREE")
                        && !alSettingDesignRow[0].ToString().Equals("SURCOV")
                        && !alSettingDesignRow[0].ToString().Equals("VEGCOV"))
                    {
                        if (alSettingDesignRow[0].ToString().Equals("FUEL"))
                        {
                            if (alSettingDesignRow[1].ToString().Equals("BROWNS"))
                            {
                                alSettingDesignRow.RemoveAt(0);
                                alSettingDesignRow.RemoveAt(0);
                                designFuels = "BROWNS";
                                designType = designFuels;
                            }
                            else if (alSettingDesignRow[1].ToString().Equals("BROWNS_PHOTO"))
                            {
                                alSettingDesignRow.RemoveAt(0);
                                alSettingDesignRow.RemoveAt(0);
                                designFuels = "BROWNS_PHOTO";
                                designType = designFuels;
                            }
                            else if (alSettingDesignRow[1].ToString().Equals("BROWNS_PIECE"))
                            {
                                // For BROWNS_PIECE and PIECE_PHOTO only designType is set;
                                // designFuels is chosen per design further down.
                                alSettingDesignRow.RemoveAt(0);
                                alSettingDesignRow.RemoveAt(0);
                                designType = "BROWNS_PIECE";
                            }
                            else if (alSettingDesignRow[1].ToString().Equals("PIECE_PHOTO"))
                            {
                                alSettingDesignRow.RemoveAt(0);
                                alSettingDesignRow.RemoveAt(0);
                                designType = "PIECE_PHOTO";
                            }
                            else if (alSettingDesignRow[1].ToString().Equals("PHOTO"))
                            {
                                alSettingDesignRow.RemoveAt(0);
                                alSettingDesignRow.RemoveAt(0);
                                designFuels = "PHOTO";
                                designType = designFuels;
                            }
                            else
                            {
                                // For any other fuel type only FUEL is removed and the design is
                                // PIECE, so field 1 becomes the first token and must itself be a
                                // design keyword.
                                alSettingDesignRow.RemoveAt(0);
                                designFuels = "PIECE";
                                designType = designFuels;
                            }
                        }
                    }
                    else
                    {
                        // TREE, SURCOV and VEGCOV lose only their type token, and designType stays
                        // null.
                        alSettingDesignRow.RemoveAt(0);
                    }
                    // A line not starting with a design keyword is reported to the user and
                    // returns 99 with no rows.
                    if (!alSettingDesignRow[0].ToString().Equals("BAF")
                         && !alSettingDesignRow[0].ToString().Equals("FRQ")
                         && !alSettingDesignRow[0].ToString().Equals("TRN")
                         && !alSettingDesignRow[0].ToString().Equals("TPT"))
                    {
                        stringArray = new []{"Setting: ", uniqueSettingId, " - ", recordType, " <=> Invalid record format!"};
                        var msg = string.Concat(stringArray);
                        outputWnd.AppendText(msg + "\r\n");
                        Trace.WriteLine(msg);
                        return 99;
                    }
                    // flag is 1 right after a design has been read. criteriaCount numbers the
                    // criteria of the current design, designCount numbers the designs in the line
                    // and becomes DR_TAG, and remarksIndex picks the remark for the next design
                    // row.
                    var flag = 0;
                    var criteriaCount = 0;
                    var designCount = 0;
                    var rowNumber = 0;
                    var remarksIndex = 1;
                    // tokenIndex starts at -1 so that the first increment lands on token 0, the
                    // design keyword checked above.
                    int tokenIndex = -1;
                    int rows2 = alSettingDesignRow.Count;
                    // tokenIndex always points at the token last consumed; each pass first steps to the
                    // next token.
                    while (true)
                    {
                        tokenIndex = tokenIndex + 1;
                        if (tokenIndex >= rows2) break;

                        // Any token that is not a design keyword is treated as a criteria token or
                        // skipped.
                        if (!alSettingDesignRow[tokenIndex].ToString().Equals("BAF")
                            && !alSettingDesignRow[tokenIndex].ToString().Equals("FRQ")
                            && !alSettingDesignRow[tokenIndex].ToString().Equals("TRN")
                            && !alSettingDesignRow[tokenIndex].ToString().Equals("TPT"))
                        {
                            // A criterion starts only at one of these words or at a token
                            // containing '-'. When no design has just been read, any other token
                            // is skipped.
                            bool isCriteriaKeyword = alSettingDesignRow[tokenIndex].ToString().Equals("OR")
                                || alSettingDesignRow[tokenIndex].ToString().Equals("AND")
                                || alSettingDesignRow[tokenIndex].ToString().Equals("ALL")
                                || alSettingDesignRow[tokenIndex].ToString().Equals("LIVE")
                                || alSettingDesignRow[tokenIndex].ToString().Equals("DOWN")
                                || alSettingDesignRow[tokenIndex].ToString().Contains("-")
                                || alSettingDesignRow[tokenIndex].ToString().Equals("DOWNDT")
                                || alSettingDesignRow[tokenIndex].ToString().Equals("DOWNLT")
                                || alSettingDesignRow[tokenIndex].ToString().Equals("DEAD")
                                || alSettingDesignRow[tokenIndex].ToString().Equals("STUMPS");
                            if (!isCriteriaKeyword && flag == 0)
                            {
                                continue;
                            }
                            // The first token after a design's four tokens is stepped over, unless
                            // it is itself a design keyword, and the token after it starts the
                            // design's first criterion.
                            if (flag != 0)
                            {
                                tokenIndex = tokenIndex + 1;
                            }
                            // A new criteria group starts at OR and at the first criterion after a
                            // design; AND keeps the current group number.
                            if (alSettingDesignRow[tokenIndex].ToString().Equals("OR") || flag != 0)
                            {
                                SelcritSequenceNumber = SelcritSequenceNumber + 1;
                            }
                            flag = 0;
                            // OR and AND only set the grouping; the criterion begins at the next
                            // token.
                            if (alSettingDesignRow[tokenIndex].ToString().Equals("OR") || alSettingDesignRow[tokenIndex].ToString().Equals("AND"))
                            {
                                continue;
                            }
                            // A criterion is four tokens: variable, minimum, maximum and type.
                            // Reading past the end throws, and the outer catch ends the line with
                            // 99. Example: BAF a b s X V-1 c d e OR V-2 f g h gives a DESIGN row
                            // tagged 1, then criteria V-1 (count 1, group 1) and V-2 (count 2,
                            // group 2). With AND in place of OR, V-2 stays in group 1.
                            criteriaCount = criteriaCount + 1;
                            selCritVariable = alSettingDesignRow[tokenIndex].ToString();
                            tokenIndex = tokenIndex + 1;
                            selCritMinValue = alSettingDesignRow[tokenIndex].ToString();
                            tokenIndex = tokenIndex + 1;
                            selCritMaxValue = alSettingDesignRow[tokenIndex].ToString();
                            tokenIndex = tokenIndex + 1;
                            selCritType = alSettingDesignRow[tokenIndex].ToString();
                            alSelCritRow.Clear();
                            alSelCritRow.Add("");                            // DR_RID. Auto-Number. Key value.
                            // rowNumber is shared by design and criteria rows and restarts on each
                            // call, so every design type of a setting starts at 00000.
                            alSelCritRow.Add(rowNumber.ToString("00000"));   // DR_ROW. No Blanks.
                            alSelCritRow.Add(uniqueSettingId);               // DR_UID
                            string siteId = uniqueSettingId.Substring(0, uniqueSettingId.LastIndexOf('_'));
                            alSelCritRow.Add(siteId);                        // DR_SID
                            alSelCritRow.Add("");
                            alSelCritRow.Add(designCount.ToString());        // DR_TAG
                            alSelCritRow.Add(recordType);                    // DR_PTYPE. No Blanks.
                            // Down woody rows record which fuel kind the current design covers.
                            // For BROWNS_PIECE and BROWNS_PHOTO, designs 1 to 4 are BROWNS and
                            // design 5 onward is PIECE or PHOTO. For PIECE_PHOTO, the design's
                            // subpop type, 5PIECE or 5PHOTO, decides. Other fuel types keep the
                            // value set when FUEL was read.
                            if (recordType.Equals("DNWDY_DESIGN"))
                            {
                                if (designType.Equals("BROWNS_PIECE") && designCount < 5)
                                {
                                    designFuels = "BROWNS";
                                }
                                else if (designType.Equals("BROWNS_PIECE") && designCount >= 5)
                                {
                                    designFuels = "PIECE";
                                }
                                if (designType.Equals("BROWNS_PHOTO") && designCount < 5)
                                {
                                    designFuels = "BROWNS";
                                }
                                else if (designType.Equals("BROWNS_PHOTO") && designCount >= 5)
                                {
                                    designFuels = "PHOTO";
                                }
                                if (designType.Equals("PIECE_PHOTO") && subpopType.Equals("5PIECE"))
                                {
                                    designFuels = "PIECE";
                                }
                                else if (designType.Equals("PIECE_PHOTO") && subpopType.Equals("5PHOTO"))
                                {
                                    designFuels = "PHOTO";
                                }
                            }
                            else // Only DNWDY uses updated recType values...
                            {
                                // Other record types store an empty fuel kind.
                                designFuels = "";
                            }
                            alSelCritRow.Add(designFuels);                   // For DNWDY, "BROWNS", "PIECE", and "PHOTO"
                            alSelCritRow.Add("CRITERIA");
                            // Criteria rows carry the variable and minimum of the design they
                            // belong to, followed by their own four tokens and their group number.
                            alSelCritRow.Add(designVariable);
                            alSelCritRow.Add(designMinValue);
                            // criteriaCount takes the slot where design rows put 0.
                            alSelCritRow.Add(criteriaCount.ToString());
                            alSelCritRow.Add("UNLOADED");                    // DR_ACTION
                            alSelCritRow.Add("");
                            alSelCritRow.Add("");
                            alSelCritRow.Add("");
                            alSelCritRow.Add("");
                            alSelCritRow.Add(selCritVariable);
                            alSelCritRow.Add(selCritMinValue);
                            alSelCritRow.Add(selCritMaxValue);
                            alSelCritRow.Add(selCritType);
                            // The group number is the setting-wide counter, not a per-design
                            // count.
                            alSelCritRow.Add(SelcritSequenceNumber.ToString());
                            alSelCritRow.TrimToSize();
                            rowNumber = rowNumber + 1;
                            try
                            {
                                if (alSelCritRow.Count == dataFMd.arlSettingDesignFlds.Count)
                                {
                                    DataRow dr = importDb.dtblSettingDesign.NewRow();
                                    newRow = dr;
                                    DataRow newSelCritRow = FillNewDataRow(dr, alSelCritRow, dataFMd.arlSettingDesignFlds, importDbMd.sdctSettingDesignXMap);
                                    newRow = newSelCritRow;
                                    // remarksIndex rises only for criteria rows that are actually
                                    // added, so the next design's remark index is 1 plus the
                                    // number of criteria added before it. Example: design 1 uses
                                    // remark 1, and after two criteria, design 2 uses remark 3.
                                    remarksIndex = remarksIndex + 1;
                                    importDb.dtblSettingDesign.Rows.Add(newSelCritRow);
                                }
                                else
                                {
                                    const string subPart1 = subName + ": PDR field count is incorrect!";
                                    stringArray = new[] { subPart1, " - Found ", Convert.ToString(alSelCritRow.Count), ", Expected ", Convert.ToString(dataFMd.arlSettingDesignFlds.Count) };
                                    Trace.WriteLine(string.Concat(stringArray), ToString());
                                    returnCode = returnCode | 99;
                                }
                            }
                            catch (Exception ex)
                            {
                                Trace.WriteLine(subName + ":" + ex.Message, ToString());
                                outputWnd.AppendText(ex.Message + "\r\n");
                                returnCode = returnCode | 99;
                            }
                            continue;
                        }
                        // Design block: the keyword itself is the design variable, followed by the
                        // minimum, maximum and subpop type.
                        flag = 1;
                        // designCount is this design's 1-based number and goes into DR_TAG of both
                        // the design and its criteria; ValidateDownWoody checks BROWNS limits by
                        // this tag.
                        designCount = designCount + 1;
                        criteriaCount = 0;
                        designVariable = alSettingDesignRow[tokenIndex].ToString();
                        tokenIndex = tokenIndex + 1;
                        designMinValue = alSettingDesignRow[tokenIndex].ToString();
                        tokenIndex = tokenIndex + 1;
                        designMaxValue = alSettingDesignRow[tokenIndex].ToString();
                        tokenIndex = tokenIndex + 1;
                        subpopType = alSettingDesignRow[tokenIndex].ToString();
                        alSelCritRow.Clear();
                        alSelCritRow.Add("");                            // DR_RID. Auto-Number. Key value.
                        alSelCritRow.Add(rowNumber.ToString("00000"));   // DR_ROW. No Blanks.
                        alSelCritRow.Add(uniqueSettingId);               // DR_UID
                        string designSiteId = uniqueSettingId.Substring(0, uniqueSettingId.LastIndexOf('_'));
                        alSelCritRow.Add(designSiteId);                  // DR_SID
                        alSelCritRow.Add("");
                        alSelCritRow.Add(designCount.ToString());        // DR_TAG
                        alSelCritRow.Add(recordType);                    // DR_PTYPE. No Blanks
                        if (recordType.Equals("DNWDY_DESIGN"))
                        {
                            if (designType.Equals("BROWNS_PIECE") && designCount < 5)
                            {
                                designFuels = "BROWNS";
                            }
                            else if (designType.Equals("BROWNS_PIECE") && designCount >= 5)
                            {
                                designFuels = "PIECE";
                            }
                            if (designType.Equals("BROWNS_PHOTO") && designCount < 5)
                            {
                                designFuels = "BROWNS";
                            }
                            else if (designType.Equals("BROWNS_PHOTO") && designCount >= 5)
                            {
                                designFuels = "PHOTO";
                            }
                            if (designType.Equals("PIECE_PHOTO") && subpopType.Equals("5PIECE"))
                            {
                                designFuels = "PIECE";
                            }
                            else if (designType.Equals("PIECE_PHOTO") && subpopType.Equals("5PHOTO"))
                            {
                                designFuels = "PHOTO";
                            }
                        }
                        else // Only DNWDY uses updated recType values...
                        {
                            designFuels = "";
                        }
                        alSelCritRow.Add(designFuels);                   // For DNWDY, "BROWNS", "PIECE", and "PHOTO"
                        alSelCritRow.Add("DESIGN");
                        alSelCritRow.Add(designVariable);
                        alSelCritRow.Add(designMinValue);
                        // Design rows put 0 where criteria rows put their count.
                        alSelCritRow.Add("0");
                        alSelCritRow.Add("UNLOADED");                    // DR_ACTION
                        alSelCritRow.Add(designVariable);
                        alSelCritRow.Add(designMinValue);
                        alSelCritRow.Add(designMaxValue);
                        alSelCritRow.Add(subpopType);
                        alSelCritRow.Add("");
                        alSelCritRow.Add("");
                        alSelCritRow.Add("");
                        alSelCritRow.Add("");
                        alSelCritRow.Add("");
                        alSelCritRow.TrimToSize();
                        rowNumber = rowNumber + 1;
                        try
                        {
                            if (alSelCritRow.Count == dataFMd.arlSettingDesignFlds.Count)
                            {
                                DataRow dr = importDb.dtblSettingDesign.NewRow();
                                newRow = dr;
                                newRow = FillNewDataRow(dr, alSelCritRow, dataFMd.arlSettingDesignFlds, importDbMd.sdctSettingDesignXMap);
                                // The design's remark comes from the remarks line of the same type
                                // and setting, at remarksIndex.
                                string remarksValue = SettingDesignRemarks(recordType, uniqueSettingIdIndex, remarksIndex);
                                newRow["REMARKS"] = remarksValue;
                                importDb.dtblSettingDesign.Rows.Add(newRow);
                            }
                            else
                            {
                                const string subPart1 = subName + ": PDR field count is incorrect!";
                                stringArray = new[] { subPart1, " - Found ", Convert.ToString(alSelCritRow.Count), ", Expected ", Convert.ToString(dataFMd.arlSettingDesignFlds.Count) };
                                Trace.WriteLine(string.Concat(stringArray), ToString());
                                returnCode = returnCode | 99;
                            }
                        }
                        catch (Exception ex)
                        {
                            Trace.WriteLine(subName + ":" + ex.Message, ToString());
                            outputWnd.AppendText(ex.Message + "\r\n");
                            returnCode = returnCode | 99;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(subName + ":" + ex.Message, ToString());
                returnCode = returnCode | 99;
            }
            return returnCode;
        }
        /// <summary>
        /// Returns field number designSelCritRemarksIndex of the setting's remarks line for the
        /// given design type, or an empty string. When the setting index is past the end of the
        /// remarks list, or the type is unknown, examsSettingDesign stays null. The Length check
        /// then throws, and the catch traces it and returns the empty default.
        /// </summary>
        private string SettingDesignRemarks(string recordType, int uniqueSettingIdIndex, int designSelCritRemarksIndex)
        {
            string examsSettingDesign;
            var returnCode = "";
            string temp;
            ArrayList ar;
            const string subName = "SettingDesignRemarks";
            try
            {
                examsSettingDesign = null;
                // Each design type has its own remarks list, read at the same setting index as the
                // design line.
                if (recordType.Equals("DNWDY_DESIGN"))
                {
                    if (uniqueSettingIdIndex <= dataFile.arlDnwdySettingDesignRemarks.Count - 1)
                    {
                        examsSettingDesign = (string) dataFile.arlDnwdySettingDesignRemarks[uniqueSettingIdIndex];
                    }
                }
                else
                {
                    if (recordType.Equals("SURCOV_DESIGN"))
                    {
                        if (uniqueSettingIdIndex <= dataFile.arlSfcSettingDesignRemarks.Count - 1)
                        {
                            examsSettingDesign = (string)dataFile.arlSfcSettingDesignRemarks[uniqueSettingIdIndex];
                        }
                    }
                    else
                    {
                        if (recordType.Equals("TREE_DESIGN"))
                        {
                            if (uniqueSettingIdIndex <= dataFile.arlTreeSettingDesignRemarks.Count - 1)
                            {
                                examsSettingDesign = (string)dataFile.arlTreeSettingDesignRemarks[uniqueSettingIdIndex];
                            }
                        }
                        else
                        {
                            if (recordType.Equals("VEGCOV_DESIGN"))
                            {
                                if (uniqueSettingIdIndex <= dataFile.arlVegSettingDesignRemarks.Count - 1)
                                {
                                    examsSettingDesign = (string)dataFile.arlVegSettingDesignRemarks[uniqueSettingIdIndex];
                                }
                            }
                        }
                    }
                }
                // Short lines hold no remarks.
                if (examsSettingDesign.Length < 10)
                {
                    return "";
                }
                temp = ConvertSsvToCsv(examsSettingDesign);
                if (temp.Substring(temp.Length - 1, 1).Equals(","))
                {
                    temp = temp.Remove(temp.Length - 1, 1);
                }
                ar = ExtractCsvSubStrings(temp);
                // An index past the last field gives the empty default.
                if (designSelCritRemarksIndex <= ar.Count - 1)
                {
                    returnCode = (string)ar[designSelCritRemarksIndex];
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(subName + ":" + ex.Message, ToString());
            }
            return returnCode;
        }
        /// <summary>
        /// Adds the SETTING_DATA row for the setting at uniqueSettingIdIndex in arlSettingData. The
        /// row is 16 fixed values followed by every field of the line, so the line's field count
        /// must equal arlSettingDataFlds minus 16; otherwise the row is skipped with 99.
        /// </summary>
        private int SettingData(string uniqueSettingId, int uniqueSettingIdIndex)
        {
            ArrayList alPlotsMeas;
            string[] tempArray;
            string temp;
            ArrayList alSettingDataRow;
            var returnCode = 0;
            string plotId, downs, trees, veg, sizeCl;
            const string subName = "SettingData";
            try
            {
                plotId = string.Empty;
                temp = string.Empty;
                alSettingDataRow = new ArrayList();
                int pair = 0;
                alPlotsMeas = new ArrayList();
                sizeCl = "";
                // The index is the one SetUniqueSettingIdList built this setting's ids from, so
                // this is the same line.
                temp = (string)dataFile.arlSettingData[uniqueSettingIdIndex];
                // A line under 10 characters is rejected before any field is read.
                if (temp.Length < 10)
                {
                    Trace.WriteLine("SiteId, " + uniqueSettingId + ", has an invalid Setting record!", ToString());
                    outputWnd.AppendText("SiteId, " + uniqueSettingId + ", has an invalid Setting record!" + "\r\n");
                    return 99;
                }
                temp = ConvertSsvToCsv(temp);
                // The line is logged before its trailing comma is removed.
                swImportLogFile.WriteLine(temp);
                if (temp.Substring(temp.Length - 1, 1).Equals(","))
                {
                    temp = temp.Remove(temp.Length - 1, 1);
                }
                alSettingDataRow = ExtractCsvSubStrings(temp);

                downs = "";
                trees = downs;
                veg = downs;
                alPlotsMeas.Clear();
                alPlotsMeas.Add("");                            // DR_RID. Auto-Number. Key value.
                // A setting has one SETTING_DATA row, so its row number is always 00000.
                alPlotsMeas.Add(pair.ToString("00000"));        // DR_ROW. No Blanks.
                pair = 1;
                alPlotsMeas.Add(uniqueSettingId);               // DR_UID
                plotId = uniqueSettingId.Substring(0, uniqueSettingId.LastIndexOf('_'));
                alPlotsMeas.Add(plotId);                        // DR_SID
                alPlotsMeas.Add("");                            // DR_PID
                alPlotsMeas.Add("");                            // DR_TAG
                alPlotsMeas.Add("SETTING_DATA");                // DR_PTYPE. No Blanks.
                // Field 13 of the setting line goes into the slot the other builders mark
                // DR_STYPE.
                alPlotsMeas.Add(alSettingDataRow[13]);
                alPlotsMeas.Add("STAND");
                alPlotsMeas.Add("");
                alPlotsMeas.Add("");
                alPlotsMeas.Add("");
                alPlotsMeas.Add("UNLOADED");                    // DR_ACTION
                alPlotsMeas.Add(sizeCl);
                alPlotsMeas.Add(trees);
                alPlotsMeas.Add(downs);
                // Field 0, the unique id itself, is included, so header and line together must
                // match the field list exactly.
                alPlotsMeas.AddRange(alSettingDataRow.GetRange(0, alSettingDataRow.Count));
                alPlotsMeas.TrimToSize();
                // There is no inner try here; an exception while filling or adding goes to the
                // catch below and returns 99.
                if (alPlotsMeas.Count == dataFMd.arlSettingDataFlds.Count)
                    {
                        DataRow dr = importDb.dtblSettingData.NewRow();
                        newRow = dr;
                        DataRow newDataRow = FillNewDataRow(dr, alPlotsMeas, dataFMd.arlSettingDataFlds, importDbMd.sdctSettingDataXMap);
                        newRow = newDataRow;
                        importDb.dtblSettingData.Rows.Add(newDataRow);
                    }
                    else
                    {
                        const string subPart1 = subName + ": PDR field count is incorrect!";
                        tempArray = new []{subPart1, " - Found ", Convert.ToString(alPlotsMeas.Count), ", Expected ", Convert.ToString(dataFMd.arlSettingDataFlds.Count)};
                        Trace.WriteLine(string.Concat(tempArray), ToString());
                        returnCode = returnCode | 99;
                    }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(subName + ":" + ex.Message, ToString());
                outputWnd.AppendText(ex.Message + "\r\n");
                returnCode = returnCode | 99;
            }
            return returnCode;
        }
        /// <summary>
        /// Appends field 1 of each of the setting's remark lines to the REMARKS of its SETTING_DATA
        /// row, which SettingData must have added first. The lines are joined with no separator,
        /// and '+' in the source gives the spaces within a remark.
        /// </summary>
        private int SettingRemarks(string uniqueSettingId)
        {
            string fileLine;
            ArrayList alSettingRemarksRow;
            string temp;
            int returnCode;
            string cursorA;
            int settRemRows;
            int i;
            const string subName = "SettingRemarks";
            temp = string.Empty;
            returnCode = 0;
            try
            {
                settRemRows = dataFile.arlSettingRemarks.Count;
                for (i = 0; i < settRemRows; ++i)
                {
                    fileLine = dataFile.arlSettingRemarks[i].ToString();
                    // Skip blank lines easily, if any...
                    if (fileLine.Length < 10)
                    {
                        continue;
                    }
                    cursorA = ConvertSsvToCsv(fileLine);
                    if (cursorA.Substring(cursorA.Length - 1, 1).Equals(","))
                    {
                        cursorA = cursorA.Remove(cursorA.Length - 1, 1);
                    }
                    alSettingRemarksRow = ExtractCsvSubStrings(cursorA);
                    if (alSettingRemarksRow.Count >= 2)
                        if (alSettingRemarksRow[1].ToString().Length > 0)
                            {
                                // Field 0 must equal the full unique id, including the '_' suffix.
                                temp = alSettingRemarksRow[0].ToString();
                                if (temp.Equals(uniqueSettingId))
                                {
                                    swImportLogFile.WriteLine(cursorA);
                                    string[] stringArray = new[]
                                        {"\tDR_PTYPE = 'SETTING_DATA'", "\tAND DR_UID = '", EscapeFilterValue(temp), "'"};
                                    var rows = importDb.dtblSettingData.Select(string.Concat(stringArray));
                                    // Exactly one SETTING_DATA row per unique id is expected.
                                    // Otherwise 99 is added and the text is dropped.
                                    if (rows.Length == 1)
                                    {
                                        // Convert.ToString turns DBNull into an empty string, so
                                        // the first remark stands alone.
                                        rows[0]["REMARKS"] = Convert.ToString(rows[0]["REMARKS"]) +
                                                             alSettingRemarksRow[1];
                                    }
                                    else
                                    {
                                        returnCode = returnCode | 99;
                                    }
                                }
                            }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(subName + ":" + ex.Message, ToString());
                outputWnd.AppendText(ex.Message + "\r\n");
                returnCode = returnCode | 99;
            }
            return returnCode;
        }
        /// <summary>
        /// Adds SURCOV_DATA rows to the cover table from the setting's surface cover lines that
        /// have at least five fields and a non-empty field 3. The line's fields follow the 13-value
        /// header, so its field count must equal arlSfcMeasFlds minus 13.
        /// </summary>
        private int SfcMeas(string uniqueSettingId)
        {
            ArrayList alPlotMeasRow;
            string[] stringArray;
            string temp;
            var rowNumber = 0;
            int returnCode;
            int i;
            string plotId;
            string fileLine;
            string cursorA;
            ArrayList alCoverMeas;
            char[] trimChar = new char[1];
            trimChar[0] = '0';
            plotId = string.Empty;
            returnCode = 0;
            const string subName = "SfcMeas";
            try
            {
                alCoverMeas = new ArrayList();
                int rows = dataFile.arlSfcMeas.Count;
                rowNumber = 0;
                for (i = 0; i < rows; ++i)
                {
                    fileLine = dataFile.arlSfcMeas[i].ToString();
                    // Skip blank lines easily, if any...
                    if (fileLine.Length < 10)
                    {
                        continue;
                    }
                    cursorA = ConvertSsvToCsv(fileLine);
                    if (cursorA.Substring(cursorA.Length - 1, 1).Equals(","))
                    {
                        cursorA = cursorA.Remove(cursorA.Length - 1, 1);
                    }
                    alPlotMeasRow = ExtractCsvSubStrings(cursorA);
                    // Lines failing these tests are skipped silently, without a log entry or a
                    // code.
                    if (alPlotMeasRow.Count >= 5 && alPlotMeasRow[3].ToString().Length > 0)
                    {
                        plotId = alPlotMeasRow[0].ToString();
                        if (plotId.Equals(uniqueSettingId))
                        {
                            swImportLogFile.WriteLine(cursorA);
                            temp = alPlotMeasRow[1].ToString();
                            temp = temp.TrimStart(trimChar);
                            alCoverMeas.Clear();
                            alCoverMeas.Add("");                            // DR_RID. Auto-Number. Key value.
                            alCoverMeas.Add(rowNumber++.ToString("00000")); // DR_ROW. No Blanks.
                            alCoverMeas.Add(uniqueSettingId);               // DR_UID
                            string siteId = uniqueSettingId.Substring(0, uniqueSettingId.LastIndexOf('_'));
                            alCoverMeas.Add(siteId);                        // DR_SID
                            alCoverMeas.Add(temp);                          // DR_PID
                            alCoverMeas.Add("");                            // DR_TAG
                            alCoverMeas.Add("SURCOV_DATA");                 // DR_PTYPE. No Blanks.
                            alCoverMeas.Add("");                            // DR_STYPE
                            alCoverMeas.Add("PLOT");
                            alCoverMeas.Add("");
                            alCoverMeas.Add("");
                            alCoverMeas.Add("");
                            alCoverMeas.Add("UNLOADED");                    // DR_ACTION
                            // The whole line, field 0 included, follows the header.
                            alCoverMeas.AddRange(alPlotMeasRow.GetRange(0, alPlotMeasRow.Count));
                            alCoverMeas.TrimToSize();
                            try
                            {
                                if (alCoverMeas.Count == dataFMd.arlSfcMeasFlds.Count)
                                {
                                    DataRow dr = importDb.dtblCoverData.NewRow();
                                    newRow = dr;
                                    DataRow newDataRow = FillNewDataRow(dr, alCoverMeas, dataFMd.arlSfcMeasFlds, importDbMd.sdctCoverDataXMap);
                                    newRow = newDataRow;
                                    importDb.dtblCoverData.Rows.Add(newDataRow);
                                }
                                else
                                {
                                    stringArray = new[] { subName + ": PDR field count is incorrect!", " - Found ", Convert.ToString(alCoverMeas.Count), ", Expected ", Convert.ToString(dataFMd.arlSfcMeasFlds.Count) };
                                    Trace.WriteLine(string.Concat(stringArray), ToString());
                                    returnCode = returnCode | 99;
                                }
                            }
                            catch (Exception ex)
                            {
                                Trace.WriteLine(subName + ":" + ex.Message, ToString());
                                outputWnd.AppendText(ex.Message + "\r\n");
                                returnCode = returnCode | 99;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(subName + ":" + ex.Message, ToString());
                outputWnd.AppendText(ex.Message + "\r\n");
                returnCode = returnCode | 99;
            }
            return returnCode;
        }
        /// <summary>
        /// Plot selections for the surface cover design, tagged SURCOV_DESIGN.
        /// </summary>
        private int SfcPlotDesign(string uniqueSettingId)
        {
            return PlotDesign(dataFile.arlSfcPlotDesign, "SURCOV_DESIGN", uniqueSettingId);
        }
        /// <summary>
        /// Runs the surface design and reports 0 whatever SettingDesign returned.
        /// </summary>
        private int SfcSettingDesign(string uniqueSettingId, int uniqueSettingIdIndex)
        {
            SettingDesign("SURCOV_DESIGN", uniqueSettingId, uniqueSettingIdIndex);
            return 0;
        }
        /// <summary>
        /// Adds SPCMGT_INTEREST rows at stand level to the cover table, one for each of the
        /// setting's lines with at least three fields and a non-empty field 2. Header plus the
        /// whole line must match arlSpeciesMgtInterestFlds in length.
        /// </summary>
        private int SpeciesMgtInterest(string uniqueSettingId)
        {
            ArrayList alPlotMeasRow;
            string[] stringArray;
            var rowNumber = 0;
            int returnCode;
            int i;
            string plotId;
            string fileLine;
            string cursorA;
            ArrayList alSpeciesOfInterest;
            plotId = string.Empty;
            returnCode = 0;
            const string subName = "SpeciesMgtInterest";
            try
            {
                alSpeciesOfInterest = new ArrayList();
                int rows = dataFile.arlSpeciesMgtInterest.Count;
                rowNumber = 0;
                for (i = 0; i < rows; ++i)
                {
                    fileLine = dataFile.arlSpeciesMgtInterest[i].ToString();
                    // Skip blank lines easily, if any...
                    if (fileLine.Length < 10)
                    {
                        continue;
                    }
                    cursorA = ConvertSsvToCsv(fileLine);
                    if (cursorA.Substring(cursorA.Length - 1, 1).Equals(","))
                    {
                        cursorA = cursorA.Remove(cursorA.Length - 1, 1);
                    }
                    alPlotMeasRow = ExtractCsvSubStrings(cursorA);
                    if (alPlotMeasRow.Count >= 3)
                        if (alPlotMeasRow[2].ToString().Length > 0)
                        {
                            plotId = alPlotMeasRow[0].ToString();
                            if (plotId.Equals(uniqueSettingId))
                            {
                                swImportLogFile.WriteLine(cursorA);
                                alSpeciesOfInterest.Clear();
                                alSpeciesOfInterest.Add("");                            // DR_RID. Auto-Number. Key value.
                                alSpeciesOfInterest.Add(rowNumber++.ToString("00000")); // DR_ROW. No Blanks.
                                alSpeciesOfInterest.Add(uniqueSettingId);               // DR_UID
                                string siteId = uniqueSettingId.Substring(0, uniqueSettingId.LastIndexOf('_'));
                                alSpeciesOfInterest.Add(siteId);                        // DR_SID
                                // Species of interest are stand-level data, so the plot and tag
                                // slots stay empty.
                                alSpeciesOfInterest.Add("");                            // DR_PID
                                alSpeciesOfInterest.Add("");                            // DR_TAG
                                alSpeciesOfInterest.Add("SPCMGT_INTEREST");             // DR_PTYPE. No Blanks.
                                alSpeciesOfInterest.Add("");                            // DR_STYPE
                                alSpeciesOfInterest.Add("STAND");
                                alSpeciesOfInterest.Add("");
                                alSpeciesOfInterest.Add("");
                                alSpeciesOfInterest.Add("");
                                alSpeciesOfInterest.Add("UNLOADED");                    // DR_ACTION
                                alSpeciesOfInterest.AddRange(alPlotMeasRow.GetRange(0,alPlotMeasRow.Count));
                                alSpeciesOfInterest.TrimToSize();
                                try
                                {
                                    if (alSpeciesOfInterest.Count == dataFMd.arlSpeciesMgtInterestFlds.Count)
                                    {
                                        DataRow dr = importDb.dtblCoverData.NewRow();
                                        newRow = dr;
                                        DataRow newDataRow = FillNewDataRow(dr, alSpeciesOfInterest, dataFMd.arlSpeciesMgtInterestFlds, importDbMd.sdctCoverDataXMap);
                                        newRow = newDataRow;
                                        importDb.dtblCoverData.Rows.Add(newDataRow);
                                    }
                                    else
                                    {
                                        stringArray = new[] { subName + ": PDR field count is incorrect!", " - Found ", Convert.ToString(alSpeciesOfInterest.Count), ", Expected ", Convert.ToString(dataFMd.arlSpeciesMgtInterestFlds.Count) };
                                        Trace.WriteLine(string.Concat(stringArray), ToString());
                                        returnCode = returnCode | 99;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Trace.WriteLine(subName + ":" + ex.Message, ToString());
                                    outputWnd.AppendText(ex.Message + "\r\n");
                                    returnCode = returnCode | 99;
                                }
                            }
                        }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(subName + ":" + ex.Message, ToString());
                outputWnd.AppendText(ex.Message + "\r\n");
                returnCode = returnCode | 99;
            }
            return returnCode;
        }
        /// <summary>
        /// Adds a STAND_DAMAGE row for each of the setting's damage lines whose fields 2, 3 and 4
        /// (agent, severity, status) are all filled. Unlike the other builders, the record is a
        /// fixed 18 values rather than the header plus the whole line.
        /// </summary>
        private int StandDamage(string uniqueSettingId)
        {
            ArrayList alPlotMeasRow;
            string[] stringArray;
            var rowNumber = 0;
            int returnCode;
            int i;
            string plotId;
            string fileLine;
            string cursorA;
            ArrayList alStandDamage;
            plotId = string.Empty;
            returnCode = 0;
            const string subName = "StandDamage";
            try
            {
                alStandDamage = new ArrayList();
                string damageAgents;
                string severity;
                string dmgStatus;
                int rows = dataFile.arlSettingDamage.Count;
                rowNumber = 0;
                for (i = 0; i < rows; ++i)
                {
                    fileLine = dataFile.arlSettingDamage[i].ToString();
                    // Skip blank lines easily, if any...
                    if (fileLine.Length < 10)
                    {
                        continue;
                    }
                    cursorA = ConvertSsvToCsv(fileLine);
                    if (cursorA.Substring(cursorA.Length - 1, 1).Equals(","))
                    {
                        cursorA = cursorA.Remove(cursorA.Length - 1, 1);
                    }
                    alPlotMeasRow = ExtractCsvSubStrings(cursorA);
                    // All three values must be present; a line missing any one of them is skipped
                    // without a code.
                    if (alPlotMeasRow.Count >= 5)
                        if (alPlotMeasRow[2].ToString().Length > 0)
                            if (alPlotMeasRow[3].ToString().Length > 0)
                                if (alPlotMeasRow[4].ToString().Length > 0)
                            {
                                plotId = alPlotMeasRow[0].ToString();
                                if (plotId.Equals(uniqueSettingId))
                                {
                                    swImportLogFile.WriteLine(cursorA);
                                    damageAgents = alPlotMeasRow[2].ToString();
                                    severity = alPlotMeasRow[3].ToString();
                                    dmgStatus = alPlotMeasRow[4].ToString();
                                    if (damageAgents.Length > 0)
                                    {
                                        alStandDamage.Clear();
                                        alStandDamage.Add("");                            // DR_RID. Auto-Number. Key value.
                                        alStandDamage.Add(rowNumber++.ToString("00000")); // DR_ROW. No Blanks.
                                        alStandDamage.Add(uniqueSettingId);               // DR_UID
                                        string siteId = uniqueSettingId.Substring(0, uniqueSettingId.LastIndexOf('_'));
                                        alStandDamage.Add(siteId);                        // DR_SID
                                        alStandDamage.Add("");                            // DR_PID
                                        alStandDamage.Add("");                            // DR_TAG
                                        alStandDamage.Add("STAND_DAMAGE");                // DR_PTYPE. No Blanks.
                                        alStandDamage.Add("");                            // DR_STYPE
                                        alStandDamage.Add("STAND");
                                        alStandDamage.Add("");
                                        alStandDamage.Add("");
                                        alStandDamage.Add("");
                                        alStandDamage.Add("UNLOADED");                    // DR_ACTION
                                        alStandDamage.Add("");
                                        alStandDamage.Add("");
                                        alStandDamage.Add(damageAgents);                  // Agent
                                        alStandDamage.Add(severity);                      // Severity
                                        alStandDamage.Add(dmgStatus);                     // Status
                                        alStandDamage.TrimToSize();
                                        try
                                        {
                                            // This check accepts a field list of up to 18 names. A
                                            // longer list is traced but adds no error code.
                                            if (alStandDamage.Count >= dataFMd.arlStandDamageFlds.Count)
                                            {
                                                DataRow dr = importDb.dtblStandDamage.NewRow();
                                                newRow = dr;
                                                DataRow newDataRow = FillNewDataRow(dr, alStandDamage, dataFMd.arlStandDamageFlds, importDbMd.sdctStandDamageXMap);
                                                newRow = newDataRow;
                                                importDb.dtblStandDamage.Rows.Add(newDataRow);
                                            }
                                            else
                                            {
                                                const string pId = subName + ": PDR field count is incorrect!";
                                                stringArray = new[] { pId, " - Found ", Convert.ToString(alStandDamage.Count), ", Expected ", Convert.ToString(dataFMd.arlStandDamageFlds.Count) };
                                                Trace.WriteLine(string.Concat(stringArray), ToString());
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            Trace.WriteLine(subName + ":" + ex.Message, ToString());
                                            outputWnd.AppendText(ex.Message + "\r\n");
                                            returnCode = returnCode | 99;
                                        }
                                    }
                                }
                            }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(subName + ":" + ex.Message, ToString());
                outputWnd.AppendText(ex.Message + "\r\n");
                returnCode = returnCode | 99;
            }
            return returnCode;
        }
        /// <summary>
        /// Adds a TREE_DATA row for each of the setting's tree lines with fields 4 and 7 filled.
        /// When field 33 is Y, it also adds one TREE_DAMAGE row per four-field group from field 37.
        /// Tree rows and damage rows are numbered separately. An exception outside the row try
        /// blocks stops the scan with a message naming the last plot read.
        /// </summary>
        private int TreeMeas(string uniqueSettingId)
        {
            ArrayList alTreeMeasureRow;
            ArrayList alTreeMeasRecord;
            var rowNumber = 0;
            var damageRowNumber = 0;
            int returnCode;
            int dataSourceIndexPosition;
            string[] stringArray;
            int i;
            string siteId;
            string treePlotMeas;
            string tagNum;
            string plotId;
            string witTreeTag;
            string witTreeSpecies;
            string azimuthAngle;
            string horzDist;
            char[] trimChar;

            trimChar = new char[1];
            trimChar[0] = '0';
            tagNum = null;
            plotId = string.Empty;
            returnCode = 0;
            alTreeMeasRecord = new ArrayList();
            const string subName = "TreeMeas";
            try
            {
                var rows = dataFile.arlTreeMeas.Count;
                for (i = 0; i < rows; ++i)
                {
                    tagNum = null;
                    treePlotMeas = dataFile.arlTreeMeas[i].ToString();
                    // Skip blank lines easily, if any...
                    if (treePlotMeas.Length < 10)
                    {
                        continue;
                    }
                    var tempCsvString = ConvertSsvToCsv(treePlotMeas);
                    if (tempCsvString.Substring(tempCsvString.Length - 1, 1).Equals(","))
                    {
                        tempCsvString = tempCsvString.Remove(tempCsvString.Length - 1, 1);
                    }
                    alTreeMeasureRow = ExtractCsvSubStrings(tempCsvString);
                    // Only lines with both field 4 and field 7 present are treated as tree
                    // records.
                    if (alTreeMeasureRow[4].ToString().Length > 0 && alTreeMeasureRow[7].ToString().Length > 0)
                    {
                        siteId = alTreeMeasureRow[0].ToString();
                        if (siteId.Equals(uniqueSettingId)) // Note: includes projNo in Setting_id
                        {
                            swImportLogFile.WriteLine(tempCsvString);
                            // Tag and plot lose their leading zeros: 0012 becomes 12.
                            tagNum = alTreeMeasureRow[3].ToString();
                            tagNum = tagNum.TrimStart(trimChar);
                            plotId = alTreeMeasureRow[1].ToString();
                            plotId = plotId.TrimStart(trimChar);
                            alTreeMeasRecord.Clear();
                            alTreeMeasRecord.Add("");
                            alTreeMeasRecord.Add(rowNumber++.ToString("00000"));     // No blanks.
                            alTreeMeasRecord.Add(uniqueSettingId);
                            siteId = uniqueSettingId.Substring(0, uniqueSettingId.LastIndexOf('_'));
                            alTreeMeasRecord.Add(siteId);
                            alTreeMeasRecord.Add(plotId);                            // PLOT
                            alTreeMeasRecord.Add(tagNum);                            // TAG NUMBER
                            alTreeMeasRecord.Add("TREE_DATA");
                            alTreeMeasRecord.Add("");
                            alTreeMeasRecord.Add("PLOT");
                            alTreeMeasRecord.Add("");
                            alTreeMeasRecord.Add("");
                            alTreeMeasRecord.Add("");
                            alTreeMeasRecord.Add("UNLOADED");
                            // Exactly the first 37 fields follow the header, making 50 values. A
                            // line with fewer than 37 fields throws here and ends the scan. Fields
                            // from 37 on are the damage groups handled below.
                            alTreeMeasRecord.AddRange(alTreeMeasureRow.GetRange(0, 37));
                            alTreeMeasRecord.TrimToSize();
                            alTreeMeasRecord[12] = alTreeMeasRecord[12].ToString().TrimStart(trimChar);
                            // Set DEFECT to NULL when value is "-".
                            if (alTreeMeasRecord[47].ToString().Contains("-"))
                            {
                                // Position 47 is source field 34, since 13 header values come
                                // first. A negative number such as -1 is blanked the same way as a
                                // bare '-'.
                                alTreeMeasRecord[47] = "";
                            }
                            // Set SPIKE_KNOT to NULL when value is "-".
                            if (alTreeMeasRecord[48].ToString().Contains("-"))
                            {
                                alTreeMeasRecord[48] = "";
                            }
                            try
                            {
                                if (alTreeMeasRecord.Count == dataFMd.arlTreeMeasFlds.Count)
                                {
                                    DataRow dr = importDb.dtblTreeMeas.NewRow();
                                    newRow = dr;
                                    DataRow newDataRow = FillNewDataRow(dr, alTreeMeasRecord, dataFMd.arlTreeMeasFlds, importDbMd.sdctTreeMeasXMap);
                                    newRow = newDataRow;
                                    importDb.dtblTreeMeas.Rows.Add(newDataRow);
                                }
                                else
                                {
                                    stringArray = new[] { subName + ": PDR field count is incorrect!", " - Found ", Convert.ToString(alTreeMeasRecord.Count), ", Expected ", Convert.ToString(dataFMd.arlTreeMeasFlds.Count) };
                                    Trace.WriteLine(string.Concat(stringArray), ToString());
                                    returnCode = returnCode | 99;
                                }
                            }
                            catch (Exception ex)
                            {
                                Trace.WriteLine(subName + ":" + ex.Message, ToString());
                                outputWnd.AppendText(ex.Message + "\r\n");
                                returnCode = returnCode | 99;
                            }
                            // Damage groups are read only when field 33 is Y.
                            if (alTreeMeasureRow[33].ToString().Equals("Y"))
                            {
                                const int offSet = 37;
                                var length = alTreeMeasureRow.Count;
                                dataSourceIndexPosition = offSet;
                                // Groups of four (tag, species, azimuth, distance) start at field
                                // 37, and an empty tag ends them. With 45 fields, the groups at 37
                                // and 41 are read. With 43 fields, the group at 41 lacks fields,
                                // is traced as invalid with 99, and the loop ends.
                                while (dataSourceIndexPosition < length)
                                {
                                    if (dataSourceIndexPosition + 4 <= length)
                                    {
                                        witTreeTag = alTreeMeasureRow[dataSourceIndexPosition].ToString();
                                        // An empty tag means no further groups, even if later
                                        // fields hold values.
                                        if (witTreeTag.Length == 0) break;
                                        witTreeSpecies = alTreeMeasureRow[dataSourceIndexPosition + 1].ToString();
                                        azimuthAngle = alTreeMeasureRow[dataSourceIndexPosition + 2].ToString();
                                        horzDist = alTreeMeasureRow[dataSourceIndexPosition + 3].ToString();
                                        tagNum = alTreeMeasureRow[3].ToString();
                                        tagNum = tagNum.TrimStart(trimChar);
                                        plotId = alTreeMeasureRow[1].ToString();
                                        plotId = plotId.TrimStart(trimChar);
                                        alTreeMeasRecord.Clear();
                                        alTreeMeasRecord.Add("");                                          // Auto-Number. Key value.
                                        // Damage rows have their own counter, starting at 00000 on
                                        // each call.
                                        alTreeMeasRecord.Add(damageRowNumber++.ToString("00000"));         // No blanks.
                                        alTreeMeasRecord.Add(uniqueSettingId);
                                        siteId = uniqueSettingId.Substring(0, uniqueSettingId.LastIndexOf('_'));
                                        alTreeMeasRecord.Add(siteId);
                                        alTreeMeasRecord.Add(plotId);                                      // PLOT
                                        alTreeMeasRecord.Add(tagNum);                                      // TAG NUMBER
                                        alTreeMeasRecord.Add("TREE_DAMAGE");
                                        alTreeMeasRecord.Add("");
                                        alTreeMeasRecord.Add("TREE");
                                        alTreeMeasRecord.Add("");
                                        alTreeMeasRecord.Add("");
                                        alTreeMeasRecord.Add("");
                                        alTreeMeasRecord.Add("UNLOADED");
                                        // The tree tag appears both in the header slot and again
                                        // as the first data value.
                                        alTreeMeasRecord.Add(tagNum);
                                        alTreeMeasRecord.Add(witTreeTag);
                                        alTreeMeasRecord.Add(witTreeSpecies);
                                        alTreeMeasRecord.Add(azimuthAngle);
                                        alTreeMeasRecord.Add(horzDist);
                                        alTreeMeasRecord.TrimToSize();
                                        try
                                        {
                                            if (alTreeMeasRecord.Count == dataFMd.arlTreeDamageFlds.Count)
                                            {
                                                DataRow dr = importDb.dtblTreeDamage.NewRow();
                                                newRow = dr;
                                                DataRow newDataRow = FillNewDataRow(dr, alTreeMeasRecord, dataFMd.arlTreeDamageFlds, importDbMd.sdctTreeDamageXMap);
                                                newRow = newDataRow;
                                                importDb.dtblTreeDamage.Rows.Add(newDataRow);
                                            }
                                            else
                                            {
                                                stringArray = new[] { subName + ": PDR field count is incorrect!", " - Found ", Convert.ToString(alTreeMeasRecord.Count), ", Expected ", Convert.ToString(dataFMd.arlTreeDamageFlds.Count) };
                                                Trace.WriteLine(string.Concat(stringArray), ToString());
                                                returnCode = returnCode | 99;
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            Trace.WriteLine(subName + ":" + ex.Message, ToString());
                                            outputWnd.AppendText(ex.Message + "\r\n");
                                            returnCode = returnCode | 99;
                                        }
                                    }
                                    else
                                    {
                                        // The trace names the tree whose damage fields do not
                                        // divide evenly into fours.
                                        stringArray = new []{"Plot: ", plotId, ", Tree Tag: ", tagNum, " - Invalid Tree Damage record!"};
                                        Trace.WriteLine(string.Concat(stringArray));
                                        returnCode = returnCode | 99;
                                    }
                                    dataSourceIndexPosition = dataSourceIndexPosition + 4;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The user sees both the exception text and the last plot read, which points to
                // the line that stopped the scan.
                Trace.WriteLine(subName + ":" + ex.Message, ToString());
                outputWnd.AppendText(ex.Message + "\r\n");
                const string p = "Plot: ";
                stringArray = new string[] { p, plotId, " - One or More Tree records have invalid values!" };
                Trace.WriteLine(String.Concat(stringArray));
                returnCode = returnCode | 99;
            }
            return returnCode;
        }
        /// <summary>
        /// Plot selections for the tree design, tagged TREE_DESIGN.
        /// </summary>
        private int TreePlotDesign(string uniqueSettingId)
        {
            return PlotDesign(dataFile.arlTreePlotDesign, "TREE_DESIGN",uniqueSettingId);
        }
        /// <summary>
        /// Runs the tree design and reports 0 whatever SettingDesign returned.
        /// </summary>
        private int TreeSettingDesign(string uniqueSettingId, int uniqueSettingIdIndex)
        {
            SettingDesign("TREE_DESIGN", uniqueSettingId, uniqueSettingIdIndex);
            return 0;
        }
        /// <summary>
        /// Adds COVER_BY_LIFEFORM rows to the cover table from the setting's lines with more than
        /// four fields and a non-empty field 3. Each row gets its LIFEFORM_CODE from its LAYER
        /// value through the business rules map, and is added only when VegMeasIsValid returns
        /// non-zero. A row that repeats the layer, species symbol, live/dead, subtype, site and
        /// plot of an existing cover row sets 88888, shows a message box and stops the scan.
        /// </summary>
        private int VegMeasByLifeform(string uniqueSettingId)
        {
            ArrayList alCoverMeasureRow;
            string[] tempArray;
            string[] stringArray;
            ArrayList arlCoverMeasRecord;
            char[] trimChar;
            var returnCode = 0;
            int i;
            string siteId;
            string vegStratumMeasCover;
            trimChar = new char[1];
            trimChar[0] = '0';
            const string subName = "VegMeasByLifeform";
            var rowNumber = 0;
            var plotId = string.Empty;
            try
            {
                arlCoverMeasRecord = new ArrayList();
                var rows = dataFile.arlVegMeasByLifeform.Count;
                for (i = 0; i < rows; ++i)
                {
                    vegStratumMeasCover = dataFile.arlVegMeasByLifeform[i].ToString();
                    // Skip blank lines easily, if any...
                    if (vegStratumMeasCover.Length < 10)
                    {
                        continue;
                    }
                    var temp = ConvertSsvToCsv(vegStratumMeasCover);
                    if (temp.Substring(temp.Length - 1, 1).Equals(","))
                    {
                        temp = temp.Remove(temp.Length - 1, 1);
                    }
                    alCoverMeasureRow = ExtractCsvSubStrings(temp);
                    if (alCoverMeasureRow.Count > 4)
                        if(alCoverMeasureRow[3].ToString().Length > 0)
                        {
                            siteId = alCoverMeasureRow[0].ToString();
                            // siteId holds the full unique id here; the '_' suffix is cut for
                            // DR_SID below.
                            if (siteId.Equals(uniqueSettingId))
                            {
                                swImportLogFile.WriteLine(temp);
                                var cursorA = alCoverMeasureRow[1].ToString();
                                plotId = cursorA.TrimStart(trimChar);
                                arlCoverMeasRecord.Clear();
                                arlCoverMeasRecord.Add("");                            // DR_RID. Auto-Number. Key value.
                                arlCoverMeasRecord.Add(rowNumber++.ToString("00000")); // DR_ROW. No blanks.
                                arlCoverMeasRecord.Add(siteId);                        // DR_UID
                                string siteIdCut = siteId.Substring(0, siteId.LastIndexOf('_'));
                                arlCoverMeasRecord.Add(siteIdCut);                     // DR_SID
                                arlCoverMeasRecord.Add(plotId);                        // DR_PID
                                arlCoverMeasRecord.Add("");                            // DR_TAG
                                arlCoverMeasRecord.Add("VEGCOV_DATA");                 // DR_PTYPE. No Blanks.
                                arlCoverMeasRecord.Add("COVER_BY_LIFEFORM");           // DR_STYPE. No Blanks.
                                arlCoverMeasRecord.Add("PLOT");
                                arlCoverMeasRecord.Add("");
                                arlCoverMeasRecord.Add("");
                                arlCoverMeasRecord.Add("");
                                arlCoverMeasRecord.Add("UNLOADED");                    // DR_ACTION
                                // The whole line follows the header, so its length plus 13 must
                                // equal arlVegMeasByLifeformFlds.
                                arlCoverMeasRecord.AddRange(alCoverMeasureRow.GetRange(0, alCoverMeasureRow.Count));
                                arlCoverMeasRecord.TrimToSize();
                                try
                                {
                                    if (arlCoverMeasRecord.Count == dataFMd.arlVegMeasByLifeformFlds.Count)
                                    {
                                        DataRow dr = importDb.dtblCoverData.NewRow();
                                        newRow = dr;
                                        DataRow arlCovMsrRow = FillNewDataRow(dr, arlCoverMeasRecord, dataFMd.arlVegMeasByLifeformFlds, importDbMd.sdctCoverDataXMap);
                                        newRow = arlCovMsrRow;
                                        // A LAYER value missing from the map gives null, and
                                        // ToString on it throws. The catch then adds 99 and moves
                                        // on to the next line.
                                        newRow["LIFEFORM_CODE"] = busRules.sdctVegLayerToLifeformXMap[arlCovMsrRow["LAYER"].ToString()].ToString();
                                        // Rows for which VegMeasIsValid returns 0 are neither
                                        // checked for duplicates nor added.
                                        if (busRules.VegMeasIsValid(newRow) != 0)
                                        {
                                            // The filter uses DR_SID, the id before the '_', so
                                            // rows of another unique setting sharing that prefix
                                            // also count as duplicates.
                                            string[] rowFilter = new[]{
                                                "LAYER = '", EscapeFilterValue(newRow["LAYER"].ToString()),
                                                 "' AND SPECIES_SYMBOL = '", EscapeFilterValue(newRow["SPECIES_SYMBOL"].ToString()),
                                                 "' AND LIVE_DEAD = '", EscapeFilterValue(newRow["LIVE_DEAD"].ToString()),
                                                 "' AND DR_STYPE = '", EscapeFilterValue(newRow["DR_STYPE"].ToString()),
                                                 "' AND DR_SID = '", EscapeFilterValue(newRow["DR_SID"].ToString()),
                                                 "' AND DR_PID = '", EscapeFilterValue(newRow["DR_PID"].ToString()),
                                                 "'"};
                                            DataRow[] rows2 = importDb.dtblCoverData.Select(string.Concat(rowFilter));
                                            // Any earlier row with the same six values counts; the
                                            // new row is not added.
                                            if (rows2.Length > 0)
                                            {
                                                returnCode = returnCode | 88888;
                                                const string args = "Duplicate values found in Cover by Lifeform.";
                                                stringArray = new[] { args, "\nSetting = '", newRow["DR_SID"].ToString(),
                                                "'  Plot = '", newRow["DR_PID"].ToString(), "'\nPlease fix data and reload." };
                                                temp = String.Concat(stringArray);
                                                // The message box is modal, so the import waits
                                                // until the user closes it.
                                                var response = System.Windows.Forms.MessageBox.Show(temp, "Duplicate Values in Veg Cover data.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                // Throwing hands control to the catch below, which
                                                // ends the line loop when 88888 is the only code so
                                                // far.
                                                throw new Exception(temp);
                                            }
                                            importDb.dtblCoverData.Rows.Add(newRow);
                                        }
                                    }
                                    else
                                    {
                                        arlCoverMeasRecord[11] = "ERROR";
                                        tempArray = new[] { subName + ": PDR field count is incorrect!", " - Found ", Convert.ToString(arlCoverMeasRecord.Count), ", Expected ", Convert.ToString(dataFMd.arlVegMeasByLifeformFlds.Count) };
                                        Trace.WriteLine(string.Concat(tempArray), ToString());
                                        returnCode = returnCode | 99;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Trace.WriteLine(subName + ":" + ex.Message, ToString());
                                    outputWnd.AppendText(ex.Message + "\r\n");
                                    // If earlier failures were OR-ed in, returnCode no longer
                                    // equals 88888, so the scan continues and 99 is added.
                                    if (returnCode == 88888)
                                    {
                                        break;
                                    }
                                    returnCode = returnCode | 99;
                                }
                            }
                        }
                } // --- for (i...
            }
            catch (Exception ex)
            {
                Trace.WriteLine(subName + ":" + ex.Message, ToString());
                outputWnd.AppendText(ex.Message + "\r\n");
                returnCode = returnCode | 99;
            }
            return returnCode;
        }
        /// <summary>
        /// Same flow as VegMeasByLifeform, for COVER_BY_SPECIES_LAYER lines: the lifeform comes
        /// from LAYER, rows are added only when VegMeasIsValid is non-zero, and a duplicate of
        /// layer, species, live/dead, subtype, site and plot sets 88888 and stops the scan.
        /// ImportThisSetting returns early when this leaves its combined code at exactly 88888.
        /// </summary>
        private int VegMeasBySpeciesLayer(string uniqueSettingId)
        {
            ArrayList alCoverMeasureRow;
            string[] tempArray;
            string[] stringArray;
            ArrayList arlCoverMeasRecord;
            char[] trimChar;
            string siteId;
            string plotId;
            int returnCode;
            string vegStratumMeasCover;
            int i;
            string temp;
            trimChar = new char[1];
            trimChar[0] = '0';
            const string subName = "VegMeasBySpeciesLayer";
            returnCode = 0;
            var rowNumber = 0;
            plotId = string.Empty;
            try
            {
                arlCoverMeasRecord = new ArrayList();
                var rows = dataFile.arlVegMeasBySpeciesLayer.Count;
                for (i = 0; i < rows; ++i)
                {
                    vegStratumMeasCover = dataFile.arlVegMeasBySpeciesLayer[i].ToString();
                    // Skip blank lines easily, if any...
                    if (vegStratumMeasCover.Length < 10)
                    {
                        continue;
                    }
                    temp = ConvertSsvToCsv(vegStratumMeasCover);
                    if (temp.Substring(temp.Length - 1, 1).Equals(","))
                    {
                        temp = temp.Remove(temp.Length - 1, 1);
                    }
                    alCoverMeasureRow = ExtractCsvSubStrings(temp);
                    if (alCoverMeasureRow.Count > 4)
                        if (alCoverMeasureRow[3].ToString().Length > 0)
                    {
                        siteId = alCoverMeasureRow[0].ToString();
                        if (siteId.Equals(uniqueSettingId))
                        {
                            swImportLogFile.WriteLine(temp);
                            string cursorA = alCoverMeasureRow[1].ToString();
                            plotId = cursorA.TrimStart(trimChar);
                            arlCoverMeasRecord.Clear();
                            arlCoverMeasRecord.Add("");                            // DR_RID. Auto-Number. Key value.
                            arlCoverMeasRecord.Add(rowNumber++.ToString("00000")); // DR_ROW. No blanks.
                            arlCoverMeasRecord.Add(siteId);                        // DR_UID
                            string siteIdCut = siteId.Substring(0, siteId.LastIndexOf('_'));
                            arlCoverMeasRecord.Add(siteIdCut);                     // DR_SID
                            arlCoverMeasRecord.Add(plotId);                        // DR_PID
                            arlCoverMeasRecord.Add("");                            // DR_TAG
                            arlCoverMeasRecord.Add("VEGCOV_DATA");                 // DR_PTYPE. No Blanks.
                            arlCoverMeasRecord.Add("COVER_BY_SPECIES_LAYER");      // DR_STYPE. No Blanks.
                            arlCoverMeasRecord.Add("PLOT");
                            arlCoverMeasRecord.Add("");
                            arlCoverMeasRecord.Add("");
                            arlCoverMeasRecord.Add("");
                            arlCoverMeasRecord.Add("UNLOADED");                    // DR_ACTION
                            arlCoverMeasRecord.AddRange(alCoverMeasureRow.GetRange(0, alCoverMeasureRow.Count));
                            arlCoverMeasRecord.TrimToSize();
                            try
                            {
                                if (arlCoverMeasRecord.Count == dataFMd.arlVegMeasBySpeciesLayerFlds.Count)
                                {
                                    DataRow dr = importDb.dtblCoverData.NewRow();
                                    newRow = dr;
                                    DataRow arlCovMsrRow = FillNewDataRow(dr, arlCoverMeasRecord, dataFMd.arlVegMeasBySpeciesLayerFlds, importDbMd.sdctCoverDataXMap);
                                    newRow = arlCovMsrRow;
                                    // A LAYER missing from the map throws here and is handled like
                                    // any other row failure.
                                    newRow["LIFEFORM_CODE"] = busRules.sdctVegLayerToLifeformXMap[arlCovMsrRow["LAYER"].ToString()].ToString();
                                    if (busRules.VegMeasIsValid(newRow) != 0)
                                    {
                                        string[] rowFilter = new[]{
                                            "LAYER = '", EscapeFilterValue(newRow["LAYER"].ToString()),
                                             "' AND SPECIES_SYMBOL = '", EscapeFilterValue(newRow["SPECIES_SYMBOL"].ToString()),
                                             "' AND LIVE_DEAD = '", EscapeFilterValue(newRow["LIVE_DEAD"].ToString()),
                                             "' AND DR_STYPE = '", EscapeFilterValue(newRow["DR_STYPE"].ToString()),
                                             "' AND DR_SID = '", EscapeFilterValue(newRow["DR_SID"].ToString()),
                                             "' AND DR_PID = '", EscapeFilterValue(newRow["DR_PID"].ToString()),
                                             "'"};
                                        DataRow[] rows2 = importDb.dtblCoverData.Select(string.Concat(rowFilter));
                                        // A match shows the message, throws to the catch, and
                                        // there ends the loop when 88888 is the only code so far.
                                        if (rows2.Length > 0)
                                        {
                                            returnCode = returnCode | 88888;
                                            const string args = "Duplicate values found in Cover by Species and Layer.";
                                            stringArray = new[] { args, "\nSetting = '", newRow["DR_SID"].ToString(),
                                            "'  Plot = '", newRow["DR_PID"].ToString(), "'\nPlease fix data and reload." };
                                            temp = String.Concat(stringArray);
                                            var response = System.Windows.Forms.MessageBox.Show(temp, "Duplicate Values in Veg Cover data.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                            throw new Exception(temp);
                                        }
                                        importDb.dtblCoverData.Rows.Add(newRow);
                                    }
                                }
                                else
                                {
                                    arlCoverMeasRecord[11] = "ERROR";
                                    tempArray = new[] { subName + ": PDR field count is incorrect!", " - Found ", Convert.ToString(arlCoverMeasRecord.Count), ", Expected ", Convert.ToString(dataFMd.arlVegMeasBySpeciesLayerFlds.Count) };
                                    Trace.WriteLine(string.Concat(tempArray), ToString());
                                    returnCode = returnCode | 99;
                                }
                            }
                            catch (Exception ex)
                            {
                                Trace.WriteLine(subName + ":" + ex.Message, ToString());
                                outputWnd.AppendText(ex.Message + "\r\n");
                                if (returnCode == 88888)
                                {
                                    break;
                                }
                                returnCode = returnCode | 99;
                            }
                        }
                    }
                } // --- for (i...
            }
            catch (Exception ex)
            {
                Trace.WriteLine(subName + ":" + ex.Message, ToString());
                outputWnd.AppendText(ex.Message + "\r\n");
                returnCode = returnCode | 99;
            }
            return returnCode;
        }
        /// <summary>
        /// Same flow again, for COVER_BY_SPECIES lines, except that LIFEFORM_CODE comes from the
        /// line itself rather than the layer map, and duplicates are matched on LIFEFORM_CODE
        /// instead of LAYER.
        /// </summary>
        private int VegMeasBySpecies(string uniqueSettingId)
        {
            ArrayList alCoverMeasureRow;
            ArrayList arlCoverMeasRecord;
            char[] trimChar;
            string siteId;
            string plotId;
            int returnCode;
            string vegStratumMeasCover;
            int i;
            string[] tempArray;
            string[] stringArray;
            trimChar = new char[1];
            trimChar[0] = '0';
            const string subName = "VegMeasBySpecies";
            returnCode = 0;
            var rowNumber = 0;
            plotId = string.Empty;
            try
            {
                arlCoverMeasRecord = new ArrayList();
                var rows = dataFile.arlVegMeasBySpecies.Count;
                for (i = 0; i < rows; ++i)
                {
                    vegStratumMeasCover = dataFile.arlVegMeasBySpecies[i].ToString();
                    // Skip blank lines easily, if any...
                    if (vegStratumMeasCover.Length < 10)
                    {
                        continue;
                    }
                    var temp = ConvertSsvToCsv(vegStratumMeasCover);
                    if (temp.Substring(temp.Length - 1, 1).Equals(","))
                    {
                        temp = temp.Remove(temp.Length - 1, 1);
                    }
                    alCoverMeasureRow = ExtractCsvSubStrings(temp);
                    if (alCoverMeasureRow.Count > 4)
                        if (alCoverMeasureRow[3].ToString().Length > 0)
                    {
                        siteId = alCoverMeasureRow[0].ToString();
                        if (siteId.Equals(uniqueSettingId))
                        {
                            swImportLogFile.WriteLine(temp);
                            string cursorA = alCoverMeasureRow[1].ToString();
                            plotId = cursorA.TrimStart(trimChar);
                            arlCoverMeasRecord.Clear();
                            arlCoverMeasRecord.Add("");                            // DR_RID. Auto-Number. Key value.
                            arlCoverMeasRecord.Add(rowNumber++.ToString("00000")); // DR_ROW. No blanks.
                            // DR_UID is taken from the parameter here; the match above makes it
                            // equal to field 0.
                            arlCoverMeasRecord.Add(uniqueSettingId);               // DR_UID
                            string siteIdCut = uniqueSettingId.Substring(0, uniqueSettingId.LastIndexOf('_'));
                            arlCoverMeasRecord.Add(siteIdCut);                     // DR_SID
                            arlCoverMeasRecord.Add(plotId);                        // DR_PID
                            arlCoverMeasRecord.Add("");                            // DR_TAG
                            arlCoverMeasRecord.Add("VEGCOV_DATA");                 // DR_PTYPE. No Blanks.
                            arlCoverMeasRecord.Add("COVER_BY_SPECIES");            // DR_STYPE. No Blanks.
                            arlCoverMeasRecord.Add("PLOT");
                            arlCoverMeasRecord.Add("");
                            arlCoverMeasRecord.Add("");
                            arlCoverMeasRecord.Add("");
                            arlCoverMeasRecord.Add("UNLOADED");                    // DR_ACTION
                            arlCoverMeasRecord.AddRange(alCoverMeasureRow.GetRange(0, alCoverMeasureRow.Count));
                            arlCoverMeasRecord.TrimToSize();
                            try
                            {
                                if (arlCoverMeasRecord.Count == dataFMd.arlVegMeasBySpeciesFlds.Count)
                                {
                                    DataRow dr = importDb.dtblCoverData.NewRow();
                                    newRow = dr;
                                    DataRow arlCovMsrRow = FillNewDataRow(dr, arlCoverMeasRecord, dataFMd.arlVegMeasBySpeciesFlds, importDbMd.sdctCoverDataXMap);
                                    newRow = arlCovMsrRow;
                                    // There is no layer lookup, so a row's LIFEFORM_CODE is
                                    // whatever its mapped source field held.
                                    if (busRules.VegMeasIsValid(arlCovMsrRow) != 0)
                                    {
                                        // LIFEFORM_CODE replaces LAYER in the key, so a species
                                        // with two layers but one lifeform counts as a duplicate
                                        // here.
                                        string[] rowFilter = new[]{
                                        "LIFEFORM_CODE = '", EscapeFilterValue(newRow["LIFEFORM_CODE"].ToString()),
                                         "' AND SPECIES_SYMBOL = '", EscapeFilterValue(newRow["SPECIES_SYMBOL"].ToString()),
                                         "' AND LIVE_DEAD = '", EscapeFilterValue(newRow["LIVE_DEAD"].ToString()),
                                         "' AND DR_STYPE = '", EscapeFilterValue(newRow["DR_STYPE"].ToString()),
                                         "' AND DR_SID = '", EscapeFilterValue(newRow["DR_SID"].ToString()),
                                         "' AND DR_PID = '", EscapeFilterValue(newRow["DR_PID"].ToString()),
                                         "'"};
                                        DataRow[] rows2 = importDb.dtblCoverData.Select(string.Concat(rowFilter));
                                        if (rows2.Length > 0)
                                        {
                                            returnCode = returnCode | 88888;
                                            const string args = "Duplicate values found in Cover by Species.";
                                            stringArray = new[] { args, "\nSetting = '", newRow["DR_SID"].ToString(),
                                            "'  Plot = '", newRow["DR_PID"].ToString(), "'\nPlease fix data and reload." };
                                            temp = String.Concat(stringArray);
                                            var response = System.Windows.Forms.MessageBox.Show(temp, "Duplicate Values in Veg Cover data.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                            throw new Exception(temp);
                                        }
                                        importDb.dtblCoverData.Rows.Add(newRow);
                                    }
                                }
                                else
                                {
                                    arlCoverMeasRecord[11] = "ERROR";
                                    tempArray = new[] { subName + ": PDR field count is incorrect!", " - Found ", Convert.ToString(arlCoverMeasRecord.Count), ", Expected ", Convert.ToString(dataFMd.arlVegMeasBySpeciesFlds.Count) };
                                    Trace.WriteLine(string.Concat(tempArray), ToString());
                                    returnCode = returnCode | 99;
                                }
                            }
                            catch (Exception ex)
                            {
                                Trace.WriteLine(subName + ":" + ex.Message, ToString());
                                outputWnd.AppendText(ex.Message + "\r\n");
                                if (returnCode == 88888)
                                {
                                    break;
                                }
                                returnCode = returnCode | 99;
                            }
                        }
                    }
                } // --- for (i...
            }
            catch (Exception ex)
            {
                Trace.WriteLine(subName + ":" + ex.Message, ToString());
                outputWnd.AppendText(ex.Message + "\r\n");
                returnCode = returnCode | 99;
            }
            return returnCode;
        }

        /// <summary>
        /// Plot selections for the vegetation cover design, tagged VEGCOV_DESIGN.
        /// </summary>
        private int VegPlotDesign(string uniqueSettingId)
        {
            return PlotDesign(dataFile.arlVegPlotDesign, "VEGCOV_DESIGN",uniqueSettingId);
        }
        /// <summary>
        /// Runs the vegetation design and reports 0 whatever SettingDesign returned.
        /// </summary>
        private int VegSettingDesign(string uniqueSettingId, int uniqueSettingIdIndex)
        {
            SettingDesign("VEGCOV_DESIGN", uniqueSettingId, uniqueSettingIdIndex);
            return 0;
        }
        /// <summary>
        /// Runs the setting date, plot history date and down woody checks and returns their OR.
        /// Only the down woody check blanks values and sets column errors, which feed ImportData's
        /// report; the other two only trace.
        /// </summary>
        private int ValidateImportData()
        {
            int returnCode;

            var returnCode2 = 0;
            returnCode = ValidateSettingData();
            if (returnCode != 0)
            {
                Trace.WriteLine("ExamsPC/PDR Setting Data has errors!");
                returnCode2 = returnCode;
            }
            // returnCode accumulates, so a failure in an earlier check also triggers the trace
            // message of every later check; a setting date error alone prints all three.
            returnCode = returnCode | ValidatePlotHistory();
            if (returnCode != 0)
            {
                Trace.WriteLine("ExamsPC/PDR Plot History Data has errors!");
                returnCode2 = returnCode2 | returnCode;
            }
            returnCode = returnCode | ValidateDownWoody();
            if (returnCode != 0)
            {
                Trace.WriteLine("ExamsPC/PDR Down Woody Data has errors!");
                returnCode2 = returnCode2 | returnCode;
            }
            return returnCode2;
        }
        /// <summary>
        /// Each SETTING_DATA row's MEASUREMENT_DATE must have two digits, a slash, two digits, a
        /// slash and four digits. The month must start with 0 or 1, the day with 0 to 3, and the
        /// year with 1 or 2. Only these digit ranges are checked, and a one-digit month or an empty
        /// value fails. Failures are traced and add 99, and rows get no column error.
        /// </summary>
        private int ValidateSettingData()
        {
            DataRow[] drs;
            int returnCode;

            const string subName = "ValidateSettingData";
            returnCode = 0;
            try
            {
                // Plot rows share this table and are excluded by DR_PTYPE.
                drs = (importDb.dtblSettingData.Select("DR_PTYPE = 'SETTING_DATA'"));
                for (int i2 = 0; i2 < drs.Length; ++i2)
                {
                    var siteId = Convert.ToString(drs[i2]["DR_UID"]);
                    // Convert.ToString turns DBNull into an empty string, which fails the pattern.
                    if (!Regex.IsMatch(Convert.ToString(drs[i2]["MEASUREMENT_DATE"]), "^[0-1][0-9]/[0-3][0-9]/[1-2][0-9]{3,3}$"))
                    {
                        const string subPart1 = "Setting: ,";
                        const string subPart2 = " Measurement Date is invalid.";
                        var args = String.Concat(subPart1, siteId, ", ", subPart2);
                        Trace.WriteLine(String.Concat(subName, " - VALIDATION ERROR: ", args), ToString());
                        returnCode = returnCode | 99;
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(subName + ":" + ex.Message, ToString());
                returnCode = returnCode | 99;
            }
            return returnCode;
        }
        /// <summary>
        /// Each PLOT_HISTORY row's HISTORY_DATE must be exactly four digits, between 1701 and 2100
        /// inclusive. Failures are traced with the site and plot and add 99; rows get no column
        /// error.
        /// </summary>
        private int ValidatePlotHistory()
        {
            string[] stringArray;
            DataRow[] drs;
            string args;

            const string subName = "ValidatePlotHistory";
            var returnCode = 0;
            try
            {
                drs = (importDb.dtblPlotHistory.Select("DR_PTYPE = 'PLOT_HISTORY'"));
                for (int i2 = 0; i2 < drs.Length; ++i2)
                {
                    string siteId = Convert.ToString(drs[i2]["DR_SID"]);
                    string plotId = Convert.ToString(drs[i2]["DR_PID"]);
                    var hisValue = Convert.ToString(drs[i2]["HISTORY_DATE"]);
                    // Three digits, letters or an empty value fail the pattern and reach the else
                    // branch.
                    if (Regex.IsMatch(hisValue, "^[0-9]{4,4}$"))
                    {
                        var temp = Convert.ToInt32(hisValue);
                        // 1700 fails and 1701 passes; 2100 passes and 2101 fails.
                        if (temp < 1701 || temp > 2100)
                        {
                            const string subPart3 = "Setting, ";
                            const string subPart4 = "  Plot:, ";
                            const string subPart5 = ", History Date is invalid.";
                            stringArray = new[] { subPart3, siteId, subPart4, plotId, subPart5 };
                            args = string.Concat(stringArray);
                            Trace.WriteLine(string.Concat(subName, " - VALIDATION ERROR: ", args), ToString());
                            returnCode = returnCode | 99;
                        }
                    }
                    else
                    {
                        const string subPart1 = "Setting, ";
                        const string subPart2 = "  Plot:, ";
                        const string subPart3 = ", History Date is invalid.";
                        stringArray = new[] { subPart1, siteId, subPart2, plotId, subPart3 };
                        args = String.Concat(stringArray);
                        Trace.WriteLine(String.Concat(subName, " - VALIDATION ERROR: ", args), ToString());
                        returnCode = returnCode | 99;
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(subName + ":" + ex.Message, ToString());
                returnCode = returnCode | 99;
            }
            return returnCode;
        }
        /// <summary>
        /// Tidies and checks the down woody rows. Piece length and end diameters of 0.001 or less
        /// are cleared in BROWNS size class rows and PIECE rows. PHOTO rows where exactly one of
        /// weight and volume is 0.0 get a column error. BROWNS criteria rows of the down woody
        /// design must carry fixed size class limits for their DR_TAG. The column errors make the
        /// tables report HasErrors to ImportData.
        /// </summary>
        private int ValidateDownWoody()
        {
            DataRow[] drs;
            int returnCode;
            string tempMsg;
            double temp;

            const string subName = "ValidateDownWoody";
            returnCode = 0;
            try
            {
                tempMsg = "Required value is missing.";
                // Sequence 4 selects the BROWNS size class rows that DnwdyMeas writes after the
                // three count slots.
                drs = (importDb.dtblDnwdyMeas.Select("DR_PTYPE = 'DNWDY_DATA'" + " AND DR_STYPE = 'BROWNS' AND DR_SEQUENCE = '4'"));
                for (var i = 0; i < drs.Length; ++i)
                {
                    // TryParse with a null provider uses the current culture. An empty or
                    // non-numeric value leaves temp at 0, so it is cleared too. Example: 0.0005
                    // and an empty string both become empty, while 0.5 stays.
                    Double.TryParse(Convert.ToString(drs[i]["PIECE_LENGTH"]), System.Globalization.NumberStyles.Float, null, out temp);
                    if (temp <= 0.001)
                    {
                        drs[i]["PIECE_LENGTH"] = "";
                    }
                    Double.TryParse(Convert.ToString(drs[i]["DIAMETER_SMALL_END"]), System.Globalization.NumberStyles.Float, null, out temp);
                    if (temp <= 0.001)
                    {
                        drs[i]["DIAMETER_SMALL_END"] = "";
                    }
                    Double.TryParse(Convert.ToString(drs[i]["DIAMETER_LARGE_END"]), System.Globalization.NumberStyles.Float, null, out temp);
                    if (temp <= 0.001)
                    {
                        drs[i]["DIAMETER_LARGE_END"] = "";
                    }
                }
                tempMsg = "Required value is missing.";
                // The comparison with '0' leaves out the PIECE header rows, which are written with
                // sequence 0.
                drs = (importDb.dtblDnwdyMeas.Select("DR_PTYPE = 'DNWDY_DATA'" + " AND DR_STYPE = 'PIECE' AND DR_SEQUENCE > '0'"));
                for (var i = 0; i < drs.Length; ++i)
                {
                    Double.TryParse(Convert.ToString(drs[i]["PIECE_LENGTH"]), System.Globalization.NumberStyles.Float, null, out temp);
                    if (temp <= 0.001)
                    {
                        drs[i]["PIECE_LENGTH"] = "";
                    }
                    Double.TryParse(Convert.ToString(drs[i]["DIAMETER_SMALL_END"]), System.Globalization.NumberStyles.Float, null, out temp);
                    if (temp <= 0.001)
                    {
                        drs[i]["DIAMETER_SMALL_END"] = "";
                    }
                    Double.TryParse(Convert.ToString(drs[i]["DIAMETER_LARGE_END"]), System.Globalization.NumberStyles.Float, null, out temp);
                    if (temp <= 0.001)
                    {
                        drs[i]["DIAMETER_LARGE_END"] = "";
                    }
                }
                // Validate PHOTOs have Weight or Volume
                tempMsg = "Invalid value.";
                // Sequence above 0 skips the PHOTO header row and keeps only the weight and volume
                // pairs.
                drs = (importDb.dtblDnwdyMeas.Select("DR_PTYPE = 'DNWDY_DATA'" + " AND DR_STYPE = 'PHOTO' AND DR_SEQUENCE > '0'"));
                for (var i2 = 0; i2 < drs.Length; ++i2)
                {
                    tempMsg = "Invalid value.";
                        // Exactly one of the two being the string 0.0 is an error on that column;
                        // both 0.0, or neither, passes.
                        if (Convert.ToString(drs[i2]["WEIGHT"]).Equals("0.0") &&
                            !Convert.ToString(drs[i2]["VOLUME"]).Equals("0.0"))
                        {
                            drs[i2].SetColumnError("WEIGHT", string.Concat(tempMsg));
                            returnCode = returnCode | 99;
                        }
                        else if (!Convert.ToString(drs[i2]["WEIGHT"]).Equals("0.0") &&
                            Convert.ToString(drs[i2]["VOLUME"]).Equals("0.0"))
                        {
                            drs[i2].SetColumnError("VOLUME", string.Concat(tempMsg));
                            returnCode = returnCode | 99;
                        }
                } // for i2
                // Make sure that the cut off values are properly set.
                drs = importDb.dtblDnwdyMeas.Select("");
                // Only the criteria rows of BROWNS designs are checked; design rows and other fuel
                // kinds are not.
                drs = importDb.dtblSettingDesign.Select("DR_PTYPE = 'DNWDY_DESIGN'" +
                " AND DR_STYPE = 'BROWNS' AND DR_AFFINITY = 'CRITERIA' AND DR_SEQUENCE > '0'");
                for (int i2 = 0; i2 < drs.Length; ++i2)
                {
                    // DR_TAG is the design number SettingDesign assigned. Designs 1 to 4 of a
                    // BROWNS design must use these exact strings, so 0.010 instead of 0.01 fails.
                    // Design 4 checks only the minimum.
                    if (Convert.ToString(drs[i2]["DR_TAG"]).Equals("1")) // 1 Hr
                        if(!Convert.ToString(drs[i2]["SUBPOP_MIN_VALUE"]).Equals("0.01") || !Convert.ToString(drs[i2]["SUBPOP_MAX_VALUE"]).Equals("0.24"))
                        {
                            tempMsg = "(1Hr Fuels) Invalid Selection Criteria Min or Max.";
                            drs[i2].SetColumnError("SUBPOP_VARIABLE", string.Concat(tempMsg));
                            returnCode = returnCode | 99;
                            continue;
                        }
                    if (Convert.ToString(drs[i2]["DR_TAG"]).Equals("2")) // 10 Hr
                        if (!Convert.ToString(drs[i2]["SUBPOP_MIN_VALUE"]).Equals("0.25") || !Convert.ToString(drs[i2]["SUBPOP_MAX_VALUE"]).Equals("0.99"))
                        {
                            tempMsg = "(10Hr Fuels) Invalid Selection Criteria Min or Max.";
                            drs[i2].SetColumnError("SUBPOP_VARIABLE", string.Concat(tempMsg));
                            returnCode = returnCode | 99;
                            continue;
                        }
                    if (Convert.ToString(drs[i2]["DR_TAG"]).Equals("3")) // 100 Hr
                        if (!Convert.ToString(drs[i2]["SUBPOP_MIN_VALUE"]).Equals("1.00") || !Convert.ToString(drs[i2]["SUBPOP_MAX_VALUE"]).Equals("2.99"))
                        {
                            tempMsg = "(100Hr Fuels) Invalid Selection Criteria Min or Max.";
                            drs[i2].SetColumnError("SUBPOP_VARIABLE", string.Concat(tempMsg));
                            returnCode = returnCode | 99;
                            continue;
                        }
                    // The continue after each error means a row gets at most one error message
                    // here.
                    if (Convert.ToString(drs[i2]["DR_TAG"]).Equals("4")) // 1000 Hr
                        if (!Convert.ToString(drs[i2]["SUBPOP_MIN_VALUE"]).Equals("3.00"))
                        {
                            tempMsg = "(1000Hr Fuels) Invalid Selection Criteria Min or Max.";
                            drs[i2].SetColumnError("SUBPOP_VARIABLE", string.Concat(tempMsg));
                            returnCode = returnCode | 99;
                            continue;
                        }
                }
                drs = importDb.dtblSettingDesign.Select("");
            }
            catch (Exception ex)
            {
                Trace.WriteLine(subName + ":" + ex.Message, ToString());
                returnCode = returnCode | 99;
            }
            return returnCode;
        }
        /// <summary>
        /// Adds a FIRE_INFORMATION row for each fire information line whose field 0 equals an entry
        /// of uniqueFireIdList exactly. Fields 0 to 5 follow the 13-value header, so every line
        /// needs six fields. A shorter or empty line throws, and the outer catch ends the scan with
        /// 99.
        /// </summary>
        private int FireInformation(ArrayList uniqueFireIdList)
        {
            ArrayList alFireInformationRow;
            ArrayList alFireInformation;
            string[] stringArray;
            string temp;
            string cursorA;
            int returnCode;
            int i;
            var rowNumber = 0;
            const string subName = "FireInformation";

            string tempFireID;
            string fireName;
            string startYear;
            string startMonth;
            string startDate;
            string endYear;

            returnCode = 0;
            alFireInformation = new ArrayList();
            try
            {
                // Every line is read and split before the id test, so a short line stops the scan
                // even when its fire is not selected.
                for (i = 0; i < dataFile.arlFireInformation.Count; ++i)
                {
                    cursorA = dataFile.arlFireInformation[i].ToString();
                    temp = ConvertSsvToCsv(cursorA);
                    if (temp.Substring(temp.Length - 1, 1).Equals(","))
                    {
                        temp = temp.Remove(temp.Length - 1, 1);
                    }
                    alFireInformationRow = ExtractCsvSubStrings(temp);

                    tempFireID = alFireInformationRow[0].ToString();
                    fireName = alFireInformationRow[1].ToString();
                    startYear = alFireInformationRow[2].ToString();
                    startMonth = alFireInformationRow[3].ToString();
                    startDate = alFireInformationRow[4].ToString();
                    endYear = alFireInformationRow[5].ToString();
                    // ArrayList.Contains compares whole values, unlike FireListContains, which
                    // observations use.
                    if (uniqueFireIdList.Contains(tempFireID))
                    {
                        alFireInformation.Clear();
                        alFireInformation.Add("");                            // DR_RID. Auto-Number. Key value.
                        alFireInformation.Add(rowNumber++.ToString("00000")); // DR_ROW. No Blanks.
                        alFireInformation.Add("");                            // DR_UID
                        alFireInformation.Add("");                            // DR_SID
                        alFireInformation.Add("");                            // DR_PID
                        alFireInformation.Add("");                            // DR_TAG
                        alFireInformation.Add("FIRE_INFORMATION");            // DR_PTYPE. No Blanks.
                        alFireInformation.Add("");
                        alFireInformation.Add("");
                        alFireInformation.Add("");
                        alFireInformation.Add("");
                        alFireInformation.Add("");
                        alFireInformation.Add("UNLOADED");                    // DR_ACTION
                        alFireInformation.Add(tempFireID);
                        alFireInformation.Add(fireName);
                        alFireInformation.Add(startYear);
                        alFireInformation.Add(startMonth);
                        alFireInformation.Add(startDate);
                        alFireInformation.Add(endYear);
                        try
                        {
                            if (alFireInformation.Count == dataFMd.arlFireInformationFlds.Count)
                            {
                                DataRow dr = importDb.dtblFireInformation.NewRow();
                                newRow = dr;
                                DataRow newDataRow = FillNewDataRow(dr, alFireInformation, dataFMd.arlFireInformationFlds, importDbMd.sdctFireInformationXMap);
                                newRow = newDataRow;
                                importDb.dtblFireInformation.Rows.Add(newDataRow);
                            }
                            else
                            {
                                stringArray = new []{subName + ": PDR field count is incorrect!", " - Found ", Convert.ToString(alFireInformation.Count), ", Expected ", Convert.ToString(dataFMd.arlFireInformationFlds.Count)};
                                Trace.WriteLine(string.Concat(stringArray), ToString());
                                returnCode = returnCode | 99;
                            }
                        }
                        catch (Exception ex)
                        {
                            Trace.WriteLine(subName + ":" + ex.Message, ToString());
                            outputWnd.AppendText(ex.Message + "\r\n");
                            returnCode = returnCode | 99;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(subName + ":" + ex.Message, ToString());
                returnCode = returnCode | 99;
            }
            return returnCode;
        }

        /// <summary>
        /// Builds one FIRE_OBSERVATION row for each observation line whose fire, observation and
        /// history ids all pass FireListContains. For each such line, the first site information,
        /// behavior, weather and fuels lines carrying the same three ids supply 9, 13, 10 and 17
        /// values, and a missing section gives blanks. The row is 18 values plus those 49, 67 in
        /// all, and must match arlFireObservationFlds.
        /// </summary>
        private int FireObservation(ArrayList uniqueFireIdList)
        {
            ArrayList alFireObservationRow;
            ArrayList alSiteInformation;
            ArrayList alBehavior;
            ArrayList alWeather;
            ArrayList alFuels;
            ArrayList alFireObservation;
            string[] stringArray;
            string[] siteInfoValues = new string[9];
            string[] behaviorValues = new string[13];
            string[] weatherValues = new string[10];
            string[] fuelsValues = new string[17];
            string temp;
            string cursorA;
            string dateTimeValue;
            string tempFireId;
            string tempObservationid;
            string tempHistoryid;
            string eventDate;
            string fireObservationNotes;
            bool found;
            var rowNumber = 0;
            int returnCode;
            int idx;
            int k;
            const string subName = "FireObservation";

            alSiteInformation = new ArrayList();
            alBehavior = new ArrayList();
            alWeather = new ArrayList();
            alFuels = new ArrayList();
            alFireObservation = new ArrayList();
            returnCode = 0;
            try
            {
                for (idx = 0; idx < dataFile.arlFireObservation.Count; ++idx)
                {
                    cursorA = dataFile.arlFireObservation[idx].ToString();
                    temp = ConvertSsvToCsv(cursorA);
                    if (temp.Substring(temp.Length - 1, 1).Equals(","))
                    {
                        temp = temp.Remove(temp.Length - 1, 1);
                    }
                    alFireObservationRow = ExtractCsvSubStrings(temp);
                    tempFireId = alFireObservationRow[0].ToString();
                    tempObservationid = alFireObservationRow[1].ToString();
                    tempHistoryid = alFireObservationRow[2].ToString();
                    eventDate = alFireObservationRow[3].ToString();
                    fireObservationNotes = alFireObservationRow[4].ToString();

                    // Check for required
                    if (FireListContains(tempFireId, uniqueFireIdList) &&
                        FireListContains(tempObservationid, uniqueFireIdList) &&
                        FireListContains(tempHistoryid, uniqueFireIdList) )
                    {
                        // Site Information
                        found = false;
                        // The scan stops at the first matching line; any later line with the same
                        // three ids is ignored.
                        for (var i = 0; i < dataFile.arlFireObservationSiteInfo.Count; i++)
                        {
                            cursorA = dataFile.arlFireObservationSiteInfo[i].ToString();
                            temp = ConvertSsvToCsv(cursorA);
                            if (temp.Substring(temp.Length - 1, 1).Equals(","))
                            {
                                temp = temp.Remove(temp.Length - 1, 1);
                            }
                            alSiteInformation = ExtractCsvSubStrings(temp);
                            // More than 7 fields guarantees index 7, the last one read.
                            if (alSiteInformation.Count > 7 && alSiteInformation[0].ToString() == tempFireId
                                && alSiteInformation[1].ToString() == tempObservationid && alSiteInformation[2].ToString() == tempHistoryid)
                            {
                                found = true;
                                break;
                            }
                        }
                        // Blanks are restored for every observation, so a missing section does not
                        // reuse the previous observation's values.
                        for (k = 0; k < siteInfoValues.Length; k++)
                        {
                            siteInfoValues[k] = "";
                        }
                        if (found)
                        {
                            siteInfoValues[0] = alSiteInformation[3].ToString();
                            siteInfoValues[1] = alSiteInformation[4].ToString();
                            siteInfoValues[2] = alSiteInformation[5].ToString();
                            dateTimeValue = alSiteInformation[6].ToString();
                            if (dateTimeValue != string.Empty)
                            {
                                // Date-time values are split at their first and last blank, and
                                // those blanks come from '+' in the source line. x y z gives x, y
                                // and z, and x y w z gives x, "y w" and z. A value with fewer than
                                // two blanks makes Substring throw, and the outer catch ends the
                                // whole scan with 99.
                                siteInfoValues[3] = dateTimeValue.Substring(0, dateTimeValue.IndexOf(' '));
                                siteInfoValues[4] = dateTimeValue.Substring(dateTimeValue.IndexOf(' ') + 1, dateTimeValue.LastIndexOf(' ') - dateTimeValue.IndexOf(' ') - 1);
                                siteInfoValues[5] = dateTimeValue.Substring(dateTimeValue.LastIndexOf(' ') + 1);
                            }
                            dateTimeValue = alSiteInformation[7].ToString();
                            if (dateTimeValue != string.Empty)
                            {
                                siteInfoValues[6] = dateTimeValue.Substring(0, dateTimeValue.IndexOf(' '));
                                siteInfoValues[7] = dateTimeValue.Substring(dateTimeValue.IndexOf(' ') + 1, dateTimeValue.LastIndexOf(' ') - dateTimeValue.IndexOf(' ') - 1);
                                siteInfoValues[8] = dateTimeValue.Substring(dateTimeValue.LastIndexOf(' ') + 1);
                            }
                        }

                        // Behavior
                        found = false;
                        for (var i = 0; i < dataFile.arlFireObservationBehavior.Count; i++)
                        {
                            cursorA = dataFile.arlFireObservationBehavior[i].ToString();
                            temp = ConvertSsvToCsv(cursorA);
                            if (temp.Substring(temp.Length - 1, 1).Equals(","))
                            {
                                temp = temp.Remove(temp.Length - 1, 1);
                            }
                            alBehavior = ExtractCsvSubStrings(temp);
                            // More than 15 fields covers indexes 3 to 15, the 13 values read.
                            if (alBehavior.Count > 15 && alBehavior[0].ToString() == tempFireId
                                && alBehavior[1].ToString() == tempObservationid && alBehavior[2].ToString() == tempHistoryid)
                            {
                                found = true;
                                break;
                            }
                        }
                        for (k = 0; k < behaviorValues.Length; k++)
                        {
                            // When no line matched, alBehavior holds the last line scanned, so
                            // found alone decides whether it is read.
                            behaviorValues[k] = found ? alBehavior[3 + k].ToString() : "";
                        }

                        // Weather
                        found = false;
                        for (var i = 0; i < dataFile.arlFireObservationWeather.Count; i++)
                        {
                            cursorA = dataFile.arlFireObservationWeather[i].ToString();
                            temp = ConvertSsvToCsv(cursorA);
                            if (temp.Substring(temp.Length - 1, 1).Equals(","))
                            {
                                temp = temp.Remove(temp.Length - 1, 1);
                            }
                            alWeather = ExtractCsvSubStrings(temp);
                            // More than 12 fields covers indexes 3 to 12, the 10 values read.
                            if (alWeather.Count > 12 && alWeather[0].ToString() == tempFireId
                                && alWeather[1].ToString() == tempObservationid && alWeather[2].ToString() == tempHistoryid)
                            {
                                found = true;
                                break;
                            }
                        }
                        for (k = 0; k < weatherValues.Length; k++)
                        {
                            weatherValues[k] = found ? alWeather[3 + k].ToString() : "";
                        }

                        // Fuels
                        found = false;
                        for (var i = 0; i < dataFile.arlFireObservationFuels.Count; i++)
                        {
                            cursorA = dataFile.arlFireObservationFuels[i].ToString();
                            temp = ConvertSsvToCsv(cursorA);
                            if (temp.Substring(temp.Length - 1, 1).Equals(","))
                            {
                                temp = temp.Remove(temp.Length - 1, 1);
                            }
                            alFuels = ExtractCsvSubStrings(temp);
                            // More than 19 fields covers indexes 3 to 19, the 17 values read.
                            if (alFuels.Count > 19 && alFuels[0].ToString() == tempFireId
                                && alFuels[1].ToString() == tempObservationid && alFuels[2].ToString() == tempHistoryid)
                            {
                                found = true;
                                break;
                            }
                        }
                        for (k = 0; k < fuelsValues.Length; k++)
                        {
                            fuelsValues[k] = found ? alFuels[3 + k].ToString() : "";
                        }

                        // The record keeps the section order site information, behavior, weather,
                        // fuels, which must match the order of arlFireObservationFlds.
                        alFireObservation.Clear();
                        alFireObservation.Add("");                            // DR_RID. Auto-Number. Key value.
                        alFireObservation.Add(rowNumber++.ToString("00000")); // DR_ROW. No Blanks.
                        alFireObservation.Add("");                            // DR_UID
                        alFireObservation.Add("");                            // DR_SID
                        alFireObservation.Add("");                            // DR_PID
                        alFireObservation.Add("");                            // DR_TAG
                        alFireObservation.Add("FIRE_OBSERVATION");            // DR_PTYPE. No Blanks.
                        alFireObservation.Add("");
                        alFireObservation.Add("");
                        alFireObservation.Add("");
                        alFireObservation.Add("");
                        alFireObservation.Add("");
                        alFireObservation.Add("UNLOADED");                    // DR_ACTION
                        alFireObservation.Add(tempFireId);
                        alFireObservation.Add(tempObservationid);
                        alFireObservation.Add(tempHistoryid);
                        alFireObservation.Add(eventDate);
                        alFireObservation.Add(fireObservationNotes);
                        alFireObservation.AddRange(siteInfoValues);
                        alFireObservation.AddRange(behaviorValues);
                        alFireObservation.AddRange(weatherValues);
                        alFireObservation.AddRange(fuelsValues);
                        try
                        {
                            // A count mismatch is traced and adds 99; the observation is not
                            // added.
                            if (alFireObservation.Count == dataFMd.arlFireObservationFlds.Count)
                            {
                                DataRow dr = importDb.dtblFireObservation.NewRow();
                                newRow = dr;
                                DataRow newDataRow = FillNewDataRow(dr, alFireObservation, dataFMd.arlFireObservationFlds, importDbMd.sdctFireObservationXMap);
                                newRow = newDataRow;
                                importDb.dtblFireObservation.Rows.Add(newDataRow);
                            }
                            else
                            {
                                stringArray = new[] { subName + ": PDR field count is incorrect!", " - Found ", Convert.ToString(alFireObservation.Count), ", Expected ", Convert.ToString(dataFMd.arlFireObservationFlds.Count) };
                                Trace.WriteLine(string.Concat(stringArray), ToString());
                                returnCode = returnCode | 99;
                            }
                        }
                        catch (Exception ex)
                        {
                            Trace.WriteLine(subName + ":" + ex.Message, ToString());
                            outputWnd.AppendText(ex.Message + "\r\n");
                            returnCode = returnCode | 99;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(subName + ":" + ex.Message, ToString());
                returnCode = returnCode | 99;
            }
            return returnCode;
        }

        /// <summary>
        /// True when any entry contains ID as a substring, not only when an entry equals it.
        /// Example: with an entry F123, both F12 and 123 are found, and an empty ID is found in any
        /// non-empty list. The three ids of one observation may each match a different entry.
        /// </summary>
        private bool FireListContains(string ID, ArrayList uniqueFireIdList)
        {
            var rVal = false;
            for (var i = 0; i < uniqueFireIdList.Count; i++)
            {
                // The scan stops at the first containing entry; an empty list gives false.
                if (uniqueFireIdList[i].ToString().Contains(ID))
                {
                    rVal = true;
                    break;
                }
            }
            return rVal;
        }

        /// <summary>
        /// Releases nothing itself. The import methods close the log writer, and ImportData
        /// disposes the data file.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Suppresses finalization, following the standard dispose pattern.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
