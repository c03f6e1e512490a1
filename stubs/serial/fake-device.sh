#!/bin/bash
# Stand-in for the serial devices (GPS receiver, RD8000 locator): makes a pseudo-terminal with socat,
# linked as <dir>/<name> (Mono's SerialPort opens "COM3" as the file COM3 in the working directory), and
# writes the lines of <file> to it (lines starting with # skipped) one every <interval> seconds, in a loop.
# Usage: fake-device.sh <name, e.g. COM3> <file> [dir, default .] [interval, default 0.2]
#        fake-device.sh --build   (builds the shim only and prints its path)
# The program reading the port must run with LD_PRELOAD=<this folder>/ptyshim.so (built here if missing).
here=$(cd "$(dirname "$0")" && pwd)
[ "$here/ptyshim.so" -nt "$here/ptyshim.c" ] || gcc -shared -fPIC -O2 -o "$here/ptyshim.so" "$here/ptyshim.c" -ldl || exit 1
if [ "$1" = --build ]; then echo "$here/ptyshim.so"; exit 0; fi
if [ "$1" = --feed ]; then
    while :; do
        while IFS= read -r l; do
            [[ $l == '#'* ]] && continue
            printf '%s\r\n' "${l%$'\r'}" 2>/dev/null || exit 0
            sleep "$3"
        done < "$2" || exit 1
    done
fi
[ -f "$2" ] || { echo "usage: $0 <name> <file> [dir] [interval]" >&2; exit 2; }
exec socat -u EXEC:"bash $here/fake-device.sh --feed $(realpath "$2") ${4:-0.2}" PTY,link="${3:-.}/$1",raw,echo=0
