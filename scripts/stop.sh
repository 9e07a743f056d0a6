#!/usr/bin/env bash
# Stops what scripts/start.sh started (with --site-only, the web server but not MariaDB).
cd "$(dirname "$0")/.."
RUN=$PWD/.data
[ -f "$RUN/nginx.pid" ] && kill "$(cat "$RUN/nginx.pid")" 2>/dev/null
if [ -f "$RUN/fastcgi.pid" ]; then
	pid=$(cat "$RUN/fastcgi.pid")
	kill "$pid" 2>/dev/null
	# A new server cannot take the port before this one has let it go.
	for _ in $(seq 1 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.2; done
fi
rm -f "$RUN/nginx.pid" "$RUN/fastcgi.pid"
[ "${1:-}" = "--site-only" ] || bash scripts/db.sh stop
exit 0
