#!/usr/bin/env bash
# Starts a MariaDB server of the project's own (data directory and port of its own),
# then drops and creates the databases that stand for the SQL Server schemas
# (dbo, Loan, System, Info, Cash, Pos, Phone) and loads every db/*.sql file in name order.
# If a server already answers on the port, only the databases are (re)loaded.
#
# Environment (same names the SqlClient stand-in reads):
#   SAM_DB_HOST      address the server answers on   (default 127.0.0.1)
#   SAM_DB_PORT      TCP port                         (default 3307)
#   SAM_DB_USER      account the program uses         (default root)
#   SAM_DB_PASSWORD  its password                     (default empty)
#   SAM_DB_DATADIR   data directory                   (default <repo>/.db)
set -euo pipefail

ROOT="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
HOST="${SAM_DB_HOST:-127.0.0.1}"
PORT="${SAM_DB_PORT:-3307}"
USER_NAME="${SAM_DB_USER:-root}"
PASSWORD="${SAM_DB_PASSWORD:-}"
DATADIR="${SAM_DB_DATADIR:-$ROOT/.db}"
SOCKET="$DATADIR/mariadb.sock"

MARIADBD="$(command -v mariadbd || command -v mysqld || echo /usr/sbin/mariadbd)"
INSTALL_DB="$(command -v mariadb-install-db || command -v mysql_install_db)"
CLIENT="$(command -v mariadb || command -v mysql)"

# Options shared by the data-directory initialisation and the server.
SERVER_OPTS=(
  --no-defaults
  --user=root
  --datadir="$DATADIR"
  --lower-case-table-names=1            # SQL Server names are case-insensitive
  --character-set-server=utf8mb4
  --collation-server=utf8mb4_general_ci
)

tcp_client() {
  MYSQL_PWD="$PASSWORD" "$CLIENT" --no-defaults --protocol=tcp -h "$HOST" -P "$PORT" -u "$USER_NAME" "$@"
}

answers() { tcp_client -N -e 'SELECT 1' >/dev/null 2>&1; }

if answers; then
  echo "MariaDB already answers on $HOST:$PORT"
else
  mkdir -p "$DATADIR"
  if [ ! -d "$DATADIR/mysql" ]; then
    echo "Initialising $DATADIR"
    "$INSTALL_DB" "${SERVER_OPTS[@]}" --auth-root-authentication-method=normal \
      --skip-test-db >"$DATADIR/install.log" 2>&1 \
      || { cat "$DATADIR/install.log"; exit 1; }
  fi
  echo "Starting MariaDB on port $PORT ($DATADIR)"
  setsid "$MARIADBD" "${SERVER_OPTS[@]}" \
    --port="$PORT" --bind-address=127.0.0.1 --socket="$SOCKET" \
    --pid-file="$DATADIR/mariadb.pid" --log-error="$DATADIR/mariadb.err" \
    --skip-name-resolve --secure-file-priv="" --max-allowed-packet=256M \
    </dev/null >/dev/null 2>&1 &

  for _ in $(seq 1 60); do
    if "$CLIENT" --no-defaults -S "$SOCKET" -u root -N -e 'SELECT 1' >/dev/null 2>&1; then break; fi
    sleep 0.5
  done
  "$CLIENT" --no-defaults -S "$SOCKET" -u root -N -e 'SELECT 1' >/dev/null \
    || { tail -n 30 "$DATADIR/mariadb.err"; exit 1; }

  # The program connects over TCP as SAM_DB_USER / SAM_DB_PASSWORD.
  pw="${PASSWORD//\'/\'\'}"
  for h in 127.0.0.1 ::1 localhost; do
    "$CLIENT" --no-defaults -S "$SOCKET" -u root -e "
      CREATE USER IF NOT EXISTS '$USER_NAME'@'$h';
      ALTER USER '$USER_NAME'@'$h' IDENTIFIED BY '$pw';
      GRANT ALL PRIVILEGES ON *.* TO '$USER_NAME'@'$h' WITH GRANT OPTION;"
  done
  answers || { echo "MariaDB does not answer on $HOST:$PORT as $USER_NAME" >&2; exit 1; }
fi

echo "Creating databases"
tcp_client -e "
  DROP DATABASE IF EXISTS \`dbo\`;    CREATE DATABASE \`dbo\`;
  DROP DATABASE IF EXISTS \`Loan\`;   CREATE DATABASE \`Loan\`;
  DROP DATABASE IF EXISTS \`System\`; CREATE DATABASE \`System\`;
  DROP DATABASE IF EXISTS \`Info\`;   CREATE DATABASE \`Info\`;
  DROP DATABASE IF EXISTS \`Cash\`;   CREATE DATABASE \`Cash\`;
  DROP DATABASE IF EXISTS \`Pos\`;    CREATE DATABASE \`Pos\`;
  DROP DATABASE IF EXISTS \`Phone\`;  CREATE DATABASE \`Phone\`;"

# Each file is loaded with the server's default sql_mode, database dbo selected;
# a file may change either itself (SET sql_mode=..., USE ...).
shopt -s nullglob
LC_COLLATE=C
for f in "$ROOT"/db/*.sql; do
  echo "Loading ${f#"$ROOT"/}"
  tcp_client --default-character-set=utf8mb4 dbo <"$f"
done
echo "MariaDB ready on $HOST:$PORT"
