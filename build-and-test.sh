#!/usr/bin/env bash
# Builds the solution and runs every xunit test under Mono (inside Xvfb: some tests open forms).
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build SubSync2.sln -c Debug -nologo -v q
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
xvfb-run -a mono "$runner" tests/SubSync2.Tests/bin/Debug/net48/SubSync2.Tests.dll -noshadow "$@"
