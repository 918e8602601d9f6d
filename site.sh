#!/usr/bin/env bash
# goodHelper: ./site.sh start | stop | test
set -euo pipefail
ROOT=$(cd "$(dirname "$0")" && pwd)
RUN=$ROOT/.run
WEB=$ROOT/src/goodHelper.Web
DB=goodhelper

build() {
    dotnet build "$ROOT/goodHelper.sln" -nologo -v q
}

wait_port() {
    for _ in $(seq 1 120); do
        (echo > "/dev/tcp/127.0.0.1/$1") 2>/dev/null && return 0
        sleep 1
    done
    echo "port $1 did not open" >&2
    return 1
}

start_db() {
    pg_ctlcluster 15 main start 2>/dev/null || pg_ctlcluster 15 main status >/dev/null
    if [ -z "$(runuser -u postgres -- psql -tAc "select 1 from pg_roles where rolname='$DB'")" ]; then
        runuser -u postgres -- psql -qc "create role $DB login password '$DB'"
    fi
    if [ -z "$(runuser -u postgres -- psql -tAc "select 1 from pg_database where datname='$DB'")" ]; then
        runuser -u postgres -- createdb -O $DB -E UTF8 -T template0 $DB
        PGPASSWORD=$DB psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U $DB -d $DB -f "$ROOT/src/goodHelper.DAL/goodHelper.sql"
    fi
}

start() {
    build
    mkdir -p "$RUN"
    start_db
    nohup dotnet "$ROOT/stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll" 1433 > "$RUN/sqlserver.log" 2>&1 &
    echo $! > "$RUN/sqlserver.pid"
    wait_port 1433
    nohup fastcgi-mono-server4 --applications=/:"$WEB" --socket=tcp:127.0.0.1:9000 > "$RUN/fastcgi.log" 2>&1 &
    echo $! > "$RUN/fastcgi.pid"
    wait_port 9000
    nginx -p "$ROOT/" -c "$ROOT/nginx.conf"
    wait_port 8080
    echo "goodHelper is running on http://127.0.0.1:8080/"
}

stop() {
    [ -f "$RUN/nginx.pid" ] && nginx -p "$ROOT/" -c "$ROOT/nginx.conf" -s stop 2>/dev/null || true
    for p in fastcgi sqlserver; do
        [ -f "$RUN/$p.pid" ] && kill "$(cat "$RUN/$p.pid")" 2>/dev/null || true
        rm -f "$RUN/$p.pid"
    done
    pg_ctlcluster 15 main stop 2>/dev/null || true
    echo "goodHelper stopped"
}

case "${1:-}" in
    start) start ;;
    stop) stop ;;
    test)
        trap stop EXIT
        start
        dotnet test "$ROOT/tests/goodHelper.Tests/goodHelper.Tests.csproj" -nologo
        ;;
    *) echo "usage: $0 start|stop|test" >&2; exit 2 ;;
esac
