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
set +e
MONO_IOMAP=all xvfb-run -a mono xunit.console.exe QUAVARELTests.dll -noappdomain | tee xunit.log
rc=${PIPESTATUS[0]}
# The runner's summary as a plain closing line.
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' xunit.log |
    while read -r total errors failed skipped; do
        echo "$((total - failed - skipped)) passed, $((failed + errors)) failed, $skipped skipped"
    done
exit "$rc"
