/*
 * The start command: builds the game's scene and runs the host's commands, one a line, from the
 * file given as argument or from standard input. Settings come from the environment (see Host).
 */
using System;
using System.IO;

public static class Program
{
    public static void Main(string[] args)
    {
        Host host = Host.FromEnvironment(Console.Out);
        host.Start();
        TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
        string line;
        while ((line = input.ReadLine()) != null) host.Run(line);
    }
}
