#!/usr/bin/env bash
# Builds everything in the build and runs all the tests: the SS tests with dotnet, Belvato's under Mono and Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build SS.slnx
dotnet test SS.slnx --no-build
xvfb-run -a -s "-screen 0 1400x1000x24" mono tests/Belvato.Tests/bin/Debug/net48/runner/xunit.console.exe tests/Belvato.Tests/bin/Debug/net48/Belvato.Tests.dll -parallel none
