#!/usr/bin/env bash
# Builds the whole solution (and the native stand-ins under stubs/, where there are any).
set -euo pipefail
cd "$(dirname "$0")"
for make in stubs/*/Makefile; do
	[ -e "$make" ] && make -s -C "$(dirname "$make")"
done
dotnet build ProSeries.sln -nologo -v q -clp:ErrorsOnly
