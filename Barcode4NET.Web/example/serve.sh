#!/usr/bin/env bash
# Serves this example site on http://127.0.0.1:<http port>/ (default 8080) with mono-fastcgi-server4 behind nginx,
# both bound to 127.0.0.1 only (Debian's xsp4 does not start on this Mono). Build the solution first: the build of
# Barcode4NET.Web copies the dlls into bin/. Ctrl-C (or SIGTERM) stops both servers.
# Usage: serve.sh [http port] [fastcgi port]
set -euo pipefail
site=$(cd "$(dirname "$0")" && pwd)
http_port=${1:-8080}
fcgi_port=${2:-9000}
run=$(mktemp -d)
chmod 755 "$run"
cat > "$run/nginx.conf" <<EOF
daemon off;
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
	access_log off;
	client_body_temp_path $run/body;
	fastcgi_temp_path $run/fastcgi;
	proxy_temp_path $run/proxy;
	uwsgi_temp_path $run/uwsgi;
	scgi_temp_path $run/scgi;
	server {
		listen 127.0.0.1:$http_port;
		root $site;
		index Default.aspx;
		location / {
			fastcgi_pass 127.0.0.1:$fcgi_port;
			fastcgi_buffering off;
			include /etc/nginx/fastcgi_params;
			fastcgi_param PATH_INFO "";
			fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
		}
	}
}
EOF
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:"$fcgi_port" &
fcgi=$!
nginx -p "$run" -e "$run/error.log" -c "$run/nginx.conf" &
web=$!
trap 'kill $web $fcgi 2>/dev/null; wait; rm -rf "$run"' EXIT
trap 'exit 0' INT TERM
echo "Serving $site on http://127.0.0.1:$http_port/"
wait
