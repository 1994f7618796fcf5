// Starts the game on the menu and runs the commands read from standard input, one a line, until
// the input ends.
using System;

var game = new GameHost();
for (string line; (line = Console.ReadLine()) != null;)
{
    try
    {
        Console.Write(game.Do(line));
    }
    catch (Exception e)
    {
        Console.WriteLine(e);
    }
}
