// The start: builds the scene, plays one frame, then turns each typed line into what the engine
// would deliver and prints the screen after it.
using System;

Host.Build();
Console.WriteLine(Host.Do("wait 1"));
for (string line; (line = Console.ReadLine()) != null;)
{
	if (line.Trim().Length > 0)
	{
		Console.WriteLine("> " + line);
		Console.WriteLine(Host.Do(line));
	}
}
