#!/usr/bin/env bash
# Builds the solution and runs every xunit test under Mono (inside Xvfb: some tests open forms).
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build SubSync2.sln -c Debug -nologo -v q
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
log="$(mktemp)"
set +e
xvfb-run -a mono "$runner" tests/SubSync2.Tests/bin/Debug/net48/SubSync2.Tests.dll -noshadow "$@" | tee "$log"
rc=${PIPESTATUS[0]}
set -e
# The runner's summary as one plain line: "N passed, N failed".
sed -nE 's/.*Total: ([0-9]+), Errors: ([0-9]+), Failed: ([0-9]+), Skipped: ([0-9]+).*/\1 \2 \3 \4/p' "$log" |
  awk '{ printf "tests: %d passed, %d failed, %d skipped\n", $1 - $2 - $3 - $4, $2 + $3, $4 }'
rm -f "$log"
exit "$rc"
