using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Registers the game's scene as build index 0, loads it and plays it from standard input. The
/// one optional argument seeds the opponent's random choices, so that a run can be repeated.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        if (args.Length > 0)
        {
            UnityEngine.Random.InitState(int.Parse(args[0]));
        }
        Player.Scenes.Add(GameScene.Build);
        SceneManager.LoadScene(0);
        Player.Run(Console.In, Console.Out);
    }
}
