-- Stand-in for the FSVeg Oracle instance's accounts: the database fsveg, the three FSVeg roles,
-- a loader account holding one of them (fsveg_loader) and an account holding none (fsveg_viewer).
-- Run as the PostgreSQL superuser; safe to run again.
DO $$
DECLARE
  role_name text;
BEGIN
  FOREACH role_name IN ARRAY ARRAY['jalvelin_wizard', 'jalvelin_summary', 'jalvelin_data_collector'] LOOP
    IF NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = role_name) THEN
      EXECUTE format('CREATE ROLE %I NOLOGIN', role_name);
    END IF;
  END LOOP;
  IF NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = 'fsveg_loader') THEN
    CREATE ROLE fsveg_loader LOGIN PASSWORD 'fsveg' IN ROLE jalvelin_data_collector;
  END IF;
  IF NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = 'fsveg_viewer') THEN
    CREATE ROLE fsveg_viewer LOGIN PASSWORD 'fsveg';
  END IF;
END
$$;
SELECT 'CREATE DATABASE fsveg' WHERE NOT EXISTS (SELECT 1 FROM pg_database WHERE datname = 'fsveg') \gexec
ALTER DATABASE fsveg SET search_path = fs_nris_fsveg, public;
