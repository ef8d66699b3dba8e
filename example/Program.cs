using System;
using UnityEngine;

/// <summary>
/// The start command: plays the commands read from standard input, one a line, until its end or
/// quit. The first argument names the save folder (default save/).
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        ConsoleHost host = ConsoleHost.Start(args.Length > 0 ? args[0] : "save");
        Engine.Print(host.State());
        string line;
        while (!host.Done && (line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length > 0)
            {
                Engine.Print("> " + line.Trim());
                host.Run(line);
            }
        }
    }
}
