/*
 * Builds ordered lists of column names for a set of record types, plus one comma-joined string per
 * list. The constructor only allocates 27 empty lists. InitializeDataFileMetadata must then be
 * called. It clears lists and hands off to InitializePdrFileColumns, which refills 19 of them in a
 * fixed sequence and builds each matching string through CreatePdrFileColumnList. Every filled
 * list begins with the same 13 DR-prefixed header columns, followed by record-specific names.
 * Repeated "unused" entries hold positions so that later names keep their indices. Until
 * initialization runs, the lists are empty and the strings are null. Dispose releases nothing.
 */
using System;
using System.Collections;
using System.Text;

namespace RalteNex
{
	/// <summary>
	/// Every list and string is a public field, so any holder of an instance can read, change or
	/// replace them. The class keeps no other state and puts no locking around them.
	/// </summary>
	public class DataFileMetadata: IDisposable
	{
        /// <summary>
        /// Each ArrayList holds string column names in file order, and a name's index is its column
        /// position, as the numbered comments in the setting-data block show. The list objects
        /// themselves are never replaced after construction. References taken early therefore stay
        /// valid across re-initialization, which clears and refills them in place.
        /// </summary>
        public ArrayList arlDnwdyMeasFlds;
        /// <summary>
        /// This list and the other plot- and setting-design lists for Dnwdy, Sfc, GndSc, Tree and
        /// Veg are allocated but never filled in this class. Of them, only the four plot-design
        /// lists are cleared by InitializeDataFileMetadata.
        /// </summary>
        public ArrayList arlDnwdyPlotDesignFlds;
        public ArrayList arlDnwdySettingDesignFlds;
        public ArrayList arlPlotHistoryFlds;
        public ArrayList arlPlotMeasFlds;
        public ArrayList arlPlotRemarksFlds;
        public ArrayList arlPlotDesignFlds;
        public ArrayList arlSettingDesignFlds;
        public ArrayList arlSettingDataFlds;
        public ArrayList arlSettingRemarksFlds;
        public ArrayList arlSfcMeasFlds;
        public ArrayList arlSfcPlotDesignFlds;
        public ArrayList arlGndScSettingDesignFlds;
        public ArrayList arlSpeciesMgtInterestFlds;
        public ArrayList arlStandDamageFlds;
        public ArrayList arlTreeDamageFlds;
        public ArrayList arlTreeMeasFlds;
        public ArrayList arlTreePlotDesignFlds;
        public ArrayList arlTreeSettingDesignFlds;
        public ArrayList arlVegMeasByLifeformFlds;
        public ArrayList arlVegMeasBySpeciesLayerFlds;
        public ArrayList arlVegMeasBySpeciesFlds;
        public ArrayList arlVegPlotDesignFlds;
        public ArrayList arlVegSettingDesignFlds;
        public ArrayList arlWitnessTreeFlds;
		public ArrayList arlFireInformationFlds;
		public ArrayList arlFireObservationFlds;

		/// <summary>
		/// Each string is the comma-joined form of the list with the matching name; for example,
		/// entries DRIdx and DRRno give "DRIdx,DRRno". They are null until InitializePdrFileColumns
		/// assigns them, and each later call replaces them rather than appending.
		/// </summary>
		public string strDnwdyMeasFldList;
        /// <summary>
        /// This string and strDnwdySettingDesignFldList, arlSfcPlotDesignFldList,
        /// arlGndScSettingDesignFldList, strTreeSettingDesignFldList, strTreePlotDesignFldList,
        /// strVegPlotDesignFldList and strVegSettingDesignFldList are never assigned in this class,
        /// so they stay null.
        /// </summary>
        public string strDnwdyPlotDesignFldList;
        public string strDnwdySettingDesignFldList;
        public string strPlotHistoryFldList;
        public string strPlotMeasFldList;
        public string strPlotRemarksFldList;
        public string strPlotDesignFldList;
        public string strSettingDesignFldList;
        public string strSettingDataFldList;
        public string strSettingRemarksFldList;
        public string strSfcMeasFldList;
        /// <summary>
        /// Despite its arl prefix this field is a string, the counterpart of arlSfcPlotDesignFlds;
        /// arlGndScSettingDesignFldList below is likewise a string.
        /// </summary>
        public string arlSfcPlotDesignFldList;
        public string arlGndScSettingDesignFldList;
        public string strSpeciesMgtInterestFldList;
        public string strStandDamageFldList;
        public string strTreeDamageFldList;
        public string strTreeMeasFldList;
        public string strTreeSettingDesignFldList;
        public string strTreePlotDesignFldList;
        public string strVegMeasByLifeformFldList;
        public string strVegMeasBySpeciesLayerFldList;
        public string strVegMeasBySpeciesFldList;
        public string strVegPlotDesignFldList;
        public string strVegSettingDesignFldList;
        public string strWitnessTreeFldList;
		public string strFireInformationFldList;
		public string strFireObservationFldList;
		

		/// <summary>
		/// Allocates one empty list per ArrayList field so that none is ever null. No column names
		/// or joined strings exist until InitializeDataFileMetadata runs, so reading a FldList
		/// string straight after construction yields null.
		/// </summary>
		public DataFileMetadata()
		{
			arlDnwdyMeasFlds = new ArrayList();
			arlDnwdyPlotDesignFlds = new ArrayList();
			arlDnwdySettingDesignFlds = new ArrayList();
			arlPlotHistoryFlds = new ArrayList();
			arlPlotMeasFlds = new ArrayList();
			arlPlotRemarksFlds = new ArrayList();
			arlPlotDesignFlds = new ArrayList();
			arlSettingDesignFlds = new ArrayList();
			arlSettingDataFlds = new ArrayList();
			arlSettingRemarksFlds = new ArrayList();
			arlSfcMeasFlds = new ArrayList();
			arlSfcPlotDesignFlds = new ArrayList();
			arlGndScSettingDesignFlds = new ArrayList();
			arlSpeciesMgtInterestFlds = new ArrayList();
			arlStandDamageFlds = new ArrayList();
			arlTreeDamageFlds = new ArrayList();
			arlTreeMeasFlds = new ArrayList();
			arlTreePlotDesignFlds = new ArrayList();
			arlTreeSettingDesignFlds = new ArrayList();
			arlVegMeasByLifeformFlds = new ArrayList();
			arlVegMeasBySpeciesLayerFlds = new ArrayList();
			arlVegMeasBySpeciesFlds = new ArrayList();
			arlVegPlotDesignFlds = new ArrayList();
			arlVegSettingDesignFlds = new ArrayList();
			arlWitnessTreeFlds = new ArrayList();
			arlFireInformationFlds = new ArrayList();
			arlFireObservationFlds = new ArrayList();

		}

		/// <summary>
		/// The instance owns only managed lists and strings, so Dispose(true) has nothing to
		/// release here and every field stays usable afterwards.
		/// </summary>
		private void DisposeManagedResources()
		{
		}

		/// <summary>
		/// Entry point for building the column metadata. It returns whatever
		/// InitializePdrFileColumns returns, which is 0 on every path, so the result carries no
		/// error information. Calling it again rebuilds the same lists rather than appending,
		/// because each filled list is cleared before its names are added.
		/// </summary>
		public int InitializeDataFileMetadata()
		{
			// Clears 20 of the lists. For the 16 that InitializePdrFileColumns refills, the clear
			// is repeated there. For the four plot-design lists that have no fill step, this clear
			// is what leaves them empty.
			arlDnwdyMeasFlds.Clear();
			arlDnwdyPlotDesignFlds.Clear();
			arlPlotHistoryFlds.Clear();
			arlPlotMeasFlds.Clear();
			arlPlotRemarksFlds.Clear();
			arlSettingDataFlds.Clear();
			arlSettingRemarksFlds.Clear();
			arlSfcMeasFlds.Clear();
			arlSfcPlotDesignFlds.Clear();
			arlSpeciesMgtInterestFlds.Clear();
			arlStandDamageFlds.Clear();
			arlTreeMeasFlds.Clear();
			arlTreePlotDesignFlds.Clear();
			arlVegMeasByLifeformFlds.Clear();
			arlVegMeasBySpeciesLayerFlds.Clear();
			arlVegMeasBySpeciesFlds.Clear();
			arlVegPlotDesignFlds.Clear();
			arlWitnessTreeFlds.Clear();
			arlFireInformationFlds.Clear();
			arlFireObservationFlds.Clear();

			// The column build runs last so the lists it fills start from a known state; its
			// return value, always 0, becomes this method's result.
			return InitializePdrFileColumns();
		}

		/// <summary>
		/// Rebuilds 19 lists in a fixed sequence. Each block follows the same four steps: Clear,
		/// Add names in column order, TrimToSize now that the list is final, then join into the
		/// matching string. No block may be left empty, because CreatePdrFileColumnList reads
		/// element 0 unconditionally.
		/// </summary>
		private int InitializePdrFileColumns()
		{
			// 26 columns: the 13 shared header columns DRIdx through DRStatus at indices 0 to 12,
			// then 13 record-specific columns.
			arlDnwdyMeasFlds.Clear();
			arlDnwdyMeasFlds.Add("DRIdx");
			arlDnwdyMeasFlds.Add("DRRno");
			arlDnwdyMeasFlds.Add("DRUid");
			arlDnwdyMeasFlds.Add("DRSid");
			arlDnwdyMeasFlds.Add("DRPid");
			arlDnwdyMeasFlds.Add("DRTag");
			arlDnwdyMeasFlds.Add("DRPType");
			arlDnwdyMeasFlds.Add("DRSType");
			arlDnwdyMeasFlds.Add("DRAffinity");
			arlDnwdyMeasFlds.Add("DRPFlag");
			arlDnwdyMeasFlds.Add("DRSFlag");
			arlDnwdyMeasFlds.Add("DRSequence");
			arlDnwdyMeasFlds.Add("DRStatus");
			// Record-specific names begin here at index 13, right after the shared header, as they
			// do in every block.
			arlDnwdyMeasFlds.Add("FirstDuff");
			arlDnwdyMeasFlds.Add("SecondDuff");
			arlDnwdyMeasFlds.Add("FuelDepth");
			arlDnwdyMeasFlds.Add("Litter_1");
			arlDnwdyMeasFlds.Add("Litter_2");
			arlDnwdyMeasFlds.Add("DecayClass");
			arlDnwdyMeasFlds.Add("PieceCount");
			arlDnwdyMeasFlds.Add("PieceDiameter");
			arlDnwdyMeasFlds.Add("PieceLength");
			arlDnwdyMeasFlds.Add("DiameterSmallEnd");
			arlDnwdyMeasFlds.Add("DiameterLargeEnd");
			arlDnwdyMeasFlds.Add("Weight");
			arlDnwdyMeasFlds.Add("Volume");
			// TrimToSize sets the capacity to the count, 26 here. A later Add would still work but
			// would grow the buffer again.
			arlDnwdyMeasFlds.TrimToSize();
			// Produces "DRIdx,DRRno,...,Volume", with 25 commas for the 26 names.
			strDnwdyMeasFldList = CreatePdrFileColumnList(arlDnwdyMeasFlds);

			// 18 columns. SettingId sits directly after the header at index 13, PlotNumber at 14
			// and HistoryDate last at 17.
			arlPlotHistoryFlds.Clear();
			arlPlotHistoryFlds.Add("DRIdx");
			arlPlotHistoryFlds.Add("DRRno");
			arlPlotHistoryFlds.Add("DRUid");
			arlPlotHistoryFlds.Add("DRSid");
			arlPlotHistoryFlds.Add("DRPid");
			arlPlotHistoryFlds.Add("DRTag");
			arlPlotHistoryFlds.Add("DRPType");
			arlPlotHistoryFlds.Add("DRSType");
			arlPlotHistoryFlds.Add("DRAffinity");
			arlPlotHistoryFlds.Add("DRPFlag");
			arlPlotHistoryFlds.Add("DRSFlag");
			arlPlotHistoryFlds.Add("DRSequence");
			arlPlotHistoryFlds.Add("DRStatus");
			arlPlotHistoryFlds.Add("SettingId");
			arlPlotHistoryFlds.Add("PlotNumber");
			arlPlotHistoryFlds.Add("RecordNumber");
			arlPlotHistoryFlds.Add("HistoryCode");
			arlPlotHistoryFlds.Add("HistoryDate");
			arlPlotHistoryFlds.TrimToSize();
			strPlotHistoryFldList = CreatePdrFileColumnList(arlPlotHistoryFlds);

			// 38 columns. The four "unused" entries at indices 14, 15, 16 and 18 are placeholders:
			// PlotNumber stays at index 17 and LatitudeDeg at 19 only because they are present.
			// Deleting one would shift every later name down by one.
			arlPlotMeasFlds.Clear();
			arlPlotMeasFlds.Add("DRIdx");
			arlPlotMeasFlds.Add("DRRno");
			arlPlotMeasFlds.Add("DRUid");
			arlPlotMeasFlds.Add("DRSid");
			arlPlotMeasFlds.Add("DRPid");
			arlPlotMeasFlds.Add("DRTag");
			arlPlotMeasFlds.Add("DRPType");
			arlPlotMeasFlds.Add("DRSType");
			arlPlotMeasFlds.Add("DRAffinity");
			arlPlotMeasFlds.Add("DRPFlag");
			arlPlotMeasFlds.Add("DRSFlag");
			arlPlotMeasFlds.Add("DRSequence");
			arlPlotMeasFlds.Add("DRStatus");
			arlPlotMeasFlds.Add("SettingId");
			arlPlotMeasFlds.Add("unused");
			arlPlotMeasFlds.Add("unused");
			arlPlotMeasFlds.Add("unused");
			arlPlotMeasFlds.Add("PlotNumber");
			arlPlotMeasFlds.Add("unused");
			arlPlotMeasFlds.Add("LatitudeDeg");
			arlPlotMeasFlds.Add("LatitudeMin");
			arlPlotMeasFlds.Add("LatitudeSec");
			arlPlotMeasFlds.Add("LongitudeDeg");
			arlPlotMeasFlds.Add("LongitudeMin");
			arlPlotMeasFlds.Add("LongitudeSec");
			arlPlotMeasFlds.Add("CapGrowingArea");
			arlPlotMeasFlds.Add("Aspect");
			arlPlotMeasFlds.Add("Slope");
			arlPlotMeasFlds.Add("SlopePosition");
			arlPlotMeasFlds.Add("SlopeHorzShape");
			arlPlotMeasFlds.Add("SlopeVertShape");
			arlPlotMeasFlds.Add("Elevation");
			arlPlotMeasFlds.Add("ExistingVegCode");
			arlPlotMeasFlds.Add("PotentialVegCode");
			arlPlotMeasFlds.Add("FuelModel");
			arlPlotMeasFlds.Add("ResidueDescCode");
			arlPlotMeasFlds.Add("DistanceToSeedWall");
			arlPlotMeasFlds.Add("UserCode");
			arlPlotMeasFlds.TrimToSize();
			strPlotMeasFldList = CreatePdrFileColumnList(arlPlotMeasFlds);

			// 18 columns. Unlike the plot-history block, the placeholder comes first at index 13,
			// which pushes SettingId to 14 and PlotNumber to 15.
			arlPlotRemarksFlds.Clear();
			arlPlotRemarksFlds.Add("DRIdx");
			arlPlotRemarksFlds.Add("DRRno");
			arlPlotRemarksFlds.Add("DRUid");
			arlPlotRemarksFlds.Add("DRSid");
			arlPlotRemarksFlds.Add("DRPid");
			arlPlotRemarksFlds.Add("DRTag");
			arlPlotRemarksFlds.Add("DRPType");
			arlPlotRemarksFlds.Add("DRSType");
			arlPlotRemarksFlds.Add("DRAffinity");
			arlPlotRemarksFlds.Add("DRPFlag");
			arlPlotRemarksFlds.Add("DRSFlag");
			arlPlotRemarksFlds.Add("DRSequence");
			arlPlotRemarksFlds.Add("DRStatus");
			arlPlotRemarksFlds.Add("unused");
			arlPlotRemarksFlds.Add("SettingId");
			arlPlotRemarksFlds.Add("PlotNumber");
			arlPlotRemarksFlds.Add("RemarksNumber");
			arlPlotRemarksFlds.Add("Remarks");
			arlPlotRemarksFlds.TrimToSize();
			strPlotRemarksFldList = CreatePdrFileColumnList(arlPlotRemarksFlds);

			// 58 columns, indices 0 to 57 as the trailing comments number them; keep those numbers
			// in step if an entry is inserted. Placeholders sit at 13, 29 and 32. Fire_ID at 53 is
			// the same name the fire-information and fire-observation blocks carry at index 13.
			arlSettingDataFlds.Clear();
			arlSettingDataFlds.Add("DRIdx");				//0
			arlSettingDataFlds.Add("DRRno");				//1
			arlSettingDataFlds.Add("DRUid");				//2
			arlSettingDataFlds.Add("DRSid");				//3
			arlSettingDataFlds.Add("DRPid");				//4
			arlSettingDataFlds.Add("DRTag");				//5
			arlSettingDataFlds.Add("DRPType");				//6
			arlSettingDataFlds.Add("DRSType");				//7
			arlSettingDataFlds.Add("DRAffinity");			//8
			arlSettingDataFlds.Add("DRPFlag");				//9
			arlSettingDataFlds.Add("DRSFlag");				//10
			arlSettingDataFlds.Add("DRSequence");			//11
			arlSettingDataFlds.Add("DRStatus");				//12
			arlSettingDataFlds.Add("unused");				//13
			arlSettingDataFlds.Add("strCollecterVersion");	//14
			arlSettingDataFlds.Add("strLoaderVersion");		//15
			arlSettingDataFlds.Add("ProcRegion");			//16
			arlSettingDataFlds.Add("ProcForest");			//17
			arlSettingDataFlds.Add("District");				//18
			arlSettingDataFlds.Add("Location");				//19
			arlSettingDataFlds.Add("StandId");				//20
			arlSettingDataFlds.Add("ProjectName");			//21
			arlSettingDataFlds.Add("Owner");				//22
			arlSettingDataFlds.Add("State");				//23
			arlSettingDataFlds.Add("County");				//24
			arlSettingDataFlds.Add("AdminRegion");			//25
			arlSettingDataFlds.Add("AdminForest");			//26
			arlSettingDataFlds.Add("MeasurementDate");		//27
			arlSettingDataFlds.Add("PhotoID");				//28
			arlSettingDataFlds.Add("unused");				//29
			arlSettingDataFlds.Add("ExamPurpose");			//30
			arlSettingDataFlds.Add("Stratum");				//31
			arlSettingDataFlds.Add("unused");				//32
			arlSettingDataFlds.Add("PotentialVegCode");		//33
			arlSettingDataFlds.Add("Structure");			//34
			arlSettingDataFlds.Add("CapGrowingArea");		//35
			arlSettingDataFlds.Add("FuelModel");			//36
			arlSettingDataFlds.Add("Elevation");			//37
			arlSettingDataFlds.Add("Aspect");				//38
			arlSettingDataFlds.Add("Slope");				//39
			arlSettingDataFlds.Add("SlopePosition");		//40
			arlSettingDataFlds.Add("Acres");				//41
			arlSettingDataFlds.Add("Examiner");				//42
			arlSettingDataFlds.Add("PrecisionProtocol");	//43
			arlSettingDataFlds.Add("RadialGrowthInterval1");//44
			arlSettingDataFlds.Add("RadialGrowthInterval2");//45
			arlSettingDataFlds.Add("HeigthGrowthInterval");	//46
			arlSettingDataFlds.Add("PotentialVegRefCode");	//47
			arlSettingDataFlds.Add("FuelPhotoReference");	//48
			arlSettingDataFlds.Add("UserCode");				//49
			arlSettingDataFlds.Add("LatLonDatum");			//50
			arlSettingDataFlds.Add("Measurement_No");		//51
			arlSettingDataFlds.Add("Declination");			//52
			arlSettingDataFlds.Add("Fire_ID");				//53
			arlSettingDataFlds.Add("ExamCode");				//54
			arlSettingDataFlds.Add("ExistingVegRefCode");	//55
			arlSettingDataFlds.Add("ExistingVegCode");		//56
			arlSettingDataFlds.Add("I_M_Flag");				//57
			// Capacity becomes 58, the last numbered index 57 plus one.
			arlSettingDataFlds.TrimToSize();
			strSettingDataFldList = CreatePdrFileColumnList(arlSettingDataFlds);

			// 16 columns: the header, then SettingId, RemarksNumber and Remarks at indices 13 to
			// 15. There is no PlotNumber column.
			arlSettingRemarksFlds.Clear();
			arlSettingRemarksFlds.Add("DRIdx");
			arlSettingRemarksFlds.Add("DRRno");
			arlSettingRemarksFlds.Add("DRUid");
			arlSettingRemarksFlds.Add("DRSid");
			arlSettingRemarksFlds.Add("DRPid");
			arlSettingRemarksFlds.Add("DRTag");
			arlSettingRemarksFlds.Add("DRPType");
			arlSettingRemarksFlds.Add("DRSType");
			arlSettingRemarksFlds.Add("DRAffinity");
			arlSettingRemarksFlds.Add("DRPFlag");
			arlSettingRemarksFlds.Add("DRSFlag");
			arlSettingRemarksFlds.Add("DRSequence");
			arlSettingRemarksFlds.Add("DRStatus");
			arlSettingRemarksFlds.Add("SettingId");
			arlSettingRemarksFlds.Add("RemarksNumber");
			arlSettingRemarksFlds.Add("Remarks");
			arlSettingRemarksFlds.TrimToSize();
			strSettingRemarksFldList = CreatePdrFileColumnList(arlSettingRemarksFlds);

			// 19 columns. SettingId, PlotNumber, RecordNumber, Surface, CoverPcnt and Remarks fill
			// indices 13 to 18.
			arlSfcMeasFlds.Clear();
			arlSfcMeasFlds.Add("DRIdx");
			arlSfcMeasFlds.Add("DRRno");
			arlSfcMeasFlds.Add("DRUid");
			arlSfcMeasFlds.Add("DRSid");
			arlSfcMeasFlds.Add("DRPid");
			arlSfcMeasFlds.Add("DRTag");
			arlSfcMeasFlds.Add("DRPType");
			arlSfcMeasFlds.Add("DRSType");
			arlSfcMeasFlds.Add("DRAffinity");
			arlSfcMeasFlds.Add("DRPFlag");
			arlSfcMeasFlds.Add("DRSFlag");
			arlSfcMeasFlds.Add("DRSequence");
			arlSfcMeasFlds.Add("DRStatus");
			arlSfcMeasFlds.Add("SettingId");
			arlSfcMeasFlds.Add("PlotNumber");
			arlSfcMeasFlds.Add("RecordNumber");
			arlSfcMeasFlds.Add("Surface");
			arlSfcMeasFlds.Add("CoverPcnt");
			arlSfcMeasFlds.Add("Remarks");
			arlSfcMeasFlds.TrimToSize();
			strSfcMeasFldList = CreatePdrFileColumnList(arlSfcMeasFlds);

			// 16 columns, the shortest measurement layout; Species is last, at index 15.
			arlSpeciesMgtInterestFlds.Clear();
			arlSpeciesMgtInterestFlds.Add("DRIdx");
			arlSpeciesMgtInterestFlds.Add("DRRno");
			arlSpeciesMgtInterestFlds.Add("DRUid");
			arlSpeciesMgtInterestFlds.Add("DRSid");
			arlSpeciesMgtInterestFlds.Add("DRPid");
			arlSpeciesMgtInterestFlds.Add("DRTag");
			arlSpeciesMgtInterestFlds.Add("DRPType");
			arlSpeciesMgtInterestFlds.Add("DRSType");
			arlSpeciesMgtInterestFlds.Add("DRAffinity");
			arlSpeciesMgtInterestFlds.Add("DRPFlag");
			arlSpeciesMgtInterestFlds.Add("DRSFlag");
			arlSpeciesMgtInterestFlds.Add("DRSequence");
			arlSpeciesMgtInterestFlds.Add("DRStatus");
			arlSpeciesMgtInterestFlds.Add("SettingId");
			arlSpeciesMgtInterestFlds.Add("RecordNumber");
			arlSpeciesMgtInterestFlds.Add("Species");
			arlSpeciesMgtInterestFlds.TrimToSize();
			strSpeciesMgtInterestFldList = CreatePdrFileColumnList(arlSpeciesMgtInterestFlds);

			// 18 columns. It shares DamageCategory, DamageAgent and DamageSeverity with the
			// tree-damage block but keys on SettingId and RecordNumber instead of TagId.
			arlStandDamageFlds.Clear();
			arlStandDamageFlds.Add("DRIdx");
			arlStandDamageFlds.Add("DRRno");
			arlStandDamageFlds.Add("DRUid");
			arlStandDamageFlds.Add("DRSid");
			arlStandDamageFlds.Add("DRPid");
			arlStandDamageFlds.Add("DRTag");
			arlStandDamageFlds.Add("DRPType");
			arlStandDamageFlds.Add("DRSType");
			arlStandDamageFlds.Add("DRAffinity");
			arlStandDamageFlds.Add("DRPFlag");
			arlStandDamageFlds.Add("DRSFlag");
			arlStandDamageFlds.Add("DRSequence");
			arlStandDamageFlds.Add("DRStatus");
			arlStandDamageFlds.Add("SettingId");
			arlStandDamageFlds.Add("RecordNumber");
			arlStandDamageFlds.Add("DamageCategory");
			arlStandDamageFlds.Add("DamageAgent");
			arlStandDamageFlds.Add("DamageSeverity");
			arlStandDamageFlds.TrimToSize();
			strStandDamageFldList = CreatePdrFileColumnList(arlStandDamageFlds);

			// 18 columns. TagId at index 13 takes the place SettingId holds in most other blocks,
			// and DamagePart at 16 sits between agent and severity.
			arlTreeDamageFlds.Clear();
			arlTreeDamageFlds.Add("DRIdx");
			arlTreeDamageFlds.Add("DRRno");
			arlTreeDamageFlds.Add("DRUid");
			arlTreeDamageFlds.Add("DRSid");
			arlTreeDamageFlds.Add("DRPid");
			arlTreeDamageFlds.Add("DRTag");
			arlTreeDamageFlds.Add("DRPType");
			arlTreeDamageFlds.Add("DRSType");
			arlTreeDamageFlds.Add("DRAffinity");
			arlTreeDamageFlds.Add("DRPFlag");
			arlTreeDamageFlds.Add("DRSFlag");
			arlTreeDamageFlds.Add("DRSequence");
			arlTreeDamageFlds.Add("DRStatus");
			arlTreeDamageFlds.Add("TagId");
			arlTreeDamageFlds.Add("DamageCategory");
			arlTreeDamageFlds.Add("DamageAgent");
			arlTreeDamageFlds.Add("DamagePart");
			arlTreeDamageFlds.Add("DamageSeverity");
			arlTreeDamageFlds.TrimToSize();
			strTreeDamageFldList = CreatePdrFileColumnList(arlTreeDamageFlds);

			// 50 columns. Nine "unused" placeholders sit at 15, 24, 38, 39, 41 to 44 and 49,
			// keeping TagId at 16, CrownWidth at 40 and Remarks at 45. The final placeholder still
			// counts, so the joined string ends with ",unused".
			arlTreeMeasFlds.Clear();
			arlTreeMeasFlds.Add("DRIdx");
			arlTreeMeasFlds.Add("DRRno");
			arlTreeMeasFlds.Add("DRUid");
			arlTreeMeasFlds.Add("DRSid");
			arlTreeMeasFlds.Add("DRPid");
			arlTreeMeasFlds.Add("DRTag");
			arlTreeMeasFlds.Add("DRPType");
			arlTreeMeasFlds.Add("DRSType");
			arlTreeMeasFlds.Add("DRAffinity");
			arlTreeMeasFlds.Add("DRPFlag");
			arlTreeMeasFlds.Add("DRSFlag");
			arlTreeMeasFlds.Add("DRSequence");
			arlTreeMeasFlds.Add("DRStatus");
			arlTreeMeasFlds.Add("SettingId");
			arlTreeMeasFlds.Add("PlotNumber");
			arlTreeMeasFlds.Add("unused");
			arlTreeMeasFlds.Add("TagId");
			arlTreeMeasFlds.Add("TreeStatus");
			arlTreeMeasFlds.Add("TreeClass");
			arlTreeMeasFlds.Add("SiteGrowth");
			arlTreeMeasFlds.Add("SpeciesCode");
			arlTreeMeasFlds.Add("TreeCount");
			arlTreeMeasFlds.Add("Diameter");
			arlTreeMeasFlds.Add("Height");
			arlTreeMeasFlds.Add("unused");
			arlTreeMeasFlds.Add("CrownBaseHeight");
			arlTreeMeasFlds.Add("RadialGrowth1");
			arlTreeMeasFlds.Add("RadialGrowth2");
			arlTreeMeasFlds.Add("HeightGrowth");
			arlTreeMeasFlds.Add("Age");
			arlTreeMeasFlds.Add("CrownRatio");
			arlTreeMeasFlds.Add("CrownClass");
			arlTreeMeasFlds.Add("WildlifeUse");
			arlTreeMeasFlds.Add("LogSnagDecay");
			arlTreeMeasFlds.Add("ConeSerotiny");
			arlTreeMeasFlds.Add("NumberOfStems");
			arlTreeMeasFlds.Add("UserCode");
			arlTreeMeasFlds.Add("TreatmentOption");
			arlTreeMeasFlds.Add("unused");
			arlTreeMeasFlds.Add("unused");
			arlTreeMeasFlds.Add("CrownWidth");
			arlTreeMeasFlds.Add("unused");
			arlTreeMeasFlds.Add("unused");
			arlTreeMeasFlds.Add("unused");
			arlTreeMeasFlds.Add("unused");
			arlTreeMeasFlds.Add("Remarks");
			arlTreeMeasFlds.Add("DamagePresent");
			arlTreeMeasFlds.Add("Azimuth");
			arlTreeMeasFlds.Add("Distance");
			arlTreeMeasFlds.Add("unused");
			arlTreeMeasFlds.TrimToSize();
			strTreeMeasFldList = CreatePdrFileColumnList(arlTreeMeasFlds);

			// 23 columns. After RecordNumber come Layer at 16, then CoverPcnt, LiveDead, Height,
			// Diameter, UserField and Remarks.
			arlVegMeasByLifeformFlds.Clear();
			arlVegMeasByLifeformFlds.Add("DRIdx");
			arlVegMeasByLifeformFlds.Add("DRRno");
			arlVegMeasByLifeformFlds.Add("DRUid");
			arlVegMeasByLifeformFlds.Add("DRSid");
			arlVegMeasByLifeformFlds.Add("DRPid");
			arlVegMeasByLifeformFlds.Add("DRTag");
			arlVegMeasByLifeformFlds.Add("DRPType");
			arlVegMeasByLifeformFlds.Add("DRSType");
			arlVegMeasByLifeformFlds.Add("DRAffinity");
			arlVegMeasByLifeformFlds.Add("DRPFlag");
			arlVegMeasByLifeformFlds.Add("DRSFlag");
			arlVegMeasByLifeformFlds.Add("DRSequence");
			arlVegMeasByLifeformFlds.Add("DRStatus");
			arlVegMeasByLifeformFlds.Add("SettingId");
			arlVegMeasByLifeformFlds.Add("PlotNumber");
			arlVegMeasByLifeformFlds.Add("RecordNumber");
			arlVegMeasByLifeformFlds.Add("Layer");
			arlVegMeasByLifeformFlds.Add("CoverPcnt");
			arlVegMeasByLifeformFlds.Add("LiveDead");
			arlVegMeasByLifeformFlds.Add("Height");
			arlVegMeasByLifeformFlds.Add("Diameter");
			arlVegMeasByLifeformFlds.Add("UserField");
			arlVegMeasByLifeformFlds.Add("Remarks");
			arlVegMeasByLifeformFlds.TrimToSize();
			strVegMeasByLifeformFldList = CreatePdrFileColumnList(arlVegMeasByLifeformFlds);

			// 27 columns: the lifeform layout with Species inserted after Layer, and Age, Maturity
			// and Shrub added before UserField, which makes four more names than that block.
			arlVegMeasBySpeciesLayerFlds.Clear();
			arlVegMeasBySpeciesLayerFlds.Add("DRIdx");
			arlVegMeasBySpeciesLayerFlds.Add("DRRno");
			arlVegMeasBySpeciesLayerFlds.Add("DRUid");
			arlVegMeasBySpeciesLayerFlds.Add("DRSid");
			arlVegMeasBySpeciesLayerFlds.Add("DRPid");
			arlVegMeasBySpeciesLayerFlds.Add("DRTag");
			arlVegMeasBySpeciesLayerFlds.Add("DRPType");
			arlVegMeasBySpeciesLayerFlds.Add("DRSType");
			arlVegMeasBySpeciesLayerFlds.Add("DRAffinity");
			arlVegMeasBySpeciesLayerFlds.Add("DRPFlag");
			arlVegMeasBySpeciesLayerFlds.Add("DRSFlag");
			arlVegMeasBySpeciesLayerFlds.Add("DRSequence");
			arlVegMeasBySpeciesLayerFlds.Add("DRStatus");
			arlVegMeasBySpeciesLayerFlds.Add("SettingId");
			arlVegMeasBySpeciesLayerFlds.Add("PlotNumber");
			arlVegMeasBySpeciesLayerFlds.Add("RecordNumber");
			arlVegMeasBySpeciesLayerFlds.Add("Layer");
			arlVegMeasBySpeciesLayerFlds.Add("Species");
			arlVegMeasBySpeciesLayerFlds.Add("CoverPcnt");
			arlVegMeasBySpeciesLayerFlds.Add("LiveDead");
			arlVegMeasBySpeciesLayerFlds.Add("Height");
			arlVegMeasBySpeciesLayerFlds.Add("Diameter");
			arlVegMeasBySpeciesLayerFlds.Add("Age");
			arlVegMeasBySpeciesLayerFlds.Add("Maturity");
			arlVegMeasBySpeciesLayerFlds.Add("Shrub");
			arlVegMeasBySpeciesLayerFlds.Add("UserField");
			arlVegMeasBySpeciesLayerFlds.Add("Remarks");
			arlVegMeasBySpeciesLayerFlds.TrimToSize();
			strVegMeasBySpeciesLayerFldList = CreatePdrFileColumnList(arlVegMeasBySpeciesLayerFlds);

			// 22 columns. It carries Lifeform and Species at 16 and 17 but has no Layer, Height or
			// Diameter.
			arlVegMeasBySpeciesFlds.Clear();
			arlVegMeasBySpeciesFlds.Add("DRIdx");
			arlVegMeasBySpeciesFlds.Add("DRRno");
			arlVegMeasBySpeciesFlds.Add("DRUid");
			arlVegMeasBySpeciesFlds.Add("DRSid");
			arlVegMeasBySpeciesFlds.Add("DRPid");
			arlVegMeasBySpeciesFlds.Add("DRTag");
			arlVegMeasBySpeciesFlds.Add("DRPType");
			arlVegMeasBySpeciesFlds.Add("DRSType");
			arlVegMeasBySpeciesFlds.Add("DRAffinity");
			arlVegMeasBySpeciesFlds.Add("DRPFlag");
			arlVegMeasBySpeciesFlds.Add("DRSFlag");
			arlVegMeasBySpeciesFlds.Add("DRSequence");
			arlVegMeasBySpeciesFlds.Add("DRStatus");
			arlVegMeasBySpeciesFlds.Add("SettingId");
			arlVegMeasBySpeciesFlds.Add("PlotNumber");
			arlVegMeasBySpeciesFlds.Add("RecordNumber");
			arlVegMeasBySpeciesFlds.Add("Lifeform");
			arlVegMeasBySpeciesFlds.Add("Species");
			arlVegMeasBySpeciesFlds.Add("CoverPcnt");
			arlVegMeasBySpeciesFlds.Add("LiveDead");
            arlVegMeasBySpeciesFlds.Add("UserField");
            arlVegMeasBySpeciesFlds.Add("Remarks");
            arlVegMeasBySpeciesFlds.TrimToSize();
			strVegMeasBySpeciesFldList = CreatePdrFileColumnList(arlVegMeasBySpeciesFlds);


			
			// 22 columns. Unlike the measurement blocks, it has no SettingId or PlotNumber after
			// the header and starts with SampleMethod at index 13. The placeholder at 16 keeps
			// SubpopFilter at 17.
			arlSettingDesignFlds.Clear();
			arlSettingDesignFlds.Add("DRIdx");
			arlSettingDesignFlds.Add("DRRno");
			arlSettingDesignFlds.Add("DRUid");
			arlSettingDesignFlds.Add("DRSid");
			arlSettingDesignFlds.Add("DRPid");
			arlSettingDesignFlds.Add("DRTag");
			arlSettingDesignFlds.Add("DRPType");
			arlSettingDesignFlds.Add("DRSType");
			arlSettingDesignFlds.Add("DRAffinity");
			arlSettingDesignFlds.Add("DRPFlag");
			arlSettingDesignFlds.Add("DRSFlag");
			arlSettingDesignFlds.Add("DRSequence");
			arlSettingDesignFlds.Add("DRStatus");
			arlSettingDesignFlds.Add("SampleMethod");
			arlSettingDesignFlds.Add("ExpansionFactor");
			arlSettingDesignFlds.Add("StartingAzimuth");
			arlSettingDesignFlds.Add("unused");
			arlSettingDesignFlds.Add("SubpopFilter");
			arlSettingDesignFlds.Add("SubpopVariable");
			arlSettingDesignFlds.Add("SubpopMinValue");
			arlSettingDesignFlds.Add("SubpopMaxValue");
			arlSettingDesignFlds.Add("SelcritNumber");
			arlSettingDesignFlds.TrimToSize();
			strSettingDesignFldList = CreatePdrFileColumnList(arlSettingDesignFlds);
			
			// 15 columns, the shortest list: the header plus SampleMethod and Selected.
			arlPlotDesignFlds.Clear();
			arlPlotDesignFlds.Add("DRIdx");
			arlPlotDesignFlds.Add("DRRno");
			arlPlotDesignFlds.Add("DRUid");
			arlPlotDesignFlds.Add("DRSid");
			arlPlotDesignFlds.Add("DRPid");
			arlPlotDesignFlds.Add("DRTag");
			arlPlotDesignFlds.Add("DRPType");
			arlPlotDesignFlds.Add("DRSType");
			arlPlotDesignFlds.Add("DRAffinity");
			arlPlotDesignFlds.Add("DRPFlag");
			arlPlotDesignFlds.Add("DRSFlag");
			arlPlotDesignFlds.Add("DRSequence");
			arlPlotDesignFlds.Add("DRStatus");
			arlPlotDesignFlds.Add("SampleMethod");
			arlPlotDesignFlds.Add("Selected");
			arlPlotDesignFlds.TrimToSize();
			strPlotDesignFldList = CreatePdrFileColumnList(arlPlotDesignFlds);

			// 26 columns, ending with Azimuth_NP and Distance_NP at 24 and 25. The tag column is
			// spelled TagID here, so a case-sensitive name comparison treats it as distinct from
			// TagId in the tree blocks.
			arlWitnessTreeFlds.Clear();
			arlWitnessTreeFlds.Add("DRIdx");
			arlWitnessTreeFlds.Add("DRRno");
			arlWitnessTreeFlds.Add("DRUid");
			arlWitnessTreeFlds.Add("DRSid");
			arlWitnessTreeFlds.Add("DRPid");
			arlWitnessTreeFlds.Add("DRTag");
			arlWitnessTreeFlds.Add("DRPType");
			arlWitnessTreeFlds.Add("DRSType");
			arlWitnessTreeFlds.Add("DRAffinity");
			arlWitnessTreeFlds.Add("DRPFlag");
			arlWitnessTreeFlds.Add("DRSFlag");
			arlWitnessTreeFlds.Add("DRSequence");
			arlWitnessTreeFlds.Add("DRStatus");
			arlWitnessTreeFlds.Add("Monument_Type");
			arlWitnessTreeFlds.Add("WitnessType");
			arlWitnessTreeFlds.Add("TagID");
			arlWitnessTreeFlds.Add("Species");
			arlWitnessTreeFlds.Add("DBH_DRC");
			arlWitnessTreeFlds.Add("Diameter");
			arlWitnessTreeFlds.Add("Azimuth");
			arlWitnessTreeFlds.Add("Distance");
			arlWitnessTreeFlds.Add("Remarks");
			arlWitnessTreeFlds.Add("TravelDescription");
			arlWitnessTreeFlds.Add("Plot_Navigated_From");
			arlWitnessTreeFlds.Add("Azimuth_NP");
			arlWitnessTreeFlds.Add("Distance_NP");
			arlWitnessTreeFlds.TrimToSize();
			strWitnessTreeFldList = CreatePdrFileColumnList(arlWitnessTreeFlds);

			// 19 columns. Fire_ID at index 13 matches the name used in the fire-observation block
			// and at index 53 of the setting-data block.
			arlFireInformationFlds.Clear();
			arlFireInformationFlds.Add("DRIdx");
			arlFireInformationFlds.Add("DRRno");
			arlFireInformationFlds.Add("DRUid");
			arlFireInformationFlds.Add("DRSid");
			arlFireInformationFlds.Add("DRPid");
			arlFireInformationFlds.Add("DRTag");
			arlFireInformationFlds.Add("DRPType");
			arlFireInformationFlds.Add("DRSType");
			arlFireInformationFlds.Add("DRAffinity");
			arlFireInformationFlds.Add("DRPFlag");
			arlFireInformationFlds.Add("DRSFlag");
			arlFireInformationFlds.Add("DRSequence");
			arlFireInformationFlds.Add("DRStatus");
			arlFireInformationFlds.Add("Fire_ID");
			arlFireInformationFlds.Add("Fire_Name");
			arlFireInformationFlds.Add("Fire_Lat_Lon_Datum");
			arlFireInformationFlds.Add("Fire_Declination");
			arlFireInformationFlds.Add("Image_Flag");
			arlFireInformationFlds.Add("Fire_Info_Remarks");
			arlFireInformationFlds.TrimToSize();
			strFireInformationFldList = CreatePdrFileColumnList(arlFireInformationFlds);

			// 67 columns, the longest list. Fire_ID is again at index 13, followed by Fire_Date,
			// Fire_Time and Fire_Location at 14 to 16, and the list ends with
			// Fuel_Continuity_Remarks at index 66.
			arlFireObservationFlds.Clear();
			arlFireObservationFlds.Add("DRIdx");
			arlFireObservationFlds.Add("DRRno");
			arlFireObservationFlds.Add("DRUid");
			arlFireObservationFlds.Add("DRSid");
			arlFireObservationFlds.Add("DRPid");
			arlFireObservationFlds.Add("DRTag");
			arlFireObservationFlds.Add("DRPType");
			arlFireObservationFlds.Add("DRSType");
			arlFireObservationFlds.Add("DRAffinity");
			arlFireObservationFlds.Add("DRPFlag");
			arlFireObservationFlds.Add("DRSFlag");
			arlFireObservationFlds.Add("DRSequence");
			arlFireObservationFlds.Add("DRStatus");
			arlFireObservationFlds.Add("Fire_ID");
			arlFireObservationFlds.Add("Fire_Date");
			arlFireObservationFlds.Add("Fire_Time");
			arlFireObservationFlds.Add("Fire_Location");
			arlFireObservationFlds.Add("Observation_Location_Remarks");
			arlFireObservationFlds.Add("Fire_Aspect");
			arlFireObservationFlds.Add("Fire_Slope");
			arlFireObservationFlds.Add("Fire_Elevation");
			arlFireObservationFlds.Add("Fire_Latitude_Deg");
			arlFireObservationFlds.Add("Fire_Latitude_Min");
			arlFireObservationFlds.Add("Fire_Latitude_Sec");
			arlFireObservationFlds.Add("Fire_Longitude_Deg");
			arlFireObservationFlds.Add("Fire_Longitude_Min");
			arlFireObservationFlds.Add("Fire_Longitude_Sec");
			arlFireObservationFlds.Add("Fire_Activity");
			arlFireObservationFlds.Add("Spread_Type");
			arlFireObservationFlds.Add("Flame_Length");
			arlFireObservationFlds.Add("Flame_Height");
			arlFireObservationFlds.Add("Flame_Depth");
			arlFireObservationFlds.Add("Spread_Rate");
			arlFireObservationFlds.Add("Spread_Azimuth");
			arlFireObservationFlds.Add("Spotting");
			arlFireObservationFlds.Add("Spotting_Distance_Min");
			arlFireObservationFlds.Add("Spotting_Distance_Max");
			arlFireObservationFlds.Add("Plume_Behavior");
			arlFireObservationFlds.Add("Plume_Direction_Azimuth");
			arlFireObservationFlds.Add("Plume_Height");
			arlFireObservationFlds.Add("Wind_Direction");
			arlFireObservationFlds.Add("Wind_Speed");
			arlFireObservationFlds.Add("Wind_Gust_Speed");
			arlFireObservationFlds.Add("Temperature_Dry_Bulm");
			arlFireObservationFlds.Add("Temperature_Wet_Bulb");
			arlFireObservationFlds.Add("Temperature_Dew_Point");
			arlFireObservationFlds.Add("Relative_Humidity");
			arlFireObservationFlds.Add("Percent_Cloudiness");
			arlFireObservationFlds.Add("Haines_Index");
			arlFireObservationFlds.Add("Days_Since_Rain");
			arlFireObservationFlds.Add("Primary_Fire_Carrier");
			arlFireObservationFlds.Add("Fuel_Moisture_1");
			arlFireObservationFlds.Add("Fuel_Moisture_10");
			arlFireObservationFlds.Add("Fuel_Moisture_100");
			arlFireObservationFlds.Add("Fuel_Moisture_1000_Rotten");
			arlFireObservationFlds.Add("Fuel_Moisture_1000_Sound");
			arlFireObservationFlds.Add("Fuel_Model");
			arlFireObservationFlds.Add("Fuel_Moisture_Soil");
			arlFireObservationFlds.Add("Fuel_Moisture_Litter");
			arlFireObservationFlds.Add("Fuel_Moisture_Duff");
			arlFireObservationFlds.Add("Fuel_Moisture_Moss");
			arlFireObservationFlds.Add("Fuel_Moisture_Herb_Mixed");
			arlFireObservationFlds.Add("Fuel_Moisture_Crown_Mixed");
			arlFireObservationFlds.Add("Fuel_Moisture_Shrub_Mixed");
			arlFireObservationFlds.Add("Probability_Of_Ignition");
			arlFireObservationFlds.Add("Dead_Fuel_Shading");
			arlFireObservationFlds.Add("Fuel_Continuity_Remarks");
			arlFireObservationFlds.TrimToSize();
			strFireObservationFldList = CreatePdrFileColumnList(arlFireObservationFlds);
			
			// Every path returns 0, so a thrown exception from a call such as
			// CreatePdrFileColumnList is the only way this method can fail.
			return 0;
		}

		/// <summary>
		/// Joins names with commas and no spaces, in list order, duplicates included; for example,
		/// ["DRIdx","DRRno","DRUid"] gives "DRIdx,DRRno,DRUid", so n names give n−1 commas. An
		/// empty list makes arrayList[0] throw ArgumentOutOfRangeException, and a null entry makes
		/// ToString throw NullReferenceException. Names that contain commas are not quoted.
		/// </summary>
		private static string CreatePdrFileColumnList(ArrayList arrayList)
		{
			StringBuilder aFldList;
			aFldList = new StringBuilder();
			aFldList.Append(arrayList[0].ToString()); //append the first item
            int aNumFldsInList = arrayList.Count;
            // Starts at 1 because element 0 was already written; for a one-entry list the body
            // never runs and the result is that single name.
            for (int i = 1; i < aNumFldsInList; i++)
            {
					// Putting the separator before each later item is what keeps the string free
					// of leading and trailing commas.
					aFldList.Append(",");
	                aFldList.Append(arrayList[i].ToString());
            }
            return aFldList.ToString();
        }
		

        #region IDisposable Members

        // Follow the Dispose pattern - public nonvirtual, protected virtual
        // methods.
        #region IDisposable Members
        protected virtual void Dispose(bool disposing)
        {
            // With disposing false nothing runs at all. With true, only the empty
            // DisposeManagedResources is called.
            if (disposing)
            {
                // Dispose of resources held by this instance.
                DisposeManagedResources();
            }
        }
        public void Dispose()
        {
            // Takes the disposing path, which clears nothing, so the lists and strings remain
            // intact; a second Dispose call repeats the same no-op.
            Dispose(true);
            // Let the GC know to skip this when it goes about
            // finalizing objects.
            GC.SuppressFinalize(this);
        }
        #endregion

        #endregion

	}
}
