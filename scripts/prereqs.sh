#!/usr/bin/env bash
# Installs the Debian packages the suite needs when they are missing (run as root, or with sudo on PATH).
set -euo pipefail
need=()
command -v mono >/dev/null || need+=(mono-complete)
if [ "${1:-}" = "--site" ]; then
	command -v mariadbd >/dev/null || [ -x /usr/sbin/mariadbd ] || need+=(mariadb-server)
	command -v fastcgi-mono-server4 >/dev/null || need+=(mono-fastcgi-server4)
	[ -x /usr/sbin/nginx ] || need+=(nginx-light)
	[ -f /usr/share/publicsuffix/effective_tld_names.dat ] || need+=(publicsuffix)
fi
[ ${#need[@]} -eq 0 ] && exit 0
SUDO=; [ "$(id -u)" = 0 ] || SUDO=sudo
export DEBIAN_FRONTEND=noninteractive
$SUDO apt-get update
$SUDO apt-get install -y --no-install-recommends "${need[@]}"
