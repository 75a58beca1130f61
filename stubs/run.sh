#!/usr/bin/env bash
# Starts the built IntelliSpeech under Xvfb with the stand-ins of stubs/: the licence server on
# 127.0.0.1 (the app's LicenseServerUrl setting pointed at it) and windir at the control.exe stand-in.
# Arguments go to the program, e.g. dps2://off or /uninst.
set -e
root="$(cd "$(dirname "$0")/.." && pwd)"
out="$root/src/bin/Debug/net48"
port="${LICENCE_PORT:-8765}"
python3 "$root/stubs/licence/licence_server.py" "$port" &
server=$!
trap 'kill $server' EXIT
sed -i "s#<value>http[^<]*</value>#<value>http://127.0.0.1:$port/</value>#" "$out/IntelliSpeech.exe.config"
windir="$root/stubs/windir" MONO_IOMAP=all xvfb-run -a -s "-screen 0 1280x800x24" mono "$out/IntelliSpeech.exe" "$@"
