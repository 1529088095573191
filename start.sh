#!/usr/bin/env bash
# Starts the fax web application with its stand-ins, all on this machine:
#   the site at http://127.0.0.1:$PORT/ (nginx in front of fastcgi-mono-server4 on $FCGI_PORT).
# Run from anywhere; it stops what an earlier start left running first.
set -euo pipefail
cd "$(dirname "$0")"
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9000}
mkdir -p run/outbox
./stop.sh >/dev/null 2>&1 || true

# The WelsaRix database: PostgreSQL (Debian's cluster) loaded with stubs/welsarix.sql, and the
# TDS stand-in in front of it.
cluster=$(pg_lsclusters -h | awk 'NR==1 {print $1, $2}')
pg_ctlcluster $cluster start >/dev/null 2>&1 || true
runuser -u postgres -- psql -X -q -c "DO 'BEGIN CREATE ROLE root SUPERUSER LOGIN; EXCEPTION WHEN duplicate_object THEN NULL; END'"
psql -X -q -d postgres -tc "SELECT 1 FROM pg_database WHERE datname = 'welsarix'" | grep -q 1 || createdb welsarix
PGOPTIONS="-c client_min_messages=warning" psql -X -q -d welsarix -v ON_ERROR_STOP=1 -f stubs/welsarix.sql
nohup python3 stubs/tds_server.py 1433 welsarix > run/tds.log 2>&1 &
echo $! > run/tds.pid

# The Exchange server's mailbox contacts.
nohup python3 stubs/exchange_server.py 8092 > run/exchange.log 2>&1 &
echo $! > run/exchange.pid

# The WelsaRix dispatcher, recording each message it is sent in run/outbox.
nohup python3 stubs/dispatcher_server.py 8091 run/outbox > run/dispatcher.log 2>&1 &
echo $! > run/dispatcher.pid

# The device's SNMP agent with its job tables.
snmpd -C -c stubs/snmpd.conf -Lf run/snmpd.log -p "$PWD/run/snmpd.pid"

# The site, hosted by Mono (paths are joined with '\' and pages reached by lower-case names).
export MONO_IOMAP=all
nohup fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:"$FCGI_PORT" \
    /logfile="$PWD/run/fastcgi.log" /loglevels=Standard > run/fastcgi.out 2>&1 &
echo $! > run/fastcgi.pid
sed -e "s|@PORT@|$PORT|" -e "s|@FCGI_PORT@|$FCGI_PORT|" -e "s|@SITE@|$PWD/src|" host/nginx.conf > run/nginx.conf
nginx -p "$PWD/run/" -c "$PWD/run/nginx.conf"

for i in $(seq 1 60); do
    curl -sf -o /dev/null "http://127.0.0.1:$PORT/Default.aspx" && break
    sleep 1
done
echo "Fax web application: http://127.0.0.1:$PORT/Default.aspx"
