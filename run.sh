#!/usr/bin/env bash
# ./run.sh test     builds everything (C# and the native stand-ins) and runs every test
# ./run.sh start    builds and starts Scale.exe with the broker and the stand-ins running
# ./run.sh example  builds and runs the EVMETOR library's example
set -eu
cd "$(dirname "$0")"
root=$(pwd)
started=()
trap 'for p in ${started[@]+"${started[@]}"}; do kill "$p" 2>/dev/null || true; done' EXIT

listening() {
    (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null
}

# Starts "$@" in the background unless something already listens on port $1.
service() {
    local port=$1
    shift
    if ! listening "$port"; then
        "$@" &
        started+=($!)
        for _ in $(seq 50); do
            listening "$port" && return
            sleep 0.2
        done
        echo "nothing listens on port $port" >&2
        exit 1
    fi
}

make -s -C stubs/native
dotnet build Scale.slnx -v q -nologo
export MONO_IOMAP=all

case "${1:-test}" in
    test|start)
        service 1883 mosquitto -c stubs/mosquitto.conf
        service 18080 mono stubs/ScaleService/bin/Debug/net48/ScaleService.exe
        if [ "${1:-test}" = test ]; then
            xvfb-run -a dotnet test tests/Scale.Tests/Scale.Tests.csproj --no-build
        else
            # The ini files of the Dahua writer lie beside Scale.exe, where its library reads them.
            cd Scale/bin/Debug/net48
            mono Scale.exe
        fi
        ;;
    example)
        cd EVMETOR.ElectronicScale.Dll14/example/bin/Debug/net48
        mono Example.exe
        echo "--- lna_127.0.0.1.txt:"
        cat lna_127.0.0.1.txt
        ;;
esac
