#!/usr/bin/env bash
# Starts the operator panel on this machine with what it needs from stubs/: the device's card
# folders, MONO_IOMAP=all, the address setting (both links on this machine), the panel under Mono
# (under Xvfb when there is no display) and the stand-in controller in the foreground, which reads
# your lines (type help). Quitting the controller ends the panel.
set -eu
cd "$(dirname "$0")/.."
dotnet build -v q -nologo WildfireOcpGui.csproj >/dev/null
mkdir -p "/Hard Disk" /Windows
export MONO_IOMAP=all
export OCP_CPU_ADDRESS=${OCP_CPU_ADDRESS:-127.0.0.1} OCP_PANEL_ADDRESS=${OCP_PANEL_ADDRESS:-127.0.0.1}
if [ -n "${DISPLAY:-}" ]; then
  mono bin/Debug/net48/WildfireOcpGui.exe &
else
  xvfb-run -a -s "-screen 0 480x640x24" mono bin/Debug/net48/WildfireOcpGui.exe &
fi
panel=$!
trap 'pkill -P $panel mono || kill $panel; wait $panel || true' EXIT
mono stubs/Controller/bin/Debug/net48/Controller.exe
