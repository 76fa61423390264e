#!/usr/bin/env bash
# Starts the site on http://$HOST:$PORT/: PostgreSQL with src/schema.sql applied, fastcgi-mono-server4 and nginx.
# Without arguments it serves until stopped (Ctrl-C); "./start.sh test" runs the tests instead.
# Either way it stops by process id what it started.
set -e
cd "$(dirname "$0")"
HOST=${HOST:-127.0.0.1} PORT=${PORT:-8080} FASTCGI_PORT=${FASTCGI_PORT:-9000}
mkdir -p .run
pids=""
trap 'kill $pids 2>/dev/null || true' EXIT

if ! pg_isready -q -h localhost; then
    service postgresql start >/dev/null
    pids="$(head -1 /var/run/postgresql/*.pid)"
fi
su postgres -c "psql -q -c \"CREATE ROLE ft LOGIN PASSWORD 'ft'\"" 2>/dev/null || true
su postgres -c "createdb -O ft ft" 2>/dev/null || true
PGPASSWORD=ft PGOPTIONS="-c client_min_messages=warning" psql -q -h localhost -U ft -d ft -f src/schema.sql

dotnet build -nologo -v q src/Web
[ "$1" != test ] || dotnet build -nologo -v q tests
# The sign-in stand-in is served beside the site's pages.
cp stubs/signin.aspx src/Web/signin.aspx

cat > .run/nginx.conf <<CONF
pid nginx.pid;
error_log error.log;
events {}
http {
    access_log off;
    server {
        listen $HOST:$PORT;
        root $PWD/src/Web;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass $HOST:$FASTCGI_PORT;
            fastcgi_read_timeout 300;
        }
    }
}
CONF
fastcgi-mono-server4 /applications=/:$PWD/src/Web /socket=tcp:$HOST:$FASTCGI_PORT > .run/fastcgi.log 2>&1 &
pids="$pids $!"
nginx -p "$PWD/.run" -c nginx.conf -g "daemon off;" &
pids="$pids $!"

# The first request compiles the page.
for i in $(seq 30); do
    curl -sf -o /dev/null -m 300 "http://$HOST:$PORT/securityinfo.aspx" && break
    sleep 2
done
export SITE_URL="http://$HOST:$PORT/"
if [ "$1" = test ]; then
    dotnet test --no-build tests
else
    echo "Serving $SITE_URL (Ctrl-C stops)"
    wait
fi
