// Starts the game on the title screen and reads one command a line from standard input.
// Optional argument: a PlayerPrefs file, loaded now and written on every save.
using System;
using UnityEngine;

Host.Start(args.Length > 0 ? args[0] : null);
Console.WriteLine("commands: click NAME [N], key NAME, mouse DX DY, wait SECONDS, call OBJECT COMPONENT METHOD, screen, prefs [KEY VALUE], show OBJECT, quit");
string line;
while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
{
	try
	{
		Host.Run(line);
	}
	catch (Exception e)
	{
		Console.WriteLine("error: " + (e.InnerException ?? e).Message);
	}
}
PlayerPrefs.Save();
