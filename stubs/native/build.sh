#!/bin/sh
# Builds the native stand-ins (see each .c file's top) into $1 (default: stubs/native/out/).
# Run the program with: LD_LIBRARY_PATH=<out> LD_PRELOAD="<out>/libptyserial.so <out>/libKernel32.so" MONO_IOMAP=all
# (libKernel32.so is preloaded: Mono's /etc/mono/config maps kernel32.dll to the process's own symbols.)
set -e
SRC=$(cd "$(dirname "$0")" && pwd)
OUT=${1:-$SRC/out}
mkdir -p "$OUT"
cc -shared -fPIC -O2 -o "$OUT/libptyserial.so" "$SRC/ptyserial.c" -ldl
cc -shared -fPIC -O2 -o "$OUT/libshlwapi.so" "$SRC/shlwapi.c"
cc -shared -fPIC -O2 -o "$OUT/libKernel32.so" "$SRC/kernel32.c"
