#!/usr/bin/env bash
# Builds the program and the lms stand-in, starts the stand-in on 127.0.0.1:PORT (LMS_PORT, 8080 by default) and
# the program under Mono against it (under Xvfb when there is no display). Extra arguments go to the program, e.g.
# `--username admin --password admin` for a silent login.
set -euo pipefail
cd "$(dirname "$0")"
port="${LMS_PORT:-8080}"
dotnet build LorbeDex/LorbeDex.csproj -c Release -nologo -v q
dotnet build stubs/LmsServer/LmsServer.csproj -c Release -nologo -v q
export MONO_IOMAP=all
mono stubs/LmsServer/bin/Release/net48/LmsServer.exe "$port" &
lms=$!
trap 'kill $lms 2>/dev/null' EXIT
for _ in $(seq 50); do
    (exec 3<>/dev/tcp/127.0.0.1/"$port") 2>/dev/null && break
    sleep 0.2
done
x=()
[ -n "${DISPLAY:-}" ] || x=(xvfb-run -a -s "-screen 0 1280x1024x24")
"${x[@]}" mono LorbeDex/bin/Release/net48/LorbeDex.exe --server "http://127.0.0.1:$port/" "$@"
