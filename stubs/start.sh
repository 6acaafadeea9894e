#!/bin/sh
# Builds everything, then starts the instrument stand-in on 127.0.0.1:5025, the RS-232C bridge
# (/dev/ttyUSB0) and the program. The stand-in's console stays in this terminal: type readings
# and triggers there (see stubs/Instrument/Instrument.cs); end it with Ctrl-D.
# Options after the script name go to the stand-in (--header, --idn=...).
cd "$(dirname "$0")/.." || exit 1
dotnet build BT3562PCapp.sln -v q -nologo || exit 1
stubs/serial/bridge.sh 5025 sh -c '(cd src/bin/Debug/net48 && mono BT3562PCapp.exe) &
mono stubs/Instrument/bin/Debug/net48/Instrument.exe 5025 "$@"' start "$@"
