#!/usr/bin/env bash
# Builds everything in the build and runs all the tests.
set -euo pipefail
cd "$(dirname "$0")"
dotnet test SS.slnx
