#!/usr/bin/env bash
# Starts what the tests and the example need: MariaDB (installed from Debian's packages where it
# is missing) with the project's database and db/schema.sql loaded anew, and the SQL Server
# stand-in (stubs/SqlServer) on 127.0.0.1:14330, the address the App.config files name.
set -euo pipefail
cd "$(dirname "$0")/.."
PORT=14330
SOCKET=/run/mysqld/mysqld.sock

if ! command -v mariadbd >/dev/null; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server
fi
if ! mariadb-admin ping --silent 2>/dev/null; then
  service mariadb start
fi

mariadb <<'SQL'
DROP DATABASE IF EXISTS dravonex;
CREATE DATABASE dravonex CHARACTER SET utf8mb4;
DROP USER IF EXISTS 'dravonex'@'localhost';
CREATE USER 'dravonex'@'localhost' IDENTIFIED BY 'dravonex';
GRANT ALL ON dravonex.* TO 'dravonex'@'localhost';
SQL
mariadb dravonex < db/schema.sql

listening() { (exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null; }
if ! listening; then
  # Its own output folder, so that a build of the solution never overwrites the running copy.
  dotnet build stubs/SqlServer -o stubs/SqlServer/bin/run -v q -nologo
  nohup dotnet stubs/SqlServer/bin/run/SqlServer.dll "$PORT" \
    "Server=$SOCKET;Protocol=Unix;User ID=dravonex;Password=dravonex;Database=dravonex;TreatTinyAsBoolean=false" \
    > stubs/SqlServer/bin/run/SqlServer.log 2>&1 &
  for _ in $(seq 1 60); do listening && break; sleep 0.5; done
  listening || { cat stubs/SqlServer/bin/run/SqlServer.log; exit 1; }
fi
echo "MariaDB and the SQL Server stand-in are ready on 127.0.0.1:$PORT"
