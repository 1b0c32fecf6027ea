#!/usr/bin/env bash
# Installs what the service needs (Mono, MariaDB), starts MariaDB, creates the database and user that
# src/DA.xml names, loads the schemas (the service's and the workflow-engine stand-in's) and builds.
set -euo pipefail
cd "$(dirname "$0")"
if ! command -v mono-service >/dev/null || ! command -v mariadb >/dev/null; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mono-devel mono-4.0-service mariadb-server
fi
mariadb-admin ping >/dev/null 2>&1 || service mariadb start
da() { sed -n "s:.*<$1>\(.*\)</$1>.*:\1:p" src/DA.xml; }
mariadb -e "CREATE DATABASE IF NOT EXISTS $(da DataBase);
CREATE USER IF NOT EXISTS '$(da Uid)'@'localhost' IDENTIFIED BY '$(da Pwd)';
GRANT ALL ON $(da DataBase).* TO '$(da Uid)'@'localhost';"
cat src/Schema.sql stubs/WorkflowEngine.sql | mariadb "$(da DataBase)"
dotnet build src
