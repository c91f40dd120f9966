/*
 * Builds fixed column metadata for fifteen tables and keeps it in public fields for other code to
 * read. The constructor allocates every collection empty. InitializeJalvelinDbMetadata then fills
 * each table's ordered column list, joins that list into one comma-separated string through
 * CreateJalvelinDbColumnList, and afterwards fills each table's map from source field name to
 * target column name. The two fill steps read no data from each other, and each returns a status
 * code that the public method combines with bitwise OR. Dispose follows the standard disposing
 * pattern and runs only the disposing branch.
 */
namespace RalteNex
{
	using System;

	using System.Collections;
	using System.Collections.Specialized;
	using System.Text;


	/// <summary>
	/// Holds three parallel descriptions for each table: an ordered ArrayList of target columns,
	/// the same columns joined into one comma-separated string, and a StringDictionary from source
	/// field name to target column name. All of them are public fields, so callers read them
	/// directly and can also change them. Changing a list after initialization does not update its
	/// joined string, which is a copy built only during InitializeJalvelinDbMetadata.
	/// </summary>
	public class JalvelinDbMetadata : IDisposable
	{
		// arraylist to hold ordered list, useful for looping.
		public ArrayList arlJalvelinCoverMeasurementColumns, arlJalvelinDataCodeSetMeasColumns,
				   arlJalvelinDataCodeTreeMeasColumns, arlJalvelinDnwdyMeasurementColumns,
				   arlJalvelinPlotCountColumns, arlJalvelinSampleDesignColumns,
				   arlJalvelinSelectionCriteriaColumns, arlJalvelinSettingDisturbanceColumns,
				   arlJalvelinSettingHistoryColumns, arlJalvelinSettingMeasurementColumns,
				   arlJalvelinTreeDisturbanceColumns, arlJalvelinTreeMeasurementColumns,
				   arlJalvelinReferencePointsColumns , arlJalvelinFireInfoColumns , arlJalvelinFireDetailsColumns;


		// string to hold column list for jalvelin10 versions.
		public String strJalvelinCoverMeasurementColumnList, strJalvelinDataCodeSetMeasColumnList,
					  strJalvelinDataCodeTreeMeasColumnList, strJalvelinDnwdyMeasurementColumnList,
					  strJalvelinPlotCountColumnList, strJalvelinSampleDesignColumnList,
					  strJalvelinSelectionCriteriaColumnList, strJalvelinSettingDisturbanceColumnList,
					  strJalvelinSettingHistoryColumnList, strJalvelinSettingMeasurementColumnList,
					  strJalvelinTreeDisturbanceColumnList, strJalvelinTreeMeasurementColumnList,
					  strJalvelinReferencePointsColumnList, strJalvelinFireInfoColumnList, strJalvelinFireDetailsColumnList;

		// string to hold dictionary of just columns that change column name.
		public StringDictionary sdctJalvelinCoverMeasurementXMap,
							sdctJalvelinDataCodeSetMeasXMap,
							sdctJalvelinDataCodeTreeMeasXMap,
							sdctJalvelinDnwdyMeasurementXMap,
							sdctJalvelinPlotCountXMap,
							sdctJalvelinSampleDesignXMap,
							sdctJalvelinSelectionCriteriaXMap,
							sdctJalvelinSettingDisturbanceXMap,
							sdctJalvelinSettingHistoryXMap,
							sdctJalvelinSettingMeasurementXMap,
							sdctJalvelinTreeDisturbanceXMap,
							sdctJalvelinTreeMeasurementXMap,
							sdctJalvelinReferencePointsXMap , sdctJalvelinFireInfoXMap, sdctJalvelinFireDetailsXMap;

		/// <summary>
		/// The constructor only creates empty collections. Until InitializeJalvelinDbMetadata runs,
		/// every column list is empty and every joined column string is null. Callers must
		/// initialize before reading any of these fields.
		/// </summary>
		public JalvelinDbMetadata()
		{
			// Arraylist init
			this.arlJalvelinCoverMeasurementColumns = new ArrayList();
			// Each ArrayList created here is the instance kept for the object's whole life.
			// InitializeJalvelinDbTableColumns only clears and refills these same instances and
			// never assigns new ones. A caller that saved a reference to a list before a second
			// initialization therefore sees the rebuilt contents, not an old snapshot.
			this.arlJalvelinDataCodeSetMeasColumns = new ArrayList();
			this.arlJalvelinDataCodeTreeMeasColumns = new ArrayList();
			this.arlJalvelinDnwdyMeasurementColumns = new ArrayList();
			this.arlJalvelinPlotCountColumns = new ArrayList();
			this.arlJalvelinSampleDesignColumns = new ArrayList();
			this.arlJalvelinSelectionCriteriaColumns = new ArrayList();
			this.arlJalvelinSettingDisturbanceColumns = new ArrayList();
			this.arlJalvelinSettingHistoryColumns = new ArrayList();
			this.arlJalvelinSettingMeasurementColumns = new ArrayList();
			this.arlJalvelinTreeDisturbanceColumns = new ArrayList();
			this.arlJalvelinTreeMeasurementColumns = new ArrayList();
			this.arlJalvelinReferencePointsColumns = new ArrayList();
			this.arlJalvelinFireInfoColumns = new ArrayList();
			this.arlJalvelinFireDetailsColumns = new ArrayList();

			// String Dictionary init
			this.sdctJalvelinCoverMeasurementXMap = new StringDictionary();
			// Every map is allocated here for the same reason. The Clear calls in
			// InitializeJalvelinDbTableXMaps need a non-null dictionary.
			this.sdctJalvelinDataCodeSetMeasXMap = new StringDictionary();
			// The maps, like the lists, are created once and later refilled in place. Until
			// initialization runs, a StringDictionary indexer lookup such as
			// sdctJalvelinDnwdyMeasurementXMap["FIRST_DUFF"] returns null rather than throwing,
			// because that is how StringDictionary reports an absent key. So an uninitialized
			// object can silently report that no source field maps.
			this.sdctJalvelinDataCodeTreeMeasXMap = new StringDictionary();
			this.sdctJalvelinDnwdyMeasurementXMap = new StringDictionary();
			this.sdctJalvelinPlotCountXMap = new StringDictionary();
			this.sdctJalvelinSampleDesignXMap = new StringDictionary();
			this.sdctJalvelinSelectionCriteriaXMap = new StringDictionary();
			this.sdctJalvelinSettingDisturbanceXMap = new StringDictionary();
			this.sdctJalvelinSettingHistoryXMap = new StringDictionary();
			this.sdctJalvelinSettingMeasurementXMap = new StringDictionary();
			this.sdctJalvelinTreeDisturbanceXMap = new StringDictionary();
			this.sdctJalvelinTreeMeasurementXMap = new StringDictionary();
			this.sdctJalvelinReferencePointsXMap = new StringDictionary();
			this.sdctJalvelinFireInfoXMap = new StringDictionary();
			this.sdctJalvelinFireDetailsXMap = new StringDictionary();
		}

		/// <summary>
		/// Release resources held by this instance.
		/// </summary>
		private void ReleaseResources()
		{
		}

		/// <summary>
		/// Intialize the metadata, may need to make virtual and implement differently at jalvelin 6 vs jalvelin 10
		/// </summary>
		public int InitializeJalvelinDbMetadata()
		{
			// Collection for create statements / load modifiers
			int nRet = InitializeJalvelinDbTableColumns();

			// Collection for XMaps
			nRet |= InitializeJalvelinDbTableXMaps();

			// Both helpers run in sequence, and neither result stops the other from running. With
			// both returning 0, as they do here, nRet is 0 | 0 = 0. A helper that someday returned
			// a nonzero flag would keep its bits in the result, for example 0 | 2 = 2. An
			// exception in the column step would skip the map step completely and leave the maps
			// as they were.
			return nRet;
		}

		/// <summary>
		/// Intialize table columns
		/// </summary>
		private int InitializeJalvelinDbTableColumns()
		{
			// COVER_MEASUREMENT
			this.arlJalvelinCoverMeasurementColumns.Clear();
			// Each block clears its list first, so calling InitializeJalvelinDbMetadata again rebuilds
			// the list instead of appending a second copy of every column. The Add order is the
			// column order of the joined string and of any loop over the list. Reordering these
			// lines therefore changes the column order that consumers see.
			this.arlJalvelinCoverMeasurementColumns.Add("CN");
			// The cover measurement list receives 31 names, CN through VPDUNIT_ID, one per Add.
			// The first three are key or link columns, and VPDUNIT_ID is last. None of those four
			// has an entry in sdctJalvelinCoverMeasurementXMap.
			this.arlJalvelinCoverMeasurementColumns.Add("SETMEAS_CN");
			this.arlJalvelinCoverMeasurementColumns.Add("SELCRIT_CN");
			this.arlJalvelinCoverMeasurementColumns.Add("AGE");
			this.arlJalvelinCoverMeasurementColumns.Add("AGE_METHOD");
			this.arlJalvelinCoverMeasurementColumns.Add("COVER_METHOD");
			this.arlJalvelinCoverMeasurementColumns.Add("COVER_PERCENT");
			this.arlJalvelinCoverMeasurementColumns.Add("LIVE_DEAD");
			// DATA_CODE_1 and DATA_CODE_2 are the target columns for the renamed source fields
			// MATURITY and USER_CODE in the cover map. Their _DEFINITION columns, and DATA_NUM_1
			// itself, have no source key in that map. Only DATA_NUM_1_DEFINITION is mapped, to
			// itself.
			this.arlJalvelinCoverMeasurementColumns.Add("DATA_CODE_1");
			this.arlJalvelinCoverMeasurementColumns.Add("DATA_CODE_1_DEFINITION");
			this.arlJalvelinCoverMeasurementColumns.Add("DATA_CODE_2");
			this.arlJalvelinCoverMeasurementColumns.Add("DATA_CODE_2_DEFINITION");
			this.arlJalvelinCoverMeasurementColumns.Add("DATA_NUM_1");
			this.arlJalvelinCoverMeasurementColumns.Add("DATA_NUM_1_DEFINITION");
			this.arlJalvelinCoverMeasurementColumns.Add("DIAMETER");
			this.arlJalvelinCoverMeasurementColumns.Add("DIAMETER_HEIGHT");
			this.arlJalvelinCoverMeasurementColumns.Add("DIAMETER_METHOD");
			this.arlJalvelinCoverMeasurementColumns.Add("HEIGHT");
			this.arlJalvelinCoverMeasurementColumns.Add("HEIGHT_CLASS");
			this.arlJalvelinCoverMeasurementColumns.Add("LAYER");
			this.arlJalvelinCoverMeasurementColumns.Add("LAYER_CODE_LOCAL");
			this.arlJalvelinCoverMeasurementColumns.Add("LIFEFORM_CODE");
			this.arlJalvelinCoverMeasurementColumns.Add("LIFEFORM_MODIFIER");
			this.arlJalvelinCoverMeasurementColumns.Add("PRESENCE_FLAG");
			this.arlJalvelinCoverMeasurementColumns.Add("REMARKS");
			this.arlJalvelinCoverMeasurementColumns.Add("SPECIES_SYMBOL");
			this.arlJalvelinCoverMeasurementColumns.Add("SHRUB_AGE_CLASS");
			this.arlJalvelinCoverMeasurementColumns.Add("SHRUB_FORM_CLASS");
			this.arlJalvelinCoverMeasurementColumns.Add("SURFACE_COVER_CODE");
			this.arlJalvelinCoverMeasurementColumns.Add("TAG_ID");
			// VPDUNIT_ID closes this list and most of the others. FIRE_INFO, FIRE_DETAILS and
			// REFERENCE_POINTS do not include it. Code that assumes every joined string ends in
			// VPDUNIT_ID would be wrong for those three tables.
			this.arlJalvelinCoverMeasurementColumns.Add("VPDUNIT_ID");
			// TrimToSize must come after the last Add and before the join. A column added after
			// the join would appear in the list but not in strJalvelinCoverMeasurementColumnList.
			this.arlJalvelinCoverMeasurementColumns.TrimToSize();

			// The join turns 31 names into one string with 30 commas and no spaces. It starts
			// "CN,SETMEAS_CN,SELCRIT_CN,AGE,AGE_METHOD" and ends "TAG_ID,VPDUNIT_ID". The string
			// is assigned to the field only after the whole list is complete.
			this.strJalvelinCoverMeasurementColumnList = CreateJalvelinDbColumnList(this.arlJalvelinCoverMeasurementColumns);

			// DATA_CODE_SET_MEAS
			this.arlJalvelinDataCodeSetMeasColumns.Clear();
			// This table has just four columns. Only DATA is source-mapped; SETMEAS_CN, DCDESC_CN
			// and VPDUNIT_ID have no entry in sdctJalvelinDataCodeSetMeasXMap.
			this.arlJalvelinDataCodeSetMeasColumns.Add("SETMEAS_CN");
			this.arlJalvelinDataCodeSetMeasColumns.Add("DCDESC_CN");
			this.arlJalvelinDataCodeSetMeasColumns.Add("DATA");
			this.arlJalvelinDataCodeSetMeasColumns.Add("VPDUNIT_ID");
			this.arlJalvelinDataCodeSetMeasColumns.TrimToSize();

			// Traced through CreateJalvelinDbColumnList, the four names give exactly
			// "SETMEAS_CN,DCDESC_CN,DATA,VPDUNIT_ID".
			this.strJalvelinDataCodeSetMeasColumnList = CreateJalvelinDbColumnList(this.arlJalvelinDataCodeSetMeasColumns);

			// DATA_CODE_TREE_MEAS
			this.arlJalvelinDataCodeTreeMeasColumns.Clear();
			// This list matches the DATA_CODE_SET_MEAS list except for its first column,
			// TREMEAS_CN in place of SETMEAS_CN. Its joined string is therefore
			// "TREMEAS_CN,DCDESC_CN,DATA,VPDUNIT_ID".
			this.arlJalvelinDataCodeTreeMeasColumns.Add("TREMEAS_CN");
			this.arlJalvelinDataCodeTreeMeasColumns.Add("DCDESC_CN");
			this.arlJalvelinDataCodeTreeMeasColumns.Add("DATA");
			this.arlJalvelinDataCodeTreeMeasColumns.Add("VPDUNIT_ID");
			this.arlJalvelinDataCodeTreeMeasColumns.TrimToSize();

			this.strJalvelinDataCodeTreeMeasColumnList = CreateJalvelinDbColumnList(this.arlJalvelinDataCodeTreeMeasColumns);

			// DNWDY_MEASUREMENT
			this.arlJalvelinDnwdyMeasurementColumns.Clear();
			// The down woody list has 18 columns. Removing the four key and unit columns (CN,
			// SETMEAS_CN, SELCRIT_CN, VPDUNIT_ID) leaves 14. Each of those 14 is the target of
			// exactly one entry in sdctJalvelinDnwdyMeasurementXMap, several of them under a
			// different source name.
			this.arlJalvelinDnwdyMeasurementColumns.Add("CN");
			this.arlJalvelinDnwdyMeasurementColumns.Add("SETMEAS_CN");
			this.arlJalvelinDnwdyMeasurementColumns.Add("SELCRIT_CN");
			this.arlJalvelinDnwdyMeasurementColumns.Add("DECAY_CLASS");
			this.arlJalvelinDnwdyMeasurementColumns.Add("DEPTH");
			this.arlJalvelinDnwdyMeasurementColumns.Add("DEPTH2");
			this.arlJalvelinDnwdyMeasurementColumns.Add("DIAMETER");
			this.arlJalvelinDnwdyMeasurementColumns.Add("DIAMETER_METHOD");
			this.arlJalvelinDnwdyMeasurementColumns.Add("FUEL_BED_DEPTH");
			this.arlJalvelinDnwdyMeasurementColumns.Add("LENGTH");
			this.arlJalvelinDnwdyMeasurementColumns.Add("LITTER_1");
			this.arlJalvelinDnwdyMeasurementColumns.Add("LITTER_2");
			this.arlJalvelinDnwdyMeasurementColumns.Add("NO_OF_PIECES");
			this.arlJalvelinDnwdyMeasurementColumns.Add("DIAMETER_SMALL_END");
			this.arlJalvelinDnwdyMeasurementColumns.Add("DIAMETER_LARGE_END");
			this.arlJalvelinDnwdyMeasurementColumns.Add("WEIGHT");
			this.arlJalvelinDnwdyMeasurementColumns.Add("VOLUME");
			this.arlJalvelinDnwdyMeasurementColumns.Add("VPDUNIT_ID");
			this.arlJalvelinDnwdyMeasurementColumns.TrimToSize();

			// The 18 names join with 17 commas, beginning
			// "CN,SETMEAS_CN,SELCRIT_CN,DECAY_CLASS,DEPTH,DEPTH2".
			this.strJalvelinDnwdyMeasurementColumnList = CreateJalvelinDbColumnList(this.arlJalvelinDnwdyMeasurementColumns);


			// FIRE_INFO

			this.arlJalvelinFireInfoColumns.Clear();
			// FIRE_INFO's own key column is FIRE_INFO_CN rather than CN. The list has no
			// SETMEAS_CN and no VPDUNIT_ID, so it has 7 columns. The six columns after the key
			// each map to themselves in sdctJalvelinFireInfoXMap.
			this.arlJalvelinFireInfoColumns.Add("FIRE_INFO_CN");
			this.arlJalvelinFireInfoColumns.Add("FIRE_ID");
			this.arlJalvelinFireInfoColumns.Add("FIRE_NAME");
			this.arlJalvelinFireInfoColumns.Add("FIRE_DECLINATION");
			this.arlJalvelinFireInfoColumns.Add("FIRE_LAT_LON_DATUM");
			this.arlJalvelinFireInfoColumns.Add("IMAGE_FLAG");
			this.arlJalvelinFireInfoColumns.Add("FIRE_INFO_REMARKS");
			this.arlJalvelinFireInfoColumns.TrimToSize();

			this.strJalvelinFireInfoColumnList = CreateJalvelinDbColumnList(this.arlJalvelinFireInfoColumns);
			
			// FIRE_DETAILS has no header comment of its own and sits right after FIRE_INFO. It
			// keeps the same pattern: clear, add in column order, trim, join. Its 55 columns start
			// with its own key FIRE_DETAILS_CN.
			this.arlJalvelinFireDetailsColumns.Clear();
			this.arlJalvelinFireDetailsColumns.Add("FIRE_DETAILS_CN");
			// FIRE_ID_FK is the only FIRE_DETAILS column whose source name differs. The map fills
			// it from the source field FIRE_ID, which is also a source key in the FIRE_INFO map.
			this.arlJalvelinFireDetailsColumns.Add("FIRE_ID_FK");
			this.arlJalvelinFireDetailsColumns.Add("FIRE_DATE");
			this.arlJalvelinFireDetailsColumns.Add("FIRE_TIME");
			this.arlJalvelinFireDetailsColumns.Add("FIRE_LOCATION");
			this.arlJalvelinFireDetailsColumns.Add("DAYS_SINCE_RAIN");
			this.arlJalvelinFireDetailsColumns.Add("DEAD_FUEL_SHADING");
			this.arlJalvelinFireDetailsColumns.Add("FIRE_ACTIVITY");
			this.arlJalvelinFireDetailsColumns.Add("FIRE_ASPECT");
			this.arlJalvelinFireDetailsColumns.Add("FIRE_ELEVATION");
			this.arlJalvelinFireDetailsColumns.Add("FIRE_LATITUDE_DEG");
			this.arlJalvelinFireDetailsColumns.Add("FIRE_LATITUDE_MIN");
			this.arlJalvelinFireDetailsColumns.Add("FIRE_LATITUDE_SEC");
			this.arlJalvelinFireDetailsColumns.Add("FIRE_LONGITUDE_DEG");
			this.arlJalvelinFireDetailsColumns.Add("FIRE_LONGITUDE_MIN");
			this.arlJalvelinFireDetailsColumns.Add("FIRE_LONGITUDE_SEC");
			this.arlJalvelinFireDetailsColumns.Add("FIRE_SLOPE");
			this.arlJalvelinFireDetailsColumns.Add("FLAME_DEPTH");
			this.arlJalvelinFireDetailsColumns.Add("FLAME_HEIGHT");
			this.arlJalvelinFireDetailsColumns.Add("FLAME_LENGTH");
			this.arlJalvelinFireDetailsColumns.Add("FUEL_CONTINUITY_REMARKS");
			this.arlJalvelinFireDetailsColumns.Add("FUEL_MODEL");
			this.arlJalvelinFireDetailsColumns.Add("FUEL_MOISTURE_1");
			this.arlJalvelinFireDetailsColumns.Add("FUEL_MOISTURE_10");
			this.arlJalvelinFireDetailsColumns.Add("FUEL_MOISTURE_100");
			this.arlJalvelinFireDetailsColumns.Add("FUEL_MOISTURE_1000_ROTTEN");
			this.arlJalvelinFireDetailsColumns.Add("FUEL_MOISTURE_1000_SOUND");
			this.arlJalvelinFireDetailsColumns.Add("FUEL_MOISTURE_CROWN_MIXED");
			this.arlJalvelinFireDetailsColumns.Add("FUEL_MOISTURE_DUFF");
			this.arlJalvelinFireDetailsColumns.Add("FUEL_MOISTURE_HERB_MIXED");
			this.arlJalvelinFireDetailsColumns.Add("FUEL_MOISTURE_LITTER");
			this.arlJalvelinFireDetailsColumns.Add("FUEL_MOISTURE_MOSS");
			this.arlJalvelinFireDetailsColumns.Add("FUEL_MOISTURE_SHRUB_MIXED");
			this.arlJalvelinFireDetailsColumns.Add("FUEL_MOISTURE_SOIL");
			this.arlJalvelinFireDetailsColumns.Add("HAINES_INDEX");
			this.arlJalvelinFireDetailsColumns.Add("PERCENT_CLOUDINESS");
			this.arlJalvelinFireDetailsColumns.Add("PLUME_BEHAVIOR");
			this.arlJalvelinFireDetailsColumns.Add("PLUME_DIRECTION_AZIMUTH");
			this.arlJalvelinFireDetailsColumns.Add("PLUME_HEIGHT");
			this.arlJalvelinFireDetailsColumns.Add("PRIMARY_FIRE_CARRIER");
			this.arlJalvelinFireDetailsColumns.Add("PROBABILITY_OF_IGNITION");
			this.arlJalvelinFireDetailsColumns.Add("RELATIVE_HUMIDITY");
			this.arlJalvelinFireDetailsColumns.Add("SPOTTING");
			this.arlJalvelinFireDetailsColumns.Add("SPOTTING_DISTANCE_MIN");
			this.arlJalvelinFireDetailsColumns.Add("SPOTTING_DISTANCE_MAX");
			this.arlJalvelinFireDetailsColumns.Add("SPREAD_AZIMUTH");
			this.arlJalvelinFireDetailsColumns.Add("SPREAD_RATE");
			this.arlJalvelinFireDetailsColumns.Add("SPREAD_TYPE");
			this.arlJalvelinFireDetailsColumns.Add("TEMPERATURE_DEW_POINT");
			this.arlJalvelinFireDetailsColumns.Add("TEMPERATURE_DRY_BULB");
			this.arlJalvelinFireDetailsColumns.Add("TEMPERATURE_WET_BULB");
			this.arlJalvelinFireDetailsColumns.Add("WIND_DIRECTION");
			this.arlJalvelinFireDetailsColumns.Add("WIND_GUST_SPEED");
			this.arlJalvelinFireDetailsColumns.Add("WIND_SPEED");
			this.arlJalvelinFireDetailsColumns.Add("OBSERVATION_LOCATION_REMARKS");
			this.arlJalvelinFireDetailsColumns.TrimToSize();

			// The 55 names join with 54 commas. Because the join runs once per initialization,
			// this string holds every FIRE_DETAILS column in the order added above.
			this.strJalvelinFireDetailsColumnList = CreateJalvelinDbColumnList(this.arlJalvelinFireDetailsColumns);
			
			// PLOT_COUNT
			this.arlJalvelinPlotCountColumns.Clear();
			// PLOT_COUNT links to both SETMEAS_CN and DESIGN_CN. Of its 7 columns, only the three
			// count columns after those links have source entries in sdctJalvelinPlotCountXMap.
			this.arlJalvelinPlotCountColumns.Add("CN");
			this.arlJalvelinPlotCountColumns.Add("SETMEAS_CN");
			this.arlJalvelinPlotCountColumns.Add("DESIGN_CN");
			this.arlJalvelinPlotCountColumns.Add("PLOTS_INSTALLED");
			this.arlJalvelinPlotCountColumns.Add("STANDARD_NO_PLOTS");
			this.arlJalvelinPlotCountColumns.Add("COUNT_DESCRIPTION");
			this.arlJalvelinPlotCountColumns.Add("VPDUNIT_ID");
			this.arlJalvelinPlotCountColumns.TrimToSize();

			this.strJalvelinPlotCountColumnList = CreateJalvelinDbColumnList(this.arlJalvelinPlotCountColumns);

			// SAMPLE_DESIGN
			this.arlJalvelinSampleDesignColumns.Clear();
			// Three of the SAMPLE_DESIGN targets come from differently named source fields:
			// SELECTION_METHOD_TYPE, SAMPLE_EXPANSION_FACTOR and TRANSECT_AZIMUTH. REMARKS maps to
			// itself.
			this.arlJalvelinSampleDesignColumns.Add("CN");
			this.arlJalvelinSampleDesignColumns.Add("SETMEAS_CN");
			this.arlJalvelinSampleDesignColumns.Add("SELECTION_METHOD_TYPE");
			this.arlJalvelinSampleDesignColumns.Add("SAMPLE_EXPANSION_FACTOR");
			this.arlJalvelinSampleDesignColumns.Add("TRANSECT_AZIMUTH");
			this.arlJalvelinSampleDesignColumns.Add("REMARKS");
			this.arlJalvelinSampleDesignColumns.Add("VPDUNIT_ID");
			this.arlJalvelinSampleDesignColumns.TrimToSize();

			this.strJalvelinSampleDesignColumnList = CreateJalvelinDbColumnList(this.arlJalvelinSampleDesignColumns);

			// SELECTION_CRITERIA
			this.arlJalvelinSelectionCriteriaColumns.Clear();
			// SELECTION_CRITERIA has no SETMEAS_CN. It links through DESIGN_CN and SELCRIT_CN_OF
			// instead, and neither of those has a map entry. The five columns from
			// SELECTION_CRITERIA_NO to SUBPOP_MAX_VALUE are all map targets.
			this.arlJalvelinSelectionCriteriaColumns.Add("CN");
			this.arlJalvelinSelectionCriteriaColumns.Add("DESIGN_CN");
			this.arlJalvelinSelectionCriteriaColumns.Add("SELCRIT_CN_OF");
			this.arlJalvelinSelectionCriteriaColumns.Add("SELECTION_CRITERIA_NO");
			this.arlJalvelinSelectionCriteriaColumns.Add("SUBPOP_CODE_VALUE");
			this.arlJalvelinSelectionCriteriaColumns.Add("SUBPOP");
			this.arlJalvelinSelectionCriteriaColumns.Add("SUBPOP_MIN_VALUE");
			this.arlJalvelinSelectionCriteriaColumns.Add("SUBPOP_MAX_VALUE");
			this.arlJalvelinSelectionCriteriaColumns.Add("VPDUNIT_ID");
			this.arlJalvelinSelectionCriteriaColumns.TrimToSize();

			this.strJalvelinSelectionCriteriaColumnList = CreateJalvelinDbColumnList(this.arlJalvelinSelectionCriteriaColumns);

			// SETTING_DISTURBANCE
			this.arlJalvelinSettingDisturbanceColumns.Clear();
			// Of the 8 columns, AGENT_CODE, CATEGORY_CODE and SEVERITY_RATING_CODE are
			// source-mapped. EFFECT_CODE and EFFECT_SEVERITY appear in the list and joined string
			// but have no source key in sdctJalvelinSettingDisturbanceXMap.
			this.arlJalvelinSettingDisturbanceColumns.Add("CN");
			this.arlJalvelinSettingDisturbanceColumns.Add("SETMEAS_CN");
			this.arlJalvelinSettingDisturbanceColumns.Add("AGENT_CODE");
			this.arlJalvelinSettingDisturbanceColumns.Add("CATEGORY_CODE");
			this.arlJalvelinSettingDisturbanceColumns.Add("EFFECT_CODE");
			this.arlJalvelinSettingDisturbanceColumns.Add("EFFECT_SEVERITY");
			this.arlJalvelinSettingDisturbanceColumns.Add("SEVERITY_RATING_CODE");
			this.arlJalvelinSettingDisturbanceColumns.Add("VPDUNIT_ID");
			this.arlJalvelinSettingDisturbanceColumns.TrimToSize();

			this.strJalvelinSettingDisturbanceColumnList = CreateJalvelinDbColumnList(this.arlJalvelinSettingDisturbanceColumns);

			// SETTING_HISTORY
			this.arlJalvelinSettingHistoryColumns.Clear();
			// Six columns. HISTORY_CODE and HISTORY_DATE are mapped to themselves, while
			// DATE_ACCURACY has no source key in the history map.
			this.arlJalvelinSettingHistoryColumns.Add("CN");
			this.arlJalvelinSettingHistoryColumns.Add("SETMEAS_CN");
			this.arlJalvelinSettingHistoryColumns.Add("HISTORY_CODE");
			this.arlJalvelinSettingHistoryColumns.Add("HISTORY_DATE");
			this.arlJalvelinSettingHistoryColumns.Add("DATE_ACCURACY");
			this.arlJalvelinSettingHistoryColumns.Add("VPDUNIT_ID");
			this.arlJalvelinSettingHistoryColumns.TrimToSize();

			this.strJalvelinSettingHistoryColumnList = CreateJalvelinDbColumnList(this.arlJalvelinSettingHistoryColumns);

			// SETTING_MEASUREMENT
			this.arlJalvelinSettingMeasurementColumns.Clear();
			// SETTING_MEASUREMENT is the widest list at 67 columns. It has SETMEAS_CN_OF rather
			// than SETMEAS_CN. The names mostly run in alphabetical order, so a column added out
			// of place changes its position in the joined string and in any index-based loop.
			this.arlJalvelinSettingMeasurementColumns.Add("CN");
			this.arlJalvelinSettingMeasurementColumns.Add("SETMEAS_CN_OF");
			this.arlJalvelinSettingMeasurementColumns.Add("AGENCY");
			this.arlJalvelinSettingMeasurementColumns.Add("AIRPH_CN");
			this.arlJalvelinSettingMeasurementColumns.Add("ASPECT");
			this.arlJalvelinSettingMeasurementColumns.Add("CAPABLE_GROW_AREA_PCT");
			this.arlJalvelinSettingMeasurementColumns.Add("COLLECTOR_VERSION");
			this.arlJalvelinSettingMeasurementColumns.Add("COUNTY");
			this.arlJalvelinSettingMeasurementColumns.Add("DATE_ACCURACY");
			this.arlJalvelinSettingMeasurementColumns.Add("DECLINATION");
			this.arlJalvelinSettingMeasurementColumns.Add("DISTRICT_NO");
			this.arlJalvelinSettingMeasurementColumns.Add("ELEVATION");
			this.arlJalvelinSettingMeasurementColumns.Add("EV_CODE");
			this.arlJalvelinSettingMeasurementColumns.Add("EV_REF_CODE");
			// FIRE_INFO_FK is filled from the source field FIRE_REF_ID in
			// sdctJalvelinSettingMeasurementXMap.
			this.arlJalvelinSettingMeasurementColumns.Add("FIRE_INFO_FK");
			this.arlJalvelinSettingMeasurementColumns.Add("FOREST_ADMIN");
			this.arlJalvelinSettingMeasurementColumns.Add("FOREST_PROC");
			this.arlJalvelinSettingMeasurementColumns.Add("FUEL_MODEL");
			this.arlJalvelinSettingMeasurementColumns.Add("FUEL_PHOTO_REFERENCE");
			this.arlJalvelinSettingMeasurementColumns.Add("FUEL_PHOTO_FK");
			this.arlJalvelinSettingMeasurementColumns.Add("GEOREFERENCE_METHOD");
			this.arlJalvelinSettingMeasurementColumns.Add("GIS_LINK");
			this.arlJalvelinSettingMeasurementColumns.Add("HEIGHT_GROWTH_INTERVAL");
			this.arlJalvelinSettingMeasurementColumns.Add("I_M_FLAG");
			this.arlJalvelinSettingMeasurementColumns.Add("LATITUDE_DEG");
			this.arlJalvelinSettingMeasurementColumns.Add("LATITUDE_MIN");
			this.arlJalvelinSettingMeasurementColumns.Add("LATITUDE_SEC");
			this.arlJalvelinSettingMeasurementColumns.Add("LEVEL_1_ALIAS");
			// LEVEL_1_ID and LEVEL_2_ID are targets of STAND_ID and PLOT_NUMBER in the setting
			// measurement map. LEVEL_1_ALIAS and LEVEL_2_ALIAS have no source key there.
			this.arlJalvelinSettingMeasurementColumns.Add("LEVEL_1_ID");
			this.arlJalvelinSettingMeasurementColumns.Add("LEVEL_2_ALIAS");
			this.arlJalvelinSettingMeasurementColumns.Add("LEVEL_2_ID");
			this.arlJalvelinSettingMeasurementColumns.Add("LOADER_VERSION");
			this.arlJalvelinSettingMeasurementColumns.Add("LOCATION");
			this.arlJalvelinSettingMeasurementColumns.Add("LONGITUDE_DEG");
			this.arlJalvelinSettingMeasurementColumns.Add("LONGITUDE_MIN");
			this.arlJalvelinSettingMeasurementColumns.Add("LONGITUDE_SEC");
			this.arlJalvelinSettingMeasurementColumns.Add("LAT_LON_DATUM");
			this.arlJalvelinSettingMeasurementColumns.Add("MEAS_STD_ID");
			this.arlJalvelinSettingMeasurementColumns.Add("MEASUREMENT_NO");
			this.arlJalvelinSettingMeasurementColumns.Add("MEASUREMENT_DATE");
			this.arlJalvelinSettingMeasurementColumns.Add("MEASUREMENT_ORGANIZATION");
			this.arlJalvelinSettingMeasurementColumns.Add("OWNER");
			this.arlJalvelinSettingMeasurementColumns.Add("PROJECT_NAME");
			this.arlJalvelinSettingMeasurementColumns.Add("PURPOSE_CODE");
			this.arlJalvelinSettingMeasurementColumns.Add("PV_CODE");
			this.arlJalvelinSettingMeasurementColumns.Add("PV_REF_CODE");
			this.arlJalvelinSettingMeasurementColumns.Add("RADIAL_GROWTH_INTERVAL");
			this.arlJalvelinSettingMeasurementColumns.Add("RADIAL_GROWTH_INTERVAL_2");
			this.arlJalvelinSettingMeasurementColumns.Add("RECENT_MORTALITY_YEARS");
			this.arlJalvelinSettingMeasurementColumns.Add("REGION_ADMIN");
			this.arlJalvelinSettingMeasurementColumns.Add("REGION_PROC");
			this.arlJalvelinSettingMeasurementColumns.Add("REMARKS");
			this.arlJalvelinSettingMeasurementColumns.Add("SAMPLE_DESIGN_DW");
			this.arlJalvelinSettingMeasurementColumns.Add("SAMPLE_DESIGN_SC");
			this.arlJalvelinSettingMeasurementColumns.Add("SAMPLE_DESIGN_TREE");
			this.arlJalvelinSettingMeasurementColumns.Add("SAMPLE_DESIGN_VEG");
			this.arlJalvelinSettingMeasurementColumns.Add("SEED_WALL_DISTANCE");
			this.arlJalvelinSettingMeasurementColumns.Add("SETTING_ID");
			this.arlJalvelinSettingMeasurementColumns.Add("SETTING_SIZE");
			this.arlJalvelinSettingMeasurementColumns.Add("SLOPE");
			this.arlJalvelinSettingMeasurementColumns.Add("SLOPE_POSITION");
			this.arlJalvelinSettingMeasurementColumns.Add("SLOPE_SHAPE_HORIZ");
			this.arlJalvelinSettingMeasurementColumns.Add("SLOPE_SHAPE_VERT");
			this.arlJalvelinSettingMeasurementColumns.Add("STATE");
			this.arlJalvelinSettingMeasurementColumns.Add("STRATUM");
			this.arlJalvelinSettingMeasurementColumns.Add("STRUCTURE");
			this.arlJalvelinSettingMeasurementColumns.Add("VPDUNIT_ID");
			this.arlJalvelinSettingMeasurementColumns.TrimToSize();

			// The 67 names join with 66 commas, beginning
			// "CN,SETMEAS_CN_OF,AGENCY,AIRPH_CN,ASPECT".
			this.strJalvelinSettingMeasurementColumnList = CreateJalvelinDbColumnList(this.arlJalvelinSettingMeasurementColumns);

			// TREE_DISTURBANCE
			this.arlJalvelinTreeDisturbanceColumns.Clear();
			// TREE_DISTURBANCE lists CATEGORY_CODE before AGENT_CODE, the reverse of
			// SETTING_DISTURBANCE, and its joined string keeps that order. Of its 16 columns, four
			// have source entries: AGENT_CODE, CATEGORY_CODE, SEVERITY_RATING_CODE and
			// TREE_PART_CODE.
			this.arlJalvelinTreeDisturbanceColumns.Add("CN");
			this.arlJalvelinTreeDisturbanceColumns.Add("TREMEAS_CN");
			this.arlJalvelinTreeDisturbanceColumns.Add("CATEGORY_CODE");
			this.arlJalvelinTreeDisturbanceColumns.Add("AGENT_CODE");
			this.arlJalvelinTreeDisturbanceColumns.Add("DATE_ACCURACY");
			this.arlJalvelinTreeDisturbanceColumns.Add("DATA_CODE_1");
			this.arlJalvelinTreeDisturbanceColumns.Add("DATA_CODE_2");
			this.arlJalvelinTreeDisturbanceColumns.Add("DATA_CODE_3");
			this.arlJalvelinTreeDisturbanceColumns.Add("DATA_CODE_1_DEFINITION");
			this.arlJalvelinTreeDisturbanceColumns.Add("DATA_CODE_2_DEFINITION");
			this.arlJalvelinTreeDisturbanceColumns.Add("DATA_CODE_3_DEFINITION");
			this.arlJalvelinTreeDisturbanceColumns.Add("EFFECT_CODE");
			this.arlJalvelinTreeDisturbanceColumns.Add("EFFECT_SEVERITY");
			this.arlJalvelinTreeDisturbanceColumns.Add("SEVERITY_RATING_CODE");
			this.arlJalvelinTreeDisturbanceColumns.Add("TREE_PART_CODE");
			this.arlJalvelinTreeDisturbanceColumns.Add("VPDUNIT_ID");
			this.arlJalvelinTreeDisturbanceColumns.TrimToSize();

			this.strJalvelinTreeDisturbanceColumnList = CreateJalvelinDbColumnList(this.arlJalvelinTreeDisturbanceColumns);

			// TREE_MEASUREMENT
			this.arlJalvelinTreeMeasurementColumns.Clear();
			// TREE_MEASUREMENT holds 60 columns. Only 23 of them appear as targets in
			// sdctJalvelinTreeMeasurementXMap, and all 23 keep the same name. The method and
			// definition columns, such as AGE_METHOD and CROWN_RATIO_DEFINITION, have no source
			// key.
			this.arlJalvelinTreeMeasurementColumns.Add("CN");
			this.arlJalvelinTreeMeasurementColumns.Add("SETMEAS_CN");
			this.arlJalvelinTreeMeasurementColumns.Add("SELCRIT_CN");
			this.arlJalvelinTreeMeasurementColumns.Add("TREMEAS_CN_OF");
			this.arlJalvelinTreeMeasurementColumns.Add("AGE");
			this.arlJalvelinTreeMeasurementColumns.Add("AGE_METHOD");
			this.arlJalvelinTreeMeasurementColumns.Add("AZIMUTH");
			this.arlJalvelinTreeMeasurementColumns.Add("BASAL_AREA_EQUIV");
			this.arlJalvelinTreeMeasurementColumns.Add("CONE_SEROTINY");
			this.arlJalvelinTreeMeasurementColumns.Add("CROWN_BASE_HEIGHT");
			this.arlJalvelinTreeMeasurementColumns.Add("CROWN_BASE_HEIGHT_DEFINITION");
			this.arlJalvelinTreeMeasurementColumns.Add("CROWN_BASE_HEIGHT_METHOD");
			this.arlJalvelinTreeMeasurementColumns.Add("CROWN_CLASS");
			this.arlJalvelinTreeMeasurementColumns.Add("CROWN_LENGTH");
			this.arlJalvelinTreeMeasurementColumns.Add("CROWN_LENGTH_DEFINITION");
			this.arlJalvelinTreeMeasurementColumns.Add("CROWN_LENGTH_METHOD");
			this.arlJalvelinTreeMeasurementColumns.Add("CROWN_LOCAL_DEFINITION");
			this.arlJalvelinTreeMeasurementColumns.Add("CROWN_RATIO");
			this.arlJalvelinTreeMeasurementColumns.Add("CROWN_RATIO_DEFINITION");
			this.arlJalvelinTreeMeasurementColumns.Add("CROWN_RATIO_METHOD");
			this.arlJalvelinTreeMeasurementColumns.Add("CROWN_WIDTH");
			this.arlJalvelinTreeMeasurementColumns.Add("CROWN_WIDTH_METHOD");
			this.arlJalvelinTreeMeasurementColumns.Add("DIAMETER");
			this.arlJalvelinTreeMeasurementColumns.Add("DIAMETER_HEIGHT");
			this.arlJalvelinTreeMeasurementColumns.Add("DIAMETER_METHOD");
			this.arlJalvelinTreeMeasurementColumns.Add("DISTANCE");
			this.arlJalvelinTreeMeasurementColumns.Add("DOWN_FLAG");
			this.arlJalvelinTreeMeasurementColumns.Add("FIRST_TREATMENT_OPTION");
			this.arlJalvelinTreeMeasurementColumns.Add("GROWTH_FORM");
			this.arlJalvelinTreeMeasurementColumns.Add("GROWTH_SAMPLE_TREE_FLAG");
			this.arlJalvelinTreeMeasurementColumns.Add("HEIGHT");
			this.arlJalvelinTreeMeasurementColumns.Add("HEIGHT_GROWTH");
			this.arlJalvelinTreeMeasurementColumns.Add("HEIGHT_GROWTH_METHOD");
			this.arlJalvelinTreeMeasurementColumns.Add("HEIGHT_METHOD");
			this.arlJalvelinTreeMeasurementColumns.Add("HEIGHT_TO_BREAK");
			this.arlJalvelinTreeMeasurementColumns.Add("HEIGHT_TO_BREAK_METHOD");
			this.arlJalvelinTreeMeasurementColumns.Add("INDUSTRIAL_FLAG");
			this.arlJalvelinTreeMeasurementColumns.Add("LIFEFORM_CODE");
			this.arlJalvelinTreeMeasurementColumns.Add("LIVE_DEAD");
			this.arlJalvelinTreeMeasurementColumns.Add("LOG_DECAY_CLASS");
			this.arlJalvelinTreeMeasurementColumns.Add("NO_OF_STEMS");
			this.arlJalvelinTreeMeasurementColumns.Add("OFF_PLOT_FLAG");
			this.arlJalvelinTreeMeasurementColumns.Add("RADIAL_GROWTH");
			this.arlJalvelinTreeMeasurementColumns.Add("RADIAL_GROWTH_2");
			// RADIAL_GROWTH_METHOD_2 is added before RADIAL_GROWTH_METHOD. The joined string and
			// any loop over the list reproduce that exact sequence.
			this.arlJalvelinTreeMeasurementColumns.Add("RADIAL_GROWTH_METHOD_2");
			this.arlJalvelinTreeMeasurementColumns.Add("RADIAL_GROWTH_METHOD");
			this.arlJalvelinTreeMeasurementColumns.Add("RECENT_MORTALITY_FLAG");
			this.arlJalvelinTreeMeasurementColumns.Add("RECENT_MORTALITY_YEARS");
			this.arlJalvelinTreeMeasurementColumns.Add("REMARKS");
			this.arlJalvelinTreeMeasurementColumns.Add("SITE_TREE_FLAG");
			this.arlJalvelinTreeMeasurementColumns.Add("SNAG_DECAY_CLASS");
			this.arlJalvelinTreeMeasurementColumns.Add("SPECIES_SYMBOL");
			this.arlJalvelinTreeMeasurementColumns.Add("TAG_ID");
			this.arlJalvelinTreeMeasurementColumns.Add("TPA_EQUIV");
			this.arlJalvelinTreeMeasurementColumns.Add("TREE_CLASS");
			this.arlJalvelinTreeMeasurementColumns.Add("TREE_COUNT");
			this.arlJalvelinTreeMeasurementColumns.Add("TREE_STATUS");
			this.arlJalvelinTreeMeasurementColumns.Add("TREE_USAGE");
			this.arlJalvelinTreeMeasurementColumns.Add("UNIQUE_NO");
			this.arlJalvelinTreeMeasurementColumns.Add("VPDUNIT_ID");
			this.arlJalvelinTreeMeasurementColumns.TrimToSize();

			this.strJalvelinTreeMeasurementColumnList = CreateJalvelinDbColumnList(this.arlJalvelinTreeMeasurementColumns);

			// REFERENCE_POINTS
			this.arlJalvelinReferencePointsColumns.Clear();
			// REFERENCE_POINTS has 17 columns and, like the fire tables, no VPDUNIT_ID. After CN
			// and SETMEAS_CN, each of the other 15 columns is a target in
			// sdctJalvelinReferencePointsXMap.
			this.arlJalvelinReferencePointsColumns.Add("CN");
			this.arlJalvelinReferencePointsColumns.Add("SETMEAS_CN");
			this.arlJalvelinReferencePointsColumns.Add("SPECIES_SYMBOL");
			this.arlJalvelinReferencePointsColumns.Add("TAG_ID");
			this.arlJalvelinReferencePointsColumns.Add("AZIMUTH");
			this.arlJalvelinReferencePointsColumns.Add("DISTANCE");
			this.arlJalvelinReferencePointsColumns.Add("DISTANCE_METHOD");
			this.arlJalvelinReferencePointsColumns.Add("DIAMETER");
			this.arlJalvelinReferencePointsColumns.Add("DIAMETER_METHOD");
			this.arlJalvelinReferencePointsColumns.Add("DIAMETER_HEIGHT");
			this.arlJalvelinReferencePointsColumns.Add("REMARKS");
			this.arlJalvelinReferencePointsColumns.Add("MONUMENT_TYPE");
			this.arlJalvelinReferencePointsColumns.Add("WITNESS_TYPE");
			this.arlJalvelinReferencePointsColumns.Add("PLOT_NAVIGATED_FROM");
			this.arlJalvelinReferencePointsColumns.Add("AZIMUTH_FROM_NAVIGATED_PLOT");
			this.arlJalvelinReferencePointsColumns.Add("DISTANCE_FROM_NAVIGATED_PLOT");
			this.arlJalvelinReferencePointsColumns.Add("TRAVEL_DESC");
			this.arlJalvelinReferencePointsColumns.TrimToSize();
			
			this.strJalvelinReferencePointsColumnList = CreateJalvelinDbColumnList(this.arlJalvelinReferencePointsColumns);

			// Every path through this method ends here, so it returns 0 whenever it finishes
			// without an exception.
			return 0;
		}

		/// <summary>
		/// Intialize table column xmaps
		/// </summary>
		private int InitializeJalvelinDbTableXMaps()
		{
			// COVER_MEASUREMENT
			this.sdctJalvelinCoverMeasurementXMap.Clear();
			// Each map is cleared before filling. StringDictionary.Add throws ArgumentException on
			// a key already present, so skipping the Clear would make a second
			// InitializeJalvelinDbMetadata call fail on the first Add. StringDictionary compares keys
			// without regard to case and stores them in lower case. Two source names that differ
			// only in case therefore count as duplicates, and lookups match in any case. Keys are
			// source field names and values are target column names. Many entries map a name to
			// itself, so a map also serves as the set of source fields that are carried over.
			// Columns that appear in a table list but not in its map, such as CN, SETMEAS_CN and
			// VPDUNIT_ID, have no source entry in that map.
			this.sdctJalvelinCoverMeasurementXMap.Add("AGE", "AGE");
			// The cover map holds 20 entries, counting AGE above. Eighteen keep the same name and
			// two rename: MATURITY and USER_CODE. Lookups by source name work in any case, while
			// returned values keep the upper case written here.
			this.sdctJalvelinCoverMeasurementXMap.Add("COVER_PERCENT", "COVER_PERCENT");
			this.sdctJalvelinCoverMeasurementXMap.Add("LIVE_DEAD", "LIVE_DEAD");
			this.sdctJalvelinCoverMeasurementXMap.Add("DATA_NUM_1_DEFINITION", "DATA_NUM_1_DEFINITION");
			this.sdctJalvelinCoverMeasurementXMap.Add("DIAMETER", "DIAMETER");
			this.sdctJalvelinCoverMeasurementXMap.Add("DIAMETER_HEIGHT", "DIAMETER_HEIGHT");
			this.sdctJalvelinCoverMeasurementXMap.Add("DIAMETER_METHOD", "DIAMETER_METHOD");
			this.sdctJalvelinCoverMeasurementXMap.Add("HEIGHT", "HEIGHT");
			this.sdctJalvelinCoverMeasurementXMap.Add("HEIGHT_CLASS", "HEIGHT_CLASS");
			this.sdctJalvelinCoverMeasurementXMap.Add("LAYER", "LAYER");
			this.sdctJalvelinCoverMeasurementXMap.Add("LIFEFORM_CODE", "LIFEFORM_CODE");
			this.sdctJalvelinCoverMeasurementXMap.Add("LIFEFORM_MODIFIER", "LIFEFORM_MODIFIER");
			// Example: sdctJalvelinCoverMeasurementXMap["maturity"] and ["MATURITY"] both return
			// "DATA_CODE_1". ["CN"] returns null because CN is not a key.
			this.sdctJalvelinCoverMeasurementXMap.Add("MATURITY", "DATA_CODE_1");
			this.sdctJalvelinCoverMeasurementXMap.Add("REMARKS", "REMARKS");
			this.sdctJalvelinCoverMeasurementXMap.Add("SHRUB_AGE_CLASS", "SHRUB_AGE_CLASS");
			this.sdctJalvelinCoverMeasurementXMap.Add("SHRUB_FORM_CLASS", "SHRUB_FORM_CLASS");
			this.sdctJalvelinCoverMeasurementXMap.Add("SPECIES_SYMBOL", "SPECIES_SYMBOL");
			this.sdctJalvelinCoverMeasurementXMap.Add("SURFACE_COVER_CODE", "SURFACE_COVER_CODE");
			this.sdctJalvelinCoverMeasurementXMap.Add("TAG_ID", "TAG_ID");
			// USER_CODE feeds DATA_CODE_2. DATA_CODE_1 and DATA_CODE_2 are reached only through
			// these two renamed keys, never by their own names.
			this.sdctJalvelinCoverMeasurementXMap.Add("USER_CODE", "DATA_CODE_2");

			// DATA_CODE_SET_MEAS
			this.sdctJalvelinDataCodeSetMeasXMap.Clear();
			// DATA is the single entry in this map. The identically keyed map for
			// DATA_CODE_TREE_MEAS below is a separate dictionary, so the shared key causes no
			// duplicate error.
			this.sdctJalvelinDataCodeSetMeasXMap.Add("DATA", "DATA");

			// DATA_CODE_TREE_MEAS
			this.sdctJalvelinDataCodeTreeMeasXMap.Clear();
			this.sdctJalvelinDataCodeTreeMeasXMap.Add("DATA", "DATA");

			// DNWDY_MEASUREMENT
			this.sdctJalvelinDnwdyMeasurementXMap.Clear();
			this.sdctJalvelinDnwdyMeasurementXMap.Add("DECAY_CLASS", "DECAY_CLASS");
			// The two duff source fields map in order: FIRST_DUFF to DEPTH and SECOND_DUFF to
			// DEPTH2. Swapping these targets would swap the two depth values on load.
			this.sdctJalvelinDnwdyMeasurementXMap.Add("FIRST_DUFF", "DEPTH");
			this.sdctJalvelinDnwdyMeasurementXMap.Add("SECOND_DUFF", "DEPTH2");
			this.sdctJalvelinDnwdyMeasurementXMap.Add("PIECE_DIAMETER", "DIAMETER");
			this.sdctJalvelinDnwdyMeasurementXMap.Add("DIAMETER_METHOD", "DIAMETER_METHOD");
			this.sdctJalvelinDnwdyMeasurementXMap.Add("FUEL_DEPTH", "FUEL_BED_DEPTH");
			this.sdctJalvelinDnwdyMeasurementXMap.Add("PIECE_LENGTH", "LENGTH");
			// PIECE_COUNT is a source name that differs from its target NO_OF_PIECES. The list has
			// no column named PIECE_COUNT, so the map is the only link between the two names.
			this.sdctJalvelinDnwdyMeasurementXMap.Add("PIECE_COUNT", "NO_OF_PIECES");
			this.sdctJalvelinDnwdyMeasurementXMap.Add("DIAMETER_SMALL_END", "DIAMETER_SMALL_END");
			this.sdctJalvelinDnwdyMeasurementXMap.Add("DIAMETER_LARGE_END", "DIAMETER_LARGE_END");
			this.sdctJalvelinDnwdyMeasurementXMap.Add("WEIGHT", "WEIGHT");
			this.sdctJalvelinDnwdyMeasurementXMap.Add("VOLUME", "VOLUME");
			this.sdctJalvelinDnwdyMeasurementXMap.Add("LITTER_1", "LITTER_1");
			this.sdctJalvelinDnwdyMeasurementXMap.Add("LITTER_2", "LITTER_2");

			// FIRE_INFO
			this.sdctJalvelinFireInfoXMap.Clear();
			// Six identity entries. FIRE_INFO_CN has no key here, so the key column never comes
			// from a source field through this map.
			this.sdctJalvelinFireInfoXMap.Add("FIRE_ID", "FIRE_ID");
			this.sdctJalvelinFireInfoXMap.Add("FIRE_NAME", "FIRE_NAME");
			this.sdctJalvelinFireInfoXMap.Add("FIRE_DECLINATION", "FIRE_DECLINATION");
			this.sdctJalvelinFireInfoXMap.Add("FIRE_LAT_LON_DATUM", "FIRE_LAT_LON_DATUM");
			this.sdctJalvelinFireInfoXMap.Add("IMAGE_FLAG", "IMAGE_FLAG");
			this.sdctJalvelinFireInfoXMap.Add("FIRE_INFO_REMARKS", "FIRE_INFO_REMARKS");
			
			this.sdctJalvelinFireDetailsXMap.Clear();
			// FIRE_ID is a key in both fire maps. In the FIRE_INFO map it targets FIRE_ID, and
			// here it targets FIRE_ID_FK. Each map is its own StringDictionary, so both Adds
			// succeed.
			this.sdctJalvelinFireDetailsXMap.Add("FIRE_ID", "FIRE_ID_FK");
			this.sdctJalvelinFireDetailsXMap.Add("FIRE_DATE", "FIRE_DATE");
			this.sdctJalvelinFireDetailsXMap.Add("FIRE_TIME", "FIRE_TIME");
			this.sdctJalvelinFireDetailsXMap.Add("FIRE_LOCATION", "FIRE_LOCATION");
			this.sdctJalvelinFireDetailsXMap.Add("DAYS_SINCE_RAIN", "DAYS_SINCE_RAIN");
			this.sdctJalvelinFireDetailsXMap.Add("DEAD_FUEL_SHADING", "DEAD_FUEL_SHADING");
			this.sdctJalvelinFireDetailsXMap.Add("FIRE_ACTIVITY", "FIRE_ACTIVITY");
			this.sdctJalvelinFireDetailsXMap.Add("FIRE_ASPECT", "FIRE_ASPECT");
			this.sdctJalvelinFireDetailsXMap.Add("FIRE_ELEVATION", "FIRE_ELEVATION");
			this.sdctJalvelinFireDetailsXMap.Add("FIRE_LATITUDE_DEG", "FIRE_LATITUDE_DEG");
			this.sdctJalvelinFireDetailsXMap.Add("FIRE_LATITUDE_MIN", "FIRE_LATITUDE_MIN");
			this.sdctJalvelinFireDetailsXMap.Add("FIRE_LATITUDE_SEC", "FIRE_LATITUDE_SEC");
			this.sdctJalvelinFireDetailsXMap.Add("FIRE_LONGITUDE_DEG", "FIRE_LONGITUDE_DEG");
			this.sdctJalvelinFireDetailsXMap.Add("FIRE_LONGITUDE_MIN", "FIRE_LONGITUDE_MIN");
			this.sdctJalvelinFireDetailsXMap.Add("FIRE_LONGITUDE_SEC", "FIRE_LONGITUDE_SEC");
			this.sdctJalvelinFireDetailsXMap.Add("FIRE_SLOPE", "FIRE_SLOPE");
			this.sdctJalvelinFireDetailsXMap.Add("FLAME_DEPTH", "FLAME_DEPTH");
			this.sdctJalvelinFireDetailsXMap.Add("FLAME_HEIGHT", "FLAME_HEIGHT");
			this.sdctJalvelinFireDetailsXMap.Add("FLAME_LENGTH", "FLAME_LENGTH");
			this.sdctJalvelinFireDetailsXMap.Add("FUEL_CONTINUITY_REMARKS", "FUEL_CONTINUITY_REMARKS");
			this.sdctJalvelinFireDetailsXMap.Add("FUEL_MODEL", "FUEL_MODEL");
			this.sdctJalvelinFireDetailsXMap.Add("FUEL_MOISTURE_1", "FUEL_MOISTURE_1");
			this.sdctJalvelinFireDetailsXMap.Add("FUEL_MOISTURE_10", "FUEL_MOISTURE_10");
			this.sdctJalvelinFireDetailsXMap.Add("FUEL_MOISTURE_100", "FUEL_MOISTURE_100");
			this.sdctJalvelinFireDetailsXMap.Add("FUEL_MOISTURE_1000_ROTTEN", "FUEL_MOISTURE_1000_ROTTEN");
			this.sdctJalvelinFireDetailsXMap.Add("FUEL_MOISTURE_1000_SOUND", "FUEL_MOISTURE_1000_SOUND");
			this.sdctJalvelinFireDetailsXMap.Add("FUEL_MOISTURE_CROWN_MIXED", "FUEL_MOISTURE_CROWN_MIXED");
			this.sdctJalvelinFireDetailsXMap.Add("FUEL_MOISTURE_DUFF", "FUEL_MOISTURE_DUFF");
			this.sdctJalvelinFireDetailsXMap.Add("FUEL_MOISTURE_HERB_MIXED", "FUEL_MOISTURE_HERB_MIXED");
			this.sdctJalvelinFireDetailsXMap.Add("FUEL_MOISTURE_LITTER", "FUEL_MOISTURE_LITTER");
			this.sdctJalvelinFireDetailsXMap.Add("FUEL_MOISTURE_MOSS", "FUEL_MOISTURE_MOSS");
			this.sdctJalvelinFireDetailsXMap.Add("FUEL_MOISTURE_SHRUB_MIXED", "FUEL_MOISTURE_SHRUB_MIXED");
			this.sdctJalvelinFireDetailsXMap.Add("FUEL_MOISTURE_SOIL", "FUEL_MOISTURE_SOIL");
			this.sdctJalvelinFireDetailsXMap.Add("HAINES_INDEX", "HAINES_INDEX");
			this.sdctJalvelinFireDetailsXMap.Add("PERCENT_CLOUDINESS", "PERCENT_CLOUDINESS");
			this.sdctJalvelinFireDetailsXMap.Add("PLUME_BEHAVIOR", "PLUME_BEHAVIOR");
			this.sdctJalvelinFireDetailsXMap.Add("PLUME_DIRECTION_AZIMUTH", "PLUME_DIRECTION_AZIMUTH");
			this.sdctJalvelinFireDetailsXMap.Add("PLUME_HEIGHT", "PLUME_HEIGHT");
			this.sdctJalvelinFireDetailsXMap.Add("PRIMARY_FIRE_CARRIER", "PRIMARY_FIRE_CARRIER");
			this.sdctJalvelinFireDetailsXMap.Add("PROBABILITY_OF_IGNITION", "PROBABILITY_OF_IGNITION");
			this.sdctJalvelinFireDetailsXMap.Add("RELATIVE_HUMIDITY", "RELATIVE_HUMIDITY");
			this.sdctJalvelinFireDetailsXMap.Add("SPOTTING", "SPOTTING");
			this.sdctJalvelinFireDetailsXMap.Add("SPOTTING_DISTANCE_MIN", "SPOTTING_DISTANCE_MIN");
			this.sdctJalvelinFireDetailsXMap.Add("SPOTTING_DISTANCE_MAX", "SPOTTING_DISTANCE_MAX");
			this.sdctJalvelinFireDetailsXMap.Add("SPREAD_AZIMUTH", "SPREAD_AZIMUTH");
			this.sdctJalvelinFireDetailsXMap.Add("SPREAD_RATE", "SPREAD_RATE");
			this.sdctJalvelinFireDetailsXMap.Add("SPREAD_TYPE", "SPREAD_TYPE");
			this.sdctJalvelinFireDetailsXMap.Add("TEMPERATURE_DEW_POINT", "TEMPERATURE_DEW_POINT");
			this.sdctJalvelinFireDetailsXMap.Add("TEMPERATURE_DRY_BULB", "TEMPERATURE_DRY_BULB");
			this.sdctJalvelinFireDetailsXMap.Add("TEMPERATURE_WET_BULB", "TEMPERATURE_WET_BULB");
			this.sdctJalvelinFireDetailsXMap.Add("WIND_DIRECTION", "WIND_DIRECTION");
			this.sdctJalvelinFireDetailsXMap.Add("WIND_GUST_SPEED", "WIND_GUST_SPEED");
			this.sdctJalvelinFireDetailsXMap.Add("WIND_SPEED", "WIND_SPEED");
			this.sdctJalvelinFireDetailsXMap.Add("OBSERVATION_LOCATION_REMARKS", "OBSERVATION_LOCATION_REMARKS");

			// PLOT_COUNT
			this.sdctJalvelinPlotCountXMap.Clear();
			// The three plot count columns map to themselves. The link columns SETMEAS_CN and
			// DESIGN_CN are not source keys.
			this.sdctJalvelinPlotCountXMap.Add("PLOTS_INSTALLED", "PLOTS_INSTALLED");
			this.sdctJalvelinPlotCountXMap.Add("STANDARD_NO_PLOTS", "STANDARD_NO_PLOTS");
			this.sdctJalvelinPlotCountXMap.Add("COUNT_DESCRIPTION", "COUNT_DESCRIPTION");

			// SAMPLE_DESIGN
			this.sdctJalvelinSampleDesignXMap.Clear();
			// All four keys here are source names, three of which differ from the target. For
			// example, the source STARTING_AZIMUTH is looked up and yields "TRANSECT_AZIMUTH".
			this.sdctJalvelinSampleDesignXMap.Add("SAMPLE_METHOD", "SELECTION_METHOD_TYPE");
			this.sdctJalvelinSampleDesignXMap.Add("EXPANSION_FACTOR", "SAMPLE_EXPANSION_FACTOR");
			this.sdctJalvelinSampleDesignXMap.Add("STARTING_AZIMUTH", "TRANSECT_AZIMUTH");
			this.sdctJalvelinSampleDesignXMap.Add("REMARKS", "REMARKS");

			// SELECTION_CRITERIA
			this.sdctJalvelinSelectionCriteriaXMap.Clear();
			// Example: a source field SUBPOP_VARIABLE looks up to "SUBPOP", and SELCRIT_NUMBER
			// looks up to "SELECTION_CRITERIA_NO". The two min and max values map to themselves.
			this.sdctJalvelinSelectionCriteriaXMap.Add("SUBPOP_FILTER", "SUBPOP_CODE_VALUE");
			this.sdctJalvelinSelectionCriteriaXMap.Add("SUBPOP_VARIABLE", "SUBPOP");
			this.sdctJalvelinSelectionCriteriaXMap.Add("SUBPOP_MIN_VALUE", "SUBPOP_MIN_VALUE");
			this.sdctJalvelinSelectionCriteriaXMap.Add("SUBPOP_MAX_VALUE", "SUBPOP_MAX_VALUE");
			this.sdctJalvelinSelectionCriteriaXMap.Add("SELCRIT_NUMBER", "SELECTION_CRITERIA_NO");

			// SETTING_DISTURBANCE
			this.sdctJalvelinSettingDisturbanceXMap.Clear();
			// Three entries, each with the same name on both sides. The list's EFFECT_CODE and
			// EFFECT_SEVERITY are not reached through this map.
			this.sdctJalvelinSettingDisturbanceXMap.Add("AGENT_CODE", "AGENT_CODE");
			this.sdctJalvelinSettingDisturbanceXMap.Add("CATEGORY_CODE", "CATEGORY_CODE");
			this.sdctJalvelinSettingDisturbanceXMap.Add("SEVERITY_RATING_CODE", "SEVERITY_RATING_CODE");

			// SETTING_HISTORY
			this.sdctJalvelinSettingHistoryXMap.Clear();
			// Two identity entries. DATE_ACCURACY is not a key here.
			this.sdctJalvelinSettingHistoryXMap.Add("HISTORY_CODE", "HISTORY_CODE");
			this.sdctJalvelinSettingHistoryXMap.Add("HISTORY_DATE", "HISTORY_DATE");

			// SETTING_MEASUREMENT
			this.sdctJalvelinSettingMeasurementXMap.Clear();
			// The setting measurement map holds 54 entries from here to LAT_LON_DATUM. Entry order
			// does not matter here, because a StringDictionary is looked up by key and the list,
			// not this map, fixes column order. ACRES fills SETTING_SIZE.
			this.sdctJalvelinSettingMeasurementXMap.Add("ACRES", "SETTING_SIZE");
			this.sdctJalvelinSettingMeasurementXMap.Add("AIRPH_CN", "AIRPH_CN");
			this.sdctJalvelinSettingMeasurementXMap.Add("AGENCY", "AGENCY");
			this.sdctJalvelinSettingMeasurementXMap.Add("FOREST_ADMIN", "FOREST_ADMIN");
			this.sdctJalvelinSettingMeasurementXMap.Add("REGION_ADMIN", "REGION_ADMIN");
			this.sdctJalvelinSettingMeasurementXMap.Add("ASPECT", "ASPECT");
			this.sdctJalvelinSettingMeasurementXMap.Add("CAP_GROWING_AREA_PCT", "CAPABLE_GROW_AREA_PCT");
			this.sdctJalvelinSettingMeasurementXMap.Add("COLLECTOR_VERSION", "COLLECTOR_VERSION");
			this.sdctJalvelinSettingMeasurementXMap.Add("COUNTY", "COUNTY");
			this.sdctJalvelinSettingMeasurementXMap.Add("DECLINATION", "DECLINATION");
			this.sdctJalvelinSettingMeasurementXMap.Add("DISTANCE_TO_SEED_WALL", "SEED_WALL_DISTANCE");
			this.sdctJalvelinSettingMeasurementXMap.Add("DISTRICT_NO", "DISTRICT_NO");
			this.sdctJalvelinSettingMeasurementXMap.Add("ELEVATION", "ELEVATION");
			this.sdctJalvelinSettingMeasurementXMap.Add("PURPOSE_CODE", "PURPOSE_CODE");
			// EXAMINER fills MEASUREMENT_ORGANIZATION. No source key in this map has the name
			// MEASUREMENT_ORGANIZATION itself.
			this.sdctJalvelinSettingMeasurementXMap.Add("EXAMINER", "MEASUREMENT_ORGANIZATION");
			this.sdctJalvelinSettingMeasurementXMap.Add("EV_CODE", "EV_CODE");
			this.sdctJalvelinSettingMeasurementXMap.Add("EV_REF_CODE", "EV_REF_CODE");
			// FIRE_REF_ID looks up to "FIRE_INFO_FK", the setting's link to FIRE_INFO.
			this.sdctJalvelinSettingMeasurementXMap.Add("FIRE_REF_ID", "FIRE_INFO_FK");
			this.sdctJalvelinSettingMeasurementXMap.Add("FUEL_MODEL", "FUEL_MODEL");			
			this.sdctJalvelinSettingMeasurementXMap.Add("FUEL_PHOTO_FK", "FUEL_PHOTO_FK");
			this.sdctJalvelinSettingMeasurementXMap.Add("FUEL_PHOTO_REFERENCE", "FUEL_PHOTO_REFERENCE");
			this.sdctJalvelinSettingMeasurementXMap.Add("HEIGTH_GROWTH_INTERVAL", "HEIGHT_GROWTH_INTERVAL");
			this.sdctJalvelinSettingMeasurementXMap.Add("I_M_FLAG", "I_M_FLAG");
			this.sdctJalvelinSettingMeasurementXMap.Add("LATITUDE_DEG", "LATITUDE_DEG");
			this.sdctJalvelinSettingMeasurementXMap.Add("LATITUDE_MIN", "LATITUDE_MIN");
			this.sdctJalvelinSettingMeasurementXMap.Add("LATITUDE_SEC", "LATITUDE_SEC");
			this.sdctJalvelinSettingMeasurementXMap.Add("LOADER_VERSION", "LOADER_VERSION");
			this.sdctJalvelinSettingMeasurementXMap.Add("LOCATION", "LOCATION");
			this.sdctJalvelinSettingMeasurementXMap.Add("LONGITUDE_DEG", "LONGITUDE_DEG");
			this.sdctJalvelinSettingMeasurementXMap.Add("LONGITUDE_MIN", "LONGITUDE_MIN");
			this.sdctJalvelinSettingMeasurementXMap.Add("LONGITUDE_SEC", "LONGITUDE_SEC");
			this.sdctJalvelinSettingMeasurementXMap.Add("MEASUREMENT_DATE", "MEASUREMENT_DATE");
			this.sdctJalvelinSettingMeasurementXMap.Add("MEASUREMENT_NO", "MEASUREMENT_NO");
			this.sdctJalvelinSettingMeasurementXMap.Add("OWNER", "OWNER");
			// PLOT_NUMBER fills LEVEL_2_ID. With STAND_ID further down, these two keys are the
			// only way the LEVEL_ columns receive source values.
			this.sdctJalvelinSettingMeasurementXMap.Add("PLOT_NUMBER", "LEVEL_2_ID");
			this.sdctJalvelinSettingMeasurementXMap.Add("PV_CODE", "PV_CODE");
			this.sdctJalvelinSettingMeasurementXMap.Add("PV_REF_CODE", "PV_REF_CODE");
			// PRECISION_PROTOCOL fills MEAS_STD_ID.
			this.sdctJalvelinSettingMeasurementXMap.Add("PRECISION_PROTOCOL", "MEAS_STD_ID");
			this.sdctJalvelinSettingMeasurementXMap.Add("FOREST_PROC", "FOREST_PROC");
			this.sdctJalvelinSettingMeasurementXMap.Add("REGION_PROC", "REGION_PROC");
			this.sdctJalvelinSettingMeasurementXMap.Add("PROJECT_NAME", "PROJECT_NAME");
			this.sdctJalvelinSettingMeasurementXMap.Add("RADIAL_GROWTH_INTERVAL", "RADIAL_GROWTH_INTERVAL");
			this.sdctJalvelinSettingMeasurementXMap.Add("RADIAL_GROWTH_INTERVAL_2", "RADIAL_GROWTH_INTERVAL_2");
			this.sdctJalvelinSettingMeasurementXMap.Add("REMARKS", "REMARKS");
			this.sdctJalvelinSettingMeasurementXMap.Add("SETTING_ID", "SETTING_ID");
			this.sdctJalvelinSettingMeasurementXMap.Add("SLOPE", "SLOPE");
			this.sdctJalvelinSettingMeasurementXMap.Add("SLOPE_SHAPE_HORIZ", "SLOPE_SHAPE_HORIZ");
			this.sdctJalvelinSettingMeasurementXMap.Add("SLOPE_POSITION", "SLOPE_POSITION");
			this.sdctJalvelinSettingMeasurementXMap.Add("SLOPE_SHAPE_VERT", "SLOPE_SHAPE_VERT");
			// STAND_ID fills LEVEL_1_ID. Duplicate keys across this long block would throw on Add,
			// because StringDictionary compares keys regardless of case.
			this.sdctJalvelinSettingMeasurementXMap.Add("STAND_ID", "LEVEL_1_ID");
			this.sdctJalvelinSettingMeasurementXMap.Add("STATE", "STATE");
			this.sdctJalvelinSettingMeasurementXMap.Add("STRATUM", "STRATUM");
			this.sdctJalvelinSettingMeasurementXMap.Add("STRUCTURE", "STRUCTURE");
			this.sdctJalvelinSettingMeasurementXMap.Add("LAT_LON_DATUM", "LAT_LON_DATUM");

			// TREE_DISTURBANCE
			this.sdctJalvelinTreeDisturbanceXMap.Clear();
			// Four identity entries for TREE_DISTURBANCE, including TREE_PART_CODE, which the
			// setting disturbance map does not have.
			this.sdctJalvelinTreeDisturbanceXMap.Add("AGENT_CODE", "AGENT_CODE");
			this.sdctJalvelinTreeDisturbanceXMap.Add("CATEGORY_CODE", "CATEGORY_CODE");
			this.sdctJalvelinTreeDisturbanceXMap.Add("SEVERITY_RATING_CODE", "SEVERITY_RATING_CODE");
			this.sdctJalvelinTreeDisturbanceXMap.Add("TREE_PART_CODE", "TREE_PART_CODE");

			// TREE_MEASUREMENT
			this.sdctJalvelinTreeMeasurementXMap.Clear();
			// Twenty-three identity entries. A source field named like a list column but absent
			// here, such as AGE_METHOD, returns null on lookup.
			this.sdctJalvelinTreeMeasurementXMap.Add("AGE", "AGE");
			this.sdctJalvelinTreeMeasurementXMap.Add("AZIMUTH", "AZIMUTH");
			this.sdctJalvelinTreeMeasurementXMap.Add("CROWN_BASE_HEIGHT", "CROWN_BASE_HEIGHT");
			this.sdctJalvelinTreeMeasurementXMap.Add("CROWN_CLASS", "CROWN_CLASS");
			this.sdctJalvelinTreeMeasurementXMap.Add("CROWN_RATIO", "CROWN_RATIO");
			this.sdctJalvelinTreeMeasurementXMap.Add("CONE_SEROTINY", "CONE_SEROTINY");
			this.sdctJalvelinTreeMeasurementXMap.Add("CROWN_WIDTH", "CROWN_WIDTH");
			this.sdctJalvelinTreeMeasurementXMap.Add("DIAMETER", "DIAMETER");
			this.sdctJalvelinTreeMeasurementXMap.Add("DISTANCE", "DISTANCE");
			this.sdctJalvelinTreeMeasurementXMap.Add("FIRST_TREATMENT_OPTION", "FIRST_TREATMENT_OPTION");
			this.sdctJalvelinTreeMeasurementXMap.Add("HEIGHT", "HEIGHT");
			this.sdctJalvelinTreeMeasurementXMap.Add("HEIGHT_GROWTH", "HEIGHT_GROWTH");
			this.sdctJalvelinTreeMeasurementXMap.Add("LOG_DECAY_CLASS", "LOG_DECAY_CLASS");
			this.sdctJalvelinTreeMeasurementXMap.Add("NO_OF_STEMS", "NO_OF_STEMS");
			this.sdctJalvelinTreeMeasurementXMap.Add("RADIAL_GROWTH", "RADIAL_GROWTH");
			this.sdctJalvelinTreeMeasurementXMap.Add("RADIAL_GROWTH_2", "RADIAL_GROWTH_2");
			this.sdctJalvelinTreeMeasurementXMap.Add("REMARKS", "REMARKS");
			this.sdctJalvelinTreeMeasurementXMap.Add("SPECIES_SYMBOL", "SPECIES_SYMBOL");
			this.sdctJalvelinTreeMeasurementXMap.Add("TAG_ID", "TAG_ID");
			this.sdctJalvelinTreeMeasurementXMap.Add("TREE_CLASS", "TREE_CLASS");
			this.sdctJalvelinTreeMeasurementXMap.Add("TREE_COUNT", "TREE_COUNT");
			this.sdctJalvelinTreeMeasurementXMap.Add("TREE_STATUS", "TREE_STATUS");
			this.sdctJalvelinTreeMeasurementXMap.Add("TREE_USAGE", "TREE_USAGE");

			// REFERENCE_POINTS
			this.sdctJalvelinReferencePointsXMap.Clear();
			// SPECIES is the only renamed reference point field and looks up to "SPECIES_SYMBOL".
			// The other 14 map to themselves.
			this.sdctJalvelinReferencePointsXMap.Add("SPECIES", "SPECIES_SYMBOL");
			this.sdctJalvelinReferencePointsXMap.Add("TAG_ID", "TAG_ID");
			this.sdctJalvelinReferencePointsXMap.Add("AZIMUTH", "AZIMUTH");
			this.sdctJalvelinReferencePointsXMap.Add("DISTANCE", "DISTANCE");
			this.sdctJalvelinReferencePointsXMap.Add("DISTANCE_METHOD", "DISTANCE_METHOD");
			this.sdctJalvelinReferencePointsXMap.Add("DIAMETER", "DIAMETER");
			this.sdctJalvelinReferencePointsXMap.Add("DIAMETER_METHOD", "DIAMETER_METHOD");
			this.sdctJalvelinReferencePointsXMap.Add("DIAMETER_HEIGHT", "DIAMETER_HEIGHT");
			this.sdctJalvelinReferencePointsXMap.Add("REMARKS", "REMARKS");
			this.sdctJalvelinReferencePointsXMap.Add("MONUMENT_TYPE", "MONUMENT_TYPE");
			this.sdctJalvelinReferencePointsXMap.Add("WITNESS_TYPE", "WITNESS_TYPE");
			this.sdctJalvelinReferencePointsXMap.Add("PLOT_NAVIGATED_FROM", "PLOT_NAVIGATED_FROM");
			this.sdctJalvelinReferencePointsXMap.Add("AZIMUTH_FROM_NAVIGATED_PLOT", "AZIMUTH_FROM_NAVIGATED_PLOT");
			this.sdctJalvelinReferencePointsXMap.Add("DISTANCE_FROM_NAVIGATED_PLOT", "DISTANCE_FROM_NAVIGATED_PLOT");
			this.sdctJalvelinReferencePointsXMap.Add("TRAVEL_DESC", "TRAVEL_DESC");
			// This method has one return and always yields 0 when it completes. A duplicate key
			// within one block would instead throw from Add before this line.
			return 0;
		}

		/// <summary>
		/// Create a comma delimited list from a C#/Java collection object.
		/// </summary>
		private static string CreateJalvelinDbColumnList(ArrayList arrayList)
		{
			// this method needs to have at least one item in the collection

			// clear string
			StringBuilder strTemp = new StringBuilder();

			// append the first element
			strTemp.Append(arrayList[0].ToString());

			// get count
			int n = arrayList.Count;

			// for each element
			for (int i = 1; i < n; i++)
			{
				// append a comma
				strTemp.Append(",");

				// append column name
				strTemp.Append(arrayList[i].ToString());
			} // end for each element

			// The builder starts with element 0 and then adds "," plus element i for each i from 1
			// to Count - 1, so there is no leading or trailing comma and no spaces. Example:
			// ["A","B","C"] gives "A,B,C", and a one-item list gives just that item. An empty list
			// makes arrayList[0] throw ArgumentOutOfRangeException, and a null element makes
			// ToString throw NullReferenceException. Every list built in this class has at least
			// four names.
			return strTemp.ToString();
		} // end createColumnList()

		#region IDisposable Members

		/// <summary>
		/// The only call shown passes true, from Dispose(). Derived classes can override this
		/// method because it is protected virtual.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			// When disposing is false, nothing is released.
			if(disposing)
			{
				// No flag records that disposal has already happened. Each call to Dispose()
				// reaches this line again.
				this.ReleaseResources();
			}
		}

		/// <summary>
		/// Dispose(true) runs first, and then GC.SuppressFinalize. If Dispose(true) throws,
		/// SuppressFinalize is never reached.
		/// </summary>
		public void Dispose()
		{
			// Release the managed and unmanaged resources
			this.Dispose(true);

			// Tell the garbage collector to not bother finalizing
			// this instance.
			GC.SuppressFinalize(this);
		}

		#endregion
	} // end JalvelinDbMetadata
} // end namespace
