#!/usr/bin/env bash
# Starts the SQL Server stand-in from stubs/ on loopback (port 1433, login sa / Password1, a data
# folder with an empty Sk1 database), then the program; stops the stand-in when the program ends.
set -u
cd "$(dirname "$0")"
dotnet build src -v q -nologo >/dev/null && dotnet build stubs/SqlServer -v q -nologo >/dev/null || exit 1
data=$PWD/stubs/SqlServer/bin/data
rm -rf "$data" && mkdir -p "$data" && touch "$data/Sk1.mdf"
mono stubs/SqlServer/bin/Debug/net48/SqlServer.exe "$data" sa Password1 &
server=$!
trap 'kill $server' EXIT
sleep 1
cd src/bin/Debug/net48 && mono RestoreDB.exe
