#!/bin/bash
# Starts the private MariaDB of PELNODEX on 127.0.0.1:3307 (the address in Web/SqlMap.config),
# once, and loads the schema into the database "pelnodex" when the schema changed since it was
# last loaded, or always with --reset (the tests), which empties every table.
# PELNODEX_DB_DIR chooses the data folder (default /tmp/pelnodex-mariadb).
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
dir="${PELNODEX_DB_DIR:-/tmp/pelnodex-mariadb}"
sock="$dir/mysqld.sock"
client=(mariadb --no-defaults --socket="$sock" -uroot)
if ! "${client[@]}" -e "SELECT 1" >/dev/null 2>&1; then
  if [ ! -d "$dir/data/mysql" ]; then
    mkdir -p "$dir/data"
    mysql_install_db --no-defaults --datadir="$dir/data" --user="$(id -un)" --auth-root-authentication-method=socket >"$dir/install.log" 2>&1
  fi
  mariadbd --no-defaults --datadir="$dir/data" --socket="$sock" --port=3307 --bind-address=127.0.0.1 \
    --user="$(id -un)" --pid-file="$dir/mysqld.pid" --character-set-server=utf8mb4 \
    --log-error="$dir/error.log" >/dev/null 2>&1 &
  for _ in $(seq 60); do
    "${client[@]}" -e "SELECT 1" >/dev/null 2>&1 && break
    sleep 1
  done
fi
"${client[@]}" <<'SQL'
CREATE DATABASE IF NOT EXISTS pelnodex CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'pelnodex'@'127.0.0.1' IDENTIFIED BY 'pelnodex';
GRANT ALL ON pelnodex.* TO 'pelnodex'@'127.0.0.1';
SQL
schema="$root/PELNODEX.DAL/Schema/pelnodex.sql"
sum="$(sha1sum "$schema" | cut -d' ' -f1)"
if [ "${1:-}" = "--reset" ] || [ "$(cat "$dir/schema.sha1" 2>/dev/null)" != "$sum" ]; then
  "${client[@]}" pelnodex < "$schema"
  echo "$sum" >"$dir/schema.sha1"
fi
echo "MariaDB on 127.0.0.1:3307, database pelnodex"
