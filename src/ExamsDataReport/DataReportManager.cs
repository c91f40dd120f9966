/*
 * Turns imported field-exam data into a fixed-width text report. A caller sets the version
 * strings, then calls CreateDataReport or CreateFireReport. Each of those deletes any old output,
 * has dataFileImport load the source into its importDb tables, starts the report through dataRpt,
 * runs a chain of section writers and closes the file. Most section writers filter one importDb
 * table with DataTable.Select on the DR_PTYPE record type plus the setting id, and the plot id for
 * plot sections. They then write a title, a header and values using the paired layout lists held
 * by dataRptMd. Most writer results are merged with bitwise OR, so any nonzero result survives to
 * the value the Create call returns.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Diagnostics;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Forms;

namespace ExamsDataReport
{
    /// <summary>
    /// Keeps one importer, one report writer and one metadata set for its whole life, so repeated
    /// Create calls reuse the same objects. Each report file is started and closed within a single
    /// CreateDataReport or CreateFireReport call.
    /// </summary>
    public class DataReportManager : IDisposable
    {
        public Plots_by_Sample_Class plotsPerSample;

        /// <summary>
        /// Importer whose importDb tables are the data source every section writer reads. They are
        /// filled by ImportData or ImportFireData, and the writers are called only after one of
        /// those returns 0.
        /// </summary>
        public RalteNex.DataFileImport dataFileImport;

        // private variables
        private TextBox outputWnd;

        /// <summary>
        /// Writer for the report file; every title, header, value row and plain line goes through
        /// it between CreateDataReportFile and CloseDataReportFile. The constructor gives it the
        /// same text box as the importer.
        /// </summary>
        private DataReport dataRpt = null;

        /// <summary>
        /// Per-section layout lists: a header-field list, a value-format list, a justification list
        /// and a field map for each section. The lists of one section are passed together, so their
        /// entries stay paired.
        /// </summary>
        private DataReportMetadata dataRptMd;

        private ArrayList arlOperationErrorList;

        // private variables for strings
        private string applicationVersion = null;

        private string loaderVersion = null;

        private string dbVersion = null;

        private string xsdVersion = null;

        private string collectorVersion = null;

        private string dataFileVersion = null;

        private string currentDataReportPath = null;

        private string currentImportDataPath = null;

        // public properties
        public string ApplicationVersion
        {
            // Write-only. The value is read only by CreateDataReport, which hands it to dataRpt
            // just before the report file is created, so it must be set before that call.
            // CreateFireReport does not pass it on.
            set { applicationVersion = value; }
        }

        public string LoaderVersion
        {
            // Like the db, xsd and collector versions, this is forwarded to dataFileImport at the
            // start of CreateDataReport, before ImportData runs. CreateFireReport forwards none of
            // them.
            set { loaderVersion = value; }
        }

        public string DbVersion
        {
            set { dbVersion = value; }
        }

        public string XsdVersion
        {
            set { xsdVersion = value; }
        }

        public string CollectorVersion
        {
            set { collectorVersion = value; }
        }

        public string DataFileVersion
        {
            set { dataFileVersion = value; }
        }

        /// <summary>
        /// Hands the importer and the report writer the caller's text box, the same one this class
        /// appends its own progress messages to. The metadata lists are built once here and reused
        /// by every report.
        /// </summary>
        public DataReportManager(TextBox parentEventDisplay)
        {
            TextBox textBox1 = new TextBox();
            outputWnd = parentEventDisplay;
            dataFileImport = new RalteNex.DataFileImport(parentEventDisplay);
            dataRptMd = new DataReportMetadata();
            // Runs before any Create call can reach a section writer, and every section writer
            // reads these metadata lists.
            dataRptMd.InitializeDataReportMetadata();
            dataRpt = new DataReport(parentEventDisplay);
            currentDataReportPath = string.Empty;
            currentImportDataPath = string.Empty;
            arlOperationErrorList = new ArrayList();
        }

        private void InitializeDataReportMetadata()
        {
            // nothing to do here yet.
        }

        /// <summary>
        /// Builds the full exam report for the given settings in a fixed order: delete old output,
        /// import, start the report, write setting sections and then plot sections for each
        /// setting, write the plots-by-sample summary, close. Returns 0 on success. A nonzero value
        /// means the import failed, a path was null, or some section writer reported a failure or
        /// threw.
        /// </summary>
        public int CreateDataReport(string importDataPath, string dataReportPath, ArrayList uniqueSettingIdList)
        {
            string szRoutineName = "CreateDataReport";
            int iRetVal;

            // delete any existing data report file.
            if (File.Exists(dataReportPath))
            {
                // The old file is removed before the null checks. File.Exists returns false for a
                // null path, so a null dataReportPath skips the delete and falls to the 9999
                // branch below.
                File.Delete(dataReportPath);
            }

            if ((importDataPath != null) && (dataReportPath != null))
            {
                outputWnd.AppendText("Converting Exams software data from: " + importDataPath + "\r\n");
                Trace.WriteLine("Converting Exams software data from: " + importDataPath);

                dataFileImport.set_LoaderVersion(loaderVersion);
                dataFileImport.set_XsdVersion(xsdVersion);
                dataFileImport.set_DbVersion(dbVersion);
                dataFileImport.set_CollectorVersion(collectorVersion);

                // ImportData receives the source path and the selected setting ids. A nonzero code
                // stops the run here and is returned unchanged, with no report file written.
                iRetVal = dataFileImport.ImportData(importDataPath, uniqueSettingIdList);

                if (iRetVal != 0)
                {
                    outputWnd.AppendText("Conversion failed." + "\r\n");
                    Trace.WriteLine("Conversion failed.", this.ToString());
                }   
                else
                {
                    // Make sure that there are SettingIds selected to be processed
                    // then continue processing
                    if (uniqueSettingIdList.Count > 0)
                    {
                        // The report file is started only when at least one setting id is
                        // selected.
                        outputWnd.AppendText("Creating data report..." + "\r\n");
                        Trace.WriteLine("Creating data report...");
                        dataRpt.set_ApplicationVersion(applicationVersion);
                        // Plain assignment here drops the import code, which is 0 on this path;
                        // every later step ORs into it.
                        iRetVal = dataRpt.CreateDataReportFile(importDataPath, dataReportPath);

                        // write all settings
                        for (int j = 0; j < uniqueSettingIdList.Count; j++)
                        {
                            
                            // Ids are taken with ToString, so the list entries are matched against
                            // DR_UID by their text form.
                            string settingId = uniqueSettingIdList[j].ToString();

                            // Results are merged with bitwise OR, so a later success cannot clear
                            // an earlier failure. For example, 0 | 0 stays 0, 0 | 9999 gives 9999,
                            // and 9999 | 1 is still 9999, so the final value is nonzero whenever
                            // any step failed. These five setting-level sections are written
                            // before any plot of the setting.
                            iRetVal |= Setting(settingId);
                            iRetVal |= SettingRemarks(settingId);
                            iRetVal |= StandDamage(settingId);
                            iRetVal |= SpeciesMgtInt(settingId);
                            iRetVal |= DesignCriteria(settingId);
                        
                            try
                            {
                                // Plot ids come from the PLOT_DATA rows of this setting, in the
                                // order Select returns them, since no sort expression is given.
                                DataRow[] settingRow = dataFileImport.importDb.dtblSettingData.Select("DR_PTYPE = 'PLOT_DATA'" + " AND DR_UID = '" + settingId + "'");

                                for (int i = 0; i < settingRow.Length; i++)
                                {
                                    string thisPlotId = settingRow[i]["DR_PID"].ToString();
                                    // The nine plot sections go out in this fixed order for every
                                    // plot. Each returns 0 without writing anything when its table
                                    // has no rows for the plot.
                                    iRetVal |= PlotMeas(settingId, thisPlotId);
                                    iRetVal |= PlotHistory(settingId, thisPlotId);
                                    iRetVal |= TreeMeas(settingId, thisPlotId);
                                    iRetVal |= TreeRemarks(settingId, thisPlotId);
                                    iRetVal |= TreeDamage(settingId, thisPlotId);
                                    iRetVal |= VegMeas(settingId, thisPlotId);
                                    iRetVal |= SfcMeas(settingId, thisPlotId);
                                    iRetVal |= DnwdyMeas(settingId, thisPlotId);
                                    iRetVal |= WitnessTree(settingId, thisPlotId);
                                }
                            }
                            catch (Exception ex)
                            {
                                Trace.WriteLine(szRoutineName + ":" + ex.Message, this.ToString());
                                // The section writers catch their own exceptions, so this catch is
                                // reached mainly from the plot query or the DR_PID read. It ends
                                // the plot loop for this setting only, and the outer loop moves on
                                // to the next setting id.
                                iRetVal |= 9999;
                            }
                        }

                        // write data for study plot report after settings and plot information have been inserted.
                        PlotsBySample(uniqueSettingIdList);                     
                        // The summary is written after every setting, so it follows all setting
                        // and plot sections in the file, and the file is closed last.
                        iRetVal |= dataRpt.CloseDataReportFile();
                    }
                    else
                    {
                        // Reached when the import succeeds but the selection is empty. Any old
                        // file at dataReportPath is already deleted, no new report file is
                        // started, and the method returns the 0 from ImportData.
                        outputWnd.AppendText("No SettingIds are selected to process!" + "\r\n");
                        Trace.WriteLine("No SettingIds are selected to process!", this.ToString());
                    }
                }
            }
            else
            {
                Trace.WriteLine("Invalid string object", szRoutineName);
                // 9999 marks a failed step in most of this class; here it marks a null path.
                iRetVal = 9999;
            }

            return iRetVal;
        }

        /// <summary>
        /// Builds the fire report with the same delete, null-check and import pattern as
        /// CreateDataReport, but imports with ImportFireData and writes a single FireInformation
        /// block. No version values are forwarded on this path, and the setting id list goes only
        /// to the importer, unchecked for emptiness.
        /// </summary>
        public int CreateFireReport(string importDataPath, string dataReportPath, ArrayList uniqueSettingIdList)
        {
            string szRoutineName = "CreateFireReport";
            int iRetVal;

            // delete any existing data report file.
            if (File.Exists(dataReportPath))
            {
                File.Delete(dataReportPath);
            }

            if ((importDataPath != null) && (dataReportPath != null))
            {
                outputWnd.AppendText("Converting Exams software data from: " + importDataPath + "\r\n");
                Trace.WriteLine("Converting Exams software data from: " + importDataPath);

                // A nonzero result is returned unchanged and no report file is written.
                iRetVal = dataFileImport.ImportFireData(importDataPath, uniqueSettingIdList);

                if (iRetVal != 0)
                {
                    outputWnd.AppendText("Conversion failed." + "\r\n");
                    Trace.WriteLine("Conversion failed.", this.ToString());
                }
                else
                {
                    // The start result is assigned, then the fire block and the close are ORed in,
                    // so a failed start still lets both of them run.
                    iRetVal = dataRpt.CreateDataReportFile(importDataPath, dataReportPath);
                    iRetVal |= FireInformation();
                    iRetVal |= dataRpt.CloseDataReportFile();
                }
            }
            else
            {
                Trace.WriteLine("Invalid string object", szRoutineName);
                iRetVal = 9999;
            }

            return iRetVal;
        }


        /// <summary>
        /// Writes the setting banner and the three setting-data blocks for one setting id. When the
        /// setting has no SETTING_DATA row, nothing is written, not even the banner, and 0 is
        /// returned.
        /// </summary>
        private int Setting(string thisUniqueSettingId)
        {
            string szRoutineName = "Setting";
            int iRetVal = 0;
            DataRow[] settingRow;

            string szSection;
            string szTitle;

            try
            {
                settingRow = dataFileImport.importDb.dtblSettingData.Select("DR_PTYPE = 'SETTING_DATA'"
                    + " AND DR_UID = '" + thisUniqueSettingId + "'");

                if (settingRow.Length > 0)
                {
                    szSection = "=";
                    // PadLeft pads the single '=' to 149 characters with '=', giving a full-width
                    // separator line.
                    szSection = szSection.PadLeft(149, '=');

                    // write the section title;
                    iRetVal = dataRpt.WriteSectionTitle(szSection);

                    // write the information title;
                    szTitle = @"SETTING = "
                        + thisUniqueSettingId.Substring(0, thisUniqueSettingId.LastIndexOf('_')) + " - "
                        + thisUniqueSettingId.Substring(thisUniqueSettingId.LastIndexOf('_') + 1);
                    // The title splits the id at its last underscore, so an id such as 'ABC_12' is
                    // shown as 'SETTING = ABC - 12'. An id with no underscore makes LastIndexOf
                    // return -1 and Substring(0, -1) throw. The catch then returns 9999, with the
                    // banner already written.
                    iRetVal |= dataRpt.WriteDataTitle(szTitle);

                    // write setting information to report;
                    iRetVal |= dataRpt.WriteDataHeader(dataRptMd.arlSettingDataSct1HdrFlds, dataRptMd.arlSettingDataSct1ValFormat);

                    // All three blocks read the same SETTING_DATA rows through the one setting
                    // field map. Only the header, format and justification lists change, and a
                    // blank line separates the blocks.
                    iRetVal |= dataRpt.WriteDataValue(dataRptMd.arlSettingDataSct1HdrFlds, dataRptMd.arlSettingDataSct1ValFormat,
                        dataRptMd.arlSettingDataSct1ValJustify, dataRptMd.sdctSettingDataXMap, settingRow);

                    iRetVal |= dataRpt.WriteDataLine(" ");

                    iRetVal |= dataRpt.WriteDataHeader(dataRptMd.arlSettingDataSct2HdrFlds, dataRptMd.arlSettingDataSct2ValFormat);

                    iRetVal |= dataRpt.WriteDataValue(dataRptMd.arlSettingDataSct2HdrFlds, dataRptMd.arlSettingDataSct2ValFormat,
                        dataRptMd.arlSettingDataSct2ValJustify, dataRptMd.sdctSettingDataXMap, settingRow);

                    iRetVal |= dataRpt.WriteDataLine(" ");

                    // write cover & intensity level and comments to reports
                    iRetVal |= dataRpt.WriteDataHeader(dataRptMd.arlSettingDataSct3HdrFlds, dataRptMd.arlSettingDataSct3ValFormat);

                    iRetVal |= dataRpt.WriteDataValue(dataRptMd.arlSettingDataSct3HdrFlds, dataRptMd.arlSettingDataSct3ValFormat,
                        dataRptMd.arlSettingDataSct3ValJustify, dataRptMd.sdctSettingDataXMap, settingRow);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(szRoutineName + ":" + ex.Message, this.ToString());
                iRetVal |= 9999;
            }
            return iRetVal;
        }

        /// <summary>
        /// Writes the remarks block for one setting from the same SETTING_DATA rows that Setting
        /// uses, preceded by a blank line. Nothing is written when no row matches.
        /// </summary>
        private int SettingRemarks(string thisUniqueSettingId)
        {
            string szRoutineName = "SettingRemarks";
            int iRetVal = 0;
            DataRow[] settingRow;
            Exception dbEx = null;

            string szTitle;

            try
            {
                settingRow = dataFileImport.importDb.dtblSettingData.Select("DR_PTYPE = 'SETTING_DATA'"
                    + " AND DR_UID = '" + thisUniqueSettingId + "'");

                if (settingRow.Length > 0)
                {
                    szTitle = string.Empty;
                    // The first write is assigned rather than ORed; iRetVal is still 0 at this
                    // point, so nothing is lost.
                    iRetVal = dataRpt.WriteDataLine(" ");

                    // write setting information to report;
                    iRetVal |= dataRpt.WriteDataHeader(dataRptMd.arlSettingRemarksHdrFlds, dataRptMd.arlSettingRemarksValFormat);

                    iRetVal |= dataRpt.WriteDataValue(dataRptMd.arlSettingRemarksHdrFlds, dataRptMd.arlSettingRemarksValFormat,
                        dataRptMd.arlSettingRemarksValJustify, dataRptMd.sdctSettingRemarksXMap, settingRow);
                }
            }
            catch (Exception ex)
            {
                dbEx = ex;
                Trace.WriteLine(szRoutineName + ":" + dbEx.Message, this.ToString());
                iRetVal |= 9999;
            }
            return iRetVal;
        }

        /// <summary>
        /// Writes the SETTING DAMAGES block from the STAND_DAMAGE rows of one setting. With no rows
        /// it writes nothing and returns 0.
        /// </summary>
        private int StandDamage(string thisUniqueSettingId)
        {
            string szRoutineName = "StandDamage";
            int iRetVal = 0;
            DataRow[] standDamageRow;

            string szTitle;

            try
            {
                standDamageRow = dataFileImport.importDb.dtblStandDamage.Select("DR_PTYPE = 'STAND_DAMAGE'"
                + " AND DR_UID = '" + thisUniqueSettingId + "'");

                if (standDamageRow.Length > 0)
                {
                    szTitle = @"SETTING DAMAGES";
                    iRetVal = dataRpt.WriteDataTitle(szTitle);

                    iRetVal |= dataRpt.WriteDataHeader(dataRptMd.arlStandDamageHdrFlds, dataRptMd.arlStandDamageValFormat);

                    iRetVal |= dataRpt.WriteDataValue(dataRptMd.arlStandDamageHdrFlds, dataRptMd.arlStandDamageValFormat,
                        dataRptMd.arlStandDamageValJustify, dataRptMd.sdctStandDamageXMap, standDamageRow);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(szRoutineName + ":" + ex.Message, this.ToString());
                iRetVal |= 9999;
            }
            return iRetVal;
        }

        /// <summary>
        /// Writes the SPECIES MGT INTEREST block from SPCMGT_INTEREST rows, which are read from the
        /// cover table. No rows means no output and a return of 0.
        /// </summary>
        private int SpeciesMgtInt(string thisUniqueSettingId)
        {
            string szRoutineName = "SpeciesMgtInt";
            int iRetVal = 0;
            DataRow[] mgtIntRow;

            string szTitle;

            try
            {
                mgtIntRow = dataFileImport.importDb.dtblCoverData.Select("DR_PTYPE = 'SPCMGT_INTEREST'"
                + " AND DR_UID = '" + thisUniqueSettingId + "'");

                if (mgtIntRow.Length > 0)
                {
                    szTitle = @"SPECIES MGT INTEREST";
                    iRetVal = dataRpt.WriteDataTitle(szTitle);

                    iRetVal |= dataRpt.WriteDataHeader(dataRptMd.arlSpeciesMgtIntHdrFlds, dataRptMd.arlSpeciesMgtIntValFormat);

                    iRetVal |= dataRpt.WriteDataValue(dataRptMd.arlSpeciesMgtIntHdrFlds, dataRptMd.arlSpeciesMgtIntValFormat,
                        dataRptMd.arlSpeciesMgtIntValJustify, dataRptMd.sdctSpeciesMgtIntXMap, mgtIntRow);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(szRoutineName + ":" + ex.Message, this.ToString());
                iRetVal |= 9999;
            }
            return iRetVal;
        }

        /// <summary>
        /// Writes the sample-design section: an overall title, then up to six design blocks. These
        /// are tree, veg composition, ground surface, and down woody material for each of three
        /// subtypes. Each block is written only when its own query finds rows, and every block uses
        /// the same setting-design layout lists.
        /// </summary>
        private int DesignCriteria(string thisUniqueSettingId)
        {
            string szRoutineName = "DesignCriteria";
            int iRetVal = 0;

            string szTitle;

            // treeDesignRow;
            DataRow[] treeDesignRow;

            // covDesignRow;
            DataRow[] covDesignRow;

            try
            {
                // write header section title
                treeDesignRow = dataFileImport.importDb.dtblSettingDesign.Select("DR_UID = '"
                + thisUniqueSettingId + "'");

                // This first query ignores DR_PTYPE, so the title appears whenever the setting has
                // any design row, even if none of the typed queries below matches.
                if (treeDesignRow.Length > 0)
                {
                    szTitle = @"SAMPLE DESIGN & SELECTION CRITERIA";
                    iRetVal = dataRpt.WriteDataTitle(szTitle);
                }

                // write tree design
                // write data title for tree design
                treeDesignRow = dataFileImport.importDb.dtblSettingDesign.Select("DR_PTYPE = 'TREE_DESIGN'"
                + " AND DR_UID = '" + thisUniqueSettingId + "'", " DR_RNO ASC");

                // Sorting on DR_RNO ascending keeps the design rows in record-number order in the
                // report; the other design queries sort the same way.
                if (treeDesignRow.Length > 0)
                {
                    szTitle = @"TREE";
                    iRetVal |= dataRpt.WriteDataTitle(szTitle);

                    iRetVal |= dataRpt.WriteDataHeader(dataRptMd.arlSettingDesignHdrFlds, dataRptMd.arlSettingDesignValFormat);

                    iRetVal |= dataRpt.WriteDataValue(dataRptMd.arlSettingDesignHdrFlds, dataRptMd.arlSettingDesignValFormat,
                            dataRptMd.arlSettingDesignValJustify, dataRptMd.sdctSettingDesignXMap, treeDesignRow);
                }

                // write cov design
                // write data title for veg design
                covDesignRow = dataFileImport.importDb.dtblSettingDesign.Select("DR_PTYPE = 'VEGCOV_DESIGN'"
                + " AND DR_UID = '" + thisUniqueSettingId + "'", " DR_RNO ASC");

                if (covDesignRow.Length > 0)
                {
                    szTitle = @"VEG COMPOSITION";
                    iRetVal |= dataRpt.WriteDataTitle(szTitle);

                    iRetVal |= dataRpt.WriteDataHeader(dataRptMd.arlSettingDesignHdrFlds, dataRptMd.arlSettingDesignValFormat);

                    iRetVal |= dataRpt.WriteDataValue(dataRptMd.arlSettingDesignHdrFlds, dataRptMd.arlSettingDesignValFormat,
                            dataRptMd.arlSettingDesignValJustify, dataRptMd.sdctSettingDesignXMap, covDesignRow);
                }

                // write surface design
                // write data title for surface design
                covDesignRow = dataFileImport.importDb.dtblSettingDesign.Select("DR_PTYPE = 'SURCOV_DESIGN'"
                + " AND DR_UID = '" + thisUniqueSettingId + "'", " DR_RNO ASC");

                if (covDesignRow.Length > 0)
                {
                    szTitle = @"GROUND SURFACE COVER";
                    iRetVal |= dataRpt.WriteDataTitle(szTitle);

                    iRetVal |= dataRpt.WriteDataHeader(dataRptMd.arlSettingDesignHdrFlds, dataRptMd.arlSettingDesignValFormat);

                    iRetVal |= dataRpt.WriteDataValue(dataRptMd.arlSettingDesignHdrFlds, dataRptMd.arlSettingDesignValFormat,
                            dataRptMd.arlSettingDesignValJustify, dataRptMd.sdctSettingDesignXMap, covDesignRow);
                }

                // write dnwdy design
                // write data title forDown Wood Material design
                string[] szAr = { "BROWNS", "PIECE", "PHOTO" };
                // The three down woody subtypes are queried separately, so each gets its own
                // titled block, in the fixed order BROWNS, PIECE, PHOTO.
                for (int k = 0; k < szAr.Length; k++)
                {
                    string[] szQuery = { "DR_PTYPE = 'DNWDY_DESIGN'", " AND DR_STYPE = '", szAr[k].ToString(), "'", " AND DR_UID = '", thisUniqueSettingId, "'" };
                    covDesignRow = dataFileImport.importDb.dtblSettingDesign.Select(string.Concat(szQuery), " DR_RNO ASC");

                    if (covDesignRow.Length > 0)
                    {
                        // The subtype in the title is read back from the first matching row's
                        // DR_STYPE, which equals the subtype named in the query.
                        szTitle = @"DOWN WOODY MATERIAL (" + covDesignRow[0]["DR_STYPE"].ToString() + ")";
                        iRetVal |= dataRpt.WriteDataTitle(szTitle);

                        iRetVal |= dataRpt.WriteDataHeader(dataRptMd.arlSettingDesignHdrFlds, dataRptMd.arlSettingDesignValFormat);

                        iRetVal |= dataRpt.WriteDataValue(dataRptMd.arlSettingDesignHdrFlds, dataRptMd.arlSettingDesignValFormat,
                                dataRptMd.arlSettingDesignValJustify, dataRptMd.sdctSettingDesignXMap, covDesignRow);
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(szRoutineName + ":" + ex.Message, this.ToString());
                iRetVal |= 9999;
            }
            return iRetVal;
        }

        /// <summary>
        /// Writes the plot measurement and plot remarks blocks for one plot from its PLOT_DATA row.
        /// Before writing, it checks the plot's other measurement tables and shows a warning dialog
        /// when they look empty; the warning does not stop the write.
        /// </summary>
        private int PlotMeas(string thisUniqueSettingId, string thisPlotId)
        {
            string szRoutineName = "PlotMeas";
            int iRetVal = 0;
            DataRow[] plotRow;
            string szTitle;
            string[] szQuery;

            try
            {
                // write header section title
                szQuery = new string[] { "DR_PTYPE = 'PLOT_DATA'", " AND DR_UID = '", thisUniqueSettingId, "'", " AND DR_PID = '", thisPlotId, "'" };
                plotRow = dataFileImport.importDb.dtblSettingData.Select(string.Concat(szQuery));

                if (plotRow.Length > 0)
                {
                    // Check to see if this plot has any data and if not notify the user
                    try
                    {
                        // Six queries feed the empty-plot check: tree rows, vegetation cover rows
                        // of the three cover subtypes, surface cover rows, and down woody rows for
                        // each of BROWNS, PIECE and PHOTO.
                        string[] szQueryTreeMeas = { "DR_PTYPE = 'TREE_DATA'", " AND DR_UID = '", thisUniqueSettingId, "'", " AND DR_PID = '", thisPlotId, "'" };
                        DataRow[] treeRow = dataFileImport.importDb.dtblTreeMeas.Select(string.Concat(szQueryTreeMeas));

                        string[] szQueryCoverMeas = { "DR_PTYPE = 'VEGCOV_DATA'", " AND DR_UID = '", thisUniqueSettingId, "'", " AND DR_PID = '", thisPlotId, "'",
                                                        " AND (DR_STYPE = 'COVER_BY_LIFEFORM'", " OR DR_STYPE = 'COVER_BY_SPECIES'", " OR DR_STYPE = 'COVER_BY_SPECIES_LAYER')" };
                        DataRow[] coverRow = dataFileImport.importDb.dtblCoverData.Select(string.Concat(szQueryCoverMeas));

                        string[] szQuerySurfaceMeas = { "DR_PTYPE = 'SURCOV_DATA'", " AND DR_UID = '", thisUniqueSettingId, "'", " AND DR_PID = '", thisPlotId, "'" };
                        DataRow[] surfaceRow = dataFileImport.importDb.dtblCoverData.Select(string.Concat(szQuerySurfaceMeas));

                        string[] szQueryBrownsMeas = { "DR_PTYPE = 'DNWDY_DATA'", " AND DR_STYPE = '", "BROWNS", "'", " AND DR_UID = '", thisUniqueSettingId, "'", " AND DR_PID = '", thisPlotId, "'" };
                        DataRow[] brownsRow = dataFileImport.importDb.dtblDnwdyMeas.Select(string.Concat(szQueryBrownsMeas));

                        string[] szQueryPieceMeas = { "DR_PTYPE = 'DNWDY_DATA'", " AND DR_STYPE = '", "PIECE", "'", " AND DR_UID = '", thisUniqueSettingId, "'", " AND DR_PID = '", thisPlotId, "'" };
                        DataRow[] pieceRow = dataFileImport.importDb.dtblDnwdyMeas.Select(string.Concat(szQueryPieceMeas));

                        string[] szQueryPhotoMeas = { "DR_PTYPE = 'DNWDY_DATA'", " AND DR_STYPE = '", "PHOTO", "'", " AND DR_UID = '", thisUniqueSettingId, "'", " AND DR_PID = '", thisPlotId, "'" };
                        DataRow[] photoRow = dataFileImport.importDb.dtblDnwdyMeas.Select(string.Concat(szQueryPhotoMeas));

                        // The warning is shown only when the tree, cover, surface, BROWNS and
                        // PIECE queries all return no rows and the PHOTO query returns four rows
                        // or fewer. For instance, a plot with no tree rows but one surface row
                        // gets no warning.
                        if (treeRow.Length == 0 && coverRow.Length == 0 && surfaceRow.Length == 0 && brownsRow.Length == 0 && pieceRow.Length == 0 && photoRow.Length <= 4)
                        {
                            string msg = "Setting  " + thisUniqueSettingId + ", Plot " + thisPlotId + "  \ncontains no data.\nPlease check to make sure this is correct.";
                            DialogResult dlgMissingData = DialogResult.None;
                            // MessageBox.Show is modal, so report generation pauses on this plot
                            // until the user dismisses the dialog, and a run over many such plots
                            // shows one dialog per plot.
                            dlgMissingData = MessageBox.Show(msg, "This plot contains no data", MessageBoxButtons.OK, MessageBoxIcon.Question);
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteLine(szRoutineName + ":" + ex.Message, this.ToString());
                        // A failure in the check sets 9999 by assignment; the blocks below are
                        // still written and their results ORed onto it.
                        iRetVal = 9999;
                    }

                    // Reached for every plot with a PLOT_DATA row, whether or not the check above
                    // warned.
                    szTitle = @"PLOT MEASUREMENT";
                    iRetVal |= dataRpt.WriteDataTitle(szTitle);

                    iRetVal |= dataRpt.WriteDataHeader(dataRptMd.arlPlotMeasHdrFlds, dataRptMd.arlPlotMeasValFormat);

                    iRetVal |= dataRpt.WriteDataValue(dataRptMd.arlPlotMeasHdrFlds, dataRptMd.arlPlotMeasValFormat,
                        dataRptMd.arlPlotMeasValJustify, dataRptMd.sdctPlotMeasXMap, plotRow);

                    iRetVal |= dataRpt.WriteDataLine(" ");

                    // write comment remarks
                    iRetVal |= dataRpt.WriteDataHeader(dataRptMd.arlPlotRemarksHdrFlds, dataRptMd.arlPlotRemarksValFormat);

                    iRetVal |= dataRpt.WriteDataValue(dataRptMd.arlPlotRemarksHdrFlds, dataRptMd.arlPlotRemarksValFormat,
                        dataRptMd.arlPlotRemarksValJustify, dataRptMd.sdctPlotRemarksXMap, plotRow);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(szRoutineName + ":" + ex.Message, this.ToString());
                iRetVal |= 9999;
            }
            return iRetVal;
        }

        /// <summary>
        /// Writes the PLOT HISTORY block from the PLOT_HISTORY rows of one plot. With no rows it
        /// writes nothing and returns 0.
        /// </summary>
        private int PlotHistory(string thisUniqueSettingId, string thisPlotId)
        {
            string szRoutineName = "PlotHistory";
            int iRetVal = 0;
            DataRow[] plotRow;
            string szTitle;

            string[] szQuery;

            try
            {
                // write header section title
                szQuery = new string[] { "DR_PTYPE = 'PLOT_HISTORY'", " AND DR_UID = '", thisUniqueSettingId, "'", " AND DR_PID = '", thisPlotId, "'" };
                plotRow = dataFileImport.importDb.dtblPlotHistory.Select(string.Concat(szQuery));

                if (plotRow.Length > 0)
                {
                    szTitle = @"PLOT HISTORY";
                    iRetVal = dataRpt.WriteDataTitle(szTitle);

                    iRetVal |= dataRpt.WriteDataHeader(dataRptMd.arlPlotHistoryHdrFlds, dataRptMd.arlPlotHistoryValFormat);

                    iRetVal |= dataRpt.WriteDataValue(dataRptMd.arlPlotHistoryHdrFlds, dataRptMd.arlPlotHistoryValFormat,
                        dataRptMd.arlPlotHistoryValJustify, dataRptMd.sdctPlotHistoryXMap, plotRow);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(szRoutineName + ":" + ex.Message, this.ToString());
                iRetVal |= 9999;
            }
            return iRetVal;
        }

        /// <summary>
        /// Writes the TREE MEASUREMENT block from the TREE_DATA rows of one plot; nothing is
        /// written when the plot has no tree rows.
        /// </summary>
        private int TreeMeas(string thisUniqueSettingId, string thisPlotId)
        {
            string szRoutineName = "TreeMeas";
            int iRetVal = 0;
            DataRow[] treeRow;
            string szTitle;

            string[] szQuery;

            try
            {
                // write header section title
                szQuery = new string[] { "DR_PTYPE = 'TREE_DATA'", " AND DR_UID = '", thisUniqueSettingId, "'", " AND DR_PID = '", thisPlotId, "'" };
                treeRow = dataFileImport.importDb.dtblTreeMeas.Select(string.Concat(szQuery));

                if (treeRow.Length > 0)
                {
                    szTitle = @"TREE MEASUREMENT";
                    iRetVal = dataRpt.WriteDataTitle(szTitle);

                    iRetVal |= dataRpt.WriteDataHeader(dataRptMd.arlTreeMeasurementHdrFlds, dataRptMd.arlTreeMeasurementValFormat);

                    iRetVal |= dataRpt.WriteDataValue(dataRptMd.arlTreeMeasurementHdrFlds, dataRptMd.arlTreeMeasurementValFormat,
                        dataRptMd.arlTreeMeasurementValJustify, dataRptMd.sdctTreeMeasurementXMap, treeRow);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(szRoutineName + ":" + ex.Message, this.ToString());
                iRetVal |= 9999;
            }
            return iRetVal;
        }

        /// <summary>
        /// Writes the WITNESS TREE block from WITNESS_TREE rows in the reference-point table. The
        /// remarks and travel blocks follow only when there are at least two rows; with exactly one
        /// row only the main block is written.
        /// </summary>
        private int WitnessTree(string thisUniqueSettingId, string thisPlotId)
        {
            string szRoutineName = "WitnessTree";
            int iRetVal = 0;
            DataRow[] plotRow;
            string szTitle;

            string[] szQuery;

            try
            {
                // write header section title
                szQuery = new string[] { "DR_PTYPE = 'WITNESS_TREE'", " AND DR_UID = '", thisUniqueSettingId, "'", " AND DR_PID = '", thisPlotId, "'" };
                plotRow = dataFileImport.importDb.dtblReferencePoints.Select(string.Concat(szQuery));

                if (plotRow.Length > 0)
                {
                    szTitle = @"WITNESS TREE";
                    iRetVal = dataRpt.WriteDataTitle(szTitle);

                    iRetVal |= dataRpt.WriteDataHeader(dataRptMd.arlWitnessTreesHdrFlds, dataRptMd.arlWitnessTreesValFormat);

                    iRetVal |= dataRpt.WriteDataValue(dataRptMd.arlWitnessTreesHdrFlds, dataRptMd.arlWitnessTreesValFormat,
                        dataRptMd.arlWitnessTreesValJustify, dataRptMd.sdctWitnessTreesXMap, plotRow);

                    if (plotRow.Length > 1)
                    {
                        iRetVal |= dataRpt.WriteDataLine(" ");

                        // write comment remarks
                        iRetVal |= dataRpt.WriteDataHeader(dataRptMd.arlWitnessTreesRemarksHdrFlds, dataRptMd.arlWitnessTreesRemarksValFormat);

                        // Remarks and travel read the same rows as the main block through their
                        // own field maps, each preceded by a blank line.
                        iRetVal |= dataRpt.WriteDataValue(dataRptMd.arlWitnessTreesRemarksHdrFlds, dataRptMd.arlWitnessTreesRemarksValFormat,
                            dataRptMd.arlWitnessTreesRemarksValJustify, dataRptMd.sdctWitnessTreesRemarksXMap, plotRow);

                        iRetVal |= dataRpt.WriteDataLine(" ");

                        // write travel information
                        iRetVal |= dataRpt.WriteDataHeader(dataRptMd.arlWitnessTreesTravelHdrFlds, dataRptMd.arlWitnessTreesTravelValFormat);

                        iRetVal |= dataRpt.WriteDataValue(dataRptMd.arlWitnessTreesTravelHdrFlds, dataRptMd.arlWitnessTreesTravelValFormat,
                            dataRptMd.arlWitnessTreesTravelValJustify, dataRptMd.sdctWitnessTreesTravelXMap, plotRow);
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(szRoutineName + ":" + ex.Message, this.ToString());
                iRetVal |= 9999;
            }
            return iRetVal;
        }

        /// <summary>
        /// Writes the TREE DAMAGE block from the TREE_DAMAGE rows of one plot, or nothing when
        /// there are none.
        /// </summary>
        private int TreeDamage(string thisUniqueSettingId, string thisPlotId)
        {
            string szRoutineName = "TreeDamage";
            int iRetVal = 0;
            DataRow[] dmgRow;
            string szTitle;

            string[] szQuery;

            try
            {
                // write header section title
                szQuery = new string[] { "DR_PTYPE = 'TREE_DAMAGE'", " AND DR_UID = '", thisUniqueSettingId, "'", " AND DR_PID = '", thisPlotId, "'" };
                dmgRow = dataFileImport.importDb.dtblTreeDamage.Select(string.Concat(szQuery));

                if (dmgRow.Length > 0)
                {
                    szTitle = @"TREE DAMAGE";
                    iRetVal = dataRpt.WriteDataTitle(szTitle);

                    iRetVal |= dataRpt.WriteDataHeader(dataRptMd.arlTreeDamageHdrFlds, dataRptMd.arlTreeDamageValFormat);

                    iRetVal |= dataRpt.WriteDataValue(dataRptMd.arlTreeDamageHdrFlds, dataRptMd.arlTreeDamageValFormat,
                        dataRptMd.arlTreeDamageValJustify, dataRptMd.sdctTreeDamageXMap, dmgRow);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(szRoutineName + ":" + ex.Message, this.ToString());
                iRetVal |= 9999;
            }
            return iRetVal;
        }

        /// <summary>
        /// Uses the same TREE_DATA query as TreeMeas but a separate remarks layout. The remarks
        /// block therefore appears for the same plots as the tree measurement block.
        /// </summary>
        private int TreeRemarks(string thisUniqueSettingId, string thisPlotId)
        {
            string szRoutineName = "TreeRemarks";
            int iRetVal = 0;
            DataRow[] cdmRow;
            string szTitle;

            string[] szQuery;

            try
            {
                // write header section title
                szQuery = new string[] { "DR_PTYPE = 'TREE_DATA'", " AND DR_UID = '", thisUniqueSettingId, "'", " AND DR_PID = '", thisPlotId, "'" };
                cdmRow = dataFileImport.importDb.dtblTreeMeas.Select(string.Concat(szQuery));

                if (cdmRow.Length > 0)
                {
                    szTitle = @"TREE REMARKS";
                    iRetVal = dataRpt.WriteDataTitle(szTitle);

                    iRetVal |= dataRpt.WriteDataHeader(dataRptMd.arlTreeRemarksHdrFlds, dataRptMd.arlTreeRemarksValFormat);

                    iRetVal |= dataRpt.WriteDataValue(dataRptMd.arlTreeRemarksHdrFlds, dataRptMd.arlTreeRemarksValFormat,
                        dataRptMd.arlTreeRemarksValJustify, dataRptMd.sdctTreeRemarksXMap, cdmRow);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(szRoutineName + ":" + ex.Message, this.ToString());
                iRetVal |= 9999;
            }
            return iRetVal;
        }

        /// <summary>
        /// Writes up to three vegetation cover blocks for one plot, one per DR_STYPE value, in the
        /// order lifeform, species and layer, then species. Each query is independent, so any
        /// subset may appear, and rows with any other subtype are not written here.
        /// </summary>
        private int VegMeas(string thisUniqueSettingId, string thisPlotId)
        {
            string szRoutineName = "VegMeas";
            int iRetVal = 0;
            DataRow[] vegRow;
            string szTitle;

            string[] szQuery;

            try
            {
                // write header section title
                szQuery = new string[] { "DR_PTYPE = 'VEGCOV_DATA'", " AND DR_UID = '", thisUniqueSettingId, "'", " AND DR_PID = '", thisPlotId, "'",
                    " AND DR_STYPE = 'COVER_BY_LIFEFORM'" };
                vegRow = dataFileImport.importDb.dtblCoverData.Select(string.Concat(szQuery));

                if (vegRow.Length > 0)
                {
                    szTitle = @"VEG COMPOSITION - COVER BY LIFEFORM";
                    iRetVal = dataRpt.WriteDataTitle(szTitle);

                    iRetVal |= dataRpt.WriteDataHeader(dataRptMd.arlVegMeasByLifeformHdrFlds, dataRptMd.arlVegMeasByLifeformValFormat);

                    iRetVal |= dataRpt.WriteDataValue(dataRptMd.arlVegMeasByLifeformHdrFlds, dataRptMd.arlVegMeasByLifeformValFormat,
                        dataRptMd.arlVegMeasByLifeformValJustify, dataRptMd.sdctVegMeasByLifeformXMap, vegRow);
                }

                // write data title for cover by species and layer
                szQuery = new string[] { "DR_PTYPE = 'VEGCOV_DATA'", " AND DR_UID = '", thisUniqueSettingId, "'", " AND DR_PID = '", thisPlotId, "'",
                    " AND DR_STYPE = 'COVER_BY_SPECIES_LAYER'" };
                vegRow = dataFileImport.importDb.dtblCoverData.Select(string.Concat(szQuery));

                if (vegRow.Length > 0)
                {
                    szTitle = @"VEG COMPOSITION - COVER BY SPECIES AND LAYER";
                    iRetVal |= dataRpt.WriteDataTitle(szTitle);

                    iRetVal |= dataRpt.WriteDataHeader(dataRptMd.arlVegMeasBySpeciesLayerHdrFlds, dataRptMd.arlVegMeasBySpeciesLayerValFormat);

                    iRetVal |= dataRpt.WriteDataValue(dataRptMd.arlVegMeasBySpeciesLayerHdrFlds, dataRptMd.arlVegMeasBySpeciesLayerValFormat,
                        dataRptMd.arlVegMeasBySpeciesLayerValJustify, dataRptMd.sdctVegMeasBySpeciesLayerXMap, vegRow);
                }

                // write data title for cover by species
                szQuery = new string[] { "DR_PTYPE = 'VEGCOV_DATA'", " AND DR_UID = '", thisUniqueSettingId, "'", " AND DR_PID = '", thisPlotId, "'",
                    " AND DR_STYPE = 'COVER_BY_SPECIES'" };
                vegRow = dataFileImport.importDb.dtblCoverData.Select(string.Concat(szQuery));

                if (vegRow.Length > 0)
                {
                    szTitle = @"VEG COMPOSITION - COVER BY SPECIES";
                    iRetVal |= dataRpt.WriteDataTitle(szTitle);

                    iRetVal |= dataRpt.WriteDataHeader(dataRptMd.arlVegMeasBySpeciesHdrFlds, dataRptMd.arlVegMeasBySpeciesValFormat);

                    iRetVal |= dataRpt.WriteDataValue(dataRptMd.arlVegMeasBySpeciesHdrFlds, dataRptMd.arlVegMeasBySpeciesValFormat,
                        dataRptMd.arlVegMeasBySpeciesValJustify, dataRptMd.sdctVegMeasBySpeciesXMap, vegRow);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(szRoutineName + ":" + ex.Message, this.ToString());
                iRetVal |= 9999;
            }
            return iRetVal;
        }

        /// <summary>
        /// Writes the GROUND SURFACE COVER block from the SURCOV_DATA rows of one plot. It shares
        /// its title with the surface design block in DesignCriteria but uses the measurement
        /// layout.
        /// </summary>
        private int SfcMeas(string thisUniqueSettingId, string thisPlotId)
        {
            string szRoutineName = "SfcMeas";
            int iRetVal = 0;
            DataRow[] surRow;
            string szTitle;

            string[] szQuery;

            try
            {
                // write header section title
                szQuery = new string[] { "DR_PTYPE = 'SURCOV_DATA'", " AND DR_UID = '", thisUniqueSettingId, "'", " AND DR_PID = '", thisPlotId, "'" };
                surRow = dataFileImport.importDb.dtblCoverData.Select(string.Concat(szQuery));

                if (surRow.Length > 0)
                {
                    szTitle = @"GROUND SURFACE COVER";
                    iRetVal = dataRpt.WriteDataTitle(szTitle);

                    iRetVal |= dataRpt.WriteDataHeader(dataRptMd.arlSfcMeasHdrFlds, dataRptMd.arlSfcMeasValFormat);

                    iRetVal |= dataRpt.WriteDataValue(dataRptMd.arlSfcMeasHdrFlds, dataRptMd.arlSfcMeasValFormat,
                        dataRptMd.arlSfcMeasValJustify, dataRptMd.sdctSfcMeasXMap, surRow);
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(szRoutineName + ":" + ex.Message, this.ToString());
                iRetVal |= 9999;
            }
            return iRetVal;
        }

        /// <summary>
        /// Writes one DOWN WOODY MEASUREMENT block per subtype that has rows for the plot. PIECE
        /// and PHOTO rows go through the field-map writer, while BROWNS rows are laid out by hand
        /// into shared lines. Failures here add 999 rather than 9999.
        /// </summary>
        private int DnwdyMeas(string thisUniqueSettingId, string thisPlotId)
        {
            string szRoutineName = "DnwdyMeas";
            int iRetVal = 0;
            DataRow[] dnwdyRow;
            string szSection;

            string[] szQuery;

            string[] szAr = { "BROWNS", "PIECE", "PHOTO" };

            try
            {
                for (int k = 0; k < szAr.Length; k++)
                {
                    // write header section title
                    szQuery = new string[] { "DR_PTYPE = 'DNWDY_DATA'", " AND DR_STYPE = '", szAr[k].ToString(), "'", " AND DR_UID = '", thisUniqueSettingId, "'", " AND DR_PID = '", thisPlotId, "'" };
                    dnwdyRow = dataFileImport.importDb.dtblDnwdyMeas.Select(string.Concat(szQuery));

                    // Title: DOWN WOODY MEASUREMENT
                    if (dnwdyRow.Length > 0)
                    {
                        string szTitle = "DOWN WOODY MEASUREMENT (" + dnwdyRow[0]["DR_STYPE"].ToString() + ")";
                        iRetVal |= dataRpt.WriteDataTitle(szTitle);

                        iRetVal |= dataRpt.WriteDataHeader(dataRptMd.arlDnwdyMeasHdrFlds, dataRptMd.arlDnwdyMeasValFormat);

                        // BROWNS rows are merged into lines. Non-'4' rows add their fields to the
                        // current line. Each row whose column 11 text contains '4' writes out the
                        // line built so far and starts a new one holding its piece details, which
                        // following rows then add to.
                        if (szAr[k] == "BROWNS")
                        {
                            StringBuilder szLine = new StringBuilder();
                            // The line starts as a run of spaces, so later inserts at fixed
                            // offsets have text to land in.
                            szLine.Insert(0, "                                                                                                    ");
                            for (int i = 0; i < dnwdyRow.Length; i++)
                            {
                                // Column 11 is read by position, not by name, and the digits in
                                // its text decide which fields this row adds. A value can hold
                                // several digits: '01' inserts the duff, fuel-depth and litter
                                // fields and the first piece count.
                                szSection = dnwdyRow[i][11].ToString();
                                if (!szSection.Contains("4"))
                                {
                                    if (szSection.Contains("0"))
                                    {
                                        // StringBuilder.Insert shifts existing characters right
                                        // instead of overwriting, so each offset counts any text
                                        // already inserted before it. For example, a 3-character
                                        // FIRST_DUFF at 0 pushes the padding right by 3, and
                                        // SECOND_DUFF at 7 then sits 7 characters from the start
                                        // of the line.
                                        szLine.Insert(0, dnwdyRow[i]["FIRST_DUFF"].ToString());
                                        szLine.Insert(7, dnwdyRow[i]["SECOND_DUFF"].ToString());
                                        szLine.Insert(14, dnwdyRow[i]["FUEL_DEPTH"].ToString());
                                        szLine.Insert(21, dnwdyRow[i]["LITTER_1"].ToString());
                                        szLine.Insert(28, dnwdyRow[i]["LITTER_2"].ToString());
                                    }
                                    if (szSection.Contains("1"))
                                    {
                                        szLine.Insert(35, dnwdyRow[i]["PIECE_COUNT"].ToString());
                                    }
                                    if (szSection.Contains("2"))
                                    {
                                        szLine.Insert(42, dnwdyRow[i]["PIECE_COUNT"].ToString());
                                    }
                                    if (szSection.Contains("3"))
                                    {
                                        szLine.Insert(49, dnwdyRow[i]["PIECE_COUNT"].ToString());
                                    }
                                }
                                else
                                {
                                    // Writes the line built so far before resetting; if the first
                                    // row is a '4' row, this writes the initial all-space line.
                                    iRetVal |= dataRpt.WriteDataLine(szLine.ToString());
                                    szLine.Remove(0, szLine.Length);
                                    szLine.Insert(0, "                                                                                                    ");
                                    szLine.Insert(56, dnwdyRow[i]["PIECE_COUNT"].ToString());
                                    szLine.Insert(63, dnwdyRow[i]["DECAY_CLASS"].ToString());
                                    szLine.Insert(70, dnwdyRow[i]["PIECE_DIAMETER"].ToString());
                                    szLine.Insert(77, dnwdyRow[i]["PIECE_LENGTH"].ToString());
                                    szLine.Insert(84, dnwdyRow[i]["DIAMETER_SMALL_END"].ToString());
                                    szLine.Insert(91, dnwdyRow[i]["DIAMETER_LARGE_END"].ToString());
                                }
                            }
                            // Writes the last line, whether it was started by a '4' row or built
                            // only from non-'4' rows.
                            iRetVal |= dataRpt.WriteDataLine(szLine.ToString());
                        }
                        else
                        {
                            iRetVal |= dataRpt.WriteDataValue(dataRptMd.arlDnwdyMeasHdrFlds, dataRptMd.arlDnwdyMeasValFormat,
                                dataRptMd.arlDnwdyMeasValJustify, dataRptMd.sdctDnwdyMeasXMap, dnwdyRow);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(szRoutineName + ":" + ex.Message, this.ToString());
                // The 999 here still leaves the caller's ORed result nonzero.
                iRetVal |= 999;
            }
            return iRetVal;
        }

        /// <summary>
        /// Writes the PLOTS BY SAMPLE DESIGN table. Each selected setting gets one line with the
        /// number of distinct plots that have tree, vegetation cover, surface cover and down woody
        /// rows. CreateDataReport calls it after all setting and plot sections.
        /// </summary>
        private int PlotsBySample(ArrayList uniqueSettingIdList)
        {
            DataRow[] plotRow;
            DataTable resultTable = null;
            int iRetVal = 0;
            string szSettingId;
            StringBuilder rptLine = new StringBuilder();

            try
            {
                using (resultTable = new DataTable())
                {
                    // write header
                    string szTitle = @"PLOTS BY SAMPLE DESIGN";
                    iRetVal = dataRpt.WriteDataTitle(szTitle);

                    iRetVal |= dataRpt.WriteDataHeader(dataRptMd.arlPlotSampleDesignHdrFlds, dataRptMd.arlPlotSampleDesignValFormat);

                    // count the distinct plots of each setting per sample design
                    foreach (string uniqueId in uniqueSettingIdList)
                    {
                        // Counts restart for each setting. Each count is the number of distinct
                        // DR_PID values among that setting's rows of one record type, found by
                        // FindDistinct.
                        int iTreeCount = 0;
                        int iCovCount = 0;
                        int iSurCount = 0;
                        int iDnwdyCount = 0;

                        // select only tree_data records for the current key
                        plotRow = dataFileImport.importDb.dtblTreeMeas.Select("DR_PTYPE = 'TREE_DATA'"
                            + " AND DR_UID = '" + uniqueId + "'");

                        // get a distinct count of values from tree_data
                        iTreeCount = FindDistinct(plotRow);

                        // select only veg_cov records for the current key
                        plotRow = dataFileImport.importDb.dtblCoverData.Select("DR_PTYPE = 'VEGCOV_DATA'"
                            + " AND DR_UID = '" + uniqueId + "'");

                        // get a distinct count of values from veg_cov
                        iCovCount = FindDistinct(plotRow);

                        // select only sur_cov records for the current key
                        plotRow = dataFileImport.importDb.dtblCoverData.Select("DR_PTYPE = 'SURCOV_DATA'"
                            + " AND DR_UID = '" + uniqueId + "'");

                        // get a distinct count of values for surveyed plots from sur_cov
                        iSurCount = FindDistinct(plotRow);

                        // select only dnwdy records for the current key
                        plotRow = dataFileImport.importDb.dtblDnwdyMeas.Select("DR_PTYPE = 'DNWDY_DATA'"
                            + " AND DR_UID = '" + uniqueId + "'");

                        // get a distinct count of values for plots from down_woody_measure
                        iDnwdyCount = FindDistinct(plotRow);

                        // convert Ints to string for writing to report
                        szSettingId = Convert.ToString(iTreeCount);
                        // szSettingId holds the distinct tree-plot count as text and fills the
                        // second column of the line.
                        string szCountOfPlots = Convert.ToString(iCovCount);
                        string szCountOfSurPlots = Convert.ToString(iSurCount);
                        string szCountOfDnwdyPlots = Convert.ToString(iDnwdyCount);

                        // write the grouped data to the report
                        rptLine.Remove(0, rptLine.Length);
                        // Each argument is right-aligned in a fixed width: 26 characters for the
                        // setting id, then 5, 13, 15 and 15 for the four counts. A setting
                        // 'ABC_12' with a tree count of 3 starts with 20 spaces, 'ABC_12', four
                        // spaces and '3'.
                        rptLine.AppendFormat("{0,26:L}{1,5:L}{2,13:L}{3,15:L}{4,15:L}",
                            uniqueId, szSettingId, szCountOfPlots, szCountOfSurPlots, szCountOfDnwdyPlots);
                        dataRpt.WriteDataLine(rptLine.ToString());
                    }
                }
                return iRetVal;
            }
            catch (Exception ex)
            {
                // An exception ends the table at the current setting; lines already written stay
                // in the report and 999 is returned.
                Trace.WriteLine(ex.Message, this.ToString());
                iRetVal |= 999;
                return iRetVal;
            }
        }

        /// <summary>
        /// Counts how many different DR_PID values occur in the rows, using a string collection as
        /// the set of ids already seen. For rows with plot ids P1, P2, P1 it returns 2, and an
        /// empty array returns 0.
        /// </summary>
        private int FindDistinct(DataRow[] dataRows)
        {
            int iDistinctCount;
            int iPlotCount;
            StringCollection strColl = new StringCollection();

            strColl.Clear();

            try
            {
                if (dataRows.Length == 0)
                {
                    return 0;
                }

                iDistinctCount = 0;

                for (int i = 0; i < dataRows.Length; i++)
                {
                    // A plot id is counted only the first time it is seen, so repeated rows of the
                    // same plot add nothing.
                    if (!strColl.Contains(dataRows[i]["DR_PID"].ToString()))
                    {
                        strColl.Add(dataRows[i]["DR_PID"].ToString());
                        iDistinctCount++;
                    }
                }

                iPlotCount = iDistinctCount;
                return iPlotCount;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message, this.ToString());
                int iRetVal = 9999;

                return iRetVal;
            }
        }

        /// <summary>
        /// Writes the fire report body. A banner and the fire information block come first, drawn
        /// from every row of the fire information table. Five titled blocks follow (observation,
        /// site info, behavior, weather, fuels), all drawn from every fire observation row. Results
        /// of the writes are not checked, and the method returns 0.
        /// </summary>
        private int FireInformation()
        {
            string szSection;

            // Select with no filter returns all rows of the table, so every imported fire record
            // is written.
            DataRow[] fireInfoTable = dataFileImport.importDb.dtblFireInformation.Select();
            szSection = "=";
            szSection = szSection.PadLeft(149, '=');

            dataRpt.WriteSectionTitle(szSection);
            //==========
            dataRpt.WriteDataLine(" ");

            // The header calls in this method take the HdrFormat lists, while the value calls take
            // the ValFormat lists.
            dataRpt.WriteDataHeader(dataRptMd.arlFireInformationHdrFlds, dataRptMd.arlFireInformationHdrFormat);
            dataRpt.WriteDataValue(dataRptMd.arlFireInformationHdrFlds, dataRptMd.arlFireInformationValFormat,
                dataRptMd.arlFireInformationValJustify, dataRptMd.sdctFireInformationXMap, fireInfoTable);

            //==========
            dataRpt.WriteDataLine(" ");


            // The same observation rows feed all five blocks below. Each block picks its own
            // columns through its own field map, and fuels uses one map for both of its
            // sub-blocks.
            DataRow[] fireObsTable = dataFileImport.importDb.dtblFireObservation.Select();

            // Fire Observation
            dataRpt.WriteDataTitle("FIRE OBSERVATION");
            dataRpt.WriteDataHeader(dataRptMd.arlFireObservationHdrFlds, dataRptMd.arlFireObservationHdrFormat);
            dataRpt.WriteDataValue(dataRptMd.arlFireObservationHdrFlds, dataRptMd.arlFireObservationValFormat,
                dataRptMd.arlFireObservationValJustify, dataRptMd.sdctFireObservationXMap, fireObsTable);

            // Fire Site Info
            dataRpt.WriteDataTitle("SITE INFO");
            dataRpt.WriteDataHeader(dataRptMd.arlFireSiteInfoHdrFlds, dataRptMd.arlFireSiteInfoHdrFormat);
            dataRpt.WriteDataValue(dataRptMd.arlFireSiteInfoHdrFlds, dataRptMd.arlFireSiteInfoValFormat,
                dataRptMd.arlFireSiteInfoValJustify, dataRptMd.sdctFireSiteInfoXMap, fireObsTable);

            // Fire Behavior
            dataRpt.WriteDataTitle("BEHAVIOR");
            dataRpt.WriteDataHeader(dataRptMd.arlFireBehaviorHdrFlds, dataRptMd.arlFireBehaviorHdrFormat);
            dataRpt.WriteDataValue(dataRptMd.arlFireBehaviorHdrFlds, dataRptMd.arlFireBehaviorValFormat,
                dataRptMd.arlFireBehaviorValJustify, dataRptMd.sdctFireBehaviorXMap, fireObsTable);

            // Fire Weather
            dataRpt.WriteDataTitle("WEATHER");
            dataRpt.WriteDataHeader(dataRptMd.arlFireWeatherHdrFlds, dataRptMd.arlFireWeatherHdrFormat);
            dataRpt.WriteDataValue(dataRptMd.arlFireWeatherHdrFlds, dataRptMd.arlFireWeatherValFormat,
                dataRptMd.arlFireWeatherValJustify, dataRptMd.sdctFireWeatherXMap, fireObsTable);

            // Live & Dead Fuels
            dataRpt.WriteDataTitle("FUELS");
            dataRpt.WriteDataHeader(dataRptMd.arlFirefuelsSct1HdrFlds, dataRptMd.arlFirefuelsSct1HdrFormat);
            dataRpt.WriteDataValue(dataRptMd.arlFirefuelsSct1HdrFlds, dataRptMd.arlFirefuelsSct1ValFormat,
                dataRptMd.arlFirefuelsSct1ValJustify, dataRptMd.sdctFirefuelsXMap, fireObsTable);

            dataRpt.WriteDataHeader(dataRptMd.arlFirefuelsSct2HdrFlds, dataRptMd.arlFirefuelsSct2HdrFormat);
            dataRpt.WriteDataValue(dataRptMd.arlFirefuelsSct2HdrFlds, dataRptMd.arlFirefuelsSct2ValFormat,
                dataRptMd.arlFirefuelsSct2ValJustify, dataRptMd.sdctFirefuelsXMap, fireObsTable);

            return 0;
        }

#region IDisposable Support
        /// <summary>
        /// Holds no cleanup code, so neither the disposing path nor any other path releases
        /// anything.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Calls Dispose(true) and then asks the runtime to skip finalization for this object.
        /// Since Dispose(bool) is empty, the call has no other effect.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
#endregion
    }
}
