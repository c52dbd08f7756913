using System;

/// <summary>
/// Starts the game at StartScene and reads the player's commands, one a line, until quit or the end
/// of the input.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Host.Boot();
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            if (line.Trim().Length > 0 && !line.StartsWith("#"))
            {
                Console.Write(Host.Run(line));
            }
        }
        Host.Quit();
    }
}
