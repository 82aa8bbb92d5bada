#!/bin/sh
# Starts FileCompBackup (building it first if needed). Arguments are passed on to the program
# (two text files open them compared). Without a display it runs under xvfb-run.
cd "$(dirname "$0")"
# desktop shell stand-in (stubs/EXPLORER.EXE) for opening folders
PATH="$PWD/stubs:$PATH"; export PATH
[ -f bin/FileCompBackup.exe ] || xbuild /nologo /v:minimal FileCompBackup.csproj >/dev/null || exit 1
# kernel32 stand-in (stubs/kernel32.c) for the sleep prevention
[ -f bin/libkernel32.so ] || gcc -shared -fPIC -o bin/libkernel32.so stubs/kernel32.c || exit 1
if [ -n "$DISPLAY" ]; then
    exec mono bin/FileCompBackup.exe "$@"
fi
exec xvfb-run -a -s "-screen 0 1280x1024x24" mono bin/FileCompBackup.exe "$@"
