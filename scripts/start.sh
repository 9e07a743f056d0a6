#!/usr/bin/env bash
# Starts the site: installs what is missing, starts MariaDB and loads the install scripts, builds, assembles the
# site in .site/ (bin/, DesktopModules/<folder>/, web.config) and serves it with fastcgi-mono-server4 behind nginx
# on http://127.0.0.1:8080/ (host name localhost; VALVILIO_PORT, VALVILIO_DB_PORT and VALVILIO_FCGI_PORT change the ports). "bash scripts/stop.sh" stops it all.
set -euo pipefail
cd "$(dirname "$0")/.."
ROOT=$PWD
SITE=$ROOT/.site
RUN=$ROOT/.data
DB_PORT=${VALVILIO_DB_PORT:-3307}
PORT=${VALVILIO_PORT:-$((DB_PORT + 4773))}
FCGI_PORT=${VALVILIO_FCGI_PORT:-$((DB_PORT + 5694))}
export MONO_IOMAP=all

bash scripts/prereqs.sh --site
bash scripts/db.sh
[ "${VALVILIO_NO_BUILD:-}" = 1 ] || dotnet build Valvilio.sln -v q -nologo

bash scripts/stop.sh --site-only
# The site's own data (Portals/, files the modules write) stays; code and markup are copied anew.
rm -rf "$SITE/bin" && mkdir -p "$SITE/bin" "$SITE/DesktopModules" "$SITE/Portals/0" "$RUN"
cp -r stubs/DotNetNuke/Site/. "$SITE/"
# Mail goes to this pickup folder.
mkdir -p "$RUN/mail" && sed -i "s#@MAIL_DIR@#$RUN/mail#" "$SITE/web.config"
# The Gava card service (007's card-recharge tasks): VALVILIO_GAVA_URL, else a responder on this machine (as the tests run one).
sed -i "s#@DB_PORT@#$DB_PORT#; s#@GAVA_URL@#${VALVILIO_GAVA_URL:-http://127.0.0.1:$((DB_PORT + 5794))/GavaAPI.asmx}#" "$SITE/web.config"
# Every built assembly of the solution but the tests, with the packages they use.
for out in stubs/*/bin/Debug/net48 */bin/Debug/net48; do
	[ -d "$out" ] && cp -n "$out"/*.dll "$SITE/bin/" 2>/dev/null || true
done
# Each module folder: the files beside its manifest (markup, views, resources, the manifest itself), but no C# source.
for manifest in */src/*.dnn */src/*/*.dnn; do
	[ -f "$manifest" ] || continue
	folder=$(sed -n 's#.*<foldername>\(.*\)</foldername>.*#\1#p' "$manifest" | head -1)
	mkdir -p "$SITE/DesktopModules/$folder"
	(cd "$(dirname "$manifest")" && find . -type f ! -name '*.cs' -exec cp --parents {} "$SITE/DesktopModules/$folder/" \;)
done
# Registration (007) loads its controls from ValvilioRegistration and reads its resources from EvvaRio: one folder, two names.
ln -sfn ValvilioRegistration "$SITE/DesktopModules/EvvaRio"
# 003's user controls, which the modules load from ~/DesktopModules/PelnoRio/Controls/.
mkdir -p "$SITE/DesktopModules/PelnoRio/Controls" && cp Valvilio.Modules.Common/src/*.ascx "$SITE/DesktopModules/PelnoRio/Controls/"

cat > "$RUN/nginx.conf" <<NGINX
daemon on;
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events { worker_connections 64; }
http {
	access_log $RUN/nginx-access.log;
	client_body_temp_path $RUN/nginx-body;
	fastcgi_temp_path $RUN/nginx-fastcgi;
	proxy_temp_path $RUN/nginx-proxy;
	client_max_body_size 20m;
	server {
		listen 127.0.0.1:$PORT;
		server_name localhost;
		root $SITE;
		location = / { return 302 /Default.aspx; }
		location / {
			include /etc/nginx/fastcgi_params;
			fastcgi_param SERVER_NAME \$host;
			fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
			fastcgi_param PATH_INFO "";
			fastcgi_pass 127.0.0.1:$FCGI_PORT;
		}
	}
}
NGINX
nohup fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:$FCGI_PORT /printlog=false \
	> "$RUN/fastcgi.log" 2>&1 &
echo $! > "$RUN/fastcgi.pid"
/usr/sbin/nginx -c "$RUN/nginx.conf" -p "$RUN"

for _ in $(seq 1 120); do
	code=$(curl -s -o /dev/null -w '%{http_code}' "http://127.0.0.1:$PORT/Default.aspx" || true)
	[ "$code" = 200 ] && break
	sleep 1
done
echo "Site: http://localhost:$PORT/ (status $code)"
