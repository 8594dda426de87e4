#!/usr/bin/env bash
# Installs the Cosmos DB stand-in of stubs/, starts it, runs the tests against it and stops it.
set -euo pipefail
cd "$(dirname "$0")/.."
npm ci --prefix stubs
dotnet build tests
node stubs/cosmosdb-server.js &
server=$!
trap 'kill $server' EXIT
until (exec 3<>/dev/tcp/localhost/"${COSMOS_PORT:-8081}") 2>/dev/null; do kill -0 $server; sleep 0.2; done
dotnet test tests --no-build
