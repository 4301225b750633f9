#!/usr/bin/env bash
# Stand-in for the IMS data service and message switchboard servers: a private PostgreSQL cluster
# on 127.0.0.1 (the port of src/App.config), whose database "ims" is created from
# src/Database/IMS.sql when new. "stubs/db.sh" starts it, "stubs/db.sh stop" stops it.
set -e
top=$(cd "$(dirname "$0")/.." && pwd)
bin=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -n 1)
port=$(grep -o 'Port=[0-9]*' "$top/src/App.config" | head -n 1 | cut -d= -f2)
data=${IMS_PGDATA:-/tmp/ims-pgdata}
as_owner() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }

if [ "$1" = stop ]; then
    as_owner "$bin/pg_ctl" -D "$data" -m fast stop
    exit
fi
if [ ! -f "$data/PG_VERSION" ]; then
    mkdir -p "$data"
    [ "$(id -u)" = 0 ] && chown postgres "$data"
    as_owner "$bin/initdb" -D "$data" -A trust -U postgres >/dev/null
fi
as_owner "$bin/pg_ctl" -D "$data" status >/dev/null 2>&1 ||
    as_owner "$bin/pg_ctl" -D "$data" -l "$data/server.log" -w \
        -o "-p $port -k /tmp -c listen_addresses=127.0.0.1" start
if ! psql -h 127.0.0.1 -p "$port" -U postgres -lqt | cut -d'|' -f1 | grep -qw ims; then
    psql -h 127.0.0.1 -p "$port" -U postgres -q -c "CREATE DATABASE ims"
    psql -h 127.0.0.1 -p "$port" -U postgres -q -v ON_ERROR_STOP=1 -d ims -f "$top/src/Database/IMS.sql"
fi
