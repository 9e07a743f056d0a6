#!/usr/bin/env bash
# Builds the solution and runs every test (the README's test command).
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/prereqs.sh
export MONO_IOMAP=all
# The tests of the modules' data use the database (MariaDB on VALVILIO_DB_PORT).
bash scripts/db.sh
dotnet build Valvilio.sln
dotnet test Valvilio.sln --no-build
