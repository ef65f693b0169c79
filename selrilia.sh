#!/bin/sh
# Arranca Selrilia después de compilar (dotnet build Selrilia.sln): crea Selrilia.db junto a
# Selrilia.exe con DalvavioBDDActualizadorMDB cuando falta, arranca el sustituto del servicio de licencias
# (stubs/LicenciaSW) y ejecuta Selrilia.exe con mono.
set -e
cd "$(dirname "$0")"
BIN="$PWD/Selrilia/bin/Debug/net48"
if [ ! -f "$BIN/Selrilia.db" ]; then
    mono DalvavioBDDActualizadorMDB/bin/Debug/net48/DalvavioBDDActualizadorMDB.exe \
        "Data Source=$BIN/Selrilia.db;Version=3" Selrilia.Datos/BDD/Selrilia.sql
fi
python3 stubs/LicenciaSW/licencia_sw.py > /dev/null 2>&1 &
SW=$!
trap 'kill $SW' EXIT
LANG=es_ES.UTF-8 MONO_IOMAP=all mono "$BIN/Selrilia.exe"
