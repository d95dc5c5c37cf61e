#!/usr/bin/env bash
# Launcher for the device stand-in: runs CMD... against stubs/gprs_device.py on /dev/ttyUSB0.
# Builds stubs/ptyserial.so when missing, then, in a mount namespace of its own with /dev/null
# bound over every /dev/ttyS* (this machine's console, which Find must never probe), starts the
# device, waits for its link and runs CMD with the library preloaded. The device stops with CMD.
set -e
here=$(cd "$(dirname "$0")" && pwd)
if [ -z "$GPRS_DEVICE_NS" ]; then
    [ -f "$here/ptyserial.so" ] || gcc -shared -fPIC -O2 -o "$here/ptyserial.so" "$here/ptyserial.c" -ldl
    GPRS_DEVICE_NS=1 exec unshare -m --propagation private bash "$0" "$@"
fi
for tty in /dev/ttyS*; do
    if [ -e "$tty" ]; then mount --bind /dev/null "$tty"; fi
done
link=/dev/ttyUSB0
python3 "$here/gprs_device.py" "$link" &
device=$!
trap 'kill $device 2>/dev/null; wait $device 2>/dev/null || true' EXIT
for i in $(seq 100); do
    if [ -L "$link" ]; then break; fi
    sleep 0.1
done
LD_PRELOAD="$here/ptyserial.so" "$@"
