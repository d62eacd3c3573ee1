#!/bin/bash
# Builds RingMgr, runs it under mono with HOME in a fresh folder, as a user would, and reads the
# values back from Mono's registry file.
cd "$(dirname "$0")/.." && dotnet build -nologo -v q || exit 1
export HOME=$(mktemp -d)
values=$HOME/.mono/registry/CurrentUser/controlpanel/sounds/ringtone0/values.xml
pass=0 fail=0

# Runs the program, then prints the key's values as sorted name=value lines.
ring() {
    mono bin/Debug/net48/RingMgr.exe "$@"
    tr -d '\n' < $values |
        grep -o '"[A-Za-z]*"type="string">[^<]*' | sed 's/type="string">/=/' | sort
}
check() {
    if [ "$2" = "$3" ]; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL: $1: got '$2', want '$3'"; fi
}

preset2=$(printf '"SavedName"=Один звонок\n"SavedScript"=p\n"Script"=p')
check "-r=2 sets the preset" "$(ring -r=2)" "$preset2"
check "no -r and -r=9 write the values back" "$(ring; ring -r=9)" "$preset2"$'\n'"$preset2"
rm $values
check "key without values keeps preset 0" "$(ring)" "$(printf '"SavedName"=Звонок\n"SavedScript"=apw0r\n"Script"=apw0r')"

echo "$pass passed, $fail failed"
[ $fail = 0 ]
