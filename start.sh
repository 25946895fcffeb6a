#!/usr/bin/env bash
# Starts PGAdmin with its local stand-ins: the SQL Server stand-in (data in ./data), rabbitmq-server
# for the message queues, the bank stand-in, then the program (under Xvfb when no display is set).
set -e
cd "$(dirname "$0")"
dotnet build -v q PGAdmin.csproj
dotnet build -v q stubs/SqlServer/SqlServer.csproj
dotnet build -v q stubs/BankHost/BankHost.csproj
# The screens are laid out in Tahoma: fontconfig is shown fonts-wine's copy (README's install command).
if ! fc-list | grep -qi tahoma; then mkdir -p /usr/local/share/fonts && ln -sf /usr/share/wine/fonts/tahoma*.ttf /usr/local/share/fonts/ && fc-cache -f >/dev/null; fi
export LANG=C.UTF-8
export MONO_MESSAGING_PROVIDER=Mono.Messaging.RabbitMQ.RabbitMQMessagingProvider,Mono.Messaging.RabbitMQ
rabbitmqctl -q status >/dev/null 2>&1 || (rabbitmq-server >/tmp/rabbitmq.log 2>&1 &)
dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll --port 1433 --data ./data --db db &
dotnet stubs/BankHost/bin/Debug/net10.0/BankHost.dll --port 8089 &
trap 'kill $(jobs -p) 2>/dev/null' EXIT
sleep 3
if [ -n "$DISPLAY" ]; then mono bin/Debug/net48/PGAdmin.exe; else xvfb-run -a mono bin/Debug/net48/PGAdmin.exe; fi
