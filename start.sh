#!/usr/bin/env bash
# Builds the site and serves it on http://127.0.0.1:8080/: fastcgi-mono-server4 hosts src/,
# nginx passes requests to it. Both stop when this script ends (Ctrl-C).
set -e
cd "$(dirname "$0")"
dotnet build src/Corn.csproj
mkdir -p logs
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9000 &
mono_pid=$!
nginx -p "$PWD" -c nginx.conf &
nginx_pid=$!
trap 'kill $nginx_pid $mono_pid 2>/dev/null' EXIT
trap 'exit 130' INT TERM
wait
