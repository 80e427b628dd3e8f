#!/usr/bin/env bash
# Builds every part and runs all tests under Mono (with an Xvfb display when there is none).
set -uo pipefail
cd "$(dirname "$0")"
dotnet build LorbeDex.slnx -c Release -nologo -v q || exit 1
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
x=(); [ -n "${DISPLAY:-}" ] || x=(xvfb-run -a -s "-screen 0 1280x1024x24")
export MONO_IOMAP=all
"${x[@]}" mono "$runner" tests/bin/Release/net48/LorbeDex.Tests.dll -noshadow -parallel none -nologo | tee /tmp/xunit.out
rc=${PIPESTATUS[0]}
total=$(grep -o 'Total: [0-9]*' /tmp/xunit.out | tail -1 | grep -o '[0-9]*'); total=${total:-0}
failed=$(grep -o 'Failed: [0-9]*' /tmp/xunit.out | tail -1 | grep -o '[0-9]*'); failed=${failed:-0}
errors=$(grep -o 'Errors: [0-9]*' /tmp/xunit.out | tail -1 | grep -o '[0-9]*'); errors=${errors:-0}
skipped=$(grep -o 'Skipped: [0-9]*' /tmp/xunit.out | tail -1 | grep -o '[0-9]*'); skipped=${skipped:-0}
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
[ "$rc" -eq 0 ] && [ "$total" -gt 0 ]
