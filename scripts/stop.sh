#!/usr/bin/env bash
# Stops what scripts/start.sh started (with --site-only, the web server but not MariaDB).
cd "$(dirname "$0")/.."
RUN=$PWD/.data
[ -f "$RUN/nginx.pid" ] && kill "$(cat "$RUN/nginx.pid")" 2>/dev/null
[ -f "$RUN/fastcgi.pid" ] && kill "$(cat "$RUN/fastcgi.pid")" 2>/dev/null
rm -f "$RUN/nginx.pid" "$RUN/fastcgi.pid"
[ "${1:-}" = "--site-only" ] || bash scripts/db.sh stop
exit 0
