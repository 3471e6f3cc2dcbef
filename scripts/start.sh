#!/bin/bash
# The start: builds, starts the private MariaDB, fastcgi-mono-server4 on Web/ and nginx on
# 127.0.0.1:$PELNODEX_PORT (default 8088), and prints the site's address.
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
port="${PELNODEX_PORT:-8088}"
fcgi="${PELNODEX_FASTCGI_PORT:-9088}"
run="${PELNODEX_RUN_DIR:-/tmp/pelnodex-web}"
cd "$root"
dotnet build PELNODEX.sln -nologo -v quiet
bash scripts/mariadb.sh
mkdir -p "$run" /tmp/pelnodex-mail
if [ -f "$run/nginx.pid" ]; then nginx -p "$run" -c "$run/nginx.conf" -s stop 2>/dev/null || true; fi
if [ -f "$run/fastcgi.pid" ]; then kill "$(cat "$run/fastcgi.pid")" 2>/dev/null || true; sleep 1; fi
export MONO_IOMAP=all
nohup fastcgi-mono-server4 /applications=/:"$root/Web/" /socket=tcp:127.0.0.1:"$fcgi" >"$run/fastcgi.log" 2>&1 &
echo $! >"$run/fastcgi.pid"
cat >"$run/nginx.conf" <<CONF
worker_processes 1;
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events { worker_connections 64; }
http {
  access_log $run/access.log;
  client_body_temp_path $run/body;
  fastcgi_temp_path $run/fastcgi;
  proxy_temp_path $run/proxy;
  uwsgi_temp_path $run/uwsgi;
  scgi_temp_path $run/scgi;
  server {
    listen 127.0.0.1:$port;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_index Default.aspx;
      fastcgi_param SCRIPT_FILENAME $root/Web\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_pass 127.0.0.1:$fcgi;
    }
  }
}
CONF
nginx -p "$run" -c "$run/nginx.conf"
for _ in $(seq 30); do
  curl -sf -o /dev/null "http://127.0.0.1:$port/Default.aspx" && break
  sleep 1
done
echo "PELNODEX on http://127.0.0.1:$port/"
