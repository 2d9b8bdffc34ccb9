#!/usr/bin/env bash
# Builds everything, starts the site and its services (run.sh), runs the xunit tests under mono, then stops them.
set -eu
top=$(cd "$(dirname "$0")" && pwd)
trap 'bash "$top/run.sh" stop' EXIT
bash "$top/run.sh"
runner=$(ls -d "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe)
export MAIL_DIR="$top/src/App_Data/Mail" KEY_DIR="$top/src/KeyStore"
mono "$runner" "$top/tests/OblaNo.Tests/bin/Debug/net48/OblaNo.Tests.dll" -noshadow "$@"
