all: bin/ScriptHookVDotNet.exe
	mcs -t:library -out:bin/scripts/SkyrimShout.dll -r:$< -r:System.Windows.Forms -resource:src/fus_roh_dah.wav,fus_roh_dah src/*.cs
	cp src/SkyrimShout.ini bin/scripts/

bin/ScriptHookVDotNet.exe: stubs/ScriptHookVDotNet.cs
	mkdir -p bin/scripts
	mcs -out:$@ -r:System.Windows.Forms $<

test: all
	tests/run
