#!/usr/bin/env bash
# Installs what is needed, builds and runs all tests.
set -euo pipefail
cd "$(dirname "$0")/.."
# The tests start from an empty FSVeg database.
if command -v pg_lsclusters >/dev/null && [ -n "$(pg_lsclusters -h 2>/dev/null)" ]; then
  read -r version cluster port _ < <(pg_lsclusters -h | head -1)
  pg_ctlcluster "$version" "$cluster" start 2>/dev/null || true
  runuser -u postgres -- dropdb -p "$port" --if-exists fsveg
fi
source scripts/setup.sh
export FSVEG_TNS="localhost:$FSVEG_PORT/fsveg"
export PATH="$PWD/stubs/bin:$PATH"
xvfb-run -a dotnet test tests/RalteNex.Tests.csproj
