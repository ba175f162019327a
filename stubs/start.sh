#!/usr/bin/env bash
# Builds and starts Uart2any on a stand-in serial line (line.sh), with a device stand-in on the
# line's other end. The line is made in $UART2ANY_LINE (default /tmp/uart2any); the port box
# lists it as $UART2ANY_LINE/port.
# Usage: bash stubs/start.sh [adapter | meter | modbus rtu | modbus ascii]
#   no argument: the line alone; talk to its other end with  socat - /tmp/uart2any/device
# What the stand-in takes is logged in $UART2ANY_LINE/<name>.log.
set -e
here=$(cd "$(dirname "$0")" && pwd)
line=${UART2ANY_LINE:-/tmp/uart2any}
dotnet build "$here/../src/Uart2Can/Uart2Can.csproj" -c Release -nologo -v q
bash "$here/line.sh" "$line"
pids=$(cat "$line/socat.pid")
if [ -n "$1" ]; then
    python3 "$here/$1.py" "${@:2}" "$line/device" > "$line/$1.log" &
    pids="$pids $!"
fi
trap 'kill $pids 2>/dev/null' EXIT
export MONO_IOMAP=all MONO_REGISTRY_PATH="$line/registry" LD_PRELOAD="$line/modemlines.so"
run="mono $here/../src/Uart2Can/bin/Release/net48/Uart2any.exe"
[ -n "$DISPLAY" ] || run="xvfb-run -a -s '-screen 0 1024x768x24' $run"
eval "$run"
