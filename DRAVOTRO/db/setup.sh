#!/usr/bin/env bash
# Starts the local PostgreSQL server (the stand-in for SQL Server), creates the role dravotro and
# the databases dravotro (schema.sql with its seed rows) and dravotro_try (the trial list that the
# connection dialog offers). Databases that exist are kept; --reset drops and recreates them.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
if ! command -v pg_ctlcluster >/dev/null; then
  apt-get install -y -qq postgresql >/dev/null
fi
if [ -z "$(pg_lsclusters -h)" ]; then
  pg_createcluster 15 main >/dev/null
fi
read -r ver name _ <<<"$(pg_lsclusters -h | head -n 1)"
pg_ctlcluster "$ver" "$name" start 2>/dev/null || true
for i in $(seq 1 30); do pg_isready -q -h 127.0.0.1 && break; sleep 1; done
psql_() { runuser -u postgres -- psql -v ON_ERROR_STOP=1 -q "$@"; }
psql_ -c "do \$\$ begin if not exists (select from pg_roles where rolname='dravotro') then create role dravotro login password 'dravotro'; end if; end \$\$"
conn="Host=127.0.0.1;Port=5432;Database=dravotro;Username=dravotro;Password=dravotro"
for db in dravotro dravotro_try; do
  [ "${1:-}" = "--reset" ] && psql_ -c "drop database if exists $db with (force)"
  if [ -z "$(psql_ -tAc "select 1 from pg_database where datname='$db'")" ]; then
    psql_ -c "create database $db owner dravotro"
    if [ $db = dravotro ]; then
      PGPASSWORD=dravotro psql -v ON_ERROR_STOP=1 -q -h 127.0.0.1 -U dravotro -d $db -f "$here/schema.sql"
    else
      PGPASSWORD=dravotro psql -v ON_ERROR_STOP=1 -q -h 127.0.0.1 -U dravotro -d $db -c "create table x_try (try_id serial primary key, try_name varchar(100), try_conn varchar(300), try_sort varchar(50)); insert into x_try (try_name, try_conn, try_sort) values ('本机演示数据库', '$conn', 'dravotro_cloud')"
    fi
  fi
done
echo "database ready: $conn"
