#!/bin/bash
# Starts VelbeLio (start.sh) with the stand-in on a list folder of the tests' own, runs the tests against
# it over HTTP, and stops it again.
set -e
root=$(cd "$(dirname "$0")" && pwd)
export LISTS_DIR=$(mktemp -d)
"$root/start.sh" &
program=$!
trap 'kill $program; wait $program; rm -rf "$LISTS_DIR"' EXIT
dotnet test "$root/tests"
