#!/usr/bin/env bash
# Starts the installer under Mono with the environment of env.sh, in the current folder:
#   ./start.sh [-AI] [-silent] [-mock] [-td name...] [config file]
here="$(cd "$(dirname "$0")" && pwd)"
source "$here/env.sh"
# The Install.exe of the current folder (an installer folder, a workstation package) when there is one.
exe="$here/ProSeriesInstaller/bin/Debug/Install.exe"; [ -f Install.exe ] && exe="$PWD/Install.exe"
exec mono "$exe" "$@"
