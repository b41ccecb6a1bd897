#!/usr/bin/env bash
# End-to-end: builds SetupLab and runs it as a user does, answering its IP dialog with xdotool.
cd "$(dirname "$0")/.." && dotnet build src || exit 1
bin=$PWD/src/bin/Debug/net48 key=/etc/mono/registry/LocalMachine/software/test pass=0 fail=0
Xvfb :5 2>/dev/null & trap "kill $!" EXIT
export DISPLAY=:5 MONO_IOMAP=all

# run ZIP ANSWER: starts SetupLab in a scratch folder (with TestZip.zip if ZIP), answers the dialog
run()
{
    dir=$(mktemp -d) && ln -s / $dir/c: && cp $bin/SetupLab.exe $dir && rm -rf /demo $key
    [ "$1" ] && cp $bin/TestZip.zip $dir
    (cd $dir && timeout 60 mono SetupLab.exe </dev/null >log 2>&1) & sleep 1
    xdotool windowfocus --sync $(timeout 30 xdotool search --sync --name "IP address" | head -1)
    sleep 1; [ "$2" ] && xdotool key ctrl+a type "$2"; xdotool key Return
    wait $!; sleep 3 # hello.exe runs on its own
    log=$(cat $dir/log)
}

check()
{
    if eval "$2"; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL: $1"; echo "$log"; fi
}

run "" 10.0.0.1
check "another ip prints ip不正確, installs nothing" '[[ $log == *ip不正確* && ! -e /demo && ! -e $key ]]'
run zip
check "install unpacks hello.exe" '[[ $log == *壓縮完成* && -f /demo/hello.exe ]]'
check "install registers the key" '[ -d $key ]'
check "install starts hello.exe" '[[ $log == *"hello.exe is running"* ]]'
run
check "no zip: missing archive reported" '[[ $log == *"Could not find file"*TestZip.zip* ]]'
check "no zip: key still registered" '[ -d $key ]'
check "no zip: start error printed" '[[ $log == *開啟檔案發生錯誤* ]]'
echo "$pass passed, $fail failed"
[ $fail = 0 ]
