#!/usr/bin/env bash
# Builds everything, then runs every test; the S3 tests run against moto_server on a free
# loopback port, reached through http_proxy, which is set for the test run alone.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build VisBuildSvr.slnx
port=$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
moto_server -H 127.0.0.1 -p "$port" >/dev/null 2>&1 &
moto=$!
trap 'kill $moto' EXIT
for i in $(seq 150); do (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && break; sleep 0.2; done
http_proxy="http://127.0.0.1:$port" dotnet test tests/Tests.csproj --no-build
