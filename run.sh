#!/usr/bin/env bash
# Starts the stand-in server on a free loopback port, points the game at it and runs the host on this terminal.
set -e
cd "$(dirname "$0")"
dotnet build Game.sln -v q -nologo >/dev/null
port=$(python3 -c 'import socket; s=socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
dotnet stubs/Server/bin/Debug/net10.0/StubServer.dll "$port" data/cdn .server &
server=$!
trap 'kill $server 2>/dev/null' EXIT
# 等到服务器在端口上应答
for i in $(seq 300); do (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null && break; sleep 0.1; done
export GAME_SERVER="http://127.0.0.1:$port"
dotnet host/bin/Debug/net10.0/Host.dll
