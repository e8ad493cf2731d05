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
    mapfile -t hidden < <(get "$url" | grep -o '<input type="hidden"[^>]*>' | sed 's/.* name="\([^"]*\)".* value="\([^"]*\)".*/\1=\2/')
    for field in "${hidden[@]}" "$@"
    do
        fields+=(--data-urlencode "$field")
    done
    get -L "${fields[@]}" "$url"
}
# cells PATTERN: the table cells of a page that match PATTERN, in their order
cells()
{
    grep -o "<td>$1</td>" | sed 's/<[^>]*>//g' | tr '\n' ' '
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

lic=http://www.vendor.example:$port/manage/Panoramic
cer=$dir/src/License
check "signing in with no page asked for leads to the guide" "<h1>全景管理向导</h1>" \
    "$(post "http://www.vendor.example:$port/manage/Login.aspx" username=admin password=admin888 Button1=登录)"
post "$lic/Addcer.aspx?menu=add" domain=a.example carstart=true Button1=添加 > /dev/null
check "adding a domain writes its licence" "^a\.example|.*|true$" "$(cat "$cer/a.example.cer")"
check "the list shows the added domain approved" "已通过" "$(get "$lic/Managecer.aspx" | grep -A2 '<td>a.example</td>')"
added=$(cut -d'|' -f2 "$cer/a.example.cer")
post "$lic/Addcer.aspx?menu=edit&file=$cer/a.example.cer" domain=a.example carstart=false Button1=修改 > /dev/null
check "editing keeps the added time and changes the status" "^a\.example|$added|false$" "$(cat "$cer/a.example.cer")"
get -G --data-urlencode "file=$cer/a.example.cer" "$lic/Managecer.aspx?menu=inline" > /dev/null
check "the toggle link flips the status" "|true$" "$(cat "$cer/a.example.cer")"
check "the trial link shows the trial" "试用中" "$(get -G --data-urlencode "file=$cer/a.example.cer" "$lic/Managecer.aspx?menu=try")"
post "$lic/Addcer.aspx?menu=add" domain=b.example carstart=false Button1=添加 > /dev/null
check "a search shows only the matching domains" "^b.example $" "$(post "$lic/Managecer.aspx" keyworld=b Button1=搜索 | cells '[a-z./]*example')"
pages="$(get "$lic/Managecer.aspx?txtPage=1" | cells '[a-z./]*example')$(get "$lic/Managecer.aspx?txtPage=1&CurrentPage=2" | cells '[a-z./]*example')"
check "with one a page, the second page shows the other domain" "^\(a.example b.example\|b.example a.example\) $" "$pages"
check "a larger page size on the second page goes back to page one" "^\(a.example b.example\|b.example a.example\) $" \
    "$(post "$lic/Managecer.aspx?txtPage=1&CurrentPage=2" txtPage=20 DropDownList1=2 | cells '[a-z./]*example')"
get -G --data-urlencode "file=$cer/a.example.cer" "$lic/Managecer.aspx?menu=delete" > /dev/null
check "delete removes the licence" "^b.example.cer$" "$(ls "$cer")"
check "another host name is refused" "您没有权限访问此文件!" "$(get "$site_url/Panoramic/Managecer.aspx")"
post "$lic/Addcer.aspx?menu=add" domain=../x carstart=true Button1=添加 > /dev/null
check "a domain that leaves the licence folder writes no file" "^$" "$(find "$dir" -name x.cer)"

sqlite3 "$dir/src/App_Data/Panoramic.db" "INSERT INTO DPanoramic VALUES (1, 'pano-one', '/1.xml', '2026-12-01 10:00:00'),
    (2, 'pano-two', '/2.xml', '2026-12-02 10:00:00'), (3, 'pano-three', '/3.xml', '2026-12-03 10:00:00');
    INSERT INTO DMusic VALUES (1, 'music-one', '/1.mp3', '2026-12-01 10:00:00'), (2, 'music-two', '/2.mp3', '2026-12-02 10:00:00');"
pano=$site_url/Panoramic/PanoramicManage.aspx
pages="$(get "$pano?txtPage=2" | cells '[a-z]*-[a-z]*')$(get "$pano?txtPage=2&CurrentPage=2" | cells '[a-z]*-[a-z]*')"
check "the panorama list shows its rows newest first, two a page" "^pano-three pano-two pano-one $" "$pages"
check "a larger page size on the last page goes back to page one" "^pano-three pano-two pano-one $" \
    "$(post "$pano?txtPage=1&CurrentPage=3" txtPage=10 DropDownList1=3 | cells '[a-z]*-[a-z]*')"
check "deleting a panorama removes only it" "^pano-three pano-one $" "$(get "$pano?menu=delete&id=2" | cells '[a-z]*-[a-z]*')"
check "an id that is no number deletes nothing" "^pano-three pano-one $" "$(get "$pano?menu=delete&id=abc" | cells '[a-z]*-[a-z]*')"
music=$site_url/Panoramic/MusicManage.aspx
check "the music list shows its rows" "^music-two music-one $" "$(get "$music" | cells '[a-z]*-[a-z]*')"
check "deleting a piece of music removes only it" "^music-two $" "$(get "$music?menu=delete&id=1" | cells '[a-z]*-[a-z]*')"

echo "$passed passed, $failed failed"
[ $failed = 0 ]
