#!/usr/bin/env bash
# Builds the solution, starts the site (MariaDB, nginx, fastcgi-mono-server4) and runs every test (the README's test command).
set -euo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
# The tests of the modules' data use the database (MariaDB on VALVILIO_DB_PORT); what is missing is installed first.
bash scripts/prereqs.sh --site
bash scripts/db.sh
dotnet build Valvilio.sln
# The tests of screens and services drive the running site; it is stopped again at the end.
trap 'bash scripts/stop.sh' EXIT
VALVILIO_NO_BUILD=1 bash scripts/start.sh
DB_PORT=${VALVILIO_DB_PORT:-3307}
export VALVILIO_SITE=http://localhost:${VALVILIO_PORT:-$((DB_PORT + 4773))}
dotnet test Valvilio.sln --no-build
