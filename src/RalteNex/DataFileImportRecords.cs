using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Xml;

namespace RalteNex
{
    public partial class DataFileImport
    {
        /// <summary>
        /// Writes one WITNESS_TREE row per witness tree line of this setting. A witness tree line
        /// holds the unique setting id, the plot id, Monument_Type, WitnessType, TagID, Species,
        /// DBH_DRC, Diameter, Azimuth, Distance and Remarks; the navigation line of the same plot
        /// (unique setting id, plot id, TravelDescription, Plot_Navigated_From, Azimuth_NP,
        /// Distance_NP) gives the last four values, which stay empty when the plot has none.
        /// </summary>
        private int WitnessTree(string uniqueSettingId)
        {
            ArrayList alWitnessTreeRow;
            ArrayList alNavigationRow;
            ArrayList alWitnessTree;
            string[] tempArray;
            string plotId;
            var rowNumber = 0;
            int returnCode = 0;
            char[] trimChar = new char[] { '0' };
            const string subName = "WitnessTree";
            try
            {
                alWitnessTree = new ArrayList();
                for (int i = 0; i < dataFile.arlWitnessTree.Count; ++i)
                {
                    alWitnessTreeRow = ExtractRecordFields(dataFile.arlWitnessTree[i].ToString());
                    if (alWitnessTreeRow == null || !alWitnessTreeRow[0].ToString().Equals(uniqueSettingId))
                    {
                        continue;
                    }
                    swImportLogFile.WriteLine(dataFile.arlWitnessTree[i].ToString());
                    plotId = alWitnessTreeRow[1].ToString().TrimStart(trimChar);
                    alNavigationRow = null;
                    foreach (object navigation in dataFile.arlWitnessNavigation)
                    {
                        ArrayList fields = ExtractRecordFields(navigation.ToString());
                        if (fields != null && fields.Count >= 6 && fields[0].ToString().Equals(uniqueSettingId)
                            && fields[1].ToString().TrimStart(trimChar).Equals(plotId))
                        {
                            alNavigationRow = fields;
                            break;
                        }
                    }
                    alWitnessTree.Clear();
                    alWitnessTree.Add("");                            // DR_IDX
                    alWitnessTree.Add(rowNumber++.ToString("00000")); // DR_RNO
                    alWitnessTree.Add(uniqueSettingId);               // DR_UID
                    alWitnessTree.Add(uniqueSettingId.Substring(0, uniqueSettingId.LastIndexOf('_'))); // DR_SID
                    alWitnessTree.Add(plotId);                        // DR_PID
                    alWitnessTree.Add(alWitnessTreeRow.Count > 4 ? alWitnessTreeRow[4] : ""); // DR_TAG
                    alWitnessTree.Add("WITNESS_TREE");                // DR_PTYPE
                    alWitnessTree.Add("");                            // DR_STYPE
                    alWitnessTree.Add("PLOT");                        // DR_AFFINITY
                    alWitnessTree.Add("");
                    alWitnessTree.Add("");
                    alWitnessTree.Add("");
                    alWitnessTree.Add("UNLOADED");                    // DR_STATUS
                    alWitnessTree.AddRange(alWitnessTreeRow.GetRange(2, alWitnessTreeRow.Count - 2));
                    if (alNavigationRow != null)
                    {
                        alWitnessTree.AddRange(alNavigationRow.GetRange(2, 4));
                    }
                    else
                    {
                        alWitnessTree.AddRange(new string[] { "", "", "", "" });
                    }
                    try
                    {
                        if (alWitnessTree.Count == dataFMd.arlWitnessTreeFlds.Count)
                        {
                            DataRow dr = importDb.dtblReferencePoints.NewRow();
                            importDb.dtblReferencePoints.Rows.Add(FillNewDataRow(dr, alWitnessTree, dataFMd.arlWitnessTreeFlds, importDbMd.sdctReferencePointsXMap));
                        }
                        else
                        {
                            tempArray = new[] { subName + ": PDR field count is incorrect!", " - Found ", Convert.ToString(alWitnessTree.Count), ", Expected ", Convert.ToString(dataFMd.arlWitnessTreeFlds.Count) };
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
            catch (Exception ex)
            {
                Trace.WriteLine(subName + ":" + ex.Message, ToString());
                returnCode = returnCode | 99;
            }
            return returnCode;
        }

        /// <summary>
        /// The fields of a record line, as its siblings split them: the line is turned from
        /// space-separated into comma-separated values and one trailing comma is dropped. Null for
        /// a line shorter than ten characters.
        /// </summary>
        private static ArrayList ExtractRecordFields(string line)
        {
            if (line.Length < 10)
            {
                return null;
            }
            string csv = ConvertSsvToCsv(line);
            if (csv.EndsWith(","))
            {
                csv = csv.Remove(csv.Length - 1, 1);
            }
            return ExtractCsvSubStrings(csv);
        }

        /// <summary>
        /// Reads a PDR XML export, as ImportData writes it to PdrCseData.xml, into the tables of
        /// the import dataset, which already hold their columns. Returns 0, or 99 when the file
        /// can't be read.
        /// </summary>
        private int XmlFileData(string filePath)
        {
            const string subName = "XmlFileData";
            try
            {
                swImportLogFile.WriteLine(filePath + "\r\n");
                importDb.importDs.ReadXml(filePath, XmlReadMode.IgnoreSchema);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(subName + ":" + ex.Message, ToString());
                outputWnd.AppendText(ex.Message + "\r\n");
                return 99;
            }
            return 0;
        }
    }
}
