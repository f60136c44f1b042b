# Builds the NetCalc stand-in and the program, and runs the tests under Xvfb.
#   make        builds src/bin/Debug/net48/JalvaLin.exe with libNetCalc.so beside it
#   make test   builds the tests too, with the update server's test certificate, and runs them
OUT = src/bin/Debug/net48
TEST_OUT = tests/JalvaLin.Tests/bin/Debug/net48
XUNIT = $(HOME)/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
TEST_HOME := $(shell mktemp -d -u /tmp/jalvalin-home.XXXXXX)

build:
	dotnet build src/JalvaLin.csproj
	gcc -shared -fPIC -O2 -Wall -o $(OUT)/libNetCalc.so stubs/NetCalc/NetCalc.c

test: build
	dotnet build tests/JalvaLin.Tests/JalvaLin.Tests.csproj
	cp $(OUT)/libNetCalc.so $(TEST_OUT)/
	openssl req -x509 -newkey rsa:2048 -nodes -subj /CN=updates.vendor.example -days 2 -keyout - 2>/dev/null \
		| openssl pkcs12 -export -passout pass: -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg SHA1 \
		-out $(TEST_OUT)/update-server.pfx
	mkdir -p $(TEST_HOME)/tmp
	HOME=$(TEST_HOME) TMPDIR=$(TEST_HOME)/tmp MONO_REGISTRY_PATH=$(CURDIR)/stubs/registry \
		xvfb-run -a -s "-screen 0 1280x1024x24" mono $(XUNIT) $(TEST_OUT)/JalvaLin.Tests.dll -noappdomain -parallel none

.PHONY: build test
