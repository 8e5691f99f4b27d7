using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A match in the example's scene, played through the stand-in player as the host plays it.
/// </summary>
public static class Match
{
    /// <summary>
    /// The start screen: PlayBtn, both factions, then One (you first) or To.
    /// </summary>
    public static CardRound Begin(int my, int enemy, bool first = true, int seed = 1)
    {
        Open(my, enemy, seed);
        Click(first ? "OneBtn" : "ToBtn");
        return Card;
    }

    /// <summary>
    /// The start screen up to the choice of who moves first.
    /// </summary>
    public static void Open(int my, int enemy, int seed = 1)
    {
        if (Player.Scenes.Count == 0)
        {
            Player.Scenes.Add(GameScene.Build);
        }
        UnityEngine.Random.InitState(seed);
        SceneManager.LoadScene(0);
        Player.Play();
        Click("PlayBtn");
        Find("MyDro").GetComponent<Dropdown>().value = my;
        Find("EnemyDro").GetComponent<Dropdown>().value = enemy;
        Click("EnterBtn");
    }

    /// <summary>
    /// The opponent's build step, with the resources for a building and a unit each time.
    /// </summary>
    public static void EnemyBuilds(int times)
    {
        for (int i = 0; i < times; i++)
        {
            Card.Enemyzhihui = 10;
            Card.Enemygongye = 200;
            Card.EnemyCreateBuiDing();
            Player.Play();
        }
    }

    public static CardRound Card => GameObject.FindGameObjectWithTag("RoundManager").GetComponent<CardRound>();

    public static GameObject Find(string target)
    {
        return Player.Target(target) ?? throw new InvalidOperationException(target + " is not on screen");
    }

    public static void Click(string target)
    {
        Click(Find(target));
    }

    public static void Click(string target, int times)
    {
        for (int i = 0; i < times; i++)
        {
            Click(target);
        }
    }

    public static void Click(GameObject target)
    {
        Player.Click(target);
        Player.Play();
    }

    public static void Hover(GameObject target)
    {
        Player.Hover(target);
        Player.Play();
    }

    public static void RightClick()
    {
        Player.RightClick();
        Player.Play();
    }

    public static string Text(string target)
    {
        return Find(target).GetComponent<Text>().text;
    }

    public static string Text(Component card, string name)
    {
        return Part(card, name).GetComponent<Text>().text;
    }

    public static string Sprite(Component card, string name)
    {
        return Part(card, name).GetComponent<Image>().sprite.name;
    }

    public static SkillsManager SkillInfo => Find("RoundManager").GetComponent<SkillsManager>();

    public static T[] All<T>(string tag)
    {
        return Array.ConvertAll(GameObject.FindGameObjectsWithTag(tag), o => o.GetComponent<T>());
    }

    /// <summary>
    /// A child of a card, by name.
    /// </summary>
    public static GameObject Part(Component card, string name)
    {
        foreach (var (gameObject, _) in Player.OnScreen())
        {
            for (var t = gameObject.transform; t != null; t = t.parent)
            {
                if (t == card.transform && gameObject.name == name)
                {
                    return gameObject;
                }
            }
        }
        throw new InvalidOperationException(name + " of " + card.gameObject.name + " is not on screen");
    }
}
