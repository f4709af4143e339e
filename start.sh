#!/usr/bin/env bash
# Builds FF14MMP and the stand-ins of stubs/, then starts them: where there is no display, a new
# Xvfb screen :99; the stand-in game (build/ffxiv) showing build/game.ppm; then the program, which
# finds the stand-in user32 library (build/libuser32.so) through LD_LIBRARY_PATH. The stand-in
# notification server (build/NotifyServer.exe) listens on 127.0.0.1:8765 (NOTIFY_PORT), and the
# built program's config points the push setting (WPURL) at it.
set -euo pipefail
cd "$(dirname "$0")"
stubs/build
dotnet build src -nologo -v q
pids=()
trap 'kill "${pids[@]}" 2>/dev/null' EXIT
if [ -z "${DISPLAY:-}" ]; then
    export DISPLAY=:99
    Xvfb :99 -screen 0 1280x1024x24 -nolisten tcp &
    pids+=($!)
    sleep 1
fi
if [ ! -f build/game.ppm ]; then
    { printf 'P6\n1024 768\n255\n'; head -c $((1024 * 768 * 3)) /dev/zero; } > build/game.ppm
fi
build/ffxiv build/game.ppm &
pids+=($!)
port=${NOTIFY_PORT:-8765}
mono build/NotifyServer.exe "$port" 1234:test1234 --basic hook:hookpass &
pids+=($!)
sed -i "s#<value>http[^<]*notify.php</value>#<value>http://127.0.0.1:$port/notify.php</value>#" \
    src/bin/Debug/net48/FF14MMP.exe.config
LD_LIBRARY_PATH=$PWD/build mono src/bin/Debug/net48/FF14MMP.exe
