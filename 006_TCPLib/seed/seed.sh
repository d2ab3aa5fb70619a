#!/bin/sh
# Makes the PreAutovenda database PDAServerNET reads, for the SqlServerCe stand-in, and names its folder
# in the registry where DraneTia keeps it (Mono's file registry, HKCU\Software\TI - PrileDex\PreAutovenda\
# Config\Database\VN_DBPATH). Use: seed.sh <folder> <back-office port> <local server port>
set -e
[ $# -eq 3 ] || { echo "uso: $0 <pasta> <porto do BackOffice> <porto local>" >&2; exit 2; }
mkdir -p "$1"
sed -e "s/@BOPORT@/$2/" -e "s/@LOCALPORT@/$3/" "$(dirname "$0")/BelsaVia_AutoPv.sql" |
    python3 -c 'import sqlite3,sys; sqlite3.connect(sys.argv[1]).executescript(sys.stdin.read())' "$1/BelsaVia_AutoPv.SDF"
key="$HOME/.mono/registry/CurrentUser/software/ti - priledex/preautovenda/config/database"
mkdir -p "$key"
printf '<values>\n<value name="VN_DBPATH"\ntype="string">%s</value>\n</values>\n' "$(cd "$1" && pwd)" > "$key/values.xml"
