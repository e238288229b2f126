#!/bin/sh
# Starts Windows Sudoku under Mono on the Win32 stand-in (stubs/win32, a stand-in for Windows that renders
# nothing). The build puts the stand-in's libraries next to Sudoku.exe; liblowmem.so keeps the native heap
# below 2 GiB (the program passes pointers through 32-bit wParam/lParam).
#   usage: 002_BorlandVcl/run-sudoku.sh [Debug|Release] [program arguments...]
here=$(cd "$(dirname "$0")" && pwd)
config=Debug
case "$1" in Debug|Release) config=$1; shift;; esac
bin="$here/bin/$config/net48"
[ -f "$bin/Sudoku.exe" ] || { echo "build first: dotnet build Sudoku.slnx (no $bin/Sudoku.exe)" >&2; exit 1; }
[ -f "$bin/liblowmem.so" ] || { echo "the Win32 stand-in is missing in $bin: make -C stubs/win32 OUT=$bin" >&2; exit 1; }
export LD_LIBRARY_PATH="$bin${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
export LD_PRELOAD="$bin/liblowmem.so${LD_PRELOAD:+:$LD_PRELOAD}"
exec mono "$bin/Sudoku.exe" "$@"
