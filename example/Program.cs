// The start: runs the game from the "Logo" scene, one typed command a line on standard input.
using System;

public static class Program
{
    public static void Main()
    {
        Host host = new Host(Console.Out);
        host.Start("Logo");
        string line;
        while (!host.Quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            host.Run(line);
        }
    }
}
