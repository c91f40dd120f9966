/*
 * Holds, for thirteen database tables, an ordered list of column names, a comma-joined string of
 * that list, and a StringDictionary that maps key names onto column names. The constructor only
 * creates empty containers. InitializeImportDbMetadata must run before any caller reads these
 * fields: it fills every list and its joined string first, then fills the maps. Until it runs, the
 * lists and maps are empty and every column-list string is null. All of this state sits in public
 * fields that callers read directly, and Dispose only routes through an empty release method
 * before suppressing finalization.
 */
namespace RalteNex {
  using System;
  using System.Collections;
  using System.Collections.Specialized;
  using System.Data.OleDb;
  using System.Text;

  /// <summary>
  /// Implements IDisposable so the object can be used in a using block. It holds no handles or
  /// connections of its own, so disposing changes nothing about the lists, strings or maps, which
  /// stay readable afterwards.
  /// </summary>
  public class ImportDbMetadata : System.IDisposable {
    /// <summary>
    /// Ordered column names for each table, one ArrayList per table. Each list's order is exactly
    /// the order of names in the matching str...ColumnList string. The fields are public and
    /// mutable, so a caller that adds to a list after initialization changes the list but not its
    /// string. Calling InitializeImportDbMetadata again clears each list back to the fixed set and
    /// rebuilds the string.
    /// </summary>
    public ArrayList arlCoverDataColumns;
    public ArrayList arlDnwdyMeasColumns;
    public ArrayList arlPlotHistoryColumns;
    public ArrayList arlPlotDesignColumns;
    public ArrayList arlSettingDesignColumns;
    public ArrayList arlSettingDataColumns;
    public ArrayList arlStandDamageColumns;
    public ArrayList arlTreeDamageColumns;
    public ArrayList arlTreeMeasColumns;
    public ArrayList arlVersionColumns;
    public ArrayList arlReferencePointsColumns;
    public ArrayList arlFireInformationColumns;
    public ArrayList arlFireObservationColumns;

    /// <summary>
    /// Comma-joined copies of the arl lists, with no spaces and no trailing comma, written once per
    /// initialization by CreatePdrDbTableColumnList. They are null from construction until
    /// InitializeImportDbMetadata runs. For example, strVersionColumnList becomes
    /// "LOADER_VERSION,XSD_VERSION,DB_VERSION,COLLECTOR_VERSION".
    /// </summary>
    public string strCoverDataColumnList;
    public string strDnwdyMeasColumnList;
    public string strPlotHistoryColumnList;
    public string strPlotDesignColumnList;
    public string strSettingDesignColumnList;
    public string strSettingDataColumnList;
    public string strStandDamageColumnList;
    public string strTreeDamageColumnList;
    public string strTreeMeasColumnList;
    public string strVersionColumnList;
    public string strReferencePointsColumnList;
    public string strFireInformationColumnList;
    public string strFireObservationColumnList;

    /// <summary>
    /// One map per table from key names to column names. StringDictionary compares keys without
    /// regard to case, so "TagID" and "TagId" are the same key. Its indexer returns null for a key
    /// that is absent, and its enumeration order is not the order of the Add calls. Any code that
    /// needs column order must therefore take it from the arl lists, not from these maps.
    /// </summary>
    public StringDictionary sdctCoverDataXMap;
    public StringDictionary sdctDnwdyMeasXMap;
    public StringDictionary sdctPlotHistoryXMap;
    public StringDictionary sdctPlotDesignXMap;
    public StringDictionary sdctSettingDesignXMap;
    public StringDictionary sdctSettingDataXMap;
    public StringDictionary sdctStandDamageXMap;
    public StringDictionary sdctTreeDamageXMap;
    public StringDictionary sdctTreeMeasXMap;
    public StringDictionary sdctVersionXMap;
    public StringDictionary sdctReferencePointsXMap;
    public StringDictionary sdctFireInformationXMap;
    public StringDictionary sdctFireObservationXMap;

    /// <summary>
    /// Allocates every list and map empty but assigns none of the column-list strings, so those
    /// stay null. No table contents are filled here. A caller must follow construction with
    /// InitializeImportDbMetadata before using any field.
    /// </summary>
    public ImportDbMetadata() {
      arlCoverDataColumns             = new ArrayList();
      arlDnwdyMeasColumns             = new ArrayList();
      arlPlotHistoryColumns           = new ArrayList();
      arlPlotDesignColumns            = new ArrayList();
      arlSettingDesignColumns         = new ArrayList();
      arlSettingDataColumns           = new ArrayList();
      arlStandDamageColumns           = new ArrayList();
      arlTreeDamageColumns            = new ArrayList();
      arlTreeMeasColumns              = new ArrayList();
      arlVersionColumns               = new ArrayList();
      arlReferencePointsColumns       = new ArrayList();
      arlFireInformationColumns       = new ArrayList();
      arlFireObservationColumns       = new ArrayList();
      sdctCoverDataXMap               = new StringDictionary();
      sdctDnwdyMeasXMap               = new StringDictionary();
      sdctPlotHistoryXMap             = new StringDictionary();
      sdctPlotDesignXMap              = new StringDictionary();
      sdctSettingDesignXMap           = new StringDictionary();
      sdctSettingDataXMap             = new StringDictionary();
      sdctStandDamageXMap             = new StringDictionary();
      sdctTreeDamageXMap              = new StringDictionary();
      sdctTreeMeasXMap                = new StringDictionary();
      sdctVersionXMap                 = new StringDictionary();
      sdctReferencePointsXMap         = new StringDictionary();
      sdctFireInformationXMap         = new StringDictionary();
      sdctFireObservationXMap         = new StringDictionary();
    }

    /// <summary>
    /// Has an empty body and is reached only through Dispose(true). Disposal therefore releases
    /// nothing held by this object.
    /// </summary>
    private void ReleaseManagedResources() {
    }

    /// <summary>
    /// Fills all lists and strings, then all maps, and returns the two status codes combined with a
    /// bitwise OR. Both helpers end with return(0), so the result is 0 whenever the call completes;
    /// a failure inside them surfaces as an exception rather than a code. The map step reads only
    /// literals, not the lists, so the order of the two calls carries no data dependency. Because
    /// each block starts with Clear, calling this method again rebuilds the same contents without
    /// throwing on duplicate keys.
    /// </summary>
    public int InitializeImportDbMetadata() {
      int ipRC  = InitializePdrDbTableColumns();
      // Bitwise OR keeps any nonzero bit from either step. For example, 0 | 0 gives 0, and a
      // nonzero code from either call would leave the result nonzero.
      ipRC      = ipRC | InitializePdrDbTableXMaps();
      return ipRC;
    }

    /// <summary>
    /// Rebuilds all thirteen column lists. Each block follows the same steps: Clear, Add the names
    /// in their fixed order, TrimToSize, then store the joined string. Every table except Version
    /// starts with the same thirteen DR_ columns, DR_IDX through DR_STATUS, in the same order. The
    /// method returns 0 in all cases.
    /// </summary>
    private int InitializePdrDbTableColumns() {
      // Clearing first means a repeated initialization does not append a second copy of the names.
      // This table has 26 columns: the 13 shared DR_ columns, followed by 13 of its own ending in
      // REMARKS. It has no UNUSED slot after the DR_ block.
      arlCoverDataColumns.Clear();
      arlCoverDataColumns.Add("DR_IDX");
      arlCoverDataColumns.Add("DR_RNO");
      arlCoverDataColumns.Add("DR_UID");
      arlCoverDataColumns.Add("DR_SID");
      arlCoverDataColumns.Add("DR_PID");
      arlCoverDataColumns.Add("DR_TAG");
      arlCoverDataColumns.Add("DR_PTYPE");
      arlCoverDataColumns.Add("DR_STYPE");
      arlCoverDataColumns.Add("DR_AFFINITY");
      arlCoverDataColumns.Add("DR_PFLAG");
      arlCoverDataColumns.Add("DR_SFLAG");
      arlCoverDataColumns.Add("DR_SEQUENCE");
      arlCoverDataColumns.Add("DR_STATUS");
      arlCoverDataColumns.Add("AGE");
      arlCoverDataColumns.Add("COVER_PERCENT");
      arlCoverDataColumns.Add("LIVE_DEAD");
      arlCoverDataColumns.Add("DIAMETER");
      arlCoverDataColumns.Add("HEIGHT");
      arlCoverDataColumns.Add("LAYER");
      arlCoverDataColumns.Add("LIFEFORM_CODE");
      arlCoverDataColumns.Add("SHRUB_AGE_CLASS");
      arlCoverDataColumns.Add("SHRUB_FORM_CLASS");
      arlCoverDataColumns.Add("SPECIES_SYMBOL");
      arlCoverDataColumns.Add("SURFACE_COVER_CODE");
      arlCoverDataColumns.Add("USER_CODE");
      arlCoverDataColumns.Add("REMARKS");
      // Shrinks capacity to the 26 names just added, since the list is not grown further here. A
      // later Add by a caller still works; the list simply reallocates.
      arlCoverDataColumns.TrimToSize();
      // Joins the list as it stands at this moment. The result begins "DR_IDX,DR_RNO,DR_UID" and
      // ends ",USER_CODE,REMARKS".
      strCoverDataColumnList = CreatePdrDbTableColumnList(arlCoverDataColumns);

      // This table has 30 columns. An UNUSED column sits right after the DR_ block, at index 13,
      // and the fuel and piece columns follow it.
      arlDnwdyMeasColumns.Clear();
      arlDnwdyMeasColumns.Add("DR_IDX");
      arlDnwdyMeasColumns.Add("DR_RNO");
      arlDnwdyMeasColumns.Add("DR_UID");
      arlDnwdyMeasColumns.Add("DR_SID");
      arlDnwdyMeasColumns.Add("DR_PID");
      arlDnwdyMeasColumns.Add("DR_TAG");
      arlDnwdyMeasColumns.Add("DR_PTYPE");
      arlDnwdyMeasColumns.Add("DR_STYPE");
      arlDnwdyMeasColumns.Add("DR_AFFINITY");
      arlDnwdyMeasColumns.Add("DR_PFLAG");
      arlDnwdyMeasColumns.Add("DR_SFLAG");
      arlDnwdyMeasColumns.Add("DR_SEQUENCE");
      arlDnwdyMeasColumns.Add("DR_STATUS");
      // A column literally named UNUSED. In several tables it takes the position straight after
      // DR_STATUS, and more than one map key can point at it.
      arlDnwdyMeasColumns.Add("UNUSED");
      arlDnwdyMeasColumns.Add("FIRST_DUFF");
      arlDnwdyMeasColumns.Add("SECOND_DUFF");
      arlDnwdyMeasColumns.Add("FUEL_DEPTH");
      arlDnwdyMeasColumns.Add("LITTER_1");
      arlDnwdyMeasColumns.Add("LITTER_2");
      arlDnwdyMeasColumns.Add("TWIG_1");
      arlDnwdyMeasColumns.Add("TWIG_2");
      arlDnwdyMeasColumns.Add("TWIG_3");
      arlDnwdyMeasColumns.Add("DECAY_CLASS");
      arlDnwdyMeasColumns.Add("PIECE_COUNT");
      arlDnwdyMeasColumns.Add("PIECE_DIAMETER");
      arlDnwdyMeasColumns.Add("PIECE_LENGTH");
      arlDnwdyMeasColumns.Add("DIAMETER_SMALL_END");
      arlDnwdyMeasColumns.Add("DIAMETER_LARGE_END");
      arlDnwdyMeasColumns.Add("WEIGHT");
      arlDnwdyMeasColumns.Add("VOLUME");
      arlDnwdyMeasColumns.TrimToSize();
      strDnwdyMeasColumnList = CreatePdrDbTableColumnList(arlDnwdyMeasColumns);

      // This table has 19 columns and no UNUSED slot. FIRE_ID comes directly after DR_STATUS,
      // which is the same position it takes in the fire observation table.
      arlFireInformationColumns.Clear();
      arlFireInformationColumns.Add("DR_IDX");
      arlFireInformationColumns.Add("DR_RNO");
      arlFireInformationColumns.Add("DR_UID");
      arlFireInformationColumns.Add("DR_SID");
      arlFireInformationColumns.Add("DR_PID");
      arlFireInformationColumns.Add("DR_TAG");
      arlFireInformationColumns.Add("DR_PTYPE");
      arlFireInformationColumns.Add("DR_STYPE");
      arlFireInformationColumns.Add("DR_AFFINITY");
      arlFireInformationColumns.Add("DR_PFLAG");
      arlFireInformationColumns.Add("DR_SFLAG");
      arlFireInformationColumns.Add("DR_SEQUENCE");
      arlFireInformationColumns.Add("DR_STATUS");
      arlFireInformationColumns.Add("FIRE_ID");
      arlFireInformationColumns.Add("FIRE_NAME");
      arlFireInformationColumns.Add("FIRE_LAT_LON_DATUM");
      arlFireInformationColumns.Add("FIRE_DECLINATION");
      arlFireInformationColumns.Add("IMAGE_FLAG");
      arlFireInformationColumns.Add("FIRE_INFO_REMARKS");
      arlFireInformationColumns.TrimToSize();
      strFireInformationColumnList = CreatePdrDbTableColumnList(arlFireInformationColumns);

      // This table has 67 columns, the largest list after the setting data table. It shares only
      // the DR_ block and FIRE_ID with the fire information table.
      arlFireObservationColumns.Clear();
      arlFireObservationColumns.Add("DR_IDX");
      arlFireObservationColumns.Add("DR_RNO");
      arlFireObservationColumns.Add("DR_UID");
      arlFireObservationColumns.Add("DR_SID");
      arlFireObservationColumns.Add("DR_PID");
      arlFireObservationColumns.Add("DR_TAG");
      arlFireObservationColumns.Add("DR_PTYPE");
      arlFireObservationColumns.Add("DR_STYPE");
      arlFireObservationColumns.Add("DR_AFFINITY");
      arlFireObservationColumns.Add("DR_PFLAG");
      arlFireObservationColumns.Add("DR_SFLAG");
      arlFireObservationColumns.Add("DR_SEQUENCE");
      arlFireObservationColumns.Add("DR_STATUS");
      arlFireObservationColumns.Add("FIRE_ID");
      arlFireObservationColumns.Add("FIRE_DATE");
      arlFireObservationColumns.Add("FIRE_TIME");
      arlFireObservationColumns.Add("FIRE_LOCATION");
      arlFireObservationColumns.Add("OBSERVATION_LOCATION_REMARKS");
      arlFireObservationColumns.Add("FIRE_ASPECT");
      arlFireObservationColumns.Add("FIRE_SLOPE");
      arlFireObservationColumns.Add("FIRE_ELEVATION");
      arlFireObservationColumns.Add("FIRE_LATITUDE_DEG");
      arlFireObservationColumns.Add("FIRE_LATITUDE_MIN");
      arlFireObservationColumns.Add("FIRE_LATITUDE_SEC");
      arlFireObservationColumns.Add("FIRE_LONGITUDE_DEG");
      arlFireObservationColumns.Add("FIRE_LONGITUDE_MIN");
      arlFireObservationColumns.Add("FIRE_LONGITUDE_SEC");
      arlFireObservationColumns.Add("FIRE_ACTIVITY");
      arlFireObservationColumns.Add("SPREAD_TYPE");
      arlFireObservationColumns.Add("FLAME_LENGTH");
      arlFireObservationColumns.Add("FLAME_HEIGHT");
      arlFireObservationColumns.Add("FLAME_DEPTH");
      arlFireObservationColumns.Add("SPREAD_RATE");
      arlFireObservationColumns.Add("SPREAD_AZIMUTH");
      arlFireObservationColumns.Add("SPOTTING");
      arlFireObservationColumns.Add("SPOTTING_DISTANCE_MIN");
      arlFireObservationColumns.Add("SPOTTING_DISTANCE_MAX");
      arlFireObservationColumns.Add("PLUME_BEHAVIOR");
      arlFireObservationColumns.Add("PLUME_DIRECTION_AZIMUTH");
      arlFireObservationColumns.Add("PLUME_HEIGHT");
      arlFireObservationColumns.Add("WIND_DIRECTION");
      arlFireObservationColumns.Add("WIND_SPEED");
      arlFireObservationColumns.Add("WIND_GUST_SPEED");
      arlFireObservationColumns.Add("TEMPERATURE_DRY_BULB");
      arlFireObservationColumns.Add("TEMPERATURE_WET_BULB");
      arlFireObservationColumns.Add("TEMPERATURE_DEW_POINT");
      arlFireObservationColumns.Add("RELATIVE_HUMIDITY");
      arlFireObservationColumns.Add("PERCENT_CLOUDINESS");
      arlFireObservationColumns.Add("HAINES_INDEX");
      arlFireObservationColumns.Add("DAYS_SINCE_RAIN");
      arlFireObservationColumns.Add("PRIMARY_FIRE_CARRIER");
      arlFireObservationColumns.Add("FUEL_MOISTURE_1");
      arlFireObservationColumns.Add("FUEL_MOISTURE_10");
      arlFireObservationColumns.Add("FUEL_MOISTURE_100");
      arlFireObservationColumns.Add("FUEL_MOISTURE_1000_ROTTEN");
      arlFireObservationColumns.Add("FUEL_MOISTURE_1000_SOUND");
      arlFireObservationColumns.Add("FUEL_MODEL");
      arlFireObservationColumns.Add("FUEL_MOISTURE_SOIL");
      arlFireObservationColumns.Add("FUEL_MOISTURE_LITTER");
      arlFireObservationColumns.Add("FUEL_MOISTURE_DUFF");
      arlFireObservationColumns.Add("FUEL_MOISTURE_MOSS");
      arlFireObservationColumns.Add("FUEL_MOISTURE_HERB_MIXED");
      arlFireObservationColumns.Add("FUEL_MOISTURE_CROWN_MIXED");
      arlFireObservationColumns.Add("FUEL_MOISTURE_SHRUB_MIXED");
      arlFireObservationColumns.Add("PROBABILITY_OF_IGNITION");
      arlFireObservationColumns.Add("DEAD_FUEL_SHADING");
      arlFireObservationColumns.Add("FUEL_CONTINUITY_REMARKS");
      arlFireObservationColumns.TrimToSize();
      strFireObservationColumnList = CreatePdrDbTableColumnList(arlFireObservationColumns);

      // This table has 16 columns: the DR_ block, UNUSED, HISTORY_CODE and HISTORY_DATE.
      arlPlotHistoryColumns.Clear();
      arlPlotHistoryColumns.Add("DR_IDX");
      arlPlotHistoryColumns.Add("DR_RNO");
      arlPlotHistoryColumns.Add("DR_UID");
      arlPlotHistoryColumns.Add("DR_SID");
      arlPlotHistoryColumns.Add("DR_PID");
      arlPlotHistoryColumns.Add("DR_TAG");
      arlPlotHistoryColumns.Add("DR_PTYPE");
      arlPlotHistoryColumns.Add("DR_STYPE");
      arlPlotHistoryColumns.Add("DR_AFFINITY");
      arlPlotHistoryColumns.Add("DR_PFLAG");
      arlPlotHistoryColumns.Add("DR_SFLAG");
      arlPlotHistoryColumns.Add("DR_SEQUENCE");
      arlPlotHistoryColumns.Add("DR_STATUS");
      arlPlotHistoryColumns.Add("UNUSED");
      arlPlotHistoryColumns.Add("HISTORY_CODE");
      arlPlotHistoryColumns.Add("HISTORY_DATE");
      arlPlotHistoryColumns.TrimToSize();
      strPlotHistoryColumnList = CreatePdrDbTableColumnList(arlPlotHistoryColumns);

      // Holds only the 13 shared DR_ columns. Its joined string therefore runs from "DR_IDX" to
      // "DR_STATUS" with 12 commas between the names.
      arlPlotDesignColumns.Clear();
      arlPlotDesignColumns.Add("DR_IDX");
      arlPlotDesignColumns.Add("DR_RNO");
      arlPlotDesignColumns.Add("DR_UID");
      arlPlotDesignColumns.Add("DR_SID");
      arlPlotDesignColumns.Add("DR_PID");
      arlPlotDesignColumns.Add("DR_TAG");
      arlPlotDesignColumns.Add("DR_PTYPE");
      arlPlotDesignColumns.Add("DR_STYPE");
      arlPlotDesignColumns.Add("DR_AFFINITY");
      arlPlotDesignColumns.Add("DR_PFLAG");
      arlPlotDesignColumns.Add("DR_SFLAG");
      arlPlotDesignColumns.Add("DR_SEQUENCE");
      arlPlotDesignColumns.Add("DR_STATUS");
      arlPlotDesignColumns.TrimToSize();
      strPlotDesignColumnList = CreatePdrDbTableColumnList(arlPlotDesignColumns);

      // This table has 23 columns. UNUSED comes after the DR_ block, followed by the sampling and
      // subpopulation columns, and REMARKS comes last.
      arlSettingDesignColumns.Clear();
      arlSettingDesignColumns.Add("DR_IDX");
      arlSettingDesignColumns.Add("DR_RNO");
      arlSettingDesignColumns.Add("DR_UID");
      arlSettingDesignColumns.Add("DR_SID");
      arlSettingDesignColumns.Add("DR_PID");
      arlSettingDesignColumns.Add("DR_TAG");
      arlSettingDesignColumns.Add("DR_PTYPE");
      arlSettingDesignColumns.Add("DR_STYPE");
      arlSettingDesignColumns.Add("DR_AFFINITY");
      arlSettingDesignColumns.Add("DR_PFLAG");
      arlSettingDesignColumns.Add("DR_SFLAG");
      arlSettingDesignColumns.Add("DR_SEQUENCE");
      arlSettingDesignColumns.Add("DR_STATUS");
      arlSettingDesignColumns.Add("UNUSED");
      arlSettingDesignColumns.Add("SAMPLE_METHOD");
      arlSettingDesignColumns.Add("EXPANSION_FACTOR");
      arlSettingDesignColumns.Add("STARTING_AZIMUTH");
      arlSettingDesignColumns.Add("SUBPOP_FILTER");
      arlSettingDesignColumns.Add("SUBPOP_VARIABLE");
      arlSettingDesignColumns.Add("SUBPOP_MIN_VALUE");
      arlSettingDesignColumns.Add("SUBPOP_MAX_VALUE");
      arlSettingDesignColumns.Add("SELCRIT_NUMBER");
      arlSettingDesignColumns.Add("REMARKS");
      arlSettingDesignColumns.TrimToSize();
      strSettingDesignColumnList = CreatePdrDbTableColumnList(arlSettingDesignColumns);

      // This is the largest table, at 72 columns. Its order is not alphabetical, and the last few
      // columns come after USER_CODE: LAT_LON_DATUM, MEASUREMENT_NO, DECLINATION, FIRE_REF_ID and
      // I_M_FLAG. The joined string keeps that exact order.
      arlSettingDataColumns.Clear();
      arlSettingDataColumns.Add("DR_IDX");
      arlSettingDataColumns.Add("DR_RNO");
      arlSettingDataColumns.Add("DR_UID");
      arlSettingDataColumns.Add("DR_SID");
      arlSettingDataColumns.Add("DR_PID");
      arlSettingDataColumns.Add("DR_TAG");
      arlSettingDataColumns.Add("DR_PTYPE");
      arlSettingDataColumns.Add("DR_STYPE");
      arlSettingDataColumns.Add("DR_AFFINITY");
      arlSettingDataColumns.Add("DR_PFLAG");
      arlSettingDataColumns.Add("DR_SFLAG");
      arlSettingDataColumns.Add("DR_SEQUENCE");
      arlSettingDataColumns.Add("DR_STATUS");
      arlSettingDataColumns.Add("UNUSED");
      arlSettingDataColumns.Add("ACRES");
      arlSettingDataColumns.Add("FOREST_ADMIN");
      arlSettingDataColumns.Add("REGION_ADMIN");
      arlSettingDataColumns.Add("ASPECT");
      arlSettingDataColumns.Add("CAP_GROWING_AREA_PCT");
      arlSettingDataColumns.Add("COLLECTOR_VERSION");
      arlSettingDataColumns.Add("COUNTY");
      arlSettingDataColumns.Add("DISTANCE_TO_SEED_WALL");
      arlSettingDataColumns.Add("DISTRICT_NO");
      arlSettingDataColumns.Add("ELEVATION");
      arlSettingDataColumns.Add("EXAM_CODE");
      arlSettingDataColumns.Add("PURPOSE_CODE");
      arlSettingDataColumns.Add("EXAMINER");
      arlSettingDataColumns.Add("EV_CODE");
      arlSettingDataColumns.Add("EV_REF_CODE");
      arlSettingDataColumns.Add("FUEL_MODEL");
      arlSettingDataColumns.Add("FUEL_PHOTO_FK");
      arlSettingDataColumns.Add("FUEL_PHOTO_REFERENCE");
      arlSettingDataColumns.Add("GPS_LATITUDE");
      arlSettingDataColumns.Add("GPS_LONGITUDE");
      arlSettingDataColumns.Add("HEIGTH_GROWTH_INTERVAL");
      arlSettingDataColumns.Add("LATITUDE_DEG");
      arlSettingDataColumns.Add("LATITUDE_MIN");
      arlSettingDataColumns.Add("LATITUDE_SEC");
      arlSettingDataColumns.Add("LOADER_VERSION");
      arlSettingDataColumns.Add("LOCATION");
      arlSettingDataColumns.Add("LONGITUDE_DEG");
      arlSettingDataColumns.Add("LONGITUDE_MIN");
      arlSettingDataColumns.Add("LONGITUDE_SEC");
      arlSettingDataColumns.Add("MEASUREMENT_DATE");
      arlSettingDataColumns.Add("OWNER");
      arlSettingDataColumns.Add("AIRPH_CN");
      arlSettingDataColumns.Add("PLOT_NUMBER");
      arlSettingDataColumns.Add("PV_CODE");
      arlSettingDataColumns.Add("PV_REF_CODE");
      arlSettingDataColumns.Add("PRECISION_PROTOCOL");
      arlSettingDataColumns.Add("FOREST_PROC");
      arlSettingDataColumns.Add("REGION_PROC");
      arlSettingDataColumns.Add("PROJECT_NAME");
      arlSettingDataColumns.Add("RADIAL_GROWTH_INTERVAL");
      arlSettingDataColumns.Add("RADIAL_GROWTH_INTERVAL_2");
      arlSettingDataColumns.Add("REMARKS");
      arlSettingDataColumns.Add("SETTING_ID");
      arlSettingDataColumns.Add("SLOPE");
      arlSettingDataColumns.Add("SLOPE_SHAPE_HORIZ");
      arlSettingDataColumns.Add("SLOPE_POSITION");
      arlSettingDataColumns.Add("SLOPE_SHAPE_VERT");
      arlSettingDataColumns.Add("STAND_ID");
      arlSettingDataColumns.Add("STAND_OR_PLOT");
      arlSettingDataColumns.Add("STATE");
      arlSettingDataColumns.Add("STRATUM");
      arlSettingDataColumns.Add("STRUCTURE");
      arlSettingDataColumns.Add("USER_CODE");
      arlSettingDataColumns.Add("LAT_LON_DATUM");
      arlSettingDataColumns.Add("MEASUREMENT_NO");
      arlSettingDataColumns.Add("DECLINATION");
      arlSettingDataColumns.Add("FIRE_REF_ID");
      arlSettingDataColumns.Add("I_M_FLAG");
      arlSettingDataColumns.TrimToSize();
      strSettingDataColumnList = CreatePdrDbTableColumnList(arlSettingDataColumns);

      // This table has 17 columns: the DR_ block, UNUSED, then the agent, category and severity
      // codes.
      arlStandDamageColumns.Clear();
      arlStandDamageColumns.Add("DR_IDX");
      arlStandDamageColumns.Add("DR_RNO");
      arlStandDamageColumns.Add("DR_UID");
      arlStandDamageColumns.Add("DR_SID");
      arlStandDamageColumns.Add("DR_PID");
      arlStandDamageColumns.Add("DR_TAG");
      arlStandDamageColumns.Add("DR_PTYPE");
      arlStandDamageColumns.Add("DR_STYPE");
      arlStandDamageColumns.Add("DR_AFFINITY");
      arlStandDamageColumns.Add("DR_PFLAG");
      arlStandDamageColumns.Add("DR_SFLAG");
      arlStandDamageColumns.Add("DR_SEQUENCE");
      arlStandDamageColumns.Add("DR_STATUS");
      arlStandDamageColumns.Add("UNUSED");
      arlStandDamageColumns.Add("AGENT_CODE");
      arlStandDamageColumns.Add("CATEGORY_CODE");
      arlStandDamageColumns.Add("SEVERITY_RATING_CODE");
      arlStandDamageColumns.TrimToSize();
      strStandDamageColumnList = CreatePdrDbTableColumnList(arlStandDamageColumns);

      // This table has 19 columns. TAG_ID sits before the damage codes, and TREE_PART_CODE lies
      // between CATEGORY_CODE and SEVERITY_RATING_CODE.
      arlTreeDamageColumns.Clear();
      arlTreeDamageColumns.Add("DR_IDX");
      arlTreeDamageColumns.Add("DR_RNO");
      arlTreeDamageColumns.Add("DR_UID");
      arlTreeDamageColumns.Add("DR_SID");
      arlTreeDamageColumns.Add("DR_PID");
      arlTreeDamageColumns.Add("DR_TAG");
      arlTreeDamageColumns.Add("DR_PTYPE");
      arlTreeDamageColumns.Add("DR_STYPE");
      arlTreeDamageColumns.Add("DR_AFFINITY");
      arlTreeDamageColumns.Add("DR_PFLAG");
      arlTreeDamageColumns.Add("DR_SFLAG");
      arlTreeDamageColumns.Add("DR_SEQUENCE");
      arlTreeDamageColumns.Add("DR_STATUS");
      arlTreeDamageColumns.Add("UNUSED");
      arlTreeDamageColumns.Add("TAG_ID");
      arlTreeDamageColumns.Add("AGENT_CODE");
      arlTreeDamageColumns.Add("CATEGORY_CODE");
      arlTreeDamageColumns.Add("TREE_PART_CODE");
      arlTreeDamageColumns.Add("SEVERITY_RATING_CODE");
      arlTreeDamageColumns.TrimToSize();
      strTreeDamageColumnList = CreatePdrDbTableColumnList(arlTreeDamageColumns);

      // This table has 41 columns. AZIMUTH and DISTANCE are appended after USER_CODE at the end.
      arlTreeMeasColumns.Clear();
      arlTreeMeasColumns.Add("DR_IDX");
      arlTreeMeasColumns.Add("DR_RNO");
      arlTreeMeasColumns.Add("DR_UID");
      arlTreeMeasColumns.Add("DR_SID");
      arlTreeMeasColumns.Add("DR_PID");
      arlTreeMeasColumns.Add("DR_TAG");
      arlTreeMeasColumns.Add("DR_PTYPE");
      arlTreeMeasColumns.Add("DR_STYPE");
      arlTreeMeasColumns.Add("DR_AFFINITY");
      arlTreeMeasColumns.Add("DR_PFLAG");
      arlTreeMeasColumns.Add("DR_SFLAG");
      arlTreeMeasColumns.Add("DR_SEQUENCE");
      arlTreeMeasColumns.Add("DR_STATUS");
      arlTreeMeasColumns.Add("UNUSED");
      arlTreeMeasColumns.Add("AGE");
      arlTreeMeasColumns.Add("CONE_SEROTINY");
      arlTreeMeasColumns.Add("CROWN_BASE_HEIGHT");
      arlTreeMeasColumns.Add("CROWN_CLASS");
      arlTreeMeasColumns.Add("CROWN_RATIO");
      arlTreeMeasColumns.Add("CROWN_WIDTH");
      arlTreeMeasColumns.Add("DAMAGE_PRESENT");
      arlTreeMeasColumns.Add("DIAMETER");
      arlTreeMeasColumns.Add("FIRST_TREATMENT_OPTION");
      arlTreeMeasColumns.Add("HEIGHT");
      arlTreeMeasColumns.Add("HEIGHT_GROWTH");
      arlTreeMeasColumns.Add("LOG_DECAY_CLASS");
      arlTreeMeasColumns.Add("NO_OF_STEMS");
      arlTreeMeasColumns.Add("RADIAL_GROWTH");
      arlTreeMeasColumns.Add("RADIAL_GROWTH_2");
      arlTreeMeasColumns.Add("REMARKS");
      arlTreeMeasColumns.Add("SITE_GROWTH");
      arlTreeMeasColumns.Add("SPECIES_SYMBOL");
      arlTreeMeasColumns.Add("STATUS");
      arlTreeMeasColumns.Add("TAG_ID");
      arlTreeMeasColumns.Add("TREE_COUNT");
      arlTreeMeasColumns.Add("TREE_CLASS");
      arlTreeMeasColumns.Add("TREE_STATUS");
      arlTreeMeasColumns.Add("TREE_USAGE");
      arlTreeMeasColumns.Add("USER_CODE");
      arlTreeMeasColumns.Add("AZIMUTH");
      arlTreeMeasColumns.Add("DISTANCE");
      arlTreeMeasColumns.TrimToSize();
      strTreeMeasColumnList = CreatePdrDbTableColumnList(arlTreeMeasColumns);

      // This table has 26 columns and no UNUSED slot. The last three columns describe navigation
      // from another plot.
      arlReferencePointsColumns.Clear();
      arlReferencePointsColumns.Add("DR_IDX");
      arlReferencePointsColumns.Add("DR_RNO");
      arlReferencePointsColumns.Add("DR_UID");
      arlReferencePointsColumns.Add("DR_SID");
      arlReferencePointsColumns.Add("DR_PID");
      arlReferencePointsColumns.Add("DR_TAG");
      arlReferencePointsColumns.Add("DR_PTYPE");
      arlReferencePointsColumns.Add("DR_STYPE");
      arlReferencePointsColumns.Add("DR_AFFINITY");
      arlReferencePointsColumns.Add("DR_PFLAG");
      arlReferencePointsColumns.Add("DR_SFLAG");
      arlReferencePointsColumns.Add("DR_SEQUENCE");
      arlReferencePointsColumns.Add("DR_STATUS");
      arlReferencePointsColumns.Add("MONUMENT_TYPE");
      arlReferencePointsColumns.Add("WITNESS_TYPE");
      arlReferencePointsColumns.Add("TAG_ID");
      arlReferencePointsColumns.Add("SPECIES");
      arlReferencePointsColumns.Add("DBH_DRC");
      arlReferencePointsColumns.Add("DIAMETER");
      arlReferencePointsColumns.Add("AZIMUTH");
      arlReferencePointsColumns.Add("DISTANCE");
      arlReferencePointsColumns.Add("REMARKS");
      arlReferencePointsColumns.Add("TRAVEL_DESC");
      arlReferencePointsColumns.Add("PLOT_NAVIGATED_FROM");
      arlReferencePointsColumns.Add("AZIMUTH_FROM_NAVIGATED_PLOT");
      arlReferencePointsColumns.Add("DISTANCE_FROM_NAVIGATED_PLOT");
      arlReferencePointsColumns.TrimToSize();
      strReferencePointsColumnList = CreatePdrDbTableColumnList(arlReferencePointsColumns);

      // The only table without the DR_ block. It has four columns, and the joined string keeps the
      // order LOADER_VERSION, XSD_VERSION, DB_VERSION, COLLECTOR_VERSION.
      arlVersionColumns.Clear();
      arlVersionColumns.Add("LOADER_VERSION");
      arlVersionColumns.Add("XSD_VERSION");
      arlVersionColumns.Add("DB_VERSION");
      arlVersionColumns.Add("COLLECTOR_VERSION");
      arlVersionColumns.TrimToSize();
      strVersionColumnList = CreatePdrDbTableColumnList(arlVersionColumns);

      // A fixed success code. The method has no branch that returns anything else.
      return(0);
    }

    /// <summary>
    /// Rebuilds all thirteen maps from literal pairs. For most tables the keys are mixed-case names
    /// and the values are the upper-case column names. A few tables map each column name to itself.
    /// The method returns 0 in all cases.
    /// </summary>
    private int InitializePdrDbTableXMaps() {
      // StringDictionary.Add throws ArgumentException when a key is already present, so without
      // this Clear a second initialization would fail on the first key, "DRIdx".
      sdctCoverDataXMap.Clear();
      // The first argument is the key and the second is the column. For example,
      // sdctCoverDataXMap["DRIdx"] yields "DR_IDX", and because keys ignore case, "dridx" yields
      // the same value.
      sdctCoverDataXMap.Add("DRIdx", "DR_IDX");
      sdctCoverDataXMap.Add("DRRno", "DR_RNO");
      sdctCoverDataXMap.Add("DRUid", "DR_UID");
      sdctCoverDataXMap.Add("DRSid", "DR_SID");
      sdctCoverDataXMap.Add("DRPid", "DR_PID");
      sdctCoverDataXMap.Add("DRTag", "DR_TAG");
      sdctCoverDataXMap.Add("DRPType", "DR_PTYPE");
      sdctCoverDataXMap.Add("DRSType", "DR_STYPE");
      sdctCoverDataXMap.Add("DRAffinity", "DR_AFFINITY");
      sdctCoverDataXMap.Add("DRPFlag", "DR_PFLAG");
      sdctCoverDataXMap.Add("DRSFlag", "DR_SFLAG");
      sdctCoverDataXMap.Add("DRSequence", "DR_SEQUENCE");
      sdctCoverDataXMap.Add("DRStatus", "DR_STATUS");
      sdctCoverDataXMap.Add("Age", "AGE");
      sdctCoverDataXMap.Add("CoverPcnt", "COVER_PERCENT");
      sdctCoverDataXMap.Add("LiveDead", "LIVE_DEAD");
      sdctCoverDataXMap.Add("Diameter", "DIAMETER");
      sdctCoverDataXMap.Add("Height", "HEIGHT");
      sdctCoverDataXMap.Add("Layer", "LAYER");
      sdctCoverDataXMap.Add("Lifeform", "LIFEFORM_CODE");
      // The key name and the column name can differ entirely. A lookup of "Maturity" returns
      // "SHRUB_AGE_CLASS", and "Shrub" returns "SHRUB_FORM_CLASS".
      sdctCoverDataXMap.Add("Maturity", "SHRUB_AGE_CLASS");
      sdctCoverDataXMap.Add("Shrub", "SHRUB_FORM_CLASS");
      sdctCoverDataXMap.Add("Species", "SPECIES_SYMBOL");
      sdctCoverDataXMap.Add("Surface", "SURFACE_COVER_CODE");
      sdctCoverDataXMap.Add("UserField", "USER_CODE");
      sdctCoverDataXMap.Add("Remarks", "REMARKS");

      sdctDnwdyMeasXMap.Clear();
      sdctDnwdyMeasXMap.Add("DRIdx", "DR_IDX");
      sdctDnwdyMeasXMap.Add("DRRno", "DR_RNO");
      sdctDnwdyMeasXMap.Add("DRUid", "DR_UID");
      sdctDnwdyMeasXMap.Add("DRSid", "DR_SID");
      sdctDnwdyMeasXMap.Add("DRPid", "DR_PID");
      sdctDnwdyMeasXMap.Add("DRTag", "DR_TAG");
      sdctDnwdyMeasXMap.Add("DRPType", "DR_PTYPE");
      sdctDnwdyMeasXMap.Add("DRSType", "DR_STYPE");
      sdctDnwdyMeasXMap.Add("DRAffinity", "DR_AFFINITY");
      sdctDnwdyMeasXMap.Add("DRPFlag", "DR_PFLAG");
      sdctDnwdyMeasXMap.Add("DRSFlag", "DR_SFLAG");
      sdctDnwdyMeasXMap.Add("DRSequence", "DR_SEQUENCE");
      sdctDnwdyMeasXMap.Add("DRStatus", "DR_STATUS");
      // A lower-case key that points at the UNUSED column. Since keys ignore case, adding "UNUSED"
      // as a separate key to this map would throw as a duplicate.
      sdctDnwdyMeasXMap.Add("unused", "UNUSED");
      sdctDnwdyMeasXMap.Add("FirstDuff", "FIRST_DUFF");
      sdctDnwdyMeasXMap.Add("SecondDuff", "SECOND_DUFF");
      sdctDnwdyMeasXMap.Add("FuelDepth", "FUEL_DEPTH");
      // Here the key and the value are the same string, held in a local first. A lookup of
      // "LITTER_1" therefore returns "LITTER_1".
      string strTemp = "LITTER_1";
      sdctDnwdyMeasXMap.Add("LITTER_1", strTemp);
      strTemp = "LITTER_2";
      sdctDnwdyMeasXMap.Add("LITTER_2", strTemp);
      sdctDnwdyMeasXMap.Add("DecayClass", "DECAY_CLASS");
      sdctDnwdyMeasXMap.Add("PieceCount", "PIECE_COUNT");
      sdctDnwdyMeasXMap.Add("PieceDiameter", "PIECE_DIAMETER");
      sdctDnwdyMeasXMap.Add("PieceLength", "PIECE_LENGTH");
      sdctDnwdyMeasXMap.Add("DiameterSmallEnd", "DIAMETER_SMALL_END");
      sdctDnwdyMeasXMap.Add("DiameterLargeEnd", "DIAMETER_LARGE_END");
      sdctDnwdyMeasXMap.Add("Weight", "WEIGHT");
      sdctDnwdyMeasXMap.Add("Volume", "VOLUME");

      sdctFireInformationXMap.Clear();
      sdctFireInformationXMap.Add("DRIdx", "DR_IDX");
      sdctFireInformationXMap.Add("DRRno", "DR_RNO");
      sdctFireInformationXMap.Add("DRUid", "DR_UID");
      sdctFireInformationXMap.Add("DRSid", "DR_SID");
      sdctFireInformationXMap.Add("DRPid", "DR_PID");
      sdctFireInformationXMap.Add("DRTag", "DR_TAG");
      sdctFireInformationXMap.Add("DRPType", "DR_PTYPE");
      sdctFireInformationXMap.Add("DRSType", "DR_STYPE");
      sdctFireInformationXMap.Add("DRAffinity", "DR_AFFINITY");
      sdctFireInformationXMap.Add("DRPFlag", "DR_PFLAG");
      sdctFireInformationXMap.Add("DRSFlag", "DR_SFLAG");
      sdctFireInformationXMap.Add("DRSequence", "DR_SEQUENCE");
      sdctFireInformationXMap.Add("DRStatus", "DR_STATUS");
      // In both fire maps, Fire_ID maps to FIRE_ID. The setting data map uses the same key for a
      // different column.
      sdctFireInformationXMap.Add("Fire_ID", "FIRE_ID");
      sdctFireInformationXMap.Add("Fire_Name", "FIRE_NAME");
      sdctFireInformationXMap.Add("Fire_Lat_Lon_Datum", "FIRE_LAT_LON_DATUM");
      sdctFireInformationXMap.Add("Fire_Declination", "FIRE_DECLINATION");
      sdctFireInformationXMap.Add("Image_Flag", "IMAGE_FLAG");
      sdctFireInformationXMap.Add("Fire_Info_Remarks", "FIRE_INFO_REMARKS");

      sdctFireObservationXMap.Clear();
      sdctFireObservationXMap.Add("DRIdx", "DR_IDX");
      sdctFireObservationXMap.Add("DRRno", "DR_RNO");
      sdctFireObservationXMap.Add("DRUid", "DR_UID");
      sdctFireObservationXMap.Add("DRSid", "DR_SID");
      sdctFireObservationXMap.Add("DRPid", "DR_PID");
      sdctFireObservationXMap.Add("DRTag", "DR_TAG");
      sdctFireObservationXMap.Add("DRPType", "DR_PTYPE");
      sdctFireObservationXMap.Add("DRSType", "DR_STYPE");
      sdctFireObservationXMap.Add("DRAffinity", "DR_AFFINITY");
      sdctFireObservationXMap.Add("DRPFlag", "DR_PFLAG");
      sdctFireObservationXMap.Add("DRSFlag", "DR_SFLAG");
      sdctFireObservationXMap.Add("DRSequence", "DR_SEQUENCE");
      sdctFireObservationXMap.Add("DRStatus", "DR_STATUS");
      sdctFireObservationXMap.Add("Fire_ID", "FIRE_ID");
      sdctFireObservationXMap.Add("Fire_Date", "FIRE_DATE");
      sdctFireObservationXMap.Add("Fire_Time", "FIRE_TIME");
      sdctFireObservationXMap.Add("Fire_Location", "FIRE_LOCATION");
      sdctFireObservationXMap.Add("Observation_Location_Remarks", "OBSERVATION_LOCATION_REMARKS");
      sdctFireObservationXMap.Add("Fire_Aspect", "FIRE_ASPECT");
      sdctFireObservationXMap.Add("Fire_Slope", "FIRE_SLOPE");
      sdctFireObservationXMap.Add("Fire_Elevation", "FIRE_ELEVATION");
      sdctFireObservationXMap.Add("Fire_Latitude_Deg", "FIRE_LATITUDE_DEG");
      sdctFireObservationXMap.Add("Fire_Latitude_Min", "FIRE_LATITUDE_MIN");
      sdctFireObservationXMap.Add("Fire_Latitude_Sec", "FIRE_LATITUDE_SEC");
      sdctFireObservationXMap.Add("Fire_Longitude_Deg", "FIRE_LONGITUDE_DEG");
      sdctFireObservationXMap.Add("Fire_Longitude_Min", "FIRE_LONGITUDE_MIN");
      sdctFireObservationXMap.Add("Fire_Longitude_Sec", "FIRE_LONGITUDE_SEC");
      sdctFireObservationXMap.Add("Fire_Activity", "FIRE_ACTIVITY");
      sdctFireObservationXMap.Add("Spread_Type", "SPREAD_TYPE");
      sdctFireObservationXMap.Add("Flame_Length", "FLAME_LENGTH");
      sdctFireObservationXMap.Add("Flame_Height", "FLAME_HEIGHT");
      sdctFireObservationXMap.Add("Flame_Depth", "FLAME_DEPTH");
      sdctFireObservationXMap.Add("Spread_Rate", "SPREAD_RATE");
      sdctFireObservationXMap.Add("Spread_Azimuth", "SPREAD_AZIMUTH");
      sdctFireObservationXMap.Add("Spotting", "SPOTTING");
      sdctFireObservationXMap.Add("Spotting_Distance_Min", "SPOTTING_DISTANCE_MIN");
      sdctFireObservationXMap.Add("Spotting_Distance_Max", "SPOTTING_DISTANCE_MAX");
      sdctFireObservationXMap.Add("Plume_Behavior", "PLUME_BEHAVIOR");
      sdctFireObservationXMap.Add("Plume_Direction_Azimuth", "PLUME_DIRECTION_AZIMUTH");
      sdctFireObservationXMap.Add("Plume_Height", "PLUME_HEIGHT");
      sdctFireObservationXMap.Add("Wind_Direction", "WIND_DIRECTION");
      sdctFireObservationXMap.Add("Wind_Speed", "WIND_SPEED");
      sdctFireObservationXMap.Add("Wind_Gust_Speed", "WIND_GUST_SPEED");
      // The key is matched exactly as spelled here, apart from case. A source name must use this
      // spelling to reach TEMPERATURE_DRY_BULB.
      sdctFireObservationXMap.Add("Temperature_Dry_Bulm", "TEMPERATURE_DRY_BULB");
      sdctFireObservationXMap.Add("Temperature_Wet_Bulb", "TEMPERATURE_WET_BULB");
      sdctFireObservationXMap.Add("Temperature_Dew_Point", "TEMPERATURE_DEW_POINT");
      sdctFireObservationXMap.Add("Relative_Humidity", "RELATIVE_HUMIDITY");
      sdctFireObservationXMap.Add("Percent_Cloudiness", "PERCENT_CLOUDINESS");
      sdctFireObservationXMap.Add("Haines_Index", "HAINES_INDEX");
      sdctFireObservationXMap.Add("Days_Since_Rain", "DAYS_SINCE_RAIN");
      sdctFireObservationXMap.Add("Primary_Fire_Carrier", "PRIMARY_FIRE_CARRIER");
      sdctFireObservationXMap.Add("Fuel_Moisture_1", "FUEL_MOISTURE_1");
      sdctFireObservationXMap.Add("Fuel_Moisture_10", "FUEL_MOISTURE_10");
      sdctFireObservationXMap.Add("Fuel_Moisture_100", "FUEL_MOISTURE_100");
      sdctFireObservationXMap.Add("Fuel_Moisture_1000_Rotten", "FUEL_MOISTURE_1000_ROTTEN");
      sdctFireObservationXMap.Add("Fuel_Moisture_1000_Sound", "FUEL_MOISTURE_1000_SOUND");
      sdctFireObservationXMap.Add("Fuel_Model", "FUEL_MODEL");
      sdctFireObservationXMap.Add("Fuel_Moisture_Soil", "FUEL_MOISTURE_SOIL");
      sdctFireObservationXMap.Add("Fuel_Moisture_Litter", "FUEL_MOISTURE_LITTER");
      sdctFireObservationXMap.Add("Fuel_Moisture_Duff", "FUEL_MOISTURE_DUFF");
      sdctFireObservationXMap.Add("Fuel_Moisture_Moss", "FUEL_MOISTURE_MOSS");
      sdctFireObservationXMap.Add("Fuel_Moisture_Herb_Mixed", "FUEL_MOISTURE_HERB_MIXED");
      sdctFireObservationXMap.Add("Fuel_Moisture_Crown_Mixed", "FUEL_MOISTURE_CROWN_MIXED");
      sdctFireObservationXMap.Add("Fuel_Moisture_Shrub_Mixed", "FUEL_MOISTURE_SHRUB_MIXED");
      sdctFireObservationXMap.Add("Probability_Of_Ignition", "PROBABILITY_OF_IGNITION");
      sdctFireObservationXMap.Add("Dead_Fuel_Shading", "DEAD_FUEL_SHADING");
      sdctFireObservationXMap.Add("Fuel_Continuity_Remarks", "FUEL_CONTINUITY_REMARKS");
 
      sdctPlotHistoryXMap.Clear();
      sdctPlotHistoryXMap.Add("DRIdx", "DR_IDX");
      sdctPlotHistoryXMap.Add("DRRno", "DR_RNO");
      sdctPlotHistoryXMap.Add("DRUid", "DR_UID");
      sdctPlotHistoryXMap.Add("DRSid", "DR_SID");
      sdctPlotHistoryXMap.Add("DRPid", "DR_PID");
      sdctPlotHistoryXMap.Add("DRTag", "DR_TAG");
      sdctPlotHistoryXMap.Add("DRPType", "DR_PTYPE");
      sdctPlotHistoryXMap.Add("DRSType", "DR_STYPE");
      sdctPlotHistoryXMap.Add("DRAffinity", "DR_AFFINITY");
      sdctPlotHistoryXMap.Add("DRPFlag", "DR_PFLAG");
      sdctPlotHistoryXMap.Add("DRSFlag", "DR_SFLAG");
      sdctPlotHistoryXMap.Add("DRSequence", "DR_SEQUENCE");
      sdctPlotHistoryXMap.Add("DRStatus", "DR_STATUS");
      // Two different keys map to the same UNUSED column. Values may repeat within a map, and only
      // keys must be unique.
      sdctPlotHistoryXMap.Add("SettingId", "UNUSED");
      sdctPlotHistoryXMap.Add("RecordNumber", "UNUSED");
      sdctPlotHistoryXMap.Add("HistoryCode", "HISTORY_CODE");
      sdctPlotHistoryXMap.Add("HistoryDate", "HISTORY_DATE");

      sdctPlotDesignXMap.Clear();
      // This map pairs each of the 13 DR_ column names with itself, so a lookup must use the
      // column name as its key. "DRIdx" is absent here and returns null, while "dr_idx" matches
      // because of case-insensitive keys.
      string strTemp2 = "DR_IDX";
      sdctPlotDesignXMap.Add(strTemp2, strTemp2);
      string strTemp4 = "DR_RNO";
      sdctPlotDesignXMap.Add(strTemp4, strTemp4);
      string strTemp8 = "DR_UID";
      sdctPlotDesignXMap.Add(strTemp8, strTemp8);
      string strTemp11 = "DR_SID";
      sdctPlotDesignXMap.Add(strTemp11, strTemp11);
      string strTemp14 = "DR_PID";
      sdctPlotDesignXMap.Add(strTemp14, strTemp14);
      string strTemp16 = "DR_TAG";
      sdctPlotDesignXMap.Add(strTemp16, strTemp16);
      string strTemp18 = "DR_PTYPE";
      sdctPlotDesignXMap.Add(strTemp18, strTemp18);
      string strTemp20 = "DR_STYPE";
      sdctPlotDesignXMap.Add(strTemp20, strTemp20);
      string strTemp22 = "DR_AFFINITY";
      sdctPlotDesignXMap.Add(strTemp22, strTemp22);
      string strTemp24 = "DR_PFLAG";
      sdctPlotDesignXMap.Add(strTemp24, strTemp24);
      string strTemp26 = "DR_SFLAG";
      sdctPlotDesignXMap.Add(strTemp26, strTemp26);
      string strTemp28 = "DR_SEQUENCE";
      sdctPlotDesignXMap.Add(strTemp28, strTemp28);
      string strTemp30 = "DR_STATUS";
      sdctPlotDesignXMap.Add(strTemp30, strTemp30);

      // Keeps the DR_ pairs plus "unused", then the design keys. The Add order differs from the
      // list order, for example ExpansionFactor before SampleMethod. This has no effect, because
      // lookups go by key.
      sdctSettingDesignXMap.Clear();
      sdctSettingDesignXMap.Add("DRIdx", "DR_IDX");
      sdctSettingDesignXMap.Add("DRRno", "DR_RNO");
      sdctSettingDesignXMap.Add("DRUid", "DR_UID");
      sdctSettingDesignXMap.Add("DRSid", "DR_SID");
      sdctSettingDesignXMap.Add("DRPid", "DR_PID");
      sdctSettingDesignXMap.Add("DRTag", "DR_TAG");
      sdctSettingDesignXMap.Add("DRPType", "DR_PTYPE");
      sdctSettingDesignXMap.Add("DRSType", "DR_STYPE");
      sdctSettingDesignXMap.Add("DRAffinity", "DR_AFFINITY");
      sdctSettingDesignXMap.Add("DRPFlag", "DR_PFLAG");
      sdctSettingDesignXMap.Add("DRSFlag", "DR_SFLAG");
      sdctSettingDesignXMap.Add("DRSequence", "DR_SEQUENCE");
      sdctSettingDesignXMap.Add("DRStatus", "DR_STATUS");
      sdctSettingDesignXMap.Add("unused", "UNUSED");
      sdctSettingDesignXMap.Add("ExpansionFactor", "EXPANSION_FACTOR");
      sdctSettingDesignXMap.Add("SampleMethod", "SAMPLE_METHOD");
      sdctSettingDesignXMap.Add("StartingAzimuth", "STARTING_AZIMUTH");
      sdctSettingDesignXMap.Add("CriteriaCondition", "CRITERIA_CONDITION");
      sdctSettingDesignXMap.Add("SubpopFilter", "SUBPOP_FILTER");
      sdctSettingDesignXMap.Add("SubpopVariable", "SUBPOP_VARIABLE");
      sdctSettingDesignXMap.Add("SubpopMinValue", "SUBPOP_MIN_VALUE");
      sdctSettingDesignXMap.Add("SubpopMaxValue", "SUBPOP_MAX_VALUE");
      sdctSettingDesignXMap.Add("SelcritNumber", "SELCRIT_NUMBER");
      sdctSettingDesignXMap.Add("Remarks", "REMARKS");

      // Maps the setting data keys. Most keys are mixed-case names that differ from their column,
      // as in "AdminForest" to "FOREST_ADMIN". A few, such as I_M_FLAG and MEASUREMENT_NO, are
      // identity pairs.
      sdctSettingDataXMap.Clear();
      sdctSettingDataXMap.Add("DRIdx", "DR_IDX");
      sdctSettingDataXMap.Add("DRRno", "DR_RNO");
      sdctSettingDataXMap.Add("DRUid", "DR_UID");
      sdctSettingDataXMap.Add("DRSid", "DR_SID");
      sdctSettingDataXMap.Add("DRPid", "DR_PID");
      sdctSettingDataXMap.Add("DRTag", "DR_TAG");
      sdctSettingDataXMap.Add("DRPType", "DR_PTYPE");
      sdctSettingDataXMap.Add("DRSType", "DR_STYPE");
      sdctSettingDataXMap.Add("DRAffinity", "DR_AFFINITY");
      sdctSettingDataXMap.Add("DRPFlag", "DR_PFLAG");
      sdctSettingDataXMap.Add("DRSFlag", "DR_SFLAG");
      sdctSettingDataXMap.Add("DRSequence", "DR_SEQUENCE");
      sdctSettingDataXMap.Add("DRStatus", "DR_STATUS");
      sdctSettingDataXMap.Add("unused", "UNUSED");
      sdctSettingDataXMap.Add("Acres", "ACRES");
      sdctSettingDataXMap.Add("AdminForest", "FOREST_ADMIN");
      sdctSettingDataXMap.Add("AdminRegion", "REGION_ADMIN");
      sdctSettingDataXMap.Add("Aspect", "ASPECT");
      sdctSettingDataXMap.Add("CapGrowingArea", "CAP_GROWING_AREA_PCT");
      sdctSettingDataXMap.Add("County", "COUNTY");
      sdctSettingDataXMap.Add("Declination", "DECLINATION");
      sdctSettingDataXMap.Add("DistanceToSeedWall", "DISTANCE_TO_SEED_WALL");
      sdctSettingDataXMap.Add("District", "DISTRICT_NO");
      sdctSettingDataXMap.Add("Elevation", "ELEVATION");
      sdctSettingDataXMap.Add("ExamCode", "EXAM_CODE");
      sdctSettingDataXMap.Add("Examiner", "EXAMINER");
      sdctSettingDataXMap.Add("ExamPurpose", "PURPOSE_CODE");
      sdctSettingDataXMap.Add("ExistingVegCode", "EV_CODE");
      sdctSettingDataXMap.Add("ExistingVegRefCode", "EV_REF_CODE");
      // The same key "Fire_ID" returns FIRE_REF_ID here but FIRE_ID in the fire maps. Callers must
      // pick the map that belongs to the table being loaded.
      sdctSettingDataXMap.Add("Fire_ID", "FIRE_REF_ID");
      sdctSettingDataXMap.Add("FuelModel", "FUEL_MODEL");
      sdctSettingDataXMap.Add("FuelPhotoReference", "FUEL_PHOTO_REFERENCE");
      sdctSettingDataXMap.Add("HeigthGrowthInterval", "HEIGTH_GROWTH_INTERVAL");
      // An identity pair, so the key must be the column name itself.
      string strTemp3 = "I_M_FLAG";
       sdctSettingDataXMap.Add(strTemp3, strTemp3);
      sdctSettingDataXMap.Add("LatLonDatum", "LAT_LON_DATUM");
      sdctSettingDataXMap.Add("LatitudeDeg", "LATITUDE_DEG");
      sdctSettingDataXMap.Add("LatitudeMin", "LATITUDE_MIN");
      sdctSettingDataXMap.Add("LatitudeSec", "LATITUDE_SEC");
      sdctSettingDataXMap.Add("Location", "LOCATION");
      sdctSettingDataXMap.Add("LongitudeDeg", "LONGITUDE_DEG");
      sdctSettingDataXMap.Add("LongitudeMin", "LONGITUDE_MIN");
      sdctSettingDataXMap.Add("LongitudeSec", "LONGITUDE_SEC");
      string strTemp9 = "MEASUREMENT_NO";
      sdctSettingDataXMap.Add(strTemp9 , strTemp9);
      sdctSettingDataXMap.Add("MeasurementDate", "MEASUREMENT_DATE");
      sdctSettingDataXMap.Add("Owner", "OWNER");
      // The key and column names do not resemble each other here. "PhotoID" resolves to
      // "AIRPH_CN", and "ResidueDescCode" further down resolves to "FUEL_PHOTO_FK".
      sdctSettingDataXMap.Add("PhotoID", "AIRPH_CN");
      // Routes "PlotNumber" to the UNUSED column, alongside the "unused" key added earlier.
      sdctSettingDataXMap.Add("PlotNumber", "UNUSED");
      sdctSettingDataXMap.Add("PotentialVegCode", "PV_CODE");
      sdctSettingDataXMap.Add("PotentialVegRefCode", "PV_REF_CODE");
      sdctSettingDataXMap.Add("PrecisionProtocol", "PRECISION_PROTOCOL");
      sdctSettingDataXMap.Add("ProcForest", "FOREST_PROC");
      sdctSettingDataXMap.Add("ProcRegion", "REGION_PROC");
      sdctSettingDataXMap.Add("ProjectName", "PROJECT_NAME");
      sdctSettingDataXMap.Add("ResidueDescCode", "FUEL_PHOTO_FK");
      sdctSettingDataXMap.Add("RadialGrowthInterval1", "RADIAL_GROWTH_INTERVAL");
      sdctSettingDataXMap.Add("RadialGrowthInterval2", "RADIAL_GROWTH_INTERVAL_2");
      sdctSettingDataXMap.Add("SettingId", "SETTING_ID");
      sdctSettingDataXMap.Add("Slope", "SLOPE");
      sdctSettingDataXMap.Add("SlopeHorzShape", "SLOPE_SHAPE_HORIZ");
      sdctSettingDataXMap.Add("SlopePosition", "SLOPE_POSITION");
      sdctSettingDataXMap.Add("SlopeVertShape", "SLOPE_SHAPE_VERT");
      sdctSettingDataXMap.Add("StandId", "STAND_ID");
      sdctSettingDataXMap.Add("State", "STATE");
      sdctSettingDataXMap.Add("Stratum", "STRATUM");
      // These three keys carry a "str" prefix and must be matched as written, for example
      // "strLoaderVersion" resolving to "LOADER_VERSION".
      sdctSettingDataXMap.Add("strCollecterVersion", "COLLECTOR_VERSION");
      sdctSettingDataXMap.Add("strLoaderVersion", "LOADER_VERSION");
      sdctSettingDataXMap.Add("strStandOrPlot", "STAND_OR_PLOT");
      sdctSettingDataXMap.Add("Structure", "STRUCTURE");
      sdctSettingDataXMap.Add("UserCode", "USER_CODE");

      // Has no "unused" key. Its three damage keys map to the same columns as the matching keys in
      // the tree damage map.
      sdctStandDamageXMap.Clear();
      sdctStandDamageXMap.Add("DRIdx", "DR_IDX");
      sdctStandDamageXMap.Add("DRRno", "DR_RNO");
      sdctStandDamageXMap.Add("DRUid", "DR_UID");
      sdctStandDamageXMap.Add("DRSid", "DR_SID");
      sdctStandDamageXMap.Add("DRPid", "DR_PID");
      sdctStandDamageXMap.Add("DRTag", "DR_TAG");
      sdctStandDamageXMap.Add("DRPType", "DR_PTYPE");
      sdctStandDamageXMap.Add("DRSType", "DR_STYPE");
      sdctStandDamageXMap.Add("DRAffinity", "DR_AFFINITY");
      sdctStandDamageXMap.Add("DRPFlag", "DR_PFLAG");
      sdctStandDamageXMap.Add("DRSFlag", "DR_SFLAG");
      sdctStandDamageXMap.Add("DRSequence", "DR_SEQUENCE");
      sdctStandDamageXMap.Add("DRStatus", "DR_STATUS");
      sdctStandDamageXMap.Add("DamageAgent", "AGENT_CODE");
      sdctStandDamageXMap.Add("DamageCategory", "CATEGORY_CODE");
      sdctStandDamageXMap.Add("DamageSeverity", "SEVERITY_RATING_CODE");

      // Adds "DamagePart" and "TagId" to the three damage keys shared with the stand damage map.
      // "TagId" resolves to TAG_ID.
      sdctTreeDamageXMap.Clear();
      sdctTreeDamageXMap.Add("DRIdx", "DR_IDX");
      sdctTreeDamageXMap.Add("DRRno", "DR_RNO");
      sdctTreeDamageXMap.Add("DRUid", "DR_UID");
      sdctTreeDamageXMap.Add("DRSid", "DR_SID");
      sdctTreeDamageXMap.Add("DRPid", "DR_PID");
      sdctTreeDamageXMap.Add("DRTag", "DR_TAG");
      sdctTreeDamageXMap.Add("DRPType", "DR_PTYPE");
      sdctTreeDamageXMap.Add("DRSType", "DR_STYPE");
      sdctTreeDamageXMap.Add("DRAffinity", "DR_AFFINITY");
      sdctTreeDamageXMap.Add("DRPFlag", "DR_PFLAG");
      sdctTreeDamageXMap.Add("DRSFlag", "DR_SFLAG");
      sdctTreeDamageXMap.Add("DRSequence", "DR_SEQUENCE");
      sdctTreeDamageXMap.Add("DRStatus", "DR_STATUS");
      sdctTreeDamageXMap.Add("DamageAgent", "AGENT_CODE");
      sdctTreeDamageXMap.Add("DamageCategory", "CATEGORY_CODE");
      sdctTreeDamageXMap.Add("DamagePart", "TREE_PART_CODE");
      sdctTreeDamageXMap.Add("DamageSeverity", "SEVERITY_RATING_CODE");
      sdctTreeDamageXMap.Add("TagId", "TAG_ID");

      // Three keys resolve to UNUSED in this map: "unused", "PlotNumber" and "SettingId". Several
      // keys rename their column, such as "WildlifeUse" to "TREE_USAGE" and "TreatmentOption" to
      // "FIRST_TREATMENT_OPTION".
      sdctTreeMeasXMap.Clear();
      sdctTreeMeasXMap.Add("DRIdx", "DR_IDX");
      sdctTreeMeasXMap.Add("DRRno", "DR_RNO");
      sdctTreeMeasXMap.Add("DRUid", "DR_UID");
      sdctTreeMeasXMap.Add("DRSid", "DR_SID");
      sdctTreeMeasXMap.Add("DRPid", "DR_PID");
      sdctTreeMeasXMap.Add("DRTag", "DR_TAG");
      sdctTreeMeasXMap.Add("DRPType", "DR_PTYPE");
      sdctTreeMeasXMap.Add("DRSType", "DR_STYPE");
      sdctTreeMeasXMap.Add("DRAffinity", "DR_AFFINITY");
      sdctTreeMeasXMap.Add("DRPFlag", "DR_PFLAG");
      sdctTreeMeasXMap.Add("DRSFlag", "DR_SFLAG");
      sdctTreeMeasXMap.Add("DRSequence", "DR_SEQUENCE");
      sdctTreeMeasXMap.Add("DRStatus", "DR_STATUS");
      sdctTreeMeasXMap.Add("unused", "UNUSED");
      sdctTreeMeasXMap.Add("Age", "AGE");
      sdctTreeMeasXMap.Add("Azimuth", "AZIMUTH");
      sdctTreeMeasXMap.Add("ConeSerotiny", "CONE_SEROTINY");
      sdctTreeMeasXMap.Add("CrownBaseHeight", "CROWN_BASE_HEIGHT");
      sdctTreeMeasXMap.Add("CrownClass", "CROWN_CLASS");
      sdctTreeMeasXMap.Add("CrownRatio", "CROWN_RATIO");
      sdctTreeMeasXMap.Add("CrownWidth", "CROWN_WIDTH");
      sdctTreeMeasXMap.Add("DamagePresent", "DAMAGE_PRESENT");
      sdctTreeMeasXMap.Add("Diameter", "DIAMETER");
      sdctTreeMeasXMap.Add("Distance", "DISTANCE");
      sdctTreeMeasXMap.Add("Height", "HEIGHT");
      sdctTreeMeasXMap.Add("HeightGrowth", "HEIGHT_GROWTH");
      sdctTreeMeasXMap.Add("LogSnagDecay", "LOG_DECAY_CLASS");
      sdctTreeMeasXMap.Add("NumberOfStems", "NO_OF_STEMS");
      sdctTreeMeasXMap.Add("PlotNumber", "UNUSED");
      sdctTreeMeasXMap.Add("RadialGrowth1", "RADIAL_GROWTH");
      sdctTreeMeasXMap.Add("RadialGrowth2", "RADIAL_GROWTH_2");
      sdctTreeMeasXMap.Add("Remarks", "REMARKS");
      sdctTreeMeasXMap.Add("SettingId", "UNUSED");
      sdctTreeMeasXMap.Add("SiteGrowth", "SITE_GROWTH");
      sdctTreeMeasXMap.Add("SpeciesCode", "SPECIES_SYMBOL");
      sdctTreeMeasXMap.Add("TreeStatus", "TREE_STATUS");
      sdctTreeMeasXMap.Add("TagId", "TAG_ID");
      sdctTreeMeasXMap.Add("TreeClass", "TREE_CLASS");
      sdctTreeMeasXMap.Add("TreeCount", "TREE_COUNT");
      sdctTreeMeasXMap.Add("TreatmentOption", "FIRST_TREATMENT_OPTION");
      sdctTreeMeasXMap.Add("UserCode", "USER_CODE");
      sdctTreeMeasXMap.Add("WildlifeUse", "TREE_USAGE");

      // Mixes key styles. Some keys use underscores, like "Monument_Type" and
      // "Plot_Navigated_From", and others do not, like "WitnessType" and "TravelDescription". Each
      // key must be matched as spelled, apart from case.
      sdctReferencePointsXMap.Clear();
      sdctReferencePointsXMap.Add("DRIdx", "DR_IDX");
      sdctReferencePointsXMap.Add("DRRno", "DR_RNO");
      sdctReferencePointsXMap.Add("DRUid", "DR_UID");
      sdctReferencePointsXMap.Add("DRSid", "DR_SID");
      sdctReferencePointsXMap.Add("DRPid", "DR_PID");
      sdctReferencePointsXMap.Add("DRTag", "DR_TAG");
      sdctReferencePointsXMap.Add("DRPType", "DR_PTYPE");
      sdctReferencePointsXMap.Add("DRSType", "DR_STYPE");
      sdctReferencePointsXMap.Add("DRAffinity", "DR_AFFINITY");
      sdctReferencePointsXMap.Add("DRPFlag", "DR_PFLAG");
      sdctReferencePointsXMap.Add("DRSFlag", "DR_SFLAG");
      sdctReferencePointsXMap.Add("DRSequence", "DR_SEQUENCE");
      sdctReferencePointsXMap.Add("DRStatus", "DR_STATUS");
      sdctReferencePointsXMap.Add("Monument_Type", "MONUMENT_TYPE");
      sdctReferencePointsXMap.Add("WitnessType", "WITNESS_TYPE");
      // Written "TagID" here and "TagId" in the tree maps. StringDictionary treats the two
      // spellings as the same key.
      sdctReferencePointsXMap.Add("TagID", "TAG_ID");
      sdctReferencePointsXMap.Add("Species", "SPECIES");
      // An identity pair, so a lookup of "DBH_DRC" returns "DBH_DRC".
      string strTemp6 = "DBH_DRC";
      sdctReferencePointsXMap.Add(strTemp6, strTemp6);
      sdctReferencePointsXMap.Add("Diameter", "DIAMETER");
      sdctReferencePointsXMap.Add("Azimuth", "AZIMUTH");
      sdctReferencePointsXMap.Add("Distance", "DISTANCE");
      sdctReferencePointsXMap.Add("Remarks", "REMARKS");
      sdctReferencePointsXMap.Add("TravelDescription","TRAVEL_DESC");
      sdctReferencePointsXMap.Add("Plot_Navigated_From", "PLOT_NAVIGATED_FROM");
      // The "_NP" suffix keys resolve to the longer navigated-plot column names, for example
      // "Azimuth_NP" to "AZIMUTH_FROM_NAVIGATED_PLOT".
      sdctReferencePointsXMap.Add("Azimuth_NP", "AZIMUTH_FROM_NAVIGATED_PLOT");
      sdctReferencePointsXMap.Add("Distance_NP", "DISTANCE_FROM_NAVIGATED_PLOT");

      // Maps each of the four version columns to itself. The Add order here differs from the list
      // order, which has no effect because the map is read by key only.
      sdctVersionXMap.Clear();
      string strTemp34 = "LOADER_VERSION";
      sdctVersionXMap.Add(strTemp34, strTemp34);
      string strTemp36 = "XSD_VERSION";
      sdctVersionXMap.Add(strTemp36, strTemp36);
      string strTemp38 = "DB_VERSION";
      sdctVersionXMap.Add(strTemp38, strTemp38);
      string strTemp32 = "COLLECTOR_VERSION";
      sdctVersionXMap.Add(strTemp32, strTemp32);

      // A fixed success code. Failures from Add escape as exceptions instead.
      return(0);
    }

    /// <summary>
    /// Joins the names with commas and no spaces. The list must hold at least one element: an empty
    /// list makes arrayList[0] throw ArgumentOutOfRangeException, and a null element throws on
    /// ToString. For example, ["A","B","C"] gives "A,B,C", and a single ["A"] gives "A".
    /// </summary>
    private static string CreatePdrDbTableColumnList(ArrayList arrayList) {
      int             i;
      StringBuilder   sb;
      string          strDbTableColumnList;

      sb = new StringBuilder();

      // The first name is written without a separator, which is why the loop starts at index 1 and
      // puts the comma before each later name. This avoids a leading or trailing comma.
      sb.Append(arrayList[0].ToString());
      for(i = 1;
          i < arrayList.Count;
          i++)      {
        sb.Append(",");
        sb.Append(arrayList[i].ToString());
      }

      // The string is built once here. Later changes to the list do not update the copy the caller
      // stores.
      strDbTableColumnList = sb.ToString();

      return(strDbTableColumnList);
    }

    /// <summary>
    /// Standard dispose pattern. When disposing is true, the call comes from the public Dispose and
    /// managed cleanup runs; when it is false, nothing runs. The MarshalAs attribute describes the
    /// flag as a one-byte boolean and has no effect on this logic.
    /// </summary>
    protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
      if (disposing) {
        ReleaseManagedResources();
      }
    }

    /// <summary>
    /// Runs the managed cleanup path and then suppresses finalization. Calling it more than once
    /// repeats the same steps, because nothing in the class records whether it has already been
    /// disposed.
    /// </summary>
    public void Dispose() {
    Dispose(true);
    // Tells the runtime not to call a finalizer for this object. It comes after Dispose(true), so
    // it runs only if the cleanup returns without throwing.
    System.GC.SuppressFinalize(this);
    }
  }
}
