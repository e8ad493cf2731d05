#!/usr/bin/env bash
# Starts the site: fastcgi-mono-server4 for src/ on 127.0.0.1:(port+1) and nginx in front of it
# on 127.0.0.1:port (8080 when none is given). Ctrl-C or a signal stops both.
cd "$(dirname "$0")" || exit 1
port=${1:-8080}
fcgi_port=$((port + 1))
[ -f src/App_Data/Panoramic.db ] || sqlite3 src/App_Data/Panoramic.db < src/App_Data/Panoramic.sql || exit 1
run=$(mktemp -d)
sed "s/FCGI_PORT/$fcgi_port/; s/PORT/$port/" nginx.conf > "$run/nginx.conf"
trap 'kill $mono $web 2>/dev/null; wait; rm -rf "$run"' EXIT
trap 'exit 0' INT TERM
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:$fcgi_port &
mono=$!
nginx -p "$run/" -c "$run/nginx.conf" &
web=$!
echo "http://127.0.0.1:$port/manage/Panoramic/PanoramicGuide.aspx"
wait -n
