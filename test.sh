#!/usr/bin/env bash
# Installs what is missing on a Debian machine, builds, starts the application with its
# stand-ins (start.sh) and runs the tests against it.
set -euo pipefail
cd "$(dirname "$0")"
PACKAGES="mono-complete mono-fastcgi-server4 nginx postgresql snmp snmpd curl"
if ! dpkg -s $PACKAGES >/dev/null 2>&1; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $PACKAGES >/dev/null
fi
dotnet build tests/FaxWeb.Tests.csproj
./start.sh
trap ./stop.sh EXIT
MONO_IOMAP=all dotnet test --no-build tests/FaxWeb.Tests.csproj
