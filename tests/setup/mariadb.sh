#!/usr/bin/env bash
# Starts a local MariaDB for the MySQL list kind (DataSourceMySQL, reached through ODBC), creates the
# test database minevan_test with user minevan/minevan, and registers the MariaDB ODBC driver under
# the driver names the code asks for. Idempotent.
set -e
drv=$(ls /usr/lib/*/odbc/libmaodbc.so | head -1)
for name in "MySQL ODBC 3.51 Driver" "MySQL ODBC 5.1 Driver"; do
    grep -qF "[$name]" /etc/odbcinst.ini 2>/dev/null || printf '[%s]\nDriver=%s\nThreading=0\n\n' "$name" "$drv" >> /etc/odbcinst.ini
done
mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
[ -d /var/lib/mysql/mysql ] || mariadb-install-db --user=mysql --datadir=/var/lib/mysql >/dev/null
if ! mariadb-admin ping --silent >/dev/null 2>&1; then
    (setsid mysqld_safe --user=mysql --bind-address=127.0.0.1 </dev/null >/dev/null 2>&1 &)
    for i in $(seq 60); do mariadb-admin ping --silent >/dev/null 2>&1 && break; sleep 1; done
fi
mariadb -e "CREATE DATABASE IF NOT EXISTS minevan_test;
CREATE USER IF NOT EXISTS 'minevan'@'localhost' IDENTIFIED BY 'minevan';
CREATE USER IF NOT EXISTS 'minevan'@'127.0.0.1' IDENTIFIED BY 'minevan';
GRANT ALL ON minevan_test.* TO 'minevan'@'localhost';
GRANT ALL ON minevan_test.* TO 'minevan'@'127.0.0.1';"
