/*
 * Writes a plain-text tabular report into one shared StreamWriter. CreateDataReportFile opens the
 * writer and writes a header; the Write methods then append titles, column headers and formatted
 * rows; CloseDataReportFile closes the writer, so creation must come first and closing last.
 * WriteDataTitle stores the current title, and WriteDataValue reads it to pick how values are
 * decoded. In damage tables, category, agent, tree part and severity codes become labelled text.
 * In down woody measurement tables, decay classes are collected for a legend written after the
 * rows, and rows longer than 150 characters wrap onto marked continuation lines.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace ExamsDataReport
{
    /// <summary>
    /// Besides the open writer, it keeps state carried between calls: the last title written, the
    /// last damage category read and whether a decay class legend is due.
    /// </summary>
    public class DataReport : IDisposable

    {

        /// <summary>
        /// Set by WriteDataValue from DECAY_CLASS values and cleared once the legend is written, so
        /// each table decides on its own legend.
        /// </summary>
        bool printDecayClassLegend = false;
        /// <summary>
        /// Source of the damage agent and damage severity lists that WriteDataValue searches to
        /// turn codes into descriptions.
        /// </summary>
        DataReportMetadata dataRptMd;
        /// <summary>
        /// Receives the error message when the report file can't be created.
        /// </summary>
        TextBox outputWnd;
        /// <summary>
        /// currentDataTitle is set by WriteDataTitle. dmgcategoryToUse is set from a CATEGORY_CODE
        /// column and read by the AGENT_CODE and SEVERITY_RATING_CODE lookups.
        /// </summary>
        private string applicationVersion, loaderVersion, collectorVersion, dataVersion, currentDataTitle, dmgcategoryToUse;
        /// <summary>
        /// Re-read from the metadata each time an agent or severity code is decoded.
        /// </summary>
        private ArrayList arlDamageAgents;
        private ArrayList arlDamageSeverities;


        /// <summary>
        /// The one writer every Write method uses; it is opened by CreateDataReportFile and closed
        /// by CloseDataReportFile.
        /// </summary>
        private StreamWriter swRptFile;


        /// <summary>
        /// Goes into the report's first header line, so it must be set before CreateDataReportFile.
        /// </summary>
        public void set_ApplicationVersion(string ApplicationVersion)
        {
            applicationVersion = ApplicationVersion;
        }
        public void set_LoaderVersion(string LoaderVersion)
           {
            
            loaderVersion = LoaderVersion;
        }
        public void set_CollectorVersion(string CollectorVersion)
        {
            
            collectorVersion = CollectorVersion;
        }
        public void set_DataVersion(string DataVersion)
        {
            
            dataVersion = DataVersion;
        }
        #region Create Report File
        /// <summary>
        /// Returns 0 when the file is open and its header written, or 9 when creation failed, in
        /// which case no Write method can be used.
        /// </summary>
        public int CreateDataReportFile(string importDataPath, string dataReportPath)
        {   // Create new custom report
            int returnValue = 0;
            string errAt = "CreateDataReportFile";
            // Delete the report file, in case we are overwriting it.
            returnValue = 0;
            // An existing file at the path is removed first so the report starts empty.
            if (File.Exists(dataReportPath))
            {
                File.Delete(dataReportPath);
            }
            try
            {
                swRptFile = File.CreateText(dataReportPath);
                // The first line carries the version and the current local time; the next two name
                // the report file and the imported data file.
                swRptFile.WriteLine("Exams Data Reporter - Version " + applicationVersion + "  " + DateTime.Now.ToString() +
                                "\r\nData Report File: " + dataReportPath +
                                    "\r\nPDR Data File: " + importDataPath);
            }
            catch (Exception ex)
            {
                // The failure is reported both to the trace and to the output box before 9 is
                // returned.
                Trace.WriteLine(errAt + ":" + ex.Message);
                outputWnd.AppendText(ex.Message + "\r\n");
                returnValue = 9;
            }
            return returnValue;
        }
        /// <summary>
        /// Call once, after all writes: the writer is closed, then disposed.
        /// </summary>
        public int CloseDataReportFile()
        {
            swRptFile.Close();

            if (swRptFile != null)
                ((IDisposable)swRptFile).Dispose();

            return (0);
        }
        /// <summary>
        /// Writes the text as one line with no formatting or wrapping.
        /// </summary>
        public int WriteDataLine(string dataString)
        {
            swRptFile.WriteLine(dataString);
            return (0);
        }
        /// <summary>
        /// Besides writing the title after a blank line, it stores the title for WriteDataValue,
        /// which matches exact titles such as SETTING DAMAGES or TREE DAMAGE, so call this before
        /// that table's rows.
        /// </summary>
        public int WriteDataTitle(string dataTitle)
        {
            currentDataTitle = dataTitle.ToString();
            swRptFile.WriteLine("\r\n" +
                                dataTitle);
            return (0);
        }
        /// <summary>
        /// Writes two lines: each header text in its matching composite format from fieldFormat,
        /// then dashes as long as each header text in the same format. fieldFormat must have at
        /// least as many entries as headerFieldList. Returns 0.
        /// </summary>
        public int WriteDataHeader(ArrayList headerFieldList, ArrayList fieldFormat)
        {
            int returnValue = 0;
            int fieldCount = headerFieldList.Count;
            int nextSeq;
            string nextField;
            string boltLine;

            for (nextSeq = 0; nextSeq < fieldCount; nextSeq++)
            {
                nextField = headerFieldList[nextSeq].ToString();
                swRptFile.Write(string.Format(fieldFormat[nextSeq].ToString(), nextField));
                // The separator is two spaces: a string argument isn't IFormattable, so the C
                // specifier is ignored and width 2 just holds the two spaces.
                swRptFile.Write(string.Format("{0,2:C}", "  "));
            }
            swRptFile.Write("\r\n");
            for (nextSeq = 0; nextSeq < fieldCount; nextSeq++)
            {
                nextField = headerFieldList[nextSeq].ToString();
                boltLine = "-";
                // PadLeft stretches the single dash to the header's length, e.g. SPECIES with
                // {0,-10} gives 7 dashes and 3 spaces. An empty header still gets one dash.
                swRptFile.Write(string.Format(fieldFormat[nextSeq].ToString(), boltLine.PadLeft(nextField.Length, '-')));
                swRptFile.Write(string.Format("{0,2:C}", "  "));
            }
            swRptFile.Write("\r\n");
            return returnValue;
        }
        /// <summary>
        /// Writes one line per row. For each name in fieldList, fieldXMap gives the column to read;
        /// the value is decoded by the current title's rules, formatted with the matching
        /// fieldFormat plus two spaces, and left-justified when fieldJustify holds L. A failing
        /// field is only traced; a failing write returns 9999.
        /// </summary>
        public int WriteDataValue(ArrayList fieldList, ArrayList fieldFormat, ArrayList fieldJustify, StringDictionary fieldXMap, DataRow[] dataRows)
        {
            int returnValue = 0;
            string errAt = "WriteDataValue";
            string reportField = null, tableField = null, tblValue = null, newFieldValue = null, displayCode = null, displayDesc = null, chkParm = null;
            int rowsCount = dataRows.Length;
            int dataRow;
            int fieldCount = fieldList.Count;
            int fieldSequence = 0;
            string recordAsString = null;
            string lineAsString = null;
            string currentRecord = null;

            displayCode = null;
            displayDesc = null;
            tblValue = null;
            chkParm = null;
            reportField = null;
            tableField = null;
            returnValue = 0;
            recordAsString = string.Empty;
            lineAsString = string.Empty;
            newFieldValue = string.Empty;
            currentRecord = string.Empty;

            // Slots for decay classes 1 to 5. A slot turns non-zero once that class is seen, and
            // WriteDecayClassLegend prints only those classes.
            int[] decayClassValueArray = { 0, 0, 0, 0, 0 };




            // This where the report file values are written
            int lCount = 0;


            try
            {


                for (dataRow = 0; dataRow < rowsCount; dataRow++)

                {


                    for (fieldSequence = 0; fieldSequence < fieldCount; fieldSequence++)
                    {

                        try
                        {
                            reportField = fieldList[fieldSequence].ToString();
                            // A report field with no mapping gives null here, the ToString call
                            // throws, and the inner catch drops only this field, so later fields
                            // shift left on the line.
                            tableField = fieldXMap[reportField].ToString();

                            // A column missing from the row throws and drops the field; a DBNull
                            // value reads as an empty string.
                            tblValue = dataRows[dataRow][tableField].ToString();





                            newFieldValue = tblValue;


                             // In damage tables, code columns become code plus label; codes with
                             // no label are kept as read.
                             if (currentDataTitle.ToString() == "SETTING DAMAGES" || currentDataTitle.ToString() == "TREE DAMAGE")
                            {

                                if (tableField.ToString() == "CATEGORY_CODE")
                                {
                                    // Kept across fields and rows, so CATEGORY_CODE must come
                                    // before AGENT_CODE and SEVERITY_RATING_CODE in fieldList for
                                    // those lookups to use this row's category.
                                    dmgcategoryToUse = tblValue.ToString(); //Track for setting damage severities based on category codes

                                    displayCode = tblValue.ToString();
                                    if (displayCode == "10")
                                        newFieldValue = "10 General Insects";
                                    if (displayCode == "11")
                                        newFieldValue = "11 Bark Beetles";
                                    if (displayCode == "12")
                                        newFieldValue = "12 Defoliators";
                                    if (displayCode == "13")
                                        newFieldValue = "13 Chewing Insects";
                                    if (displayCode == "14")
                                        newFieldValue = "14 Sucking Insects";
                                    if (displayCode == "15")
                                        newFieldValue = "15 Boring Insects";
                                    if (displayCode == "16")
                                        newFieldValue = "16 Seed|Cone|Flower Insects";
                                    if (displayCode == "17")
                                        newFieldValue = "17 Gallmaker Insects";
                                    if (displayCode == "18")
                                        newFieldValue = "18 Insect Predators";
                                    if (displayCode == "19")
                                        newFieldValue = "19 General Diseases";
                                    if (displayCode == "20")
                                        newFieldValue = "20 Biotic Damage)";
                                    if (displayCode == "21")
                                        newFieldValue = "21 Root|Butt Diseases";
                                    if (displayCode == "22")
                                        newFieldValue = "22 Stem Decays";
                                    if (displayCode == "23")
                                        newFieldValue = "23 Parasitic|Epiphytic Plants";
                                    if (displayCode == "24")
                                        newFieldValue = "24 Decline Complexes|Dieback|Wilts";
                                    if (displayCode == "25")
                                        newFieldValue = "25 Foliage diseases";
                                    if (displayCode == "26")
                                        newFieldValue = "26 Stem Rusts";
                                    if (displayCode == "27")
                                        newFieldValue = "27 Broom Rusts";
                                    if (displayCode == "30")
                                        newFieldValue = "30 Fire";
                                    if (displayCode == "40")
                                        newFieldValue = "40 Animal damage";
                                    if (displayCode == "41")
                                        newFieldValue = "41 Wild animals";
                                    if (displayCode == "42")
                                        newFieldValue = "42 Domestic animals";
                                    if (displayCode == "50")
                                        newFieldValue = "50 Abiotic damage";
                                    if (displayCode == "60")
                                        newFieldValue = "60 Competition";
                                    if (displayCode == "70")
                                        newFieldValue = "70 Human Activities";
                                    if (displayCode == "71")
                                        newFieldValue = "71 Harvest";
                                    if (displayCode == "80")
                                        newFieldValue = "80 Multi-Damage (Insect|Disease)";
                                    if (displayCode == "90")
                                        newFieldValue = "90 Unknown";
                                    if (displayCode == "99")
                                        newFieldValue = "99 Physical Effects";
                                }


                                if (tableField.ToString() == "AGENT_CODE")
                                {
                                    // Finds an entry starting with the category plus '|| ', then
                                    // the agent framed as ' code|', and keeps text up to the next
                                    // '| '. For category 11 and agent 100, '11|| 100|Bark+beetle|
                                    // 200|Leaf+miner| ' yields ' 100|Bark+beetle', which the
                                    // cleanup below turns into '100|Bark beetle'.
                                    arlDamageAgents = (ArrayList)dataRptMd.DamageAgents;
                                    string cmpStr = null;

                                    int q;
                                    cmpStr = dmgcategoryToUse.ToString() + "|| ";
                                    chkParm = tblValue.ToString() + "|";
                                    chkParm = " " + chkParm;

                                    displayDesc = string.Empty;
                                    q = 0;
                                    int cnt = arlDamageAgents.Count;
                                    if (cnt > 0)
                                    {


                                        // Only the first entry starting with the category is
                                        // searched. If the agent isn't in it, or no entry matches,
                                        // the description stays empty and the raw code is shown.
                                        for (int k = 0; k < cnt; k++)
                                        {
                                            displayDesc = arlDamageAgents[k].ToString();
                                            q = displayDesc.IndexOf(cmpStr);
                                            if (q == 0)
                                            {
                                                q = displayDesc.IndexOf(chkParm);
                                                if (q < 0)
                                                {
                                                    displayDesc = string.Empty;
                                                    break;
                                                }
                                                // If no '| ' follows the agent, IndexOf gives -1,
                                                // Substring throws, and the inner catch drops the
                                                // field.
                                                displayDesc = displayDesc.Substring(q);
                                                q = displayDesc.IndexOf("| ");
                                                displayDesc = displayDesc.Substring(0, q);
                                                break;
                                            }
                                            displayDesc = string.Empty;
                                        }
                                    }
                                    if (!string.IsNullOrEmpty(displayDesc))
                                    {
                                        // Drops the leading space left from the ' code|' pattern,
                                        // then strips Yes and No flags and turns '+' into spaces.
                                        q = displayDesc.IndexOf(" ") + 1;
                                        displayDesc = displayDesc.Substring(q);
                                        displayDesc = displayDesc.Replace("|Yes|", " ");
                                        displayDesc = displayDesc.Replace("|No|", " ");
                                        displayDesc = displayDesc.Replace(chkParm, "");
                                        displayDesc = displayDesc.Replace('+', ' ');
                                        newFieldValue = displayDesc.ToString();

                                    }
                                    else
                                    {
                                        newFieldValue = tblValue.ToString();
                                    }


                                }

                                // Two-letter tree part codes get their label; any other code is
                                // kept.
                                if (tableField.ToString() == "TREE_PART_CODE")
                                {
                                    displayCode = tblValue.ToString();
                                    if (displayCode == "BA")
                                        newFieldValue = "BA Base";
                                    if (displayCode == "BO")
                                        newFieldValue = "BO Bole (other than top or base)";
                                    if (displayCode == "BT")
                                        newFieldValue = "BT Bottom Third of crown";
                                    if (displayCode == "FO")
                                        newFieldValue = "FO Foliar";
                                    if (displayCode == "LI")
                                        newFieldValue = "LI Limb";
                                    if (displayCode == "MT")
                                        newFieldValue = "MT Middle Third of crown";
                                    if (displayCode == "RO")
                                        newFieldValue = "RO Roots";
                                    if (displayCode == "TO")
                                        newFieldValue = "TO Top";
                                    if (displayCode == "TT")
                                        newFieldValue = "TT Top Third of crown";
                                    if (displayCode == "UN")
                                        newFieldValue = "UN Unspecified";
                                    if (displayCode == "WT")
                                        newFieldValue = "WT Whole Tree";
                                }

                                if (tableField.ToString() == "SEVERITY_RATING_CODE")
                                {
                                   
                                    // Same lookup as for agents but over the severity list. The
                                    // match is taken one past its leading space, and the result is
                                    // code, space, description: for category 11 and rating 2,
                                    // '11|| 1|Low| 2|High| ' gives ' 2|High', whose cleanup leaves
                                    // 'High', so the field reads '2 High'.
                                    arlDamageSeverities = (ArrayList)dataRptMd.DamageSeverities;
                                    string cmpStr, rsltDamSev = null;
                                    int q;
                                    int cnt = arlDamageSeverities.Count;
                                    cmpStr = dmgcategoryToUse.ToString() + "|| ";
                                    chkParm = tblValue.ToString() + "|";
                                    chkParm = " " + chkParm;

                                    displayDesc = string.Empty;

                                    // Category 99 skips the lookup and shows the value as a
                                    // percentage, e.g. 40 becomes 40%.
                                    if (dmgcategoryToUse.ToString() != "99")
                                    {
                                        if (cnt > 0)
                                        {

                                            for (int j = 0; j < cnt; j++)
                                            {
                                                // SETTING DAMAGES tables never use index 12 of the
                                                // severity list, and TREE DAMAGE tables skip index
                                                // 0.
                                                if (currentDataTitle.ToString() == "SETTING DAMAGES")
                                                {
                                                    if (j == 12)
                                                    {
                                                    }
                                                    else
                                                    {
                                                        displayDesc = arlDamageSeverities[j].ToString();
                                                        q = displayDesc.IndexOf(cmpStr);
                                                        if (q == 0)
                                                        {
                                                            q = displayDesc.IndexOf(chkParm) + 1;
                                                            displayDesc = displayDesc.Substring(q);
                                                            q = displayDesc.IndexOf("| ");
                                                            displayDesc = displayDesc.Substring(0, q);
                                                            displayDesc = " " + displayDesc;
                                                            break;
                                                        }
                                                    }

                                                }
                                                else
                                                {
                                                    if (currentDataTitle.ToString() == "TREE DAMAGE" && j == 0)
                                                        continue;
                                                    displayDesc = arlDamageSeverities[j].ToString();
                                                    q = displayDesc.IndexOf(cmpStr);
                                                    if (q == 0)
                                                    {
                                                        q = displayDesc.IndexOf(chkParm) + 1;
                                                        displayDesc = displayDesc.Substring(q);
                                                        q = displayDesc.IndexOf("| ");
                                                        displayDesc = displayDesc.Substring(0, q);
                                                        displayDesc = " " + displayDesc;
                                                        break;
                                                    }
                                                }
                                                // Reached only when this entry didn't match, so a
                                                // pass with no match ends empty and the raw code is
                                                // shown.
                                                displayDesc = string.Empty;
                                            }
                                        }
                                        if (!string.IsNullOrEmpty(displayDesc))
                                        {
                                            displayDesc = displayDesc.Replace(chkParm, "");
                                            displayDesc = displayDesc.Replace("+", " ");
                                            displayDesc = displayDesc.Replace("|", "");
                                            displayDesc = displayDesc.Replace("Yes", "");
                                            rsltDamSev = tblValue.ToString() + " " + displayDesc.ToString();
                                            newFieldValue = rsltDamSev.ToString();
                                        }
                                        else
                                        {

                                            newFieldValue = tblValue.ToString();
                                        }
                                    }
                                    else if (dmgcategoryToUse.ToString() == "99")
                                    {
                                        displayDesc = tblValue.ToString() + "%";
                                        newFieldValue = displayDesc.ToString();
                                    }

                                }
                            }
                           
                            // Both tests pass only when the title starts with DOWN WOODY
                            // MEASUREMENT; values there are trimmed first.
                            if ((currentDataTitle.ToString().IndexOf("DOWN WOODY ") == 0) && (currentDataTitle.ToString().IndexOf("DOWN WOODY MEASUREMENT") == 0))
                            {
                                tblValue = tblValue.ToString().Trim();
                                if (tableField.ToString() == "DECAY_CLASS")
                                {
                                    // Overwritten by every DECAY_CLASS value, so whether the
                                    // legend prints follows the last row's value being non-empty.
                                    printDecayClassLegend = (tblValue.ToString().Length > 0);

                                    // Each of the classes 1 to 5 marks its slot with its own
                                    // number; any other value marks nothing.
                                    if (tblValue.ToString() == "1")
                                        decayClassValueArray[0] = Convert.ToInt32(tblValue.ToString());
                                    if (tblValue.ToString() == "2")
                                        decayClassValueArray[1] = Convert.ToInt32(tblValue.ToString());
                                    if (tblValue.ToString() == "3")
                                        decayClassValueArray[2] = Convert.ToInt32(tblValue.ToString());
                                    if (tblValue.ToString() == "4")
                                        decayClassValueArray[3] = Convert.ToInt32(tblValue.ToString());
                                    if (tblValue.ToString() == "5")
                                        decayClassValueArray[4] = Convert.ToInt32(tblValue.ToString());
                                }
                            }
                            // Value plus the header's two-space separator, so values line up under
                            // headers when both use the same fieldFormat.
                            recordAsString = string.Format(fieldFormat[fieldSequence].ToString(), newFieldValue) +
                                string.Format("{0,2:C}", "  ");
                            // With L, padding that a right-aligned format put in front is moved to
                            // the end.
                            if ((fieldJustify[fieldSequence].ToString()).Equals("L"))
                            {
                                displayCode = LeftJustifyString(recordAsString);
                                lineAsString += displayCode;
                            }
                            else
                            {
                                lineAsString += recordAsString;
                            }
                            reportField = string.Empty;
                            tableField = string.Empty;
                            tblValue = string.Empty;
                        }

                        catch (Exception ex1)
                        {

                            Trace.WriteLine("fieldXMap lookup error: " + "ReportField = " + reportField + ", TableField = " + tableField + ", tblValue = " + tblValue);
                            Trace.WriteLine(errAt + ":" + ex1.Message);
                        }


                    }
                    // Lines up to 150 characters are written whole. Longer ones are cut into
                    // 150-character pieces, and each non-blank remainder gets an 8-character '
                    // >> ' prefix: a 320-character line gives 150, then 150 (8 + 142), then 36 (8
                    // + 28). A remainder of only spaces ends the loop and nothing more is written.
                    if (lineAsString.Length <= 150)
                    {
                        swRptFile.WriteLine(lineAsString);
                    }
                    else
                    {
                        while (lineAsString.Length > 150)
                        {
                            swRptFile.WriteLine(lineAsString.Substring(0, 150));
                            lineAsString = lineAsString.Substring(150);

                            currentRecord = lineAsString.Trim();

                            if (currentRecord.ToString().Length > 0)
                            {
                                lineAsString = lineAsString.Insert(0, "     >> ");
                            }
                            else if (currentRecord.ToString().Length == 0)
                            {
                                lineAsString = currentRecord.ToString();
                            }
                            lCount = lineAsString.Length;
                            if (lCount == 0)
                            {
                                break;
                            }
                        }
                        if (lCount > 0)
                        {
                            swRptFile.WriteLine(lineAsString);
                        }
                        lCount = 0;
                    }
                    lineAsString = string.Empty;
                }

                // Written once after all rows, then cleared so the next table starts without a
                // legend.
                if (printDecayClassLegend)
                {
                    WriteDecayClassLegend(decayClassValueArray);
                    printDecayClassLegend = false;
                }

            }
            catch (Exception ex5)
            {
                Trace.WriteLine(errAt + ":" + ex5.Message);
                // returnValue is still 0 here, so the OR leaves 9999.
                returnValue |= 9999;
            }

            return returnValue;
        }
        /// <summary>
        /// Writing a line break with WriteLine leaves two line ends before the title, a wider gap
        /// than WriteDataTitle's one.
        /// </summary>
        public int WriteSectionTitle(string sectionTitle)
        {
            swRptFile.WriteLine("\r\n");
            swRptFile.WriteLine(sectionTitle);
            return (0);
        }
        /// <summary>
        /// Moves leading spaces to the end: '  AB  ' (6 characters) becomes 'AB' plus 4 spaces,
        /// keeping the length. With no leading spaces, PadRight never shortens, so the single space
        /// stays and the result is one character longer. A null input is traced and returned as
        /// null.
        /// </summary>
        public string LeftJustifyString(string str)
        {
            string errAt = "LeftJustifyString";
            string spc = " ";
            char[] charsToTrim = { ' ' };
            int len;
            try
            {
                len = str.Length;
                str = str.TrimStart(charsToTrim);
                spc = spc.PadRight((len - str.Length), ' ');
                str = str + spc;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(errAt + ":" + ex.Message);
            }
            return str;
        }

        /// <summary>
        /// Always writes the heading, then one description per non-zero slot among the first five,
        /// then a blank line. The array needs at least five entries.
        /// </summary>
        public void WriteDecayClassLegend(int[] decayClassValueArray)
        {
            string str = string.Empty;
            string dcstr = "\r\n";
            dcstr += "Dec (Decay Class) Legend:\r\n";
            dcstr += "-------------------------\r\n";
            if (decayClassValueArray[0] != 0)
                dcstr += "1 = Bark intact, twigs present, intact texture, round shape, original wood color, no log on ground.\r\n";
            if (decayClassValueArray[1] != 0)
                dcstr += "2 = Bark intact, twigs absent, intact|soft texture, round shape, original wood color, parts of log on ground.\r\n";
            if (decayClassValueArray[2] != 0)
                dcstr += "3 = Bark trace,  twigs absent, hard|large pieces, round shape, original|faded wood color, bole on ground.\r\n";
            if (decayClassValueArray[3] != 0)
                dcstr += "4 = Bark absent, twigs absent, soft blocky pieces, round|oval shape, light|faded brown color, log partially below ground.\r\n";
            if (decayClassValueArray[4] != 0)
                dcstr += "5 = Bark absent, twigs absent, soft|powdery pieces, oval shape, faded light yellow|gray color, log mostly below ground.\r\n";
            dcstr += "\r\n";
            swRptFile.WriteLine(dcstr);
        }
         #endregion

        #region IDispose

        /// <summary>
        /// Releases nothing itself; the report writer is closed through CloseDataReportFile.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
                return;
        }

        /// <summary>
        /// Calls Dispose(true) and suppresses finalization; closing the report still needs
        /// CloseDataReportFile.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
  
    }
}
