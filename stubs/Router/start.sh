#!/bin/sh
# Stand-in for the Cisco routers (IP SLA source and responder) and CallManager hosts the VoIP monitor polls:
# two Debian snmpd agents, source on 127.0.0.1 and destination on 127.0.0.2, each with a generated router.conf
# and ciscomib.pl answering the Cisco objects from STATEDIR/<address>/state.json. Stops when killed.
# Usage: start.sh STATEDIR [PORT=16100] [ROCOMMUNITY=public] [RWCOMMUNITY=private]
# ROUTER_V3="user MD5|SHA authpass [DES|AES privpass]" adds an SNMPv3 read-write user.
dir=${1:?usage: start.sh STATEDIR [PORT] [ROCOMMUNITY] [RWCOMMUNITY]}
port=${2:-16100}
here=$(cd "$(dirname "$0")" && pwd)
pids=
for ip in 127.0.0.1 127.0.0.2; do
	d=$dir/$ip
	mkdir -p "$d"
	# a new router supports IP SLA voip operations and is no responder yet
	[ -f "$d/state.json" ] || echo '{"1.3.6.1.4.1.9.9.42.1.1.7.1.2.13": ["integer", 1], "1.3.6.1.4.1.9.9.42.1.1.13.0": ["integer", 2]}' >"$d/state.json"
	{
		echo "agentaddress udp:$ip:$port"
		echo "rocommunity ${3:-public} 127.0.0.0/8"
		echo "rwcommunity ${4:-private} 127.0.0.0/8"
		echo "perl do '$here/ciscomib.pl';"
		[ -z "$ROUTER_V3" ] || printf 'createUser %s\nrwuser %s\n' "$ROUTER_V3" "${ROUTER_V3%% *}"
	} >"$d/router.conf"
	ROUTER_STATE=$d/state.json MIBS= SNMP_PERSISTENT_DIR=$d /usr/sbin/snmpd -f -C -I -smux -c "$d/router.conf" -Lf "$d/snmpd.log" &
	pids="$pids $!"
done
trap 'kill $pids; wait; exit 0' INT TERM
wait
