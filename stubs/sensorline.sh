#!/usr/bin/env bash
# Stands in for a sensor on a serial port: builds the pty shim and the sensor (stubs/sensor.c),
# then either runs a command with the shim preloaded (the tests start their own line), or, with no
# command, starts a virtual serial line (a socat pty pair), the sensor on one end, and the program
# from its output folder on the other. Pick the port /dev/ttyUSB-sensor in the program; the sensor
# answers at address 1, 9600 baud, 8N1, and at broadcast address FE. All of it ends with the program.
#   stubs/sensorline.sh            start the line, the sensor and the program
#   stubs/sensorline.sh CMD...     run CMD with the shim preloaded
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
mkdir -p "$here/bin"
gcc -shared -fPIC -O2 -o "$here/bin/ptyshim.so" "$here/ptyshim.c" -ldl
gcc -O2 -o "$here/bin/sensor" "$here/sensor.c"
export LD_PRELOAD="$here/bin/ptyshim.so"
if [ $# -gt 0 ]; then
    exec "$@"
fi

dotnet build "$here/../src/SensorSPTools.csproj" -c Release -o "$here/../src/bin/Release/net48"
port=/dev/ttyUSB-sensor
device=$here/bin/sensor-line
socat pty,raw,echo=0,link=$port pty,raw,echo=0,link="$device" &
line=$!
trap 'kill $line 2>/dev/null || true' EXIT
for i in $(seq 50); do [ -e "$port" ] && [ -e "$device" ] && break; sleep 0.1; done
"$here/bin/sensor" -l "$device" -p $port -a 1 -b 9600 -B FE -A 0100 -R 0101 -c 1:2400,2:4800,3:9600,4:19200 \
    h0000=253 h0001=612 i0000=1350 c0000=1 &
cd "$here/../src/bin/Release/net48"
mono SensorSPTools.exe
