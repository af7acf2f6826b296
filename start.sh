#!/bin/bash
# Builds VelbeLio and starts it with the SharePoint stand-in (stubs/): nginx on 127.0.0.1:8080 (the page)
# and 127.0.0.1:8081 (the stand-in's Lists web service), in front of one fastcgi-mono-server4.
# LISTS_DIR points the stand-in at another folder of list data. Ctrl-C ends it all.
set -e
root=$(cd "$(dirname "$0")" && pwd)
dotnet build "$root/src" -nologo -v q
tmp=$(mktemp -d)
chmod 755 "$tmp"
trap 'kill $(jobs -p) 2>/dev/null; wait; rm -rf "$tmp"' EXIT
trap 'exit 0' INT TERM

site() {
    cat <<CONF
    server {
        listen 127.0.0.1:$1;
        root $2;
        location / {
            fastcgi_pass 127.0.0.1:9000;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
CONF
}
cat > "$tmp/nginx.conf" <<CONF
daemon off;
pid $tmp/nginx.pid;
error_log $tmp/error.log;
events {}
http {
    access_log off;
    client_body_temp_path $tmp/body;
    fastcgi_temp_path $tmp/fastcgi;
    proxy_temp_path $tmp/proxy;
    uwsgi_temp_path $tmp/uwsgi;
    scgi_temp_path $tmp/scgi;
$(site 8080 "$root/src")
$(site 8081 "$root/stubs")
}
CONF

fastcgi-mono-server4 --applications="*:8080:/:$root/src,*:8081:/:$root/stubs" --socket=tcp:127.0.0.1:9000 &
nginx -c "$tmp/nginx.conf" -p "$tmp" -e "$tmp/error.log" &
echo "VelbeLio: http://127.0.0.1:8080/Default.aspx"
wait
