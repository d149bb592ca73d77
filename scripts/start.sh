#!/usr/bin/env bash
# Builds AlriLor, starts its services and runs it on $DISPLAY (headless: xvfb-run -a scripts/start.sh).
set -euo pipefail
ROOT=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$ROOT/src/AlriLor.csproj" -c Release -o "$ROOT/out" -nologo -v q
"$ROOT/scripts/services.sh" start
export MONO_IOMAP=all ODBCINI=${ALRILOR_RUN:-/tmp/alrilor}/odbc.ini
# System.Data.SQLite finds its native SQLite.Interop.dll beside the exe through this path
export LD_LIBRARY_PATH="$ROOT/out${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
export PATH="$ROOT/stubs:$PATH"
cd "$ROOT/out"
exec mono AlriLor.exe
