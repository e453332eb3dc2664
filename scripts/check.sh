#!/usr/bin/env bash
# The test command: installs what is missing, starts the databases and makes the test data
# (scripts/databases.sh), builds every project and runs the tests under Xvfb.
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/databases.sh
dotnet build -nologo -v q 001_QUAVARELEssentialSQL/ESQL.csproj
dotnet build -nologo -v q tests/QUAVARELTests.csproj -o tests/bin/out
# The runner sits beside the tests, so the program's files (.cxn, templates) resolve there.
cp ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/* tests/bin/out/
cd tests/bin/out
MONO_IOMAP=all xvfb-run -a mono xunit.console.exe QUAVARELTests.dll -noappdomain
