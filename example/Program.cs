// Starts the game on the Main Menu and plays the lines typed on standard input (see Host.Do),
// printing after each what changed on screen.
using System;
using UnityEngine;

Console.Write(Host.Start());
string line;
while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
{
    try
    {
        // Lines read from a file or a pipe are echoed, so that what they changed follows them.
        if (Console.IsInputRedirected)
            Console.WriteLine("> " + line);
        Console.Write(Host.Do(line));
    }
    catch (Exception e)
    {
        Console.WriteLine("error in the game's scripts: " + e.Message);
    }
}
