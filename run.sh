#!/usr/bin/env bash
# SGCDigital on this machine.
#   ./run.sh install   installs what the machine lacks (Debian packages)
#   ./run.sh start     builds, loads the database if it is new, starts the mail stand-in,
#                      the site's FastCGI host and nginx: http://127.0.0.1:8091/Login.aspx
#   ./run.sh test      starts the site as above, then runs the tests against it
#   ./run.sh stop      stops the mail stand-in, the FastCGI host and nginx
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$PWD
RUN=/tmp/sgcdigital   # pid files, logs, nginx's temp files and the mail folder (mail/new)
export MONO_IOMAP=all

stop() {
    for pid in "$RUN"/*.pid; do
        [ -f "$pid" ] && kill "$(cat "$pid")" 2>/dev/null || true
        rm -f "$pid"
    done
}

start() {
    stop
    mkdir -p "$RUN"
    pg_ctlcluster 15 main start 2>/dev/null || true
    if ! su postgres -c "psql -tAc \"select 1 from pg_database where datname = 'sgcdigital'\"" | grep -q 1; then
        su postgres -c "psql -q -c \"create role sgcdigital login password 'sgcdigital'\"" 2>/dev/null || true
        su postgres -c "createdb -O sgcdigital sgcdigital"
        PGPASSWORD=sgcdigital psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U sgcdigital sgcdigital -f db/schema.sql -f db/data.sql
    fi
    dotnet build -nologo -v q src/SGCDigital.csproj
    /usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:2525 -c aiosmtpd.handlers.Mailbox "$RUN/mail" </dev/null >"$RUN/mail.log" 2>&1 &
    echo $! >"$RUN/mail.pid"
    fastcgi-mono-server4 /applications=/:"$ROOT/src/" /socket=tcp:127.0.0.1:9000 </dev/null >"$RUN/fastcgi.log" 2>&1 &
    echo $! >"$RUN/fastcgi.pid"
    cat >"$RUN/nginx.conf" <<CONF
daemon off;
pid $RUN/nginx.pid;
error_log $RUN/nginx.log;
events {}
http {
    access_log off;
    client_body_temp_path $RUN/body;
    fastcgi_temp_path $RUN/fastcgi;
    proxy_temp_path $RUN/proxy;
    uwsgi_temp_path $RUN/uwsgi;
    scgi_temp_path $RUN/scgi;
    server {
        listen 127.0.0.1:8091;
        root $ROOT/src;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_pass 127.0.0.1:9000;
        }
    }
}
CONF
    nginx -c "$RUN/nginx.conf" </dev/null >/dev/null 2>&1 &
    for _ in $(seq 120); do
        curl -sf -o /dev/null http://127.0.0.1:8091/Login.aspx && { echo "SGCDigital: http://127.0.0.1:8091/Login.aspx"; return; }
        sleep 1
    done
    echo "the site did not answer; see $RUN/fastcgi.log" >&2
    exit 1
}

case "${1:-}" in
    install)
        apt-get update
        DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete mono-fastcgi-server4 nginx python3-aiosmtpd postgresql curl ;;
    start) start ;;
    test) start; dotnet test tests ;;
    stop) stop ;;
    *) sed -n '2,7p' "$0"; exit 2 ;;
esac
