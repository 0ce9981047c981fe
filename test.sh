#!/usr/bin/env bash
# Builds, then runs the xunit tests under Mono; ends with the line "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")"
./build.sh || exit 1
export XDG_DATA_HOME="$(mktemp -d)" LocalAppData=
source ./env.sh
export MONO_REGISTRY_PATH="$(mktemp -d)"
# Telemetry that a test does not listen for goes to a closed port on this machine.
export TrinityUrl=http://127.0.0.1:9/
mkdir -p tests/results
runner="$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
# Shortcuts, fonts and scheduled tasks land under a temporary home.
export HOME="$(mktemp -d)"
mono "$runner" \
	tests/bin/Debug/Tests.dll -noshadow -xml tests/results/results.xml "$@"
rc=$?
python3 - <<'PY'
import xml.etree.ElementTree as ET
a = ET.parse("tests/results/results.xml").getroot().find("assembly")
print(f"{a.get('passed')} passed, {a.get('failed')} failed")
PY
exit $rc
