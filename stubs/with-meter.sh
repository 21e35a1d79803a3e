#!/usr/bin/env bash
# Stand-in serial line with meters on it, for tries and tests on a machine without a
# 50-series meter: runs COMMAND... with the stand-in meter (stubs/meter.py) on a pty.
# Builds the ioctl shim (stubs/ptyserial.c), starts the meter behind socat and prints
# the pty's path, exports LD_PRELOAD (the shim), FONTCONFIG_FILE (stubs/fonts.conf) and
# METER_PORT (the path), runs the command, then stops the meter.
# Usage: stubs/with-meter.sh COMMAND...
set -u
here=$(cd "$(dirname "$0")" && pwd)
work=$(mktemp -d)
trap 'kill $meter 2>/dev/null; rm -rf "$work"' EXIT

gcc -shared -fPIC -o "$work/ptyserial.so" "$here/ptyserial.c" -ldl || exit 1
socat pty,raw,echo=0,link="$work/meter" EXEC:"python3 -u $here/meter.py" &
meter=$!
for i in $(seq 50); do [ -e "$work/meter" ] && break; sleep 0.1; done
echo "Meter port: $work/meter"

export METER_PORT="$work/meter"
export LD_PRELOAD="$work/ptyserial.so"
export FONTCONFIG_FILE="$here/fonts.conf"
"$@"
