// The start: plays Unity's part for the game's scripts. Reads one command a line from standard
// input (see Game.Run) and ends at Application.Quit or at the end of its input. PlayerPrefs are
// kept in playerprefs.txt in the working directory.
using System;

public static class Program
{
    public static void Main()
    {
        var game = new Game("playerprefs.txt", Console.WriteLine);
        string line;
        while (!game.Over && (line = Console.ReadLine()) != null)
        {
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            game.Run(line);
        }
        game.End();
    }
}
