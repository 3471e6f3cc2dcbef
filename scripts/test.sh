#!/bin/bash
# Builds the solution, starts the private MariaDB with a freshly loaded schema, and runs the xunit
# tests on Mono.
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
cd "$root"
dotnet build PELNODEX.sln -nologo -v quiet
bash scripts/mariadb.sh --reset
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
mono "$runner" Tests/bin/Debug/net48/PELNODEX.Tests.dll "$@"
