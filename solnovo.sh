#!/usr/bin/env bash
# Sets up what the machine lacks, builds, then runs the tests (./solnovo.sh test) or starts the
# program (./solnovo.sh start).
set -euo pipefail
cd "$(dirname "$0")"
packages="mono-complete xvfb libgdiplus xdg-utils"
if ! dpkg -s $packages >/dev/null 2>&1; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $packages >/dev/null
fi
dotnet build SOLNOVO.sln -nologo -v:q
# the code builds paths with \ and parses Czech numbers and dates
export MONO_IOMAP=all LANG=cs_CZ.UTF-8
case "${1:-start}" in
  test)
    out=tests/SOLNOVO.Tests/bin/Debug/net48
    status=0
    xvfb-run -a mono $out/xunit.console.exe $out/SOLNOVO.Tests.dll -parallel none -xml $out/results.xml || status=$?
    grep -o 'total="[0-9]*" passed="[0-9]*" failed="[0-9]*"' $out/results.xml | head -1 \
      | sed -E 's/total="[0-9]*" passed="([0-9]*)" failed="([0-9]*)"/\1 passed, \2 failed/'
    exit $status ;;
  start)
    cd 002_SOLNOVO/bin/Debug/net48
    exec mono SOLNOVO.exe ;;
esac
