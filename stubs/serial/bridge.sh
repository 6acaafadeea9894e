#!/bin/sh
# Stand-in for the RS-232C cable: joins a pseudo-terminal linked at /dev/ttyUSB0 to the
# instrument stand-in on 127.0.0.1:<port> with socat (again after each close), and runs the
# given command with ptyioctl.so preloaded so that Mono's SerialPort opens that pty, and with
# ../desktop/xdgopen.so so that a document the program opens goes to xdg-open.
# Usage: stubs/serial/bridge.sh <port> <command...>
dir=$(cd "$(dirname "$0")" && pwd)
port=$1
shift
gcc -shared -fPIC -o "$dir/ptyioctl.so" "$dir/ptyioctl.c" -ldl || exit 1
gcc -shared -fPIC -o "$dir/../desktop/xdgopen.so" "$dir/../desktop/xdgopen.c" -ldl || exit 1
(while :; do
    socat pty,raw,echo=0,link=/dev/ttyUSB0 tcp:127.0.0.1:"$port",forever,interval=0.2 2>/dev/null
    sleep 0.2
done) &
loop=$!
sleep 0.5
LD_PRELOAD="$dir/ptyioctl.so $dir/../desktop/xdgopen.so" "$@"
rc=$?
kill $loop
pkill -f "link=/dev/ttyUSB0" 2>/dev/null
exit $rc
