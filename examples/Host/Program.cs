// The start: plays Unity's part for the game's scripts. It builds scene 0, then reads one command
// a line from standard input until the input ends or the game quits.
using System;
using System.Globalization;
using UnityEngine;

CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Scenes.Register();
Application.LoadLevel(0);
Player.Frame(Commands.Frame);
string line;
while (!Player.quit && (line = Console.ReadLine()) != null) Commands.Run(line);
if (Player.quit) Console.WriteLine("-- quit");
