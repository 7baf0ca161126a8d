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
# The stand-in for SQL Server on this machine's port 1433 (mssqlprovider.xml points there), with
# its databases in folder $1; the application database is created from the schema when missing.
sqlserver() {
  mkdir -p "$1"
  dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll --port 1433 --data "$1" --login solnovo:solnovo \
    --init jizdy=002_SOLNOVO/sql/jizdy.sql >"$1/server.log" 2>&1 &
  sqlpid=$!
  trap 'kill $sqlpid 2>/dev/null || true' EXIT
  for i in $(seq 300); do
    grep -q listening "$1/server.log" && return
    kill -0 $sqlpid 2>/dev/null || { cat "$1/server.log"; exit 1; }
    sleep 0.1
  done
}
case "${1:-start}" in
  test)
    out=tests/SOLNOVO.Tests/bin/Debug/net48
    rm -rf $out/sqldata
    sqlserver $out/sqldata
    status=0
    xvfb-run -a mono $out/xunit.console.exe $out/SOLNOVO.Tests.dll -parallel none -xml $out/results.xml || status=$?
    grep -o 'total="[0-9]*" passed="[0-9]*" failed="[0-9]*"' $out/results.xml | head -1 \
      | sed -E 's/total="[0-9]*" passed="([0-9]*)" failed="([0-9]*)"/\1 passed, \2 failed/'
    exit $status ;;
  start)
    sqlserver sqldata
    cd 002_SOLNOVO/bin/Debug/net48
    mono SOLNOVO.exe ;;
esac
