#!/usr/bin/env bash
# Runs the built CodesMarocains.exe under Mono, as a user would, and checks what Main does.
root=$(cd "$(dirname "$0")/.." && pwd)
exe="$root/bin/Debug/net48/CodesMarocains.exe"
page="$root/src/app.html"
passed=0 failed=0
check() {
    if [ "$2" = 0 ]; then passed=$((passed + 1)); echo "ok: $1"
    else failed=$((failed + 1)); echo "FAILED: $1"; fi
}
launch() { (cd "$root/stubs" && HOME="$home" mono "$exe"); }

home=$(mktemp -d)
copy="$home/.local/share/CodesMarocains/Codes-marocains.html"
out=$(launch)
[ "$out" = "msedge --app=file://$copy --window-size=1280,860" ] && cmp -s "$page" "$copy"
check "the page is extracted and opened in an Edge window" $?

{ cat "$page"; cat "$page"; } > "$copy"
launch > /dev/null
cmp -s "$page" "$copy"
check "a longer earlier copy is rewritten" $?

home=$(mktemp -d)
touch "$home/not-a-folder"
HOME="$home" XDG_DATA_HOME="$home/not-a-folder" xvfb-run -a bash -c '
    mono "$0" & pid=$!
    for i in $(seq 60); do
        xwininfo -root -tree | grep -q "\"Codes marocains\"" && found=1 && break
        sleep 0.5
    done
    kill $pid
    [ -n "$found" ]' "$exe"
check "a failure shows a message box titled Codes marocains" $?

echo "$passed passed, $failed failed"
[ "$failed" = 0 ]
