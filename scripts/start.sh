#!/usr/bin/env bash
# Builds the program and starts ESQL.exe from its output folder (Mono; MONO_IOMAP lets the code's
# backslash paths such as SyntaxFiles\SQL.xml resolve). With no display it runs under xvfb-run.
set -euo pipefail
cd "$(dirname "$0")/../001_QUAVARELEssentialSQL"
dotnet build -nologo -v q ESQL.csproj >/dev/null
cd bin/Debug/net48
export MONO_IOMAP=all
if [ -n "${DISPLAY:-}" ]; then exec mono ESQL.exe "$@"; else exec xvfb-run -a mono ESQL.exe "$@"; fi
