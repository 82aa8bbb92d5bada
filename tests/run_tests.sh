#!/bin/sh
# Builds the program and the tests, then runs the tests under a virtual display with a fresh
# HOME (Mono keeps the trial registry under $HOME/.mono/registry, so each run is a new user's);
# the trial test (category Trial) runs alone in a second run with its own HOME.
set -e
cd "$(dirname "$0")/.."
need=""
command -v xbuild >/dev/null 2>&1 || need="$need mono-complete"
command -v nunit-console >/dev/null 2>&1 || need="$need nunit-console"
command -v xvfb-run >/dev/null 2>&1 || need="$need xvfb"
command -v gcc >/dev/null 2>&1 || need="$need gcc"
command -v python3 >/dev/null 2>&1 || need="$need python3"
if [ -n "$need" ]; then
    apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y $need
fi
xbuild /nologo /v:minimal FileCompBackup.csproj
gcc -shared -fPIC -o bin/libkernel32.so stubs/kernel32.c
xbuild /nologo /v:minimal tests/FileCompBackup.Tests.csproj
HOME=$(mktemp -d)
export HOME
xvfb-run -a -s "-screen 0 1280x1024x24" nunit-console -nologo tests/bin/FileCompBackup.Tests.dll -exclude=Trial -xml=tests/bin/TestResult.xml
# the trial test uses the trial up, so it runs alone as another new user
HOME=$(mktemp -d)
xvfb-run -a -s "-screen 0 1280x1024x24" nunit-console -nologo tests/bin/FileCompBackup.Tests.dll -include=Trial -xml=tests/bin/TestResult.Trial.xml
