#!/usr/bin/env bash
# Builds the solution and runs every test (the README's test command).
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/prereqs.sh
export MONO_IOMAP=all
dotnet build Valvilio.sln
dotnet test Valvilio.sln --no-build
