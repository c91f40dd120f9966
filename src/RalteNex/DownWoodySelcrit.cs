/*
 * Assigns selection-criteria CNs to down woody measurement rows in the shared database object's
 * measurement table, and checks the criteria rows those CNs come from. A caller first builds a
 * list of SelcritSubPop entries with one of the Get...SelcritSubPopArray methods. Each of these
 * reads a criteria row's subpopulation, min, max and CN, flags bad cells with SetColumnError, and
 * stores the running status on each entry. That list is then passed to SetDnwdyMeasSelcritCn,
 * which picks the Brown's, photo or piece routine by exam subtype. Each routine selects the plot's
 * measurement rows with a DataTable filter and either writes SELCRIT_CN into them or marks a
 * column error. The int-returning methods give 0 when no error was seen and 999 otherwise,
 * including for exceptions, which are traced and swallowed.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace RalteNex
{
    /// <summary>
    /// Class DownWoodySelcrit. Handles all Selection Criteria processing/reporting
    /// for the DNWDY_DATA tables.
    /// </summary>
    public class DownWoodySelcrit : IDisposable
    {
        #region Fields 

        /// <summary>
        /// Supplies dtblJalvelinDnwdyMeasurement, the table whose rows the Set... methods select
        /// and edit in place; this class neither creates nor disposes it.
        /// </summary>
        private JalvelinDatabase jalvelinDatabase;

        #endregion Fields 

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="jalvelinDatabase"></param>
        public DownWoodySelcrit(JalvelinDatabase jalvelinDatabase)
        {
            // Stores the reference as given. A null argument is accepted here and only surfaces
            // when a Set routine first reads the table, where the exception is traced and turned
            // into 999.
            this.jalvelinDatabase = jalvelinDatabase;
        }

        #region Methods 

        /// <summary>
        /// Has an empty body, so disposing releases nothing.
        /// </summary>
        private void DisposeUnmanagedResources()
        {
        }

        private static string EscapeFilterValue(string value)
        {
            // Doubles each apostrophe so that an id such as A'B becomes A''B and stays inside the
            // single-quoted literal of a DataTable.Select filter. Null is returned unchanged and
            // concatenates into the filter as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Sets all Selection Criteria CNs for each rawExamSubType in the dtJalvelinDnwdyMeasurement table.;
        /// Brown's transects         Twig1 (1HrFuels) 
        /// Brown's transects         Twig2 (10HrFuels)      
        /// Brown's transects         Twig3 (100HrFuels) 
        /// Brown's transects         Pile (1000HrFuels) 
        /// Photo load transects                                                SELCRIT_CN for Photo load transects never changes
        /// Standard transects      (SmallDownD) where LargeDownD != 'Y'        LOG or UNK
        /// Standard transects         (LargeDownD) where LargeDownD = 'Y'      LOG or UNK
        /// Standard transects PNC?    (LargeDownD)             Ignore standing dead INT, STU, SNAG
        /// Standard transects JALVELIN1?   (SmallDownD)             
        /// </summary>
        /// <param name="thisUniqueSettingId"></param>
        /// <param name="thisPlotId"></param>
        /// <param name="rawExamSubType"></param>
        /// <param name="selcritSubPopArray"></param>
        /// <returns></returns>
        public int SetDnwdyMeasSelcritCn(string thisUniqueSettingId, string thisPlotId,
            string rawExamSubType, ArrayList selcritSubPopArray)
        {
            var rtnValue = 0;
            var thisMethod = "SetDnwdyMeasSelcritCn";

            try
            {
                // Comparison is exact and case-sensitive. A subtype other than BROWNS, PHOTO or
                // PIECE falls through, and the method returns 0 without touching any row. A null
                // subtype throws here and the catch reports 999.
                if (rawExamSubType.Equals("BROWNS"))
                {
                    rtnValue = SetBrownsSelcritCn(thisUniqueSettingId, thisPlotId, selcritSubPopArray);
                }
                else if (rawExamSubType.Equals("PHOTO"))
                {
                    rtnValue = SetPhotoSelcritCn(thisUniqueSettingId, thisPlotId, selcritSubPopArray);
                }
                else if (rawExamSubType.Equals("PIECE"))
                {
                    rtnValue = SetPieceSelcritCn(thisUniqueSettingId, thisPlotId, selcritSubPopArray);
                }

            }
            catch (Exception ex)
            {
                Trace.WriteLine(thisMethod + ":" + ex.Message, ToString());
                // ORing with 999 forces a nonzero result whatever the branch had returned, since
                // 999 | 999 is still 999.
                rtnValue = rtnValue | 999;
            }
            return rtnValue;
        }

        #region Brown's Selection Criteria Methods

        /// <summary>
        /// List of SelcritSubPops used in JALVELIN2/BROWNS and creates the array of same.
        /// </summary>
        /// <param name="selcritRows"></param>
        /// <param name="selcritSubPopArray"></param>
        /// <returns></returns>
        public int GetBrownsSelcritSubPopArray(DataRow[] selcritRows, ArrayList selcritSubPopArray)
        {
            var rtnValue = 0;
            var thisMethod = "GetBrownsSelcritSubPopArray";
            var rowValue = 0;
            var selcritNwsNo = string.Empty;
            var prevSelcritNwsNo = string.Empty;
            var drUid = string.Empty;
            var drSeq = string.Empty;
            var cn = string.Empty;
            var subPop = string.Empty;
            var msg = string.Empty;
            var min = 0.0;
            var max = 0.0;
            var popNum = 0;
            // Turns the one-based group count popNum into a zero-based position: the first new
            // criteria number gives popNum 1 and index 0.
            var SelcritArrayIndxOffset = -1;

            // The caller's list is emptied first, so afterwards it holds only entries built from
            // this call's rows.
            selcritSubPopArray.Clear();
            try
            {
                for (rowValue = 0; rowValue < selcritRows.Length; rowValue++)
                {
                    // Reset for each row. A failed TryParse also leaves its out value at 0, so a
                    // bad min or max is stored as 0.
                    min = 0;
                    max = 0;
                    selcritNwsNo = selcritRows[rowValue]["SELECTION_CRITERIA_NO"].ToString();
                    subPop = selcritRows[rowValue]["SUBPOP"].ToString();
                    drUid = selcritRows[rowValue]["DR_UID"].ToString();
                    drSeq = selcritRows[rowValue]["DR_SEQUENCE"].ToString();

                    // An unparsable or empty min only marks the cell. The row still goes on to
                    // build an entry with min 0.
                    if (!Double.TryParse(selcritRows[rowValue]["SUBPOP_MIN_VALUE"].ToString(), out min))
                    {
                        msg = "SubPop = " + subPop + ", has an invalid Min value.";
                        selcritRows[rowValue].SetColumnError("SUBPOP_MIN_VALUE", msg);
                        rtnValue = rtnValue | 999;
                    }
                    if (!Double.TryParse(selcritRows[rowValue]["SUBPOP_MAX_VALUE"].ToString(), out max))
                    {
                        msg = "SubPop = " + subPop + " has an invalid Max value.";
                        selcritRows[rowValue].SetColumnError("SUBPOP_MAX_VALUE", msg);
                        rtnValue = rtnValue | 999;
                    }

                    cn = selcritRows[rowValue]["CN"].ToString();
                    // A CN must be six or more digits and nothing else. An empty or alphabetic
                    // value gets a cell error, but the row is still processed and its text is
                    // stored.
                    if (!Regex.IsMatch(cn, "^[0-9]{6,}$"))
                    {
                        msg = "SubPop = " + subPop + ", Min = " + min.ToString("F2")
                                + ", Max = " + max.ToString("F2") + " has an invalid CN value.";
                        selcritRows[rowValue].SetColumnError("CN", msg);
                        rtnValue = rtnValue | 999;
                    }
                    // Each row is compared only with the row before it, so criteria numbers are
                    // expected to arrive grouped. Each new number adds one SelcritSubPop, and a
                    // repeat of the previous number is treated as an overlapping subpopulation. A
                    // first row whose number is empty equals the initial empty prevSelcritNwsNo
                    // and so lands in the error branch.
                    if (!selcritNwsNo.Equals(prevSelcritNwsNo))
                    {
                        popNum = popNum + 1;
                        // Min and max go into the diameter slots, and the length bounds stay 0.
                        // Status receives rtnValue as accumulated so far, so an error on any
                        // earlier row also marks this entry and every later one.
                        selcritSubPopArray.Add(new SelcritSubPop(popNum + SelcritArrayIndxOffset, drUid, drSeq, cn, min, max, 0.0, 0.0,
                            rtnValue));
                    }
                    else
                    {
                        msg = "Subpopulations are either not mutually exclusive as" +
                            " defined by the Sample Designs or are not valid.";
                        // The duplicate row adds no entry; only its CN cell is marked, and the
                        // overall result becomes 999.
                        selcritRows[rowValue].SetColumnError("CN", msg);
                        rtnValue = rtnValue | 999;
                    }
                    prevSelcritNwsNo = selcritNwsNo;

                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(thisMethod + ":" + ex.Message, ToString());
                rtnValue = rtnValue | 999;
            }
            return rtnValue;
        }

        #endregion Brown's Selection Criteria Methods

        #region Photo Load Selection Criteria Methods

        /// <summary>
        /// List of SelcritSubPops used in Photo Load and creates the array of same.
        /// </summary>
        /// <param name="selcritRows"></param>
        /// <param name="selcritSubPopArray"></param>
        /// <returns></returns>
        public int GetPhotoSelcritSubPopArray(DataRow[] selcritRows, ArrayList selcritSubPopArray)
        {
            var rtnValue = 0;
            var thisMethod = "GetPhotoSelcritSubPopArray";
            var rowValue = 0;
            var selcritNwsNo = string.Empty;
            var prevSelcritNwsNo = string.Empty;
            var drUid = string.Empty;
            var drSeq = string.Empty;
            var cn = string.Empty;
            var subPop = string.Empty;
            var msg = string.Empty;
            var min = 0.0;
            var max = 0.0;
            var popNum = 0;
            var SelcritArrayIndxOffset = -1;

            selcritSubPopArray.Clear();
            try
            {
                // Same parsing, CN check and grouping as the Brown's builder. The entries differ
                // only in how SetPhotoSelcritCn uses them: by list position rather than by bounds.
                for (rowValue = 0; rowValue < selcritRows.Length; rowValue++)
                {
                    min = 0;
                    max = 0;
                    selcritNwsNo = selcritRows[rowValue]["SELECTION_CRITERIA_NO"].ToString();
                    subPop = selcritRows[rowValue]["SUBPOP"].ToString();
                    drUid = selcritRows[rowValue]["DR_UID"].ToString();
                    drSeq = selcritRows[rowValue]["DR_SEQUENCE"].ToString();

                    if (!Double.TryParse(selcritRows[rowValue]["SUBPOP_MIN_VALUE"].ToString(), out min))
                    {
                        msg = "SubPop = " + subPop + ", has an invalid Min value.";
                        selcritRows[rowValue].SetColumnError("SUBPOP_MIN_VALUE", msg);
                        rtnValue = rtnValue | 999;
                    }
                    if (!Double.TryParse(selcritRows[rowValue]["SUBPOP_MAX_VALUE"].ToString(), out max))
                    {
                        msg = "SubPop = " + subPop + " has an invalid Max value.";
                        selcritRows[rowValue].SetColumnError("SUBPOP_MAX_VALUE", msg);
                        rtnValue = rtnValue | 999;
                    }

                    cn = selcritRows[rowValue]["CN"].ToString();
                    if (!Regex.IsMatch(cn, "^[0-9]{6,}$"))
                    {
                        msg = "SubPop = " + subPop + ", Min = " + min.ToString("F2")
                                + ", Max = " + max.ToString("F2") + " has an invalid CN value.";
                        selcritRows[rowValue].SetColumnError("CN", msg);
                        rtnValue = rtnValue | 999;
                    }
                    if (!selcritNwsNo.Equals(prevSelcritNwsNo))
                    {
                        popNum = popNum + 1;
                        // Entry order matters here: SetPhotoSelcritCn gives the Nth entry's CN to
                        // the Nth photo measurement row.
                        selcritSubPopArray.Add(new SelcritSubPop(popNum + SelcritArrayIndxOffset, drUid, drSeq, cn, min, max,
                            0.0, 0.0, rtnValue));
                    }
                    else
                    {
                        msg = "Subpopulations are either not mutually exclusive as" +
                            " defined by the Sample Designs or are not valid.";
                        selcritRows[rowValue].SetColumnError("CN", msg);
                        rtnValue = rtnValue | 999;
                    }
                    prevSelcritNwsNo = selcritNwsNo;

                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(thisMethod + ":" + ex.Message, ToString());
                rtnValue = rtnValue | 999;
            }
            return rtnValue;
        }

        #endregion Photo Load Selection Criteria Methods

        #region Standard Selection Criteria Methods

        /// <summary>
        /// List of SelcritSubPops used in JALVELIN2/PIECE and creates the array of same.
        /// </summary>
        /// <param name="selcritRows"></param>
        /// <param name="selcritSubPopArray"></param>
        /// <returns></returns>
        public int GetPieceSelcritSubPopArray(DataRow[] selcritRows, ArrayList selcritSubPopArray)
        {
            var rtnValue = 0;
            var thisMethod = "GetPieceSelcritSubPopArray";
            var rowValue = 0;
            var selcritNwsNo = string.Empty;
            var prevSelcritNwsNo = string.Empty;
            var drUid = string.Empty;
            var drSeq = string.Empty;
            var cn = string.Empty;
            var subPop = string.Empty;
            // Starts as NA, which no normalized subPop equals, so the first row cannot look like a
            // repeated measure.
            var prevSubPop = "NA";
            var msg = string.Empty;
            var min = 0.0;
            var max = 0.0;
            var minDia = 0.0;
            var maxDia = 0.0;
            var minLgt = 0.0;
            var maxLgt = 0.0;
            var popNum = 0;
            var selArrayIndx = 0;
            var SelcritArrayIndxOffset = -1;
            // Counts the rows seen for the current criteria number. A group may hold one diameter
            // row and one length row, so a third row is an error.
            var rowSubPopCount = 1;
            SelcritSubPop thisSelcritSubPop = null;

            selcritSubPopArray.Clear();
            try
            {
                for (rowValue = 0; rowValue < selcritRows.Length; rowValue++)
                {
                    minLgt = 0;
                    maxLgt = 0;
                    minDia = 0;
                    maxDia = 0;
                    min = 0;
                    max = 0;
                    selcritNwsNo = selcritRows[rowValue]["SELECTION_CRITERIA_NO"].ToString();
                    subPop = selcritRows[rowValue]["SUBPOP"].ToString();

                    // DRC and DBH are folded into DIA so that all diameter-type rows share the
                    // diameter slots. Any other value except LGT is flagged and keeps its raw
                    // name, so it sets neither diameter nor length bounds below.
                    if (subPop.Equals("DIA") | subPop.Equals("DRC") | subPop.Equals("DBH"))
                    {
                        subPop = "DIA";
                    }
                    else if (subPop.Equals("LGT"))
                    {
                        subPop = "LGT";
                    }
                    else
                    {
                        msg = "SubPop = " + subPop + ", is an invalid value.";
                        selcritRows[rowValue].SetColumnError("SUBPOP", msg);
                        rtnValue = rtnValue | 999;
                    }

                    drUid = selcritRows[rowValue]["DR_UID"].ToString();
                    drSeq = selcritRows[rowValue]["DR_SEQUENCE"].ToString();

                    if (!Double.TryParse(selcritRows[rowValue]["SUBPOP_MIN_VALUE"].ToString(), out min))
                    {
                        msg = "SubPop = " + subPop + ", has an invalid Min value.";
                        selcritRows[rowValue].SetColumnError("SUBPOP_MIN_VALUE", msg);
                        rtnValue = rtnValue | 999;
                    }
                    if (!Double.TryParse(selcritRows[rowValue]["SUBPOP_MAX_VALUE"].ToString(), out max))
                    {
                        msg = "SubPop = " + subPop + " has an invalid Max value.";
                        selcritRows[rowValue].SetColumnError("SUBPOP_MAX_VALUE", msg);
                        rtnValue = rtnValue | 999;
                    }

                    cn = selcritRows[rowValue]["CN"].ToString();
                    if (!Regex.IsMatch(cn, "^[0-9]{6,}$"))
                    {
                        msg = "SubPop = " + subPop + ", Min = " + min.ToString("F2")
                                + ", Max = " + max.ToString("F2") + " has an invalid CN value.";
                        selcritRows[rowValue].SetColumnError("CN", msg);
                        rtnValue = rtnValue | 999;
                    }

                    // Only one pair is filled per row and the other stays 0, which
                    // GetPieceSelcritCn reads as no bound on that measure.
                    if (subPop.Equals("DIA"))
                    {
                        minDia = min;
                        maxDia = max;
                    }
                    else if (subPop.Equals("LGT"))
                    {
                        minLgt = min;
                        maxLgt = max;
                    }

                    // A new criteria number starts an entry from this row alone. For example, rows
                    // (5, DIA, 3–20) then (5, LGT, 1–6) give one entry: diameter 3–20 from the
                    // first row and length 1–6 added by the second.
                    if (!selcritNwsNo.Equals(prevSelcritNwsNo))
                    {
                        popNum = popNum + 1;
                        rowSubPopCount = 1;
                        selcritSubPopArray.Add(new SelcritSubPop(popNum + SelcritArrayIndxOffset, drUid, drSeq, cn, minDia,
                            maxDia, minLgt, maxLgt, rtnValue));
                    }

                    else
                    {
                        rowSubPopCount = rowSubPopCount + 1;
                        // popNum - 1 indexes the entry added for the current group, since exactly
                        // one entry is added per group, in order. If the very first row reaches
                        // this branch because its number is empty, popNum is 0 and the index is
                        // -1. The resulting exception ends the loop through the catch.
                        thisSelcritSubPop = (SelcritSubPop)selcritSubPopArray[popNum - 1];
                        if (subPop.Equals("DIA"))
                        {
                            thisSelcritSubPop.DiamSubPopMin = minDia;
                            thisSelcritSubPop.DiamSubPopMax = maxDia;
                        }

                        else if (subPop.Equals("LGT"))
                        {
                            thisSelcritSubPop.LgthSubPopMin = minLgt;
                            thisSelcritSubPop.LgthSubPopMax = maxLgt;
                        }

                        // A group fails when its second row repeats the first row's measure (DIA
                        // then DIA) or when it reaches a third row. DIA then LGT gives
                        // rowSubPopCount 2 and passes.
                        if (subPop.Equals(prevSubPop) | !(rowSubPopCount < 3))
                        {
                            msg = "Subpopulations are either not mutually exclusive as" +
                                " defined by the Sample Designs or are not valid.";
                            selcritRows[rowValue].SetColumnError("CN", msg);
                            rtnValue = rtnValue | 999;
                        }
                        // Status is overwritten with the running rtnValue, so an error on this row
                        // or any earlier row marks the merged entry.
                        thisSelcritSubPop.Status = rtnValue;
                    }

                    // Both previous values are updated after every row, including flagged ones, so
                    // the next row is always compared with its immediate predecessor.
                    prevSubPop = subPop;
                    prevSelcritNwsNo = selcritNwsNo;

                }
                selArrayIndx = selcritSubPopArray.Count;

                // Logs how many merged entries were built, one per distinct consecutive criteria
                // number.
                Trace.WriteLine("SubPopArray Cnt = " + selArrayIndx);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(thisMethod + ":" + ex.Message, ToString());
                rtnValue = rtnValue | 999;
            }
            return rtnValue;
        }

        #endregion Standard Selection Criteria Methods

        #region Set Selcrit CN for each rawExamSubType

        /// <summary>
        /// Sets Selection Criteria CNs for Brown's transects.
        /// </summary>
        /// <param name="thisUniqueSettingId"></param>
        /// <param name="thisPlotId"></param>
        /// <param name="selcritSubPopArray"></param>
        /// <returns></returns>
        private int SetBrownsSelcritCn(string thisUniqueSettingId, string thisPlotId, ArrayList selcritSubPopArray)
        {
            var rtnValue = 0;
            var thisMethod = "SetBrownsSelcritCn";
            var selcrit = 0;
            var twigDataRows = new DataRow[15];

            try
            {
                // Sequence 1 is the first twig class. The filter limits rows to this setting and
                // plot with NO_OF_PIECES above '0'. The tabs act as whitespace between clauses.
                twigDataRows = jalvelinDatabase.dtblJalvelinDnwdyMeasurement.Select(
                     "\tDR_PTYPE = 'DNWDY_DATA' AND DR_STYPE = 'BROWNS' AND DR_AFFINITY = 'PLOT' AND DR_SEQUENCE = '1'" +
                    "\tAND DR_UID = '" + EscapeFilterValue(thisUniqueSettingId) + "'\tAND DR_PID = '" + EscapeFilterValue(thisPlotId) + "'\tAND NO_OF_PIECES > '0'"
                    );
                // Zero rows means there is nothing to assign for this class and no error. More
                // than one row is also left untouched.
                if (twigDataRows.Length == 1)
                {
                    for (selcrit = 0; selcrit < selcritSubPopArray.Count; selcrit++)
                    {
                        var selcritSubPop = (SelcritSubPop)selcritSubPopArray[selcrit];
                        // Matched by exact bounds: only an entry whose diameter min and max are
                        // 0.01 and 0.24 supplies this class's CN, and the first such entry wins.
                        if (selcritSubPop.DiamSubPopMin == 0.01 && selcritSubPop.DiamSubPopMax == 0.24)
                        {
                            twigDataRows[0]["SELCRIT_CN"] = selcritSubPop.SelcritCn;
                            break;
                        }
                    }
                    // The loop leaves selcrit equal to Count only when no entry matched; that is
                    // how a missing criterion is detected.
                    if (selcrit >= selcritSubPopArray.Count)
                    {
                        var msg = "Twig1(1Hr Fuels): Invalid Selection Criteria Min or Max.";
                        twigDataRows[0].SetColumnError("SELCRIT_CN", msg);
                        rtnValue = rtnValue | 999;
                    }
                }
                // Sequence 2 uses the same single-row rule, matched to an entry with diameter
                // bounds exactly 0.25 and 0.99.
                twigDataRows = jalvelinDatabase.dtblJalvelinDnwdyMeasurement.Select(
                     "\tDR_PTYPE = 'DNWDY_DATA' AND DR_STYPE = 'BROWNS' AND DR_AFFINITY = 'PLOT' AND DR_SEQUENCE = '2'" +
                    "\tAND DR_UID = '" + EscapeFilterValue(thisUniqueSettingId) + "'\tAND DR_PID = '" + EscapeFilterValue(thisPlotId) + "'\tAND NO_OF_PIECES > '0'"
                    );
                if (twigDataRows.Length == 1)
                {
                    for (selcrit = 0; selcrit < selcritSubPopArray.Count; selcrit++)
                    {
                        var selcritSubPop = (SelcritSubPop)selcritSubPopArray[selcrit];
                        if (selcritSubPop.DiamSubPopMin == 0.25 && selcritSubPop.DiamSubPopMax == 0.99)
                        {
                            twigDataRows[0]["SELCRIT_CN"] = selcritSubPop.SelcritCn;
                            break;
                        }
                    }
                    if (selcrit >= selcritSubPopArray.Count)
                    {
                        var msg = "Twig2(10Hr Fuels): Invalid Selection Criteria Min or Max.";
                        twigDataRows[0].SetColumnError("SELCRIT_CN", msg);
                        rtnValue = rtnValue | 999;
                    }
                }

                // Sequence 3 uses the same single-row rule, matched to an entry with diameter
                // bounds exactly 1.0 and 2.99.
                twigDataRows = jalvelinDatabase.dtblJalvelinDnwdyMeasurement.Select(
                     "\tDR_PTYPE = 'DNWDY_DATA' AND DR_STYPE = 'BROWNS' AND DR_AFFINITY = 'PLOT' AND DR_SEQUENCE = '3'" +
                    "\tAND DR_UID = '" + EscapeFilterValue(thisUniqueSettingId) + "'\tAND DR_PID = '" + EscapeFilterValue(thisPlotId) + "'\tAND NO_OF_PIECES > '0'"
                    );
                if (twigDataRows.Length == 1)
                {
                    for (selcrit = 0; selcrit < selcritSubPopArray.Count; selcrit++)
                    {
                        var selcritSubPop = (SelcritSubPop)selcritSubPopArray[selcrit];
                        if (selcritSubPop.DiamSubPopMin == 1.0 && selcritSubPop.DiamSubPopMax == 2.99)
                        {
                            twigDataRows[0]["SELCRIT_CN"] = selcritSubPop.SelcritCn;
                            break;
                        }
                    }
                    if (selcrit >= selcritSubPopArray.Count)
                    {
                        var msg = "Twig3(100Hr Fuels): Invalid Selection Criteria Min or Max.";
                        twigDataRows[0].SetColumnError("SELCRIT_CN", msg);
                        rtnValue = rtnValue | 999;
                    }
                }

                // Sequence 4 can hold many rows, one per large piece, so every selected row is
                // processed rather than requiring exactly one.
                twigDataRows = jalvelinDatabase.dtblJalvelinDnwdyMeasurement.Select(
                     "\tDR_PTYPE = 'DNWDY_DATA' AND DR_STYPE = 'BROWNS' AND DR_AFFINITY = 'PLOT' AND DR_SEQUENCE = '4'" +
                    "\tAND DR_UID = '" + EscapeFilterValue(thisUniqueSettingId) + "'\tAND DR_PID = '" + EscapeFilterValue(thisPlotId) + "'\tAND NO_OF_PIECES > '0'"
                    );
                if (twigDataRows.Length > 0)
                {
                    for (selcrit = 0; selcrit < selcritSubPopArray.Count; selcrit++)
                    {
                        var subPop = (SelcritSubPop)selcritSubPopArray[selcrit];
                        // The large class is the first entry whose minimum is exactly 3.0 and
                        // whose maximum is above 3.0; the maximum is not fixed, unlike the three
                        // twig classes.
                        if (subPop.DiamSubPopMin == 3.0 && subPop.DiamSubPopMax > 3.0)
                        {
                            break;
                        }
                    }
                    if (selcrit < selcritSubPopArray.Count)
                    {
                        var selcritSubPop = (SelcritSubPop)selcritSubPopArray[selcrit];
                        var twigIndx = 0;
                        // Each piece's diameter is checked against that entry's range. With bounds
                        // 3.0–99.0, a 4.5 row gets the CN while a 2.8 row gets a cell error and
                        // makes the result 999.
                        for (twigIndx = 0; twigIndx < twigDataRows.Length; twigIndx++)
                        {
                            var diameter = 0.0;
                            // An unparsable or empty diameter stays 0, which is below the 3.0
                            // minimum, so such a row always fails the range.
                            double.TryParse(twigDataRows[twigIndx]["DIAMETER"].ToString(), out diameter);
                            if (diameter >= selcritSubPop.DiamSubPopMin && diameter <= selcritSubPop.DiamSubPopMax)
                            {
                                twigDataRows[twigIndx]["SELCRIT_CN"] = selcritSubPop.SelcritCn;
                            }
                            else
                            {
                                var msg = "1000Hr Fuels: Cannot match " + " Dia = " + diameter.ToString("F1")
                                        + " to a Selection Criteria.";
                                twigDataRows[twigIndx].SetColumnError("SELCRIT_CN", msg);
                                rtnValue = 999;
                            }
                        }
                    }
                    else
                    {
                        var msg = "1000Hr Fuels: Invalid Selection Criteria Min or Max.";
                        // With no large-class entry, the error is placed on the first piece row
                        // only.
                        twigDataRows[0].SetColumnError("SELCRIT_CN", msg);
                        rtnValue = 999;
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(thisMethod + ":" + ex.Message, ToString());
                rtnValue = rtnValue | 999;
            }
            return rtnValue;
        }//SetBrownsSelcritCn   

        /// <summary>
        /// Sets Selection Criteria CNs for Photo load transects.
        /// </summary>
        /// <param name="thisUniqueSettingId"></param>
        /// <param name="thisPlotId"></param>
        /// <param name="selcritSubPopArray"></param>
        /// <returns></returns>
        private int SetPhotoSelcritCn(string thisUniqueSettingId, string thisPlotId, ArrayList selcritSubPopArray)
        {
            var rtnValue = 0;
            var thisMethod = "SetPhotoSelcritCn";
            try
            {
                // Selects every photo-load row of the plot with a sequence above '0'. The order
                // Select returns these rows in decides which entry each row receives.
                var dtblMeasRows = jalvelinDatabase.dtblJalvelinDnwdyMeasurement.Select
                        (" DR_PTYPE = 'DNWDY_DATA' AND DR_STYPE = 'PHOTO'" + " AND DR_AFFINITY = 'PLOT'" + " AND DR_SEQUENCE > '0'"
                        + " AND DR_UID = '" + EscapeFilterValue(thisUniqueSettingId) + "'\tAND DR_PID = '" + EscapeFilterValue(thisPlotId) + "'"
                        );

                int subPopCount = selcritSubPopArray.Count;
                var measRowCount = dtblMeasRows.Length;
                if (dtblMeasRows.Length > 0)
                {
                    var ndx = 0;
                    SelcritSubPop selcritSubPop = null;

                    // Any entry with a nonzero Status blocks all assignment. The combined status
                    // becomes the return value, and no row is edited or marked.
                    for (ndx = 0; ndx < selcritSubPopArray.Count; ndx++)
                    {
                        selcritSubPop = (SelcritSubPop)selcritSubPopArray[ndx];
                        rtnValue = rtnValue | selcritSubPop.Status;
                    }
                    if (rtnValue == 0)
                    {
                        // Pairs by position: row ndx takes entry ndx, so the third row gets the
                        // third entry's CN. If there are more rows than entries, the index throws
                        // after the earlier rows were written, and the catch reports 999.
                        for (ndx = 0; ndx < dtblMeasRows.Length; ndx++)
                        {
                            selcritSubPop = (SelcritSubPop)selcritSubPopArray[ndx];
                            dtblMeasRows[ndx]["SELCRIT_CN"] = selcritSubPop.SelcritCn;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(thisMethod + ":" + ex.Message, ToString());
                rtnValue = rtnValue | 999;
            }
            return rtnValue;
        }//SetPhotoSelcritCn   

        /// <summary>
        /// Sets the Selection Criteria for SMALLDWND fields when selecrit validation occurs.
        /// used for JALVELIN2_NO_PNC transect type
        /// </summary>
        /// <param name="thisUniqueSettingId"></param>
        /// <param name="thisPlotId"></param>
        /// <param name="selcritSubPopArray"></param>
        /// <returns></returns>
        private int SetPieceSelcritCn(string thisUniqueSettingId, string thisPlotId, ArrayList selcritSubPopArray)
        {
            var rtnValue = 0;
            var thisMethod = "SetPieceSelcritCn";

            try
            {
                // Selects every piece row of the plot with a sequence above '0'; each one is
                // classified separately by its own diameter and length.
                var dtblMeasRows = jalvelinDatabase.dtblJalvelinDnwdyMeasurement.Select
                    (" DR_PTYPE = 'DNWDY_DATA' AND DR_STYPE = 'PIECE'" + " AND DR_AFFINITY = 'PLOT'" + " AND DR_SEQUENCE > '0'"
                    + " AND DR_UID = '" + EscapeFilterValue(thisUniqueSettingId) + "'\tAND DR_PID = '" + EscapeFilterValue(thisPlotId) + "'"
                    );

                if (dtblMeasRows.Length > 0)
                {
                    // The Status of every entry is ORed first, so one bad criteria row from the
                    // builder stops all per-row matching.
                    for (var selCkNdx = 0; selCkNdx < selcritSubPopArray.Count; selCkNdx++)
                    {
                        var selcritSubPop = (SelcritSubPop)selcritSubPopArray[selCkNdx];
                        rtnValue = rtnValue | selcritSubPop.Status;
                    }

                    if (rtnValue == 0)
                    {
                        for (var meaNdx = 0; meaNdx < dtblMeasRows.Length; meaNdx++)
                        {
                            // The returned string is either a CN or an error message; the test
                            // below tells them apart.
                            var selcritSubPopCn = GetPieceSelcritCn(dtblMeasRows[meaNdx], selcritSubPopArray);

                            // Messages contain letters, so only a CN passes this all-digit test.
                            // The builder required six or more digits, so every accepted CN also
                            // clears this five-digit minimum.
                            if (Regex.IsMatch(selcritSubPopCn, "^[0-9]{5,}$"))
                            {
                                //No selcrit errors so now put SelcritCn in row
                                dtblMeasRows[meaNdx].ClearErrors(); //Errors from previous saving maybe removed
                                dtblMeasRows[meaNdx]["SELCRIT_CN"] = selcritSubPopCn;
                            }
                            else
                            { //Selcrit error therefore is a serious issue and must be fixed
                                // SELCRIT_CN is blanked so that no earlier CN stays on the row,
                                // and the returned message becomes the cell's error text.
                                dtblMeasRows[meaNdx]["SELCRIT_CN"] = string.Empty;// and must be correctly for successful saving
                                dtblMeasRows[meaNdx].SetColumnError("SELCRIT_CN", selcritSubPopCn);
                                rtnValue = rtnValue | 999;
                            }
                        }//for(meaNdx<dtblMeasRows.Length)
                    }//if(rtnValue==0)
                    else
                    {
                        // With a bad criteria set, only the first measurement row is blanked and
                        // marked. rtnValue already holds the nonzero status, so no OR is needed.
                        dtblMeasRows[0]["SELCRIT_CN"] = string.Empty;
                        dtblMeasRows[0].SetColumnError("SELCRIT_CN", "Invalid Sample Design/Selection Criteria.");
                    }
                }//if(dtblMeasRows.Length>0)
            }
            catch (Exception ex)
            {
                Trace.WriteLine(thisMethod + ":" + ex.Message, ToString());
                rtnValue = rtnValue | 999;
            }
            return rtnValue;
        }//SetPieceSelcritCn

        /// <summary>
        /// GetPieceSelcritCn for SMALLDWND and JALVELIN1
        /// JALVELIN2 will not have NULL / invalid SUBPOP_MIN_VALUEs or SUBPOP_MAX_VALUEs
        /// </summary>
        /// <param name="dataRow"></param>
        /// <param name="selcritSubPopArray"></param>
        /// <returns></returns>
        private string GetPieceSelcritCn(DataRow dataRow, ArrayList selcritSubPopArray)
        {
            var retStr = string.Empty;
            var thisMethod = "GetPieceSelcritCn";
            var n = 0;
            var diamMatch = -1; //1 for true; 0 for false
            SelcritSubPop selcritSubPop = null;
            // Uses the same codes as diamMatch: -1 means the entry sets no bound on that measure,
            // 1 means in range and 0 means out of range. Both flags are reset after every entry.
            var lengthMatch = -1;
            var mutuallyExclCount = 0;
            var diameter = 0.0;
            var length = 0.0;

            try
            {
                // An unparsable or empty value leaves 0. A value of 0 or less is then treated as
                // matching any bound, so a piece with no length is classified by its diameter
                // alone.
                double.TryParse(dataRow["DIAMETER"].ToString(), out diameter);
                double.TryParse(dataRow["LENGTH"].ToString(), out length);
                for (n = 0; n < selcritSubPopArray.Count; n++)
                {
                    selcritSubPop = (SelcritSubPop)selcritSubPopArray[n];
                    var minDia = selcritSubPop.DiamSubPopMin;
                    // A bound applies only when both its min and max are above 0. An entry with
                    // min 0 leaves the flag at -1, meaning no bound.
                    if (minDia > 0)
                    {
                        var maxDia = selcritSubPop.DiamSubPopMax;
                        if (maxDia > 0)
                        {
                            if (diameter > 0)
                            {
                                // Both ends are inclusive, so a diameter equal to one entry's max
                                // and another entry's min matches both and is reported as not
                                // mutually exclusive.
                                if (diameter >= minDia & diameter <= maxDia)
                                {
                                    diamMatch = 1;
                                }
                                else
                                {
                                    diamMatch = 0;
                                }
                            }
                            else
                            {
                                diamMatch = 1;
                            }
                        }
                    }
                    var minLgt = selcritSubPop.LgthSubPopMin;
                    if (minLgt > 0)
                    {
                        var maxLgt = selcritSubPop.LgthSubPopMax;
                        if (maxLgt > 0)
                        {
                            if (length > 0)
                            {
                                if (length >= minLgt & length <= maxLgt)
                                {
                                    lengthMatch = 1;
                                }
                                else
                                {
                                    lengthMatch = 0;
                                }
                            }
                            else
                            {
                                lengthMatch = 1;
                            }
                        }
                    }
                    // An entry counts when at least one measure matched and neither failed; with
                    // both flags at -1 it counts for nothing. For example, an entry with diameter
                    // 3–20 and no length bounds, and a piece of diameter 5 and length 2, give (1,
                    // -1), so the entry counts.
                    if ((diamMatch == 1 & lengthMatch == 1) || (diamMatch == 1 & lengthMatch == -1)
                        || (diamMatch == -1 & lengthMatch == 1))
                    {
                        // Every qualifying entry is counted, not just the first, so that
                        // overlapping entries can be detected; retStr keeps the CN of the last
                        // match.
                        mutuallyExclCount = mutuallyExclCount + 1;
                        retStr = selcritSubPop.SelcritCn;
                    }
                    diamMatch = -1;
                    lengthMatch = -1;
                }//while (n<selcritSubPopArray.count)

                // Exactly one match returns its CN. Two or more matches, or none, replace it with
                // a message.
                if (mutuallyExclCount > 1)
                {
                    retStr = "Subpopulations are not mutually exclusive as" + " defined by the Sample Designs *or* are not valid.";
                }
                else if (mutuallyExclCount < 1)
                {
                    retStr = "Cannot match Dia = " + diameter.ToString("F1") + ", Len = " + length.ToString("F1")
                             + " to a Selection Criteria.";
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(thisMethod + ":" + ex.Message, ToString());
                // On an exception the message text is returned instead. It fails the caller's
                // digit test and is stored as the cell error.
                retStr = ex.Message;
            }
            return retStr;
        }//GetPieceSelcritCn

        #endregion Set Selcrit CN for each rawExamSubType

        #region IDispose 

        /// <summary>
        /// Dispose of unmanaged resources.
        /// </summary>
        /// <remarks>
        /// Add classes instances created in this class to be Disposed.
        /// </remarks>
        protected virtual void Dispose(bool disposing)
        {
            // Only the disposing path does any work. Dispose() is the only caller shown, and it
            // always passes true.
            if (disposing)
            {
                DisposeUnmanagedResources();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Skips finalization for this instance, since Dispose has already run.
            GC.SuppressFinalize(this);
        }

        #endregion IDispose 

        #endregion Methods 
    }//class
}
