// The start: builds the game's scene in code (the scene files are not part of the project), then
// runs the engine loop on typed commands, one a line, until the input ends.
using System;
using UnityEngine;

static class Program
{
	static void Main()
	{
		Session session = new Session();
		session.Start();
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
			session.Run(line);
	}
}
