#!/bin/bash
# Builds the site, starts a copy of it on port 8090 against a fresh database, runs the tests and stops it.
set -e
cd "$(dirname "$0")/.."
dotnet build src/Plataforma.csproj -nologo -v q
export RUN=$(realpath -m run-test) PORT=8090 DB=plataforma_test
bash conf/stop.sh
rm -rf "$RUN" && mkdir -p "$RUN" && cp -r src "$RUN/site" && rm -rf "$RUN/site/obj"
sed -i "s#Database=plataforma;#Database=$DB;#" "$RUN/site/Web.config"
pg_ctlcluster 15 main start 2>/dev/null || true
until pg_isready -h 127.0.0.1 -q; do sleep 1; done
su postgres -c "psql -qc 'DROP DATABASE IF EXISTS $DB WITH (FORCE)'"
trap 'bash conf/stop.sh' EXIT
SITE="$RUN/site" bash conf/start.sh
PLATAFORMA_URL="http://127.0.0.1:$PORT" PLATAFORMA_SITE="$RUN/site" dotnet test tests/Plataforma.Tests.csproj -nologo
