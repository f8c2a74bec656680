// The host's part, which Unity would play: starts the game on a scene and feeds it the commands typed
// on standard input, one a line, until the input ends or the game quits.
using System;
using UnityEngine;

string strScene = args.Length > 0 ? args[0] : "Splash";
Host.Begin(strScene, args.Length > 1 ? int.Parse(args[1]) : 0);
string strLine;
while (!Engine.Quitting && (strLine = Console.ReadLine()) != null) Host.Do(strLine);
