# Sourced by start.sh and tests/run.sh: prepares the stand-ins in stubs/ and the environment the program
# needs under Mono.
#  - builds the native stand-ins for the Windows DLLs and the pty serial helper (stubs/native);
#  - registers the Excel stand-in the way Excel's installer would (HKCR\Excel.Application\CurVer,
#    in Mono's registry), so that the program sees Excel 2010;
#  - MONO_IOMAP=all lets the program's backslash paths work;
#  - the report viewer stand-in (stubs/viewer) comes first on PATH.
STUBS_DIR=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
sh "$STUBS_DIR/native/build.sh" "$STUBS_DIR/native/out"
csharp -e 'Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(@"Excel.Application\CurVer").SetValue("", "Excel.Application.14");'
export MONO_IOMAP=all
export PATH="$STUBS_DIR/viewer:$PATH"
export LD_LIBRARY_PATH="$STUBS_DIR/native/out${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
export LD_PRELOAD="$STUBS_DIR/native/out/libptyserial.so $STUBS_DIR/native/out/libKernel32.so"
