#!/usr/bin/env bash
# Starts the installer under Mono with the environment of env.sh, in the current folder:
#   ./start.sh [-AI] [-silent] [-mock] [-td name...] [config file]
here="$(cd "$(dirname "$0")" && pwd)"
source "$here/env.sh"
exec mono "$here/002_ProSeriesInstaller/bin/Debug/Install.exe" "$@"
