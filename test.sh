#!/usr/bin/env bash
# Builds the library and its tests, starts MariaDB with db/ loaded, runs the tests under Mono.
set -euo pipefail
cd "$(dirname "$0")"
bash db/start.sh
[ -d tests/node_modules/s3rver ] || npm ci --prefix tests --no-audit --no-fund   # s3rver, R2's stand-in (tests/package.json)
dotnet build tests/Super.Account.Manager.Tests/Super.Account.Manager.Tests.csproj -nologo -v q
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
out="$(mktemp)"
rc=0
mono "$runner" tests/Super.Account.Manager.Tests/bin/Debug/net48/Super.Account.Manager.Tests.dll -noshadow "$@" | tee "$out" || rc=$?
# The plain closing line: N passed, N failed.
awk '/Total:/ { gsub(",", ""); for (i = 1; i < NF; i++) v[$i] = $(i + 1) }
     END { print v["Total:"] - v["Failed:"] - v["Errors:"] - v["Skipped:"] " passed, " v["Failed:"] + v["Errors:"] " failed" }' "$out"
rm -f "$out"
exit "$rc"
