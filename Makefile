MCS = mcs -sdk:4.8
NUNIT = /usr/lib/cli/nunit.framework-2.6.3/nunit.framework.dll
PART1 = 001_ZenreNexSamplesNativeCallingCLRC
PART2 = 002_ZenreNexSamplesCLRCallingNativeC

all: build/ClrAssembly.dll

build:
	mkdir -p build

build/ClrAssembly.dll: $(wildcard $(PART1)/src/*.cs) | build
	$(MCS) -target:library -out:$@ $^

build/Tests.dll: $(wildcard tests/*.cs) all
	$(MCS) -target:library -out:$@ -r:$(NUNIT) -r:build/ClrAssembly.dll $(wildcard tests/*.cs)

test: build/Tests.dll
	cd build && nunit-console -nologo -noshadow -noresult Tests.dll

clean:
	rm -rf build

.PHONY: all test clean
