#!/usr/bin/env bash
# Starts the stand-in server on a free loopback port, points the game at it and runs the host on this terminal.
set -e
cd "$(dirname "$0")"
dotnet build Game.sln -v q -nologo >/dev/null
port=$(python3 -c 'import socket; s=socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
exec 3< <(exec dotnet stubs/Server/bin/Debug/net10.0/StubServer.dll "$port" data/cdn .server 2>&1)
server=$!
trap 'kill $server 2>/dev/null' EXIT
# 等到服务器打印 stub server on（它的 Start 已返回），其后的输出照常转到终端
while read -r line <&3; do echo "$line" >&2; [[ $line == "stub server on"* ]] && break; done
cat <&3 >&2 &
export GAME_SERVER="http://127.0.0.1:$port"
dotnet host/bin/Debug/net10.0/Host.dll
