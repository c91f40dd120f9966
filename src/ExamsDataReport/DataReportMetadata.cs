/*
 * Builds the column layout for a fixed-width text report made of many sections, among them downed
 * wood, plot and setting data, trees, vegetation cover, witness trees and fire observations. Each
 * section has parallel public lists: the header labels, a left-aligned header format and a value
 * format whose width is the label's own length, and an "L" or "R" flag. A StringDictionary maps
 * each label to an upper-case field identifier. The lists stay empty until
 * InitializeDataReportMetadata runs. It clears the header lists and hands over to
 * InitializeMetadataArrays, which clears and refills each section's lists and map in turn and
 * returns 0. Callers then read the fields directly, so list order is column order.
 */
using System;
using System.Collections;
using System.Collections.Specialized;

namespace ExamsDataReport
{
	/// <summary>
	/// Every member is a public field, so any caller can change a list after initialization.
	/// Running InitializeDataReportMetadata again discards such changes, because each list and map
	/// it fills is cleared first and then rebuilt from the fixed values below.
	/// </summary>
	public class DataReportMetadata : System.IDisposable
	{
		#region DataReportMetadata
		/// <summary>
		/// The field initializers run before this empty body, so a new instance has every ArrayList
		/// empty until InitializeDataReportMetadata is called.
		/// </summary>
		public DataReportMetadata()
		{
		}
		#endregion
		#region properties
		/// <summary>
		/// Header labels for each section, in column order. A label's length, spaces included, is
		/// the column width: "Duf1 " gives 5 and "  Wgt  " gives 7. The same text is the key in the
		/// section's XMap, so a label changed here must be changed to the identical string there,
		/// padding and all, or lookups by label will miss.
		/// </summary>
		public ArrayList arlDnwdyMeasHdrFlds = new ArrayList();
		public ArrayList arlPlotHistoryHdrFlds = new ArrayList();
		public ArrayList arlPlotMeasHdrFlds = new ArrayList();
		public ArrayList arlPlotRemarksHdrFlds = new ArrayList();
		public ArrayList arlPlotSampleDesignHdrFlds = new ArrayList();
		public ArrayList arlPlotDesignHdrFlds = new System.Collections.ArrayList();
		public ArrayList arlSettingDesignHdrFlds = new ArrayList();
		public ArrayList arlSettingDataSct1HdrFlds = new ArrayList();
		public ArrayList arlSettingDataSct2HdrFlds = new ArrayList();
		public ArrayList arlSettingDataSct3HdrFlds = new ArrayList();
		public ArrayList arlSettingRemarksHdrFlds = new ArrayList();
		public ArrayList arlSfcMeasHdrFlds = new ArrayList();
		public ArrayList arlSpeciesMgtIntHdrFlds = new ArrayList();
		public ArrayList arlStandDamageHdrFlds = new ArrayList();
		public ArrayList arlTreeDamageHdrFlds = new ArrayList();
		public ArrayList arlTreeRemarksHdrFlds = new ArrayList();
		public ArrayList arlTreeMeasurementHdrFlds = new ArrayList();
		public ArrayList arlVegMeasByLifeformHdrFlds = new ArrayList();
		public ArrayList arlVegMeasBySpeciesLayerHdrFlds = new ArrayList();
		public ArrayList arlVegMeasBySpeciesHdrFlds = new ArrayList();
		public ArrayList arlWitnessTreesHdrFlds = new ArrayList();
		public ArrayList arlWitnessTreesRemarksHdrFlds = new ArrayList();
		public ArrayList arlWitnessTreesTravelHdrFlds = new ArrayList();
		public ArrayList arlFireInformationHdrFlds = new ArrayList();
		public ArrayList arlFireObservationHdrFlds = new ArrayList();
		public ArrayList arlFireSiteInfoHdrFlds = new ArrayList();
		public ArrayList arlFireBehaviorHdrFlds = new ArrayList();
		public ArrayList arlFireWeatherHdrFlds = new ArrayList();
		public ArrayList arlFirefuelsSct1HdrFlds = new ArrayList();
		public ArrayList arlFirefuelsSct2HdrFlds = new ArrayList();
		/// <summary>
		/// Header formats, one per label at the same index, built as "{0,-N:C}" with N the label
		/// length. The minus sign left-aligns, so "Code" yields "{0,-4:C}" and a two-character
		/// argument prints as those two characters followed by two spaces. Composite-format
		/// alignment pads but never truncates, so a longer argument simply widens that column.
		/// </summary>
		public ArrayList arlDnwdyMeasHdrFormat = new ArrayList();
		public ArrayList arlPlotHistoryHdrFormat = new ArrayList();
		public ArrayList arlPlotMeasHdrFormat = new ArrayList();
		public ArrayList arlPlotRemarksHdrFormat = new ArrayList();
		public ArrayList arlPlotSampleDesignHdrFormat = new ArrayList();
		public ArrayList arlPlotDesignHdrFormat = new System.Collections.ArrayList();
		public ArrayList arlSettingDesignHdrFormat = new ArrayList();
		public ArrayList arlSettingDataSct1HdrFormat = new ArrayList();
		public ArrayList arlSettingDataSct2HdrFormat = new ArrayList();
		public ArrayList arlSettingDataSct3HdrFormat = new ArrayList();
		public ArrayList arlSettingRemarksHdrFormat = new ArrayList();
		public ArrayList arlSfcMeasHdrFormat = new ArrayList();
		public ArrayList arlSpeciesMgtIntHdrFormat = new ArrayList();
		public ArrayList arlStandDamageHdrFormat = new ArrayList();
		public ArrayList arlTreeDamageHdrFormat = new ArrayList();
		public ArrayList arlTreeRemarksHdrFormat = new ArrayList();
		public ArrayList arlTreeMeasurementHdrFormat = new ArrayList();
		public ArrayList arlVegMeasByLifeformHdrFormat = new ArrayList();
		public ArrayList arlVegMeasBySpeciesLayerHdrFormat = new ArrayList();
		public ArrayList arlVegMeasBySpeciesHdrFormat = new ArrayList();
		public ArrayList arlWitnessTreesHdrFormat = new ArrayList();
		public ArrayList arlWitnessTreesRemarksHdrFormat = new ArrayList();
		public ArrayList arlWitnessTreesTravelHdrFormat = new ArrayList();
		public ArrayList arlFireInformationHdrFormat = new ArrayList();
		public ArrayList arlFireObservationHdrFormat = new ArrayList();
		public ArrayList arlFireSiteInfoHdrFormat = new ArrayList();
		public ArrayList arlFireBehaviorHdrFormat = new ArrayList();
		public ArrayList arlFireWeatherHdrFormat = new ArrayList();
		public ArrayList arlFirefuelsSct1HdrFormat = new ArrayList();
		public ArrayList arlFirefuelsSct2HdrFormat = new ArrayList();
		/// <summary>
		/// Value formats built from the same length as "{0,N:C}", which right-aligns: "Elev " gives
		/// "{0,5:C}", and the string "42" prints as three spaces then 42. The C specifier only acts
		/// on arguments that implement IFormattable, such as numbers, where it produces currency
		/// text. A string argument is just padded.
		/// </summary>
		public ArrayList arlDnwdyMeasValFormat = new ArrayList();
		public ArrayList arlPlotHistoryValFormat = new ArrayList();
		public ArrayList arlPlotMeasValFormat = new ArrayList();
		public ArrayList arlPlotRemarksValFormat = new ArrayList();
		public ArrayList arlPlotSampleDesignValFormat = new ArrayList();
		public ArrayList arlPlotDesignValFormat = new System.Collections.ArrayList();
		public ArrayList arlSettingDesignValFormat = new ArrayList();
		public ArrayList arlSettingDataSct1ValFormat = new ArrayList();
		public ArrayList arlSettingDataSct2ValFormat = new ArrayList();
		public ArrayList arlSettingDataSct3ValFormat = new ArrayList();
		public ArrayList arlSettingRemarksValFormat = new ArrayList();
		public ArrayList arlSfcMeasValFormat = new ArrayList();
		public ArrayList arlSpeciesMgtIntValFormat = new ArrayList();
		public ArrayList arlStandDamageValFormat = new ArrayList();
		public ArrayList arlTreeDamageValFormat = new ArrayList();
		public ArrayList arlTreeRemarksValFormat = new ArrayList();
		public ArrayList arlTreeMeasurementValFormat = new ArrayList();
		public ArrayList arlVegMeasByLifeformValFormat = new ArrayList();
		public ArrayList arlVegMeasBySpeciesLayerValFormat = new ArrayList();
		public ArrayList arlVegMeasBySpeciesValFormat = new ArrayList();
		public ArrayList arlWitnessTreesValFormat = new ArrayList();
		public ArrayList arlWitnessTreesRemarksValFormat = new ArrayList();
		public ArrayList arlWitnessTreesTravelValFormat = new ArrayList();
		public ArrayList arlFireInformationValFormat = new ArrayList();
		public ArrayList arlFireObservationValFormat = new ArrayList();
		public ArrayList arlFireSiteInfoValFormat = new ArrayList();
		public ArrayList arlFireBehaviorValFormat = new ArrayList();
		public ArrayList arlFireWeatherValFormat = new ArrayList();
		public ArrayList arlFirefuelsSct1ValFormat = new ArrayList();
		public ArrayList arlFirefuelsSct2ValFormat = new ArrayList();
		/// <summary>
		/// Justification flags, "L" or "R", one at the same index as each header label. No method
		/// in this class reads them. They are kept separately from the alignment already built into
		/// the value formats, so the two can disagree for a column flagged "L".
		/// </summary>
		public ArrayList arlDnwdyMeasValJustify = new ArrayList();
		public ArrayList arlPlotHistoryValJustify = new ArrayList();
		public ArrayList arlPlotMeasValJustify = new ArrayList();
		public ArrayList arlPlotRemarksValJustify = new ArrayList();
		public ArrayList arlPlotSampleDesignValJustify = new ArrayList();
		public ArrayList arlPlotDesignValJustify = new System.Collections.ArrayList();
		public ArrayList arlSettingDesignValJustify = new ArrayList();
		public ArrayList arlSettingDataSct1ValJustify = new ArrayList();
		public ArrayList arlSettingDataSct2ValJustify = new ArrayList();
		public ArrayList arlSettingDataSct3ValJustify = new ArrayList();
		public ArrayList arlSettingRemarksValJustify = new ArrayList();
		public ArrayList arlSfcMeasValJustify = new ArrayList();
		public ArrayList arlSpeciesMgtIntValJustify = new ArrayList();
		public ArrayList arlStandDamageValJustify = new ArrayList();
		public ArrayList arlTreeDamageValJustify = new ArrayList();
		public ArrayList arlTreeRemarksValJustify = new ArrayList();
		public ArrayList arlTreeMeasurementValJustify = new ArrayList();
		public ArrayList arlVegMeasByLifeformValJustify = new ArrayList();
		public ArrayList arlVegMeasBySpeciesLayerValJustify = new ArrayList();
		public ArrayList arlVegMeasBySpeciesValJustify = new ArrayList();
		public ArrayList arlWitnessTreesValJustify = new ArrayList();
		public ArrayList arlWitnessTreesRemarksValJustify = new ArrayList();
		public ArrayList arlWitnessTreesTravelValJustify = new ArrayList();
		public ArrayList arlFireInformationValJustify = new ArrayList();
		public ArrayList arlFireObservationValJustify = new ArrayList();
		public ArrayList arlFireSiteInfoValJustify = new ArrayList();
		public ArrayList arlFireBehaviorValJustify = new ArrayList();
		public ArrayList arlFireWeatherValJustify = new ArrayList();
		public ArrayList arlFirefuelsSct1ValJustify = new ArrayList();
		public ArrayList arlFirefuelsSct2ValJustify = new ArrayList();
		/// <summary>
		/// Each map takes a header label to an upper-case identifier. StringDictionary stores keys
		/// in lower case and compares them case-insensitively, so two labels that differ only in
		/// case would collide. Spaces stay significant: " FuD " and "FuD" are different keys.
		/// Looking up a missing key through the indexer returns null rather than throwing.
		/// </summary>
		public StringDictionary sdctDnwdyMeasXMap = new StringDictionary();
		public StringDictionary sdctPlotHistoryXMap = new StringDictionary();
		public StringDictionary sdctPlotMeasXMap = new StringDictionary();
		public StringDictionary sdctPlotRemarksXMap = new StringDictionary();
		public StringDictionary sdctPlotSampleDesignXMap;
		public StringDictionary sdctPlotDesignXMap = new System.Collections.Specialized.StringDictionary();
		public StringDictionary sdctSettingDesignXMap = new System.Collections.Specialized.StringDictionary();
		/// <summary>
		/// One map serves all three SettingData sections, so their 39 labels must stay distinct
		/// from each other. Add throws ArgumentException on a repeated key, including one that
		/// differs only in case.
		/// </summary>
		public StringDictionary sdctSettingDataXMap = new StringDictionary();
		public StringDictionary sdctSettingRemarksXMap = new StringDictionary();
		public StringDictionary sdctSfcMeasXMap = new StringDictionary();
		public StringDictionary sdctSpeciesMgtIntXMap = new StringDictionary();
		public StringDictionary sdctStandDamageXMap = new StringDictionary();
		public StringDictionary sdctTreeDamageXMap = new StringDictionary();
		public StringDictionary sdctTreeRemarksXMap = new StringDictionary();
		public StringDictionary sdctTreeMeasurementXMap = new StringDictionary();
		public StringDictionary sdctVegMeasByLifeformXMap = new StringDictionary();
		public StringDictionary sdctVegMeasBySpeciesLayerXMap = new StringDictionary();
		public StringDictionary sdctVegMeasBySpeciesXMap = new StringDictionary();
		public StringDictionary sdctWitnessTreesXMap = new StringDictionary();
		public StringDictionary sdctWitnessTreesRemarksXMap = new StringDictionary();
		public StringDictionary sdctWitnessTreesTravelXMap = new StringDictionary();
		public StringDictionary sdctFireInformationXMap = new StringDictionary();
		public StringDictionary sdctFireObservationXMap = new StringDictionary();
		public StringDictionary sdctFireSiteInfoXMap = new StringDictionary();
		public StringDictionary sdctFireBehaviorXMap = new StringDictionary();
		public StringDictionary sdctFireWeatherXMap = new StringDictionary();
		/// <summary>
		/// Shared by both fuel sections: 8 labels from Section 1 and 9 from Section 2, 17 entries
		/// in all.
		/// </summary>
		public StringDictionary sdctFirefuelsXMap = new StringDictionary();
		#endregion
		#region Dispose method
		/// <summary>
		/// Standard dispose pattern: run the managed cleanup path, then tell the garbage collector
		/// that no finalizer needs to run for this instance. The class declares no finalizer of its
		/// own, so the SuppressFinalize call matters only for a derived type that adds one.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// The flag is true when reached from Dispose() and false on a finalizer path. Only the
		/// true branch touches other managed objects, which may already be collected when a
		/// finalizer runs.
		/// </summary>
		protected virtual void Dispose(System.Boolean disposing)
		{
			if (disposing)
			{
				this.ReleaseUsedObjects();
			}
		}
		/// <summary>
		/// Has no statements, so disposing leaves every list and map populated and still readable
		/// by any holder of the instance.
		/// </summary>
		private void ReleaseUsedObjects()
		{
		}
		#endregion
		
		#region InitDataReportMetadata
		/// <summary>
		/// Entry point for building the layout. It clears most sections' header lists, then
		/// delegates to InitializeMetadataArrays and passes that method's result through. The
		/// result is 0 when every section has been built; any exception from the rebuild goes to
		/// the caller. Calling it again rebuilds from scratch rather than appending.
		/// </summary>
		public int InitializeDataReportMetadata()
		{
			// The SettingDesign, PlotDesign, SettingDataSct3, VegMeasBySpeciesLayer and
			// VegMeasBySpecies header lists are not cleared here. InitializeMetadataArrays clears
			// each list before filling it, so every section still ends with exactly its fixed
			// labels after any number of calls.
			this.arlDnwdyMeasHdrFlds.Clear();
			this.arlPlotHistoryHdrFlds.Clear();
			this.arlPlotMeasHdrFlds.Clear();
			this.arlPlotRemarksHdrFlds.Clear();
			this.arlPlotSampleDesignHdrFlds.Clear();
			this.arlSettingDataSct1HdrFlds.Clear();
			this.arlSettingDataSct2HdrFlds.Clear();
			this.arlSettingRemarksHdrFlds.Clear();
			this.arlSfcMeasHdrFlds.Clear();
			this.arlSpeciesMgtIntHdrFlds.Clear();
			this.arlStandDamageHdrFlds.Clear();
			this.arlTreeMeasurementHdrFlds.Clear();
			this.arlTreeDamageHdrFlds.Clear();
			this.arlTreeRemarksHdrFlds.Clear();
			this.arlVegMeasByLifeformHdrFlds.Clear();
			this.arlWitnessTreesHdrFlds.Clear();
			this.arlWitnessTreesRemarksHdrFlds.Clear();
			this.arlWitnessTreesTravelHdrFlds.Clear();
			this.arlFireInformationHdrFlds.Clear();
			this.arlFireObservationHdrFlds.Clear();
			this.arlFireSiteInfoHdrFlds.Clear();
			this.arlFireBehaviorHdrFlds.Clear();
			this.arlFireWeatherHdrFlds.Clear();
			this.arlFirefuelsSct1HdrFlds.Clear();
			this.arlFirefuelsSct2HdrFlds.Clear();
			// The value passes straight through. The rebuild has a single return statement,
			// returning 0.
			return this.InitializeMetadataArrays();
		}
		#endregion
		#region InitializeMetadataArrays
		/// <summary>
		/// Each section follows the same steps. Clear and fill the header labels, then clear and
		/// fill the justify flags. Clear both format lists and derive one header format and one
		/// value format per label. Then clear and fill the label map. The loops share the counter
		/// i, which is reset before each section. No section reads another section's lists, so the
		/// sections could be reordered without changing any result.
		/// </summary>
		private int InitializeMetadataArrays()
		{
			// Clearing first matters on a repeat call. Without it the five labels would be
			// appended again, and the loop below would then emit ten formats instead of five.
			this.arlPlotSampleDesignHdrFlds.Clear();

			// The first label carries trailing spaces, so the header and value formats for it take
			// the full padded length rather than the ten visible characters.
			this.arlPlotSampleDesignHdrFlds.Add("SETTING_ID                ");
			this.arlPlotSampleDesignHdrFlds.Add("TREE_DESIGN");
			this.arlPlotSampleDesignHdrFlds.Add("VEGCOV_DESIGN");
			this.arlPlotSampleDesignHdrFlds.Add("SURCOV_DESIGN");
			this.arlPlotSampleDesignHdrFlds.Add("DNWDY_DESIGN");
			// TrimToSize only sets capacity to the current count. Contents and order are
			// unchanged.
			this.arlPlotSampleDesignHdrFlds.TrimToSize();
			// Five "R" flags, one per label above, in the same order.
			this.arlPlotSampleDesignValJustify.Clear();
			this.arlPlotSampleDesignValJustify.Add("R");
			this.arlPlotSampleDesignValJustify.Add("R");
			this.arlPlotSampleDesignValJustify.Add("R");
			this.arlPlotSampleDesignValJustify.Add("R");
			this.arlPlotSampleDesignValJustify.Add("R");
			this.arlPlotSampleDesignValJustify.TrimToSize();

			// Both format lists are emptied before the loop, so each ends with exactly one entry
			// per label.
			this.arlPlotSampleDesignHdrFormat.Clear();
			this.arlPlotSampleDesignValFormat.Clear();

			// i is the index for every section's loop below and is set back to 0 before each one.
			// If it kept the previous section's value, the next do body would index past the end.
			// For example, i would be 16 after DOWNEDWOOD while PlotHistory has only 2 labels, and
			// reading [16] throws ArgumentOutOfRangeException.
			int i = 0;
			string wHdr;

			// Both lengths are set from the same label on each pass, so the header width and value
			// width of a column are always equal.
			int hdrStrLeng = 0;
			int valStrLeng = 0;

			// Scratch holders for the label being processed. Each loop uses one of them and
			// overwrites it on every pass, so nothing carries over from one section to the next.
			string wCmda;
			string wCmdd;
			string wCmde;
			string wCmdf;
			string wCmdh;
			string wCmdi;
			string wCmdj;
			string wCmdk;
			string wCmdl;
			string wCmdm;
			string wCmdn;
			string wCmdo;
			string wCmdp;
			string wCmdq;
			string wCmdr;
			string wCmds;
			string wCmdt;

			string wCmdu;
			string wCmdv;
			string wCmdw;
			string wCmdx;
			string wCmdy;
			
			// The count guard is needed because a do-while runs its body once before testing the
			// condition. With an empty label list, the first pass would read index 0 and throw.
			if (0 < this.arlPlotSampleDesignHdrFlds.Count)
			{
				do
				{
					wCmdj = this.arlPlotSampleDesignHdrFlds[i].ToString();
					hdrStrLeng = wCmdj.Length;
					// For "TREE_DESIGN", which is 11 characters, this adds "{0,-11:C}".
					this.arlPlotSampleDesignHdrFormat.Add("{0,-"+hdrStrLeng.ToString()+":C}");
					valStrLeng = wCmdj.Length;
					// The matching value format is "{0,11:C}", so a value "3" prints as ten spaces
					// followed by 3.
					this.arlPlotSampleDesignValFormat.Add("{0,"+valStrLeng.ToString()+":C}");
					i = i+ 1;
				} while (i < this.arlPlotSampleDesignHdrFlds.Count);
			}
			//
			// initialize the arrays for DOWNEDWOOD
			//
			this.arlDnwdyMeasHdrFlds.Clear();
			// The spaces around the DOWNEDWOOD labels count toward both width and key. " FuD " is
			// 5 wide and is found in the map only under that exact string, not under "FuD".
			this.arlDnwdyMeasHdrFlds.Add("Duf1 ");
			this.arlDnwdyMeasHdrFlds.Add("Duf2 ");
			this.arlDnwdyMeasHdrFlds.Add(" FuD ");
			this.arlDnwdyMeasHdrFlds.Add("Lit1 ");
			this.arlDnwdyMeasHdrFlds.Add("Lit2 ");
			this.arlDnwdyMeasHdrFlds.Add("Twg1 ");
			this.arlDnwdyMeasHdrFlds.Add("Twg2 ");
			this.arlDnwdyMeasHdrFlds.Add("Twg3 ");
			this.arlDnwdyMeasHdrFlds.Add(" Cnt ");
			this.arlDnwdyMeasHdrFlds.Add(" Dec ");
			this.arlDnwdyMeasHdrFlds.Add(" Dia ");
			this.arlDnwdyMeasHdrFlds.Add(" Len ");
			this.arlDnwdyMeasHdrFlds.Add(" Sml ");
			this.arlDnwdyMeasHdrFlds.Add(" Lrg ");
			// The weight and volume labels carry two spaces on each side, giving these two columns
			// a width of 7 where the others have 5.
			this.arlDnwdyMeasHdrFlds.Add("  Wgt  ");
			this.arlDnwdyMeasHdrFlds.Add("  Vol  ");
			this.arlDnwdyMeasHdrFlds.TrimToSize();
			this.arlDnwdyMeasValJustify.Clear();
			// All 16 DOWNEDWOOD values are flagged "R", one flag per label above.
			this.arlDnwdyMeasValJustify.Add("R");
			this.arlDnwdyMeasValJustify.Add("R");
			this.arlDnwdyMeasValJustify.Add("R");
			this.arlDnwdyMeasValJustify.Add("R");
			this.arlDnwdyMeasValJustify.Add("R");
			this.arlDnwdyMeasValJustify.Add("R");
			this.arlDnwdyMeasValJustify.Add("R");
			this.arlDnwdyMeasValJustify.Add("R");
			this.arlDnwdyMeasValJustify.Add("R");
			this.arlDnwdyMeasValJustify.Add("R");
			this.arlDnwdyMeasValJustify.Add("R");
			this.arlDnwdyMeasValJustify.Add("R");
			this.arlDnwdyMeasValJustify.Add("R");
			this.arlDnwdyMeasValJustify.Add("R");
			this.arlDnwdyMeasValJustify.Add("R");
			this.arlDnwdyMeasValJustify.Add("R");
			this.arlDnwdyMeasValJustify.TrimToSize();

			this.arlDnwdyMeasHdrFormat.Clear();
			this.arlDnwdyMeasValFormat.Clear();

			i= 0;
			if (0 < this.arlDnwdyMeasHdrFlds.Count)
			{
				do
				{
					// wHdr is also used by the PlotMeas and SettingRemarks loops. It is
					// overwritten at the start of each pass, so no earlier label affects the
					// formats built here.
					wHdr = this.arlDnwdyMeasHdrFlds[i].ToString();

					valStrLeng = wHdr.Length;
					// "Duf1 " yields "{0,-5:C}" here and "{0,5:C}" on the value side. The two
					// length variables swap roles in this loop, but both hold the same number.
					this.arlDnwdyMeasHdrFormat.Add("{0,-"+valStrLeng.ToString()+":C}");

					hdrStrLeng = wHdr.Length;
					this.arlDnwdyMeasValFormat.Add("{0,"+hdrStrLeng.ToString()+":C}");
					i = i + 1;
				} while (i < this.arlDnwdyMeasHdrFlds.Count);
			}

			// Cleared before adding because StringDictionary.Add throws ArgumentException for a
			// key already present. Without this, a second initialization would fail at "Duf1 ".
			this.sdctDnwdyMeasXMap.Clear();
			this.sdctDnwdyMeasXMap.Add("Duf1 ", "FIRST_DUFF");
			this.sdctDnwdyMeasXMap.Add("Duf2 ", "SECOND_DUFF");
			this.sdctDnwdyMeasXMap.Add(" FuD ", "FUEL_DEPTH");
			this.sdctDnwdyMeasXMap.Add("Lit1 ", "LITTER_1");
			this.sdctDnwdyMeasXMap.Add("Lit2 ", "LITTER_2");
			this.sdctDnwdyMeasXMap.Add("Twg1 ", "TWIG_1");
			this.sdctDnwdyMeasXMap.Add("Twg2 ", "TWIG_2");
			this.sdctDnwdyMeasXMap.Add("Twg3 ", "TWIG_3");
			// The map is filled with Dec before Cnt, the reverse of the column order. Lookups go
			// by key, so only the exact label text matters, not the insertion order.
			this.sdctDnwdyMeasXMap.Add(" Dec ", "DECAY_CLASS");
			this.sdctDnwdyMeasXMap.Add(" Cnt ", "PIECE_COUNT");
			this.sdctDnwdyMeasXMap.Add(" Dia ", "PIECE_DIAMETER");
			this.sdctDnwdyMeasXMap.Add(" Len ", "PIECE_LENGTH");
			this.sdctDnwdyMeasXMap.Add(" Sml ", "DIAMETER_SMALL_END");
			this.sdctDnwdyMeasXMap.Add(" Lrg ", "DIAMETER_LARGE_END");
			this.sdctDnwdyMeasXMap.Add("  Wgt  ", "WEIGHT");
			this.sdctDnwdyMeasXMap.Add("  Vol  ", "VOLUME");

			//
			// initialize the arrays for PlotHistory
			//
			this.arlPlotHistoryHdrFlds.Clear();
			// Two labels of 4 characters each, so both columns get "{0,-4:C}" and "{0,4:C}".
			this.arlPlotHistoryHdrFlds.Add("Code");
			this.arlPlotHistoryHdrFlds.Add("Date");
			this.arlPlotHistoryHdrFlds.TrimToSize();
			this.arlPlotHistoryValJustify.Clear();
			this.arlPlotHistoryValJustify.Add("R");
			this.arlPlotHistoryValJustify.Add("R");
			this.arlPlotHistoryValJustify.TrimToSize();

			this.arlPlotHistoryHdrFormat.Clear();
			this.arlPlotHistoryValFormat.Clear();

			i= 0;
			if (0 < this.arlPlotHistoryHdrFlds.Count)
			{
				do
				{
					wCmdu = this.arlPlotHistoryHdrFlds[i].ToString();

					valStrLeng = wCmdu.Length;
					this.arlPlotHistoryHdrFormat.Add("{0,-"+valStrLeng.ToString()+":C}");

					hdrStrLeng = wCmdu.Length;
					this.arlPlotHistoryValFormat.Add("{0,"+hdrStrLeng.ToString()+":C}");
					i = i+ 1;
				} while (i < this.arlPlotHistoryHdrFlds.Count);
			}

			// Both keys are the labels without padding, matching the header list exactly.
			this.sdctPlotHistoryXMap.Clear();
			this.sdctPlotHistoryXMap.Add("Code", "HISTORY_CODE");
			this.sdctPlotHistoryXMap.Add("Date", "HISTORY_DATE");
			//
			// initialize the arrays for PlotMeas
			//
			this.arlPlotMeasHdrFlds.Clear();
			// Twenty labels. The flags at the same positions mark ExtVeg, PotVeg, FuM, ResDCode
			// and UseF as "L" and the other fifteen as "R".
			this.arlPlotMeasHdrFlds.Add("Plot");
			this.arlPlotMeasHdrFlds.Add("LatD");
			this.arlPlotMeasHdrFlds.Add("LatM");
			// "LatS " and "LonS " have one trailing space, so the seconds columns are 5 wide while
			// the degree and minute columns are 4.
			this.arlPlotMeasHdrFlds.Add("LatS ");
			this.arlPlotMeasHdrFlds.Add("LonD");
			this.arlPlotMeasHdrFlds.Add("LonM");
			this.arlPlotMeasHdrFlds.Add("LonS ");
			this.arlPlotMeasHdrFlds.Add("CaG%");
			this.arlPlotMeasHdrFlds.Add("Asp");
			this.arlPlotMeasHdrFlds.Add("Slp%");
			this.arlPlotMeasHdrFlds.Add("SP");
			this.arlPlotMeasHdrFlds.Add("SH");
			this.arlPlotMeasHdrFlds.Add("SV");
			this.arlPlotMeasHdrFlds.Add("Elev ");
			// "ExtVeg  " and "PotVeg  " are 8 characters each with their two trailing spaces,
			// giving "{0,-8:C}" headers.
			this.arlPlotMeasHdrFlds.Add("ExtVeg  ");
			this.arlPlotMeasHdrFlds.Add("PotVeg  ");
			this.arlPlotMeasHdrFlds.Add("FuM");
			this.arlPlotMeasHdrFlds.Add("ResDCode ");
			this.arlPlotMeasHdrFlds.Add("SdWa");
			this.arlPlotMeasHdrFlds.Add("UseF");
			this.arlPlotMeasHdrFlds.TrimToSize();
			this.arlPlotMeasValJustify.Clear();
			this.arlPlotMeasValJustify.Add("R");
			this.arlPlotMeasValJustify.Add("R");
			this.arlPlotMeasValJustify.Add("R");
			this.arlPlotMeasValJustify.Add("R");
			this.arlPlotMeasValJustify.Add("R");
			this.arlPlotMeasValJustify.Add("R");
			this.arlPlotMeasValJustify.Add("R");
			this.arlPlotMeasValJustify.Add("R");
			this.arlPlotMeasValJustify.Add("R");
			this.arlPlotMeasValJustify.Add("R");
			this.arlPlotMeasValJustify.Add("R");
			this.arlPlotMeasValJustify.Add("R");
			this.arlPlotMeasValJustify.Add("R");
			this.arlPlotMeasValJustify.Add("R");
			this.arlPlotMeasValJustify.Add("L");
			this.arlPlotMeasValJustify.Add("L");
			this.arlPlotMeasValJustify.Add("L");
			this.arlPlotMeasValJustify.Add("L");
			this.arlPlotMeasValJustify.Add("R");
			this.arlPlotMeasValJustify.Add("L");
			this.arlPlotMeasValJustify.TrimToSize();

			this.arlPlotMeasHdrFormat.Clear();
			this.arlPlotMeasValFormat.Clear();

			i= 0;
			if (0 < this.arlPlotMeasHdrFlds.Count)
			{
				do
				{
					wHdr = this.arlPlotMeasHdrFlds[i].ToString();

					valStrLeng = wHdr.Length;
					this.arlPlotMeasHdrFormat.Add("{0,-"+valStrLeng.ToString()+":C}");

					hdrStrLeng = wHdr.Length;
					this.arlPlotMeasValFormat.Add("{0,"+hdrStrLeng.ToString()+":C}");
					i = i+ 1;
				} while (i < this.arlPlotMeasHdrFlds.Count);
			}

			this.sdctPlotMeasXMap.Clear();
			// The keys repeat the labels character for character, trailing spaces included. A
			// lookup with a trimmed label such as "LatS" finds nothing and the indexer returns
			// null.
			this.sdctPlotMeasXMap.Add("Plot", "DR_PID");
			this.sdctPlotMeasXMap.Add("LatD", "LATITUDE_DEG");
			this.sdctPlotMeasXMap.Add("LatM", "LATITUDE_MIN");
			this.sdctPlotMeasXMap.Add("LatS ", "LATITUDE_SEC");
			this.sdctPlotMeasXMap.Add("LonD", "LONGITUDE_DEG");
			this.sdctPlotMeasXMap.Add("LonM", "LONGITUDE_MIN");
			this.sdctPlotMeasXMap.Add("LonS ", "LONGITUDE_SEC");
			this.sdctPlotMeasXMap.Add("CaG%", "CAP_GROWING_AREA_PCT");
			this.sdctPlotMeasXMap.Add("Asp", "ASPECT");
			this.sdctPlotMeasXMap.Add("Slp%", "SLOPE");
			this.sdctPlotMeasXMap.Add("SP", "SLOPE_POSITION");
			this.sdctPlotMeasXMap.Add("SH", "SLOPE_SHAPE_HORIZ");
			this.sdctPlotMeasXMap.Add("SV", "SLOPE_SHAPE_VERT");
			this.sdctPlotMeasXMap.Add("Elev ", "ELEVATION");
			this.sdctPlotMeasXMap.Add("ExtVeg  ", "EV_CODE");
			this.sdctPlotMeasXMap.Add("PotVeg  ", "PV_CODE");
			this.sdctPlotMeasXMap.Add("FuM", "FUEL_MODEL");
			this.sdctPlotMeasXMap.Add("ResDCode ", "FUEL_PHOTO_FK");
			this.sdctPlotMeasXMap.Add("SdWa", "DISTANCE_TO_SEED_WALL");
			this.sdctPlotMeasXMap.Add("UseF", "USER_CODE");

			//
			// initialize the arrays for PlotRemarks
			//
			this.arlPlotRemarksHdrFlds.Clear();
			// A single label with a single "L" flag. The loop below runs once and produces width 7
			// from "Remarks".
			this.arlPlotRemarksHdrFlds.Add("Remarks");
			this.arlPlotRemarksHdrFlds.TrimToSize();
			this.arlPlotRemarksValJustify.Clear();
			this.arlPlotRemarksValJustify.Add("L");
			this.arlPlotRemarksValJustify.TrimToSize();

			this.arlPlotRemarksHdrFormat.Clear();
			this.arlPlotRemarksValFormat.Clear();

			i= 0;
			if (0 < this.arlPlotRemarksHdrFlds.Count)
			{
				do
				{
					wCmdw = this.arlPlotRemarksHdrFlds[i].ToString();

					valStrLeng = wCmdw.Length;
					this.arlPlotRemarksHdrFormat.Add("{0,-"+valStrLeng.ToString()+":C}");

					hdrStrLeng = wCmdw.Length;
					this.arlPlotRemarksValFormat.Add("{0,"+hdrStrLeng.ToString()+":C}");
					i = i+ 1;
				} while (i < this.arlPlotRemarksHdrFlds.Count);
			}

			this.sdctPlotRemarksXMap.Clear();
			this.sdctPlotRemarksXMap.Add("Remarks", "REMARKS");
			//
			// initialize the arrays for SettingData
			//
			this.arlSettingDataSct1HdrFlds.Clear();
			// Section 1 of the setting data has 11 labels. Location, Owner and FireID are flagged
			// "L"; the rest are "R".
			this.arlSettingDataSct1HdrFlds.Add("Proc Region");
			this.arlSettingDataSct1HdrFlds.Add("Proc Forest");
			this.arlSettingDataSct1HdrFlds.Add("Admin Region");
			this.arlSettingDataSct1HdrFlds.Add("Admin Forest");
			this.arlSettingDataSct1HdrFlds.Add("District");
			// The padding after Location widens that column beyond its eight letters. Its map key
			// further down carries the same padding.
			this.arlSettingDataSct1HdrFlds.Add("Location        ");
			this.arlSettingDataSct1HdrFlds.Add("Stand");
			this.arlSettingDataSct1HdrFlds.Add("Owner");
			this.arlSettingDataSct1HdrFlds.Add("Meas No");
			this.arlSettingDataSct1HdrFlds.Add("Declination");
			this.arlSettingDataSct1HdrFlds.Add("FireID              ");
			this.arlSettingDataSct1HdrFlds.TrimToSize();
			this.arlSettingDataSct1ValJustify.Clear();
			this.arlSettingDataSct1ValJustify.Add("R");
			this.arlSettingDataSct1ValJustify.Add("R");
			this.arlSettingDataSct1ValJustify.Add("R");
			this.arlSettingDataSct1ValJustify.Add("R");
			this.arlSettingDataSct1ValJustify.Add("R");
			this.arlSettingDataSct1ValJustify.Add("L");
			this.arlSettingDataSct1ValJustify.Add("R");
			this.arlSettingDataSct1ValJustify.Add("L");
			this.arlSettingDataSct1ValJustify.Add("R");
			this.arlSettingDataSct1ValJustify.Add("R");
			this.arlSettingDataSct1ValJustify.Add("L");
			this.arlSettingDataSct1ValJustify.TrimToSize();

			this.arlSettingDataSct1HdrFormat.Clear();
			this.arlSettingDataSct1ValFormat.Clear();

			i= 0;
			if (0 < this.arlSettingDataSct1HdrFlds.Count)
			{
				do
				{
					wCmdv = this.arlSettingDataSct1HdrFlds[i].ToString();

					valStrLeng = wCmdv.Length;
					this.arlSettingDataSct1HdrFormat.Add("{0,-"+valStrLeng.ToString()+":C}");

					hdrStrLeng = wCmdv.Length;
					this.arlSettingDataSct1ValFormat.Add("{0,"+hdrStrLeng.ToString()+":C}");
					i = i+ 1;
				} while (i < this.arlSettingDataSct1HdrFlds.Count);
			}

			// Only Section 1 trims its format lists. Capacity has no effect on contents, so the
			// other sections' lists read the same.
			this.arlSettingDataSct1HdrFormat.TrimToSize();
			this.arlSettingDataSct1ValFormat.TrimToSize();

			this.arlSettingDataSct2HdrFlds.Clear();
			// The long padding on the project name label makes this the widest Section 2 column.
			// The key "Project Name" plus the same trailing spaces must appear in
			// sdctSettingDataXMap.
			this.arlSettingDataSct2HdrFlds.Add("Project Name                      ");
			this.arlSettingDataSct2HdrFlds.Add("Examiner        ");
			this.arlSettingDataSct2HdrFlds.Add("Date      ");
			// "Exam Level" has no padding and is 10 characters, so its formats are "{0,-10:C}" and
			// "{0,10:C}".
			this.arlSettingDataSct2HdrFlds.Add("Exam Level");
			this.arlSettingDataSct2HdrFlds.Add("Purpose");
			this.arlSettingDataSct2HdrFlds.Add("Precision");
			this.arlSettingDataSct2HdrFlds.Add("State");
			this.arlSettingDataSct2HdrFlds.Add("County");
			this.arlSettingDataSct2HdrFlds.TrimToSize();
			this.arlSettingDataSct2ValJustify.Clear();
			// The flags for Section 2 are "R" for Date and Exam Level and "L" for the other six
			// labels.
			this.arlSettingDataSct2ValJustify.Add("L");
			this.arlSettingDataSct2ValJustify.Add("L");
			this.arlSettingDataSct2ValJustify.Add("R");
			this.arlSettingDataSct2ValJustify.Add("R");
			this.arlSettingDataSct2ValJustify.Add("L");
			this.arlSettingDataSct2ValJustify.Add("L");
			this.arlSettingDataSct2ValJustify.Add("L");
			this.arlSettingDataSct2ValJustify.Add("L");
			this.arlSettingDataSct2ValJustify.TrimToSize();

			this.arlSettingDataSct2HdrFormat.Clear();
			this.arlSettingDataSct2ValFormat.Clear();

			i= 0;
			if (0 < this.arlSettingDataSct2HdrFlds.Count)
			{
				do
				{
					wCmdx = this.arlSettingDataSct2HdrFlds[i].ToString();

					valStrLeng = wCmdx.Length;
					this.arlSettingDataSct2HdrFormat.Add("{0,-"+valStrLeng.ToString()+":C}");

					hdrStrLeng = wCmdx.Length;
					this.arlSettingDataSct2ValFormat.Add("{0,"+hdrStrLeng.ToString()+":C}");
					i = i+ 1;
				} while (i < this.arlSettingDataSct2HdrFlds.Count);
			}
			//
			// initialize the arrays for SettingData - Section 3
			//
			this.arlSettingDataSct3HdrFlds.Clear();
			// Section 3 has twenty labels. ExtVRf, ExtVeg, Struc, SLPos, PotVRf, PotVeg, UCode and
			// Lat_Lon are flagged "L"; the other twelve are "R".
			this.arlSettingDataSct3HdrFlds.Add("Acres");
			this.arlSettingDataSct3HdrFlds.Add("PhotoId     ");
			this.arlSettingDataSct3HdrFlds.Add("Strat ");
			this.arlSettingDataSct3HdrFlds.Add("ExtVRf ");
			this.arlSettingDataSct3HdrFlds.Add("ExtVeg ");
			this.arlSettingDataSct3HdrFlds.Add("Struc ");
			this.arlSettingDataSct3HdrFlds.Add("CGr%");
			this.arlSettingDataSct3HdrFlds.Add("FuM");
			this.arlSettingDataSct3HdrFlds.Add("Elev ");
			this.arlSettingDataSct3HdrFlds.Add("Asp");
			this.arlSettingDataSct3HdrFlds.Add("Slp");
			this.arlSettingDataSct3HdrFlds.Add("SLPos");
			this.arlSettingDataSct3HdrFlds.Add("RaG1");
			this.arlSettingDataSct3HdrFlds.Add("RaG2");
			this.arlSettingDataSct3HdrFlds.Add("HtG");
			this.arlSettingDataSct3HdrFlds.Add("PotVRf ");
			this.arlSettingDataSct3HdrFlds.Add("PotVeg    ");
			this.arlSettingDataSct3HdrFlds.Add("FPRf");
			this.arlSettingDataSct3HdrFlds.Add("UCode");
			this.arlSettingDataSct3HdrFlds.Add("Lat_Lon");
			this.arlSettingDataSct3HdrFlds.TrimToSize();
			this.arlSettingDataSct3ValJustify.Clear();
			this.arlSettingDataSct3ValJustify.Add("R");
			this.arlSettingDataSct3ValJustify.Add("R");
			this.arlSettingDataSct3ValJustify.Add("R");
			this.arlSettingDataSct3ValJustify.Add("L");
			this.arlSettingDataSct3ValJustify.Add("L");
			this.arlSettingDataSct3ValJustify.Add("L");
			this.arlSettingDataSct3ValJustify.Add("R");
			this.arlSettingDataSct3ValJustify.Add("R");
			this.arlSettingDataSct3ValJustify.Add("R");
			this.arlSettingDataSct3ValJustify.Add("R");
			this.arlSettingDataSct3ValJustify.Add("R");
			this.arlSettingDataSct3ValJustify.Add("L");
			this.arlSettingDataSct3ValJustify.Add("R");
			this.arlSettingDataSct3ValJustify.Add("R");
			this.arlSettingDataSct3ValJustify.Add("R");
			this.arlSettingDataSct3ValJustify.Add("L");
			this.arlSettingDataSct3ValJustify.Add("L");
			this.arlSettingDataSct3ValJustify.Add("R");
			this.arlSettingDataSct3ValJustify.Add("L");
			this.arlSettingDataSct3ValJustify.Add("L");
			this.arlSettingDataSct3ValJustify.TrimToSize();

			this.arlSettingDataSct3HdrFormat.Clear();
			this.arlSettingDataSct3ValFormat.Clear();

			i= 0;
			if (0 < this.arlSettingDataSct3HdrFlds.Count)
			{
				do
				{
					wCmdy = this.arlSettingDataSct3HdrFlds[i].ToString();

					valStrLeng = wCmdy.Length;
					this.arlSettingDataSct3HdrFormat.Add("{0,-"+valStrLeng.ToString()+":C}");

					hdrStrLeng = wCmdy.Length;
					this.arlSettingDataSct3ValFormat.Add("{0,"+hdrStrLeng.ToString()+":C}");
					i = i+ 1;
				} while (i < this.arlSettingDataSct3HdrFlds.Count);
			}

			// This one map holds the labels of Sections 1, 2 and 3; those sections have no
			// separate maps. Any label added to one of the three lists needs an entry here too,
			// and it must not repeat a label from the other two sections, ignoring case, or Add
			// throws.
			this.sdctSettingDataXMap.Clear();
			this.sdctSettingDataXMap.Add("Acres", "ACRES");
			this.sdctSettingDataXMap.Add("Admin Forest", "FOREST_ADMIN");
			this.sdctSettingDataXMap.Add("Admin Region", "REGION_ADMIN");
			this.sdctSettingDataXMap.Add("Asp", "ASPECT");
			this.sdctSettingDataXMap.Add("CGr%", "CAP_GROWING_AREA_PCT");
			this.sdctSettingDataXMap.Add("County", "COUNTY");
			// The key is the padded "Date" label exactly as listed in Section 2.
			this.sdctSettingDataXMap.Add("Date      ", "MEASUREMENT_DATE");
			this.sdctSettingDataXMap.Add("Declination", "DECLINATION");
			this.sdctSettingDataXMap.Add("District", "DISTRICT_NO");
			this.sdctSettingDataXMap.Add("Elev ", "ELEVATION");
			this.sdctSettingDataXMap.Add("Exam Level", "EXAM_CODE");
			this.sdctSettingDataXMap.Add("Examiner        ", "EXAMINER");
			this.sdctSettingDataXMap.Add("Purpose", "PURPOSE_CODE");
			this.sdctSettingDataXMap.Add("ExtVeg ", "EV_CODE");
			this.sdctSettingDataXMap.Add("ExtVRf ", "EV_REF_CODE");
			this.sdctSettingDataXMap.Add("FireID              ", "FIRE_REF_ID");
			this.sdctSettingDataXMap.Add("FPRf", "FUEL_PHOTO_REFERENCE");
			this.sdctSettingDataXMap.Add("FuM", "FUEL_MODEL");
			this.sdctSettingDataXMap.Add("HtG", "HEIGTH_GROWTH_INTERVAL");
			this.sdctSettingDataXMap.Add("Lat_Lon", "LAT_LON_DATUM");
			this.sdctSettingDataXMap.Add("Location        ", "LOCATION");
			this.sdctSettingDataXMap.Add("Owner", "OWNER");
			this.sdctSettingDataXMap.Add("Meas No", "MEASUREMENT_NO");
			this.sdctSettingDataXMap.Add("PhotoId     ", "AIRPH_CN");
			this.sdctSettingDataXMap.Add("PotVeg    ", "PV_CODE");
			this.sdctSettingDataXMap.Add("PotVRf ", "PV_REF_CODE");
			this.sdctSettingDataXMap.Add("Precision", "PRECISION_PROTOCOL");
			this.sdctSettingDataXMap.Add("Project Name                      ", "PROJECT_NAME");
			this.sdctSettingDataXMap.Add("Proc Forest", "FOREST_PROC");
			this.sdctSettingDataXMap.Add("Proc Region", "REGION_PROC");
			this.sdctSettingDataXMap.Add("RaG1", "RADIAL_GROWTH_INTERVAL");
			this.sdctSettingDataXMap.Add("RaG2", "RADIAL_GROWTH_INTERVAL_2");
			this.sdctSettingDataXMap.Add("Slp", "SLOPE");
			this.sdctSettingDataXMap.Add("SLPos", "SLOPE_POSITION");
			this.sdctSettingDataXMap.Add("State", "STATE");
			this.sdctSettingDataXMap.Add("Stand", "STAND_ID");
			this.sdctSettingDataXMap.Add("Strat ", "STRATUM");
			this.sdctSettingDataXMap.Add("Struc ", "STRUCTURE");
			this.sdctSettingDataXMap.Add("UCode", "USER_CODE");
			//
			// initialize the arrays for SettingRemarks
			//
			this.arlSettingRemarksHdrFlds.Clear();
			// The same single-label pattern as PlotRemarks, kept in its own lists and map.
			this.arlSettingRemarksHdrFlds.Add("Remarks");
			this.arlSettingRemarksHdrFlds.TrimToSize();
			this.arlSettingRemarksValJustify.Clear();
			this.arlSettingRemarksValJustify.Add("L");
			this.arlSettingRemarksValJustify.TrimToSize();

			this.arlSettingRemarksHdrFormat.Clear();
			this.arlSettingRemarksValFormat.Clear();

			i= 0;
			if (0 < this.arlSettingRemarksHdrFlds.Count)
			{
				do
				{
					wHdr = this.arlSettingRemarksHdrFlds[i].ToString();

					valStrLeng = wHdr.Length;
					this.arlSettingRemarksHdrFormat.Add("{0,-"+valStrLeng.ToString()+":C}");

					hdrStrLeng = wHdr.Length;
					this.arlSettingRemarksValFormat.Add("{0,"+hdrStrLeng.ToString()+":C}");
					i = i+ 1;
				} while (i < this.arlSettingRemarksHdrFlds.Count);
			}

			this.sdctSettingRemarksXMap.Clear();
			this.sdctSettingRemarksXMap.Add("Remarks", "REMARKS");
			//
			// initialize the arrays for SfcMeas
			//
			this.arlSfcMeasHdrFlds.Clear();
			// "SurC " is 5 wide with its trailing space. The surface cover and remarks values are
			// flagged "L" and the percent value "R".
			this.arlSfcMeasHdrFlds.Add("SurC ");
			this.arlSfcMeasHdrFlds.Add("Cov%");
			this.arlSfcMeasHdrFlds.Add("Remarks");
			this.arlSfcMeasHdrFlds.TrimToSize();
			this.arlSfcMeasValJustify.Clear();
			this.arlSfcMeasValJustify.Add("L");
			this.arlSfcMeasValJustify.Add("R");
			this.arlSfcMeasValJustify.Add("L");
			this.arlSfcMeasValJustify.TrimToSize();

			this.arlSfcMeasHdrFormat.Clear();
			this.arlSfcMeasValFormat.Clear();
			i= 0;
			if (0 < this.arlSfcMeasHdrFlds.Count)
			{
				do
				{
					wCmde = this.arlSfcMeasHdrFlds[i].ToString();

					valStrLeng = wCmde.Length;
					this.arlSfcMeasHdrFormat.Add("{0,-"+valStrLeng.ToString()+":C}");

					hdrStrLeng = wCmde.Length;
					this.arlSfcMeasValFormat.Add("{0,"+hdrStrLeng.ToString()+":C}");
					i = i+ 1;
				} while (i < this.arlSfcMeasHdrFlds.Count);
			}

			this.sdctSfcMeasXMap.Clear();
			this.sdctSfcMeasXMap.Add("SurC ", "SURFACE_COVER_CODE");
			this.sdctSfcMeasXMap.Add("Cov%", "COVER_PERCENT");
			this.sdctSfcMeasXMap.Add("Remarks", "REMARKS");
			//
			// initialize the arrays for SpeciesMgtInt
			//
			this.arlSpeciesMgtIntHdrFlds.Clear();
			// One label and one "R" flag, giving "{0,-7:C}" and "{0,7:C}" from "Species".
			this.arlSpeciesMgtIntHdrFlds.Add("Species");
			this.arlSpeciesMgtIntHdrFlds.TrimToSize();
			this.arlSpeciesMgtIntValJustify.Clear();
			this.arlSpeciesMgtIntValJustify.Add("R");
			this.arlSpeciesMgtIntValJustify.TrimToSize();

			this.arlSpeciesMgtIntHdrFormat.Clear();
			this.arlSpeciesMgtIntValFormat.Clear();
			i= 0;
			if (0 < this.arlSpeciesMgtIntHdrFlds.Count)
			{
				do
				{
					wCmdh = this.arlSpeciesMgtIntHdrFlds[i].ToString();

					valStrLeng = wCmdh.Length;
					this.arlSpeciesMgtIntHdrFormat.Add("{0,-"+valStrLeng.ToString()+":C}");

					hdrStrLeng = wCmdh.Length;
					this.arlSpeciesMgtIntValFormat.Add("{0,"+hdrStrLeng.ToString()+":C}");
					i = i +1;
				} while (i < this.arlSpeciesMgtIntHdrFlds.Count);
			}

			this.sdctSpeciesMgtIntXMap.Clear();
			this.sdctSpeciesMgtIntXMap.Add("Species", "SPECIES_SYMBOL");
			//
			// initialize the arrays for StandDamage
			//
			this.arlStandDamageHdrFlds.Clear();
			// The three labels start the same way in the source and are padded to the same length,
			// so all three columns come out equally wide. All are flagged "L".
			this.arlStandDamageHdrFlds.Add("Category                            ");
			this.arlStandDamageHdrFlds.Add("Agent                               ");
			this.arlStandDamageHdrFlds.Add("Severity                            ");
			this.arlStandDamageHdrFlds.TrimToSize();
			this.arlStandDamageValJustify.Clear();
			this.arlStandDamageValJustify.Add("L");
			this.arlStandDamageValJustify.Add("L");
			this.arlStandDamageValJustify.Add("L");
			this.arlStandDamageValJustify.TrimToSize();

			this.arlStandDamageHdrFormat.Clear();
			this.arlStandDamageValFormat.Clear();

			i= 0;
			if (0 < this.arlStandDamageHdrFlds.Count)
			{
				do
				{
					wCmdd = this.arlStandDamageHdrFlds[i].ToString();

					valStrLeng = wCmdd.Length;
					this.arlStandDamageHdrFormat.Add("{0,-"+valStrLeng.ToString()+":C}");

					hdrStrLeng = wCmdd.Length;
					this.arlStandDamageValFormat.Add("{0,"+hdrStrLeng.ToString()+":C}");
					i = i+ 1;
				} while (i < this.arlStandDamageHdrFlds.Count);
			}

			this.sdctStandDamageXMap.Clear();
			// The keys must match the padded labels exactly. The same padded strings appear again
			// in the TreeDamage map, which is allowed because each section has its own
			// StringDictionary.
			this.sdctStandDamageXMap.Add("Category                            ", "CATEGORY_CODE");
			this.sdctStandDamageXMap.Add("Agent                               ", "AGENT_CODE");
			this.sdctStandDamageXMap.Add("Severity                            ", "SEVERITY_RATING_CODE");
			//
			// initialize the arrays for TreeDamage
			//
			this.arlTreeDamageHdrFlds.Clear();
			// Five labels, all flagged "L". "TagID" is unpadded and 5 wide, while the category,
			// agent, part and severity labels are padded wider.
			this.arlTreeDamageHdrFlds.Add("TagID");
			this.arlTreeDamageHdrFlds.Add("Category                            ");
			this.arlTreeDamageHdrFlds.Add("Agent                               ");
			this.arlTreeDamageHdrFlds.Add("Part                             ");
			this.arlTreeDamageHdrFlds.Add("Severity                            ");
			this.arlTreeDamageHdrFlds.TrimToSize();
			this.arlTreeDamageValJustify.Clear();
			this.arlTreeDamageValJustify.Add("L");
			this.arlTreeDamageValJustify.Add("L");
			this.arlTreeDamageValJustify.Add("L");
			this.arlTreeDamageValJustify.Add("L");
			this.arlTreeDamageValJustify.Add("L");
			this.arlTreeDamageValJustify.TrimToSize();

			this.arlTreeDamageHdrFormat.Clear();
			this.arlTreeDamageValFormat.Clear();

			i= 0;
			if (0 < this.arlTreeDamageHdrFlds.Count)
			{
				do
				{
					wCmdi = this.arlTreeDamageHdrFlds[i].ToString();

					valStrLeng = wCmdi.Length;
					this.arlTreeDamageHdrFormat.Add("{0,-"+valStrLeng.ToString()+":C}");

					hdrStrLeng = wCmdi.Length;
					this.arlTreeDamageValFormat.Add("{0,"+hdrStrLeng.ToString()+":C}");
					i = i+ 1;
				} while (i < this.arlTreeDamageHdrFlds.Count);
			}

			// One entry per label, keyed by the same padded strings as the header list above.
			this.sdctTreeDamageXMap.Clear();
			this.sdctTreeDamageXMap.Add("TagID", "TAG_ID");
			this.sdctTreeDamageXMap.Add("Category                            ", "CATEGORY_CODE");
			this.sdctTreeDamageXMap.Add("Agent                               ", "AGENT_CODE");
			this.sdctTreeDamageXMap.Add("Part                             ", "TREE_PART_CODE");
			this.sdctTreeDamageXMap.Add("Severity                            ", "SEVERITY_RATING_CODE");
			//
			// initialize the arrays for TreeMeasurement
			//
			this.arlTreeMeasurementHdrFlds.Clear();
			// Twenty-four labels. The first five (TagID, TS, Cls, SG, Species) are flagged "L" and
			// the remaining nineteen "R". Several two-letter labels carry a trailing space, making
			// them 3 wide.
			this.arlTreeMeasurementHdrFlds.Add("TagID");
			this.arlTreeMeasurementHdrFlds.Add("TS ");
			this.arlTreeMeasurementHdrFlds.Add("Cls");
			this.arlTreeMeasurementHdrFlds.Add("SG ");
			this.arlTreeMeasurementHdrFlds.Add("Species");
			this.arlTreeMeasurementHdrFlds.Add("TCnt");
			this.arlTreeMeasurementHdrFlds.Add("Dia  ");
			this.arlTreeMeasurementHdrFlds.Add("Height");
			this.arlTreeMeasurementHdrFlds.Add("HtCr");
			this.arlTreeMeasurementHdrFlds.Add("RaG1");
			this.arlTreeMeasurementHdrFlds.Add("RaG2");
			this.arlTreeMeasurementHdrFlds.Add("HgtG");
			this.arlTreeMeasurementHdrFlds.Add("Age");
			this.arlTreeMeasurementHdrFlds.Add("CRat");
			this.arlTreeMeasurementHdrFlds.Add("CC ");
			this.arlTreeMeasurementHdrFlds.Add("WU ");
			this.arlTreeMeasurementHdrFlds.Add("LS ");
			this.arlTreeMeasurementHdrFlds.Add("CS ");
			this.arlTreeMeasurementHdrFlds.Add("Stm#");
			this.arlTreeMeasurementHdrFlds.Add("UseF");
			this.arlTreeMeasurementHdrFlds.Add("TO ");
			this.arlTreeMeasurementHdrFlds.Add("CrnW");
			this.arlTreeMeasurementHdrFlds.Add("Azim");
			this.arlTreeMeasurementHdrFlds.Add("Dist");
			this.arlTreeMeasurementHdrFlds.TrimToSize();
			this.arlTreeMeasurementValJustify.Clear();
			this.arlTreeMeasurementValJustify.Add("L");
			this.arlTreeMeasurementValJustify.Add("L");
			this.arlTreeMeasurementValJustify.Add("L");
			this.arlTreeMeasurementValJustify.Add("L");
			this.arlTreeMeasurementValJustify.Add("L");
			this.arlTreeMeasurementValJustify.Add("R");
			this.arlTreeMeasurementValJustify.Add("R");
			this.arlTreeMeasurementValJustify.Add("R");
			this.arlTreeMeasurementValJustify.Add("R");
			this.arlTreeMeasurementValJustify.Add("R");
			this.arlTreeMeasurementValJustify.Add("R");
			this.arlTreeMeasurementValJustify.Add("R");
			this.arlTreeMeasurementValJustify.Add("R");
			this.arlTreeMeasurementValJustify.Add("R");
			this.arlTreeMeasurementValJustify.Add("R");
			this.arlTreeMeasurementValJustify.Add("R");
			this.arlTreeMeasurementValJustify.Add("R");
			this.arlTreeMeasurementValJustify.Add("R");
			this.arlTreeMeasurementValJustify.Add("R");
			this.arlTreeMeasurementValJustify.Add("R");
			this.arlTreeMeasurementValJustify.Add("R");
			this.arlTreeMeasurementValJustify.Add("R");
			this.arlTreeMeasurementValJustify.Add("R");
			this.arlTreeMeasurementValJustify.Add("R");
			this.arlTreeMeasurementValJustify.TrimToSize();

			this.arlTreeMeasurementHdrFormat.Clear();
			this.arlTreeMeasurementValFormat.Clear();

			i= 0;
			if (0 < this.arlTreeMeasurementHdrFlds.Count)
			{
				do
				{
					wCmdm = this.arlTreeMeasurementHdrFlds[i].ToString();

					valStrLeng = wCmdm.Length;
					this.arlTreeMeasurementHdrFormat.Add("{0,-"+valStrLeng.ToString()+":C}");

					hdrStrLeng = wCmdm.Length;
					this.arlTreeMeasurementValFormat.Add("{0,"+hdrStrLeng.ToString()+":C}");
					i = i+ 1;
				} while (i < this.arlTreeMeasurementHdrFlds.Count);
			}

			// The map holds one entry for each of the 24 labels, added in a different order from
			// the columns. Key lookups do not depend on that order.
			this.sdctTreeMeasurementXMap.Clear();
			this.sdctTreeMeasurementXMap.Add("Age", "AGE");
			this.sdctTreeMeasurementXMap.Add("CS ", "CONE_SEROTINY");
			this.sdctTreeMeasurementXMap.Add("HtCr", "CROWN_BASE_HEIGHT");
			this.sdctTreeMeasurementXMap.Add("CC ", "CROWN_CLASS");
			this.sdctTreeMeasurementXMap.Add("CRat", "CROWN_RATIO");
			this.sdctTreeMeasurementXMap.Add("CrnW", "CROWN_WIDTH");
			this.sdctTreeMeasurementXMap.Add("Dia  ", "DIAMETER");
			this.sdctTreeMeasurementXMap.Add("Height", "HEIGHT");
			this.sdctTreeMeasurementXMap.Add("HgtG", "HEIGHT_GROWTH");
			this.sdctTreeMeasurementXMap.Add("LS ", "LOG_DECAY_CLASS");
			this.sdctTreeMeasurementXMap.Add("Stm#", "NO_OF_STEMS");
			this.sdctTreeMeasurementXMap.Add("RaG1", "RADIAL_GROWTH");
			this.sdctTreeMeasurementXMap.Add("RaG2", "RADIAL_GROWTH_2");
			this.sdctTreeMeasurementXMap.Add("SG ", "SITE_GROWTH");
			this.sdctTreeMeasurementXMap.Add("Species", "SPECIES_SYMBOL");
			this.sdctTreeMeasurementXMap.Add("TS ", "TREE_STATUS");
			this.sdctTreeMeasurementXMap.Add("TagID", "TAG_ID");
			this.sdctTreeMeasurementXMap.Add("TCnt", "TREE_COUNT");
			this.sdctTreeMeasurementXMap.Add("Cls", "TREE_CLASS");
			this.sdctTreeMeasurementXMap.Add("TO ", "FIRST_TREATMENT_OPTION");
			this.sdctTreeMeasurementXMap.Add("UseF", "USER_CODE");
			this.sdctTreeMeasurementXMap.Add("WU ", "TREE_USAGE");
			this.sdctTreeMeasurementXMap.Add("Azim", "AZIMUTH");
			this.sdctTreeMeasurementXMap.Add("Dist", "DISTANCE");
			//
			// initialize the arrays for TreeRemarks
			//
			this.arlTreeRemarksHdrFlds.Clear();
			this.arlTreeRemarksHdrFlds.Add("TagID");
			this.arlTreeRemarksHdrFlds.Add("Remarks");
			this.arlTreeRemarksHdrFlds.TrimToSize();
			this.arlTreeRemarksValJustify.Clear();
			this.arlTreeRemarksValJustify.Add("L");
			this.arlTreeRemarksValJustify.Add("L");
			this.arlTreeRemarksValJustify.TrimToSize();

			this.arlTreeRemarksHdrFormat.Clear();
			this.arlTreeRemarksValFormat.Clear();

			i= 0;
			if (0 < this.arlTreeRemarksHdrFlds.Count)
			{
				do
				{
					// wCmdf is used only by this loop.
					wCmdf = this.arlTreeRemarksHdrFlds[i].ToString();

					valStrLeng = wCmdf.Length;
					// "TagID" gives "{0,-5:C}" and "Remarks" gives "{0,-7:C}".
					this.arlTreeRemarksHdrFormat.Add("{0,-"+valStrLeng.ToString()+":C}");

					hdrStrLeng = wCmdf.Length;
					// In this section the value format is also "{0,-N:C}", left-aligned. TagID and
					// Remarks values are therefore padded on the right, which agrees with the two
					// "L" flags above.
					this.arlTreeRemarksValFormat.Add("{0,-"+hdrStrLeng.ToString()+":C}");
					i = i +1;
				} while (i < this.arlTreeRemarksHdrFlds.Count);
			}

			this.sdctTreeRemarksXMap.Clear();
			this.sdctTreeRemarksXMap.Add("TagID", "TAG_ID");
			this.sdctTreeRemarksXMap.Add("Remarks", "REMARKS");
			//
			// initialize the arrays for VegMeasByLifeform
			//
			this.arlVegMeasByLifeformHdrFlds.Clear();
			// Eight labels. LF, Layer, L/D, UserF and Remarks are flagged "L"; Cov%, Hgt and Dia
			// are "R".
			this.arlVegMeasByLifeformHdrFlds.Add("LF ");
			this.arlVegMeasByLifeformHdrFlds.Add("Layer");
			this.arlVegMeasByLifeformHdrFlds.Add("Cov%");
			this.arlVegMeasByLifeformHdrFlds.Add("L/D");
			this.arlVegMeasByLifeformHdrFlds.Add("Hgt  ");
			this.arlVegMeasByLifeformHdrFlds.Add("Dia ");
			this.arlVegMeasByLifeformHdrFlds.Add("UserF");
			this.arlVegMeasByLifeformHdrFlds.Add("Remarks");
			this.arlVegMeasByLifeformHdrFlds.TrimToSize();
			this.arlVegMeasByLifeformValJustify.Clear();
			this.arlVegMeasByLifeformValJustify.Add("L");
			this.arlVegMeasByLifeformValJustify.Add("L");
			this.arlVegMeasByLifeformValJustify.Add("R");
			this.arlVegMeasByLifeformValJustify.Add("L");
			this.arlVegMeasByLifeformValJustify.Add("R");
			this.arlVegMeasByLifeformValJustify.Add("R");
			this.arlVegMeasByLifeformValJustify.Add("L");
			this.arlVegMeasByLifeformValJustify.Add("L");
			this.arlVegMeasByLifeformValJustify.TrimToSize();

			this.arlVegMeasByLifeformHdrFormat.Clear();
			this.arlVegMeasByLifeformValFormat.Clear();

			i= 0;
			if (0 < this.arlVegMeasByLifeformHdrFlds.Count)
			{
				do
				{
					wCmdk = this.arlVegMeasByLifeformHdrFlds[i].ToString();

					valStrLeng = wCmdk.Length;
					this.arlVegMeasByLifeformHdrFormat.Add("{0,-"+valStrLeng.ToString()+":C}");

					hdrStrLeng = wCmdk.Length;
					// "Hgt  " with two trailing spaces gives "{0,5:C}", so a height string "12"
					// prints as three spaces then 12.
					this.arlVegMeasByLifeformValFormat.Add("{0,"+hdrStrLeng.ToString()+":C}");
					i = i+ 1;
				} while (i < this.arlVegMeasByLifeformHdrFlds.Count);
			}

			// LF, Layer, Cov% and L/D map to the same identifiers as in the two species-based
			// sections below. Each section still owns a separate map.
			this.sdctVegMeasByLifeformXMap.Clear();
			this.sdctVegMeasByLifeformXMap.Add("LF ", "LIFEFORM_CODE");
			this.sdctVegMeasByLifeformXMap.Add("Layer", "LAYER");
			this.sdctVegMeasByLifeformXMap.Add("Cov%", "COVER_PERCENT");
			this.sdctVegMeasByLifeformXMap.Add("L/D", "LIVE_DEAD");
			this.sdctVegMeasByLifeformXMap.Add("Hgt  ", "HEIGHT");
			this.sdctVegMeasByLifeformXMap.Add("Dia ", "DIAMETER");
			this.sdctVegMeasByLifeformXMap.Add("UserF", "USER_CODE");
			this.sdctVegMeasByLifeformXMap.Add("Remarks", "REMARKS");
			//
			// initialize the arrays for VegMeasBySpeciesLayer
			//
			this.arlVegMeasBySpeciesLayerHdrFlds.Clear();
			// Twelve labels. Cov%, Hgt, Dia and Age are flagged "R"; the other eight are "L".
			this.arlVegMeasBySpeciesLayerHdrFlds.Add("LF ");
			this.arlVegMeasBySpeciesLayerHdrFlds.Add("Layer");
			this.arlVegMeasBySpeciesLayerHdrFlds.Add("Species");
			this.arlVegMeasBySpeciesLayerHdrFlds.Add("Cov%");
			this.arlVegMeasBySpeciesLayerHdrFlds.Add("L/D");
			this.arlVegMeasBySpeciesLayerHdrFlds.Add("Hgt  ");
			this.arlVegMeasBySpeciesLayerHdrFlds.Add("Dia ");
			this.arlVegMeasBySpeciesLayerHdrFlds.Add("Age");
			this.arlVegMeasBySpeciesLayerHdrFlds.Add("Mat");
			this.arlVegMeasBySpeciesLayerHdrFlds.Add("Shrub  ");
			this.arlVegMeasBySpeciesLayerHdrFlds.Add("UserF");
			this.arlVegMeasBySpeciesLayerHdrFlds.Add("Remarks");
			this.arlVegMeasBySpeciesLayerHdrFlds.TrimToSize();
			this.arlVegMeasBySpeciesLayerValJustify.Clear();
			this.arlVegMeasBySpeciesLayerValJustify.Add("L");
			this.arlVegMeasBySpeciesLayerValJustify.Add("L");
			this.arlVegMeasBySpeciesLayerValJustify.Add("L");
			this.arlVegMeasBySpeciesLayerValJustify.Add("R");
			this.arlVegMeasBySpeciesLayerValJustify.Add("L");
			this.arlVegMeasBySpeciesLayerValJustify.Add("R");
			this.arlVegMeasBySpeciesLayerValJustify.Add("R");
			this.arlVegMeasBySpeciesLayerValJustify.Add("R");
			this.arlVegMeasBySpeciesLayerValJustify.Add("L");
			this.arlVegMeasBySpeciesLayerValJustify.Add("L");
			this.arlVegMeasBySpeciesLayerValJustify.Add("L");
			this.arlVegMeasBySpeciesLayerValJustify.Add("L");
			this.arlVegMeasBySpeciesLayerValJustify.TrimToSize();

			this.arlVegMeasBySpeciesLayerHdrFormat.Clear();
			this.arlVegMeasBySpeciesLayerValFormat.Clear();

			i= 0;
			if (0 < this.arlVegMeasBySpeciesLayerHdrFlds.Count)
			{
				do
				{
					wCmdl = this.arlVegMeasBySpeciesLayerHdrFlds[i].ToString();

					valStrLeng = wCmdl.Length;
					this.arlVegMeasBySpeciesLayerHdrFormat.Add("{0,-"+valStrLeng.ToString()+":C}");

					hdrStrLeng = wCmdl.Length;
					// "Shrub  " is 7 characters, so its value format is "{0,7:C}".
					this.arlVegMeasBySpeciesLayerValFormat.Add("{0,"+hdrStrLeng.ToString()+":C}");
					i = i +1;
				} while (i < this.arlVegMeasBySpeciesLayerHdrFlds.Count);
			}

			this.sdctVegMeasBySpeciesLayerXMap.Clear();
			this.sdctVegMeasBySpeciesLayerXMap.Add("LF ", "LIFEFORM_CODE");
			this.sdctVegMeasBySpeciesLayerXMap.Add("Layer", "LAYER");
			this.sdctVegMeasBySpeciesLayerXMap.Add("Species", "SPECIES_SYMBOL");
			this.sdctVegMeasBySpeciesLayerXMap.Add("Cov%", "COVER_PERCENT");
			this.sdctVegMeasBySpeciesLayerXMap.Add("L/D", "LIVE_DEAD");
			this.sdctVegMeasBySpeciesLayerXMap.Add("Hgt  ", "HEIGHT");
			this.sdctVegMeasBySpeciesLayerXMap.Add("Dia ", "DIAMETER");
			this.sdctVegMeasBySpeciesLayerXMap.Add("Age", "AGE");
			this.sdctVegMeasBySpeciesLayerXMap.Add("Mat", "SHRUB_AGE_CLASS");
			this.sdctVegMeasBySpeciesLayerXMap.Add("Shrub  ", "SHRUB_FORM_CLASS");
			this.sdctVegMeasBySpeciesLayerXMap.Add("UserF", "USER_CODE");
			this.sdctVegMeasBySpeciesLayerXMap.Add("Remarks", "REMARKS");
			//
			// initialize the arrays for VegMeasBySpecies
			//
			this.arlVegMeasBySpeciesHdrFlds.Clear();
			// Six labels. Only Cov% is flagged "R".
			this.arlVegMeasBySpeciesHdrFlds.Add("LF ");
			this.arlVegMeasBySpeciesHdrFlds.Add("Species");
			this.arlVegMeasBySpeciesHdrFlds.Add("Cov%");
			this.arlVegMeasBySpeciesHdrFlds.Add("L/D");
			this.arlVegMeasBySpeciesHdrFlds.Add("UserF");
			this.arlVegMeasBySpeciesHdrFlds.Add("Remarks");
			this.arlVegMeasBySpeciesHdrFlds.TrimToSize();
			this.arlVegMeasBySpeciesValJustify.Clear();
			this.arlVegMeasBySpeciesValJustify.Add("L");
			this.arlVegMeasBySpeciesValJustify.Add("L");
			this.arlVegMeasBySpeciesValJustify.Add("R");
			this.arlVegMeasBySpeciesValJustify.Add("L");
			this.arlVegMeasBySpeciesValJustify.Add("L");
			this.arlVegMeasBySpeciesValJustify.Add("L");
			this.arlVegMeasBySpeciesValJustify.TrimToSize();

			this.arlVegMeasBySpeciesHdrFormat.Clear();
			this.arlVegMeasBySpeciesValFormat.Clear();

			i= 0;
			if (0 < this.arlVegMeasBySpeciesHdrFlds.Count)
			{
				do
				{
					wCmdn = this.arlVegMeasBySpeciesHdrFlds[i].ToString();

					valStrLeng = wCmdn.Length;
					this.arlVegMeasBySpeciesHdrFormat.Add("{0,-"+valStrLeng.ToString()+":C}");

					hdrStrLeng = wCmdn.Length;
					this.arlVegMeasBySpeciesValFormat.Add("{0,"+hdrStrLeng.ToString()+":C}");
					i = i+ 1;
				} while (i < this.arlVegMeasBySpeciesHdrFlds.Count);
			}

			// The keys are plain labels, except "LF " with its trailing space, which must be
			// looked up with that space.
			this.sdctVegMeasBySpeciesXMap.Clear();
			this.sdctVegMeasBySpeciesXMap.Add("LF ", "LIFEFORM_CODE");
			this.sdctVegMeasBySpeciesXMap.Add("Species", "SPECIES_SYMBOL");
			this.sdctVegMeasBySpeciesXMap.Add("Cov%", "COVER_PERCENT");
			this.sdctVegMeasBySpeciesXMap.Add("L/D", "LIVE_DEAD");
			this.sdctVegMeasBySpeciesXMap.Add("UserF", "USER_CODE");
			this.sdctVegMeasBySpeciesXMap.Add("Remarks", "REMARKS");
			//
			// initialize the arrays for SettingDesign
			//
			this.arlSettingDesignHdrFlds.Clear();
			// Nine labels. ExpFactor, Azim, Selcrit#, MinValue and MaxValue are flagged "R";
			// Method, Filter, Subpop and Remarks are "L".
			this.arlSettingDesignHdrFlds.Add("Method");
			this.arlSettingDesignHdrFlds.Add("ExpFactor");
			this.arlSettingDesignHdrFlds.Add("Azim");
			this.arlSettingDesignHdrFlds.Add("Selcrit#");
			this.arlSettingDesignHdrFlds.Add("Filter ");
			this.arlSettingDesignHdrFlds.Add("Subpop ");
			this.arlSettingDesignHdrFlds.Add("MinValue");
			this.arlSettingDesignHdrFlds.Add("MaxValue");
			this.arlSettingDesignHdrFlds.Add("Remarks");
			this.arlSettingDesignHdrFlds.TrimToSize();
			this.arlSettingDesignValJustify.Clear();
			this.arlSettingDesignValJustify.Add("L");
			this.arlSettingDesignValJustify.Add("R");
			this.arlSettingDesignValJustify.Add("R");
			this.arlSettingDesignValJustify.Add("R");
			this.arlSettingDesignValJustify.Add("L");
			this.arlSettingDesignValJustify.Add("L");
			this.arlSettingDesignValJustify.Add("R");
			this.arlSettingDesignValJustify.Add("R");
			this.arlSettingDesignValJustify.Add("L");
			this.arlSettingDesignValJustify.TrimToSize();

			this.arlSettingDesignHdrFormat.Clear();
			this.arlSettingDesignValFormat.Clear();

			i= 0;
			if (0 < this.arlSettingDesignHdrFlds.Count)
			{
				do
				{
					wCmdo = this.arlSettingDesignHdrFlds[i].ToString();

					valStrLeng = wCmdo.Length;
					// "ExpFactor" is 9 characters, giving "{0,-9:C}" here and "{0,9:C}" for its
					// value.
					this.arlSettingDesignHdrFormat.Add("{0,-"+valStrLeng.ToString()+":C}");

					hdrStrLeng = wCmdo.Length;
					this.arlSettingDesignValFormat.Add("{0,"+hdrStrLeng.ToString()+":C}");
					i = i +1;
				} while (i < this.arlSettingDesignHdrFlds.Count);
			}

			// "Filter " and "Subpop " keep their trailing space as part of the key.
			this.sdctSettingDesignXMap.Clear();
			this.sdctSettingDesignXMap.Add("Method", "SAMPLE_METHOD");
			this.sdctSettingDesignXMap.Add("ExpFactor", "EXPANSION_FACTOR");
			this.sdctSettingDesignXMap.Add("Azim", "STARTING_AZIMUTH");
			this.sdctSettingDesignXMap.Add("Selcrit#", "SELCRIT_NUMBER");
			this.sdctSettingDesignXMap.Add("Filter ", "SUBPOP_FILTER");
			this.sdctSettingDesignXMap.Add("Subpop ", "SUBPOP_VARIABLE");
			this.sdctSettingDesignXMap.Add("MinValue", "SUBPOP_MIN_VALUE");
			this.sdctSettingDesignXMap.Add("MaxValue", "SUBPOP_MAX_VALUE");
			this.sdctSettingDesignXMap.Add("Remarks", "REMARKS");
			//
			// initialize the arrays for WitnessTrees
			//
			this.arlWitnessTreesHdrFlds.Clear();
			// Eleven labels. Diam, Azim and Dist are flagged "R"; the other eight are "L".
			// "Plot_Navigated_From" is 19 characters, the widest column in this section.
			this.arlWitnessTreesHdrFlds.Add("MonumentType");
			this.arlWitnessTreesHdrFlds.Add("WitnessType");
			this.arlWitnessTreesHdrFlds.Add("TagID");
			this.arlWitnessTreesHdrFlds.Add("Species");
			this.arlWitnessTreesHdrFlds.Add("DBH_DRC");
			this.arlWitnessTreesHdrFlds.Add("Diam");
			this.arlWitnessTreesHdrFlds.Add("Azim");
			this.arlWitnessTreesHdrFlds.Add("Dist");
			this.arlWitnessTreesHdrFlds.Add("Plot_Navigated_From");
			this.arlWitnessTreesHdrFlds.Add("Azim_NP");
			this.arlWitnessTreesHdrFlds.Add("Dist_NP");
			this.arlWitnessTreesHdrFlds.TrimToSize();
			this.arlWitnessTreesValJustify.Clear();
			this.arlWitnessTreesValJustify.Add("L");
			this.arlWitnessTreesValJustify.Add("L");
			this.arlWitnessTreesValJustify.Add("L");
			this.arlWitnessTreesValJustify.Add("L");
			this.arlWitnessTreesValJustify.Add("L");
			this.arlWitnessTreesValJustify.Add("R");
			this.arlWitnessTreesValJustify.Add("R");
			this.arlWitnessTreesValJustify.Add("R");
			this.arlWitnessTreesValJustify.Add("L");
			this.arlWitnessTreesValJustify.Add("L");
			this.arlWitnessTreesValJustify.Add("L");
			this.arlWitnessTreesValJustify.TrimToSize();

			this.arlWitnessTreesHdrFormat.Clear();
			this.arlWitnessTreesValFormat.Clear();

			i= 0;
			if (0 < this.arlWitnessTreesHdrFlds.Count)
			{
				do
				{
					wCmdp = this.arlWitnessTreesHdrFlds[i].ToString();

					valStrLeng = wCmdp.Length;
					// "MonumentType" gives "{0,-12:C}".
					this.arlWitnessTreesHdrFormat.Add("{0,-"+valStrLeng.ToString()+":C}");

					hdrStrLeng = wCmdp.Length;
					this.arlWitnessTreesValFormat.Add("{0,"+hdrStrLeng.ToString()+":C}");
					i = i+ 1;
				} while (i < this.arlWitnessTreesHdrFlds.Count);
			}

			this.sdctWitnessTreesXMap.Clear();
			this.sdctWitnessTreesXMap.Add("MonumentType", "MONUMENT_TYPE");
			this.sdctWitnessTreesXMap.Add("WitnessType", "WITNESS_TYPE");
			this.sdctWitnessTreesXMap.Add("TagID", "TAG_ID");
			this.sdctWitnessTreesXMap.Add("Species", "SPECIES");
			// DBH_DRC maps to itself, so the key and value are the same string. StringDictionary
			// stores the key in lower case while the value keeps its case.
			wCmdq= "DBH_DRC";
			this.sdctWitnessTreesXMap.Add(wCmdq, wCmdq);
			this.sdctWitnessTreesXMap.Add("Diam", "DIAMETER");
			this.sdctWitnessTreesXMap.Add("Azim", "AZIMUTH");
			this.sdctWitnessTreesXMap.Add("Dist", "DISTANCE");
			this.sdctWitnessTreesXMap.Add("Plot_Navigated_From", "PLOT_NAVIGATED_FROM");
			this.sdctWitnessTreesXMap.Add("Azim_NP", "AZIMUTH_FROM_NAVIGATED_PLOT");
			this.sdctWitnessTreesXMap.Add("Dist_NP", "DISTANCE_FROM_NAVIGATED_PLOT");
			//
			// initialize the arrays for WitnessTreesRemarks
			//
			this.arlWitnessTreesRemarksHdrFlds.Clear();
			// Two labels flagged "L". MonumentType is also the first label of the WitnessTrees and
			// travel sections.
			this.arlWitnessTreesRemarksHdrFlds.Add("MonumentType");
			this.arlWitnessTreesRemarksHdrFlds.Add("Remarks");
			this.arlWitnessTreesRemarksHdrFlds.TrimToSize();
			this.arlWitnessTreesRemarksValJustify.Clear();
			this.arlWitnessTreesRemarksValJustify.Add("L");
			this.arlWitnessTreesRemarksValJustify.Add("L");
			this.arlWitnessTreesRemarksValJustify.TrimToSize();

			this.arlWitnessTreesRemarksHdrFormat.Clear();
			this.arlWitnessTreesRemarksValFormat.Clear();

			i= 0;
			if (0 < this.arlWitnessTreesRemarksHdrFlds.Count)
			{
				do
				{
					// wCmdq held "DBH_DRC" above. It is overwritten here before any use, so that
					// value has no effect on these formats.
					wCmdq = this.arlWitnessTreesRemarksHdrFlds[i].ToString();

					valStrLeng = wCmdq.Length;
					this.arlWitnessTreesRemarksHdrFormat.Add("{0,-"+valStrLeng.ToString()+":C}");

					hdrStrLeng = wCmdq.Length;
					this.arlWitnessTreesRemarksValFormat.Add("{0,"+hdrStrLeng.ToString()+":C}");
					i = i+ 1;
				} while (i < this.arlWitnessTreesRemarksHdrFlds.Count);
			}

			this.sdctWitnessTreesRemarksXMap.Clear();
			this.sdctWitnessTreesRemarksXMap.Add("MonumentType", "MONUMENT_TYPE");
			this.sdctWitnessTreesRemarksXMap.Add("Remarks", "REMARKS");
			//
			// initialize the arrays for WitnessTreesTravel
			//
			this.arlWitnessTreesTravelHdrFlds.Clear();
			// "TravelDescription" is 17 characters, so travel text gets "{0,17:C}", right-aligned
			// and not truncated if longer.
			this.arlWitnessTreesTravelHdrFlds.Add("MonumentType");
			this.arlWitnessTreesTravelHdrFlds.Add("TravelDescription");
			this.arlWitnessTreesTravelHdrFlds.TrimToSize();
			this.arlWitnessTreesTravelValJustify.Clear();
			this.arlWitnessTreesTravelValJustify.Add("L");
			this.arlWitnessTreesTravelValJustify.Add("L");
			this.arlWitnessTreesTravelValJustify.TrimToSize();

			this.arlWitnessTreesTravelHdrFormat.Clear();
			this.arlWitnessTreesTravelValFormat.Clear();

			i= 0;
			if (0 < this.arlWitnessTreesTravelHdrFlds.Count)
			{
				do
				{
					wCmdq = this.arlWitnessTreesTravelHdrFlds[i].ToString();

					valStrLeng = wCmdq.Length;
					this.arlWitnessTreesTravelHdrFormat.Add("{0,-"+valStrLeng.ToString()+":C}");

					hdrStrLeng = wCmdq.Length;
					this.arlWitnessTreesTravelValFormat.Add("{0,"+hdrStrLeng.ToString()+":C}");
					i = i+ 1;
				} while (i < this.arlWitnessTreesTravelHdrFlds.Count);
			}

			this.sdctWitnessTreesTravelXMap.Clear();
			this.sdctWitnessTreesTravelXMap.Add("MonumentType", "MONUMENT_TYPE");
			this.sdctWitnessTreesTravelXMap.Add("TravelDescription", "TRAVEL_DESC");

			//
			// initialize the arrays for PlotDesign
			//
			this.arlPlotDesignHdrFlds.Clear();
			// PlotDesign gets only its two header labels in this method. Its justify and format
			// lists and its map are not touched here.
			this.arlPlotDesignHdrFlds.Add("Meth");
			this.arlPlotDesignHdrFlds.Add("Sel");
			this.arlPlotDesignHdrFlds.TrimToSize();
			//
			// initialize the arrays for FIRE INFORMATION
			//
			this.arlFireInformationHdrFlds.Clear();
			// Six labels, all flagged "L". The fire reference and fire name labels are padded with
			// trailing spaces that widen their columns.
			this.arlFireInformationHdrFlds.Add("Fire Reference ID   ");
			this.arlFireInformationHdrFlds.Add("Fire Name           ");
			this.arlFireInformationHdrFlds.Add("Lat_Lon");
			this.arlFireInformationHdrFlds.Add("Declination");
			this.arlFireInformationHdrFlds.Add("ImgFlg");
			// "Fire Information Remarks" is 24 characters, giving "{0,-24:C}" and "{0,24:C}".
			this.arlFireInformationHdrFlds.Add("Fire Information Remarks");
			this.arlFireInformationHdrFlds.TrimToSize();

			this.arlFireInformationValJustify.Clear( );
			this.arlFireInformationValJustify.Add("L");
			this.arlFireInformationValJustify.Add("L");
			this.arlFireInformationValJustify.Add("L");
			this.arlFireInformationValJustify.Add("L");
			this.arlFireInformationValJustify.Add("L");
			this.arlFireInformationValJustify.Add("L");
			this.arlFireInformationValJustify.TrimToSize( );

			this.arlFireInformationHdrFormat.Clear();
			this.arlFireInformationValFormat.Clear();

			i= 0;
			if (0 < this.arlFireInformationHdrFlds.Count)
			{
				do
				{
					wCmdr = this.arlFireInformationHdrFlds[i].ToString();

					valStrLeng = wCmdr.Length;
					this.arlFireInformationHdrFormat.Add("{0,-"+valStrLeng.ToString()+":C}");

					hdrStrLeng = wCmdr.Length;
					this.arlFireInformationValFormat.Add("{0,"+hdrStrLeng.ToString()+":C}");
					i = i+ 1;
				} while (i < this.arlFireInformationHdrFlds.Count);
			}

			// The padded "Fire Reference ID" key also appears in the observation map below. This
			// works because the two maps are separate StringDictionary instances.
			this.sdctFireInformationXMap.Clear();
			this.sdctFireInformationXMap.Add("Fire Reference ID   ", "FIRE_ID");
			this.sdctFireInformationXMap.Add("Fire Name           ", "FIRE_NAME");
			this.sdctFireInformationXMap.Add("Lat_Lon", "FIRE_LAT_LON_DATUM");
			this.sdctFireInformationXMap.Add("Declination", "FIRE_DECLINATION");
			this.sdctFireInformationXMap.Add("ImgFlg", "IMAGE_FLAG");
			this.sdctFireInformationXMap.Add("Fire Information Remarks", "FIRE_INFO_REMARKS");

			//
			// initialize the arrays for FIRE OBSERVATIONS
			//
			this.arlFireObservationHdrFlds.Clear( );
			// Five labels, all flagged "L". "Observation Location Remarks" is 28 characters, the
			// widest here.
			this.arlFireObservationHdrFlds.Add("Fire Reference ID   ");
			this.arlFireObservationHdrFlds.Add("Date       ");
			this.arlFireObservationHdrFlds.Add("Time ");
			this.arlFireObservationHdrFlds.Add("Observation Location");
			this.arlFireObservationHdrFlds.Add("Observation Location Remarks");
			this.arlFireObservationHdrFlds.TrimToSize( );

			this.arlFireObservationValJustify.Clear( );
			this.arlFireObservationValJustify.Add("L");
			this.arlFireObservationValJustify.Add("L");
			this.arlFireObservationValJustify.Add("L");
			this.arlFireObservationValJustify.Add("L");
			this.arlFireObservationValJustify.Add("L");
			this.arlFireObservationValJustify.TrimToSize( );

			this.arlFireObservationHdrFormat.Clear();
			this.arlFireObservationValFormat.Clear();

			i= 0;
			if (0 < this.arlFireObservationHdrFlds.Count)
			{
				do
				{
					// wCmdt is used only by this loop.
					wCmdt = this.arlFireObservationHdrFlds[i].ToString();

					valStrLeng = wCmdt.Length;
					this.arlFireObservationHdrFormat.Add("{0,-"+valStrLeng.ToString()+":C}");

					hdrStrLeng = wCmdt.Length;
					this.arlFireObservationValFormat.Add("{0,"+hdrStrLeng.ToString()+":C}");
					i = i+ 1;
				} while (i < this.arlFireObservationHdrFlds.Count);
			}

			this.sdctFireObservationXMap.Clear();
			this.sdctFireObservationXMap.Add("Fire Reference ID   ", "FIRE_ID");
			this.sdctFireObservationXMap.Add("Date       ", "FIRE_DATE");
			this.sdctFireObservationXMap.Add("Time ", "FIRE_TIME");
			this.sdctFireObservationXMap.Add("Observation Location", "FIRE_LOCATION");
			this.sdctFireObservationXMap.Add("Observation Location Remarks", "OBSERVATION_LOCATION_REMARKS");

			//
			// initialize the arrays for FIRE SITE INFORMATION
			//
			this.arlFireSiteInfoHdrFlds.Clear();
			// Nine labels, all flagged "R". The six latitude and longitude labels are 7 characters
			// each, so every coordinate column gets "{0,7:C}".
			this.arlFireSiteInfoHdrFlds.Add("Aspect");
			this.arlFireSiteInfoHdrFlds.Add("Slope");
			this.arlFireSiteInfoHdrFlds.Add("Elevation");
			this.arlFireSiteInfoHdrFlds.Add("Lat_Deg");
			this.arlFireSiteInfoHdrFlds.Add("Lat_Min");
			this.arlFireSiteInfoHdrFlds.Add("Lat_Sec");
			this.arlFireSiteInfoHdrFlds.Add("Lon_Deg");
			this.arlFireSiteInfoHdrFlds.Add("Lon_Min");
			this.arlFireSiteInfoHdrFlds.Add("Lon_Sec");
			this.arlFireSiteInfoHdrFlds.TrimToSize();

			this.arlFireSiteInfoValJustify.Clear();
			this.arlFireSiteInfoValJustify.Add("R");
			this.arlFireSiteInfoValJustify.Add("R");
			this.arlFireSiteInfoValJustify.Add("R");
			this.arlFireSiteInfoValJustify.Add("R");
			this.arlFireSiteInfoValJustify.Add("R");
			this.arlFireSiteInfoValJustify.Add("R");
			this.arlFireSiteInfoValJustify.Add("R");
			this.arlFireSiteInfoValJustify.Add("R");
			this.arlFireSiteInfoValJustify.Add("R");
			this.arlFireSiteInfoValJustify.TrimToSize();

			this.arlFireSiteInfoHdrFormat.Clear();
			this.arlFireSiteInfoValFormat.Clear();

			i= 0;
			if (0 < this.arlFireSiteInfoHdrFlds.Count)
			{
				do
				{
					wCmds = this.arlFireSiteInfoHdrFlds[i].ToString();

					valStrLeng = wCmds.Length;
					this.arlFireSiteInfoHdrFormat.Add("{0,-"+valStrLeng.ToString()+":C}");

					hdrStrLeng = wCmds.Length;
					this.arlFireSiteInfoValFormat.Add("{0,"+hdrStrLeng.ToString()+":C}");
					i = i+ 1;
				} while (i < this.arlFireSiteInfoHdrFlds.Count);
			}

			// The identifiers here are prefixed FIRE_, keeping them apart from the plot-level
			// latitude and slope identifiers mapped in sdctPlotMeasXMap.
			this.sdctFireSiteInfoXMap.Clear();
			this.sdctFireSiteInfoXMap.Add("Aspect", "FIRE_ASPECT");
			this.sdctFireSiteInfoXMap.Add("Slope", "FIRE_SLOPE");
			this.sdctFireSiteInfoXMap.Add("Elevation", "FIRE_ELEVATION");
			this.sdctFireSiteInfoXMap.Add("Lat_Deg", "FIRE_LATITUDE_DEG");
			this.sdctFireSiteInfoXMap.Add("Lat_Min", "FIRE_LATITUDE_MIN");
			this.sdctFireSiteInfoXMap.Add("Lat_Sec", "FIRE_LATITUDE_SEC");
			this.sdctFireSiteInfoXMap.Add("Lon_Deg", "FIRE_LONGITUDE_DEG");
			this.sdctFireSiteInfoXMap.Add("Lon_Min", "FIRE_LONGITUDE_MIN");
			this.sdctFireSiteInfoXMap.Add("Lon_Sec", "FIRE_LONGITUDE_SEC");
			//
			// initialize the arrays for FIRE BEHAVIOR
			//
			this.arlFireBehaviorHdrFlds.Clear();
			// Thirteen labels, all flagged "R". "SpotDMin" and "SpotDMax" are 8 characters, the
			// widest in this section.
			this.arlFireBehaviorHdrFlds.Add("Activity");
			this.arlFireBehaviorHdrFlds.Add("Spread");
			this.arlFireBehaviorHdrFlds.Add("FlLen");
			this.arlFireBehaviorHdrFlds.Add("FlHgt");
			this.arlFireBehaviorHdrFlds.Add("FlD");
			this.arlFireBehaviorHdrFlds.Add("SpreadR");
			this.arlFireBehaviorHdrFlds.Add("SpreadA");
			this.arlFireBehaviorHdrFlds.Add("Spot");
			this.arlFireBehaviorHdrFlds.Add("SpotDMin");
			this.arlFireBehaviorHdrFlds.Add("SpotDMax");
			this.arlFireBehaviorHdrFlds.Add("Plum");
			this.arlFireBehaviorHdrFlds.Add("PlumA");
			this.arlFireBehaviorHdrFlds.Add("PlumH");
			this.arlFireBehaviorHdrFlds.TrimToSize();

			this.arlFireBehaviorValJustify.Clear();
			this.arlFireBehaviorValJustify.Add("R");
			this.arlFireBehaviorValJustify.Add("R");
			this.arlFireBehaviorValJustify.Add("R");
			this.arlFireBehaviorValJustify.Add("R");
			this.arlFireBehaviorValJustify.Add("R");
			this.arlFireBehaviorValJustify.Add("R");
			this.arlFireBehaviorValJustify.Add("R");
			this.arlFireBehaviorValJustify.Add("R");
			this.arlFireBehaviorValJustify.Add("R");
			this.arlFireBehaviorValJustify.Add("R");
			this.arlFireBehaviorValJustify.Add("R");
			this.arlFireBehaviorValJustify.Add("R");
			this.arlFireBehaviorValJustify.Add("R");
			this.arlFireBehaviorValJustify.TrimToSize();

			this.arlFireBehaviorHdrFormat.Clear();
			this.arlFireBehaviorValFormat.Clear();

			i= 0;
			if (0 < this.arlFireBehaviorHdrFlds.Count)
			{
				do
				{
					// wCmdu was last set in the PlotHistory loop and is overwritten here on the
					// first pass.
					wCmdu = this.arlFireBehaviorHdrFlds[i].ToString();

					valStrLeng = wCmdu.Length;
					this.arlFireBehaviorHdrFormat.Add("{0,-"+valStrLeng.ToString()+":C}");

					hdrStrLeng = wCmdu.Length;
					this.arlFireBehaviorValFormat.Add("{0,"+hdrStrLeng.ToString()+":C}");
					i = i+ 1;
				} while (i < this.arlFireBehaviorHdrFlds.Count);
			}

			// One entry per label; none of the keys carry padding.
			this.sdctFireBehaviorXMap.Clear();
			this.sdctFireBehaviorXMap.Add("Activity", "FIRE_ACTIVITY");
			this.sdctFireBehaviorXMap.Add("Spread", "SPREAD_TYPE");
			this.sdctFireBehaviorXMap.Add("FlLen", "FLAME_LENGTH");
			this.sdctFireBehaviorXMap.Add("FlHgt", "FLAME_HEIGHT");
			this.sdctFireBehaviorXMap.Add("FlD", "FLAME_DEPTH");
			this.sdctFireBehaviorXMap.Add("SpreadR", "SPREAD_RATE");
			this.sdctFireBehaviorXMap.Add("SpreadA", "SPREAD_AZIMUTH");
			this.sdctFireBehaviorXMap.Add("Spot", "SPOTTING");
			this.sdctFireBehaviorXMap.Add("SpotDMin", "SPOTTING_DISTANCE_MIN");
			this.sdctFireBehaviorXMap.Add("SpotDMax", "SPOTTING_DISTANCE_MAX");
			this.sdctFireBehaviorXMap.Add("Plum", "PLUME_BEHAVIOR");
			this.sdctFireBehaviorXMap.Add("PlumA", "PLUME_DIRECTION_AZIMUTH");
			this.sdctFireBehaviorXMap.Add("PlumH", "PLUME_HEIGHT");
			//
			// initialize the arrays for FIRE WEATHER
			//
			this.arlFireWeatherHdrFlds.Clear();
			// Ten labels, all flagged "R". "DaysRain" gives the widest column, "{0,8:C}".
			this.arlFireWeatherHdrFlds.Add("WindD");
			this.arlFireWeatherHdrFlds.Add("WindS");
			this.arlFireWeatherHdrFlds.Add("Gust");
			this.arlFireWeatherHdrFlds.Add("DryB");
			this.arlFireWeatherHdrFlds.Add("WetB");
			this.arlFireWeatherHdrFlds.Add("DewPnt");
			this.arlFireWeatherHdrFlds.Add("Humid");
			this.arlFireWeatherHdrFlds.Add("Cloud");
			this.arlFireWeatherHdrFlds.Add("Haines");
			this.arlFireWeatherHdrFlds.Add("DaysRain");
			this.arlFireWeatherHdrFlds.TrimToSize();

			this.arlFireWeatherValJustify.Clear();
			this.arlFireWeatherValJustify.Add("R");
			this.arlFireWeatherValJustify.Add("R");
			this.arlFireWeatherValJustify.Add("R");
			this.arlFireWeatherValJustify.Add("R");
			this.arlFireWeatherValJustify.Add("R");
			this.arlFireWeatherValJustify.Add("R");
			this.arlFireWeatherValJustify.Add("R");
			this.arlFireWeatherValJustify.Add("R");
			this.arlFireWeatherValJustify.Add("R");
			this.arlFireWeatherValJustify.Add("R");
			this.arlFireWeatherValJustify.TrimToSize();

			this.arlFireWeatherHdrFormat.Clear();
			this.arlFireWeatherValFormat.Clear();

			i= 0;
			if (0 < this.arlFireWeatherHdrFlds.Count)
			{
				do
				{
					wCmdv = this.arlFireWeatherHdrFlds[i].ToString();

					valStrLeng = wCmdv.Length;
					this.arlFireWeatherHdrFormat.Add("{0,-"+valStrLeng.ToString()+":C}");

					hdrStrLeng = wCmdv.Length;
					this.arlFireWeatherValFormat.Add("{0,"+hdrStrLeng.ToString()+":C}");
					i = i+ 1;
				} while (i < this.arlFireWeatherHdrFlds.Count);
			}

			// Keys match the unpadded labels above exactly.
			this.sdctFireWeatherXMap.Clear();
			this.sdctFireWeatherXMap.Add("WindD", "WIND_DIRECTION");
			this.sdctFireWeatherXMap.Add("WindS", "WIND_SPEED");
			this.sdctFireWeatherXMap.Add("Gust", "WIND_GUST_SPEED");
			this.sdctFireWeatherXMap.Add("DryB", "TEMPERATURE_DRY_BULB");
			this.sdctFireWeatherXMap.Add("WetB", "TEMPERATURE_WET_BULB");
			this.sdctFireWeatherXMap.Add("DewPnt", "TEMPERATURE_DEW_POINT");
			this.sdctFireWeatherXMap.Add("Humid", "RELATIVE_HUMIDITY");
			this.sdctFireWeatherXMap.Add("Cloud", "PERCENT_CLOUDINESS");
			this.sdctFireWeatherXMap.Add("Haines", "HAINES_INDEX");
			this.sdctFireWeatherXMap.Add("DaysRain", "DAYS_SINCE_RAIN");
			//
			// initialize the arrays for DEAD and DOWNED FUELS Section 1
			//
			this.arlFirefuelsSct1HdrFlds.Clear();
			// Eight labels. Only "Fuel Continuity Remarks" is flagged "L"; at 23 characters it
			// gets "{0,-23:C}" and "{0,23:C}".
			this.arlFirefuelsSct1HdrFlds.Add("Carrier");
			this.arlFirefuelsSct1HdrFlds.Add("FM_1");
			this.arlFirefuelsSct1HdrFlds.Add("FM_10");
			this.arlFirefuelsSct1HdrFlds.Add("FM_100");
			this.arlFirefuelsSct1HdrFlds.Add("FM_1000R");
			this.arlFirefuelsSct1HdrFlds.Add("FM_1000S");
			this.arlFirefuelsSct1HdrFlds.Add("FModel");
			this.arlFirefuelsSct1HdrFlds.Add("Fuel Continuity Remarks");
			this.arlFirefuelsSct1HdrFlds.TrimToSize();

			this.arlFirefuelsSct1ValJustify.Clear( );
			this.arlFirefuelsSct1ValJustify.Add("R");
			this.arlFirefuelsSct1ValJustify.Add("R");
			this.arlFirefuelsSct1ValJustify.Add("R");
			this.arlFirefuelsSct1ValJustify.Add("R");
			this.arlFirefuelsSct1ValJustify.Add("R");
			this.arlFirefuelsSct1ValJustify.Add("R");
			this.arlFirefuelsSct1ValJustify.Add("R");
			this.arlFirefuelsSct1ValJustify.Add("L");
			this.arlFirefuelsSct1ValJustify.TrimToSize( );

			this.arlFirefuelsSct1HdrFormat.Clear();
			this.arlFirefuelsSct1ValFormat.Clear();

			i= 0;
			if (0 < this.arlFirefuelsSct1HdrFlds.Count)
			{
				do
				{
					// wCmda is used only by this loop.
					wCmda = this.arlFirefuelsSct1HdrFlds[i].ToString();

					valStrLeng = wCmda.Length;
					this.arlFirefuelsSct1HdrFormat.Add("{0,-"+valStrLeng.ToString()+":C}");
					
					hdrStrLeng = wCmda.Length;
					this.arlFirefuelsSct1ValFormat.Add("{0,"+hdrStrLeng.ToString()+":C}");
					i = i+ 1;
				} while (i < this.arlFirefuelsSct1HdrFlds.Count);
			}

			//
			// initialize the arrays for DEAD and DOWNED FUELS Section 2
			//
			this.arlFirefuelsSct2HdrFlds.Clear();
			// Nine labels, all flagged "R". This section has no map of its own; its labels are
			// keyed in sdctFirefuelsXMap below, together with Section 1.
			this.arlFirefuelsSct2HdrFlds.Add("FM_Soil");
			this.arlFirefuelsSct2HdrFlds.Add("FM_Litt");
			this.arlFirefuelsSct2HdrFlds.Add("FM_Duff");
			this.arlFirefuelsSct2HdrFlds.Add("FM_Moss");
			this.arlFirefuelsSct2HdrFlds.Add("FM_Herb");
			this.arlFirefuelsSct2HdrFlds.Add("FM_Crown");
			this.arlFirefuelsSct2HdrFlds.Add("FM_Shrub");
			this.arlFirefuelsSct2HdrFlds.Add("Pr_Ing");
			this.arlFirefuelsSct2HdrFlds.Add("Shading");
			this.arlFirefuelsSct2HdrFlds.TrimToSize();

			this.arlFirefuelsSct2ValJustify.Clear();
			this.arlFirefuelsSct2ValJustify.Add("R");
			this.arlFirefuelsSct2ValJustify.Add("R");
			this.arlFirefuelsSct2ValJustify.Add("R");
			this.arlFirefuelsSct2ValJustify.Add("R");
			this.arlFirefuelsSct2ValJustify.Add("R");
			this.arlFirefuelsSct2ValJustify.Add("R");
			this.arlFirefuelsSct2ValJustify.Add("R");
			this.arlFirefuelsSct2ValJustify.Add("R");
			this.arlFirefuelsSct2ValJustify.Add("R");
			this.arlFirefuelsSct2ValJustify.TrimToSize();

			this.arlFirefuelsSct2HdrFormat.Clear();
			this.arlFirefuelsSct2ValFormat.Clear();
			i= 0;
			if (0 < this.arlFirefuelsSct2HdrFlds.Count)
			{
				do
				{
					// wCmdu is reused once more and overwritten on the first pass.
					wCmdu = this.arlFirefuelsSct2HdrFlds[i].ToString();

					valStrLeng = wCmdu.Length;
					this.arlFirefuelsSct2HdrFormat.Add("{0,-"+valStrLeng.ToString()+":C}");

					hdrStrLeng = wCmdu.Length;
					this.arlFirefuelsSct2ValFormat.Add("{0,"+hdrStrLeng.ToString()+":C}");
					i = i+ 1;
				} while (i < this.arlFirefuelsSct2HdrFlds.Count);
			}

			// This map is filled only after both fuel sections, with all 17 labels. Adding a label
			// to either section's list needs a matching entry here with a key unique across both
			// sections.
			this.sdctFirefuelsXMap.Clear();
			this.sdctFirefuelsXMap.Add("Carrier", "PRIMARY_FIRE_CARRIER");
			this.sdctFirefuelsXMap.Add("FM_1", "FUEL_MOISTURE_1");
			this.sdctFirefuelsXMap.Add("FM_10", "FUEL_MOISTURE_10");
			this.sdctFirefuelsXMap.Add("FM_100", "FUEL_MOISTURE_100");
			this.sdctFirefuelsXMap.Add("FM_1000R", "FUEL_MOISTURE_1000_ROTTEN");
			this.sdctFirefuelsXMap.Add("FM_1000S", "FUEL_MOISTURE_1000_SOUND");
			this.sdctFirefuelsXMap.Add("FModel", "FUEL_MODEL");
			this.sdctFirefuelsXMap.Add("FM_Soil", "FUEL_MOISTURE_SOIL");
			this.sdctFirefuelsXMap.Add("FM_Litt", "FUEL_MOISTURE_LITTER");
			this.sdctFirefuelsXMap.Add("FM_Duff", "FUEL_MOISTURE_DUFF");
			this.sdctFirefuelsXMap.Add("FM_Moss", "FUEL_MOISTURE_MOSS");
			this.sdctFirefuelsXMap.Add("FM_Herb", "FUEL_MOISTURE_HERB_MIXED");
			this.sdctFirefuelsXMap.Add("FM_Crown", "FUEL_MOISTURE_CROWN_MIXED");
			this.sdctFirefuelsXMap.Add("FM_Shrub", "FUEL_MOISTURE_SHRUB_MIXED");
			this.sdctFirefuelsXMap.Add("Pr_Ing", "PROBABILITY_OF_IGNITION");
			this.sdctFirefuelsXMap.Add("Shading", "DEAD_FUEL_SHADING");
			this.sdctFirefuelsXMap.Add("Fuel Continuity Remarks", "FUEL_CONTINUITY_REMARKS");

			// The only return in the method, reached after every section is built. A failure in
			// any Add or index surfaces as an exception rather than as a different code.
			return 0;
		}
		#endregion
	}
}
