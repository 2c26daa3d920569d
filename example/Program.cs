// The start: plays the engine's part for the game's scripts and reads the player's commands from standard input.
using System;

public static class Program
{
    public static void Main()
    {
        Shell shell = new Shell();
        Console.Write(shell.Start());
        Console.Write(Shell.Help);
        string line;
        while (!shell.Ended && (line = Console.ReadLine()) != null)
        {
            Console.Write(shell.Execute(line));
        }
    }
}
