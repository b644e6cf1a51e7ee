#!/usr/bin/env bash
# Starts Outlook Filler under Mono, doing what the Windows installer did: the registry keys the
# program opens are created, and it runs from the build's output folder, where readme.txt and the
# log file name .\Log-0000001.txt resolve.
set -e
cd "$(dirname "$0")"
out=src/bin/Release/net48
[ -f "$out/OutlookFiller.exe" ] || dotnet build -c Release src/OutlookFiller.csproj
export MONO_IOMAP=all
export MONO_REGISTRY_PATH="${MONO_REGISTRY_PATH:-$HOME/.mono/registry}"
for key in software/classes/garrovan software/garrovan/curver/currentversion software/microsoft/windows/currentversion; do
  mkdir -p "$MONO_REGISTRY_PATH/LocalMachine/$key"
done
cd "$out"
exec mono OutlookFiller.exe "$@"
