#!/usr/bin/env bash
# Starts the game servers' stand-in (version service and game server, with the example files),
# then the player; the stand-in stops when the player does.
set -eu
cd "$(dirname "$0")"
dotnet build player/Player.csproj -nologo -v q >/dev/null
dotnet build stubs/GameServer/GameServer.csproj -nologo -v q >/dev/null
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll --version stubs/GameServer/version.json --replies stubs/GameServer/replies.json > gameserver.log 2>&1 &
SERVER=$!
trap 'kill $SERVER 2>/dev/null' EXIT
sleep 1
dotnet player/bin/Debug/net10.0/Player.dll "$@"
