#!/usr/bin/env bash
# Local stand-in for Azure Blob Storage: runs Azurite (npm) on 127.0.0.1:10000 with the account
# examplestorageaccount and its data in a fresh temporary folder, creates the container psttest2,
# runs the command it is given, then stops Azurite. The key is the one in src/App.config.
set -eu
here=$(cd "$(dirname "$0")" && pwd)
[ -d "$here/node_modules" ] || npm ci --prefix "$here" --no-audit --no-fund
export AZURITE_ACCOUNTS="examplestorageaccount:cHN0LXVwbG9hZC1sb2NhbC1zdGFuZC1pbi1rZXk="
data=$(mktemp -d)
"$here/node_modules/.bin/azurite-blob" --blobHost 127.0.0.1 --blobPort 10000 --location "$data" --skipApiVersionCheck --silent &
azurite=$!
trap 'kill $azurite 2>/dev/null; wait $azurite 2>/dev/null; rm -rf "$data"' EXIT
node "$here/create-container.js" psttest2
"$@"
