/*
 * Chooses a scene from the command-line arguments and builds it with Scener. It then reads
 * commands from standard input and turns them into Host touches, GUI taps and runs of frames.
 * After every frame, visEndringer prints the visible labels when they change, plus any new log
 * lines, stamped with the elapsed time.
 */
using System;
using System.Globalization;
using UnityEngine;

//Starten: gjør Unitys del. Bygger en scene, kjører frames med fast takt, tar touch fra standard
//input og skriver ut det skjermen viser, lydene og nivået scenen laster.
Screen.width = 800;
Screen.height = 480;
string scene = args.Length > 0 ? args[0] : "";
if (scene == "SplashScreen")
	Scener.splashScreen();
else if (scene == "SelectCharacter")
	Scener.selectCharacter(args.Length > 1 && args[1] == "tournament" ? GameMode.TOURNAMENT : GameMode.SINGLE_MATCH);
else if (scene == "Game" && args.Length == 2)
	Scener.game(args[1]);
else if (scene == "Game" && args.Length == 4 && Enum.TryParse(args[3], true, out GameDifficulty difficulty))
	Scener.game(args[1], args[2], difficulty);
else
{
	Console.Error.WriteLine("usage: SplashScreen | SelectCharacter [tournament] | Game FIGHTER [OPPONENT EASY|NORMAL|HARD]");
	return 2;
}

float tid = 0;
string skjerm = null;
int logget = 0;
void visEndringer()
{
	tid += Scener.dt;
	string tekst = string.Join(" | ", Host.labels);
	if (tekst != skjerm)
		Console.WriteLine($"[{tid,6:0.0}s] screen: {tekst}");
	skjerm = tekst;
	// logget is the index of the next unprinted log entry, so each entry is printed once.
	for (; logget < Host.log.Count; logget++)
		Console.WriteLine($"[{tid,6:0.0}s] {Host.log[logget]}");
}

string linje;
while (Host.loadedLevel == null && (linje = Console.ReadLine()) != null)
{
	string[] o = linje.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	float tall(int i) => float.Parse(o[i], CultureInfo.InvariantCulture);
	// Numbers are parsed with the invariant culture. A swipe takes x y dx dy seconds, so "swipe
	// 0.2 0.5 0.3 0 0.2" holds a touch for 0.2 s while it moves 0.3 of the width to the right.
	if (o.Length == 0 || o[0].StartsWith("#"))
		continue;
	else if (o[0] == "tap" && o.Length == 3)
		Host.tapAt(tall(1), tall(2));
	else if (o[0] == "hold" && o.Length == 4)
		Host.touch(tall(1), tall(2), tall(3));
	else if (o[0] == "swipe" && o.Length == 6)
		Host.touch(tall(1), tall(2), tall(5), tall(3), tall(4));
	else if (o[0] == "wait" && o.Length == 2)
		Scener.run(tall(1), visEndringer);
	else if (o[0] == "show")
		Host.drawn.ForEach(d => Console.WriteLine("    " + d));
	else
		Console.Error.WriteLine("unknown command: " + linje);
}
// Runs the rest of 600 seconds of game time. If a level has already loaded, Scener.run returns
// without a frame.
Scener.run(600 - tid, visEndringer);
Console.WriteLine(Host.loadedLevel == null ? "no level loaded after ten minutes" : "run ends: the scene loads " + Host.loadedLevel);
return 0;
