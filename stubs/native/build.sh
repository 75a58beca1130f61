#!/bin/sh
# Builds the native stand-ins into the folder given as $1.
set -e
out="${1:?usage: build.sh OUTPUT_DIR}"; src="$(dirname "$0")"
mkdir -p "$out"
gcc -shared -fPIC -O2 -Wall -o "$out/libDPSDriverLib.so" "$src/DPSDriverLib.c" -lm -ldl
gcc -shared -fPIC -O2 -Wall -o "$out/libuser32.so" "$src/user32.c"
gcc -shared -fPIC -O2 -Wall -o "$out/libWtsApi32.so" "$src/WtsApi32.c"
cp "$src/DPSDevices.txt" "$out/"
