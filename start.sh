#!/bin/bash
# Builds the service and serves it on http://127.0.0.1:$PORT/CustomSharePointService.asmx (PORT defaults to 8080):
# fastcgi-mono-server4 runs src/ as the ASP.NET application, behind nginx. Ctrl-C or a TERM stops both.
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8080}
dotnet build src/CustomSharePointServices.csproj
RUN=$(mktemp -d)
sed -e "s|@USER@|$(id -un)|" -e "s|@PORT@|$PORT|" -e "s|@ROOT@|$PWD/src|" -e "s|@RUN@|$RUN|g" nginx.conf > "$RUN/nginx.conf"
fastcgi-mono-server4 --applications=/:"$PWD/src" --socket=unix:"$RUN/fastcgi.sock" &
FASTCGI=$!
nginx -c "$RUN/nginx.conf" &
NGINX=$!
trap 'kill $FASTCGI $NGINX 2>/dev/null; rm -rf "$RUN"' EXIT
trap 'exit 143' INT TERM
wait -n
