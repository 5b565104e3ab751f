# One command each: build, test, and run the program against the stand-in modem (README.md).
SHIM := $(CURDIR)/stubs/ptylines.so
PORT ?= /dev/ttyUSB0
XRUN := $(if $(DISPLAY),,xvfb-run -a)

.PHONY: build test run

$(SHIM): stubs/ptylines.c
	gcc -shared -fPIC -o $@ $< -ldl

build:
	dotnet build Ser1.csproj

test: $(SHIM)
	LD_PRELOAD=$(SHIM) xvfb-run -a dotnet test tests/Ser1.Tests

run: $(SHIM) build
	python3 stubs/modem.py $(PORT) & sleep 1; \
	LD_PRELOAD=$(SHIM) $(XRUN) mono bin/Debug/net48/Ser1.exe; kill $$!
