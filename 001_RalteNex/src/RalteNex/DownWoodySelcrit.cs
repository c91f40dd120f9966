/*
 * Validates selection-criteria (selcrit) rows for down woody plots, then writes the matching
 * criterion CN into that plot's down woody measurement rows. A caller first runs one of the three
 * Get…SelcritSubPopArray builders, which clears and refills a caller-owned ArrayList of
 * SelcritSubPop entries. It then passes that list to SetDnwdyMeasSelcritCn, which dispatches on
 * the exam subtype to the BROWNS, PHOTO or PIECE writer. The writers select rows from the
 * measurement DataTable on the shared JalvelinDatabase and change them in place. Validation
 * problems are recorded on the offending DataRow with SetColumnError, exceptions are caught and
 * traced, and the int-returning methods report 0 for success or 999 for failure.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace RalteNex
{
    /// <summary>
    /// Holds no per-plot state beyond the database reference, so the subpopulation list built for a
    /// plot lives with the caller between the Get and Set calls.
    /// </summary>
    public class DownWoodySelcrit : IDisposable
    {
        /// <summary>
        /// Supplies dtblJalvelinDnwdyMeasurement, the table each Set…SelcritCn writer filters and
        /// updates in place.
        /// </summary>
        private JalvelinDatabase jalvelinDatabase;

        public DownWoodySelcrit(JalvelinDatabase jalvelinDatabase)
        {
            this.jalvelinDatabase = jalvelinDatabase;
        }

        /// <summary>
        /// Set DnwdyMeasurement Selcrit_CN. 
        /// </summary>
        /// <param name="thisUniqueSettingId">Setting (DR_UID) to update</param>
        /// <param name="thisPlotId">Plot (DR_PID) to update.</param>
        /// <param name="rawExamSubType">Down Woody type being processed</param>
        /// <param name="selcritSubPopArray">Array of processed Selcrit Records</param>
        /// <returns>0-SUCCESS, 999-ERROR</returns>
        public int SetDnwdyMeasSelcritCn(string thisUniqueSettingId, string thisPlotId, string rawExamSubType,
                        ArrayList selcritSubPopArray)
        {
            // Used only as a prefix on trace output, so a logged exception names the method it
            // came from.
            string signatureMethod = "SetDnwdyMeasSelcritCn";
            int status = 0;

            try
            {
                // The subtype match is exact and case-sensitive. A value other than the three
                // known ones falls through every branch, and the method returns 0 without touching
                // any row. A null subtype throws here and the catch reports it as 999.
                if (rawExamSubType.Equals("BROWNS"))
                {
                    // The list passed in is expected to come from the builder for the same
                    // subtype, since each writer reads the ranges that builder fills.
                    status = this.SetBrownsSelcritCn(thisUniqueSettingId, thisPlotId,
                                                selcritSubPopArray);
                }
                else if (rawExamSubType.Equals("PHOTO"))
                {
                    status = this.SetPhotoSelcritCn(thisUniqueSettingId, thisPlotId,
                                                     selcritSubPopArray);
                }
                else if (rawExamSubType.Equals("PIECE"))
                {
                    status = this.SetPieceSelcritCn(thisUniqueSettingId, thisPlotId,
                                                     selcritSubPopArray);
                }
            }
            catch (Exception exp)
            {
                // The two-argument Trace.WriteLine uses this object's ToString() as the trace
                // category.
                Trace.WriteLine(signatureMethod + ":" + exp.Message, ToString());
                // ORing with 999 yields 999 whether or not a writer had already failed, because
                // 0|999 and 999|999 are both 999.
                status = status | 999;
            }
            return status;
        }

        /// <summary>
        /// Get the selcrit subpop array
        /// </summary>
        /// <param name="selcritRows">rows from the selcrit table to be processed</param>
        /// <param name="selcritSubPopArray">Array of selcrit data found in the selcrit datatable for the Browns plot</param>
        /// <returns>0=SUCCESS; 999=FAILURE</returns>
        public int GetBrownsSelcritSubPopArray(DataRow[] selcritRows, ArrayList selcritSubPopArray)
        {
            string signatureMethod = "GetBrownsSelcritSubPopArray";
            int retStatus = 0;

            int i = 0;
            string selCritNo = string.Empty;
            string prevSelCritNo = string.Empty;

            string drUid = string.Empty;
            string drSeqence = string.Empty;
            double minValue = 0;
            double maxValue = 0;
            int selCritSubPopArrayIndex = -1;
            string selCritCn = string.Empty;
            string subPop = string.Empty;
            string statusMsg = null;
            string lastSubPop = null;
            Exception thisException = null;
            selCritCn = null;
            subPop = null;
            statusMsg = null;
            lastSubPop = null;
            // The output list is emptied before filling, so entries left from an earlier plot are
            // never mixed in. The list is filled in place and the int result carries only the
            // status.
            selcritSubPopArray.Clear();
            try
            {
                for (i = 0; i < selcritRows.Length; i++)
                {
                    minValue = 0;
                    maxValue = 0;
                    // Every field is read through ToString(), so a DBNull cell becomes an empty
                    // string and fails the parse or CN checks below instead of throwing.
                    selCritNo = selcritRows[i]["SELECTION_CRITERIA_NO"].ToString();
                    subPop = selcritRows[i]["SUBPOP"].ToString();
                    drUid = selcritRows[i]["DR_UID"].ToString();
                    drSeqence = selcritRows[i]["DR_SEQUENCE"].ToString();

                    // A bad min or max does not stop the row. The error is attached to that
                    // column, the status becomes 999, and processing continues, so every bad row
                    // is marked in one pass. TryParse leaves 0 on failure, so the value shows as
                    // 0.00 in a later message.
                    if (!double.TryParse(selcritRows[i]["SUBPOP_MIN_VALUE"].ToString(), out minValue))
                    {
                        statusMsg = "SubPop = " + subPop + ", has an invalid Min value.";
                        selcritRows[i].SetColumnError("SUBPOP_MIN_VALUE", statusMsg);
                        retStatus = retStatus | 999;
                    }
                    if (!double.TryParse(selcritRows[i]["SUBPOP_MAX_VALUE"].ToString(), out maxValue))
                    {
                        statusMsg = "SubPop = " + subPop + " has an invalid Max value.";
                        selcritRows[i].SetColumnError("SUBPOP_MAX_VALUE", statusMsg);
                        retStatus = retStatus | 999;
                    }

                    selCritCn = selcritRows[i]["CN"].ToString();
                    // The CN must be all digits and at least six long. For example, '123456'
                    // passes, while '12345' and '12345A' fail. SetPieceSelcritCn later tells a CN
                    // from an error message with a similar digits-only test.
                    if (!Regex.IsMatch(selCritCn, "^[0-9]{6,}$"))
                    {
                        statusMsg = "SubPop = " + subPop + ", Min = " +
                            minValue.ToString("F2") + ", Max = " + maxValue.ToString("F2") +
                            " has an invalid CN value.";
                        selcritRows[i].SetColumnError("CN", statusMsg);
                        retStatus = retStatus | 999;
                    }

                    // Rows are grouped by SELECTION_CRITERIA_NO by comparing only with the row
                    // just before. A new number appends an entry whose index equals its position
                    // in the list. The same number again is flagged on the CN column and adds no
                    // entry. For example, numbers 1, 2, 2 give two entries and an error on the
                    // third row.
                    if (!selCritNo.Equals(prevSelCritNo))
                    {
                        selCritSubPopArrayIndex++;
                        // Min and max go into the positions the Piece builder fills with its
                        // diameter range; the Browns writer reads them back as DiamSubPopMin/Max,
                        // and the length range stays 0. The stored status is the running
                        // retStatus, so once any earlier row fails, every later entry also carries
                        // 999.
                        selcritSubPopArray.Add(new SelcritSubPop(selCritSubPopArrayIndex, drUid, drSeqence, selCritCn,
                                        minValue, maxValue, 0, 0, retStatus));
                    }
                    else
                    {
                        statusMsg = "Subpopulations are either not mutually exclusive as" +
                                " defined by the Sample Designs or are not valid.";
                        selcritRows[i].SetColumnError("CN", statusMsg);
                        retStatus = retStatus | 999;
                    }

                    prevSelCritNo = selCritNo;

                }
            }
            catch (Exception exp)
            {
                thisException = exp;
                Trace.WriteLine(signatureMethod + ":" + thisException.Message, ToString());
                retStatus = retStatus | 999;
            }
            return retStatus;
        }

        /// <summary>
        /// Get the selcrit subpop array
        /// </summary>
        /// <param name="selcritRows">rows from the selcrit table to be processed</param>
        /// <param name="selcritSubPopArray">Array of selcrit data found in the selcrit datatable for the Photo plot</param>
        /// <returns>0=SUCCESS; 999=FAILURE</returns>
        public int GetPhotoSelcritSubPopArray(DataRow[] selcritRows, ArrayList selcritSubPopArray)
        {
            string signatureMethod = "GetPhotoSelcritSubPopArray";
            int retStatus = 0;

            int i = 0;
            string selCritNo = string.Empty;
            string prevSelCritNo = string.Empty;

            string drUid = string.Empty;
            string drSeqence = string.Empty;
            double minValue = 0;
            double maxValue = 0;
            int selCritSubPopArrayIndex = -1;
            string selCritCn = string.Empty;
            string subPop = string.Empty;
            string statusMsg = null;
            string lastSubPop = null;
            Exception thisException = null;
            selCritCn = null;
            subPop = null;
            statusMsg = null;
            lastSubPop = null;
            // Follows the same steps as the Browns builder: the list is cleared, each row's min,
            // max and CN are checked, and each new SELECTION_CRITERIA_NO adds one entry.
            selcritSubPopArray.Clear();
            try
            {
                for (i = 0; i < selcritRows.Length; i++)
                {
                    minValue = 0;
                    maxValue = 0;
                    selCritNo = selcritRows[i]["SELECTION_CRITERIA_NO"].ToString();
                    subPop = selcritRows[i]["SUBPOP"].ToString();
                    drUid = selcritRows[i]["DR_UID"].ToString();
                    drSeqence = selcritRows[i]["DR_SEQUENCE"].ToString();

                    if (!double.TryParse(selcritRows[i]["SUBPOP_MIN_VALUE"].ToString(), out minValue))
                    {
                        statusMsg = "SubPop = " + subPop + ", has an invalid Min value.";
                        selcritRows[i].SetColumnError("SUBPOP_MIN_VALUE", statusMsg);
                        retStatus = retStatus | 999;
                    }
                    if (!double.TryParse(selcritRows[i]["SUBPOP_MAX_VALUE"].ToString(), out maxValue))
                    {
                        statusMsg = "SubPop = " + subPop + " has an invalid Max value.";
                        selcritRows[i].SetColumnError("SUBPOP_MAX_VALUE", statusMsg);
                        retStatus = retStatus | 999;
                    }

                    selCritCn = selcritRows[i]["CN"].ToString();
                    if (!Regex.IsMatch(selCritCn, "^[0-9]{6,}$"))
                    {
                        statusMsg = "SubPop = " + subPop + ", Min = " +
                            minValue.ToString("F2") + ", Max = " + maxValue.ToString("F2") +
                            " has an invalid CN value.";
                        selcritRows[i].SetColumnError("CN", statusMsg);
                        retStatus = retStatus | 999;
                    }

                    // A PHOTO entry carries a single range, so a repeat of the previous row's
                    // number is flagged rather than merged. SetPhotoSelcritCn later pairs entries
                    // with measurement rows by position.
                    if (!selCritNo.Equals(prevSelCritNo))
                    {
                        selCritSubPopArrayIndex++;
                        // As with BROWNS, Status is the cumulative retStatus. SetPhotoSelcritCn
                        // ORs it over the whole list before writing anything.
                        selcritSubPopArray.Add(new SelcritSubPop(selCritSubPopArrayIndex, drUid, drSeqence, selCritCn,
                                        minValue, maxValue, 0, 0, retStatus));
                    }
                    else
                    {
                        statusMsg = "Subpopulations are either not mutually exclusive as" +
                        " defined by the Sample Designs or are not valid.";
                        selcritRows[i].SetColumnError("CN", statusMsg);
                        retStatus = retStatus | 999;
                    }

                    prevSelCritNo = selCritNo;

                }
            }
            catch (Exception exp)
            {
                thisException = exp;
                Trace.WriteLine(signatureMethod + ":" + thisException.Message, ToString());
                retStatus = retStatus | 999;
            }
            return retStatus;
        }
        
        /// <summary>
        /// Get the selcrit subpop array
        /// </summary>
        /// <param name="selcritRows">rows from the selcrit table to be processed</param>
        /// <param name="selcritSubPopArray">Array of selcrit data found in the selcrit datatable for the Piece plot</param>
        /// <returns>0=SUCCESS; 999=FAILURE</returns>
        public int GetPieceSelcritSubPopArray(DataRow[] selcritRows, ArrayList selcritSubPopArray)
        {
            string signatureMethod = "GetPieceSelcritSubPopArray";
            int retStatus = 0;

            int i = 0;
            string diaSubPop = "DIA";
            string lgtSubPop = "LGT";
            string selCritNo = string.Empty;
            string prevSelCritNo = string.Empty;

            string drUid = string.Empty;
            string drSeqence = string.Empty;
            double minValue = 0;
            double maxValue = 0;
            int selCritSubPopArrayIndex = -1;
            // Counts the rows seen for the current selection-criteria number. One number may
            // supply one DIA row and one LGT row, so a count above 2 is an error.
            int duplicateSubPopMinMax = 1;
            string selCritCn = string.Empty;
            string subPop = "NA";
            double diamSubPopMin = 0;
            double diamSubPopMax = 0;
            double lgthSubPopMin = 0;
            double lgthSubPopMax = 0;
            string statusMsg = null;
            string lastSubPop = null;
            SelcritSubPop thisSelcritSubPop = null;
            Exception thisException = null;
            selCritCn = null;
            subPop = null;
            statusMsg = null;
            lastSubPop = null;
            thisSelcritSubPop = null;
            selcritSubPopArray.Clear();
            try
            {
                for (i = 0; i < selcritRows.Length; i++)
                {
                    diamSubPopMin = 0;
                    diamSubPopMax = 0;
                    lgthSubPopMin = 0;
                    lgthSubPopMax = 0;

                    minValue = 0;
                    maxValue = 0;
                    selCritNo = selcritRows[i]["SELECTION_CRITERIA_NO"].ToString();
                    subPop = selcritRows[i]["SUBPOP"].ToString();
                    // DRC and DBH are folded into DIA, so all three fill the diameter range. Any
                    // other value except LGT is flagged, and such a row then contributes no range
                    // to its entry, since neither branch at the range step below applies.
                    if (subPop.Equals(diaSubPop) || subPop.Equals("DRC") || subPop.Equals("DBH"))
                    {
                        subPop = diaSubPop;
                    }
                    else
                    {
                        if (subPop.Equals(lgtSubPop))
                        {
                            subPop = lgtSubPop;
                        }
                        else
                        {
                            statusMsg = "SubPop = " + subPop + ", is an invalid value.";
                            selcritRows[i].SetColumnError("SUBPOP", statusMsg);
                            retStatus = retStatus | 999;
                        }
                    }
                    drUid = selcritRows[i]["DR_UID"].ToString();
                    drSeqence = selcritRows[i]["DR_SEQUENCE"].ToString();

                    if (!double.TryParse(selcritRows[i]["SUBPOP_MIN_VALUE"].ToString(), out minValue))
                    {
                        statusMsg = "SubPop = " + subPop + ", has an invalid Min value.";
                        selcritRows[i].SetColumnError("SUBPOP_MIN_VALUE", statusMsg);
                        retStatus = retStatus | 999;
                    }
                    if (!double.TryParse(selcritRows[i]["SUBPOP_MAX_VALUE"].ToString(), out maxValue))
                    {
                        statusMsg = "SubPop = " + subPop + " has an invalid Max value.";
                        selcritRows[i].SetColumnError("SUBPOP_MAX_VALUE", statusMsg);
                        retStatus = retStatus | 999;
                    }

                    selCritCn = selcritRows[i]["CN"].ToString();
                    if (!Regex.IsMatch(selCritCn, "^[0-9]{6,}$"))
                    {
                        statusMsg = "SubPop = " + subPop + ", Min = " +
                            minValue.ToString("F2") + ", Max = " + maxValue.ToString("F2") +
                            " has an invalid CN value.";
                        selcritRows[i].SetColumnError("CN", statusMsg);
                        retStatus = retStatus | 999;
                    }

                    // Only the range named by the row is filled. The other stays 0, which
                    // GetPieceSelcritCn treats as not applicable.
                    if (subPop.Equals("DIA"))
                    {
                        diamSubPopMin = minValue;
                        diamSubPopMax = maxValue;
                    }
                    else if (subPop.Equals("LGT"))
                    {
                        lgthSubPopMin = minValue;
                        lgthSubPopMax = maxValue;
                    }

                    // The first row of a number creates the entry. For example, rows (1, DIA,
                    // 3–10) then (1, LGT, 5–20) produce one entry: the first row sets diameter
                    // 3–10 with a zero length, and the second row fills in length 5–20.
                    if (!selCritNo.Equals(prevSelCritNo))
                    {
                        selCritSubPopArrayIndex++;
                        // Restarting the count at 1 means the second row of this number brings it
                        // to 2, the most allowed.
                        duplicateSubPopMinMax = 1;

                        selcritSubPopArray.Add(new SelcritSubPop(selCritSubPopArrayIndex, drUid, drSeqence, selCritCn,
                                                diamSubPopMin, diamSubPopMax, lgthSubPopMin, lgthSubPopMax, retStatus));
                    }
                    else
                    {
                        duplicateSubPopMinMax++;
                        // Later rows of the same number update the entry just created for it,
                        // found through the running index rather than by searching.
                        thisSelcritSubPop = (SelcritSubPop)selcritSubPopArray[selCritSubPopArrayIndex];

                        // Only the side named by this row is overwritten, so the range set by the
                        // previous row survives.
                        if (subPop.Equals("DIA"))
                        {
                            thisSelcritSubPop.DiamSubPopMin = diamSubPopMin;
                            thisSelcritSubPop.DiamSubPopMax = diamSubPopMax;
                        }
                        else if (subPop.Equals("LGT"))
                        {
                            thisSelcritSubPop.LgthSubPopMin = lgthSubPopMin;
                            thisSelcritSubPop.LgthSubPopMax = lgthSubPopMax;
                        }

                        // Two rows for the same side in a row (DIA then DIA, or DRC then DBH after
                        // folding), or a third row for one number, counts as overlapping. The
                        // error goes on the CN column of the current row.
                        if (subPop.Equals(lastSubPop) || duplicateSubPopMinMax > 2)
                        {
                            statusMsg = "Subpopulations are either not mutually exclusive as" +
                                " defined by the Sample Designs or are not valid.";
                            selcritRows[i].SetColumnError("CN", statusMsg);
                            retStatus = retStatus | 999;
                        }
                        // The entry's status is refreshed to the running value, so an error found
                        // on the second row reaches the status the writers check.
                        thisSelcritSubPop.Status = retStatus;
                    }

                    lastSubPop = subPop;
                    prevSelCritNo = selCritNo;

                }

                // Logs the number of distinct criteria built, one per entry.
                int arrayCnt = selcritSubPopArray.Count;
                Trace.WriteLine("SubPopArray Cnt = " + arrayCnt.ToString());
            }
            catch (Exception exp)
            {
                thisException = exp;
                Trace.WriteLine(signatureMethod + ":" + thisException.Message, ToString());
                retStatus = retStatus | 999;
            }
            return retStatus;
        }

        /// <summary>
        /// Browns
        /// Loop thru the selCritSubPopArray, 
        /// get the Selcrit from the Dnwdy Meas table rows with .... for Dia...,
        /// set the SelCritCn into the Dnwdy Meas row(s).
        /// </summary>
        private int SetBrownsSelcritCn(string thisUniqueSettingId, string thisPlotId,
                            ArrayList selcritSubPopArray)
        {
            string signatureMethod = "SetBrownsSelcritCn";
            int retStatus = 0;
            DataRow[] dnwdyMeasRows;
            int i = 0;
            double diameter = 0;
            string statusMsg = null;
            SelcritSubPop thisSelcritSubPop1 = null;
            SelcritSubPop thisSelcritSubPop2 = null;
            SelcritSubPop thisSelcritSubPop3 = null;
            SelcritSubPop thisSelcritSubPop4 = null;
            SelcritSubPop thisSelcritSubPop = null;
            try
            {
                // Twigs 1Hrs
                dnwdyMeasRows = jalvelinDatabase.dtblJalvelinDnwdyMeasurement.Select(
                    "	DR_PTYPE = 'DNWDY_DATA' AND DR_STYPE = 'BROWNS' AND DR_AFFINITY = 'PLOT' AND DR_SEQUENCE = '1'" +
                        "	AND DR_UID = '" + thisUniqueSettingId + "'" +
                        "	AND DR_PID = '" + thisPlotId + "'" +
                        "	AND NO_OF_PIECES > '0'");
                // Sequences 1 to 3 each expect exactly one measurement row with pieces. If the
                // filter returns none or several, that size class is skipped without any error.
                // The CN comes from the entry whose diameter range equals 0.01–0.24 exactly.
                if (dnwdyMeasRows.Length == 1)
                {
                    for (i = 0; i < selcritSubPopArray.Count; i++)
                    {
                        thisSelcritSubPop = (SelcritSubPop)selcritSubPopArray[i];
                        // The comparison is exact double equality. A stored text such as '0.010'
                        // parses to the same double as 0.01 and still matches.
                        if (thisSelcritSubPop.DiamSubPopMin == 0.01 &&
                                thisSelcritSubPop.DiamSubPopMax == 0.24)
                        {
                            dnwdyMeasRows[0]["SELCRIT_CN"] = thisSelcritSubPop.SelcritCn;
                            break;
                        }
                    }
                    // After the loop, i equals the list count only when no entry matched and break
                    // never ran, so this test detects a missing range. For example, with three
                    // entries and no match, i ends at 3.
                    if (i >= selcritSubPopArray.Count)
                    {
                        statusMsg = "Twig1(1Hr Fuels): Invalid Selection Criteria Min or Max.";
                        dnwdyMeasRows[0].SetColumnError("SELCRIT_CN", statusMsg);
                        retStatus = retStatus | 999;
                    }
                }

                // Twigs 10Hrs
                dnwdyMeasRows = jalvelinDatabase.dtblJalvelinDnwdyMeasurement.Select(
                    "	DR_PTYPE = 'DNWDY_DATA' AND DR_STYPE = 'BROWNS' AND DR_AFFINITY = 'PLOT' AND DR_SEQUENCE = '2'" +
                        "	AND DR_UID = '" + thisUniqueSettingId + "'" +
                        "	AND DR_PID = '" + thisPlotId + "'" +
                        "	AND NO_OF_PIECES > '0'");
                // The same single-row lookup for sequence 2, matching an entry whose diameter
                // range is exactly 0.25–0.99.
                if (dnwdyMeasRows.Length == 1)
                {
                    for (i = 0; i < selcritSubPopArray.Count; i++)
                    {
                        thisSelcritSubPop = (SelcritSubPop)selcritSubPopArray[i];
                        if (thisSelcritSubPop.DiamSubPopMin == 0.25 &&
                                thisSelcritSubPop.DiamSubPopMax == 0.99)
                        {
                            dnwdyMeasRows[0]["SELCRIT_CN"] = thisSelcritSubPop.SelcritCn;
                            break;
                        }
                    }
                    if (i >= selcritSubPopArray.Count)
                    {
                        statusMsg = "Twig2(10Hr Fuels): Invalid Selection Criteria Min or Max.";
                        dnwdyMeasRows[0].SetColumnError("SELCRIT_CN", statusMsg);
                        retStatus = retStatus | 999;
                    }
                }

                // Twigs 100Hrs
                dnwdyMeasRows = jalvelinDatabase.dtblJalvelinDnwdyMeasurement.Select(
                    "	DR_PTYPE = 'DNWDY_DATA' AND DR_STYPE = 'BROWNS' AND DR_AFFINITY = 'PLOT' AND DR_SEQUENCE = '3'" +
                        "	AND DR_UID = '" + thisUniqueSettingId + "'" +
                        "	AND DR_PID = '" + thisPlotId + "'" +
                        "	AND NO_OF_PIECES > '0'");
                // Sequence 3 uses the exact range 1–2.99 in the same way.
                if (dnwdyMeasRows.Length == 1)
                {
                    for (i = 0; i < selcritSubPopArray.Count; i++)
                    {
                        thisSelcritSubPop = (SelcritSubPop)selcritSubPopArray[i];
                        if (thisSelcritSubPop.DiamSubPopMin == 1 &&
                                thisSelcritSubPop.DiamSubPopMax == 2.99)
                        {
                            dnwdyMeasRows[0]["SELCRIT_CN"] = thisSelcritSubPop.SelcritCn;
                            break;
                        }
                    }
                    if (i >= selcritSubPopArray.Count)
                    {
                        statusMsg = "Twig3(100Hr Fuels): Invalid Selection Criteria Min or Max.";
                        dnwdyMeasRows[0].SetColumnError("SELCRIT_CN", statusMsg);
                        retStatus = retStatus | 999;
                    }
                }

                // 1000Hrs
                dnwdyMeasRows = jalvelinDatabase.dtblJalvelinDnwdyMeasurement.Select(
                    "	DR_PTYPE = 'DNWDY_DATA' AND DR_STYPE = 'BROWNS' AND DR_AFFINITY = 'PLOT' AND DR_SEQUENCE = '4'" +
                        "	AND DR_UID = '" + thisUniqueSettingId + "'" +
                        "	AND DR_PID = '" + thisPlotId + "'" +
                        "	AND NO_OF_PIECES > '0'");
                // Sequence 4 may return many rows, one per piece. The first entry with a diameter
                // minimum of exactly 3 and a maximum above 3 is chosen, and each row's DIAMETER
                // must then fall inside that entry's range.
                if (dnwdyMeasRows.Length > 0)
                {
                    for (i = 0; i < selcritSubPopArray.Count; i++)
                    {
                        thisSelcritSubPop = (SelcritSubPop)selcritSubPopArray[i];
                        if (thisSelcritSubPop.DiamSubPopMin == 3 &&
                                thisSelcritSubPop.DiamSubPopMax > 3)
                        {
                            break;
                        }
                    }
                    // A value of i below the count means the break ran, so i indexes the chosen
                    // entry.
                    if (i < selcritSubPopArray.Count)
                    {
                        SelcritSubPop thisSelcritSubPop4Lg = (SelcritSubPop)selcritSubPopArray[i];

                        for (int idnwdy = 0; idnwdy < dnwdyMeasRows.Length; idnwdy++)
                        {
                            // An unparsable DIAMETER becomes 0, which is below the minimum of 3,
                            // so that row is flagged below.
                            double.TryParse(dnwdyMeasRows[idnwdy]["DIAMETER"].ToString(),
                                        out diameter);

                            // Both bounds are inclusive. For example, with an entry of 3–40, a
                            // piece of 3.0 or 40.0 gets the CN, while 41.5 is marked 'Cannot match
                            // Dia = 41.5'.
                            if (diameter >= thisSelcritSubPop4Lg.DiamSubPopMin &&
                                    diameter <= thisSelcritSubPop4Lg.DiamSubPopMax)
                            {
                                dnwdyMeasRows[idnwdy]["SELCRIT_CN"] = thisSelcritSubPop4Lg.SelcritCn;
                            }
                            else
                            {
                                statusMsg = "1000Hr Fuels: Cannot match " +
                                                " Dia = " + diameter.ToString("F1") +
                                                " to a Selection Criteria.";
                                dnwdyMeasRows[idnwdy].SetColumnError("SELCRIT_CN", statusMsg);
                                // Assigning 999 directly gives the same value OR would. Later rows
                                // are still checked, so every out-of-range piece gets its own
                                // error.
                                retStatus = 999;
                            }
                        }
                    }
                    else
                    {
                        // When no suitable entry exists, only the first sequence-4 row carries the
                        // error.
                        statusMsg = "1000Hr Fuels: Invalid Selection Criteria Min or Max.";
                        dnwdyMeasRows[0].SetColumnError("SELCRIT_CN", statusMsg);
                        retStatus = 999;
                    }
                }
            }
            catch (Exception exp)
            {
                Trace.WriteLine(signatureMethod + ":" + exp.Message, ToString());
                retStatus = retStatus | 999;
            }
            return retStatus;
        }

        /// <summary>
        /// Photo
        /// Loop thru the selCritSubPopArray, 
        /// get the Selcrit from the Dnwdy Meas tables for all rows, 
        /// set the SelCritCn into the Dnwdy Meas row(s).
        /// </summary>
        private int SetPhotoSelcritCn(string thisUniqueSettingId, string thisPlotId,
                            ArrayList selcritSubPopArray)
        {
            string signatureMethod = "SetPhotoSelcritCn";
            int retStatus = 0;
            DataRow[] dnwdyMeasRows;
            int i = 0;
            int j = 0;
            SelcritSubPop thisSelcritSubPop;
            try
            {
                // Takes every PHOTO plot row with a sequence above zero for this setting and plot.
                dnwdyMeasRows = jalvelinDatabase.dtblJalvelinDnwdyMeasurement.Select(
                    " DR_PTYPE = 'DNWDY_DATA' AND DR_STYPE = 'PHOTO'" +
                        " AND DR_AFFINITY = 'PLOT'" +
                        " AND DR_SEQUENCE > '0'" +
                        " AND DR_UID = '" + thisUniqueSettingId + "'" +
                        "	AND DR_PID = '" + thisPlotId + "'");
                // When the plot has no PHOTO rows, nothing is written and the result is 0.
                if (dnwdyMeasRows.Length > 0)
                {
                    // ORing each entry's Status yields 999 if any selcrit row failed validation
                    // while the list was built.
                    for (j = 0; j < selcritSubPopArray.Count; j++)
                    {
                        thisSelcritSubPop = (SelcritSubPop)selcritSubPopArray[j];
                        retStatus = retStatus | thisSelcritSubPop.Status;
                    }

                    // On any error, no row is written at all and SELCRIT_CN keeps its previous
                    // values.
                    if (retStatus == 0)
                    {
                        for (i = 0; i < dnwdyMeasRows.Length; i++)
                        {
                            // Rows and entries are paired by position: measurement row i takes the
                            // CN of entry i. The order of the selected rows therefore has to match
                            // the order of the selcrit entries.
                            thisSelcritSubPop = (SelcritSubPop)selcritSubPopArray[i];
                            dnwdyMeasRows[i]["SELCRIT_CN"] = thisSelcritSubPop.SelcritCn;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                Trace.WriteLine(signatureMethod + ":" + exp.Message, ToString());
                retStatus = retStatus | 999;
            }
            return retStatus;
        }

        /// <summary>
        /// Piece
        /// Loop thru the selCritSubPopArray, 
        /// get the Selcrit from the Dnwdy Meas tables for all rows, 
        /// set the SelCritCn into the Dnwdy Meas row(s).
        /// </summary>
        private int SetPieceSelcritCn(string thisUniqueSettingId, string thisPlotId,
                            ArrayList selcritSubPopArray)
        {
            string signatureMethod = "SetPieceSelcritCn";
            int retStatus = 0;
            DataRow[] dnwdyMeasRows;
            int i = 0;
            int j = 0;
            string thisSelcritCn = null;
            SelcritSubPop thisSelcritSubPop = null;
            Exception thisException = null;
            thisSelcritCn = null;
            thisSelcritSubPop = null;
            thisException = null;
            try
            {
                // Takes every PIECE plot row with a sequence above zero for this setting and plot.
                // Each such row is matched to one entry by its own diameter and length.
                dnwdyMeasRows = jalvelinDatabase.dtblJalvelinDnwdyMeasurement.Select(
                    " DR_PTYPE = 'DNWDY_DATA' AND DR_STYPE = 'PIECE'" +
                        " AND DR_AFFINITY = 'PLOT'" +
                        " AND DR_SEQUENCE > '0'" +
                        " AND DR_UID = '" + thisUniqueSettingId + "'" +
                        "	AND DR_PID = '" + thisPlotId + "'");
                // When there are no PIECE rows, 0 is returned and no row changes.
                if (dnwdyMeasRows.Length > 0)
                {
                    // Any failed entry blocks all per-row writing, as in the Photo writer.
                    for (j = 0; j < selcritSubPopArray.Count; j++)
                    {
                        thisSelcritSubPop = (SelcritSubPop)selcritSubPopArray[j];
                        retStatus = retStatus | thisSelcritSubPop.Status;
                    }

                    if (retStatus == 0)
                    {
                        for (i = 0; i < dnwdyMeasRows.Length; i++)
                        {
                            // GetPieceSelcritCn returns either a CN or a message, carried in the
                            // same string.
                            thisSelcritCn = GetPieceSelcritCn(dnwdyMeasRows[i], selcritSubPopArray);
                            // A CN that passed the six-digit check in the builder also passes this
                            // digits-only test. Messages contain letters and spaces and fail it,
                            // which is how the two results are told apart.
                            if (Regex.IsMatch(thisSelcritCn, "^[0-9]{5,}$"))
                            {
                                // A matched row has all its earlier errors cleared before the CN
                                // is set, so marks from a previous pass do not linger on it.
                                dnwdyMeasRows[i].ClearErrors();
                                dnwdyMeasRows[i]["SELCRIT_CN"] = thisSelcritCn;
                            }
                            else
                            {
                                // With no match or several matches, the CN is blanked and the
                                // returned message itself becomes the column error. The loop
                                // continues, so every unmatched piece is marked.
                                dnwdyMeasRows[i]["SELCRIT_CN"] = string.Empty;
                                dnwdyMeasRows[i].SetColumnError("SELCRIT_CN", thisSelcritCn);
                                retStatus = retStatus | 999;
                            }
                        }
                    }
                    else
                    {
                        // A design-level error is shown once, on the first row only. retStatus is
                        // already non-zero from the entries, so the method still reports failure.
                        dnwdyMeasRows[0]["SELCRIT_CN"] = string.Empty;
                        dnwdyMeasRows[0].SetColumnError("SELCRIT_CN", "Invalid Sample Design/Selection Criteria.");
                    }
                }
            }
            catch (Exception exp)
            {
                thisException = exp;
                Trace.WriteLine(signatureMethod + ":" + thisException.Message, ToString());
                retStatus = retStatus | 999;
            }
            return retStatus;
        }

        /// <summary>
        /// Piece
        /// Get the SelcritCn whose Dia and Len ranges match the Dnwdy Meas row,
        /// or an error message when none or more than one matches.
        /// </summary>
        private string GetPieceSelcritCn(DataRow dataRow, ArrayList selcritSubPopArray)
        {
            string signatureMethod = "GetPieceSelcritCn";
            int retStatus = 0;

            int i = 0;
            // Counts the entries whose ranges accept this piece; exactly one is required for a CN
            // to be returned.
            int matches = 0;
            int matchCnt = 1;
            // Each side starts as -1 (not applicable). An entry with both bounds above 0 sets it
            // to 1 when the value is inside or 0 when it is outside.
            int diamMatch = -1;
            int lgthMatch = -1;
            int noMatch = 0;
            int notApplicable = -1;
            double diameter = 0;
            double length = 0;
            string statusMsg = null;
            string subPop = string.Empty;

            Exception thisException = null;

            double diamSubPopMin;
            double diamSubPopMax;
            double lgthSubPopMin;
            double lgthSubPopMax;
            SelcritSubPop thisSelcritSubPop = null;
            thisSelcritSubPop = null;
            subPop = null;
            statusMsg = null;

            try
            {
                // An unparsable diameter or length becomes 0. That lies below every range whose
                // minimum is above 0, so such a piece can only match through the other side.
                double.TryParse(dataRow["DIAMETER"].ToString(), out diameter);
                double.TryParse(dataRow["LENGTH"].ToString(), out length);

                for (i = 0; i < selcritSubPopArray.Count; i++)
                {
                    thisSelcritSubPop = (SelcritSubPop)selcritSubPopArray[i];

                    diamSubPopMin = thisSelcritSubPop.DiamSubPopMin;
                    // A range whose min or max is 0 counts as absent, so an entry built from a
                    // lone DIA row constrains diameter only.
                    if (diamSubPopMin > 0)
                    {
                        diamSubPopMax = thisSelcritSubPop.DiamSubPopMax;
                        if (diamSubPopMax > 0)
                        {
                            if (diameter >= diamSubPopMin && diameter <= diamSubPopMax)
                            {
                                diamMatch = matchCnt;
                            }
                            else
                            {
                                diamMatch = noMatch;
                            }
                        }
                    }

                    lgthSubPopMin = thisSelcritSubPop.LgthSubPopMin;
                    if (lgthSubPopMin > 0)
                    {
                        lgthSubPopMax = thisSelcritSubPop.LgthSubPopMax;
                        if (lgthSubPopMax > 0)
                        {
                            if (length >= lgthSubPopMin && length <= lgthSubPopMax)
                            {
                                lgthMatch = matchCnt;
                            }
                            else
                            {
                                lgthMatch = noMatch;
                            }
                        }
                    }
                    // An entry matches when the diameter is inside and the length is inside or
                    // absent, or when only length is defined and inside; an entry with neither
                    // range never matches. For example, take a piece with Dia 5 and Len 12.
                    // Against entry (3–10, 5–20) it gives 1 and 1 and counts. Against entry
                    // (11–30, none) it gives 0 and -1 and does not count.
                    if ((diamMatch == matchCnt && (lgthMatch == matchCnt || lgthMatch == notApplicable)) ||
                            (diamMatch == notApplicable && lgthMatch == matchCnt))
                    {
                        matches++;
                        // Keeps the CN of the last matching entry. It is returned only if the
                        // count ends at exactly one.
                        subPop = thisSelcritSubPop.SelcritCn;
                    }
                    // Both flags are reset before the next entry, so a side set by this entry
                    // cannot leak into the next test.
                    diamMatch = notApplicable;
                    lgthMatch = notApplicable;
                }

                // Overlapping ranges give more than one match, and the method then returns a
                // message instead of a CN.
                if (matches > 1)
                {
                    subPop = "Subpopulations are either not mutually exclusive as" +
                                " defined by the Sample Designs or are not valid.";
                }
                else
                {
                    if (matches < 1)
                    {
                        subPop = "Cannot match Dia = " + diameter.ToString("F1") +
                                                ", Len = " + length.ToString("F1") +
                                                " to a Selection Criteria.";
                    }
                }
            }
            catch (Exception exp)
            {
                thisException = exp;
                Trace.WriteLine(signatureMethod + ":" + thisException.Message, ToString());
                // The exception message is returned in place of a CN, so the caller handles it
                // like any other non-CN result.
                subPop = thisException.Message;
            }
            return subPop;
        }

        #region IDisposable Members

        /// <summary>
        /// The body is empty. Dispose() calls it with true, and a subclass can override it to
        /// release its own resources.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            // Tells the garbage collector that no finalizer needs to run for this object after
            // explicit disposal.
            GC.SuppressFinalize(this);
        }
        #endregion

        
    }
}
