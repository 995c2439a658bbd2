#!/bin/bash
# Starts the client here: builds everything, starts the stand-in server (stubs/) on 127.0.0.1:8080 unless
# it already runs, puts the browser stand-in (stubs/IExplore.exe) on PATH and runs the client with mono,
# under xvfb-run when there is no display.
set -e
cd "$(dirname "$0")"
dotnet build Thesis.sln -nologo -v q
export MONO_IOMAP=all PATH="$PWD/stubs:$PATH"
wsdl='http://127.0.0.1:8080/Ajax/WebServiceForThesis.asmx?wsdl'
if ! curl -sf "$wsdl" > /dev/null; then
    mono stubs/site/bin/ThesisServer.exe 8080 &
    trap "kill $!" EXIT
    until curl -sf "$wsdl" > /dev/null; do sleep 0.5; done
fi
cd Thesis.Client/bin/Debug/net48
if [ -n "$DISPLAY" ]; then mono Thesis.Client.exe; else xvfb-run -a mono Thesis.Client.exe; fi
