#!/usr/bin/env bash
# Builds the whole solution and runs the tests. Starts a private MariaDB (127.0.0.1, lower_case_table_names=1,
# data in a temporary folder) when none answers on $DB_PORT, and stops the server it started.
set -euo pipefail
cd "$(dirname "$0")"
export DB_PORT="${DB_PORT:-3306}"
started=""
if ! mariadb-admin --protocol=tcp -h 127.0.0.1 -P "$DB_PORT" -u root ping >/dev/null 2>&1; then
  data=$(mktemp -d /tmp/apartmentfee-db.XXXXXX)
  mariadb-install-db --no-defaults --user=root --datadir="$data" --auth-root-authentication-method=normal >"$data.log" 2>&1
  mariadbd --no-defaults --user=root --datadir="$data" --bind-address=127.0.0.1 --port="$DB_PORT" \
    --socket="$data/mysqld.sock" --lower_case_table_names=1 --character-set-server=utf8mb4 >>"$data.log" 2>&1 &
  started=$!
  trap 'kill "$started"; wait "$started" 2>/dev/null; rm -rf "$data" "$data.log"' EXIT
  for _ in $(seq 60); do
    mariadb-admin --protocol=tcp -h 127.0.0.1 -P "$DB_PORT" -u root ping >/dev/null 2>&1 && break
    sleep 1
  done
fi
dotnet build Enterprise.sln -v q -nologo
dotnet test tests/Tests.csproj --no-build -v q -nologo --logger "console;verbosity=normal"
