using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One short test a job of the game, played through the example's scene.
/// </summary>
public class JobTests
{
    [Fact]
    public void StartScreenOpensTheMatchWithEachFactionsStart()
    {
        Match.Begin(0, 1);
        Assert.Null(Player.Target("StartPanel"));
        Assert.Equal("1", Match.Text("RoundText"));
        Assert.Equal("3", Match.Text("MyTextComm"));
        Assert.Equal("70", Match.Text("MyTextInd"));
        Assert.Equal("80", Match.Text("EnemyTextInd"));
        Assert.Equal("0/50", Match.Text("MyHateText"));
        Assert.Equal("0/70", Match.Text("EnemyHateText"));
        Assert.Equal("15/15", Match.Text("HPText"));
        Assert.Single(Match.All<Attack>("MyAttack"));
        Assert.Empty(Match.All<EnemyAttack>("EnemyAttack"));
    }
}
