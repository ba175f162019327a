#!/usr/bin/env bash
# Builds Uart2any and runs every test: under Xvfb, with MONO_IOMAP=all and the pty modem-line
# library (stubs/modemlines.c) preloaded, as the program runs in stubs/start.sh.
set -e
cd "$(dirname "$0")/.."
mkdir -p tests/obj
gcc -shared -fPIC -o tests/obj/modemlines.so stubs/modemlines.c -ldl
export MONO_IOMAP=all LD_PRELOAD="$PWD/tests/obj/modemlines.so"
log=tests/obj/test.log
set +e
xvfb-run -a -s '-screen 0 1024x768x24' dotnet test tests/Uart2Can.Tests.csproj "$@" 2>&1 | tee $log
status=${PIPESTATUS[0]}
sed -n 's/.*Failed: *\([0-9]*\), Passed: *\([0-9]*\),.*/\2 passed, \1 failed/p' $log
exit $status
