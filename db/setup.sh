#!/usr/bin/env bash
# Installs MariaDB when it is missing, starts it, creates the database and its user as the settings
# name them (ProjectConnectionString), and loads the schema, the common procedures and the named ones.
# It can run again on a set-up machine: the tables and procedures are made anew.
set -euo pipefail
cd "$(dirname "$0")"

DB=project
DB_USER=project
DB_PASSWORD=project2026

if ! command -v mariadbd >/dev/null 2>&1; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mariadb-server mariadb-client >/dev/null
fi

if ! mariadb-admin ping >/dev/null 2>&1; then
    service mariadb start >/dev/null 2>&1 || (mariadbd-safe >/dev/null 2>&1 &)
    for _ in $(seq 1 60); do
        mariadb-admin ping >/dev/null 2>&1 && break
        sleep 1
    done
fi

mariadb <<SQL
CREATE DATABASE IF NOT EXISTS \`$DB\` CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS '$DB_USER'@'localhost' IDENTIFIED BY '$DB_PASSWORD';
CREATE USER IF NOT EXISTS '$DB_USER'@'127.0.0.1' IDENTIFIED BY '$DB_PASSWORD';
GRANT ALL ON \`$DB\`.* TO '$DB_USER'@'localhost';
GRANT ALL ON \`$DB\`.* TO '$DB_USER'@'127.0.0.1';
SQL

mariadb "$DB" < schema.sql
mariadb -N -r "$DB" < procedures.sql | mariadb "$DB"
mariadb "$DB" < custom.sql
echo "MariaDB database $DB is ready"
