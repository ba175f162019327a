#!/usr/bin/env bash
# Stand-in for a serial line: a pseudo-terminal pair made by socat.
#   DIR/port    the program's end, listed in the port box (Mono's registry under DIR/registry)
#   DIR/device  the other end, for a device stand-in, a test, or `socat - DIR/device`
#   DIR/modemlines.so  the LD_PRELOAD library that lets Mono open a pty (modemlines.c)
# socat runs on in the background; its pid is in DIR/socat.pid.
# Usage: stubs/line.sh DIR
set -e
here=$(cd "$(dirname "$0")" && pwd)
mkdir -p "$1"
dir=$(cd "$1" && pwd)
[ -f "$dir/modemlines.so" ] || gcc -shared -fPIC -o "$dir/modemlines.so" "$here/modemlines.c" -ldl
rm -f "$dir/port" "$dir/device"
socat pty,rawer,link="$dir/port" pty,rawer,link="$dir/device" </dev/null >/dev/null 2>&1 &
echo $! > "$dir/socat.pid"
while [ ! -e "$dir/port" ] || [ ! -e "$dir/device" ]; do sleep 0.05; done
key="$dir/registry/LocalMachine/hardware/devicemap/serialcomm"
mkdir -p "$key"
printf '<values><value name="stand-in" type="string">%s</value></values>\n' "$dir/port" > "$key/values.xml"
