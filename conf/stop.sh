#!/bin/bash
# Stops what start.sh started in RUN (run/).
RUN=$(realpath -m "${RUN:-$(dirname "$0")/../run}")
[ -f "$RUN/nginx.pid" ] && kill "$(cat "$RUN/nginx.pid")" 2>/dev/null
[ -f "$RUN/mono.pid" ] && kill "$(cat "$RUN/mono.pid")" 2>/dev/null
rm -f "$RUN/nginx.pid" "$RUN/mono.pid"
