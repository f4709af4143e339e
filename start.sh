#!/usr/bin/env bash
# Builds FF14MMP and starts it under Mono; where there is no display, on a new Xvfb screen :99.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build src -nologo -v q
if [ -z "${DISPLAY:-}" ]; then
    export DISPLAY=:99
    Xvfb :99 -screen 0 1280x1024x24 -nolisten tcp &
    trap 'kill $!' EXIT
    sleep 1
fi
mono src/bin/Debug/net48/FF14MMP.exe
