#!/usr/bin/env bash
# Starts the program on a data file: installs what is needed, builds, puts the stand-in programs
# of stubs/bin on PATH and runs the program under Mono in the working folder run/, where its
# C:\ paths are file names. The program lower-cases the path it is given, so the data file is
# copied there under a lower-case name.
set -euo pipefail
cd "$(dirname "$0")/.."
source scripts/setup.sh
dotnet build RalteNex.csproj -v q -nologo
mkdir -p run
export PATH="$PWD/stubs/bin:$PATH"
if [ ! -f 'run/C:\exams\DbLoaderFiles\DbCnnString.txt' ]; then
  echo "Data Source=localhost:$FSVEG_PORT/fsveg;User Id=fsveg_loader;Password=fsveg" > 'run/C:\exams\DbLoaderFiles\DbCnnString.txt'
fi
args=()
if [ $# -gt 0 ]; then
  name=$(basename "$1" | tr '[:upper:]' '[:lower:]')
  cp "$1" "run/$name"
  args=("$name")
fi
cd run
if [ -n "${DISPLAY:-}" ]; then
  exec mono ../bin/Debug/net48/RalteNex.exe "${args[@]}"
fi
exec xvfb-run -a mono ../bin/Debug/net48/RalteNex.exe "${args[@]}"
