MCS = mcs -sdk:4.8
NUNIT = /usr/lib/cli/nunit.framework-2.6.3/nunit.framework.dll
NATIVE_CALLING_CLR = 001_ZenreNexSamplesNativeCallingCLRC
CLR_CALLING_NATIVE = 002_ZenreNexSamplesCLRCallingNativeC

FORMS = -r:System.Windows.Forms -r:System.Drawing
BUILT = build/ClrAssembly.dll build/libNativeDLL.so build/MixedDLL.dll build/CLRClient.exe build/NativeClient

all: $(BUILT)

build:
	mkdir -p build

build/ClrAssembly.dll: $(wildcard $(NATIVE_CALLING_CLR)/src/*.cs) | build
	$(MCS) -target:library -out:$@ $^

build/NativeClient: $(NATIVE_CALLING_CLR)/NativeClient/NativeClient.c | build
	gcc -o $@ $< $$(pkg-config --cflags --libs mono-2)

build/libNativeDLL.so: $(CLR_CALLING_NATIVE)/NativeDLL/NativeDLL.c | build
	gcc -shared -fPIC -o $@ $<

build/MixedDLL.dll: $(CLR_CALLING_NATIVE)/MixedDLL/Person.cs build/ClrAssembly.dll
	$(MCS) -target:library -out:$@ -r:build/ClrAssembly.dll $<

build/CLRClient.exe: $(wildcard $(CLR_CALLING_NATIVE)/src/*.cs) build/ClrAssembly.dll build/MixedDLL.dll
	$(MCS) -target:winexe -out:$@ $(FORMS) -r:build/ClrAssembly.dll -r:build/MixedDLL.dll $(wildcard $(CLR_CALLING_NATIVE)/src/*.cs)

build/Tests.dll: $(wildcard tests/*.cs) $(BUILT)
	$(MCS) -target:library -out:$@ -r:$(NUNIT) $(FORMS) -r:build/ClrAssembly.dll -r:build/MixedDLL.dll -r:build/CLRClient.exe $(wildcard tests/*.cs)

test: build/Tests.dll
	cd build && nunit-console -nologo -noshadow -noresult Tests.dll

run: all
	cd build && mono CLRClient.exe

clean:
	rm -rf build

.PHONY: all test run clean
