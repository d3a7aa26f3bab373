using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as example/ does and drives it as a player would.
/// </summary>
static class Play
{
    /// <summary>
    /// A new run of the program: the host reset, then saved data, then the scene built and its first frame run.
    /// </summary>
    public static void Start(Action saved = null)
    {
        Host.Reset();
        // IAP keeps its store in a static that outlives a scene.
        typeof(IAP).GetField("m_StoreController", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        saved?.Invoke();
        GameScene.SetOutsideData();
        GameScene.Build();
    }

    public static void Do(params string[] lines)
    {
        foreach (var line in lines) Assert.Equal("", Commands.Run(line));
    }

    public static Transform Player { get { return PlayerController.instance.transform; } }

    public static void FlyTo(float x)
    {
        while (Player.position.x < x) Do("press Fire1 5");
    }

    public static string Text(string name) { return Host.FindAll<Text>().Find(t => t.name == name)?.text; }

    public static List<string> Texts(string name) { return Host.FindAll<Text>().Where(t => t.name == name).Select(t => t.text).ToList(); }

    public static bool Shown(string name) { return Host.Find(name) != null; }

    public static int Wallet { get { return GameData.CoinsData.instance.GetCoins(); } }
}
