#!/usr/bin/env bash
# Builds and runs the tests against the local services (headless: xvfb-run -a scripts/test.sh).
set -euo pipefail
ROOT=$(cd "$(dirname "$0")/.." && pwd)
"$ROOT/scripts/services.sh" start
export MONO_IOMAP=all ODBCINI=${ALRILOR_RUN:-/tmp/alrilor}/odbc.ini
export LD_LIBRARY_PATH="$ROOT/tests/AlriLor.Tests/bin/Debug/net48${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
dotnet test "$ROOT/tests/AlriLor.Tests/AlriLor.Tests.csproj" -nologo "$@"
