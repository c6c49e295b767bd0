#!/usr/bin/env bash
# Builds everything and runs the tests. The app gets a HOME of its own (its files and the device's
# folder go there) and reaches the server replacement through the http_proxy setting; the tests start
# the server replacement on that port themselves.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build mileNo.sln -v q -nologo
export NUGET_PACKAGES="${NUGET_PACKAGES:-$HOME/.nuget/packages}" DOTNET_CLI_HOME="${DOTNET_CLI_HOME:-$HOME}"
export http_proxy="${http_proxy:-http://127.0.0.1:5099}" MONO_IOMAP=all
rm -rf tests/home && mkdir -p tests/home
HOME="$PWD/tests/home" dotnet test mileNo.sln --no-build "$@"
