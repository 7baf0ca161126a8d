#!/usr/bin/env bash
# Sets up what the machine lacks, builds, then runs the tests (./solnovo.sh test) or starts the
# program (./solnovo.sh start).
set -euo pipefail
cd "$(dirname "$0")"
packages="mono-complete xvfb libgdiplus xdg-utils cups-daemon cups-client"
if ! dpkg -s $packages >/dev/null 2>&1; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $packages >/dev/null
fi
# Mono previews a print only on a valid printer: a CUPS queue "Nahled" that discards what is printed
if ! lpstat -p Nahled >/dev/null 2>&1; then
  sed -i 's/^#FileDevice No/FileDevice Yes/' /etc/cups/cups-files.conf
  pkill -x cupsd || true
  /usr/sbin/cupsd
  for i in $(seq 50); do lpstat -r | grep -q "is running" && break; sleep 0.1; done
  lpadmin -p Nahled -E -v file:///dev/null -m raw 2>/dev/null
  lpadmin -d Nahled
fi
dotnet build SOLNOVO.sln -nologo -v:q
# the code builds paths with \ and parses Czech numbers and dates
export MONO_IOMAP=all LANG=cs_CZ.UTF-8
# Starts a stand-in in the background with its log in folder $1 and waits until it listens; all
# stand-ins started are killed at exit.
pids=""
trap 'kill $pids 2>/dev/null || true' EXIT
standin() {
  dir=$1; shift
  mkdir -p "$dir"
  dotnet "$@" >"$dir/server.log" 2>&1 &
  pids="$pids $!"
  for i in $(seq 300); do
    grep -q listening "$dir/server.log" && return
    kill -0 $! 2>/dev/null || { cat "$dir/server.log"; exit 1; }
    sleep 0.1
  done
}
# The stand-in for SQL Server on this machine's port 1433 (mssqlprovider.xml points there), with
# its databases in folder $1; the application database is created from the schema when missing.
sqlserver() {
  standin "$1" stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll --port 1433 --data "$1" --login solnovo:solnovo \
    --init jizdy=SOLNOVO/sql/jizdy.sql
}
# The stand-in for the update server on port 8080, as the HTTP proxy that UpdateApp's Proxy tab
# points to, serving the version files of folder $1.
updateserver() {
  standin "$1" stubs/UpdateServer/bin/Debug/net10.0/UpdateServer.dll --port 8080 --data "$1"
}
case "${1:-start}" in
  test)
    out=tests/SOLNOVO.Tests/bin/Debug/net48
    rm -rf $out/sqldata $out/updates
    sqlserver $out/sqldata
    updateserver $out/updates
    status=0
    xvfb-run -a -s "-screen 0 1280x1024x24" mono $out/xunit.console.exe $out/SOLNOVO.Tests.dll -parallel none -xml $out/results.xml || status=$?
    grep -o 'total="[0-9]*" passed="[0-9]*" failed="[0-9]*"' $out/results.xml | head -1 \
      | sed -E 's/total="[0-9]*" passed="([0-9]*)" failed="([0-9]*)"/\1 passed, \2 failed/'
    exit $status ;;
  start)
    sqlserver sqldata
    updateserver updates
    cd SOLNOVO/bin/Debug/net48
    mono SOLNOVO.exe ;;
esac
