/*
 * Applies field-record mapping rules to ADO.NET DataRow objects: each public method takes a target
 * row (newRow) and, for most, a source row (dataRow), then fills derived columns such as method
 * codes, flags, aliases and reformatted dates. Lookup tables for vegetation layers and per-region
 * species are built once in the constructor and read by the row methods. Every public rule method
 * catches its own exceptions, stores the exception text in Message, writes it to
 * System.Diagnostics.Trace, and returns 999; otherwise it returns 0 (VegMeasIsValid also returns
 * 1). Setting writes the instance field IM_Flag, which DnwdyMeas reads later, so for a stand
 * Setting has to run before its down-woody rows. Any column written to newRow before an exception
 * stays written.
 */
using System;
using System.Data;
using System.Collections.Specialized;

namespace RalteNex
{
	/// <summary>
	/// Holds the lookup tables and the per-table transform methods; it has no unmanaged resources,
	/// so the IDisposable members only touch finalization.
	/// </summary>
	public class BusinessRules :IDisposable
	{

		/// <summary>
		/// Maps a vegetation layer code to a lifeform code. StringDictionary lowercases its keys,
		/// so a lookup of "ov" finds the "OV" entry; the empty key maps to an empty value.
		/// </summary>
		public StringDictionary sdctVegLayerToLifeformXMap;
		/// <summary>
		/// Maps a vegetation layer code to a height class, read by VegMeas. For a key that is not
		/// present the indexer returns null, and VegMeas's chained ToString then throws, so that
		/// row comes back as 999.
		/// </summary>
		public StringDictionary sdctVegLayerToHeightClassXMap;

		/// <summary>
		/// Fourteen tree class codes, filled by InitializeStringCollection.
		/// </summary>
		public StringCollection scolTreeClassCodes;

		/// <summary>
		/// One species-symbol list per region number. VegMeas consults lists 2 to 5, which decide
		/// when a diameter is taken at ground level; lists 1 and 6 to 10 each hold only an empty
		/// string.
		/// </summary>
		StringCollection scolVegDiaSpeciesR1;
		StringCollection scolVegDiaSpeciesR2;
		StringCollection scolVegDiaSpeciesR3;
		StringCollection scolVegDiaSpeciesR4;
		StringCollection scolVegDiaSpeciesR5;
		StringCollection scolVegDiaSpeciesR6;
		StringCollection scolVegDiaSpeciesR7;
		StringCollection scolVegDiaSpeciesR8;
		StringCollection scolVegDiaSpeciesR9;
		StringCollection scolVegDiaSpeciesR10;

		/// <summary>
		/// Set by Setting from the I_M_FLAG column and read by DnwdyMeas. It starts false, so
		/// litter columns are cleared until a Setting row with "UseIM" has been processed on this
		/// instance.
		/// </summary>
		bool IM_Flag = false;

		/// <summary>
		/// Stored by set_LoaderVersion.
		/// </summary>
		string loaderVersion;

		/// <summary>
		/// Instance-level scratch strings. Plot and Tree overwrite Signature, and Tree reuses
		/// Message and strType while computing AGE_METHOD. Message also receives the exception text
		/// in every catch block, so after a call it holds either the last error or Tree's leftover
		/// diameter text.
		/// </summary>
		string Signature;
		string strType;
		string Message;

		/// <summary>
		/// All collections have to be allocated before InitializeStringCollection runs, because it
		/// calls Clear and Add on each one.
		/// </summary>
		public BusinessRules()
		{
			this.sdctVegLayerToLifeformXMap = new StringDictionary();
			this.sdctVegLayerToHeightClassXMap = new StringDictionary();

			this.scolVegDiaSpeciesR1 = new StringCollection();
			this.scolVegDiaSpeciesR2 = new StringCollection();
			this.scolVegDiaSpeciesR3 = new StringCollection();
			this.scolVegDiaSpeciesR4 = new StringCollection();
			this.scolVegDiaSpeciesR5 = new StringCollection();
			this.scolVegDiaSpeciesR6 = new StringCollection();
			this.scolVegDiaSpeciesR7 = new StringCollection();
			this.scolVegDiaSpeciesR8 = new StringCollection();
			this.scolVegDiaSpeciesR9 = new StringCollection();
			this.scolVegDiaSpeciesR10 = new StringCollection();

			scolTreeClassCodes = new StringCollection();

			this.InitializeStringCollection();
		}

		/// <summary>
		/// Only stores the value; no rule method reads it.
		/// </summary>
		public void set_LoaderVersion(string LoaderVersion)
		{
			this.loaderVersion = LoaderVersion;
		}

        /// <summary>
        /// Marks every row it receives as present ("P"). It returns 999 only if the row has no
        /// PRESENCE_FLAG column or the value is rejected.
        /// </summary>
        public int SpeciesMgtInterest(DataRow newRow)
        {
            int nResult = 0;
            string sMethodName = "SpeciesMgtInterest";

            try
            {
                newRow["PRESENCE_FLAG"] = "P";
            }
            catch (Exception e)
            {
                this.Message = e.Message;
                System.Diagnostics.Trace.WriteLine(sMethodName + ":" + e.Message, this.ToString());
                nResult = 999;
            }

            return nResult;
        }

        /// <summary>
        /// Unlike the other rule methods, 1 here means the row is valid and 0 means it is invalid.
        /// 999 still signals an exception, for example a COVER_PERCENT that double.Parse cannot
        /// read.
        /// </summary>
        public int VegMeasIsValid(DataRow newRow)
        {
            int nResult;
            string sMethodName = "VegMeasIsValid";

            nResult = 0;

            try
            {
                // Each known DR_STYPE needs its own set of non-blank columns plus a cover above
                // zero. For example, COVER_BY_SPECIES_LAYER with SPECIES_SYMBOL "ABC" and
                // COVER_PERCENT "12.5" returns 1, while the same row with COVER_PERCENT "0"
                // returns 0. Any other DR_STYPE falls through and returns 0.
                if (newRow["DR_STYPE"].ToString().Equals("COVER_BY_LIFEFORM"))
                {
                    //Validate for a non-blank value
                    if (newRow["COVER_PERCENT"].ToString().Length > 0)
                        if(double.Parse(newRow["COVER_PERCENT"].ToString()) > 0)
                        {
                            return 1;
                        }
                        else
                        {
                            return 0;
                        }
                    else
                        return 0;
                }
                else if (newRow["DR_STYPE"].ToString().Equals("COVER_BY_SPECIES_LAYER"))
                {
                    //Validate for a non-blank value
                    if((newRow["SPECIES_SYMBOL"].ToString().Length > 0) && (newRow["COVER_PERCENT"].ToString().Length > 0))
                        if (double.Parse(newRow["COVER_PERCENT"].ToString()) > 0)
                        {
                            return 1;
                        }
                        else
                        {
                            return 0;
                        }
                    else
                        return 0;
                }
                else if (newRow["DR_STYPE"].ToString().Equals("COVER_BY_SPECIES"))
                {
                    //Validate for a non-blank value
                    if((newRow["LIFEFORM_CODE"].ToString().Length > 0) && (newRow["SPECIES_SYMBOL"].ToString().Length > 0) && (newRow["COVER_PERCENT"].ToString().Length > 0))
                        if (double.Parse(newRow["COVER_PERCENT"].ToString()) > 0)
                        {
                            return 1;
                        }
                        else
                        {
                            return 0;
                        }
                    else
                        return 0;
                }
            }
            catch (Exception e)
            {
                this.Message = e.Message;
                System.Diagnostics.Trace.WriteLine(sMethodName + ":" + e.Message, this.ToString());
                // The exception path skips the early returns and ends at the shared return below
                // with 999.
                nResult = 999;
            }

            return nResult;
        }

        /// <summary>
        /// Fills the method and definition columns of a vegetation measurement row from which
        /// values are present. procRegion picks the species list that controls DIAMETER_HEIGHT.
        /// </summary>
        public int VegMeas(DataRow newRow, DataRow dataRow, string procRegion)
        {
            int nResult = 0;
            string sMethodName = "VegMeas";

            try
            {
                // Age, cover and diameter each get their method code only when the measured value
                // itself is non-blank.
                if (newRow["AGE"].ToString().Length > 0)
                {
                    newRow["AGE_METHOD"] = "DE";
                }

                if (newRow["COVER_PERCENT"].ToString().Length > 0)
                {
                    newRow["COVER_METHOD"] = "E";
                }

                if (newRow["LAYER"].ToString().Length > 0)
                {
                    // The lookup key comes from the source row's LAYER. For example, "OV" gives
                    // "TT", "RE" gives "TS", and "SL" maps to itself.
                    newRow["HEIGHT_CLASS"] = sdctVegLayerToHeightClassXMap[dataRow["LAYER"].ToString()].ToString();
                }


                if (newRow["DATA_CODE_2"].ToString().Length > 0)
                {
                    // Any non-blank second data code is labelled as a user field.
                    newRow["DATA_CODE_2_DEFINITION"] = "CSE USER FIELD";
                }

                // Starts from the default breast height of 4.5, which the region lists below can
                // override.
                if (newRow["DIAMETER"].ToString().Length > 0)
                {
                    newRow["DIAMETER_METHOD"] = "E";
                    newRow["DIAMETER_HEIGHT"] = "4.5";

                    // Only regions "02" to "05" are checked, and the comparison is ordinal and
                    // exact. For example, region "03" with species "JUMO" gives "0.0", and region
                    // "06" keeps "4.5" whatever the species.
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
                    // With no diameter, both dependent columns are cleared so that no leftover
                    // values remain.
                    newRow["DIAMETER_HEIGHT"] = "";
                    newRow["DIAMETER_METHOD"] = "";
                }
            }
            catch (Exception e)
            {
                this.Message = e.Message;
                System.Diagnostics.Trace.WriteLine(sMethodName + ":" + e.Message, this.ToString());
                nResult = 999;
            }

            return nResult;
        }

		/// <summary>
		/// Sets the surface cover method to estimated when the source row has a cover value.
		/// Otherwise COVER_METHOD is left as it was.
		/// </summary>
		public int SfcMeas(DataRow newRow, DataRow dataRow)
        {
            int nResult = 0;
			string sMethodName = "SfcMeas";

			try {
                if (dataRow["COVER_PERCENT"].ToString().Length > 0)
                {
					newRow["COVER_METHOD"] = "E";
				}
			}
            catch (Exception e) 
            {
                this.Message = e.Message;
                System.Diagnostics.Trace.WriteLine(sMethodName + ":" + e.Message, this.ToString()); 
 				nResult = 999; 
			}

			return nResult;

		}

		/// <summary>
		/// Marks the piece diameter method as estimated when a diameter exists, and clears litter
		/// depths unless Setting last saw the I&amp;M flag.
		/// </summary>
		public int DnwdyMeas(DataRow newRow, DataRow dataRow) 
        {

            int nResult = 0;
			string sMethodName = "DnwdyMeas";
			
            try 
            {
                if (dataRow["PIECE_DIAMETER"].ToString().Length > 0)
                {
					newRow["DIAMETER_METHOD"] = "E";
				}

				// Depends on the IM_Flag value set by the most recent Setting call on this
				// instance, so the order of calls matters.
				if (IM_Flag == false)
                {
					newRow["LITTER_1"] = "";
					newRow["LITTER_2"] = "";
				}
			}
            catch (Exception e) 
            {
                this.Message = e.Message;
                System.Diagnostics.Trace.WriteLine(sMethodName + ":" + e.Message, this.ToString()); 
 				nResult = 999; 
			}

			return nResult;

		}

		/// <summary>
		/// Copies a history code with its leading zeros removed, and turns a year-only history date
		/// into a formatted first-of-year date.
		/// </summary>
		public int PlotHistory(DataRow newRow, DataRow dataRow) 
        {

            int nResult = 0;
			string sMethodName = "PlotHistory";

			// Only the character '0' is trimmed, and only from the start of the value.
			char[] charToTrimAny = {'0'};

			try 
            {
                string tempString = dataRow["HISTORY_CODE"].ToString();
                if (tempString.Length != 0)
                {
                    // For example, "0012" becomes "12", and "000" becomes an empty string.
                    newRow["HISTORY_CODE"] = tempString.TrimStart(charToTrimAny);

					tempString = dataRow["HISTORY_DATE"].ToString();
                    if (tempString.Length != 0)
                    {
						// Only whole numbers from 1701 to 2100 inclusive are accepted; other
						// numbers leave HISTORY_DATE unchanged. Non-numeric text such as
						// "1/5/1995" makes Int32.Parse throw, so the method returns 999.
						if ((1701 <= Int32.Parse(tempString) && Int32.Parse(tempString) <= 2100)) 
                        {
							// For example, "1995" becomes "1/1/1995", which DateToOracleDate turns
							// into "01-Jan-1995", and the accuracy is then set to YEAR.
							tempString = "1/1/" + tempString;
							newRow["HISTORY_DATE"] = DateToOracleDate(tempString);
							if (newRow["HISTORY_DATE"].ToString().Length > 0) 
							{
								newRow["DATE_ACCURACY"] = "YEAR";
							}
						} // Accept only year. Else ignore.
					} 
					else 
					{
						// A history code without a date flags the row as an error and attaches the
						// message to the HISTORY_DATE column. A blank code skips all of this.
						newRow["DR_STATUS"] = "ERROR";
						newRow.SetColumnError("HISTORY_DATE", "Date is either invalid or missing!");
					}
				}
			}
            catch (Exception e) 
            {
                this.Message = e.Message;
                System.Diagnostics.Trace.WriteLine(sMethodName + ":" + e.Message, this.ToString()); 

 				nResult = 999; 
			}

			return nResult;
		}

		/// <summary>
		/// Writes fixed plot counts and picks a count description from the design type. A DR_PTYPE
		/// outside the four listed values leaves COUNT_DESCRIPTION untouched.
		/// </summary>
		public int PlotDesign(DataRow newRow, DataRow dataRow) 
        {
            int nResult = 0;
			string sMethodName = "PlotDesign";

			try {
				// Setting 'PLOTS_INSTALLED' as '1'
				newRow["PLOTS_INSTALLED"] = "1";
				newRow["STANDARD_NO_PLOTS"] = "1";
				if (string.Equals(dataRow["DR_PTYPE"].ToString(), "DNWDY_DESIGN")) {
					newRow["COUNT_DESCRIPTION"] = "(d.1) down woody plot v1.7";
				} else if (string.Equals(dataRow["DR_PTYPE"].ToString(), "SURCOV_DESIGN")) {
					newRow["COUNT_DESCRIPTION"] = "(s.1) surf cov plot v1.7";
				} else if (string.Equals(dataRow["DR_PTYPE"].ToString(), "VEGCOV_DESIGN")) {
					newRow["COUNT_DESCRIPTION"] = "(v.1) veg comp plot v1.7";
				} else if (string.Equals(dataRow["DR_PTYPE"].ToString(), "TREE_DESIGN")) {
					newRow["COUNT_DESCRIPTION"] = "(t.1) tree plot v1.7";
				}
			}
            catch (Exception e) 
            {
                this.Message = e.Message;

                System.Diagnostics.Trace.WriteLine(sMethodName + ":" + e.Message, this.ToString()); 
 				nResult = 999; 
			}

			return nResult;
		}


        /// <summary>
        /// Maps a stand-level setting row: it copies the owner and region, validates the
        /// measurement date and declination, records the I&amp;M flag for later calls, and splits
        /// the four-character sampling design code into per-protocol design columns.
        /// </summary>
        public int Setting(DataRow newRow, DataRow dataRow)
        {
            int nResult = 0;
            string sMethodName = "Setting";


            System.Exception exLast = null;
            string sSamplingType;
            char[] chDesignCodes;
            char chDesignType;
            char[] charToTrimAny = null;
            double declinationValue;
            DateTime measurementDate;
            DateTime currentDateTime;
            DateTime lastDateAllowed;


            try
            {

                // AGENCY is always overwritten, but FOREST_ADMIN is filled from the source only
                // when it is still blank.
                newRow["AGENCY"] = dataRow["OWNER"].ToString(); //agency
                if (newRow["FOREST_ADMIN"].ToString().Length == 0)
                {
                    newRow["FOREST_ADMIN"] = dataRow["FOREST_PROC"].ToString(); //current admin region
                }

                if (newRow["FUEL_PHOTO_REFERENCE"].ToString().Length > 0)
                {
                    // Removing leading zeroes
                    charToTrimAny = new char[1];
                    charToTrimAny[0] = '0';
                    // For example, "007" becomes "7", and "000" becomes an empty string.
                    newRow["FUEL_PHOTO_REFERENCE"] = newRow["FUEL_PHOTO_REFERENCE"].ToString().TrimStart(charToTrimAny);
                }

                // The target row's date is parsed with the current culture. A blank or unreadable
                // value throws here, so none of the later columns are set and the method returns
                // 999.
                measurementDate = DateTime.Parse(newRow["MEASUREMENT_DATE"].ToString());
                currentDateTime = System.DateTime.Now;
                // The cutoff is 30 days after the current local time. For example, if it runs on
                // the 1st, a date on the 5th of the next month is flagged as an error, but the row
                // is still processed.
                lastDateAllowed = currentDateTime.AddDays((double)30);

                //'# STANDDATE VALIDATION #

                if ((measurementDate > lastDateAllowed))
                {
                    newRow["DR_STATUS"] = "ERROR";
                    newRow.SetColumnError("MEASUREMENT_DATE", "More than 30 days in the future.");
                }

                // The stored date is re-read from the source row and formatted as dd-MMM-yyyy,
                // replacing the value validated above.
                newRow["MEASUREMENT_DATE"] = DateToOracleDate(dataRow["MEASUREMENT_DATE"].ToString());

                // Only the exact text "UseIM" turns the flag on; any other value, including "Y",
                // clears both the column and IM_Flag.
                if (newRow["I_M_FLAG"].ToString() == "UseIM")
                {
                    newRow["I_M_FLAG"] = "Y";
                    this.IM_Flag = true;

                }
                else
                {
                    newRow["I_M_FLAG"] = "";
                    this.IM_Flag = false;
                }


                //# DECLINATION VALIDATION #

                if (newRow["DECLINATION"].ToString().Length > 0)
                {
                    declinationValue = Convert.ToDouble(newRow["DECLINATION"].ToString());
                    if ((declinationValue < -45.0 || declinationValue > 45.0))
                    {
                        newRow["DR_STATUS"] = "ERROR";
                        newRow.SetColumnError("DECLINATION", "Must be between -45.0 degrees and 45.0 degrees.");

                    }
                }
                // Constant defaults for every setting row. RECENT_MORTALITY_YEARS is written again
                // below with the same value.
                newRow["GEOREFERENCE_METHOD"] = "GEODETIC";
                newRow["RECENT_MORTALITY_YEARS"] = "5";


                //setting date_accuracy and recent_mortality_years
                newRow["DATE_ACCURACY"] = "DAY";

                newRow["RECENT_MORTALITY_YEARS"] = "5";
                newRow["LEVEL_1_ALIAS"] = "STAND";
                newRow["LEVEL_2_ALIAS"] = "PLOT";

                sSamplingType = dataRow["DR_STYPE"].ToString();
                // DR_STYPE has to have at least four characters; a shorter value makes the
                // indexing below throw, so the method returns 999.
                chDesignCodes = dataRow["DR_STYPE"].ToString().ToCharArray();
                chDesignType = chDesignCodes[2];


                // Swaps the down-woody design digit: '1' becomes '2', and '2' or '3' become '1';
                // '0' and any other character stay as they are. For example, "2110" becomes
                // "2120", so SAMPLE_DESIGN_DW is "2".
                if (chDesignType != '0')
                {
                    if (chDesignType == '1')
                    {
                        chDesignCodes[2] = '2';
                    }
                    else if (chDesignType == '2' || chDesignType == '3')
                    {
                        chDesignCodes[2] = '1';
                    }
                }

                // Positions 0 to 3 in turn feed the tree, vegetation, down-woody and surface-cover
                // design columns.
                newRow["SAMPLE_DESIGN_TREE"] = System.Convert.ToChar(chDesignCodes[0]).ToString();
                newRow["SAMPLE_DESIGN_VEG"] = System.Convert.ToChar(chDesignCodes[1]).ToString();
                newRow["SAMPLE_DESIGN_DW"] = System.Convert.ToChar(chDesignCodes[2]).ToString();
                newRow["SAMPLE_DESIGN_SC"] = System.Convert.ToChar(chDesignCodes[3]).ToString();

                if (newRow["SAMPLE_DESIGN_TREE"] == string.Empty)
                {
                    newRow["SAMPLE_DESIGN_TREE"] = "0";
                }

                if (newRow["SAMPLE_DESIGN_VEG"] == string.Empty)
                {
                    newRow["SAMPLE_DESIGN_VEG"] = "0";
                }

                if (newRow["SAMPLE_DESIGN_DW"] == string.Empty)
                {
                    newRow["SAMPLE_DESIGN_DW"] = "0";
                }

                if (newRow["SAMPLE_DESIGN_SC"] == string.Empty)
                {
                    newRow["SAMPLE_DESIGN_SC"] = "0";
                }
                

            }
            catch (Exception ex)
            {
                // Setting keeps the caught exception in a local before copying its text, but
                // otherwise reports it the same way as the other methods.
                exLast = ex;

                this.Message = exLast.Message;

                System.Diagnostics.Trace.WriteLine(sMethodName + ":" + exLast.Message, this.ToString());
                nResult = 999;
            }

            return nResult;

        }


		/// <summary>
		/// For the catch-all category "99", moves the agent and severity values into the effect
		/// columns and blanks the original three columns. Other categories are left unchanged.
		/// </summary>
		public int SettingDamage(DataRow newRow) 
        {

            int nResult = 0;
			string sMethodName = "SettingDamage";

			try 
            {
                if (newRow["CATEGORY_CODE"].ToString().Equals("99"))
                {
                    newRow["EFFECT_CODE"] = newRow["AGENT_CODE"].ToString();
                    newRow["EFFECT_SEVERITY"] = newRow["SEVERITY_RATING_CODE"].ToString();

                    // Set the old column as empty
                    newRow["CATEGORY_CODE"] = "";
                    newRow["AGENT_CODE"] = "";
                    newRow["SEVERITY_RATING_CODE"] = "";
                }
            }
            catch (Exception e) 
            {
                this.Message = e.Message;
                System.Diagnostics.Trace.WriteLine(sMethodName + ":" + e.Message, this.ToString());
 				nResult = 999; 
			}

			return nResult;

		}

        /// <summary>
        /// Derives plot-level identifiers: the stand ID comes from the end of the row SID, the plot
        /// ID is copied, and the reference codes come from the parent row.
        /// </summary>
        public int Plot(DataRow newRow, DataRow dataRow, DataRow parentDataRow) 
        {
            string tempString;
            string tempString2;
            int nResult = 0;
            // Trace output for this method is labelled "DataRow".
            string sMethodName = "DataRow";

            try
            {
                newRow["GEOREFERENCE_METHOD"] = "GEODETIC";

                // Setting 'LEVEL_1_ID'  - id of parent stand (Stand ID part of the row SID. It'll be a 4 digit number)
                tempString2 = dataRow["DR_SID"].ToString();
                this.Signature = tempString2;
                // Takes the last four characters of DR_SID, so "AB0123" gives "0123". A SID
                // shorter than four characters throws, and the method returns 999.
                tempString = this.Signature.Substring((tempString2.Length - 4), 4);
                this.Signature = tempString;
                newRow["LEVEL_1_ID"] = tempString;
                newRow["LEVEL_1_ALIAS"] = "STAND";

                // Setting 'LEVEL_2_ID' - id of parent plot (plot_id)
                newRow["LEVEL_2_ID"] = dataRow["DR_PID"].ToString();
                newRow["LEVEL_2_ALIAS"] = "PLOT";

                // Setting 'EV_REF_CODE'
                newRow["EV_REF_CODE"] = parentDataRow["EV_REF_CODE"].ToString();
                // Setting 'PV_REF_CODE'
                newRow["PV_REF_CODE"] = parentDataRow["PV_REF_CODE"].ToString();

                // Declination is always blanked on plot rows.
                newRow["DECLINATION"] = "";

            }
            catch (Exception e) 
            {
                this.Message = e.Message;
                System.Diagnostics.Trace.WriteLine(sMethodName + ":" + e.Message, this.ToString());
 				nResult = 999; 
			}

			return nResult;
		}

		/// <summary>
		/// Like SettingDamage, but it also writes to the related tree row: agent "001" under
		/// category "99" copies the tree's HEIGHT into HEIGHT_TO_BREAK.
		/// </summary>
		public int TreeDamage(DataRow newRow, DataRow treeRow) {

            int nResult = 0;
            string sMethodName = "TreeDamage";


			try {
				if (newRow["CATEGORY_CODE"].ToString().Equals("99")) {
					if (newRow["AGENT_CODE"].ToString().Equals("001")) {
						treeRow["HEIGHT_TO_BREAK"] = treeRow["HEIGHT"].ToString();
						// The break-height method is set only when a height was actually copied.
						if (!treeRow["HEIGHT_TO_BREAK"].Equals(string.Empty)) {
							treeRow["HEIGHT_TO_BREAK_METHOD"] = "M";
						}
					}

					// The move and clear below run for every category-"99" row, whatever the agent
					// code.
					newRow["EFFECT_CODE"] = newRow["AGENT_CODE"].ToString();
					newRow["EFFECT_SEVERITY"] = newRow["SEVERITY_RATING_CODE"].ToString();

					// Set the old column as empty
					newRow["CATEGORY_CODE"] = "";
					newRow["AGENT_CODE"] = "";
					newRow["SEVERITY_RATING_CODE"] = "";
				}
			}
			catch (Exception e) {
				this.Message = e.Message;
				System.Diagnostics.Trace.WriteLine(sMethodName + ":" + e.Message, this.ToString()); nResult = 999; }

			return nResult;

		}

        /// <summary>
        /// Maps one tree row. It chooses age, diameter, crown and growth method codes, diameter
        /// height, the live/dead and down flags from the status, and the site and growth-sample
        /// flags from the source row's SITE_GROWTH.
        /// </summary>
        public int Tree(DataRow newRow, DataRow dataRow)
        {
            string tempString;
            string tempString2;
            string tempString3;
            string tempString4;
            string StrtempString4 = null;
            int nResult = 0;
            string sMethodName = "Tree";

            try
            {
                // Calculating AGE_METHOD
                this.Signature = dataRow["AGE"].ToString();

                // The age and diameter are read from the source row into the shared fields
                // Signature and Message. The method-code columns below are chosen from the target
                // row's values instead.
                this.Message = dataRow["DIAMETER"].ToString();
                
                tempString4 = dataRow["NO_OF_STEMS"].ToString();
                this.strType = tempString4;
                // A blank stem count is treated as "0", so it counts as no stems in the age test.
                if (tempString4.Length == 0)
                {
                    this.strType = "0";
                }


                if (this.Signature.Length > 0 && this.Message.Length > 0)
                {
                    // For example, a diameter of "5" with no stems gives "DM"; a diameter of "2",
                    // or "5" with 2 stems, gives "TM". If either AGE or DIAMETER is blank,
                    // AGE_METHOD is left as it was.
                    if ((double.Parse(this.Message) > 3) && (Convert.ToInt32(this.strType) <= 0))
                    {
                        newRow["AGE_METHOD"] = "DM";
                    }
                    else
                    {
                        if ((double.Parse(this.Message) <= 3) || (Convert.ToInt32(this.strType) >= 1))
                        {
                            newRow["AGE_METHOD"] = "TM";
                        }
                    }
                }


                // Crown base height and crown ratio each get fixed method and definition codes
                // only when a value exists.
                if (newRow["CROWN_BASE_HEIGHT"].ToString().Length > 0)
                {
                    newRow["CROWN_BASE_HEIGHT_METHOD"] = "M";
                    newRow["CROWN_BASE_HEIGHT_DEFINITION"] = "U";
                }

                if (newRow["CROWN_RATIO"].ToString().Length > 0)
                {
                    newRow["CROWN_RATIO_METHOD"] = "E";
                    newRow["CROWN_RATIO_DEFINITION"] = "U";
                }

                tempString2 = newRow["CROWN_WIDTH"].ToString();
                if (tempString2.Length > 0)
                {
                    newRow["CROWN_WIDTH_METHOD"] = "EA";
                }
                

                tempString3 = newRow["DIAMETER"].ToString();
                if (tempString3.Length > 0)
                {
                    newRow["DIAMETER_METHOD"] = "M";

                    StrtempString4 = newRow["NO_OF_STEMS"].ToString();
                    tempString4 = "S";

                    // Status "S" and every other status differ only when there is no positive stem
                    // count: "S" gets a diameter height of "1", and the others get "4.5". A
                    // positive stem count gives "0.0" in both cases. A non-numeric stem count
                    // throws, so the method returns 999.
                    if (string.Compare(newRow["TREE_STATUS"].ToString().Trim(), tempString4.Trim()) == 0)
                    {
                        if (StrtempString4.Length > 0 && Convert.ToInt32(StrtempString4) > 0)
                        {
                            if (StrtempString4.Length > 0)
                            {
                                newRow["DIAMETER_HEIGHT"] = "0.0";
                            }
                        }
                        else
                        {
                            newRow["DIAMETER_HEIGHT"] = "1";
                        }
                    }
                    else
                    {
                        if (StrtempString4.Length > 0 && Convert.ToInt32(StrtempString4) > 0)
                        {
                            if (StrtempString4.Length > 0)
                            {
                                newRow["DIAMETER_HEIGHT"] = "0.0";
                            }
                        }
                        else
                        {
                            newRow["DIAMETER_HEIGHT"] = "4.5";
                        }
                    }
                }
                else
                {
                    // With no diameter, the diameter height is cleared, but DIAMETER_METHOD is
                    // left as it was.
                    newRow["DIAMETER_HEIGHT"] = "";
                }

                // Setting 'HEIGHT_METHOD'
                tempString = newRow["HEIGHT"].ToString();
                if (tempString.Length > 0)
                {
                    newRow["HEIGHT_METHOD"] = "M";
                }

                // Setting 'HEIGHT_GROWTH_METHOD'
                tempString = newRow["HEIGHT_GROWTH"].ToString();
                if (tempString.Length > 0)
                {
                    newRow["HEIGHT_GROWTH_METHOD"] = "M";
                }

                // Setting 'LIFEFORM_CODE'
                newRow["LIFEFORM_CODE"] = "TR";

                // Setting 'RADIAL_GROWTH_METHOD'
                tempString = newRow["RADIAL_GROWTH"].ToString();
                if (tempString.Length > 0)
                {
                    newRow["RADIAL_GROWTH_METHOD"] = "M";
                }

                // Setting 'RADIAL_GROWTH_METHOD_2'
                tempString = newRow["RADIAL_GROWTH_2"].ToString();
                if (tempString.Length > 0)
                {
                    newRow["RADIAL_GROWTH_METHOD_2"] = "M";
                }

                // RECENT_MORTALITY_FLAG

                if (newRow["LOG_DECAY_CLASS"].ToString().Equals("1"))
                {
                    // A log decay class of exactly "1" marks recent mortality; other classes leave
                    // the flag unchanged.
                    newRow["RECENT_MORTALITY_FLAG"] = "Y";
                }

                // Maps the status codes: X is down and dead, Y is down and live, L is live, D is
                // dead, and S is dead. Any other status leaves LIVE_DEAD and DOWN_FLAG untouched.
                tempString = newRow["TREE_STATUS"].ToString();
                this.Signature = tempString;
                if (tempString.Equals("X"))
                {
                    newRow["DOWN_FLAG"] = "Y";
                    newRow["LIVE_DEAD"] = "D";
                }
                else if (this.Signature.Equals("Y"))
                {
                    newRow["DOWN_FLAG"] = "Y";
                    newRow["LIVE_DEAD"] = "L";
                }
                else if (this.Signature.Equals("L"))
                {
                    newRow["LIVE_DEAD"] = "L";
                }
                else if (this.Signature.Equals("D"))
                {
                    // For a dead standing tree, the decay class moves from the log column to the
                    // snag column, leaving the log column empty.
                    newRow["LIVE_DEAD"] = "D";
                    // Copy LOG_DECAY_CLASS into SNAG_DECAY_CLASS as part of mapping
                    newRow["SNAG_DECAY_CLASS"] = newRow["LOG_DECAY_CLASS"].ToString();
                    newRow["LOG_DECAY_CLASS"] = "";
                }
                else if (this.Signature.Equals("S"))
                {
                    newRow["LIVE_DEAD"] = "D";
                }

                // B sets both the growth-sample and site flags, G only the growth-sample flag, S
                // only the site flag, and F the site and off-plot flags.
                tempString = dataRow["SITE_GROWTH"].ToString();
                this.Signature = tempString;
                if (tempString.Equals("B"))
                {
                    newRow["GROWTH_SAMPLE_TREE_FLAG"] = "Y";
                    newRow["SITE_TREE_FLAG"] = "Y";
                }
                else if (this.Signature.Equals("G"))
                {
                    newRow["GROWTH_SAMPLE_TREE_FLAG"] = "Y";
                }
                else if (this.Signature.Equals("S"))
                {
                    newRow["SITE_TREE_FLAG"] = "Y";
                }
                else if (this.Signature.Equals("F"))
                {
                    // An off-plot site tree has its per-acre and basal-area expansion columns
                    // cleared.
                    newRow["SITE_TREE_FLAG"] = "Y";
                    newRow["OFF_PLOT_FLAG"] = "Y";
                    newRow["TPA_EQUIV"] = "";
                    newRow["BASAL_AREA_EQUIV"] = "";
                }

                // The literal "NO" is stored as blank; every other usage value is kept.
                if (newRow["TREE_USAGE"].ToString().Equals("NO"))
                {
                    newRow["TREE_USAGE"] = "";
                }

            }
            catch (Exception e)
            {
                this.Message = e.Message;
                System.Diagnostics.Trace.WriteLine(sMethodName + ":" + e.Message, this.ToString());
                nResult = 999;
            }

            return nResult;

        }

        /// <summary>
        /// Sets a witness tree's diameter height from its measurement point (4.5 for DBH, null for
        /// DRC; other values leave it unchanged), and marks a present diameter as measured.
        /// </summary>
        public int WitnessTree(DataRow newRow, DataRow witnessTreeRow)
        {

            int nResult = 0;
            string sMethodName = "WitnessTree";

            try
            {
                if ((Convert.ToString(witnessTreeRow["DBH_DRC"]) == "DBH"))
                {
                    newRow["DIAMETER_HEIGHT"] = 4.5;
                }

                if ((Convert.ToString(witnessTreeRow["DBH_DRC"]) == "DRC"))
                {
                    newRow["DIAMETER_HEIGHT"] = null;
                }

                if ((newRow["DIAMETER"].ToString()).Length > 0)
                {
                    newRow["DIAMETER_METHOD"] = "M";
                }

            }
            catch (Exception e)
            {
                this.Message = e.Message;
                System.Diagnostics.Trace.WriteLine(sMethodName + ":" + e.Message, this.ToString());
                nResult = 999;
            }

            return nResult;

        }

        /// <summary>
        /// Builds every lookup table. Each table is cleared first, because StringDictionary.Add
        /// throws on a key that is already present; this would otherwise happen if the tables were
        /// rebuilt on the same instance. It always returns 0.
        /// </summary>
        private int InitializeStringCollection()
        {
            this.scolTreeClassCodes.Clear();
            this.scolTreeClassCodes.Add("D");
            this.scolTreeClassCodes.Add("H");
            this.scolTreeClassCodes.Add("S");
            this.scolTreeClassCodes.Add("U");
            this.scolTreeClassCodes.Add("AC");
            this.scolTreeClassCodes.Add("DE");
            this.scolTreeClassCodes.Add("GS");
            this.scolTreeClassCodes.Add("RF");
            this.scolTreeClassCodes.Add("RN");
            this.scolTreeClassCodes.Add("SV");
            this.scolTreeClassCodes.Add("UA");
            this.scolTreeClassCodes.Add("US");
            this.scolTreeClassCodes.Add("WS");
            this.scolTreeClassCodes.Add("LG");

            this.sdctVegLayerToLifeformXMap.Clear();
            //' No value with no layer.
            string sEmptyString = "";
            // The empty layer maps to an empty lifeform, so a blank layer still finds an entry.
            this.sdctVegLayerToLifeformXMap.Add(sEmptyString, sEmptyString);
            //' Overstory = Tree, Regen = Tree (Combines both FIA datasets 40 and 41)
            this.sdctVegLayerToLifeformXMap.Add("OV", "TR");
            this.sdctVegLayerToLifeformXMap.Add("RE", "TR");
            //' Shrub, Shrub low, Shrub med, Shrub tall = Shrub
             this.sdctVegLayerToLifeformXMap.Add("SL", "SH");
            this.sdctVegLayerToLifeformXMap.Add("SM", "SH");
            this.sdctVegLayerToLifeformXMap.Add("ST", "SH");

            //' Grass Tall = Tall Grass
            this.sdctVegLayerToLifeformXMap.Add("TAL", "AL");

            //'Tall Fern = Tall Fern
            this.sdctVegLayerToLifeformXMap.Add("TFU", "FU");

            //' Tall Lichen = Tall lichen
            this.sdctVegLayerToLifeformXMap.Add("TLC", "LC");

            //' Tall Litter = Tall litter
            this.sdctVegLayerToLifeformXMap.Add("TLI", "LI");

            //' Tall Non-Plant = tall non-plant
            this.sdctVegLayerToLifeformXMap.Add("TNP", "NP");

            //' Non-Grass Herbaceous Tall = Tall Forb
            this.sdctVegLayerToLifeformXMap.Add("TOF", "FB");

            //' Grass Tall = Grass Tall
            this.sdctVegLayerToLifeformXMap.Add("TOG", "GR");

            //'Herbaceous Tall = Forb / Grass Tall
            this.sdctVegLayerToLifeformXMap.Add("TOH", "HB");

            //' Shrub Tall = Tall shrub
            this.sdctVegLayerToLifeformXMap.Add("TOS", "SH");

            //' Tree Tall = Tall tree
            this.sdctVegLayerToLifeformXMap.Add("TOT", "TR");
            // TOV maps to the same lifeform as TOT, but in the height-class map below only TOV
            // gets "TT".
            this.sdctVegLayerToLifeformXMap.Add("TOV", "TR");

            //' Tree Sapling Tall = Tall sapling
            this.sdctVegLayerToLifeformXMap.Add("TSA", "TR");

            //' Tall Shrub = Tall shrub less than 1ft tall
            this.sdctVegLayerToLifeformXMap.Add("TSS", "SS");

            //' Tall Unknown = Tall unknown
            this.sdctVegLayerToLifeformXMap.Add("TUN", "UN");

            //' Tall Vine
            this.sdctVegLayerToLifeformXMap.Add("TV", "");

            //' Tall Vine = Tall vine
            this.sdctVegLayerToLifeformXMap.Add("TVI", "VI");

            //' Tall Vine = Tall vine
            this.sdctVegLayerToLifeformXMap.Add("TVP", "VP");

            // Every key in the lifeform map also appears here, so a layer code known to one map is
            // known to both.
            this.sdctVegLayerToHeightClassXMap.Clear();
            //' No value with no layer.
            sEmptyString = "";
            // The local sEmptyString is reused below as the key for each entry.
            this.sdctVegLayerToHeightClassXMap.Add(sEmptyString, sEmptyString);
            //' Overstory = Tall tree
            sEmptyString = "OV";
            this.sdctVegLayerToHeightClassXMap.Add(sEmptyString, "TT");
            //' Regen = Tall Sapling
            sEmptyString = "RE";
            this.sdctVegLayerToHeightClassXMap.Add(sEmptyString, "TS");
            //' Shrub, Shrub low, Shrub med, Shrub tall = Shrub/Shrublet
            sEmptyString = "SL";
            // The three shrub layers map to their own codes as height classes.
            this.sdctVegLayerToHeightClassXMap.Add(sEmptyString, sEmptyString);
            sEmptyString = "SM";
            this.sdctVegLayerToHeightClassXMap.Add(sEmptyString, sEmptyString);
            sEmptyString = "ST";
            this.sdctVegLayerToHeightClassXMap.Add(sEmptyString, sEmptyString);
            //' Grass Tall = Grass Tall
            sEmptyString = "TAL";
            this.sdctVegLayerToHeightClassXMap.Add(sEmptyString, "");
            //'Tall Fern
            sEmptyString = "TFU";
            this.sdctVegLayerToHeightClassXMap.Add(sEmptyString, "");
            //' Tall Lichen
            sEmptyString = "TLC";
            this.sdctVegLayerToHeightClassXMap.Add(sEmptyString, "");
            //' Tall Litter
            sEmptyString = "TLI";
            this.sdctVegLayerToHeightClassXMap.Add(sEmptyString, "");
            //' Tall Non-Plant
            sEmptyString = "TNP";
            this.sdctVegLayerToHeightClassXMap.Add(sEmptyString, "");
            //' Non-Grass Herbaceous Tall
            sEmptyString = "TOF";
            this.sdctVegLayerToHeightClassXMap.Add(sEmptyString, "");
            //' Grass Tall
            sEmptyString = "TOG";
            this.sdctVegLayerToHeightClassXMap.Add(sEmptyString, "");
            //'Herbaceous Tall
            sEmptyString = "TOH";
            this.sdctVegLayerToHeightClassXMap.Add(sEmptyString, "");
            //' Shrub Tall
            sEmptyString = "TOS";
            this.sdctVegLayerToHeightClassXMap.Add(sEmptyString, "");
            //' Tall Tree
            sEmptyString = "TOT";
            this.sdctVegLayerToHeightClassXMap.Add(sEmptyString, "");
            sEmptyString = "TOV";
            this.sdctVegLayerToHeightClassXMap.Add(sEmptyString, "TT");
            //' Tree Sapling Tall
            sEmptyString = "TSA";
            this.sdctVegLayerToHeightClassXMap.Add(sEmptyString, "TS");
            //' Tall Shrub
            sEmptyString = "TSS";
            this.sdctVegLayerToHeightClassXMap.Add(sEmptyString, "");
            //' Tall Unknown
            sEmptyString = "TUN";
            this.sdctVegLayerToHeightClassXMap.Add(sEmptyString, "");
            //' Tall Vine
            sEmptyString = "TV";
            this.sdctVegLayerToHeightClassXMap.Add(sEmptyString, "");
            //' Tall Vine
            sEmptyString = "TVI";
            this.sdctVegLayerToHeightClassXMap.Add(sEmptyString, "");
            //' Tall Vine
            sEmptyString = "TVP";
            this.sdctVegLayerToHeightClassXMap.Add(sEmptyString, "");

            this.scolVegDiaSpeciesR1.Clear();
            this.scolVegDiaSpeciesR1.Add("");

            this.scolVegDiaSpeciesR2.Clear();
            // Species whose diameter is recorded at ground level (DIAMETER_HEIGHT "0.0") in
            // VegMeas for region "02"; lists 3, 4 and 5 below play the same role for their
            // regions.
            this.scolVegDiaSpeciesR2.Add("ACGL");
            this.scolVegDiaSpeciesR2.Add("ACGR3");
            this.scolVegDiaSpeciesR2.Add("ACNE2");
            this.scolVegDiaSpeciesR2.Add("CELTI");
            this.scolVegDiaSpeciesR2.Add("CEIN7");
            this.scolVegDiaSpeciesR2.Add("CELE3");
            this.scolVegDiaSpeciesR2.Add("CEMO2");
            this.scolVegDiaSpeciesR2.Add("CEMOP");
            this.scolVegDiaSpeciesR2.Add("CUAR");
            this.scolVegDiaSpeciesR2.Add("FRAXI");
            this.scolVegDiaSpeciesR2.Add("FRPE");
            this.scolVegDiaSpeciesR2.Add("JUCO11");
            this.scolVegDiaSpeciesR2.Add("JUCO6");
            this.scolVegDiaSpeciesR2.Add("JUDE2");
            this.scolVegDiaSpeciesR2.Add("JUMO");
            this.scolVegDiaSpeciesR2.Add("JUOC");
            this.scolVegDiaSpeciesR2.Add("JUOS");
            this.scolVegDiaSpeciesR2.Add("JUPI");
            this.scolVegDiaSpeciesR2.Add("JUSC2");
            this.scolVegDiaSpeciesR2.Add("JUVI");
            this.scolVegDiaSpeciesR2.Add("PIAR5");
            this.scolVegDiaSpeciesR2.Add("PIDI3");
            this.scolVegDiaSpeciesR2.Add("PIED");
            this.scolVegDiaSpeciesR2.Add("PIMO");
            this.scolVegDiaSpeciesR2.Add("PLWR2");
            this.scolVegDiaSpeciesR2.Add("PROSO");
            this.scolVegDiaSpeciesR2.Add("QUAR");
            this.scolVegDiaSpeciesR2.Add("QUEM");
            this.scolVegDiaSpeciesR2.Add("QUGA");
            this.scolVegDiaSpeciesR2.Add("QUGR3");
            this.scolVegDiaSpeciesR2.Add("QUHY");
            this.scolVegDiaSpeciesR2.Add("QUERC");
            this.scolVegDiaSpeciesR2.Add("QUMA2");
            this.scolVegDiaSpeciesR2.Add("QUOB");
            this.scolVegDiaSpeciesR2.Add("QUPA4");
            this.scolVegDiaSpeciesR2.Add("RONE");
            this.scolVegDiaSpeciesR2.Add("SALIX");
            this.scolVegDiaSpeciesR2.Add("TAMAR2");
            this.scolVegDiaSpeciesR2.Add("TARA");


            this.scolVegDiaSpeciesR3.Clear();
            this.scolVegDiaSpeciesR3.Add("ACGL");
            this.scolVegDiaSpeciesR3.Add("ACGR3");
            this.scolVegDiaSpeciesR3.Add("ACNE2");
            this.scolVegDiaSpeciesR3.Add("ALINT");
            this.scolVegDiaSpeciesR3.Add("ALOB2");
            this.scolVegDiaSpeciesR3.Add("ARAR2");
            this.scolVegDiaSpeciesR3.Add("ARXA80");
            this.scolVegDiaSpeciesR3.Add("ARPR");
            this.scolVegDiaSpeciesR3.Add("CELAR");
            this.scolVegDiaSpeciesR3.Add("CEIN7");
            this.scolVegDiaSpeciesR3.Add("CELE3");
            this.scolVegDiaSpeciesR3.Add("CEMO2");
            this.scolVegDiaSpeciesR3.Add("CEMOP");
            this.scolVegDiaSpeciesR3.Add("COSE16");
            this.scolVegDiaSpeciesR3.Add("COSES");
            this.scolVegDiaSpeciesR3.Add("CUAR");
            this.scolVegDiaSpeciesR3.Add("FRGO");
            this.scolVegDiaSpeciesR3.Add("FRVE2");
            this.scolVegDiaSpeciesR3.Add("JUMA");
            this.scolVegDiaSpeciesR3.Add("JUCO11");
            this.scolVegDiaSpeciesR3.Add("JUCO6");
            this.scolVegDiaSpeciesR3.Add("JUDE2");
            this.scolVegDiaSpeciesR3.Add("JUNIP");
            this.scolVegDiaSpeciesR3.Add("JUMO");
            this.scolVegDiaSpeciesR3.Add("JUOS");
            this.scolVegDiaSpeciesR3.Add("JUPI");
            this.scolVegDiaSpeciesR3.Add("JUSC2");
            this.scolVegDiaSpeciesR3.Add("PIDI3");
            this.scolVegDiaSpeciesR3.Add("PIED");
            this.scolVegDiaSpeciesR3.Add("PIMO");
            this.scolVegDiaSpeciesR3.Add("PLWR2");
            this.scolVegDiaSpeciesR3.Add("PROSO");
            this.scolVegDiaSpeciesR3.Add("QUAR");
            this.scolVegDiaSpeciesR3.Add("QUCH2");
            this.scolVegDiaSpeciesR3.Add("QUERC");
            this.scolVegDiaSpeciesR3.Add("QUEM");
            this.scolVegDiaSpeciesR3.Add("QUGA");
            this.scolVegDiaSpeciesR3.Add("QUGR3");
            this.scolVegDiaSpeciesR3.Add("QUHY");
            this.scolVegDiaSpeciesR3.Add("QUOB");
            this.scolVegDiaSpeciesR3.Add("QUPA4");
            this.scolVegDiaSpeciesR3.Add("QURU4");
            this.scolVegDiaSpeciesR3.Add("QUTO2");
            this.scolVegDiaSpeciesR3.Add("QUTU2");
            this.scolVegDiaSpeciesR3.Add("RONE");
            this.scolVegDiaSpeciesR3.Add("SALIX");
            this.scolVegDiaSpeciesR3.Add("SAAM2");
            this.scolVegDiaSpeciesR3.Add("SABE2");
            this.scolVegDiaSpeciesR3.Add("SABO");
            this.scolVegDiaSpeciesR3.Add("SAEX");
            this.scolVegDiaSpeciesR3.Add("SAGL");
            this.scolVegDiaSpeciesR3.Add("SAGO");
            this.scolVegDiaSpeciesR3.Add("SALUL");
            this.scolVegDiaSpeciesR3.Add("SALA6");
            this.scolVegDiaSpeciesR3.Add("SALI");
            this.scolVegDiaSpeciesR3.Add("SALUC");
            this.scolVegDiaSpeciesR3.Add("SAMO2");
            this.scolVegDiaSpeciesR3.Add("SAPL2");
            this.scolVegDiaSpeciesR3.Add("SASC");
            this.scolVegDiaSpeciesR3.Add("SATA");
            this.scolVegDiaSpeciesR3.Add("TAMAR2");
            this.scolVegDiaSpeciesR3.Add("VACAP");


            this.scolVegDiaSpeciesR4.Clear();
            this.scolVegDiaSpeciesR4.Add("ACGL");
            this.scolVegDiaSpeciesR4.Add("ACGR3");
            this.scolVegDiaSpeciesR4.Add("ACNE2");
            this.scolVegDiaSpeciesR4.Add("ACRU");
            this.scolVegDiaSpeciesR4.Add("BEPA");
            this.scolVegDiaSpeciesR4.Add("CELE3");
            this.scolVegDiaSpeciesR4.Add("CEMO2");
            this.scolVegDiaSpeciesR4.Add("JUCO6");
            this.scolVegDiaSpeciesR4.Add("JUCOM2");
            this.scolVegDiaSpeciesR4.Add("JUMO");
            this.scolVegDiaSpeciesR4.Add("JUOC");
            this.scolVegDiaSpeciesR4.Add("JUOS");
            this.scolVegDiaSpeciesR4.Add("JUSC2");
            this.scolVegDiaSpeciesR4.Add("PIED");
            this.scolVegDiaSpeciesR4.Add("PIMO");
            this.scolVegDiaSpeciesR4.Add("QUGA");
            this.scolVegDiaSpeciesR4.Add("SABO");
            this.scolVegDiaSpeciesR4.Add("SALIX");

            this.scolVegDiaSpeciesR5.Clear();
            this.scolVegDiaSpeciesR5.Add("CUBA");
            this.scolVegDiaSpeciesR5.Add("CUFO2");
            this.scolVegDiaSpeciesR5.Add("CUPRE");
            this.scolVegDiaSpeciesR5.Add("CUMA");
            this.scolVegDiaSpeciesR5.Add("JUOC");
            this.scolVegDiaSpeciesR5.Add("JUOS");
            this.scolVegDiaSpeciesR5.Add("PIMO");


            this.scolVegDiaSpeciesR6.Clear();
            this.scolVegDiaSpeciesR6.Add("");


            this.scolVegDiaSpeciesR7.Clear();
            this.scolVegDiaSpeciesR7.Add("");

            this.scolVegDiaSpeciesR8.Clear();
            this.scolVegDiaSpeciesR8.Add("");

            this.scolVegDiaSpeciesR9.Clear();
            this.scolVegDiaSpeciesR9.Add("");

            this.scolVegDiaSpeciesR10.Clear();
            this.scolVegDiaSpeciesR10.Add("");

            return 0;
        }

        /// <summary>
        /// Parses the text with the current culture and formats it with invariant month names, so
        /// "1/1/1995" becomes "01-Jan-1995". Unreadable text throws FormatException, which the
        /// calling rule method catches.
        /// </summary>
        private static string DateToOracleDate(string dateString)
        {
            DateTime oracleDate = DateTime.Parse(dateString);
            return oracleDate.ToString("dd-MMM-yyyy", System.Globalization.DateTimeFormatInfo.InvariantInfo);
        }
		#region IDesposable Members

		/// <summary>
		/// With disposing false it suppresses finalization; with true it does nothing here, and the
		/// public Dispose suppresses finalization itself.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!disposing)
				GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The class holds no resources, so disposing only tells the runtime not to finalize this
		/// instance.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion

	}
}
