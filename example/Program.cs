using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Starts the game: builds the scene, runs frames on the commands typed on standard input, and saves PlayerPrefs
/// when the input ends, so the next start carries on from them.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Host.Reset();
        PlayerPrefs.Use(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));
        GameScene.SetOutsideData();
        GameScene.Build();
        Console.Write(Commands.Usage);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.Write(Commands.Run(line));
        }
        PlayerPrefs.Save();
    }
}
