#!/usr/bin/env bash
# Starts the Keys Central site on this machine: MariaDB with the schema and seed, the build,
# the stand-in servers, fastcgi-mono-server4 behind nginx on http://127.0.0.1:${SITE_PORT:-8080}/.
# State lives in .run/ (deleted and made anew by every start). `bash run.sh stop` stops it all.
set -eu
top=$(cd "$(dirname "$0")" && pwd); run="$top/.run"
SITE_PORT=${SITE_PORT:-8080}; FCGI_PORT=${FCGI_PORT:-9000}; DB_PORT=${DB_PORT:-3307}; SERVICES_PORT=${SERVICES_PORT:-8081}

stop() {
  for f in "$run"/*.pid; do [ -f "$f" ] && kill "$(cat "$f")" 2>/dev/null || true; done
  [ -f "$run/nginx/nginx.pid" ] && kill "$(cat "$run/nginx/nginx.pid")" 2>/dev/null || true
  sleep 1
}
if [ "${1:-}" = stop ]; then stop; exit 0; fi
stop; rm -rf "$run"; mkdir -p "$run/db" "$run/nginx" "$run/mono"

# MariaDB: its own data folder and port, old_mode as MySql.Data 6.9 needs it on MariaDB.
mariadb-install-db --no-defaults --user="$(id -un)" --datadir="$run/db" --auth-root-authentication-method=normal >"$run/db-install.log" 2>&1
mariadbd --no-defaults --user="$(id -un)" --datadir="$run/db" --socket="$run/db.sock" --port="$DB_PORT" --bind-address=127.0.0.1 \
  --pid-file="$run/mariadb.pid" --old-mode=NO_NULL_COLLATION_IDS --skip-log-bin >"$run/db.log" 2>&1 &
for i in $(seq 60); do mariadb --no-defaults -S "$run/db.sock" -uroot -e 'select 1' >/dev/null 2>&1 && break; sleep 0.5; done
mariadb --no-defaults -S "$run/db.sock" -uroot <<SQL
CREATE DATABASE oblano CHARACTER SET utf8mb4;
CREATE USER 'oblano'@'127.0.0.1' IDENTIFIED BY 'oblano';
CREATE USER 'oblano'@'localhost' IDENTIFIED BY 'oblano';
GRANT ALL ON oblano.* TO 'oblano'@'127.0.0.1';
GRANT ALL ON oblano.* TO 'oblano'@'localhost';
SQL
mariadb --no-defaults -S "$run/db.sock" -uroot oblano < "$top/db/schema.sql"
mariadb --no-defaults -S "$run/db.sock" -uroot oblano < "$top/db/seed.sql"

# The stand-in servers (stubs/services): taxon service.
python3 "$top/stubs/services/services.py" "$SERVICES_PORT" >"$run/services.log" 2>&1 &
echo $! > "$run/services.pid"

# The folder that KeyUpload stores key files in (baseKeyFileUploadDir), emptied with the database.
rm -rf "$top/src/KeyStore"; mkdir -p "$top/src/KeyStore"

# Build and serve.
dotnet build "$top/OblaNo.slnx" -nologo -v q >"$run/build.log" 2>&1 || { cat "$run/build.log"; exit 1; }
export MONO_IOMAP=all
HOME="$run/mono" fastcgi-mono-server4 /applications=/:"$top/src" /socket=tcp:127.0.0.1:$FCGI_PORT /printlog=false >"$run/fastcgi.log" 2>&1 &
echo $! > "$run/fastcgi.pid"
cat > "$run/nginx/nginx.conf" <<NGINX
pid $run/nginx/nginx.pid;
error_log $run/nginx/error.log;
events {}
http {
  access_log $run/nginx/access.log;
  client_body_temp_path $run/nginx/body; fastcgi_temp_path $run/nginx/fastcgi; proxy_temp_path $run/nginx/proxy;
  uwsgi_temp_path $run/nginx/uwsgi; scgi_temp_path $run/nginx/scgi;
  include /etc/nginx/mime.types;
  client_max_body_size 20m;
  server {
    listen 127.0.0.1:$SITE_PORT;
    root $top/src;
    location = / { rewrite ^ /index.aspx last; }
    location ~ /(bin|obj|Model|App_Data)/ { deny all; }
    location / {
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
NGINX
nginx -c "$run/nginx/nginx.conf"
for i in $(seq 120); do [ "$(curl -s -o /dev/null -w "%{http_code}" "http://127.0.0.1:$SITE_PORT/index.aspx")" != 502 ] && break; sleep 1; done
echo "Keys Central: http://127.0.0.1:$SITE_PORT/"
