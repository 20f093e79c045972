#!/usr/bin/env bash
# Builds the program and starts it with its stand-ins: the device stand-in on /dev/ttyUSB9 and, where no
# display is set, a virtual one (Xvfb). Arguments are passed to the device stand-in (e.g. --blank).
set -e
cd "$(dirname "$0")"
. stubs/env.sh
dotnet build src/VisualStudio2010CVeOnDemand.csproj -nologo -v q
python3 stubs/device/cve_device.py "$@" &
DEVICE_PID=$!
trap 'kill $DEVICE_PID 2>/dev/null' EXIT
cd src/bin/Debug/net48
if [ -n "$DISPLAY" ]; then mono VisualStudio2010CVeOnDemand.exe; else xvfb-run -a -s "-screen 0 1280x1024x24" mono VisualStudio2010CVeOnDemand.exe; fi
