#!/usr/bin/env bash
# Starts the game server stand-in and the player pointed at it; the player reads commands from standard input.
cd "$(dirname "$0")"
export GAME_SERVER_PORT=${GAME_SERVER_PORT:-8765}
export GAME_SERVER_URL=${GAME_SERVER_URL:-http://127.0.0.1:$GAME_SERVER_PORT/kupaoserver}
dotnet build Game.sln -v q -nologo >/dev/null || exit 1
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll >/dev/null &
server=$!
trap 'kill $server 2>/dev/null' EXIT
sleep 1
dotnet player/bin/Debug/net10.0/Player.dll "$@"
