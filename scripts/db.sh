#!/usr/bin/env bash
# Starts MariaDB (the stand-in for SQL Server) in .data/mysql of the checkout, on 127.0.0.1:${VALVILIO_DB_PORT:-3307},
# creates the database "valvilio" and loads the install scripts: the host's schema, then each module's.
# "bash scripts/db.sh stop" stops it.
set -euo pipefail
cd "$(dirname "$0")/.."
ROOT=$PWD
DATA=$ROOT/.data/mysql
PORT=${VALVILIO_DB_PORT:-3307}
SOCK=$ROOT/.data/mysqld.sock
client() { mariadb --socket="$SOCK" -uroot "$@"; }

if [ "${1:-}" = "stop" ]; then
	[ -f "$ROOT/.data/mysqld.pid" ] && kill "$(cat "$ROOT/.data/mysqld.pid")" 2>/dev/null || true
	exit 0
fi

if ! client -e "SELECT 1" >/dev/null 2>&1; then
	mkdir -p "$DATA"
	if [ ! -d "$DATA/mysql" ]; then
		mariadb-install-db --no-defaults --datadir="$DATA" --auth-root-authentication-method=socket --user="$(id -un)" >/dev/null
	fi
	/usr/sbin/mariadbd --no-defaults --datadir="$DATA" --socket="$SOCK" --port="$PORT" --bind-address=127.0.0.1 \
		--pid-file="$ROOT/.data/mysqld.pid" --user="$(id -un)" --log-error="$ROOT/.data/mysqld.log" \
		--character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci --lower-case-table-names=1 &
	for _ in $(seq 1 60); do client -e "SELECT 1" >/dev/null 2>&1 && break; sleep 0.5; done
fi

client <<SQL
CREATE DATABASE IF NOT EXISTS valvilio;
CREATE USER IF NOT EXISTS 'valvilio'@'127.0.0.1' IDENTIFIED BY 'valvilio';
CREATE USER IF NOT EXISTS 'valvilio'@'localhost' IDENTIFIED BY 'valvilio';
GRANT ALL ON valvilio.* TO 'valvilio'@'127.0.0.1';
GRANT ALL ON valvilio.* TO 'valvilio'@'localhost';
SQL

# Install scripts, in order: the host's own schema, then the modules'.
for script in stubs/DotNetNuke/Install/*.sql */Install/*.sql; do
	[ -f "$script" ] || continue
	client valvilio < "$script"
done
echo "MariaDB on 127.0.0.1:$PORT, database valvilio (user valvilio, password valvilio)"
