#!/usr/bin/env bash
# Stops what start.sh started.
cd "$(dirname "$0")"
[ -f run/nginx.pid ] && nginx -p "$PWD/run/" -c "$PWD/run/nginx.conf" -s stop
for f in run/*.pid; do
    [ -f "$f" ] && kill "$(cat "$f")" 2>/dev/null
    rm -f "$f"
done
exit 0
