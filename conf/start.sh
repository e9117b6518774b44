#!/bin/bash
# Starts the site at http://127.0.0.1:$PORT/ : PostgreSQL, the Mono FastCGI server and nginx.
# PORT (8080), SITE (the built src/ folder), DB (plataforma) and RUN (run folder) may be set.
set -e
cd "$(dirname "$0")/.."
PORT=${PORT:-8080}
SITE=$(realpath "${SITE:-src}")
DB=${DB:-plataforma}
RUN=$(realpath -m "${RUN:-run}")
FCGI=$((PORT + 1000))
mkdir -p "$RUN"

pg_ctlcluster 15 main start 2>/dev/null || true
until pg_isready -h 127.0.0.1 -q; do sleep 1; done
su postgres -c "psql -tAc \"SELECT 1 FROM pg_roles WHERE rolname='plataforma'\"" | grep -q 1 ||
    su postgres -c "psql -qc \"CREATE ROLE plataforma LOGIN PASSWORD 'plataforma'\""
su postgres -c "psql -tAc \"SELECT 1 FROM pg_database WHERE datname='$DB'\"" | grep -q 1 ||
    su postgres -c "psql -qc 'CREATE DATABASE $DB OWNER plataforma'"

MONO_IOMAP=all nohup fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:$FCGI \
    > "$RUN/mono.log" 2>&1 & echo $! > "$RUN/mono.pid"
sed "s#ROOT#$SITE#; s#PORT#$PORT#; s#FCGI#$FCGI#; s#RUN#$RUN#g" conf/nginx.conf > "$RUN/nginx.conf"
nginx -c "$RUN/nginx.conf"
for i in $(seq 120); do
    curl -sf -o /dev/null -m 60 "http://127.0.0.1:$PORT/" && { echo "site at http://127.0.0.1:$PORT/"; exit 0; }
    sleep 1
done
echo "site did not answer; see $RUN/mono.log" >&2; exit 1
