/*
 * Applies per-table loading rules to rows being built from imported field data. Each rule method
 * takes the destination DataRow, and often the matching source row from the CSV data, then fills
 * derived method and flag columns, moves or clears values, and marks bad data by setting DR_STATUS
 * to "ERROR" with a column error. Each rule method traps its own exceptions, stores the message in
 * errMsg, writes a trace line and returns 999; otherwise it returns 0, except VegMeasIsValid,
 * which returns 1 or 0 as a keep-or-drop filter. The constructor builds the lookup tables that
 * VegMeas reads. Setting records the I_M flag that DnwdyMeas later reads, so a setting row has to
 * pass through Setting before its down woody rows go through DnwdyMeas.
 */
using System;
using System.Diagnostics;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using Microsoft.Win32;
using Oracle.DataAccess.Client;
using Oracle.DataAccess.Types;

namespace RalteNex
{
	/// <summary>
	/// Summary description for BusinessRules.
	/// </summary>
	public class BusinessRules : IDisposable
	{
        /// <summary>
        /// Public table from vegetation layer code to lifeform code, filled in
        /// InitializeStringCollection. StringDictionary lowercases its keys, so lookups ignore
        /// case, and the indexer returns null for a key that is not present.
        /// </summary>
        public StringDictionary sdctVegLayerToLifeformXMap = new StringDictionary();
        /// <summary>
        /// Table from vegetation layer code to height class that VegMeas reads. A layer with no
        /// entry yields null, and VegMeas then calls ToString on it, so an unknown layer ends that
        /// row with 999.
        /// </summary>
        public StringDictionary sdctVegLayerToHeightClassXMap = new StringDictionary();
        /// <summary>
        /// Set by Setting from the row's I_M_FLAG and read by DnwdyMeas. It keeps the value from
        /// the most recent Setting call, and is false until Setting has run.
        /// </summary>
        private bool IM_Flag = false;
        /// <summary>
        /// Species symbol lists, one per region number. VegMeas checks lists 2 to 5 with
        /// StringCollection.Contains, which is an exact, case-sensitive match.
        /// </summary>
        private StringCollection scolVegDiaSpeciesR1 = new StringCollection();
        private StringCollection scolVegDiaSpeciesR2 = new StringCollection();
        private StringCollection scolVegDiaSpeciesR3 = new StringCollection();
        private StringCollection scolVegDiaSpeciesR4 = new StringCollection();
        private StringCollection scolVegDiaSpeciesR5 = new StringCollection();
        private StringCollection scolVegDiaSpeciesR6 = new StringCollection();
        private StringCollection scolVegDiaSpeciesR7 = new StringCollection();
        private StringCollection scolVegDiaSpeciesR8 = new StringCollection();
        private StringCollection scolVegDiaSpeciesR9 = new StringCollection();
        private StringCollection scolVegDiaSpeciesR10 = new StringCollection();
        /// <summary>
        /// Public list of tree class codes, filled once by the constructor through
        /// InitializeStringCollection.
        /// </summary>
        public StringCollection scolTreeClassCodes = new StringCollection();

        private string loaderVersion;
        /// <summary>
        /// Holds the last exception message from any rule method. Plot and Tree also write working
        /// values here, so it only means an error when the method returned 999.
        /// </summary>
        private string errMsg;
        /// <summary>
        /// Scratch fields written by Tree for the current row. Tree later reuses noOfStems to hold
        /// the status letter "S", so the field does not keep the stem count after Tree returns.
        /// </summary>
        private string diameter;
        private string noOfStems;
        private string height;
        /// <summary>
        /// User field lists handed in through the setters. The setters keep the caller's list
        /// object instead of copying it.
        /// </summary>
        ArrayList settingUserField = new ArrayList();
        ArrayList plotUserField = new ArrayList();
        ArrayList treeUserField = new ArrayList();
        ArrayList vegUserField = new ArrayList();

        public BusinessRules()
		{
            // Builds every lookup table before any rule method can run, so VegMeas never sees an
            // empty table.
            InitializeStringCollection();
		}

        private void bix() { }

        #region Property Definitions
        
        public void set_LoaderVersion(string LoaderVersion)
        {
            this.loaderVersion = LoaderVersion;
        }

        /// <summary>
        /// Keeps a reference to the caller's list, so later changes the caller makes to it are
        /// visible here.
        /// </summary>
        public void set_SettingUserField(ArrayList SettingUserField)
        {
            ArrayList theList = new ArrayList();
            this.settingUserField = SettingUserField;
        }

        public void set_PlotUserField(ArrayList PlotUserField)
        {
            ArrayList theList = new ArrayList();
            this.plotUserField = PlotUserField;
        }

        public void set_TreeUserField(ArrayList TreeUserField)
        {
            treeUserField = TreeUserField;
        }

        /// <summary>
        /// Returns the live list held by this instance, not a copy.
        /// </summary>
        public ArrayList get_VegUserField()
        {
            return vegUserField;
        }

        #endregion

        #region Business Rule Methods
        /// <summary>
		/// Business rules for SETTING
		/// </summary>
		/// <param name="newRow">new Dataset row</param>
		/// <param name="dataRow"> CSVDataset row</param>
		/// <returns></returns>
		public int Setting(DataRow newRow, DataRow dataRow)
		{
			string forestProcAdmin = null;
			string plotDesignType;
			char[] pDesignType;
			int retVal = 0;
			char designChar;

			Exception eRules = null;

			char[] zeroChars = {'0'};

			const string methodName = "Setting";

			// assume no errors, clear out any previous error conditions
			retVal = 0;

			try
			{
                // AGENCY is always taken from the source OWNER. FOREST_ADMIN falls back to the
                // source FOREST_PROC only when the destination value is blank.
                newRow["AGENCY"] = dataRow["OWNER"].ToString();
                if (newRow["FOREST_ADMIN"].ToString().Length == 0)
                    newRow["FOREST_ADMIN"] = dataRow["FOREST_PROC"].ToString();
                // The region and forest codes are joined as text. For example, REGION_ADMIN "01"
                // and FOREST_ADMIN "05" give "0105", which matches the blocked list. The row is
                // only marked ERROR; processing continues, and the method still returns 0.
                if (newRow["REGION_ADMIN"].ToString().Length != 0 && newRow["FOREST_ADMIN"].ToString().Length != 0)
                {
                    forestProcAdmin = newRow["REGION_ADMIN"].ToString();
                    forestProcAdmin = forestProcAdmin + newRow["FOREST_ADMIN"].ToString();
                    if (forestProcAdmin == "0105" || forestProcAdmin == "0108" || forestProcAdmin == "0608" || forestProcAdmin == "0620")
                    {
                        newRow["DR_STATUS"] = "ERROR";
                        newRow.SetColumnError("FOREST_ADMIN", "You CANNOT load data for Admin. Unit: " + forestProcAdmin);
                    }
                }
                // Strips leading zeros only: "007" becomes "7", and "000" becomes an empty string.
                if (newRow["FUEL_PHOTO_REFERENCE"].ToString().Length > 0)
                {
                    newRow["FUEL_PHOTO_REFERENCE"] =
                        newRow["FUEL_PHOTO_REFERENCE"].ToString().TrimStart(zeroChars);
                }
                //
                // if measurement date is too far in the future, then it's an error.
                //
                DateTime currentDate = DateTime.Now;
                // MEASUREMENT_DATE is parsed with the current culture. A blank or unparseable
                // value throws, so the method returns 999 and the later columns are left unset on
                // a partly filled row.
                DateTime measurementDate = Convert.ToDateTime(newRow["MEASUREMENT_DATE"].ToString());
                // The cutoff is now plus 30 days, including the current time of day. Any
                // measurement later than that point is flagged.
                DateTime dayAfterTomorrow = currentDate.AddDays(30.0);
                if (measurementDate > dayAfterTomorrow)
                {
                    newRow["DR_STATUS"] = "ERROR";
                    newRow.SetColumnError("MEASUREMENT_DATE", "More than 30 days in the future.");
                }
                // The destination date is replaced with the source date, formatted through
                // DateToOracleDate, so the month abbreviation is in English whatever the machine
                // locale.
                newRow["MEASUREMENT_DATE"] =
                    DateToOracleDate(dataRow["MEASUREMENT_DATE"].ToString());
                // Only the exact text "UseIM" turns the flag on. Every other value, including
                // blank, stores an empty string and clears IM_Flag for the DnwdyMeas calls that
                // follow.
                if (newRow["I_M_FLAG"].ToString() == "UseIM")
                {
                    newRow["I_M_FLAG"] = "Y";
                    IM_Flag = true;
                }
                else
                {
                    newRow["I_M_FLAG"] = "";
                    IM_Flag = false;
                }
                // A blank declination is skipped. The bounds are inclusive, so 45.0 passes and
                // 45.1 is flagged. A non-numeric value throws and returns 999.
                if (newRow["DECLINATION"].ToString().Length > 0)
                {
                    double declination = Convert.ToDouble(newRow["DECLINATION"].ToString());
                    if (declination < -45.0 || declination > 45.0)
                    {
                        newRow["DR_STATUS"] = "ERROR";
                        newRow.SetColumnError("DECLINATION", "Must be between -45.0 degrees and 45.0 degrees.");
                    }
                }
                // These are fixed values written to every setting row.
                newRow["GEOREFERENCE_METHOD"] = "GEODETIC";
                newRow["RECENT_MORTALITY_YEARS"] = "5";
                newRow["DATE_ACCURACY"] = "DAY";
                newRow["RECENT_MORTALITY_YEARS"] = "5";
                newRow["LEVEL_1_ALIAS"] = "STAND";
                newRow["LEVEL_2_ALIAS"] = "PLOT";
                // DR_STYPE must be at least four characters long. Characters 0 to 3 become the
                // tree, vegetation, down woody and surface cover designs, and only the third
                // character is remapped first.
                plotDesignType = dataRow["DR_STYPE"].ToString();
                pDesignType = dataRow["DR_STYPE"].ToString().ToCharArray();
                // '1', '5' and '6' become '2'; '2', '3' and '4' become '1'; any other character is
                // kept. For example, "1332" has '3' at index 2, which becomes '1', giving tree 1,
                // veg 3, down woody 1 and surface cover 2.
                switch (pDesignType[2])
                {
                    case '1':
                        {
                            pDesignType[2] = '2';
                            break;
                        }
                    case '2':
                    case '3':
                        {
                            pDesignType[2] = '1';
                            break;
                        }
                    case '4':
                        {
                            pDesignType[2] = '1';
                            break;
                        }
                    case '5':
                        {
                            pDesignType[2] = '2';
                            break;
                        }
                    case '6':
                        {
                            pDesignType[2] = '2';
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
                // If DR_STYPE has fewer than four characters, indexing throws
                // IndexOutOfRangeException, which the catch turns into 999. Columns already
                // written for this row stay as they are.
                designChar = pDesignType[0];
                newRow["SAMPLE_DESIGN_TREE"] = designChar.ToString();
                designChar = pDesignType[1];
                newRow["SAMPLE_DESIGN_VEG"] = designChar.ToString();
                designChar = pDesignType[2];
                newRow["SAMPLE_DESIGN_DW"] = designChar.ToString();
                designChar = pDesignType[3];
                newRow["SAMPLE_DESIGN_SC"] = designChar.ToString();
                if (newRow["SAMPLE_DESIGN_TREE"].Equals(string.Empty))
                    newRow["SAMPLE_DESIGN_TREE"] = "0";
                if (newRow["SAMPLE_DESIGN_VEG"].Equals(string.Empty))
                    newRow["SAMPLE_DESIGN_VEG"] = "0";
                if (newRow["SAMPLE_DESIGN_DW"].Equals(string.Empty))
                    newRow["SAMPLE_DESIGN_DW"] = "0"; 
                if (newRow["SAMPLE_DESIGN_SC"].Equals(string.Empty))
                    newRow["SAMPLE_DESIGN_SC"] = "0"; 
            }
            catch (Exception exception)
            {
                eRules = exception;
                errMsg = eRules.Message;
                Trace.WriteLine(methodName + ":" + eRules.Message, ToString());
                retVal = 999;
            }
            return retVal;
        }

        /// <summary>
		/// Business rules for SETTING 
		/// </summary>
		/// <param name="newRow">new Dataset row</param>
		/// <returns></returns>
		public int SettingDamage(DataRow newRow)
		{
			int retVal = 0;

			const string methodName = "SettingDamage";

			try
			{
				// if user picked "Multiple Agents", move the info to Effect_Code
				// and Effect_Severity.
				if (newRow["CATEGORY_CODE"].ToString().Equals("99"))
				{
					newRow["EFFECT_CODE"] = newRow["AGENT_CODE"].ToString();
					newRow["EFFECT_SEVERITY"] = newRow["SEVERITY_RATING_CODE"].ToString();

					newRow["CATEGORY_CODE"] = "";
					newRow["AGENT_CODE"] = "";
					newRow["SEVERITY_RATING_CODE"] = "";
				}
			}
			catch (Exception exception)
			{
                errMsg = exception.Message;
                Trace.WriteLine(methodName + ":" + exception.Message, ToString());
				retVal = 999;
			}
			return retVal;
		}

		/// <summary>
		/// Business rules for SPECIES_MGMT_INTEREST.
		/// </summary>
		/// <param name="newRow">new Dataset row</param>
		/// <returns></returns>
		public int SpeciesMgtInterest(DataRow newRow)
		{
			int retVal = 0;

			const string methodName = "SpeciesMgtInterest";

			try
			{
				// Every species management interest row is marked present, whatever its other
				// contents.
				newRow["PRESENCE_FLAG"] = "P";
			}
			catch (Exception exception)
			{
                errMsg = exception.Message;
                Trace.WriteLine(methodName + ":" + exception.Message, ToString());
				retVal = 999;
			}
			return retVal;
		}
        /// <summary>
		/// Business rules for Plot
		/// </summary>
		/// <param name="newRow"> new Dataset row</param>
		/// <param name="dataRow"> CSVDataset row</param>
		/// <returns></returns>
        public int Plot(DataRow newRow, DataRow dataRow, DataRow parentDataRow)
        {
            string s;
            string plotChar;
            int retVal;

            const string methodName = "DataRow";

            retVal = 0;

            try
            {
                newRow["GEOREFERENCE_METHOD"] = "GEODETIC";
                // The stand id is the last four characters of DR_SID, so "ABC12345" gives "2345".
                // An id shorter than four characters makes Substring throw, and the method returns
                // 999.
                s = dataRow["DR_SID"].ToString();
                errMsg = s;
                plotChar = s.Substring(s.Length - 4, 4);
                errMsg = plotChar;
                newRow["LEVEL_1_ID"] = plotChar;
                newRow["LEVEL_1_ALIAS"] = "STAND";

                // The plot id comes straight from the source DR_PID without change.
                newRow["LEVEL_2_ID"] = dataRow["DR_PID"].ToString();
                newRow["LEVEL_2_ALIAS"] = "PLOT";
                // The reference codes are copied from the parent row, so parentDataRow must be
                // supplied and must have these columns.
                newRow["EV_REF_CODE"] = parentDataRow["EV_REF_CODE"].ToString();
                newRow["PV_REF_CODE"] = parentDataRow["PV_REF_CODE"].ToString();
                // Declination is cleared on the plot row, whatever value it held.
                newRow["DECLINATION"] = "";
            }
            catch (Exception exception)
            {
                errMsg = exception.Message;
                Trace.WriteLine(methodName + ":" + exception.Message, ToString());
                retVal = 999;
            }
            return retVal;
        }
        /// <summary>
		/// Business rule for PlotHistory
		/// </summary>
		/// <param name="newRow"> new Dataset row</param>
		/// <param name="dataRow"> CSVDataset row</param>
		/// <returns></returns>
		public int PlotHistory(DataRow newRow, DataRow dataRow)
		{
			string historyYear;
			string historyCode;
			int year;
			int retVal = 0;
			Exception eRules = null;
			char[] zeroChars = {'0'};

            const string methodName = "PlotHistory";

			try
			{
				// check for empty value
				historyCode = dataRow["HISTORY_CODE"].ToString();
				// A blank history code skips the whole rule, so no date check or error is made
				// even when a date is present.
				if(historyCode.Length != 0)
				{
					// Leading zeros are removed from the code, so "0003" becomes "3".
					newRow["HISTORY_CODE"] = historyCode.TrimStart(zeroChars);
					historyYear = dataRow["HISTORY_DATE"].ToString();
					// A code with a blank date is flagged as an error instead of being dropped.
					if(historyYear.Length !=0)
					{
						// The date column holds only a year. Non-numeric text throws
						// FormatException, and the method returns 999.
						year = Int32.Parse(historyYear);
						// The range is inclusive. A year outside 1701 to 2100 leaves HISTORY_DATE
						// untouched and raises no error.
						if(year >= 1701 && year <= 2100)
						{
							// Prefixing "1/1/" gives January 1 of that year whichever day/month
							// order the culture uses. For example, 1701 becomes "01-Jan-1701", and
							// DATE_ACCURACY records that only the year is known.
							historyYear = "1/1/" + historyYear;
							newRow["HISTORY_DATE"] = DateToOracleDate(historyYear);
							if(newRow["HISTORY_DATE"].ToString().Length > 0)
								newRow["DATE_ACCURACY"] = "YEAR";
						}
					}
					else
					{
						newRow["DR_STATUS"] = "ERROR";
						newRow.SetColumnError("HISTORY_DATE", "Date is either invalid or missing!");
					}
				}
			}
			catch(Exception exception)
			{
				eRules = exception;
				errMsg = eRules.Message;
				Trace.WriteLine(methodName + ":" + eRules.Message, ToString());
				retVal = 999;
			}
            return retVal;
        }
        /// <summary>
		/// Create the Plot_Design.Count_Description for all plot records.
		/// </summary>
		/// <param name="newRow"> new Dataset row</param>
		/// <param name="dataRow"> CSVDataset row</param>
		/// <returns></returns>
		public int PlotDesign(DataRow newRow, DataRow dataRow)
		{
			int retVal = 0;

			const string methodName = "PlotDesign";

			try
			{
				// Every plot design row gets one installed and one standard plot. DR_PTYPE is
				// matched exactly and case-sensitively; a type that matches none of the four keeps
				// its existing COUNT_DESCRIPTION.
				newRow["PLOTS_INSTALLED"] = "1";
				newRow["STANDARD_NO_PLOTS"] = "1";
				if (string.Equals(dataRow["DR_PTYPE"].ToString(), "DNWDY_DESIGN"))
				{
					newRow["COUNT_DESCRIPTION"] = "(d.1) down woody plot v1.7";
				}
				else if (string.Equals(dataRow["DR_PTYPE"].ToString(), "SURCOV_DESIGN"))
				{
					newRow["COUNT_DESCRIPTION"] = "(s.1) surf cov plot v1.7";
				}
				else if (string.Equals(dataRow["DR_PTYPE"].ToString(), "VEGCOV_DESIGN"))
				{
					newRow["COUNT_DESCRIPTION"] = "(v.1) veg comp plot v1.7";
				}
				else if (string.Equals(dataRow["DR_PTYPE"].ToString(), "TREE_DESIGN"))
				{
					newRow["COUNT_DESCRIPTION"] = "(t.1) tree plot v1.7";
				}
			}

			catch (Exception exception)
			{
                errMsg = exception.Message;
                Trace.WriteLine(methodName + ":" + exception.Message, ToString());
				retVal = 999;
			}
			return retVal;
		}
        /// <summary>
		/// Business rules for Tree
		/// </summary>
		/// <param name="newRow"> new Dataset row</param>
		/// <param name="dataRow"> CSVDataset row</param>
		/// <returns></returns>
		public int Tree(DataRow newRow, DataRow dataRow)
		{
			string age;
            string tallyTreeFlag;
            string siteGrowth;
			string liveDead;
			float tHeight;
			int retVal = 0;

			const string methodName = "Tree";

			try
			{
				// These values are read from the source row and kept in instance fields for this
				// call.
				age = dataRow["AGE"].ToString();
				diameter = dataRow["DIAMETER"].ToString();
				noOfStems = dataRow["NO_OF_STEMS"].ToString();
				height = dataRow["HEIGHT"].ToString();

				//if BLANK then set to zero
				if(noOfStems.Length == 0)
					noOfStems = "0";

				// Rules for AGE_METHOD when both age and diameter are present: diameter above 3
				// with no stems gives "DM"; any other numeric case gives "TM". For example,
				// diameter 5.2 with blank stems (treated as "0") gives DM; diameter 5 with 3
				// stems, or diameter 2, gives TM. Non-numeric diameter or stems throws and returns
				// 999.
				if ((age.Length > 0) && (diameter.Length > 0))
				{
					if ((Double.Parse(diameter) > 3) && (Int32.Parse(noOfStems) <= 0))
						newRow["AGE_METHOD"] = "DM";    //AGE_METHOD is DM
					else if ((Double.Parse(diameter) <= 3) || (Int32.Parse(noOfStems) >= 1))
						newRow["AGE_METHOD"] = "TM";    //AGE_METHOD is TM
				}
				else if ((age.Length > 0) && (diameter.Length == 0) && (height.Length > 0))
				{
					// With age and height but no diameter, only heights strictly between 0 and 4.5
					// give "TM". A height of 4.5 or more leaves AGE_METHOD unset, because the next
					// branch is not reached.
					tHeight = Convert.ToSingle(height);
					if ((0 < tHeight) && (tHeight < 4.5f))
						newRow["AGE_METHOD"] = "TM";    //AGE_METHOD is TM
				}
				else if ((age.Length > 0) && (diameter.Length == 0))
				{
					// Age with no diameter and no height defaults to "TM".
					newRow["AGE_METHOD"] = "TM";    //AGE_METHOD is TM
				}
				// Each measurement method and definition column is set only when its measured
				// value is present in the destination row.
				if(newRow["CROWN_BASE_HEIGHT"].ToString().Length > 0)
				{
					newRow["CROWN_BASE_HEIGHT_METHOD"] = "M";   //CROWN_BASE_HEIGHT_METHOD = "M";
					newRow["CROWN_BASE_HEIGHT_DEFINITION"] = "U";   //CROWN_BASE_HEIGHT_DEFINITION = "U";
				}
				if (newRow["CROWN_RATIO"].ToString().Length > 0)
				{
					newRow["CROWN_RATIO_METHOD"] = "E";   //CROWN_RATIO_METHOD = "E";
					newRow["CROWN_RATIO_DEFINITION"] = "U";   //CROWN_RATIO_DEFINITION = "U";
				}
				if (newRow["CROWN_WIDTH"].ToString().Length > 0)
				{
					newRow["CROWN_WIDTH_METHOD"] = "EA";   //CROWN_WIDTH_METHOD = "EA";
				}
				if(newRow["DIAMETER"].ToString().Length > 0)
				{
					newRow["DIAMETER_METHOD"] = "M";    //DIAMETER_METHOD = "M";

                    // The tally count comes from the destination NO_OF_STEMS, not from the
                    // defaulted field above, so a blank count stays blank here. The noOfStems
                    // field is reused to hold the status letter "S" for the comparison below.
                    tallyTreeFlag = newRow["NO_OF_STEMS"].ToString();
                    noOfStems = "S";
                    string liveDeadFlag;
                    liveDeadFlag = newRow["TREE_STATUS"].ToString();
                    liveDeadFlag = liveDeadFlag.Trim();
                    noOfStems = noOfStems.Trim();
                    //we need to know if the tree is a tally tree or not...
                    if (String.Compare(liveDeadFlag, noOfStems) == 0)
                    {
                        // Any positive stem count gives a diameter height of "0.0" whatever the
                        // status. A non-integer count makes Convert.ToInt32 throw, and the method
                        // returns 999.
                        if (tallyTreeFlag.Length > 0 && Convert.ToInt32(tallyTreeFlag) > 0)
                        {
                            if (tallyTreeFlag.Length > 0)
                                newRow["DIAMETER_HEIGHT"] = "0.0";
                        }
                        else
                        {
                            // Status "S" with no positive stem count gives a diameter height of
                            // "1".
                            newRow["DIAMETER_HEIGHT"] = "1";
                        }
                    }
                    else
                    {
                        if (tallyTreeFlag.Length > 0 && Convert.ToInt32(tallyTreeFlag) > 0)
                        {
                            if (tallyTreeFlag.Length > 0)
                                newRow["DIAMETER_HEIGHT"] = "0.0";
                        }
                        else
                        {
                            // Every other status with no positive stem count gives a diameter
                            // height of "4.5".
                            newRow["DIAMETER_HEIGHT"] = "4.5";
                        }
                    }
					
				}
                else
                {
                    // With no diameter, the diameter height is blanked.
                    newRow["DIAMETER_HEIGHT"] = "";
                }
				if(newRow["HEIGHT"].ToString().Length > 0)
				{
					newRow["HEIGHT_METHOD"] = "M";  //HEIGHT_METHOD = "M";
				}
				if(newRow["HEIGHT_GROWTH"].ToString().Length > 0)
				{
					newRow["HEIGHT_GROWTH_METHOD"] = "M";   //HEIGHT_GROWTH_METHOD = "M";
				}
				// Lifeform is set to "TR" for every tree row, whatever value it held.
				newRow["LIFEFORM_CODE"] = "TR"; //Always "TR".
				if(newRow["RADIAL_GROWTH"].ToString().Length > 0)
				{
					newRow["RADIAL_GROWTH_METHOD"] = "M";   //RADIAL_GROWTH_METHOD = "M";
				}
				if(newRow["RADIAL_GROWTH_2"].ToString().Length > 0)
				{
					newRow["RADIAL_GROWTH_METHOD_2"] = "M"; //RADIAL_GROWTH_METHOD_2 = "M";
				}
				// This check runs before the dead-tree branch moves LOG_DECAY_CLASS. A status "D"
				// tree with class "1" therefore gets RECENT_MORTALITY_FLAG "Y" and then
				// SNAG_DECAY_CLASS "1".
				if(newRow["LOG_DECAY_CLASS"].ToString().Equals("1"))
				{
					newRow["RECENT_MORTALITY_FLAG"] = "Y";
				}
				// Status is matched exactly. X and Y also set DOWN_FLAG; S maps to dead; any other
				// status leaves LIVE_DEAD unchanged.
				liveDead = newRow["TREE_STATUS"].ToString();
				errMsg = liveDead;

				if (liveDead.Equals("X"))	//Cut tree data
				{
                    newRow["DOWN_FLAG"] = "Y";    //Set Down_Flag = "Y";
					newRow["LIVE_DEAD"] = "D";    //Set Live_Dead = "D";
				}
				else if (liveDead.Equals("Y"))
				{
					newRow["DOWN_FLAG"] = "Y";    //Set Down_Flag = "Y";
					newRow["LIVE_DEAD"] = "L";    //Set Live_Dead = "L";
				}
				else if (liveDead.Equals("L"))	//Live Tree
					newRow["LIVE_DEAD"] = "L";	  //Set Live_Dead = "L";
				else if (liveDead.Equals("D"))	//Dead Tree
				{
					newRow["LIVE_DEAD"] = "D";              //Set Live_Dead = "D";
					// For a dead tree, the decay class is moved from the log column to the snag
					// column, and the log column is cleared.
					newRow["SNAG_DECAY_CLASS"] = newRow["LOG_DECAY_CLASS"].ToString();
					newRow["LOG_DECAY_CLASS"] = "";
				}
				else if (liveDead.Equals("S"))	//Salvaged Tree
					newRow["LIVE_DEAD"] = "D";              //Set Live_Dead = "D";
					
                // SITE_GROWTH comes from the source row. "B" sets both flags; "F" also marks the
                // tree off plot and clears its per-acre and basal area equivalents.
                siteGrowth = dataRow["SITE_GROWTH"].ToString();

				if (siteGrowth.Equals("B"))
				{
					newRow["GROWTH_SAMPLE_TREE_FLAG"] = "Y";
					newRow["SITE_TREE_FLAG"] = "Y";
				}
				else if (siteGrowth.Equals("G"))
				{
					newRow["GROWTH_SAMPLE_TREE_FLAG"] = "Y";
				}
				else if (siteGrowth.Equals("S"))
				{
					newRow["SITE_TREE_FLAG"] = "Y";
				}
				else if (siteGrowth.Equals("F"))
				{
					newRow["SITE_TREE_FLAG"] = "Y";
					newRow["OFF_PLOT_FLAG"] = "Y";
					newRow["TPA_EQUIV"] = "";
					newRow["BASAL_AREA_EQUIV"] = "";
				}
				// A usage of "NO" is stored as blank.
				if(newRow["TREE_USAGE"].ToString().Equals("NO"))
					newRow["TREE_USAGE"] = "";
			}
            catch (Exception exception)
            {
                errMsg = exception.Message;
                Trace.WriteLine(methodName + ":" + exception.Message, ToString());
                retVal = 999;
            }
			return retVal;
		}
        
        /// <summary>
        /// Business rules for TreeDamage
        /// </summary>
        /// <param name="newRow"> new Dataset row</param>
        /// <param name="treeRow"> tree Dataset row</param>
        /// <returns></returns>
        public int TreeDamage(DataRow newRow, DataRow treeRow)
        {
            Exception exception = null;
            int retVal = 0;

            const string methodName = "TreeDamage";

            try
            {
                // if user picked "Multiple Agents", move the info to Tree_Damage.Effect_Code
                // and Tree_Damage.Effect_Severity.
                if (newRow["CATEGORY_CODE"].ToString().Equals("99"))
                {
                    if (newRow["AGENT_CODE"].ToString().Equals("001"))
                    {
                        treeRow["HEIGHT_TO_BREAK"] = treeRow["HEIGHT"].ToString();
                        if (!treeRow["HEIGHT_TO_BREAK"].Equals(string.Empty))
                            treeRow["HEIGHT_TO_BREAK_METHOD"] = "M";    //M
                    }
                    newRow["EFFECT_CODE"] = newRow["AGENT_CODE"].ToString();
                    newRow["EFFECT_SEVERITY"] = newRow["SEVERITY_RATING_CODE"].ToString();

                    newRow["CATEGORY_CODE"] = "";
                    newRow["AGENT_CODE"] = "";
                    newRow["SEVERITY_RATING_CODE"] = "";
                }
            }
            catch (Exception exception1)
            {
                exception = exception1;
                errMsg = exception.Message;
                Trace.WriteLine(methodName + ":" + exception.Message, ToString());
                retVal = 999;
            }
            return retVal;
        }
        
        /// <summary>
		/// Business rules for Veg Measurment's Valid Status for filtering based on DR_STYPE
		/// </summary>
		/// <param name="newRow"> new Dataset row</param>
		/// <returns></returns>
        public int VegMeasIsValid(DataRow newRow)
        {
            int retVal = 0;
            const string methodName = "VegMeasIsValid";

            try
            {
                string lifeformCode;
                string speciesSymbol;
                string coverPercent;

                // Returns 1 to keep the row and 0 to drop it. A DR_STYPE matching none of the
                // three types returns 0. The length test runs before Double.Parse, so a blank
                // cover is not parsed, but non-numeric cover returns 999. A cover of "0" drops the
                // row.
                if (newRow["DR_STYPE"].ToString().Equals("COVER_BY_LIFEFORM"))
                {
                    coverPercent = newRow["COVER_PERCENT"].ToString();
                    if ((newRow["COVER_PERCENT"].ToString().Length > 0) &&
                        (Double.Parse(newRow["COVER_PERCENT"].ToString()) > 0))
                        retVal = 1;  
                    else
                        retVal = 0;  
                }
                else if (newRow["DR_STYPE"].ToString().Equals("COVER_BY_SPECIES_LAYER"))
                {
                    // Species layer rows additionally need a species symbol.
                    speciesSymbol = newRow["SPECIES_SYMBOL"].ToString();
                    if ((newRow["SPECIES_SYMBOL"].ToString().Length > 0) &&
                        (newRow["COVER_PERCENT"].ToString().Length > 0) &&
                        (Double.Parse(newRow["COVER_PERCENT"].ToString()) > 0))
                        retVal = 1; 
                    else
                        retVal = 0; 
                }
                else if (newRow["DR_STYPE"].ToString().Equals("COVER_BY_SPECIES"))
                {
                    // Species rows need a lifeform code, a species symbol and a positive cover.
                    lifeformCode = newRow["LIFEFORM_CODE"].ToString();
                    if ((newRow["LIFEFORM_CODE"].ToString().Length > 0) &&
                        (newRow["SPECIES_SYMBOL"].ToString().Length > 0) &&
                        (newRow["COVER_PERCENT"].ToString().Length > 0) &&
                        (Double.Parse(newRow["COVER_PERCENT"].ToString()) > 0))
                        retVal = 1; 
                    else
                        retVal = 0; 
                }
            }
            catch (Exception exception)
            {
                errMsg = exception.Message;
                Trace.WriteLine(methodName + ":" + exception.Message, ToString());
                retVal = 999;
            }
            return retVal;
        }
        /// <summary>
		/// Business rules for Veg Measurment
		/// </summary>
		/// <param name="newRow"> new Dataset row</param>
		/// <param name="dataRow"> CSVDataset row</param>
		/// <returns></returns>
		public int VegMeas(DataRow newRow, DataRow dataRow, string procRegion, ArrayList arlVegUserFields)
        {
            string dataCode;
            string userDescPair;
            string foundCode;
            string foundDesc;
            int retVal = 0;
            Exception exception = null;

            const string methodName = "VegMeas";

            try
            {
                // Method columns are filled only when the matching value is present.
                if (newRow["AGE"].ToString().Length > 0)
                {
                    newRow["AGE_METHOD"] = "DE";    //DE
                }
                if (newRow["COVER_PERCENT"].ToString().Length > 0)
                {
                    newRow["COVER_METHOD"] = "E";
                }
                if (newRow["LAYER"].ToString().Length > 0)
                {
                    // The presence test reads the destination LAYER, but the lookup key comes from
                    // the source LAYER. For example, "OV" gives "TT", and "SL" maps to itself. A
                    // key missing from the table gives null, and the method returns 999.
                    newRow["HEIGHT_CLASS"] = sdctVegLayerToHeightClassXMap[dataRow["LAYER"].ToString()].ToString();
                }
                if (newRow["DATA_CODE_2"].ToString().Length > 0)
                {
                    dataCode = newRow["DATA_CODE_2"].ToString();
                    foundDesc = string.Empty;
                    // Each user field entry holds a one-character code at index 0 and its
                    // description from index 2 onward. For example, "A:xyz" gives code "A" and
                    // description "xyz". Only single-character DATA_CODE_2 values can match. A
                    // one-character entry makes Substring(2) throw, and the method returns 999.
                    if (arlVegUserFields.Count > 0)
                    {
                        int userFieldCount = arlVegUserFields.Count;

                        for (int i = 0; i < userFieldCount; i++)
                        {
                            userDescPair = arlVegUserFields[i].ToString();
                            foundCode = userDescPair.Substring(0, 1);
                            foundDesc = userDescPair.Substring(2);
                            if (foundCode == dataCode)
                                break;
                            // Clearing after each non-matching entry ensures that a miss on the
                            // last entry leaves no stale description behind.
                            foundDesc = string.Empty;
                        }
                    }
                    // When nothing matches, or the matching entry has an empty description, the
                    // generic "CSE USER FIELD" label is used.
                    if (foundDesc != "")
                        newRow["DATA_CODE_2_DEFINITION"] = foundDesc;
                    else
                        newRow["DATA_CODE_2_DEFINITION"] = "CSE USER FIELD";
                }
                // Diameter height defaults to "4.5". In regions "02" to "05", a species found in
                // that region's list gets "0.0"; any other region keeps "4.5". A null procRegion
                // throws, and the method returns 999.
                if (newRow["DIAMETER"].ToString().Length > 0)
                {
                    newRow["DIAMETER_METHOD"] = "E";
                    newRow["DIAMETER_HEIGHT"] = "4.5";
                    if (procRegion.Equals("02"))
                    {
                        if (scolVegDiaSpeciesR2.Contains(newRow["SPECIES_SYMBOL"].ToString()))
                        {
                            newRow["DIAMETER_HEIGHT"] = "0.0";
                        }
                    }
                    else if (procRegion.Equals("03"))
                    {
                        if (scolVegDiaSpeciesR3.Contains(newRow["SPECIES_SYMBOL"].ToString()))
                        {
                            newRow["DIAMETER_HEIGHT"] = "0.0";
                        }
                    }
                    else if (procRegion.Equals("04"))
                    {
                        if (scolVegDiaSpeciesR4.Contains(newRow["SPECIES_SYMBOL"].ToString()))
                        {
                            newRow["DIAMETER_HEIGHT"] = "0.0";
                        }
                    }
                    else if (procRegion.Equals("05"))
                    {
                        if (scolVegDiaSpeciesR5.Contains(newRow["SPECIES_SYMBOL"].ToString()))
                        {
                            newRow["DIAMETER_HEIGHT"] = "0.0";
                        }
                    }
                }
                else
                {
                    // With no diameter, both the diameter height and the method are blanked.
                    newRow["DIAMETER_HEIGHT"] = "";
                    newRow["DIAMETER_METHOD"] = "";
                }
            }
            catch (Exception exception1)
            {
                exception = exception1;
                errMsg = exception.Message;
                Trace.WriteLine(methodName + ":" + exception.Message, ToString());
                // retVal is still 0 when the catch runs, so the result is 999.
                retVal = retVal | 999;
            }
            return retVal;
        }
        /// <summary>
		/// Business rules for SurfaceCover Measurement
		/// </summary>
		/// <param name="newRow"> new Dataset row</param>
		/// <param name="dataRow"> CSVDataset row</param>
		/// <returns></returns>
        public int SfcMeas(DataRow newRow, DataRow dataRow)
        {
            int retVal = 0;

            const string methodName = "SfcMeas";

            try
            {
                // Unlike VegMeas, this rule reads cover from the source row.
                if (dataRow["COVER_PERCENT"].ToString().Length > 0)
                {
                    newRow["COVER_METHOD"] = "E";
                }
            }
            catch (Exception exception)
            {
                errMsg = exception.Message;
                Trace.WriteLine(methodName + ":" + exception.Message, ToString());
                retVal = 999;
            }
            return retVal;
        }
        /// <summary>
		/// Business rules for DownedWoody Measurement
		/// </summary>
		/// <param name="newRow"> new Dataset row</param>
		/// <param name="dataRow"> CSVDataset row</param>
		/// <returns></returns>
        public int DnwdyMeas(DataRow newRow, DataRow dataRow)
        {
            int retVal = 0;

            const string methodName = "DnwdyMeas";

            try
            {
                if (dataRow["PIECE_DIAMETER"].ToString().Length > 0)
                {
                    newRow["DIAMETER_METHOD"] = "E";
                }
                // Uses the flag left by the most recent Setting call. When that setting did not
                // use the I_M flag, both litter columns are blanked.
                if (IM_Flag == false)
                {
                    newRow["LITTER_1"] = "";
                    newRow["LITTER_2"] = "";
                }
            }
            catch (Exception exception)
            {
                errMsg = exception.Message;
                Trace.WriteLine(methodName + ":" + exception.Message, ToString());
                retVal = 999;
            }
            return retVal;
        }
        /// <summary>
        /// Business rules for WitnessTree
        /// </summary>
        /// <param name="newRow"> new Dataset row</param>
        /// <param name="witnessTreeRow"> CSVDataset row</param>
        /// <returns></returns>
        public int WitnessTree(DataRow newRow, DataRow witnessTreeRow)
        {
            int retVal = 0;

            const string methodName = "WitnessTree";

            try
            {
                // DBH_DRC is matched exactly. Any other value leaves DIAMETER_HEIGHT unchanged.
                // The numeric values are converted to the column's type when they are stored.
                if (witnessTreeRow["DBH_DRC"].ToString() == "DBH")
                {
                    newRow["DIAMETER_HEIGHT"] = 4.5;
                }
                if (witnessTreeRow["DBH_DRC"].ToString() == "DRC")
                {
                    newRow["DIAMETER_HEIGHT"] = 0;
                }
                if (newRow["DIAMETER"].ToString().Length > 0)
                {
                    newRow["DIAMETER_METHOD"] = "M";
                }
            }
            catch (Exception exception)
            {
                errMsg = exception.Message;
                Trace.WriteLine(methodName + ":" + exception.Message, ToString());
                retVal = 999;
            }
            return retVal;
        }
		#endregion

        /// <summary>
        /// Fills the tables from fixed lists and always returns 0. StringDictionary.Add throws on a
        /// duplicate key after lowercasing, so any new layer key must be unique ignoring case.
        /// </summary>
        private int InitializeStringCollection()
        {
            scolTreeClassCodes.Clear();
            scolTreeClassCodes.Add("D");
            scolTreeClassCodes.Add("H");
            scolTreeClassCodes.Add("S");
            scolTreeClassCodes.Add("U");
            scolTreeClassCodes.Add("AC");
            scolTreeClassCodes.Add("DE");
            scolTreeClassCodes.Add("GS");
            scolTreeClassCodes.Add("RF");
            scolTreeClassCodes.Add("RN");
            scolTreeClassCodes.Add("SV");
            scolTreeClassCodes.Add("UA");
            scolTreeClassCodes.Add("US");
            scolTreeClassCodes.Add("WS");
            scolTreeClassCodes.Add("LG");

            sdctVegLayerToLifeformXMap.Clear();
            string emptyString = "";
            // The empty key maps to empty, so a blank layer looks up to "" instead of null.
            sdctVegLayerToLifeformXMap.Add(emptyString, emptyString);
            sdctVegLayerToLifeformXMap.Add("OV", "TR");
            sdctVegLayerToLifeformXMap.Add("RE", "TR");
            sdctVegLayerToLifeformXMap.Add("SL", "SH");
            sdctVegLayerToLifeformXMap.Add("SM", "SH");
            sdctVegLayerToLifeformXMap.Add("ST", "SH");
            sdctVegLayerToLifeformXMap.Add("TAL", "AL");
            sdctVegLayerToLifeformXMap.Add("TFU", "FU");
            sdctVegLayerToLifeformXMap.Add("TLC", "LC");
            sdctVegLayerToLifeformXMap.Add("TLI", "LI");
            sdctVegLayerToLifeformXMap.Add("TNP", "NP");
            sdctVegLayerToLifeformXMap.Add("TOF", "FB");
            sdctVegLayerToLifeformXMap.Add("TOG", "GR");
            sdctVegLayerToLifeformXMap.Add("TOH", "HB");
            sdctVegLayerToLifeformXMap.Add("TOS", "SH");
            sdctVegLayerToLifeformXMap.Add("TOT", "TR");
            sdctVegLayerToLifeformXMap.Add("TOV", "TR");
            sdctVegLayerToLifeformXMap.Add("TSA", "TR");
            sdctVegLayerToLifeformXMap.Add("TSS", "SS");
            sdctVegLayerToLifeformXMap.Add("TUN", "UN");
            sdctVegLayerToLifeformXMap.Add("TV", "");
            sdctVegLayerToLifeformXMap.Add("TVI", "VI");
            sdctVegLayerToLifeformXMap.Add("TVP", "VP");
            
            sdctVegLayerToHeightClassXMap.Clear();
            string emptyStr = "";
            sdctVegLayerToHeightClassXMap.Add(emptyStr, emptyStr);
            // OV and TOV map to "TT"; RE and TSA map to "TS"; SL, SM and ST map to themselves; all
            // other listed layers map to "".
            sdctVegLayerToHeightClassXMap.Add("OV", "TT");
            sdctVegLayerToHeightClassXMap.Add("RE", "TS");
            string slKey = "SL";
            sdctVegLayerToHeightClassXMap.Add(slKey, slKey);
            string smKey = "SM";
            sdctVegLayerToHeightClassXMap.Add(smKey, smKey);
            string stKey = "ST";
            sdctVegLayerToHeightClassXMap.Add(stKey, stKey);
            sdctVegLayerToHeightClassXMap.Add("TAL", "");
            sdctVegLayerToHeightClassXMap.Add("TFU", "");
            sdctVegLayerToHeightClassXMap.Add("TLC", "");
            sdctVegLayerToHeightClassXMap.Add("TLI", "");
            sdctVegLayerToHeightClassXMap.Add("TNP", "");
            sdctVegLayerToHeightClassXMap.Add("TOF", "");
            sdctVegLayerToHeightClassXMap.Add("TOG", "");
            sdctVegLayerToHeightClassXMap.Add("TOH", "");
            sdctVegLayerToHeightClassXMap.Add("TOS", "");
            sdctVegLayerToHeightClassXMap.Add("TOT", "");
            sdctVegLayerToHeightClassXMap.Add("TOV", "TT");
            sdctVegLayerToHeightClassXMap.Add("TSA", "TS");
            sdctVegLayerToHeightClassXMap.Add("TSS", "");
            sdctVegLayerToHeightClassXMap.Add("TUN", "");
            sdctVegLayerToHeightClassXMap.Add("TV", "");
            sdctVegLayerToHeightClassXMap.Add("TVI", "");
            sdctVegLayerToHeightClassXMap.Add("TVP", "");

            // Lists 1 and 6 to 10 each hold a single empty entry.
            scolVegDiaSpeciesR1.Clear();
            scolVegDiaSpeciesR1.Add("");

            scolVegDiaSpeciesR2.Clear();
            // In region "02", VegMeas gives these species a diameter height of "0.0" instead of
            // "4.5". The same pattern holds for the region 3, 4 and 5 lists below.
            scolVegDiaSpeciesR2.Add("ACGL");
            scolVegDiaSpeciesR2.Add("ACGR3");
            scolVegDiaSpeciesR2.Add("ACNE2");
            scolVegDiaSpeciesR2.Add("CELTI");
            scolVegDiaSpeciesR2.Add("CEIN7");
            scolVegDiaSpeciesR2.Add("CELE3");
            scolVegDiaSpeciesR2.Add("CEMO2");
            scolVegDiaSpeciesR2.Add("CEMOP");
            scolVegDiaSpeciesR2.Add("CUAR");
            scolVegDiaSpeciesR2.Add("FRAXI");
            scolVegDiaSpeciesR2.Add("FRPE");
            scolVegDiaSpeciesR2.Add("JUCO11");
            scolVegDiaSpeciesR2.Add("JUCO6");
            scolVegDiaSpeciesR2.Add("JUDE2");
            scolVegDiaSpeciesR2.Add("JUMO");
            scolVegDiaSpeciesR2.Add("JUOC");
            scolVegDiaSpeciesR2.Add("JUOS");
            scolVegDiaSpeciesR2.Add("JUPI");
            scolVegDiaSpeciesR2.Add("JUSC2");
            scolVegDiaSpeciesR2.Add("JUVI");
            scolVegDiaSpeciesR2.Add("PIAR5");
            scolVegDiaSpeciesR2.Add("PIDI3");
            scolVegDiaSpeciesR2.Add("PIED");
            scolVegDiaSpeciesR2.Add("PIMO");
            scolVegDiaSpeciesR2.Add("PLWR2");
            scolVegDiaSpeciesR2.Add("PROSO");
            scolVegDiaSpeciesR2.Add("QUAR");
            scolVegDiaSpeciesR2.Add("QUEM");
            scolVegDiaSpeciesR2.Add("QUGA");
            scolVegDiaSpeciesR2.Add("QUGR3");
            scolVegDiaSpeciesR2.Add("QUHY");
            scolVegDiaSpeciesR2.Add("QUERC");
            scolVegDiaSpeciesR2.Add("QUMA2");
            scolVegDiaSpeciesR2.Add("QUOB");
            scolVegDiaSpeciesR2.Add("QUPA4");
            scolVegDiaSpeciesR2.Add("RONE");
            scolVegDiaSpeciesR2.Add("SALIX");
            scolVegDiaSpeciesR2.Add("TAMAR2");
            scolVegDiaSpeciesR2.Add("TARA");

            scolVegDiaSpeciesR3.Clear();
            scolVegDiaSpeciesR3.Add("ACGL");
            scolVegDiaSpeciesR3.Add("ACGR3");
            scolVegDiaSpeciesR3.Add("ACNE2");
            scolVegDiaSpeciesR3.Add("ALINT");
            scolVegDiaSpeciesR3.Add("ALOB2");
            scolVegDiaSpeciesR3.Add("ARAR2");
            scolVegDiaSpeciesR3.Add("ARXA80");
            scolVegDiaSpeciesR3.Add("ARPR");
            scolVegDiaSpeciesR3.Add("CELAR");
            scolVegDiaSpeciesR3.Add("CEIN7");
            scolVegDiaSpeciesR3.Add("CELE3");
            scolVegDiaSpeciesR3.Add("CEMO2");
            scolVegDiaSpeciesR3.Add("CEMOP");
            scolVegDiaSpeciesR3.Add("COSE16");
            scolVegDiaSpeciesR3.Add("COSES");
            scolVegDiaSpeciesR3.Add("CUAR");
            scolVegDiaSpeciesR3.Add("FRGO");
            scolVegDiaSpeciesR3.Add("FRVE2");
            scolVegDiaSpeciesR3.Add("JUMA");
            scolVegDiaSpeciesR3.Add("JUCO11");
            scolVegDiaSpeciesR3.Add("JUCO6");
            scolVegDiaSpeciesR3.Add("JUDE2");
            scolVegDiaSpeciesR3.Add("JUNIP");
            scolVegDiaSpeciesR3.Add("JUMO");
            scolVegDiaSpeciesR3.Add("JUOS");
            scolVegDiaSpeciesR3.Add("JUPI");
            scolVegDiaSpeciesR3.Add("JUSC2");
            scolVegDiaSpeciesR3.Add("PIDI3");
            scolVegDiaSpeciesR3.Add("PIED");
            scolVegDiaSpeciesR3.Add("PIMO");
            scolVegDiaSpeciesR3.Add("PLWR2");
            scolVegDiaSpeciesR3.Add("PROSO");
            scolVegDiaSpeciesR3.Add("QUAR");
            scolVegDiaSpeciesR3.Add("QUCH2");
            scolVegDiaSpeciesR3.Add("QUERC");
            scolVegDiaSpeciesR3.Add("QUEM");
            scolVegDiaSpeciesR3.Add("QUGA");
            scolVegDiaSpeciesR3.Add("QUGR3");
            scolVegDiaSpeciesR3.Add("QUHY");
            scolVegDiaSpeciesR3.Add("QUOB");
            scolVegDiaSpeciesR3.Add("QUPA4");
            scolVegDiaSpeciesR3.Add("QURU4");
            scolVegDiaSpeciesR3.Add("QUTO2");
            scolVegDiaSpeciesR3.Add("QUTU2");
            scolVegDiaSpeciesR3.Add("RONE");
            scolVegDiaSpeciesR3.Add("SALIX");
            scolVegDiaSpeciesR3.Add("SAAM2");
            scolVegDiaSpeciesR3.Add("SABE2");
            scolVegDiaSpeciesR3.Add("SABO");
            scolVegDiaSpeciesR3.Add("SAEX");
            scolVegDiaSpeciesR3.Add("SAGL");
            scolVegDiaSpeciesR3.Add("SAGO");
            scolVegDiaSpeciesR3.Add("SALUL");
            scolVegDiaSpeciesR3.Add("SALA6");
            scolVegDiaSpeciesR3.Add("SALI");
            scolVegDiaSpeciesR3.Add("SALUC");
            scolVegDiaSpeciesR3.Add("SAMO2");
            scolVegDiaSpeciesR3.Add("SAPL2");
            scolVegDiaSpeciesR3.Add("SASC");
            scolVegDiaSpeciesR3.Add("SATA");
            scolVegDiaSpeciesR3.Add("TAMAR2");
            scolVegDiaSpeciesR3.Add("VACAP");

            scolVegDiaSpeciesR4.Clear();
            scolVegDiaSpeciesR4.Add("ACGL");
            scolVegDiaSpeciesR4.Add("ACGR3");
            scolVegDiaSpeciesR4.Add("ACNE2");
            scolVegDiaSpeciesR4.Add("ACRU");
            scolVegDiaSpeciesR4.Add("BEPA");
            scolVegDiaSpeciesR4.Add("CELE3");
            scolVegDiaSpeciesR4.Add("CEMO2");
            scolVegDiaSpeciesR4.Add("JUCO6");
            scolVegDiaSpeciesR4.Add("JUCOM2");
            scolVegDiaSpeciesR4.Add("JUMO");
            scolVegDiaSpeciesR4.Add("JUOC");
            scolVegDiaSpeciesR4.Add("JUOS");
            scolVegDiaSpeciesR4.Add("JUSC2");
            scolVegDiaSpeciesR4.Add("PIED");
            scolVegDiaSpeciesR4.Add("PIMO");
            scolVegDiaSpeciesR4.Add("QUGA");
            scolVegDiaSpeciesR4.Add("SABO");
            scolVegDiaSpeciesR4.Add("SALIX");

            scolVegDiaSpeciesR5.Clear();
            scolVegDiaSpeciesR5.Add("CUBA");
            scolVegDiaSpeciesR5.Add("CUFO2");
            scolVegDiaSpeciesR5.Add("CUPRE");
            scolVegDiaSpeciesR5.Add("CUMA");
            scolVegDiaSpeciesR5.Add("JUOC");
            scolVegDiaSpeciesR5.Add("JUOS");
            scolVegDiaSpeciesR5.Add("PIMO");

            scolVegDiaSpeciesR6.Clear();
            scolVegDiaSpeciesR6.Add("");

            scolVegDiaSpeciesR7.Clear();
            scolVegDiaSpeciesR7.Add("");

            scolVegDiaSpeciesR8.Clear();
            scolVegDiaSpeciesR8.Add("");

            scolVegDiaSpeciesR9.Clear();
            scolVegDiaSpeciesR9.Add("");

            scolVegDiaSpeciesR10.Clear();
            scolVegDiaSpeciesR10.Add("");

            return 0;
        }

        /// <summary>
		/// Convert a string to a date string
		/// </summary>
		/// <param name="dateString"></param>
		/// <returns></returns>
		static private string DateToOracleDate(string dateString)
		{
			DateTime tmp;

			// Parses with the current culture and throws FormatException on bad input, which
			// reaches the caller's catch and becomes 999.
			tmp = DateTime.Parse(dateString);
			// The invariant culture gives a two-digit day, a three-letter English month and a
			// four-digit year, separated by hyphens.
			return tmp.ToString("dd-MMM-yyyy", DateTimeFormatInfo.InvariantInfo);
		}

		#region reserved
		/// <summary>
		/// Holds no resources; this is the hook a subclass would override to release its own.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
		}
		public void Dispose()
		{
			// Tells the garbage collector that no finalizer run is needed after explicit disposal.
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion    
	}
}
