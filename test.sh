#!/usr/bin/env bash
# Builds, then checks each job through the program itself, with the registry in a temporary folder.
cd "$(dirname "$0")"
dotnet build -c Release -v q -nologo || exit 1
export MONO_REGISTRY_PATH=$(mktemp -d)
root=$MONO_REGISTRY_PATH/ClassesRoot
pass=0 fail=0
run() { mono bin/Release/net48/WebOpenLocal.exe "$@"; }
ok() { if "${@:2}"; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL: $1"; fi; }
has() { tr -d '\n' < "$root/$1/values.xml" | grep -qF -- "$2"; }
q='&quot;'

ok "prints the link" [ "$(run "jun://open me" </dev/null | head -n 1)" = "jun://open me" ]
echo 1 | run >/dev/null
ok "1 writes an empty URL Protocol" has jun '<value name="URL Protocol"type="string"/>'
ok "1 writes the command" has jun/shell/open/command \
  "<value name=\"\"type=\"string\">$q$(readlink -f "$(command -v mono)")$q $q%1$q</value>"
echo 2 | run >/dev/null
ok "2 removes the jun tree" [ ! -e "$root/jun" ]
echo | run >/dev/null
rc=$?
ok "an empty line with nothing registered exits 0, writes nothing" [ $rc = 0 -a -z "$(ls -A "$root")" ]

rm -rf "$MONO_REGISTRY_PATH"
echo "$pass passed, $fail failed"
[ $fail = 0 ]
