#!/usr/bin/env bash
# Starts the server replacement (stubs/DriverService) and the app (stubs/Start) on the Android stand-in.
# The app's files go to run/home, the server's working copy of its data to run/server.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build mileNo.sln -v q -nologo
port="${PORT:-5099}"
mkdir -p run/home
dotnet stubs/DriverService/bin/Debug/net10.0/DriverService.dll --folder "$PWD/run/server" --urls "http://127.0.0.1:$port" &
server=$!
trap 'kill $server' EXIT INT TERM
until (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; do sleep 0.2; done
HOME="$PWD/run/home" http_proxy="http://127.0.0.1:$port" MONO_IOMAP=all DEVICE_CAMERA_PICTURE="${DEVICE_CAMERA_PICTURE:-}" \
  mono stubs/Start/bin/Debug/net48/Start.exe
