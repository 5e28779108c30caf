#!/bin/bash
# Builds the server, starts it in a detached tmux session and moves its asterisk with datagrams
# sent to 127.0.0.1 port 666, reading the screen with tmux capture-pane.
cd "$(dirname "$0")/.." || exit 1
dotnet build src || exit 1
session=udp-server-test
tmux kill-session -t $session 2>/dev/null
trap 'tmux kill-session -t $session 2>/dev/null' EXIT
tmux new-session -d -s $session -x 40 -y 10 "dotnet src/bin/Debug/net10.0/UDP_11C_1_SERVER.dll"
# Port 666 is 029A in /proc/net/udp.
for i in $(seq 50); do grep -q ':029A ' /proc/net/udp && break; sleep 0.2; done
passed=0 failed=0

send() { for m in "$@"; do printf "$m" > /dev/udp/127.0.0.1/666; done; }
where() { tmux capture-pane -p -t $session | awk 'i = index($0, "*") { print NR - 1 "," i - 1; exit }'; }
# check NAME ROW,COLUMN: waits (bounded) for the asterisk to stand there.
check() {
	local at
	for i in $(seq 25); do at=$(where); [ "$at" = "$2" ] && break; sleep 0.2; done
	if [ "$at" = "$2" ]; then passed=$((passed + 1)); echo "ok: $1"
	else failed=$((failed + 1)); echo "FAIL: $1: asterisk at '$at', expected $2"; fi
}

send s s d D
check "s, s, d, D move it down twice and right twice" 2,2
send ww 'w\n' x
sleep 1
check "ww, w with a newline and x leave it" 2,2
send w w w d
check "a move past the top is swallowed and the server still answers" 0,3

echo "$passed passed, $failed failed"
[ $failed -eq 0 ]
