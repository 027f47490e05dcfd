using System;

/// <summary>
/// Starts the game at its main menu and reads a player's commands, one a line, until quit or the
/// end of input.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Host host = new Host(Console.Out);
        string line;
        while (!host.HasQuit && (line = Console.ReadLine()) != null)
        {
            host.Run(line);
        }
    }
}
