#!/usr/bin/env bash
# Starts or stops the services AlriLor uses, all on loopback: services.sh start|stop
# Ports and files match src/AlriLor.cfg. State lives in $ALRILOR_RUN (default /tmp/alrilor).
set -euo pipefail
ROOT=$(cd "$(dirname "$0")/.." && pwd)
RUN=${ALRILOR_RUN:-/tmp/alrilor}
PGBIN=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -1)
PGPORT=55432
MSPORT=51433

pg() { runuser -u postgres -- "$@"; }

sqlite_file() {
    rm -f "$1"
    python3 -c "import sqlite3,sys; c=sqlite3.connect(sys.argv[1]); c.executescript(open(sys.argv[2]).read()); c.commit()" "$1" "$2"
    chmod 666 "$1"
}

stop_pid() {
    [ -f "$RUN/$1.pid" ] && kill "$(cat "$RUN/$1.pid")" 2>/dev/null || true
    rm -f "$RUN/$1.pid"
}

wait_port() {
    for _ in $(seq 50); do
        (echo >/dev/tcp/127.0.0.1/$1) 2>/dev/null && return 0
        sleep 0.2
    done
    echo "port $1 did not open" >&2
    return 1
}

start() {
    mkdir -p "$RUN"
    chmod 777 "$RUN"

    # PostgreSQL: the InsideBank database, schema from db/
    if [ ! -d "$RUN/pg" ]; then
        install -d -o postgres "$RUN/pg"
        pg "$PGBIN/initdb" -D "$RUN/pg" -A trust -U postgres -E UTF8 --locale=C.UTF-8 >/dev/null
    fi
    pg "$PGBIN/pg_ctl" status -D "$RUN/pg" >/dev/null 2>&1 ||
        pg "$PGBIN/pg_ctl" start -w -D "$RUN/pg" -l "$RUN/pg.log" \
            -o "-p $PGPORT -k $RUN -c listen_addresses=127.0.0.1" >/dev/null
    psql -q -h 127.0.0.1 -p $PGPORT -U postgres -v ON_ERROR_STOP=1 <<SQL >/dev/null
SET client_min_messages=warning;
DROP DATABASE IF EXISTS insidebank;
DROP ROLE IF EXISTS alrilor;
CREATE ROLE alrilor LOGIN PASSWORD 'alrilor';
CREATE DATABASE insidebank OWNER alrilor;
SQL
    PGPASSWORD=alrilor psql -q -h 127.0.0.1 -p $PGPORT -U alrilor -d insidebank -v ON_ERROR_STOP=1 -f "$ROOT/db/insidebank.sql" >/dev/null

    # SQLite file, and the SQLite file behind the SQL Server stand-in
    sqlite_file "$RUN/AlriLor.db" "$ROOT/db/sqlite.sql"
    sqlite_file "$RUN/mssql.db" "$ROOT/db/mssql.sql"

    # SQL Server stand-in (stubs/mssql_stub.py): TDS on loopback
    stop_pid mssql
    nohup python3 "$ROOT/stubs/mssql_stub.py" --port $MSPORT --db "$RUN/mssql.db" >"$RUN/mssql.log" 2>&1 &
    echo $! >"$RUN/mssql.pid"
    wait_port $MSPORT
    echo "services started ($RUN)"
}

stop() {
    stop_pid mssql
    [ -d "$RUN/pg" ] && pg "$PGBIN/pg_ctl" stop -D "$RUN/pg" -m fast >/dev/null 2>&1 || true
    echo "services stopped"
}

case "${1:-}" in
    start) start ;;
    stop) stop ;;
    *) echo "usage: $0 start|stop" >&2; exit 2 ;;
esac
