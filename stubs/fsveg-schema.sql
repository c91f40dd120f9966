-- Stand-in for the FSVeg Oracle database, which cannot be had here: the tables the loader writes
-- and reads, in schema fs_nris_fsveg (first on the database's search path), the Oracle dictionary
-- view SYS.USER_ROLE_PRIVS, and the database packages the loader calls, each a schema of
-- PostgreSQL functions. The package bodies belong to the database server and are not in the
-- program: each function here is a plain stand-in that computes its outputs from its inputs and
-- the stored rows. Loaded by scripts/setup.sh into the database fsveg.
CREATE SCHEMA fs_nris_fsveg;
SET search_path = fs_nris_fsveg, public;
-- FSVeg keys are digit strings of at least six digits.
CREATE SEQUENCE FSVEG_CN START 1000000;

-- A key (CN) the insert leaves empty is made by the database; RETURNING hands it back.
CREATE FUNCTION NEW_CN() RETURNS trigger LANGUAGE plpgsql AS $$
BEGIN
  IF to_jsonb(NEW) ->> TG_ARGV[0] IS NULL THEN
    NEW := jsonb_populate_record(NEW, jsonb_build_object(TG_ARGV[0], nextval('fs_nris_fsveg.fsveg_cn')::text));
  END IF;
  RETURN NEW;
END $$;

CREATE TABLE JALVELIN_APPLICATION_INFO (APPLICATION_ID TEXT, VERSION_NUMBER TEXT, VERSION_DATE DATE);
INSERT INTO JALVELIN_APPLICATION_INFO VALUES ('FSVeg', '1.0.0', DATE '2026-01-01');
CREATE TABLE THIS_DB_INSTANCE (PK_SUFFIX TEXT);
INSERT INTO THIS_DB_INSTANCE VALUES ('PG');
CREATE TABLE JALVELIN_SPATIAL_CHECKOUTS (CHECKOUT_CN TEXT PRIMARY KEY, CHECKOUT_STATUS TEXT);
CREATE TABLE JALVELIN_SPATIAL_CHECKOUT_LOCS (
  CHECKOUT_FK TEXT REFERENCES JALVELIN_SPATIAL_CHECKOUTS(CHECKOUT_CN),
  REGION_PROC TEXT, FOREST_PROC TEXT, DISTRICT_NO TEXT, LOCATION TEXT,
  CREATED_BY TEXT, CREATED_DATE DATE, MODIFIED_BY TEXT, MODIFIED_DATE DATE
);

CREATE TABLE JALVELIN_FIRE_INFO (
  FIRE_INFO_CN TEXT PRIMARY KEY,
  FIRE_ID TEXT NOT NULL UNIQUE,
  FIRE_NAME TEXT,
  FIRE_DECLINATION TEXT,
  FIRE_LAT_LON_DATUM TEXT,
  IMAGE_FLAG TEXT,
  FIRE_INFO_REMARKS TEXT
);

CREATE TRIGGER JALVELIN_FIRE_INFO_CN BEFORE INSERT ON JALVELIN_FIRE_INFO FOR EACH ROW EXECUTE FUNCTION NEW_CN('fire_info_cn');

CREATE TABLE JALVELIN_FIRE_DETAILS (
  FIRE_DETAILS_CN TEXT PRIMARY KEY,
  FIRE_ID_FK TEXT NOT NULL REFERENCES JALVELIN_FIRE_INFO(FIRE_ID),
  FIRE_DATE DATE,
  FIRE_TIME TEXT,
  FIRE_LOCATION TEXT,
  DAYS_SINCE_RAIN TEXT,
  DEAD_FUEL_SHADING TEXT,
  FIRE_ACTIVITY TEXT,
  FIRE_ASPECT TEXT,
  FIRE_ELEVATION TEXT,
  FIRE_LATITUDE_DEG TEXT,
  FIRE_LATITUDE_MIN TEXT,
  FIRE_LATITUDE_SEC TEXT,
  FIRE_LONGITUDE_DEG TEXT,
  FIRE_LONGITUDE_MIN TEXT,
  FIRE_LONGITUDE_SEC TEXT,
  FIRE_SLOPE TEXT,
  FLAME_DEPTH TEXT,
  FLAME_HEIGHT TEXT,
  FLAME_LENGTH TEXT,
  FUEL_CONTINUITY_REMARKS TEXT,
  FUEL_MODEL TEXT,
  FUEL_MOISTURE_1 TEXT,
  FUEL_MOISTURE_10 TEXT,
  FUEL_MOISTURE_100 TEXT,
  FUEL_MOISTURE_1000_ROTTEN TEXT,
  FUEL_MOISTURE_1000_SOUND TEXT,
  FUEL_MOISTURE_CROWN_MIXED TEXT,
  FUEL_MOISTURE_DUFF TEXT,
  FUEL_MOISTURE_HERB_MIXED TEXT,
  FUEL_MOISTURE_LITTER TEXT,
  FUEL_MOISTURE_MOSS TEXT,
  FUEL_MOISTURE_SHRUB_MIXED TEXT,
  FUEL_MOISTURE_SOIL TEXT,
  HAINES_INDEX TEXT,
  PERCENT_CLOUDINESS TEXT,
  PLUME_BEHAVIOR TEXT,
  PLUME_DIRECTION_AZIMUTH TEXT,
  PLUME_HEIGHT TEXT,
  PRIMARY_FIRE_CARRIER TEXT,
  PROBABILITY_OF_IGNITION TEXT,
  RELATIVE_HUMIDITY TEXT,
  SPOTTING TEXT,
  SPOTTING_DISTANCE_MIN TEXT,
  SPOTTING_DISTANCE_MAX TEXT,
  SPREAD_AZIMUTH TEXT,
  SPREAD_RATE TEXT,
  SPREAD_TYPE TEXT,
  TEMPERATURE_DEW_POINT TEXT,
  TEMPERATURE_DRY_BULB TEXT,
  TEMPERATURE_WET_BULB TEXT,
  WIND_DIRECTION TEXT,
  WIND_GUST_SPEED TEXT,
  WIND_SPEED TEXT,
  OBSERVATION_LOCATION_REMARKS TEXT
);

CREATE TRIGGER JALVELIN_FIRE_DETAILS_CN BEFORE INSERT ON JALVELIN_FIRE_DETAILS FOR EACH ROW EXECUTE FUNCTION NEW_CN('fire_details_cn');

CREATE TABLE JALVELIN_SETTING_MEASUREMENTS (
  CN TEXT PRIMARY KEY,
  SETMEAS_CN_OF TEXT REFERENCES JALVELIN_SETTING_MEASUREMENTS(CN) ON DELETE CASCADE,
  AGENCY TEXT,
  AIRPH_CN TEXT,
  ASPECT TEXT,
  CAPABLE_GROW_AREA_PCT TEXT,
  COLLECTOR_VERSION TEXT,
  COUNTY TEXT,
  DATE_ACCURACY TEXT,
  DECLINATION TEXT,
  DISTRICT_NO TEXT,
  ELEVATION TEXT,
  EV_CODE TEXT,
  EV_REF_CODE TEXT,
  FIRE_INFO_FK TEXT,
  FOREST_ADMIN TEXT,
  FOREST_PROC TEXT,
  FUEL_MODEL TEXT,
  FUEL_PHOTO_REFERENCE TEXT,
  FUEL_PHOTO_FK TEXT,
  GEOREFERENCE_METHOD TEXT,
  GIS_LINK TEXT,
  HEIGHT_GROWTH_INTERVAL TEXT,
  I_M_FLAG TEXT,
  LATITUDE_DEG TEXT,
  LATITUDE_MIN TEXT,
  LATITUDE_SEC TEXT,
  LEVEL_1_ALIAS TEXT,
  LEVEL_1_ID TEXT,
  LEVEL_2_ALIAS TEXT,
  LEVEL_2_ID TEXT,
  LOADER_VERSION TEXT,
  LOCATION TEXT,
  LONGITUDE_DEG TEXT,
  LONGITUDE_MIN TEXT,
  LONGITUDE_SEC TEXT,
  LAT_LON_DATUM TEXT,
  MEAS_STD_ID TEXT,
  MEASUREMENT_NO TEXT,
  MEASUREMENT_DATE DATE,
  MEASUREMENT_ORGANIZATION TEXT,
  OWNER TEXT,
  PROJECT_NAME TEXT,
  PURPOSE_CODE TEXT,
  PV_CODE TEXT,
  PV_REF_CODE TEXT,
  RADIAL_GROWTH_INTERVAL TEXT,
  RADIAL_GROWTH_INTERVAL_2 TEXT,
  RECENT_MORTALITY_YEARS TEXT,
  REGION_ADMIN TEXT,
  REGION_PROC TEXT,
  REMARKS TEXT,
  SAMPLE_DESIGN_DW TEXT,
  SAMPLE_DESIGN_SC TEXT,
  SAMPLE_DESIGN_TREE TEXT,
  SAMPLE_DESIGN_VEG TEXT,
  SEED_WALL_DISTANCE TEXT,
  SETTING_ID TEXT,
  SETTING_SIZE TEXT,
  SLOPE TEXT,
  SLOPE_POSITION TEXT,
  SLOPE_SHAPE_HORIZ TEXT,
  SLOPE_SHAPE_VERT TEXT,
  STATE TEXT,
  STRATUM TEXT,
  STRUCTURE TEXT,
  VPDUNIT_ID TEXT
);

CREATE TRIGGER JALVELIN_SETTING_MEASUREMENTS_CN BEFORE INSERT ON JALVELIN_SETTING_MEASUREMENTS FOR EACH ROW EXECUTE FUNCTION NEW_CN('cn');

CREATE TABLE JALVELIN_SAMPLE_DESIGNS (
  CN TEXT PRIMARY KEY,
  SETMEAS_CN TEXT NOT NULL REFERENCES JALVELIN_SETTING_MEASUREMENTS(CN) ON DELETE CASCADE,
  SELECTION_METHOD_TYPE TEXT,
  SAMPLE_EXPANSION_FACTOR TEXT,
  TRANSECT_AZIMUTH TEXT,
  REMARKS TEXT,
  VPDUNIT_ID TEXT
);

CREATE TRIGGER JALVELIN_SAMPLE_DESIGNS_CN BEFORE INSERT ON JALVELIN_SAMPLE_DESIGNS FOR EACH ROW EXECUTE FUNCTION NEW_CN('cn');

CREATE TABLE JALVELIN_SELECTION_CRITERIA (
  CN TEXT PRIMARY KEY,
  DESIGN_CN TEXT NOT NULL REFERENCES JALVELIN_SAMPLE_DESIGNS(CN) ON DELETE CASCADE,
  SELCRIT_CN_OF TEXT,
  SELECTION_CRITERIA_NO TEXT,
  SUBPOP_CODE_VALUE TEXT,
  SUBPOP TEXT,
  SUBPOP_MIN_VALUE TEXT,
  SUBPOP_MAX_VALUE TEXT,
  VPDUNIT_ID TEXT
);

CREATE TRIGGER JALVELIN_SELECTION_CRITERIA_CN BEFORE INSERT ON JALVELIN_SELECTION_CRITERIA FOR EACH ROW EXECUTE FUNCTION NEW_CN('cn');

CREATE TABLE JALVELIN_PLOT_COUNTS (
  CN TEXT PRIMARY KEY,
  SETMEAS_CN TEXT NOT NULL REFERENCES JALVELIN_SETTING_MEASUREMENTS(CN) ON DELETE CASCADE,
  DESIGN_CN TEXT NOT NULL REFERENCES JALVELIN_SAMPLE_DESIGNS(CN) ON DELETE CASCADE,
  PLOTS_INSTALLED TEXT,
  STANDARD_NO_PLOTS TEXT,
  COUNT_DESCRIPTION TEXT,
  VPDUNIT_ID TEXT
);

CREATE TRIGGER JALVELIN_PLOT_COUNTS_CN BEFORE INSERT ON JALVELIN_PLOT_COUNTS FOR EACH ROW EXECUTE FUNCTION NEW_CN('cn');

CREATE TABLE JALVELIN_SETTING_DISTURBANCES (
  CN TEXT PRIMARY KEY,
  SETMEAS_CN TEXT NOT NULL REFERENCES JALVELIN_SETTING_MEASUREMENTS(CN) ON DELETE CASCADE,
  AGENT_CODE TEXT,
  CATEGORY_CODE TEXT,
  EFFECT_CODE TEXT,
  EFFECT_SEVERITY TEXT,
  SEVERITY_RATING_CODE TEXT,
  VPDUNIT_ID TEXT
);

CREATE TRIGGER JALVELIN_SETTING_DISTURBANCES_CN BEFORE INSERT ON JALVELIN_SETTING_DISTURBANCES FOR EACH ROW EXECUTE FUNCTION NEW_CN('cn');

CREATE TABLE JALVELIN_SETTING_HISTORIES (
  CN TEXT PRIMARY KEY,
  SETMEAS_CN TEXT NOT NULL REFERENCES JALVELIN_SETTING_MEASUREMENTS(CN) ON DELETE CASCADE,
  HISTORY_CODE TEXT,
  HISTORY_DATE DATE,
  DATE_ACCURACY TEXT,
  VPDUNIT_ID TEXT
);

CREATE TRIGGER JALVELIN_SETTING_HISTORIES_CN BEFORE INSERT ON JALVELIN_SETTING_HISTORIES FOR EACH ROW EXECUTE FUNCTION NEW_CN('cn');

CREATE TABLE JALVELIN_DATA_CODE_SETMEAS (
  SETMEAS_CN TEXT NOT NULL REFERENCES JALVELIN_SETTING_MEASUREMENTS(CN) ON DELETE CASCADE,
  DCDESC_CN TEXT,
  DATA TEXT,
  VPDUNIT_ID TEXT
);

CREATE TABLE JALVELIN_TREE_MEASUREMENTS (
  CN TEXT PRIMARY KEY,
  SETMEAS_CN TEXT NOT NULL REFERENCES JALVELIN_SETTING_MEASUREMENTS(CN) ON DELETE CASCADE,
  SELCRIT_CN TEXT REFERENCES JALVELIN_SELECTION_CRITERIA(CN) ON DELETE CASCADE,
  TREMEAS_CN_OF TEXT,
  AGE TEXT,
  AGE_METHOD TEXT,
  AZIMUTH TEXT,
  BASAL_AREA_EQUIV TEXT,
  CONE_SEROTINY TEXT,
  CROWN_BASE_HEIGHT TEXT,
  CROWN_BASE_HEIGHT_DEFINITION TEXT,
  CROWN_BASE_HEIGHT_METHOD TEXT,
  CROWN_CLASS TEXT,
  CROWN_LENGTH TEXT,
  CROWN_LENGTH_DEFINITION TEXT,
  CROWN_LENGTH_METHOD TEXT,
  CROWN_LOCAL_DEFINITION TEXT,
  CROWN_RATIO TEXT,
  CROWN_RATIO_DEFINITION TEXT,
  CROWN_RATIO_METHOD TEXT,
  CROWN_WIDTH TEXT,
  CROWN_WIDTH_METHOD TEXT,
  DIAMETER TEXT,
  DIAMETER_HEIGHT TEXT,
  DIAMETER_METHOD TEXT,
  DISTANCE TEXT,
  DOWN_FLAG TEXT,
  FIRST_TREATMENT_OPTION TEXT,
  GROWTH_FORM TEXT,
  GROWTH_SAMPLE_TREE_FLAG TEXT,
  HEIGHT TEXT,
  HEIGHT_GROWTH TEXT,
  HEIGHT_GROWTH_METHOD TEXT,
  HEIGHT_METHOD TEXT,
  HEIGHT_TO_BREAK TEXT,
  HEIGHT_TO_BREAK_METHOD TEXT,
  INDUSTRIAL_FLAG TEXT,
  LIFEFORM_CODE TEXT,
  LIVE_DEAD TEXT,
  LOG_DECAY_CLASS TEXT,
  NO_OF_STEMS TEXT,
  OFF_PLOT_FLAG TEXT,
  RADIAL_GROWTH TEXT,
  RADIAL_GROWTH_2 TEXT,
  RADIAL_GROWTH_METHOD_2 TEXT,
  RADIAL_GROWTH_METHOD TEXT,
  RECENT_MORTALITY_FLAG TEXT,
  RECENT_MORTALITY_YEARS TEXT,
  REMARKS TEXT,
  SITE_TREE_FLAG TEXT,
  SNAG_DECAY_CLASS TEXT,
  SPECIES_SYMBOL TEXT,
  TAG_ID TEXT,
  TPA_EQUIV TEXT,
  TREE_CLASS TEXT,
  TREE_COUNT TEXT,
  TREE_STATUS TEXT,
  TREE_USAGE TEXT,
  UNIQUE_NO TEXT,
  VPDUNIT_ID TEXT
);

CREATE TRIGGER JALVELIN_TREE_MEASUREMENTS_CN BEFORE INSERT ON JALVELIN_TREE_MEASUREMENTS FOR EACH ROW EXECUTE FUNCTION NEW_CN('cn');

CREATE TABLE JALVELIN_TREE_DISTURBANCES (
  CN TEXT PRIMARY KEY,
  TREMEAS_CN TEXT NOT NULL REFERENCES JALVELIN_TREE_MEASUREMENTS(CN) ON DELETE CASCADE,
  CATEGORY_CODE TEXT,
  AGENT_CODE TEXT,
  DATE_ACCURACY TEXT,
  DATA_CODE_1 TEXT,
  DATA_CODE_2 TEXT,
  DATA_CODE_3 TEXT,
  DATA_CODE_1_DEFINITION TEXT,
  DATA_CODE_2_DEFINITION TEXT,
  DATA_CODE_3_DEFINITION TEXT,
  EFFECT_CODE TEXT,
  EFFECT_SEVERITY TEXT,
  SEVERITY_RATING_CODE TEXT,
  TREE_PART_CODE TEXT,
  VPDUNIT_ID TEXT
);

CREATE TRIGGER JALVELIN_TREE_DISTURBANCES_CN BEFORE INSERT ON JALVELIN_TREE_DISTURBANCES FOR EACH ROW EXECUTE FUNCTION NEW_CN('cn');

CREATE TABLE JALVELIN_DATA_CODE_TREEMEAS (
  TREMEAS_CN TEXT NOT NULL REFERENCES JALVELIN_TREE_MEASUREMENTS(CN) ON DELETE CASCADE,
  DCDESC_CN TEXT,
  DATA TEXT,
  VPDUNIT_ID TEXT
);

CREATE TABLE JALVELIN_COVER_MEASUREMENTS (
  CN TEXT PRIMARY KEY,
  SETMEAS_CN TEXT NOT NULL REFERENCES JALVELIN_SETTING_MEASUREMENTS(CN) ON DELETE CASCADE,
  SELCRIT_CN TEXT REFERENCES JALVELIN_SELECTION_CRITERIA(CN) ON DELETE CASCADE,
  AGE TEXT,
  AGE_METHOD TEXT,
  COVER_METHOD TEXT,
  COVER_PERCENT TEXT,
  LIVE_DEAD TEXT,
  DATA_CODE_1 TEXT,
  DATA_CODE_1_DEFINITION TEXT,
  DATA_CODE_2 TEXT,
  DATA_CODE_2_DEFINITION TEXT,
  DATA_NUM_1 TEXT,
  DATA_NUM_1_DEFINITION TEXT,
  DIAMETER TEXT,
  DIAMETER_HEIGHT TEXT,
  DIAMETER_METHOD TEXT,
  HEIGHT TEXT,
  HEIGHT_CLASS TEXT,
  LAYER TEXT,
  LAYER_CODE_LOCAL TEXT,
  LIFEFORM_CODE TEXT,
  LIFEFORM_MODIFIER TEXT,
  PRESENCE_FLAG TEXT,
  REMARKS TEXT,
  SPECIES_SYMBOL TEXT,
  SHRUB_AGE_CLASS TEXT,
  SHRUB_FORM_CLASS TEXT,
  SURFACE_COVER_CODE TEXT,
  TAG_ID TEXT,
  VPDUNIT_ID TEXT
);

CREATE TRIGGER JALVELIN_COVER_MEASUREMENTS_CN BEFORE INSERT ON JALVELIN_COVER_MEASUREMENTS FOR EACH ROW EXECUTE FUNCTION NEW_CN('cn');

CREATE TABLE JALVELIN_DOWN_WOODY_MEASUREMENTS (
  CN TEXT PRIMARY KEY,
  SETMEAS_CN TEXT NOT NULL REFERENCES JALVELIN_SETTING_MEASUREMENTS(CN) ON DELETE CASCADE,
  SELCRIT_CN TEXT REFERENCES JALVELIN_SELECTION_CRITERIA(CN) ON DELETE CASCADE,
  DECAY_CLASS TEXT,
  DEPTH TEXT,
  DEPTH2 TEXT,
  DIAMETER TEXT,
  DIAMETER_METHOD TEXT,
  FUEL_BED_DEPTH TEXT,
  LENGTH TEXT,
  LITTER_1 TEXT,
  LITTER_2 TEXT,
  NO_OF_PIECES TEXT,
  DIAMETER_SMALL_END TEXT,
  DIAMETER_LARGE_END TEXT,
  WEIGHT TEXT,
  VOLUME TEXT,
  VPDUNIT_ID TEXT
);

CREATE TRIGGER JALVELIN_DOWN_WOODY_MEASUREMENTS_CN BEFORE INSERT ON JALVELIN_DOWN_WOODY_MEASUREMENTS FOR EACH ROW EXECUTE FUNCTION NEW_CN('cn');

CREATE TABLE JALVELIN_REFERENCE_POINTS (
  CN TEXT PRIMARY KEY,
  SETMEAS_CN TEXT NOT NULL REFERENCES JALVELIN_SETTING_MEASUREMENTS(CN) ON DELETE CASCADE,
  SPECIES_SYMBOL TEXT,
  TAG_ID TEXT,
  AZIMUTH TEXT,
  DISTANCE TEXT,
  DISTANCE_METHOD TEXT,
  DIAMETER TEXT,
  DIAMETER_METHOD TEXT,
  DIAMETER_HEIGHT TEXT,
  REMARKS TEXT,
  MONUMENT_TYPE TEXT,
  WITNESS_TYPE TEXT,
  PLOT_NAVIGATED_FROM TEXT,
  AZIMUTH_FROM_NAVIGATED_PLOT TEXT,
  DISTANCE_FROM_NAVIGATED_PLOT TEXT,
  TRAVEL_DESC TEXT
);

CREATE TRIGGER JALVELIN_REFERENCE_POINTS_CN BEFORE INSERT ON JALVELIN_REFERENCE_POINTS FOR EACH ROW EXECUTE FUNCTION NEW_CN('cn');

-- The admin unit a session may load (the session setting fsveg.vpdunit_id); a stand of another
-- unit is refused with ORA-20000, and a stored stand takes its unit.
CREATE SCHEMA nris_vpd_utils;
CREATE FUNCTION nris_vpd_utils.get_vpdunit_id() RETURNS text LANGUAGE sql AS
$$ SELECT current_setting('fsveg.vpdunit_id', true) $$;

CREATE FUNCTION VPD_UNIT() RETURNS trigger LANGUAGE plpgsql AS $$
DECLARE
  unit text := nris_vpd_utils.get_vpdunit_id();
  admin text := nullif(concat(NEW.region_admin, NEW.forest_admin), '');
BEGIN
  IF admin <> coalesce(nullif(unit, ''), admin) THEN
    RAISE EXCEPTION 'ORA-20000: admin unit % may not be loaded in a session of unit %', admin, unit;
  END IF;
  NEW.vpdunit_id := coalesce(admin, NEW.vpdunit_id);
  RETURN NEW;
END $$;
CREATE TRIGGER JALVELIN_SETTING_MEASUREMENTS_VPD BEFORE INSERT ON JALVELIN_SETTING_MEASUREMENTS FOR EACH ROW EXECUTE FUNCTION VPD_UNIT();

-- Oracle's dictionary view of the roles granted to the connected user, names in upper case.
CREATE SCHEMA sys;
CREATE VIEW sys.user_role_privs AS
  SELECT upper(u.rolname) AS username, upper(r.rolname) AS granted_role
  FROM pg_auth_members m JOIN pg_roles r ON r.oid = m.roleid JOIN pg_roles u ON u.oid = m.member
  WHERE u.rolname = current_user;

CREATE SCHEMA dbms_application_info;
CREATE FUNCTION dbms_application_info.set_module(module_name text, action_name text) RETURNS void LANGUAGE sql AS
$$ SELECT set_config('application_name', module_name, false); SELECT $$;

-- True when a value lies within a criterion's bounds; a bound that is empty or not a number
-- does not limit.
CREATE FUNCTION WITHIN(val numeric, min_value text, max_value text) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$
  SELECT val IS NULL
      OR ((min_value !~ '^-?[0-9.]+$' OR val >= min_value::numeric)
      AND (max_value !~ '^-?[0-9.]+$' OR val <= max_value::numeric))
$$;

-- True when a criterion's filter takes a record that is live ('L') or dead ('D').
CREATE FUNCTION TAKES(filter text, live_dead text) RETURNS boolean LANGUAGE sql IMMUTABLE AS $$
  SELECT coalesce(filter, 'ALL') = 'ALL' OR (filter = 'LIVE' AND live_dead = 'L') OR (filter = 'DEAD' AND live_dead = 'D')
$$;

CREATE SCHEMA jalvelin_get_selcrit;
-- The criterion of the stand's vegetation designs (those its vegetation cover rows were given)
-- that the cover row falls into, or NO MATCHES / TOO MANY.
CREATE FUNCTION jalvelin_get_selcrit.get_cover_selcrit(stand_cn text, cover_cn text) RETURNS text LANGUAGE plpgsql AS $$
#variable_conflict use_column
DECLARE
  found text[];
BEGIN
  SELECT array_agg(sc.cn) INTO found
  FROM fs_nris_fsveg.jalvelin_cover_measurements cm, fs_nris_fsveg.jalvelin_selection_criteria sc
  WHERE cm.cn = get_cover_selcrit.cover_cn
    AND sc.design_cn IN (SELECT c.design_cn FROM fs_nris_fsveg.jalvelin_selection_criteria c
                         JOIN fs_nris_fsveg.jalvelin_cover_measurements v ON v.selcrit_cn = c.cn
                         JOIN fs_nris_fsveg.jalvelin_setting_measurements p ON p.cn = v.setmeas_cn
                         WHERE p.setmeas_cn_of = get_cover_selcrit.stand_cn AND v.surface_cover_code IS NULL)
    AND fs_nris_fsveg.takes(sc.subpop_code_value, cm.live_dead)
    AND fs_nris_fsveg.within(CASE sc.subpop WHEN 'HT' THEN cm.height::numeric WHEN 'DIA' THEN cm.diameter::numeric
                                            ELSE cm.cover_percent::numeric END, sc.subpop_min_value, sc.subpop_max_value);
  IF coalesce(cardinality(found), 0) = 0 THEN
    RETURN 'NO MATCHES';
  ELSIF cardinality(found) > 1 THEN
    RETURN 'TOO MANY';
  END IF;
  RETURN found[1];
END $$;

-- The criterion of the stand's tree designs (those no cover or down woody row was given) that
-- the tree falls into, with the trees and basal area per acre it stands for: a BAF design counts
-- BAF / (0.005454 * diameter^2) trees an acre for each tree, any other its expansion factor.
CREATE FUNCTION jalvelin_get_selcrit.proc_one_tree(tree_cn text, drc_no_of_stems numeric, diameter numeric, height numeric,
  cse_tree_status text, live_dead text, species text, tree_count numeric, tag_id text, parent_set_cn text, off_plot_flag text,
  OUT scrno text, OUT tpa numeric, OUT basal numeric, OUT msg_too_many_rows_1 text, OUT msg_too_many_rows_2 text,
  OUT msg_no_data_found text, OUT msg_invalid_drc_no_stems text, OUT msg_debug_location_1 text, OUT msg_debug_location_2 text,
  OUT msg_debug_location_3 text, OUT msg_debug_location_4 text, OUT msg_debug_result text) LANGUAGE plpgsql AS $$
#variable_conflict use_column
DECLARE
  matches integer;
  method text;
  factor numeric;
  area numeric := 0.005454154 * proc_one_tree.diameter ^ 2;
BEGIN
  SELECT count(*), min(sc.cn), min(sd.selection_method_type), min(sd.sample_expansion_factor::numeric)
    INTO matches, scrno, method, factor
  FROM fs_nris_fsveg.jalvelin_sample_designs sd JOIN fs_nris_fsveg.jalvelin_selection_criteria sc ON sc.design_cn = sd.cn
  WHERE sd.setmeas_cn = proc_one_tree.parent_set_cn
    AND sd.cn NOT IN (SELECT c.design_cn FROM fs_nris_fsveg.jalvelin_selection_criteria c
                      WHERE c.cn IN (SELECT selcrit_cn FROM fs_nris_fsveg.jalvelin_cover_measurements WHERE selcrit_cn IS NOT NULL
                                     UNION SELECT selcrit_cn FROM fs_nris_fsveg.jalvelin_down_woody_measurements WHERE selcrit_cn IS NOT NULL))
    AND fs_nris_fsveg.takes(sc.subpop_code_value, proc_one_tree.live_dead)
    AND fs_nris_fsveg.within(CASE sc.subpop WHEN 'HT' THEN proc_one_tree.height ELSE proc_one_tree.diameter END,
                             sc.subpop_min_value, sc.subpop_max_value);
  IF matches = 0 THEN
    msg_no_data_found := 'No selection criterion takes tree ' || coalesce(proc_one_tree.tag_id, '');
    RETURN;
  ELSIF matches > 1 THEN
    scrno := NULL;
    msg_too_many_rows_1 := matches || ' selection criteria take tree ' || coalesce(proc_one_tree.tag_id, '');
    RETURN;
  END IF;
  IF method = 'BAF' THEN
    tpa := CASE WHEN area > 0 THEN round(factor / area * proc_one_tree.tree_count, 5) END;
    basal := round(factor * proc_one_tree.tree_count, 4);
  ELSE
    tpa := round(factor * proc_one_tree.tree_count, 5);
    basal := round(factor * proc_one_tree.tree_count * coalesce(area, 0), 4);
  END IF;
END $$;

-- The GIS link of a stand or plot: its place in the location hierarchy, joined by dashes.
CREATE SCHEMA jalvelin_pdr_wrapper;
CREATE FUNCTION jalvelin_pdr_wrapper.call_create_update_gis_link(parent_cn text, setting_id text, proc_region text,
  proc_forest text, admin_forest text, district text, location text, stand_number text, measurement_date text,
  plot_number text, record_type text, OUT gis_link_value text) LANGUAGE sql AS $$
  SELECT concat_ws('-', proc_region, proc_forest, district, location, stand_number,
                   CASE WHEN record_type = 'PLOT' THEN plot_number END)
$$;

-- Whether a stored exam is linked to a spatial feature: C (connected) when its stand is in a
-- location that is checked out, N otherwise; and Y when it has plots.
CREATE SCHEMA jalvelin_parse;
CREATE FUNCTION jalvelin_parse.exam_spatially_linked(p_cn_in text, OUT p_exam_spatially_linked text,
  OUT p_stand_alone_plots text) LANGUAGE sql AS $$
  SELECT CASE WHEN EXISTS (SELECT 1 FROM fs_nris_fsveg.jalvelin_spatial_checkouts c
                           JOIN fs_nris_fsveg.jalvelin_spatial_checkout_locs l ON l.checkout_fk = c.checkout_cn
                           WHERE l.region_proc = s.region_proc AND l.forest_proc = s.forest_proc
                             AND l.district_no = s.district_no AND l.location = s.location
                             AND c.checkout_status NOT IN ('CHECKED IN', 'PURGED', 'UNLOCKED')) THEN 'C' ELSE 'N' END,
         CASE WHEN EXISTS (SELECT 1 FROM fs_nris_fsveg.jalvelin_setting_measurements p
                           WHERE p.setmeas_cn_of = s.cn) THEN 'Y' ELSE 'N' END
  FROM fs_nris_fsveg.jalvelin_setting_measurements s WHERE s.cn = p_cn_in
$$;

GRANT USAGE ON SCHEMA fs_nris_fsveg, sys, nris_vpd_utils, jalvelin_get_selcrit, jalvelin_pdr_wrapper, jalvelin_parse, dbms_application_info TO PUBLIC;
GRANT ALL ON ALL TABLES IN SCHEMA fs_nris_fsveg TO PUBLIC;
GRANT ALL ON ALL SEQUENCES IN SCHEMA fs_nris_fsveg TO PUBLIC;
GRANT SELECT ON sys.user_role_privs TO PUBLIC;
