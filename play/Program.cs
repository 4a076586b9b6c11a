using System;
using UnityEngine;

/// <summary>
/// The start: builds the scene, then reads one command a line and prints the current view after
/// each, until the input ends or the game exits.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Game game = new Game(args.Length > 0 ? args[0] : "StreamingAssets");
        Console.Write(game.Screen());
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            Console.Write(game.Run(line));
        }
    }
}
