#!/usr/bin/env bash
# Starts or stops the services AlriLor uses, all on loopback: services.sh start|stop
# Ports and files match src/AlriLor.cfg. State lives in $ALRILOR_RUN (default /tmp/alrilor).
set -euo pipefail
ROOT=$(cd "$(dirname "$0")/.." && pwd)
RUN=${ALRILOR_RUN:-/tmp/alrilor}
PGBIN=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -1)
PGPORT=55432
MSPORT=51433
MYPORT=53306
REMOTEPORT=58100

pg() { runuser -u postgres -- "$@"; }

sqlite_file() {
    rm -f "$1"
    python3 -c "import sqlite3,sys; c=sqlite3.connect(sys.argv[1]); [c.executescript(open(f).read()) for f in sys.argv[2:]]; c.commit()" "$@"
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
    for f in insidebank.sql insidebank_pg.sql insidebank_data.sql; do
        PGPASSWORD=alrilor psql -q -h 127.0.0.1 -p $PGPORT -U alrilor -d insidebank -v ON_ERROR_STOP=1 -f "$ROOT/db/$f" >/dev/null
    done

    # MariaDB: the ERP database, reached through the ODBC DSN ERPDB ($ODBCINI)
    if [ ! -d "$RUN/mysql" ]; then
        install -d -o mysql "$RUN/mysql"
        mariadb-install-db --user=mysql --datadir="$RUN/mysql" --auth-root-authentication-method=normal >/dev/null
    fi
    if ! mariadb-admin -S "$RUN/mysql.sock" -u root ping >/dev/null 2>&1; then
        nohup mariadbd --user=mysql --datadir="$RUN/mysql" --port=$MYPORT --bind-address=127.0.0.1 --skip-name-resolve \
            --socket="$RUN/mysql.sock" --pid-file="$RUN/mysql.pid" --log-error="$RUN/mysql.log" >/dev/null 2>&1 &
        wait_port $MYPORT
    fi
    mariadb -S "$RUN/mysql.sock" -u root <<SQL
DROP DATABASE IF EXISTS erp;
CREATE DATABASE erp CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'erp'@'%' IDENTIFIED BY 'erp1234';
GRANT ALL ON erp.* TO 'erp'@'%';
SQL
    mariadb -S "$RUN/mysql.sock" -u root erp <"$ROOT/db/erp.sql"
    cat >"$RUN/odbc.ini" <<INI
[ERPDB]
Description=ERP database (MariaDB)
Driver=$(dpkg -L odbc-mariadb | grep 'libmaodbc.so$')
Server=127.0.0.1
Port=$MYPORT
Database=erp
CharSet=utf8mb4
INI
    export ODBCINI="$RUN/odbc.ini"

    # SQLite file, and the SQLite file behind the SQL Server stand-in
    sqlite_file "$RUN/AlriLor.db" "$ROOT/db/sqlite.sql"
    sqlite_file "$RUN/mssql.db" "$ROOT/db/insidebank.sql" "$ROOT/db/insidebank_data.sql"

    # SQL Server stand-in (stubs/mssql_stub.py): TDS on loopback
    stop_pid mssql
    nohup python3 "$ROOT/stubs/mssql_stub.py" --port $MSPORT --db "$RUN/mssql.db" >"$RUN/mssql.log" 2>&1 &
    echo $! >"$RUN/mssql.pid"
    wait_port $MSPORT

    # Remote database stand-in (stubs/RemoteDatabase): .NET Remoting on loopback, ODBC behind it
    stop_pid remote
    dotnet build "$ROOT/stubs/RemoteDatabase/RemoteDatabase.csproj" -c Release -o "$RUN/remote" -nologo -v q >/dev/null
    nohup mono "$RUN/remote/RENSANEX.Database.Management.exe" $REMOTEPORT >"$RUN/remote.log" 2>&1 &
    echo $! >"$RUN/remote.pid"
    wait_port $REMOTEPORT
    echo "services started ($RUN)"
}

stop() {
    stop_pid mssql
    stop_pid remote
    [ -S "$RUN/mysql.sock" ] && mariadb-admin -S "$RUN/mysql.sock" -u root shutdown >/dev/null 2>&1 || true
    [ -d "$RUN/pg" ] && pg "$PGBIN/pg_ctl" stop -D "$RUN/pg" -m fast >/dev/null 2>&1 || true
    echo "services stopped"
}

case "${1:-}" in
    start) start ;;
    stop) stop ;;
    *) echo "usage: $0 start|stop" >&2; exit 2 ;;
esac
