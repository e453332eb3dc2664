#!/usr/bin/env bash
# Installs what the program and its tests need (Mono, Xvfb, unixODBC with the PostgreSQL, MariaDB
# and SQLite drivers, MariaDB, CUPS with a PDF printer, xdotool for the tests' keys and clicks),
# starts PostgreSQL and MariaDB on 127.0.0.1 and CUPS, and makes the test databases afresh: user
# esql (password esql), database esql_test, and the SQLite file tests/data/esql_test.db, each
# filled from tests/data.
set -euo pipefail
cd "$(dirname "$0")/.."

need=""
for p in mono-complete libgdiplus xvfb xauth unixodbc odbc-postgresql odbc-mariadb libsqliteodbc \
         mariadb-server postgresql sqlite3 cups printer-driver-cups-pdf poppler-utils xdotool; do
    dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null
fi

# PostgreSQL (pg_ctlcluster runs the server as the postgres user)
pg_lsclusters -h | grep -q '^15 *main' || pg_createcluster 15 main >/dev/null
if ! pgrep -x postgres >/dev/null; then
    rm -f /var/lib/postgresql/15/main/postmaster.pid /var/run/postgresql/.s.PGSQL.5432.lock
    pg_ctlcluster 15 main start
fi
for i in $(seq 60); do pg_isready -q -h 127.0.0.1 && break; sleep 1; done
su postgres -c "psql -q -v ON_ERROR_STOP=1" <<'SQL'
DROP DATABASE IF EXISTS esql_test WITH (FORCE);
DO $$ BEGIN IF NOT EXISTS (SELECT 1 FROM pg_roles WHERE rolname = 'esql') THEN CREATE ROLE esql LOGIN PASSWORD 'esql'; END IF; END $$;
CREATE DATABASE esql_test OWNER esql;
SQL
PGPASSWORD=esql psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U esql esql_test -f tests/data/postgres.sql >/dev/null

# MariaDB (mysqld_safe runs the server as the mysql user)
install -d -m 755 -o mysql -g root /run/mysqld
if ! mariadb-admin --protocol=socket ping >/dev/null 2>&1; then
    if ! pgrep -x mariadbd >/dev/null && ! pgrep -x mysqld >/dev/null; then
        rm -f /run/mysqld/mysqld.pid /run/mysqld/mysqld.sock
    fi
    setsid /usr/bin/mysqld_safe --user=mysql --bind-address=127.0.0.1 </dev/null >/dev/null 2>&1 &
    for i in $(seq 60); do mariadb-admin --protocol=socket ping >/dev/null 2>&1 && break; sleep 1; done
fi
mariadb --protocol=socket <<'SQL'
DROP DATABASE IF EXISTS esql_test;
CREATE DATABASE esql_test;
CREATE USER IF NOT EXISTS 'esql'@'127.0.0.1' IDENTIFIED BY 'esql';
CREATE USER IF NOT EXISTS 'esql'@'localhost' IDENTIFIED BY 'esql';
GRANT ALL ON esql_test.* TO 'esql'@'127.0.0.1';
GRANT ALL ON esql_test.* TO 'esql'@'localhost';
-- Another database the user sees, with a table of the same name: the program lists the
-- connected database's objects only.
DROP DATABASE IF EXISTS esql_other;
CREATE DATABASE esql_other;
CREATE TABLE esql_other.customer (id int PRIMARY KEY, other_col int);
CREATE VIEW esql_other.other_view AS SELECT 1 AS x;
GRANT ALL ON esql_other.* TO 'esql'@'127.0.0.1';
GRANT ALL ON esql_other.* TO 'esql'@'localhost';
SQL
mariadb --protocol=tcp -h 127.0.0.1 -u esql -pesql esql_test < tests/data/mariadb.sql

# The printer: CUPS with a PDF queue, the default; printed pages land in ~/PDF.
pgrep -x cupsd >/dev/null || setsid cupsd </dev/null >/dev/null 2>&1
for i in $(seq 30); do lpstat -r >/dev/null 2>&1 && break; sleep 1; done
lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd 2>/dev/null
lpadmin -d PDF

# SQLite
rm -f tests/data/esql_test.db
sqlite3 tests/data/esql_test.db < tests/data/sqlite.sql
