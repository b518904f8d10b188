#!/bin/bash
# Starts the web site on http://127.0.0.1:8080/: builds the parts, starts the SQL Server stand-in on
# the port of web.config's connection string (127.0.0.1:14335), loads the schema and demo data into
# it, then starts the ASP.NET host (mono-fastcgi-server4 on 127.0.0.1:9000, log in run/) and nginx in
# front of it. Ctrl-C stops them all.
# Needs the .NET SDK and the Debian packages mono-complete, gcc, mono-fastcgi-server4 and nginx.
set -euo pipefail
site="$(cd "$(dirname "$0")" && pwd)"
root="$(dirname "$site")"
cd "$site"

dotnet build -v q "$root/stubs/SqlServer/SqlServer.csproj"
dotnet build -v q "$root/ValteMex.Orion.Voip.Web/ValteMex.Orion.Voip.Web.csproj"
mkdir -p bin run GaugeImages
cp "$root"/ValteMex.Orion.Voip.Web/bin/Debug/net48/* bin/

pids=()
trap 'exit 130' INT TERM
trap 'kill "${pids[@]}" 2> /dev/null; wait' EXIT

port="$(grep -o '127.0.0.1,[0-9]*' web.config | cut -d, -f2)"
dotnet "$root/stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll" "$port" > run/sqlserver.log &
pids+=($!)
until grep -q listening run/sqlserver.log; do
	kill -0 "${pids[0]}"
	sleep 0.2
done
csharp load.cs -- web.config "$root/ValteMex.Orion.Voip.Data/Database/OrionPlatform.sql" \
	"$root/ValteMex.Orion.Voip.Data/Database/VoIPDatabaseScheme.dbConfig" demo.sql < /dev/null

# The module manager joins paths with backslashes: MONO_IOMAP lets Mono find those files.
MONO_IOMAP=all fastcgi-mono-server4 --applications=/:"$site" --socket=tcp:127.0.0.1:9000 > run/fastcgi.log 2>&1 &
pids+=($!)
nginx -p "$site/" -c nginx.conf &
pids+=($!)
until (exec 3<> /dev/tcp/127.0.0.1/9000) 2> /dev/null; do
	kill -0 "${pids[1]}"
	sleep 0.2
done

echo "Site: http://127.0.0.1:8080/Orion/View.aspx?NetObject=VCP:1:2 (also N:1, I:1, V:1, VCCM:3, VS:1)"
wait
