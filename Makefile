ReplacerTest.exe: src/*.cs
	mcs -r:System.Drawing -out:$@ src/*.cs

test: ReplacerTest.exe
	mono ReplacerTest.exe
	cmp result.jpg tests/result.jpg
	cmp overlay.jpg tests/overlay.jpg
