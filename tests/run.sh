#!/usr/bin/env bash
# Builds the program and runs its tests under Mono, on a virtual display; ends with "N passed, N failed".
set -eo pipefail
cd "$(dirname "$0")/.."
. stubs/env.sh
LOG=$(mktemp)
trap 'rm -f "$LOG"' EXIT
STATUS=0
xvfb-run -a -s "-screen 0 1280x1024x24" dotnet test tests/VisualStudio2010CVeOnDemand.Tests "$@" | tee "$LOG" || STATUS=$?
sed -n 's/.*Failed: *\([0-9]*\), Passed: *\([0-9]*\),.*/\2 passed, \1 failed/p' "$LOG" | tail -1
exit $STATUS
