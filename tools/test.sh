#!/usr/bin/env bash
# 构建并测试：安装 Mono 与 MariaDB（缺少时），启动 127.0.0.1 上的 MariaDB，建库建用户（与 tests/CM.Tests/App.config 一致），载入 src/schema.sql，再运行 dotnet test。
# 以 root 在 Debian 上运行。
set -euo pipefail
cd "$(dirname "$0")/.."

if ! command -v mono >/dev/null || ! command -v mariadbd >/dev/null; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete mariadb-server
fi

# 代码的 SQL 像 Oracle 一样不分表名、别名的大小写：MariaDB 须以 lower_case_table_names=1 运行
if [ "$(mariadb -Nse 'select @@lower_case_table_names' 2>/dev/null)" != 1 ]; then
    mariadb-admin shutdown 2>/dev/null || true
    mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
    (mariadbd --user=mysql --bind-address=127.0.0.1 --lower-case-table-names=1 >/tmp/mariadbd.log 2>&1 &)
    for i in $(seq 60); do mariadb-admin ping --silent 2>/dev/null && break; sleep 1; done
fi

mariadb -e "DROP DATABASE IF EXISTS cm; CREATE DATABASE cm CHARACTER SET utf8mb4;
    CREATE USER IF NOT EXISTS 'cm'@'127.0.0.1' IDENTIFIED BY 'cm';
    GRANT ALL ON cm.* TO 'cm'@'127.0.0.1';"
mariadb cm < src/schema.sql

dotnet test CM.slnx
