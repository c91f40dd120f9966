#!/usr/bin/env bash
# Installs what the build, the tests and the program need on this machine (Debian's packages),
# starts PostgreSQL and loads the FSVeg stand-in schema. Safe to run again.
set -euo pipefail
cd "$(dirname "$0")/.."

packages="mono-devel xvfb xauth x11-utils postgresql postgresql-client"
missing=""
for p in $packages; do
  dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"
done
if [ -n "$missing" ]; then
  apt-get update -q
  DEBIAN_FRONTEND=noninteractive apt-get install -y -q $missing
fi

# The first PostgreSQL cluster on the machine, made when there is none.
if [ -z "$(pg_lsclusters -h)" ]; then
  pg_createcluster "$(ls /usr/lib/postgresql | sort -n | tail -1)" main
fi
read -r version cluster port _ < <(pg_lsclusters -h | head -1)
pg_ctlcluster "$version" "$cluster" start 2>/dev/null || true
export FSVEG_PORT="$port"

# The database and its accounts, then the schema when the database has none yet.
psql_as_postgres() { runuser -u postgres -- psql -q -p "$port" -v ON_ERROR_STOP=1 "$@"; }
psql_as_postgres -f stubs/fsveg-setup.sql
if [ -z "$(psql_as_postgres -d fsveg -tAc "SELECT 1 FROM pg_namespace WHERE nspname = 'fs_nris_fsveg'")" ]; then
  psql_as_postgres -d fsveg -f stubs/fsveg-schema.sql
fi
