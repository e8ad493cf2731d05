#!/usr/bin/env bash
# Starts a copy of the site on a free loopback port and checks its pages through curl.
cd "$(dirname "$0")/.." || exit 1
dir=$(mktemp -d)
cp -r src start.sh nginx.conf "$dir"
rm -rf "$dir/src/License" "$dir/src/App_Data/Panoramic.db"
port=$((20000 + RANDOM % 20000))
while (: > /dev/tcp/127.0.0.1/$port) 2>/dev/null || (: > /dev/tcp/127.0.0.1/$((port + 1))) 2>/dev/null
do
    port=$((port + 2))
done
"$dir/start.sh" $port > "$dir/site.log" 2>&1 &
site=$!
trap 'kill $site; wait $site; rm -rf "$dir"' EXIT
site_url=http://127.0.0.1:$port/manage
jar=$dir/cookies
passed=0
failed=0

get()
{
    curl -s --resolve www.vendor.example:$port:127.0.0.1 -b "$jar" -c "$jar" "$@"
}
# post URL FIELD=VALUE...: posts the form of the page at URL back with its hidden fields and FIELD=VALUE
post()
{
    local url=$1 hidden fields=() field
    shift
    mapfile -t hidden < <(get "$url" | sed -n 's/.*<input type="hidden" name="\([^"]*\)" id="[^"]*" value="\([^"]*\)".*/\1=\2/p')
    for field in "${hidden[@]}" "$@"
    do
        fields+=(--data-urlencode "$field")
    done
    get -L "${fields[@]}" "$url"
}
check()
{
    if grep -q -- "$2" <<< "$3"
    then
        passed=$((passed + 1))
    else
        failed=$((failed + 1))
        echo "FAIL: $1"
    fi
}

for i in $(seq 120)
do
    [ "$(get -o /dev/null -w '%{http_code}' "$site_url/Login.aspx")" = 200 ] && break
    sleep 1
done

check "an anonymous request is sent to the sign-in page" "Location: /manage/Login.aspx?ReturnUrl=%2fmanage%2fPanoramic%2fPanoramicGuide.aspx" \
    "$(get -i "$site_url/Panoramic/PanoramicGuide.aspx")"
check "a wrong password is refused" "用户名或密码错误" \
    "$(post "$site_url/Login.aspx" username=admin password=wrong Button1=登录)"
check "signing in leads back to the page asked for" "<h1>全景管理向导</h1>" \
    "$(post "$site_url/Login.aspx?ReturnUrl=%2fmanage%2fPanoramic%2fPanoramicGuide.aspx" username=admin password=admin888 Button1=登录)"
check "the create-view page shows its heading" "<h1>创建全景</h1>" "$(get "$site_url/Panoramic/CreateView.aspx")"

echo "$passed passed, $failed failed"
[ $failed = 0 ]
