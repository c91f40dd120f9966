/*
 * Builds plain-text report files from imported data. A caller first sets version strings, then
 * calls CreateDataReport for settings and their plots or CreateFireReport for fire data. Each
 * entry point deletes any existing report file, runs the matching import on dataFileImport, opens
 * the file through dataRpt, writes its sections and closes the file. Almost every section writer
 * follows one pattern: select rows from a table on dataFileImport.importDb by DR_PTYPE, DR_UID and
 * often DR_PID, and if any match, write a title, a header and values laid out by lists and maps
 * held in dataRptMd. Writers return int codes that callers merge with bitwise OR, so 0 means every
 * merged step succeeded, and 9999 or 999 marks a caught exception or rejected input. Progress goes
 * to the TextBox given at construction and to Trace.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;


namespace ExamsDataReport
{
    /// <summary>
    /// The importer, the report writer and the layout metadata are each created once in the
    /// constructor and reused by every call to CreateDataReport and CreateFireReport, so state left
    /// on them by one report is still there for the next.
    /// </summary>
    public class DataReportManager : IDisposable
    {

        public Plots_by_Sample_Class plotsPerSample;
        /// <summary>
        /// Public field; every section method reads the DataTables on its importDb only after
        /// ImportData or ImportFireData has run in the same Create call, so the order import, then
        /// write must be kept.
        /// </summary>
        public RalteNex.DataFileImport dataFileImport;
        /// <summary>
        /// AppendText is a WinForms control call, so the Create methods that write to it need to
        /// run on the thread that owns this TextBox.
        /// </summary>
        private TextBox outputWnd;               // Reference to the TextBox control to echo events

        private ArrayList arlOperationErrorList;  // Error msg dispaly options for saving operation

        /// <summary>
        /// Report writer; the section methods call its Write methods only between
        /// CreateDataReportFile and CloseDataReportFile inside the two Create methods, so calling a
        /// section method outside that window has no open file to write to.
        /// </summary>
        private DataReport dataRpt;
        /// <summary>
        /// Layout source for every section: each WriteDataValue call passes a header field list, a
        /// value format list, a justify list and a map from here, and the matching WriteDataHeader
        /// call passes the same field list, so the lists of one section have to be changed
        /// together.
        /// </summary>
        private DataReportMetadata dataRptMd;

        /// <summary>
        /// Version strings stay null until their setters run; CreateDataReport forwards loader,
        /// xsd, db and collector versions to the importer and applicationVersion to the writer each
        /// time it runs.
        /// </summary>
        private string applicationVersion;
        private string loaderVersion;
        private string dbVersion;
        private string xsdVersion;
        private string collectorVersion;
        private string dataFileVersion;

        private string currentDataReportPath;
        private string currentImportDataPath;

        /// <summary>
        /// Hands the same TextBox to the importer and to the writer, so all three objects echo into
        /// one window.
        /// </summary>
        public DataReportManager(TextBox parentEventDisplay)
        {
            outputWnd = parentEventDisplay; // Assign the local instance to the publicly-scoped one           

            dataFileImport = new RalteNex.DataFileImport(parentEventDisplay);
            dataRptMd = new DataReportMetadata();
            // Must run before any Create call, because every section method reads its layout lists
            // from dataRptMd.
            dataRptMd.InitializeDataReportMetadata();

            dataRpt = new DataReport(parentEventDisplay);

            currentDataReportPath = string.Empty;
            currentImportDataPath = string.Empty;

            arlOperationErrorList = new ArrayList();
        }


        /// <summary>
        /// Set application version information
        /// </summary>
        public void set_ApplicationVersion(string ApplicationVersion)
        {
            // Only stored here; it reaches the writer through set_ApplicationVersion when the next
            // CreateDataReport starts writing.
            applicationVersion = ApplicationVersion;
        }
        /// <summary>
        /// Loader, xsd, db and collector versions are copied to dataFileImport at the start of each
        /// CreateDataReport rather than here, so changing one between two reports takes effect on
        /// the next call.
        /// </summary>
        public void set_LoaderVersion(string LoaderVersion)
        {
            loaderVersion = LoaderVersion;
        }
        public void set_DbVersion(string DbVersion)
        {
            dbVersion = DbVersion;
        }
        public void set_XsdVersion(string XsdVersion)
        {
            xsdVersion = XsdVersion;
        }
        public void set_CollectorVersion(string CollectorVersion)
        {
            collectorVersion = CollectorVersion;
        }
        public void set_DataFileVersion(string DataFileVersion)
        {
            dataFileVersion = DataFileVersion;
        }


        /// <summary>
        /// Imports the data file and writes the data report for the selected settings.
        /// </summary>
        /// <param name="importDataPath"></param>
        /// <param name="dataReportPath"></param>
        /// <param name="uniqueSettingIdList"></param>
        /// <returns></returns>
        public int CreateDataReport(string importDataPath, string dataReportPath,
                                    ArrayList uniqueSettingIdList)
        {
            // Codes are merged with bitwise OR, so the result flags failure but does not count it:
            // 0 | 9999 | 0 gives 9999, and two failures 9999 | 9999 still give 9999; a 999 from
            // DnwdyMeas ORed with 9999 gives yet another nonzero pattern.
            int rc = 0;
            String methodName = "CreateDataReport";

            string settingId;
            string plotId;

            DataRow[] dataRows;

            //-------------------------------------------------------------------
            // Check for and remove existing data report file
            //-------------------------------------------------------------------
            if (File.Exists(dataReportPath))
            {
                // The old report is deleted before the null check, so a call with a null
                // importDataPath still removes an existing file at dataReportPath; File.Exists
                // returns false for a null path, so a null dataReportPath skips the delete without
                // throwing.
                File.Delete(dataReportPath);
            }

            // Both paths must be non-null, otherwise nothing is imported and 9999 is returned;
            // uniqueSettingIdList itself is not null-checked here.
            if ((importDataPath != null) &&
                (dataReportPath != null))
            {
                // Advise the user we are starting the import process
                outputWnd.AppendText("Converting Exams software data from: " + importDataPath + "\r\n");
                outputWnd.AppendText("Please wait ...\r\n");
                // Trace gets the same text, so the start of the run is logged even where the
                // window is not being watched.
                Trace.WriteLine("Converting Exams software data from: " + importDataPath + "");

                //-------------------------------------------------------------------
                // Convert Import file (*.accdb) to .txt report
                //-------------------------------------------------------------------                
                dataFileImport.set_LoaderVersion(loaderVersion);
                // The version values are pushed to the importer right before ImportData on every
                // call, so it holds the values current at this call.
                dataFileImport.set_XsdVersion(xsdVersion);
                dataFileImport.set_DbVersion(dbVersion);
                dataFileImport.set_CollectorVersion(collectorVersion);

                // ImportData gets the same setting list that drives the loop below; on a nonzero
                // return no report file is opened and that code is returned unchanged, and since
                // the old file was already deleted the target path is left without a report.
                rc = dataFileImport.ImportData(importDataPath, uniqueSettingIdList);
                if (rc != 0)
                {
                    outputWnd.AppendText("Conversion failed." + "\r\n");
                    // Trace.WriteLine(message, category) uses this object's ToString as the
                    // category; with no override in this class that is the type name.
                    Trace.WriteLine("Conversion failed.", ToString());
                }
                else
                {
                    // At this point all data should be in the dbase and ready to process for report file
                    if (uniqueSettingIdList.Count > 0)
                    {
                        // Reached only when the list has entries; an empty list after a successful
                        // import writes no file at all and returns 0.
                        outputWnd.AppendText("Creating data report..." + "\r\n");
                        Trace.WriteLine("Creating data report...");

                        //-------------------------------------------------------------------
                        // Create data text file and write report data 
                        //-------------------------------------------------------------------                        
                        dataRpt.set_ApplicationVersion(applicationVersion);

                        // The open result seeds rc, and the section writers below still run even
                        // if it is nonzero, each ORing in its own code.
                        rc = dataRpt.CreateDataReportFile(importDataPath, dataReportPath);

                        // Per setting, sections come in a fixed order: setting data, remarks,
                        // stand damage, species interest, design criteria, then the plot sections;
                        // each helper catches its own exceptions and returns a code, so one
                        // failing section does not stop the later ones.
                        for (int ict = 0; ict < uniqueSettingIdList.Count; ict++)
                        {
                            // ToString turns each stored list entry into the id used in every row
                            // filter; an entry whose string form does not match DR_UID in the
                            // tables simply selects no rows, and that setting is skipped without
                            // error.
                            settingId = uniqueSettingIdList[ict].ToString();

                            rc = rc | Setting(settingId);
                            rc = rc | SettingRemarks(settingId);
                            rc = rc | StandDamage(settingId);
                            rc = rc | SpeciesMgtInt(settingId);
                            rc = rc | DesignCriteria(settingId);

                            try
                            {
                                // Plot ids come from the PLOT_DATA rows of the setting table; no
                                // sort string is given, so plots are written in the table's
                                // default row order.
                                dataRows = dataFileImport.importDb.dtblSettingData.Select
                                                                    ("DR_PTYPE = 'PLOT_DATA'" +
                                                                     " AND DR_UID = '" + settingId + "'");

                                for (int ict2 = 0; ict2 < dataRows.Length; ict2++)
                                {
                                    // For each plot, nine sections follow in this order; each
                                    // checks its own table and writes nothing when the plot has no
                                    // rows there.
                                    plotId = dataRows[ict2]["DR_PID"].ToString();
                                    rc = rc | PlotMeas(settingId, plotId);
                                    rc = rc | PlotHistory(settingId, plotId);
                                    rc = rc | TreeMeas(settingId, plotId);
                                    rc = rc | TreeRemarks(settingId, plotId);
                                    rc = rc | TreeDamage(settingId, plotId);
                                    rc = rc | VegMeas(settingId, plotId);
                                    rc = rc | SfcMeas(settingId, plotId);
                                    rc = rc | DnwdyMeas(settingId, plotId);
                                    rc = rc | WitnessTree(settingId, plotId);
                                }
                            }
                            catch (Exception e)
                            {
                                // An exception here, such as a bad filter expression, ends this
                                // setting's plot sections, but the outer loop still moves on to
                                // the next setting.
                                Trace.WriteLine(methodName + ":" + e.Message, ToString());
                                rc = rc | 9999;
                            }
                        }
                        // Runs once after every setting has been written, so the PLOTS BY SAMPLE
                        // DESIGN table sits after all setting sections and before the file is
                        // closed; its return code is not merged into rc.
                        PlotsBySample(uniqueSettingIdList);
                        // Close runs even after earlier failures, and its own code joins rc.
                        rc = rc | dataRpt.CloseDataReportFile();
                    }
                    else
                    {
                        outputWnd.AppendText("No SettingIds are selected to process!" + "\r\n");
                        Trace.WriteLine("No SettingIds are selected to process!", ToString());
                    }
                }
            }
            else
            {
                Trace.WriteLine("Invalid string object", methodName);
                // Set rather than ORed, since no step has run yet at this point.
                rc = 9999;
            }

            return rc;
        }
        /// <summary>
        /// Imports the fire data file and writes the fire report.
        /// </summary>
        /// <param name="importDataPath"></param>
        /// <param name="dataReportPath"></param>
        /// <param name="uniqueSettingIdList"></param>
        /// <returns></returns>
        public int CreateFireReport(string importDataPath, string dataReportPath,
                                    ArrayList uniqueSettingIdList)
        {
            // Follows the same delete, null check and import-then-write flow as CreateDataReport,
            // but uses ImportFireData and writes one FireInformation body; the setting list is
            // only passed to the import, and the version setters are not called here.
            int rc = 0;
            String methodName = "CreateFireReport";
        
            //-------------------------------------------------------------------
            // Check for and remove existing data report file
            //-------------------------------------------------------------------
            if (File.Exists(dataReportPath))
            {
                File.Delete(dataReportPath);
            }

            if ((importDataPath != null) &&
                (dataReportPath != null))
            {
                // Advise the user we are starting the import process
                outputWnd.AppendText("Converting Exams software data from: " + importDataPath + "\r\n");
                outputWnd.AppendText("Please wait ...\r\n");
                Trace.WriteLine("Converting Exams software data from: " + importDataPath + "");

                //-------------------------------------------------------------------
                // Convert Import file (*.accdb) to .txt report
                //-------------------------------------------------------------------                
                rc = dataFileImport.ImportFireData(importDataPath, uniqueSettingIdList);
                if (rc != 0)
                {
                    outputWnd.AppendText("Conversion failed." + "\r\n");
                    Trace.WriteLine("Conversion failed.", ToString());
                }
                else
                {
                    // FireInformation has no try/catch and returns 0, so write failures inside it
                    // never show in rc; an exception it throws leaves this method, which has no
                    // catch either, before CloseDataReportFile runs.
                    rc = dataRpt.CreateDataReportFile(importDataPath, dataReportPath);
                    
                    rc = rc | FireInformation();
                    rc = rc | dataRpt.CloseDataReportFile();
                }
            }
            else
            {
                Trace.WriteLine("Invalid string object", methodName);
                rc = 9999;
            }

            return rc;
        }

        /// <summary>
        /// Setting 
        /// </summary>
        /// <param name="thisUniqueSettingId"></param>
        /// <returns></returns>
        private int Setting(string thisUniqueSettingId)
        {
            int rc = 0;
            
            DataRow[] dataRowsSettingData;
            string sectionTitle;
            string dataTitle;
            String methodName = "Setting";

            try
            {
                // The SETTING_DATA rows for this id; all three field groups below get this same
                // array, so each group lays out different fields of the same rows.
                dataRowsSettingData = dataFileImport.importDb.dtblSettingData.Select("DR_PTYPE = 'SETTING_DATA'" +
                                                                                     " AND DR_UID = '" +
                                                                                     thisUniqueSettingId + "'");
                // With no matching rows nothing is written for the setting, not even the separator
                // rule, and 0 is returned.
                if (dataRowsSettingData.Length > 0)
                {
                    sectionTitle = "=";
                    // PadLeft to a total width of 149 with '=' turns the one-character string into
                    // a rule of 149 '=' characters.
                    sectionTitle = sectionTitle.PadLeft(149, '=');

                    rc = dataRpt.WriteSectionTitle(sectionTitle);

                    // The id is split at its last underscore: 'ABC_DEF_12' gives 'SETTING =
                    // ABC_DEF - 12'. An id without '_' makes LastIndexOf return -1, Substring(0,
                    // -1) throws ArgumentOutOfRangeException, and the catch turns it into 9999
                    // after the rule line has already been written.
                    dataTitle = "SETTING = " +
                                thisUniqueSettingId.Substring(0, thisUniqueSettingId.LastIndexOf('_')) + " - " +
                                thisUniqueSettingId.Substring(thisUniqueSettingId.LastIndexOf('_') + 1);

                    // The section title line is written first, so the rule and the setting title
                    // frame the three field groups that follow.
                    rc = rc | dataRpt.WriteDataTitle(dataTitle);
     
                    // First section of header/data fields for Setting data
                    rc = rc | dataRpt.WriteDataHeader(dataRptMd.arlSettingDataSct1HdrFlds,
                                                      dataRptMd.arlSettingDataSct1ValFormat);
                    // Header and values are passed the same field list and format list, so their
                    // columns line up; groups 2 and 3 repeat this with their own lists but share
                    // sdctSettingDataXMap.
                    rc = rc | dataRpt.WriteDataValue(dataRptMd.arlSettingDataSct1HdrFlds,
                                                              dataRptMd.arlSettingDataSct1ValFormat,
                                                              dataRptMd.arlSettingDataSct1ValJustify,
                                                              dataRptMd.sdctSettingDataXMap,
                                                              dataRowsSettingData);
                               
                    // Blank line separating the field groups, so each header sits directly above
                    // its own values.
                    rc = rc | dataRpt.WriteDataLine(" ");

                    // Second section of header/data fields for Setting data
                    rc = rc | dataRpt.WriteDataHeader(dataRptMd.arlSettingDataSct2HdrFlds,
                                                      dataRptMd.arlSettingDataSct2ValFormat);
                    rc = rc | dataRpt.WriteDataValue(dataRptMd.arlSettingDataSct2HdrFlds,
                                                              dataRptMd.arlSettingDataSct2ValFormat,
                                                              dataRptMd.arlSettingDataSct2ValJustify,
                                                              dataRptMd.sdctSettingDataXMap,
                                                              dataRowsSettingData);
                   
                    rc = rc | dataRpt.WriteDataLine(" ");

                    // Third section of header/data fields for Setting data
                    rc = rc | dataRpt.WriteDataHeader(dataRptMd.arlSettingDataSct3HdrFlds,
                                                      dataRptMd.arlSettingDataSct3ValFormat);
                    rc = rc | dataRpt.WriteDataValue(dataRptMd.arlSettingDataSct3HdrFlds,
                                                                dataRptMd.arlSettingDataSct3ValFormat,
                                                                dataRptMd.arlSettingDataSct3ValJustify,
                                                                dataRptMd.sdctSettingDataXMap,
                                                                dataRowsSettingData);
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(methodName + ":" + e.Message, ToString());
                rc = rc | 9999;
            }

            return rc;
        }
        /// <summary>
        /// SettingRemarks 
        /// </summary>
        /// <param name="thisUniqueSettingId"></param>
        /// <returns></returns>
        private int SettingRemarks(string thisUniqueSettingId)
        {
            int rc = 0;
            
            DataRow[] dataRows;
            Exception eFnd = null;
            String methodName = "SettingRemarks";

            string remarks;

            remarks = null;

            //-------------------------------------------------------------------
            // REMARKS
            //-------------------------------------------------------------------
            try
            {
                // Same SETTING_DATA selection as Setting, laid out with the remarks lists, so a
                // setting with no SETTING_DATA rows gets no remarks block either.
                dataRows = dataFileImport.importDb.dtblSettingData.Select("DR_PTYPE = 'SETTING_DATA'" +
                                                                           " AND DR_UID = '" +
                                                                           thisUniqueSettingId + "'");

                if (dataRows.Length > 0)
                {

                    remarks = string.Empty;

                    // Blank line first, so the remarks block is set off from the last setting
                    // field group written just before.
                    rc = dataRpt.WriteDataLine(" ");

                    rc = rc | dataRpt.WriteDataHeader(dataRptMd.arlSettingRemarksHdrFlds,
                                                      dataRptMd.arlSettingRemarksValFormat);
                    rc = rc | dataRpt.WriteDataValue(dataRptMd.arlSettingRemarksHdrFlds,
                                                              dataRptMd.arlSettingRemarksValFormat,
                                                              dataRptMd.arlSettingRemarksValJustify,
                                                              dataRptMd.sdctSettingRemarksXMap,
                                                              dataRows);
                }
            }
            catch (Exception e)
            {
                eFnd = e;
                Trace.WriteLine(methodName + ":" + eFnd.Message, ToString());
                rc = rc | 9999;
            }

            return rc;
        }
        /// <summary>
        /// StandDamage 
        /// </summary>
        /// <param name="thisUniqueSettingId"></param>
        /// <returns></returns>
        private int StandDamage(string thisUniqueSettingId)
        {
            int rc = 0;
            
            DataRow[] dataRows;
            string dataTitle;
            String methodName = "StandDamage";

            try
            {
                // Reads dtblStandDamage, a separate table from setting data, filtered the same way
                // by type and setting id; the title is written only when rows exist.
                dataRows = dataFileImport.importDb.dtblStandDamage.Select("DR_PTYPE = 'STAND_DAMAGE'" +
                                                                          " AND DR_UID = '" +
                                                                          thisUniqueSettingId + "'");

                if (dataRows.Length > 0)
                {
                    dataTitle = "SETTING DAMAGES";

                    // Title, header and values are three separate writes, so a failure in one
                    // still lets the next run, each ORing its code into rc.
                    rc = dataRpt.WriteDataTitle(dataTitle);

                    rc = rc | dataRpt.WriteDataHeader(dataRptMd.arlStandDamageHdrFlds,
                                                      dataRptMd.arlStandDamageValFormat);

                    rc = rc | dataRpt.WriteDataValue(dataRptMd.arlStandDamageHdrFlds,
                                                              dataRptMd.arlStandDamageValFormat,
                                                              dataRptMd.arlStandDamageValJustify,
                                                              dataRptMd.sdctStandDamageXMap,
                                                              dataRows);                    
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(methodName + ":" + e.Message, ToString());
                rc = rc | 9999;
            }

            return rc;
        }
        /// <summary>
        /// SpeciesMgtInt 
        /// </summary>
        /// <param name="thisUniqueSettingId"></param>
        /// <returns></returns>
        private int SpeciesMgtInt(string thisUniqueSettingId)
        {
            int rc = 0;
            
            String methodName = "SpeciesMgtInt";

            DataRow[] dataRows;
            string dataTitle;

            try
            {
                // Species interest rows live in dtblCoverData under SPCMGT_INTEREST, the table
                // that also holds VEGCOV_DATA and SURCOV_DATA, so the DR_PTYPE filter is what
                // keeps them apart.
                dataRows = dataFileImport.importDb.dtblCoverData.Select("DR_PTYPE = 'SPCMGT_INTEREST'" +
                                                                        " AND DR_UID = '" +
                                                                        thisUniqueSettingId + "'");

                if (dataRows.Length > 0)
                {
                    dataTitle = "SPECIES MGT INTEREST";

                    rc = dataRpt.WriteDataTitle(dataTitle);
                    rc = rc | dataRpt.WriteDataHeader(dataRptMd.arlSpeciesMgtIntHdrFlds,
                                                      dataRptMd.arlSpeciesMgtIntValFormat);

                    rc = rc | dataRpt.WriteDataValue(dataRptMd.arlSpeciesMgtIntHdrFlds,
                                                              dataRptMd.arlSpeciesMgtIntValFormat,
                                                              dataRptMd.arlSpeciesMgtIntValJustify,
                                                              dataRptMd.sdctSpeciesMgtIntXMap,
                                                              dataRows);
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(methodName + ":" + e.Message, ToString());
                rc = rc | 9999;
            }

            return rc;
        }
        /// <summary>
        /// DesignCriteria 
        /// </summary>
        /// <param name="thisUniqueSettingId"></param>
        /// <returns></returns>
        private int DesignCriteria(string thisUniqueSettingId)
        {
            int rc = 0;
            
            DataRow[] dataRows;
            string dataTitle;
            String methodName = "DesignCriteria";

            string[] surfaceTypes;

            try
            {
                // This query has no DR_PTYPE filter: any design row for the setting writes the
                // overall title, even when none of the four design types below match, in which
                // case the title stands alone.
                dataRows = dataFileImport.importDb.dtblSettingDesign.Select("DR_UID = '" +
                                                                     thisUniqueSettingId + "'");

                if (dataRows.Length > 0)
                {
                    dataTitle = "SAMPLE DESIGN & SELECTION CRITERIA";

                    rc = dataRpt.WriteDataTitle(dataTitle);
                }

                //---------------------------------------------------------------
                // TREE 
                //---------------------------------------------------------------
                dataRows = dataFileImport.importDb.dtblSettingDesign.Select("DR_PTYPE = 'TREE_DESIGN'" +
                                                                     " AND DR_UID = '" +
                                                                     thisUniqueSettingId + "'", " DR_RNO ASC");

                // Each design query sorts by DR_RNO ascending, so design rows print in that order
                // rather than table order.
                if (dataRows.Length > 0)
                {
                   
                    dataTitle = "TREE";
                    rc = rc | dataRpt.WriteDataTitle(dataTitle);

                    // Header/data fields for Setting Design data
                    rc = rc | dataRpt.WriteDataHeader(dataRptMd.arlSettingDesignHdrFlds,
                                                      dataRptMd.arlSettingDesignValFormat);
                    // Every design block (tree, veg composition, ground surface cover and each
                    // down woody type) uses the same SettingDesign header, format, justify and
                    // map, so changing that layout changes all of them.
                    rc = rc | dataRpt.WriteDataValue(dataRptMd.arlSettingDesignHdrFlds,
                                                              dataRptMd.arlSettingDesignValFormat,
                                                              dataRptMd.arlSettingDesignValJustify,
                                                              dataRptMd.sdctSettingDesignXMap,
                                                              dataRows);
                }

                //---------------------------------------------------------------
                // VEG COMPOSITION (VEGCOV) 
                //---------------------------------------------------------------
                dataRows = dataFileImport.importDb.dtblSettingDesign.Select("DR_PTYPE = 'VEGCOV_DESIGN'" +
                                                                     " AND DR_UID = '" +
                                                                     thisUniqueSettingId + "'", " DR_RNO ASC");

                if (dataRows.Length > 0)
                {
                   
                    dataTitle = "VEG COMPOSITION";
                    rc = rc | dataRpt.WriteDataTitle(dataTitle);

                    // Header/data fields for Setting Design data
                    rc = rc | dataRpt.WriteDataHeader(dataRptMd.arlSettingDesignHdrFlds,
                                                      dataRptMd.arlSettingDesignValFormat);
                    rc = rc | dataRpt.WriteDataValue(dataRptMd.arlSettingDesignHdrFlds,
                                                     dataRptMd.arlSettingDesignValFormat,
                                                     dataRptMd.arlSettingDesignValJustify,
                                                     dataRptMd.sdctSettingDesignXMap,
                                                     dataRows);
                }

                //---------------------------------------------------------------
                // GROUND SURFACE COVER (SUR) 
                //---------------------------------------------------------------
                dataRows = dataFileImport.importDb.dtblSettingDesign.Select("DR_PTYPE = 'SURCOV_DESIGN'" +
                                                                     " AND DR_UID = '" +
                                                                     thisUniqueSettingId + "'", " DR_RNO ASC");

                if (dataRows.Length > 0)
                {
                   dataTitle = "GROUND SURFACE COVER";
                    rc = rc | dataRpt.WriteDataTitle(dataTitle);
                           
                    // Header/data fields for Setting Design data
                    rc = rc | dataRpt.WriteDataHeader(dataRptMd.arlSettingDesignHdrFlds,
                                                      dataRptMd.arlSettingDesignValFormat);
                    rc = rc | dataRpt.WriteDataValue(dataRptMd.arlSettingDesignHdrFlds,
                                                              dataRptMd.arlSettingDesignValFormat,
                                                              dataRptMd.arlSettingDesignValJustify,
                                                              dataRptMd.sdctSettingDesignXMap,
                                                              dataRows);                                        
                }

                //---------------------------------------------------------------
                // DOWN WOODY target max/min (DNWDY) 
                //---------------------------------------------------------------
                surfaceTypes = new string[3];
                // Only these three DR_STYPE values are reported for DNWDY_DESIGN, each in its own
                // titled block in this order; design rows with any other subtype are not printed.
                surfaceTypes[0] = "BROWNS";
                surfaceTypes[1] = "PIECE";
                surfaceTypes[2] = "PHOTO";
                for (int ict = 0; ict < surfaceTypes.Length; ict++)
                {
                    dataRows = dataFileImport.importDb.dtblSettingDesign.Select("DR_PTYPE = 'DNWDY_DESIGN'" +
                                                                         " AND DR_STYPE = '" +
                                                                         surfaceTypes[ict].ToString() + "'" +
                                                                         " AND DR_UID = '" +
                                                                         thisUniqueSettingId + "'", " DR_RNO ASC");

                    if (dataRows.Length > 0)
                    {
                       
                        // The title takes DR_STYPE from the first row, which passed the filter for
                        // this type, giving for example 'DOWN WOODY MATERIAL (PIECE)'.
                        dataTitle = "DOWN WOODY MATERIAL (" + dataRows[0]["DR_STYPE"].ToString() + ")";
                        rc = rc | dataRpt.WriteDataTitle(dataTitle);

                        // Header/data fields for Setting Design data
                        rc = rc | dataRpt.WriteDataHeader(dataRptMd.arlSettingDesignHdrFlds,
                                                          dataRptMd.arlSettingDesignValFormat);
                        rc = rc | dataRpt.WriteDataValue(dataRptMd.arlSettingDesignHdrFlds,
                                                                  dataRptMd.arlSettingDesignValFormat,
                                                                  dataRptMd.arlSettingDesignValJustify,
                                                                  dataRptMd.sdctSettingDesignXMap,
                                                                  dataRows);                        
                    }
                }
            }
            catch (Exception e)
            {
                // One exception ends the rest of the design output; blocks already written stay in
                // the file.
                Trace.WriteLine(methodName + ":" + e.Message, ToString());
                rc = rc | 9999;
            }

            return rc;
        }


        /// <summary>
        /// PlotMeas 
        /// </summary>
        /// <param name="thisUniqueSettingId"></param>
        /// <param name="thisPlotId"></param>
        /// <returns></returns>
        private int PlotMeas(string thisUniqueSettingId, string thisPlotId)
        {
            int rc = 0;
            
            DataRow[] dataRows;
            DataRow[] dataTreeRows;
            DataRow[] dataVegCovRows;
            DataRow[] dataSurCovRows;
            DataRow[] dataBrownsRows;
            DataRow[] dataPieceRows;
            DataRow[] dataPhotoRows;
            string dataTitle;
            String methodName = "PlotMeas";

            try
            {
                // The plot's own PLOT_DATA rows; with none, the method writes nothing and returns
                // 0, and the caller still runs the other plot sections.
                dataRows = dataFileImport.importDb.dtblSettingData.Select("DR_PTYPE = 'PLOT_DATA'" +
                                                                          " AND DR_UID = '" + thisUniqueSettingId +
                                                                          "'" + " AND DR_PID = '" + thisPlotId + "'");

                if (dataRows.Length > 0)
                {
                    //check the plot's data tables for data.  
                    //if none are found, alert the user that this plot has no data.
                    try
                    {
                        //Trees (TREE)
                        dataTreeRows = dataFileImport.importDb.dtblTreeMeas.Select("DR_PTYPE = 'TREE_DATA'" +
                                                                                   " AND DR_UID = '" + thisUniqueSettingId +
                                                                                   "'" + " AND DR_PID = '" + thisPlotId + "'");

                        //Vegetative cover (VEGCOV)  -- possible rows COVER_BY_LIFEFORM, COVER_BY_SPECIES, COVER_BY_SPECIES_LAYER
                        dataVegCovRows = dataFileImport.importDb.dtblCoverData.Select("DR_PTYPE = 'VEGCOV_DATA'" +
                                                                                      " AND DR_UID = '" + thisUniqueSettingId +
                                                                                      "'" + " AND DR_PID = '" + thisPlotId +
                                                                                      "'" + " AND (DR_STYPE = 'COVER_BY_LIFEFORM'" +
                                                                                      " OR DR_STYPE = 'COVER_BY_SPECIES'" +
                                                                                      " OR DR_STYPE = 'COVER_BY_SPECIES_LAYER')");
                        //Surface Cover (SUR)
                        dataSurCovRows = dataFileImport.importDb.dtblCoverData.Select("DR_PTYPE = 'SURCOV_DATA'" +
                                                                                      " AND DR_UID = '" + thisUniqueSettingId +
                                                                                      "'" + " AND DR_PID = '" + thisPlotId + "'");
                        //Down Woody Browns (DNWDY -- BROWNS)
                        dataBrownsRows = dataFileImport.importDb.dtblDnwdyMeas.Select("DR_PTYPE = 'DNWDY_DATA'" +
                                                                                          " AND DR_STYPE = 'BROWNS'" +
                                                                                          " AND DR_UID = '" + thisUniqueSettingId +
                                                                                          "'" + " AND DR_PID = '" + thisPlotId + "'");
                        //Down Woody Pieces (DNWDY -- PIECE)
                        dataPieceRows = dataFileImport.importDb.dtblDnwdyMeas.Select("DR_PTYPE = 'DNWDY_DATA'" +
                                                                                    " AND DR_STYPE = 'PIECE'" +
                                                                                    " AND DR_UID = '" + thisUniqueSettingId +
                                                                                    "'" + " AND DR_PID = '" + thisPlotId + "'");
                        //Down Woody Photo (DNWDY -- PHOTO)
                        dataPhotoRows = dataFileImport.importDb.dtblDnwdyMeas.Select("DR_PTYPE = 'DNWDY_DATA'" +
                                                                                      " AND DR_STYPE = 'PHOTO'" +
                                                                                      " AND DR_UID = '" + thisUniqueSettingId +
                                                                                      "'" + " AND DR_PID = '" + thisPlotId + "'");

                        // The alert fires when the plot has no tree rows, no veg cover rows of the
                        // three listed subtypes, no surface cover rows, no BROWNS or PIECE rows
                        // and at most four PHOTO rows; it only warns, and the plot sections are
                        // still written below.
                        if ((dataTreeRows.Length == 0) && (dataVegCovRows.Length == 0) && (dataSurCovRows.Length == 0) &&
                            (dataBrownsRows.Length == 0) && (dataPieceRows.Length == 0) && (dataPhotoRows.Length <= 4))
                        {

                            string message = "Setting  " + thisUniqueSettingId + ", Plot " + thisPlotId + "  \n" +
                                             "contains no data.\nPlease check to make sure this is correct.";
                            DialogResult result = new DialogResult();
                            // MessageBox.Show is modal, so report writing pauses until the user
                            // presses OK, once for every plot that meets the condition.
                            result = System.Windows.Forms.MessageBox.Show(message, "This plot contains no data", 
                                                                          System.Windows.Forms.MessageBoxButtons.OK,
                                                                          MessageBoxIcon.Question);
                       
                        }
                    }
                    catch (Exception e)
                    {
                        Trace.WriteLine(methodName + ":" + e.Message, ToString());
                        // A failure in this empty-plot check is logged and marked 9999, but the
                        // PLOT MEASUREMENT output below still runs and ORs its codes onto that
                        // value.
                        rc = 9999;
                    }

                    dataTitle = "PLOT MEASUREMENT";
                    rc = rc | dataRpt.WriteDataTitle(dataTitle);
                    rc = rc | dataRpt.WriteDataHeader(dataRptMd.arlPlotMeasHdrFlds,
                                                      dataRptMd.arlPlotMeasValFormat);
                    // Plot measurement and plot remarks are both drawn from the same PLOT_DATA
                    // rows, only through different layouts, with a blank line between them.
                    rc = rc | dataRpt.WriteDataValue(dataRptMd.arlPlotMeasHdrFlds,
                                                              dataRptMd.arlPlotMeasValFormat,
                                                              dataRptMd.arlPlotMeasValJustify,
                                                              dataRptMd.sdctPlotMeasXMap,
                                                              dataRows);

                    rc = rc | dataRpt.WriteDataLine(" ");

                    rc = rc | dataRpt.WriteDataHeader(dataRptMd.arlPlotRemarksHdrFlds,
                                                      dataRptMd.arlPlotRemarksValFormat);
                    rc = rc | dataRpt.WriteDataValue(dataRptMd.arlPlotRemarksHdrFlds,
                                                              dataRptMd.arlPlotRemarksValFormat,
                                                              dataRptMd.arlPlotRemarksValJustify,
                                                              dataRptMd.sdctPlotRemarksXMap,
                                                              dataRows);
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(methodName + ":" + e.Message, ToString());
                rc = rc | 9999;
            }
            return rc;
        }
        /// <summary>
        /// PlotHistory 
        /// </summary>
        /// <param name="thisUniqueSettingId"></param>
        /// <param name="thisPlotId"></param>
        /// <returns></returns>
        private int PlotHistory(string thisUniqueSettingId, string thisPlotId)
        {
            int rc = 0;
            
            DataRow[] dataRows;
            string dataTitle;
            String methodName = "PlotHistory";

            try
            {
                // Reads dtblPlotHistory by setting and plot id; all matching rows print under one
                // PLOT HISTORY title.
                dataRows = dataFileImport.importDb.dtblPlotHistory.Select("DR_PTYPE = 'PLOT_HISTORY'" +
                                                                          " AND DR_UID = '" + thisUniqueSettingId +
                                                                          "'" + " AND DR_PID = '" + thisPlotId + "'");

                if (dataRows.Length > 0)
                {
                    dataTitle = "PLOT HISTORY";

                    rc = dataRpt.WriteDataTitle(dataTitle);

                    // Header/data fields for Plot History
                    rc = rc | dataRpt.WriteDataHeader(dataRptMd.arlPlotHistoryHdrFlds,
                                                      dataRptMd.arlPlotHistoryValFormat);
                    rc = rc | dataRpt.WriteDataValue(dataRptMd.arlPlotHistoryHdrFlds,
                                                              dataRptMd.arlPlotHistoryValFormat,
                                                              dataRptMd.arlPlotHistoryValJustify,
                                                              dataRptMd.sdctPlotHistoryXMap,
                                                              dataRows);                    
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(methodName + ":" + e.Message, ToString());
                rc = rc | 9999;
            }

            return rc;
        }
        /// <summary>
        /// TreeMeas 
        /// </summary>
        /// <param name="thisUniqueSettingId"></param>
        /// <param name="thisPlotId"></param>
        /// <returns></returns>
        private int TreeMeas(string thisUniqueSettingId, string thisPlotId)
        {
            int rc = 0;
            
            DataRow[] dataRows;
            string dataTitle;

            String methodName = "TreeMeas";

            try
            {
                // Same TREE_DATA selection as TreeRemarks and the tree check in PlotMeas; TREE
                // MEASUREMENT and TREE REMARKS are two layouts over the same rows, and the caller
                // writes them one after the other.
                dataRows = dataFileImport.importDb.dtblTreeMeas.Select("DR_PTYPE = 'TREE_DATA'" +
                                                                       " AND DR_UID = '" + thisUniqueSettingId +
                                                                       "'" + " AND DR_PID = '" + thisPlotId + "'");

                if (dataRows.Length > 0)
                {
                    dataTitle = "TREE MEASUREMENT";

                    rc = dataRpt.WriteDataTitle(dataTitle);
                    rc = rc | dataRpt.WriteDataHeader(dataRptMd.arlTreeMeasurementHdrFlds,
                                                      dataRptMd.arlTreeMeasurementValFormat);

                    rc = rc | dataRpt.WriteDataValue(dataRptMd.arlTreeMeasurementHdrFlds,
                                                              dataRptMd.arlTreeMeasurementValFormat,
                                                              dataRptMd.arlTreeMeasurementValJustify,
                                                              dataRptMd.sdctTreeMeasurementXMap,
                                                              dataRows);
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(methodName + ":" + e.Message, ToString());
                rc = rc | 9999;
            }
            return rc;
        }
        /// <summary>
        /// WitnessTree 
        /// </summary>
        /// <param name="thisUniqueSettingId"></param>
        /// <param name="thisPlotId"></param>
        /// <returns></returns>
        private int WitnessTree(string thisUniqueSettingId, string thisPlotId)
        {
            int rc = 0;
            
            DataRow[] dataRows;
            string dataTitle;
            String methodName = "WitnessTree";

            //-------------------------------------------------------------------                                                                        
            // REFERENCE POINT
            //-------------------------------------------------------------------
            try
            {
                // Witness tree rows come from dtblReferencePoints, filtered by type, setting and
                // plot.
                dataRows = dataFileImport.importDb.dtblReferencePoints.Select("DR_PTYPE = 'WITNESS_TREE'" +
                                                                              " AND DR_UID = '" + thisUniqueSettingId +
                                                                              "'" + " AND DR_PID = '" + thisPlotId + "'");
                if (dataRows.Length > 0)
                {
                    dataTitle = "WITNESS TREE";

                    rc = dataRpt.WriteDataTitle(dataTitle);
                    
                    // Header/data fields for Witness Tree
                    rc = rc | dataRpt.WriteDataHeader(dataRptMd.arlWitnessTreesHdrFlds,
                                                      dataRptMd.arlWitnessTreesValFormat);
                    rc = rc | dataRpt.WriteDataValue(dataRptMd.arlWitnessTreesHdrFlds,
                                                              dataRptMd.arlWitnessTreesValFormat,
                                                              dataRptMd.arlWitnessTreesValJustify,
                                                              dataRptMd.sdctWitnessTreesXMap,
                                                              dataRows);

                    // The remarks and travel blocks are written only with two or more witness
                    // rows; a plot with exactly one row gets just the main WITNESS TREE block.
                    if (dataRows.Length > 1)
                    {
                        rc = rc | dataRpt.WriteDataLine(" ");
                        rc = rc | dataRpt.WriteDataHeader(dataRptMd.arlWitnessTreesRemarksHdrFlds,
                                                          dataRptMd.arlWitnessTreesRemarksValFormat);                        
                        rc = rc | dataRpt.WriteDataValue(dataRptMd.arlWitnessTreesRemarksHdrFlds,
                                                                  dataRptMd.arlWitnessTreesRemarksValFormat,
                                                                  dataRptMd.arlWitnessTreesRemarksValJustify,
                                                                  dataRptMd.sdctWitnessTreesRemarksXMap,
                                                                  dataRows);

                        rc = rc | dataRpt.WriteDataLine(" ");
                        rc = rc | dataRpt.WriteDataHeader(dataRptMd.arlWitnessTreesTravelHdrFlds,
                                                          dataRptMd.arlWitnessTreesTravelValFormat);
                        rc = rc | dataRpt.WriteDataValue(dataRptMd.arlWitnessTreesTravelHdrFlds,
                                                                  dataRptMd.arlWitnessTreesTravelValFormat,
                                                                  dataRptMd.arlWitnessTreesTravelValJustify,
                                                                  dataRptMd.sdctWitnessTreesTravelXMap,
                                                                  dataRows);                                                
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(methodName + ":" + e.Message, ToString());
                rc = rc | 9999;
            }
            return rc;
        }
        /// <summary>
        /// TreeDamage 
        /// </summary>
        /// <param name="thisUniqueSettingId"></param>
        /// <param name="thisPlotId"></param>
        /// <returns></returns>
        private int TreeDamage(string thisUniqueSettingId, string thisPlotId)
        {
            int rc = 0;
            
            DataRow[] dataRows;
            string dataTitle;
            String methodName = "TreeDamage";

            try
            {
                // Damage rows come from dtblTreeDamage; the caller writes this block after TREE
                // REMARKS for the same plot.
                dataRows = dataFileImport.importDb.dtblTreeDamage.Select("DR_PTYPE = 'TREE_DAMAGE'" +
                                                                         " AND DR_UID = '" + thisUniqueSettingId +
                                                                         "'" + " AND DR_PID = '" + thisPlotId + "'");

                if (dataRows.Length > 0)
                {
                    dataTitle = "TREE DAMAGE";

                    rc = dataRpt.WriteDataTitle(dataTitle);

                    // Header/data fields for Setting Tree Damage
                    rc = rc | dataRpt.WriteDataHeader(dataRptMd.arlTreeDamageHdrFlds,
                                                      dataRptMd.arlTreeDamageValFormat);
                    rc = rc | dataRpt.WriteDataValue(dataRptMd.arlTreeDamageHdrFlds,
                                                              dataRptMd.arlTreeDamageValFormat,
                                                              dataRptMd.arlTreeDamageValJustify,
                                                              dataRptMd.sdctTreeDamageXMap,
                                                              dataRows);                    
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(methodName + ":" + e.Message, ToString());
                rc = rc | 9999;
            }
            return rc;
        }
        /// <summary>
        /// TreeRemarks 
        /// </summary>
        /// <param name="thisUniqueSettingId"></param>
        /// <param name="thisPlotId"></param>
        /// <returns></returns>
        private int TreeRemarks(string thisUniqueSettingId, string thisPlotId)
        {
            int rc = 0;
            
            DataRow[] dataRows;
            string dataTitle;
            String methodName = "TreeRemarks";

            //-------------------------------------------------------------------
            // REMARKS
            //-------------------------------------------------------------------
            try
            {
                // Same filter as TreeMeas with only the layout changed, so the remarks block
                // covers the same tree rows as the measurement block above it.
                dataRows = dataFileImport.importDb.dtblTreeMeas.Select("DR_PTYPE = 'TREE_DATA'" +
                                                                       " AND DR_UID = '" + thisUniqueSettingId +
                                                                       "'" + " AND DR_PID = '" + thisPlotId + "'");

                if (dataRows.Length > 0)
                {
                    dataTitle = "TREE REMARKS";

                    rc = dataRpt.WriteDataTitle(dataTitle);
         
                    // Header/data fields for Tree Remarks                    
                    rc = rc | dataRpt.WriteDataHeader(dataRptMd.arlTreeRemarksHdrFlds,
                                                              dataRptMd.arlTreeRemarksValFormat);
                    rc = rc | dataRpt.WriteDataValue(dataRptMd.arlTreeRemarksHdrFlds,
                                                              dataRptMd.arlTreeRemarksValFormat,
                                                              dataRptMd.arlTreeRemarksValJustify,
                                                              dataRptMd.sdctTreeRemarksXMap,
                                                              dataRows);
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(methodName + ":" + e.Message, ToString());
                rc = rc | 9999;
            }
            return rc;
        }
        /// <summary>
        /// VegMeas 
        /// </summary>
        /// <param name="thisUniqueSettingId"></param>
        /// <param name="thisPlotId"></param>
        /// <returns></returns>
        private int VegMeas(string thisUniqueSettingId, string thisPlotId)
        {
            int rc = 0;
            
            DataRow[] dataRows;
            string dataTitle;
            String methodName = "VegMeas";

            try
            {
                // The three VEGCOV_DATA subtypes print as separate blocks in the order lifeform,
                // species and layer, then species; each has its own layout and is skipped when its
                // subtype has no rows.
                dataRows = dataFileImport.importDb.dtblCoverData.Select("DR_PTYPE = 'VEGCOV_DATA'" +
                                                                       " AND DR_UID = '" + thisUniqueSettingId +
                                                                       "'" + " AND DR_PID = '" + thisPlotId +
                                                                       "'" + " AND DR_STYPE = 'COVER_BY_LIFEFORM'");

                if (dataRows.Length > 0)
                {
                    dataTitle = "VEG COMPOSITION - COVER BY LIFEFORM";

                    // rc is still 0 here, so plain assignment loses nothing; the two later blocks
                    // OR in, because an earlier block may already have set bits.
                    rc = dataRpt.WriteDataTitle(dataTitle);

                    // Header/data fields for Veg Composition - Cover By Lifeform
                    rc = rc | dataRpt.WriteDataHeader(dataRptMd.arlVegMeasByLifeformHdrFlds,
                                                              dataRptMd.arlVegMeasByLifeformValFormat);
                    rc = rc | dataRpt.WriteDataValue(dataRptMd.arlVegMeasByLifeformHdrFlds,
                                                              dataRptMd.arlVegMeasByLifeformValFormat,
                                                              dataRptMd.arlVegMeasByLifeformValJustify,
                                                              dataRptMd.sdctVegMeasByLifeformXMap,
                                                              dataRows);
                }

                dataRows = dataFileImport.importDb.dtblCoverData.Select("DR_PTYPE = 'VEGCOV_DATA'" +
                                                                       " AND DR_UID = '" + thisUniqueSettingId +
                                                                       "'" + " AND DR_PID = '" + thisPlotId +
                                                                       "'" + " AND DR_STYPE = 'COVER_BY_SPECIES_LAYER'");

                if (dataRows.Length > 0)
                {
                    dataTitle = "VEG COMPOSITION - COVER BY SPECIES AND LAYER";

                    rc = rc | dataRpt.WriteDataTitle(dataTitle);

                    // Header/data fields for Veg Composition - Cover By Species And Layer
                    rc = rc | dataRpt.WriteDataHeader(dataRptMd.arlVegMeasBySpeciesLayerHdrFlds,
                                                              dataRptMd.arlVegMeasBySpeciesLayerValFormat);
                    rc = rc | dataRpt.WriteDataValue(dataRptMd.arlVegMeasBySpeciesLayerHdrFlds,
                                                              dataRptMd.arlVegMeasBySpeciesLayerValFormat,
                                                              dataRptMd.arlVegMeasBySpeciesLayerValJustify,
                                                              dataRptMd.sdctVegMeasBySpeciesLayerXMap,
                                                              dataRows);
                }

                dataRows = dataFileImport.importDb.dtblCoverData.Select("DR_PTYPE = 'VEGCOV_DATA'" +
                                                                       " AND DR_UID = '" + thisUniqueSettingId +
                                                                       "'" + " AND DR_PID = '" + thisPlotId +
                                                                       "'" + " AND DR_STYPE = 'COVER_BY_SPECIES'");

                if (dataRows.Length > 0)
                {
                    dataTitle = "VEG COMPOSITION - COVER BY SPECIES";

                    rc = rc | dataRpt.WriteDataTitle(dataTitle);

                    // Header/data fields for Veg Composition - Cover By Species 
                    rc = rc | dataRpt.WriteDataHeader(dataRptMd.arlVegMeasBySpeciesHdrFlds,
                                                              dataRptMd.arlVegMeasBySpeciesValFormat);
                    rc = rc | dataRpt.WriteDataValue(dataRptMd.arlVegMeasBySpeciesHdrFlds,
                                                              dataRptMd.arlVegMeasBySpeciesValFormat,
                                                              dataRptMd.arlVegMeasBySpeciesValJustify,
                                                              dataRptMd.sdctVegMeasBySpeciesXMap,
                                                              dataRows);
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(methodName + ":" + e.Message, ToString());
                rc = rc | 9999;
            }
            return rc;
        }

        /// <summary>
        /// SfcMeas 
        /// </summary>
        /// <param name="thisUniqueSettingId"></param>
        /// <param name="thisPlotId"></param>
        /// <returns></returns>
        private int SfcMeas(string thisUniqueSettingId, string thisPlotId)
        {
            int rc = 0;
            
            DataRow[] dataRows;
            string dataTitle;
            String methodName = "SfcMeas";

            try
            {
                // No DR_STYPE condition here, so every SURCOV_DATA row for the plot, whatever its
                // subtype, prints in one block.
                dataRows = dataFileImport.importDb.dtblCoverData.Select("DR_PTYPE = 'SURCOV_DATA'" +
                                                                       " AND DR_UID = '" + thisUniqueSettingId +
                                                                       "'" + " AND DR_PID = '" + thisPlotId + "'");

                if (dataRows.Length > 0)
                {
                    dataTitle = "GROUND SURFACE COVER";

                    rc = dataRpt.WriteDataTitle(dataTitle);

                    // Header/data fields for Ground Surface Cover
                    rc = rc | dataRpt.WriteDataHeader(dataRptMd.arlSfcMeasHdrFlds,
                                                       dataRptMd.arlSfcMeasValFormat);
                    rc = rc | dataRpt.WriteDataValue(dataRptMd.arlSfcMeasHdrFlds,
                                                              dataRptMd.arlSfcMeasValFormat,
                                                              dataRptMd.arlSfcMeasValJustify,
                                                              dataRptMd.sdctSfcMeasXMap,
                                                              dataRows);                    
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(methodName + ":" + e.Message, ToString());
                rc = rc | 9999;
            }
            return rc;
        }
        /// <summary>
        ///  DnwdyMeas 
        /// </summary>
        ///  <param name="thisUniqueSettingId"></param>
        ///  <param name="thisPlotId"></param>
        /// <returns></returns>
        private int DnwdyMeas(string thisUniqueSettingId, string thisPlotId)
        {
            StringBuilder sb;

            DataRow[] dataRows;

            string dataTitle;
            string[] surfaceTypes;
            string dataRow;

            int rc = 0;
            int intTemp;
            string strTemp;
            String methodName = "DnwdyMeas";

            // Decay classes found, used to write the legend at the end of the data
            int[] decayCounts;  
            bool dcLegend = false;

            rc = 0;
           
            // Six DR_STYPE values are tried in this order, three single and three combined; each
            // is matched by an equality filter, so a row whose subtype is not listed here is never
            // printed.
            surfaceTypes = new string[6]; 
            surfaceTypes[0] = "BROWNS";
            surfaceTypes[1] = "PIECE";
            surfaceTypes[2] = "PHOTO";
            surfaceTypes[3] = "PIECE & PHOTO";
            surfaceTypes[4] = "BROWNS & PHOTO";
            surfaceTypes[5] = "BROWNS & PIECE";

            // Initialize decay Counts array items
            dcLegend = false; 
            // decayCounts is set up once per call, not per surface type, so values recorded under
            // BROWNS are still present for the BROWNS & PIECE legend.
            decayCounts = new int[5];
            decayCounts[0] = 0;
            decayCounts[1] = 0;
            decayCounts[2] = 0;
            decayCounts[3] = 0;
            decayCounts[4] = 0;

            try
            {
                // Each surface type runs its own select and writes its own titled block, so one
                // plot can get up to six down woody blocks.
                for (int ict = 0; ict < surfaceTypes.Length; ict++)
                {
                    dataRows = dataFileImport.importDb.dtblDnwdyMeas.Select("DR_PTYPE = 'DNWDY_DATA'" +
                                                                           " AND DR_STYPE = '" +
                                                                           surfaceTypes[ict].ToString() + "'" +
                                                                           " AND DR_UID = '" +
                                                                           thisUniqueSettingId +
                                                                           "'" + " AND DR_PID = '" + thisPlotId + "'");

                    if (dataRows.Length > 0)
                    {
                        // The title shows the first row's DR_STYPE, for example 'DOWN WOODY
                        // MEASUREMENT (BROWNS & PIECE)'.
                        dataTitle = "DOWN WOODY MEASUREMENT (" + dataRows[0]["DR_STYPE"].ToString() + ")";
                        rc = rc | dataRpt.WriteDataTitle(dataTitle);

                        // Header/data fields for Down Woody Measurement
                        rc = rc | dataRpt.WriteDataHeader(dataRptMd.arlDnwdyMeasHdrFlds,
                                                                  dataRptMd.arlDnwdyMeasValFormat);

                        // Normal data output 
                        if ((surfaceTypes[ict] != "BROWNS") && (surfaceTypes[ict] != "BROWNS & PIECE"))
                        {
                            // Every type other than BROWNS and BROWNS & PIECE prints through the
                            // generic layout; only those two take the hand-built lines below.
                            rc = rc | dataRpt.WriteDataValue(dataRptMd.arlDnwdyMeasHdrFlds,
                                                                      dataRptMd.arlDnwdyMeasValFormat,
                                                                      dataRptMd.arlDnwdyMeasValJustify,
                                                                      dataRptMd.sdctDnwdyMeasXMap,
                                                                      dataRows);

                        }
                        else //start of BROWNS and BROWNS AND PIECE     
                        // Start of modified data output for browns columns
                        {
                            // For the BROWNS types each output line is built by hand: a buffer of
                            // 100 spaces into which 5-character right-aligned fields are inserted
                            // at positions 0, 7, 14 and on in steps of 7.
                            sb = new StringBuilder();

                            sb.Insert(0, "                                                                                                    ");

                            for (int ict3 = 0; ict3 < dataRows.Length; ict3++)
                            {
                                // Column 11 of the row, read by position, decides which fields the
                                // row feeds; the tests below are substring checks, so a value such
                                // as '10' would match both the '1' and the '0' branches.
                                dataRow = dataRows[ict3][11].ToString();

                              // 4 equals piece count row
                                if (!(dataRow.Contains("4")))
                                {
                                    // Duff and litter values go at 0 to 28. Insert shifts text
                                    // right instead of overwriting: into 100 spaces, FIRST_DUFF at
                                    // 0 fills characters 0-4, and SECOND_DUFF at 7 lands after two
                                    // spaces at 7-11, keeping a two-space gap. This holds only
                                    // while fields arrive left to right; a later insert at a lower
                                    // position pushes earlier fields 5 characters right.
                                    if (dataRow.Contains("0")) //duff/litter rows
                                    {
                                        // {0,5} pads to at least 5 characters but never cuts, so a
                                        // 6-character value at 0 fills 0-5 and leaves one space
                                        // before the field inserted at 7.
                                        strTemp = string.Format("{0,5}", dataRows[ict3]["FIRST_DUFF"].ToString());
                                        sb.Insert(0, strTemp);                                            

                                        strTemp = string.Format("{0,5}", dataRows[ict3]["SECOND_DUFF"].ToString());
                                        sb.Insert(7, strTemp);
                                        
                                        strTemp = string.Format("{0,5}", dataRows[ict3]["FUEL_DEPTH"].ToString());
                                        sb.Insert(14, strTemp);

                                        strTemp = string.Format("{0,5}", dataRows[ict3]["LITTER_1"].ToString());
                                        sb.Insert(21, strTemp);

                                        strTemp = string.Format("{0,5}", dataRows[ict3]["LITTER_2"].ToString());
                                        sb.Insert(28, strTemp);                                            
                                    }

                                    // Rows marked '1', '2' and '3' put their PIECE_COUNT at 35, 42
                                    // and 49, so all three counts share one line with the duff and
                                    // litter values of rows seen before them.
                                    if (dataRow.Contains("1")) // 0-3 inches row
                                    {
                                        strTemp = string.Format("{0,5}", dataRows[ict3]["PIECE_COUNT"].ToString());
                                        sb.Insert(35, strTemp);                                            
                                    }

                                    if (dataRow.Contains("2")) // 3-6 inches row
                                    {
                                        strTemp = string.Format("{0,5}", dataRows[ict3]["PIECE_COUNT"].ToString());
                                        sb.Insert(42, strTemp);                                            
                                    }

                                    if (dataRow.Contains("3")) // 6-9 inches row
                                    {
                                        strTemp = string.Format("{0,5}", dataRows[ict3]["PIECE_COUNT"].ToString());
                                        sb.Insert(49, strTemp);                                            
                                    }                                        
                                }
                                else
                                {
                                    // 2006-3-3: Add carriage return for a fix to output formatting in column alignment
                                    rc = rc | dataRpt.WriteDataLine(sb.ToString());

                                    // Start a new line for the piece row
                                    sb.Remove(0, sb.Length);
                                    // The flush above writes the line built so far, so each '4'
                                    // row ends the line before it; if the very first row is a '4'
                                    // row, that flushed line is only spaces.
                                    sb.Insert(0, "                                                                                                    ");

                                    // Piece fields go at 56, 63, 70, 77, 84 and 91, leaving 0-55
                                    // blank so they fall to the right of the duff and count
                                    // columns; each piece row gets its own line, because the next
                                    // '4' row flushes it.
                                    strTemp = string.Format("{0,5}", dataRows[ict3]["PIECE_COUNT"].ToString());
                                    sb.Insert(56, strTemp);                                       

                                    strTemp = string.Format("{0,5}", dataRows[ict3]["DECAY_CLASS"].ToString());
                                    sb.Insert(63, strTemp);                                       

                                    strTemp = string.Format("{0,5}", dataRows[ict3]["PIECE_DIAMETER"].ToString());
                                    sb.Insert(70, strTemp);                                       

                                    strTemp = string.Format("{0,5}", dataRows[ict3]["PIECE_LENGTH"].ToString());
                                    sb.Insert(77, strTemp);                                       

                                    strTemp = string.Format("{0,5}", dataRows[ict3]["DIAMETER_SMALL_END"].ToString());
                                    sb.Insert(84, strTemp);                                       

                                    strTemp = string.Format("{0,5}", dataRows[ict3]["DIAMETER_LARGE_END"].ToString());
                                    sb.Insert(91, strTemp);

                                    //Record the decay class so we can write the legend
                                    strTemp = dataRows[ict3]["DECAY_CLASS"].ToString();
                                    strTemp = strTemp.ToString().Trim();
                                    // dcLegend is reassigned on every piece row, so after the loop
                                    // it reflects only the last piece row: the legend is written
                                    // when that row's trimmed DECAY_CLASS is non-empty, whatever
                                    // earlier rows held.
                                    dcLegend = (strTemp.ToString().Length > 0 ? true : false);

                                    if (dcLegend)
                                    {
                                        // Each slot holds the class number itself rather than a
                                        // tally: class '3' sets decayCounts[2] to 3, and seeing
                                        // '3' again stores 3 again. A value other than '1' to '5'
                                        // matches no branch and leaves the array as it is.
                                        if (strTemp.ToString() == "1")
                                        {
                                            decayCounts[0] = System.Convert.ToInt32(strTemp);
                                        }
                                        if (strTemp.ToString() == "2")
                                        {
                                            decayCounts[1] = System.Convert.ToInt32(strTemp);
                                        }
                                        if (strTemp.ToString() == "3")
                                        {
                                            decayCounts[2] = System.Convert.ToInt32(strTemp);
                                        }
                                        if (strTemp.ToString() == "4")
                                        {
                                            decayCounts[3] = System.Convert.ToInt32(strTemp);
                                        }
                                        if (strTemp.ToString() == "5")
                                        {
                                            decayCounts[4] = System.Convert.ToInt32(strTemp);
                                        }
                                    }
                                }
                            }
                                                
                            // Writes the line still under construction, holding either the last
                            // piece row or the trailing duff and count values.
                            rc = rc | dataRpt.WriteDataLine(sb.ToString());
                                              
                            // Write legend                                                
                            if (dcLegend)
                            {
                                // The legend's return code is not merged into rc; clearing
                                // dcLegend keeps it from carrying over to the next surface type,
                                // while decayCounts does carry over.
                                dataRpt.WriteDecayClassLegend(decayCounts);
                                dcLegend = false;
                            }                                                
                        } // end of BROWNS & BROWNS AND PIECE
                    }                    
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(methodName + ":" + e.Message, ToString());
                // Caught exceptions here are marked with 999 rather than the 9999 used by most of
                // the other section methods, so callers OR in a different bit pattern: 0 | 999 =
                // 999.
                rc = rc | 999;
            }
            return rc;
        }


        /// <summary>
        /// Writes the PLOTS BY SAMPLE DESIGN table: one line per setting with the number of
        /// distinct plot ids found among tree, veg cover, surface cover and down woody rows,
        /// followed by a total line with the sums of each column.
        /// </summary>
        private int PlotsBySample(ArrayList uniqueSettingIdList)
        {
            int rc = 0;
            StringBuilder sb;

            using (DataTable plotSampleDataTable = new DataTable())
            {
                rc = 0;

                sb = new StringBuilder();

                try
                {
                    string dataTitle;

                    // Header/data title for Plots by Sample 
                    dataTitle = "PLOTS BY SAMPLE DESIGN";
                    // The title and the column header are written once, before the loop, so all
                    // per-setting lines share one header.
                    rc = dataRpt.WriteDataTitle(dataTitle);

                    // Header/data fields for Plots by Sample 
                    rc = rc | dataRpt.WriteDataHeader(dataRptMd.arlPlotSampleDesignHdrFlds,
                                                      dataRptMd.arlPlotSampleDesignValFormat);

                    int intTree = 0;
                    int intVeg = 0;
                    int intSur = 0;
                    int intDnwdy = 0;
                    int intDistTree;
                    int intDistVeg;
                    int intDistSur;
                    int intDistDnwdy;
                    

                    string strTree;
                    string strVeg;
                    string strsSur;
                    string sDnwdy;
                    string sPlotID;
                    
                    string param1;
                    string param2;
                    string param3;
                    string param4;

                    DataRow[] dataRows;

                    // Totals just add the per-setting distinct counts, so the same plot id under
                    // two settings counts twice: setting A with tree plots P1 and P2 and setting B
                    // with P1 give a tree total of 3.
                    for (int ict = 0; ict < uniqueSettingIdList.Count; ict++)
                    {
                        //Reset counters to zero for each UID and accumulate totals 
                        //to display at end of table
                        intDistTree = 0;
                        // Per-setting counters are reset here, while intTree, intVeg, intSur and
                        // intDnwdy keep running across the loop; veg and down woody counts take
                        // every subtype of their DR_PTYPE, with no DR_STYPE filter.
                        intDistVeg = 0;
                        intDistSur = 0;
                        intDistDnwdy = 0;

                        //------------
                        dataRows = dataFileImport.importDb.dtblTreeMeas.Select("DR_PTYPE = 'TREE_DATA'" +
                                                                             " AND DR_UID = '" + uniqueSettingIdList[ict] +
                                                                             "'");
                        
                        // count distinct plotID's from dataImport.dtblTreeMeas
                        intDistTree = FindDistinct(dataRows);
                        
                        // accumulate grand total (above)
                        intTree = intDistTree + intTree;

                        //------------
                        dataRows = dataFileImport.importDb.dtblCoverData.Select("DR_PTYPE = 'VEGCOV_DATA'" +
                                                                             " AND DR_UID = '" + uniqueSettingIdList[ict] +
                                                                             "'");

                       // count distinct plotID's in dataImport.dtblCoverData
                        intDistVeg = FindDistinct(dataRows);

                        // accumulate grand total
                        intVeg = intDistVeg + intVeg;
                        
                        //------------
                        dataRows = dataFileImport.importDb.dtblCoverData.Select("DR_PTYPE = 'SURCOV_DATA'" +
                                                                             " AND DR_UID = '" + uniqueSettingIdList[ict] +
                                                                             "'"); 

                       // count distinct plotID's in dataImport.dtblCoverData
                        intDistSur = FindDistinct(dataRows);
                        
                        // accumulate grand total
                        intSur = intDistSur + intSur;

                        //------------
                        dataRows = dataFileImport.importDb.dtblDnwdyMeas.Select("DR_PTYPE = 'DNWDY_DATA'" +
                                                                             " AND DR_UID = '" + uniqueSettingIdList[ict] +
                                                                             "'");

                       // count distinct plotID's in dataImport.dtblDnwdyMeas
                        intDistDnwdy = FindDistinct(dataRows);

                        // accumulate grand total
                        intDnwdy = intDistDnwdy + intDnwdy;

                        //-----------------------------------------------------
                        //int Tree - TREE_DATA count of total plots -- in table 
                        //with blank dr_stype ---> TREE
                        //int CoverA - VEGCOV_DATA count of total plots in table
                        //with dr_stype = Cover_By_Species ---> VEG COMPOSITION
                        //int CoverB - SURCOV_DATA count of total plots in table
                        // with dr_stype = blank ---> GROUND SURFACE COVER
                        //int DNWDY - DNWDY_DATA count of total plots in table
                        //with dr_stype (BROWNS) OR dr_stype (PIECE) --->
                        //DOWN WOODY MATERIAL
                        //-----------------------------------------------------


                        //-------------------------------------------------
                        // Output data to string - dataRpt.WriteDataLine()
                        //-------------------------------------------------
                        strTree = Convert.ToString(intDistTree);
                        // A FindDistinct failure returns 9999, which then appears in this column
                        // and is added into the matching total like any count.
                        strVeg = Convert.ToString(intDistVeg);
                        strsSur = Convert.ToString(intDistSur);
                        sDnwdy = Convert.ToString(intDistDnwdy);

                        sb.Remove(0, sb.Length);
                        // Right-aligned columns of width 26, 5, 13, 15 and 15; widths are
                        // minimums, so an id longer than 26 characters is not cut and pushes the
                        // remaining columns right.
                        sb.AppendFormat("{0,26:L}{1,5:L}{2,13:L}{3,15:L}{4,15:L}", uniqueSettingIdList[ict], strTree,
                                           strVeg, strsSur, sDnwdy);
                        dataRpt.WriteDataLine(sb.ToString());

                    } // for UID loop                    

                    // Print the Data line
                    sPlotID = "TOTAL\r\nPLOTS BY SAMPLE DESIGN";
                    // The title contains a CRLF between TOTAL and the rest, so it spans two lines.
                    dataRpt.WriteDataTitle(sPlotID);

                    dataRpt.WriteDataLine("--------------------------  -----------  -------------  -------------  ------------");

                    // The total line blanks the id column with a single space padded to 27, one
                    // wider than the id column of the per-setting lines, and then prints the four
                    // grand totals.
                    param1 = " ";
                    param2 = Convert.ToString(intTree);
                    param3 = Convert.ToString(intVeg);
                    param4 = Convert.ToString(intSur);

                    sb.Remove(0, sb.Length);
                    sb.AppendFormat("{0,27:L}{1,5:L}{2,13:L}{3,15:L}{4,15:L}", param1, param2, param3, param4, Convert.ToString(intDnwdy));
                    dataRpt.WriteDataLine(sb.ToString());
                }
                catch (Exception e)
                {
                    Trace.WriteLine(e.Message, ToString());
                    // Caught exceptions give 999, as in DnwdyMeas; lines already written before
                    // the failure stay in the report.
                    rc = rc | 999;
                }
            }
            return rc;
        }

        /// <summary>
        /// FindDistinct 
        /// </summary>
        /// <param name="dataRows"></param>
        /// <returns></returns>
        private int FindDistinct(DataRow[] dataRows)
        {
            int count;
            int intDistinct;

            // Create an new empty StringCollection
            StringCollection arrayPlotsControl = new StringCollection();
            arrayPlotsControl.Clear();

            intDistinct = 0;

            try
            {
                // Counts unique DR_PID strings with a linear Contains check per row, so cost grows
                // with rows times distinct plots: rows P1, P2, P1 give 2. An empty array returns 0
                // straight away.
                if (dataRows.Length == 0)
                    return 0;

                for (count = 0; count < dataRows.Length; count++)
                {
                    if (!(arrayPlotsControl.Contains(dataRows[count]["DR_PID"].ToString())))
                    {
                        arrayPlotsControl.Add(dataRows[count]["DR_PID"].ToString());
                        intDistinct = intDistinct + 1;
                    }
                }

                return intDistinct;
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message, ToString());
                // On any exception 9999 comes back in place of a count, and callers add it into
                // their totals.
                return 9999;
            }
        }

        /// <summary>
        /// Writes the fire report body: a 149-character rule and the fire information block from
        /// every dtblFireInformation row, then titled blocks for observation, site info, behavior,
        /// weather and two fuels groups, all from every dtblFireObservation row. It has no
        /// try/catch and ignores the writers' return codes, returning 0 each time.
        /// </summary>
        private int FireInformation()
        {
            string sectionTitle;
            string dataTitle;

            DataRow[] dataRows;

            DataRow[] dataRows2;

            // Select with no filter returns every row of the table, so all fire information
            // records go to WriteDataValue together.
            dataRows = dataFileImport.importDb.dtblFireInformation.Select();

            //-------------------------------------------------------------------
            // Display id/value pairs for 
            // SECTION TITLE
            //-------------------------------------------------------------------
            sectionTitle = "=";
            sectionTitle = sectionTitle.PadLeft(149, '=');
            dataRpt.WriteSectionTitle(sectionTitle);
            // blank line between fields in section
            dataRpt.WriteDataLine(" ");
            // First section of header/data fields for TABLE data
            // Right justified text version
            dataRpt.WriteDataHeader(dataRptMd.arlFireInformationHdrFlds,
                                    dataRptMd.arlFireInformationHdrFormat);
            // Unlike the setting sections, headers here use separate HdrFormat lists while values
            // use ValFormat lists, so header and value widths are set independently for each fire
            // block.
            dataRpt.WriteDataValue(dataRptMd.arlFireInformationHdrFlds,
                                   dataRptMd.arlFireInformationValFormat,
                                   dataRptMd.arlFireInformationValJustify,
                                   dataRptMd.sdctFireInformationXMap,
                                   dataRows);
            // blank line between fields in section
            dataRpt.WriteDataLine(" ");

            // Every block after this one is a view over these same observation rows, each through
            // its own field list.
            dataRows2 = dataFileImport.importDb.dtblFireObservation.Select();

            //-------------------------------------------------------------------
            // Display id/value pairs for FIRE OBSERVATION
            //-------------------------------------------------------------------
            dataTitle = "FIRE OBSERVATION";

            dataRpt.WriteDataTitle(dataTitle);
            dataRpt.WriteDataHeader(dataRptMd.arlFireObservationHdrFlds,
                                    dataRptMd.arlFireObservationHdrFormat);
        
            dataRpt.WriteDataValue(dataRptMd.arlFireObservationHdrFlds,
                                   dataRptMd.arlFireObservationValFormat,
                                   dataRptMd.arlFireObservationValJustify,
                                   dataRptMd.sdctFireObservationXMap,
                                   dataRows2);

            //-------------------------------------------------------------------
            // Display id/value pairs for SITE INFO
            //-------------------------------------------------------------------
            dataTitle = "SITE INFO";

            dataRpt.WriteDataTitle(dataTitle);
       
            dataRpt.WriteDataHeader(dataRptMd.arlFireSiteInfoHdrFlds,
                                    dataRptMd.arlFireSiteInfoHdrFormat);
            dataRpt.WriteDataValue(dataRptMd.arlFireSiteInfoHdrFlds,
                                   dataRptMd.arlFireSiteInfoValFormat,
                                   dataRptMd.arlFireSiteInfoValJustify,
                                   dataRptMd.sdctFireSiteInfoXMap,
                                   dataRows2);

            //-------------------------------------------------------------------
            // Display id/value pairs for BEHAVIOR
            //-------------------------------------------------------------------
            dataTitle = "BEHAVIOR";

            dataRpt.WriteDataTitle(dataTitle);
           
            dataRpt.WriteDataHeader(dataRptMd.arlFireBehaviorHdrFlds,
                                    dataRptMd.arlFireBehaviorHdrFormat);
           
            dataRpt.WriteDataValue(dataRptMd.arlFireBehaviorHdrFlds,
                                   dataRptMd.arlFireBehaviorValFormat,
                                   dataRptMd.arlFireBehaviorValJustify,
                                   dataRptMd.sdctFireBehaviorXMap,
                                   dataRows2);

            //-------------------------------------------------------------------
            // Display id/value pairs for WEATHER
            //-------------------------------------------------------------------
            dataTitle = "WEATHER";

            dataRpt.WriteDataTitle(dataTitle);
            
            dataRpt.WriteDataHeader(dataRptMd.arlFireWeatherHdrFlds,
                                    dataRptMd.arlFireWeatherHdrFormat);
            dataRpt.WriteDataValue(dataRptMd.arlFireWeatherHdrFlds,
                                   dataRptMd.arlFireWeatherValFormat,
                                   dataRptMd.arlFireWeatherValJustify,
                                   dataRptMd.sdctFireWeatherXMap,
                                   dataRows2);

            //-------------------------------------------------------------------
            // Display id/value pairs for FUELS
            //-------------------------------------------------------------------
            dataTitle = "FUELS";

            dataRpt.WriteDataTitle(dataTitle);

            dataRpt.WriteDataHeader(dataRptMd.arlFirefuelsSct1HdrFlds,
                                    dataRptMd.arlFirefuelsSct1HdrFormat);
                
            // Fuels is split into two header and value groups that share sdctFirefuelsXMap; the
            // second group follows the first with no blank line between them.
            dataRpt.WriteDataValue(dataRptMd.arlFirefuelsSct1HdrFlds,
                                   dataRptMd.arlFirefuelsSct1ValFormat,
                                   dataRptMd.arlFirefuelsSct1ValJustify,
                                   dataRptMd.sdctFirefuelsXMap,
                                   dataRows2);
                
            dataRpt.WriteDataHeader(dataRptMd.arlFirefuelsSct2HdrFlds,
                                    dataRptMd.arlFirefuelsSct2HdrFormat);
            dataRpt.WriteDataValue(dataRptMd.arlFirefuelsSct2HdrFlds,
                                   dataRptMd.arlFirefuelsSct2ValFormat,
                                   dataRptMd.arlFirefuelsSct2ValJustify,
                                   dataRptMd.sdctFirefuelsXMap,
                                   dataRows2);

            return 0;
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="isDisposing"></param>
        protected virtual void Dispose(bool isDisposing)
        {
        }
        /// <summary>
        ///
        /// </summary>
        public void Dispose()
        {
            // Runs the virtual overload with true and then suppresses finalization; the overload
            // here has an empty body, so this class does not dispose the importer, the writer or
            // the metadata object it holds.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
