/*
 * Plays turns of the card game through Match, which finds on-screen objects by name, clicks them
 * and runs frames, then checks the texts, sprites and CardRound fields that result. Each test
 * starts with Match.Begin, which loads the scene with seed 1, picks each side's faction by
 * dropdown index and chooses who moves first. Tests either click through the UI or set CardRound
 * fields directly and call Player.Play so the scene updates before the next check. Resources are
 * checked as the pair (Myzhihui, Mygongye), and most expected values are an earlier pair minus a
 * price shown on screen.
 */
using System;
using System.IO;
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
        // You play faction 0 and the opponent faction 1; the start panel is gone, your resources
        // show 3 and 70, and the hate caps show 50 for you and 70 for the opponent.
        Match.Begin(0, 1);
        Assert.Null(Player.Target("StartPanel"));
        Assert.Equal("1", Match.Text("RoundText"));
        Assert.Equal("3", Match.Text("MyTextComm"));
        Assert.Equal("70", Match.Text("MyTextInd"));
        Assert.Equal("80", Match.Text("EnemyTextInd"));
        Assert.Equal("0/50", Match.Text("MyHateText"));
        Assert.Equal("0/70", Match.Text("EnemyHateText"));
        Assert.Equal("15/15", Match.Text("HPText"));
        // Faction 0 starts with one unit and faction 1 with no unit on the field, so later strikes
        // on EnemyHome with this pairing find an empty field.
        Assert.Single(Match.All<Attack>("MyAttack"));
        Assert.Empty(Match.All<EnemyAttack>("EnemyAttack"));

        // Moving second: the opponent's first turn, then your round 1 with its income and your
        // building's.
        var card = Match.Begin(2, 0, first: false);
        Assert.Equal("1", Match.Text("RoundText"));
        Assert.Equal("3", Match.Text("MyTextComm"));
        Assert.Equal("160", Match.Text("MyTextInd"));
        Assert.EndsWith("/60", Match.Text("MyHateText"));
        Assert.Equal("40", Match.Text("IndText"));
        // The cannon card is on screen from the start for faction 2.
        Assert.NotNull(Player.Target("MyThreeAttack"));
        // Begin runs Play after the click, so the opponent's turn has already run and control is
        // back with you.
        Assert.True(card.isMyRound);
    }

    [Fact]
    public void BuildButtonsBuyAtTheirPricesAndRebuildARuinAtTheCap()
    {
        var card = Match.Begin(0, 1);
        // From the starting 3 and 70, a unit costs 1 and 30, giving 2 and 40; the building then
        // costs 2 and 40, leaving 0 and 0.
        Match.Click("CreAtt");
        Assert.Equal((2, 40), (card.Myzhihui, card.Mygongye));
        Match.Click("CreBui");
        Assert.Equal((0, 0), (card.Myzhihui, card.Mygongye));
        Assert.Equal(2, Match.All<Attack>("MyAttack").Length);
        Assert.Single(Match.All<BuiDing>("MyBuiDing"));
        Assert.False(card.CreAtt.interactable);
        Assert.False(card.CreBui.interactable);

        // A ruin waiting below the cap: the unit's labels show the rebuild price, the building's
        // keep theirs.
        card.Myzhihui = 20;
        // Marking the second unit upgraded (isTo) with zero hit points turns it into a ruin; Play
        // lets the buttons and price labels refresh.
        card.Mygongye = 500;
        var ruin = Match.All<Attack>("MyAttack")[1];
        ruin.isTo = true;
        ruin.HPNum = 0;
        Player.Play();
        // myInd and mycomm switch to the rebuild price of 2 and 45, while enemyInd and enemycomm
        // keep the building price of 2 and 40.
        Assert.Equal(("2", "45"), (Match.Text("myInd"), Match.Text("mycomm")));
        Assert.Equal(("2", "40"), (Match.Text("enemyInd"), Match.Text("enemycomm")));

        // The click rebuilds the ruin in place: the count stays at 2 and 20, 500 drops by the
        // rebuild price to 18, 455.
        Match.Click("CreAtt");
        Assert.Equal(2, Match.All<Attack>("MyAttack").Length);
        Assert.False(ruin.isDes);
        Assert.Equal((18, 455), (card.Myzhihui, card.Mygongye));
        // Four more purchases reach six units, and at six CreAtt is disabled.
        Match.Click("CreAtt", 4);
        Assert.Equal(6, Match.All<Attack>("MyAttack").Length);
        Assert.False(card.CreAtt.interactable);
        var other = Match.All<Attack>("MyAttack")[2];
        (ruin.HPNum, other.isTo, other.HPNum) = (0, true, 0);
        // With two ruins at the cap, CreAtt comes back on at Myzhihui 1 while CreBui stays off.
        Player.Play();
        card.Myzhihui = 1;
        Player.Play();
        Assert.Equal((true, false), (card.CreAtt.interactable, card.CreBui.interactable));
        card.Myzhihui = 10;
        int flags = card.Myzhihui, gears = card.Mygongye;
        // One click rebuilds ruin (index 1) for 2 and 45, and other (index 2) stays a ruin with
        // isDes set; the count stays at six.
        Match.Click("CreAtt");
        Assert.Equal((flags - 2, gears - 45), (card.Myzhihui, card.Mygongye));
        Assert.Equal(6, Match.All<Attack>("MyAttack").Length);
        Assert.False(ruin.isDes);
        Assert.True(other.isDes);
        // A rebuilt ruin comes back at the upgraded level, with 45/45 hit points and the level-two
        // card sprite.
        Assert.Equal("45/45", Match.Part(ruin, "HPText").GetComponent<Text>().text);
        Assert.Equal("AttackCardLv2", Match.Part(ruin, "Card").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void UpgradeTakesThePriceRaisesHitPointsAndChangesTheCard()
    {
        var card = Match.Begin(0, 1);
        card.Myzhihui = 10;
        card.Mygongye = 300;
        // From 10 and 300 the building costs 2 and 40, leaving 8 and 260.
        Match.Click("CreBui");
        var unit = Match.All<Attack>("MyAttack")[0];
        Match.Click(unit.gameObject);
        // Selecting the card opens its panel so that UpBtn is on screen; hovering it shows the
        // unit's upgrade price in te3 and te4.
        Match.Hover(Match.Part(unit, "UpBtn"));
        Assert.Equal(("2", "60"), (Match.Text(unit, "te3"), Match.Text(unit, "te4")));
        Match.Click(Match.Part(unit, "UpBtn"));
        // 8, 260 less the shown 2 and 60 gives 6, 200; the unit rises to 45 hit points and attack
        // 10.
        Assert.Equal((6, 200), (card.Myzhihui, card.Mygongye));
        Assert.Equal(("45/45", "10"), (Match.Text(unit, "HPText"), Match.Text(unit, "AttackText")));
        Assert.Equal("AttackCardLv2", Match.Sprite(unit, "Card"));

        var building = Match.All<BuiDing>("MyBuiDing")[0];
        Match.Click(building.gameObject);
        Match.Hover(Match.Part(building, "UpBtn"));
        // The building shows its price in p1 and p2 instead; 6, 200 less 2 and 65 gives 4, 135.
        Assert.Equal(("2", "65"), (Match.Text(building, "p1"), Match.Text(building, "p2")));
        Match.Click(Match.Part(building, "UpBtn"));
        Assert.Equal((4, 135), (card.Myzhihui, card.Mygongye));
        Assert.Equal("40/40", Match.Text(building, "HPText"));
        Assert.Equal("BuildingCardLv2", Match.Sprite(building, "Card"));
    }

    [Fact]
    public void StrikeDealsTheAttackChargesThePriceAndKillsAtZero()
    {
        var card = Match.Begin(0, 0);
        // Mygongye is set to 20 so that the strike's price of 10 shows as a clear drop.
        card.Mygongye = 20;
        Player.Play();
        var unit = Match.All<Attack>("MyAttack")[0];
        var enemy = Match.All<EnemyAttack>("EnemyAttack")[0];
        Match.Click(unit.gameObject);
        Assert.True(unit.AttBtn.interactable);
        // A strike takes three clicks: select the unit, press its AttBtn, then click the target.
        Match.Click(Match.Part(unit, "AttBtn"));
        Match.Click(enemy.gameObject);
        // The strike takes 5 off the 15-point enemy and costs 1 and 10, taking 3, 20 to 2, 10; the
        // unit cannot strike again this round.
        Assert.Equal("10/15", Match.Text(enemy, "HPText"));
        Assert.Equal((2, 10), (card.Myzhihui, card.Mygongye));
        Assert.False(unit.AttBtn.interactable);

        card.Mygongye = 100;
        Player.Play();
        Match.Click("CreAtt");
        var second = Match.All<Attack>("MyAttack")[1];
        Match.Click(second.gameObject);
        Match.Click(Match.Part(second, "AttBtn"));
        // A right click after AttBtn cancels the pending strike: isAttack clears, the panel closes
        // and the next click on the enemy does no damage.
        Match.RightClick();
        Assert.False(card.isAttack);
        Assert.False(second.Panel.activeSelf);
        Match.Click(enemy.gameObject);
        Assert.Equal("10/15", Match.Text(enemy, "HPText"));

        // At 5 hit points one strike kills the enemy unit, which adds 4 to EnemyHate and counts
        // one kill in EnemyAttackNum.
        enemy.HPNum = 5;
        Match.Click(second.gameObject);
        Match.Click(Match.Part(second, "AttBtn"));
        Match.Click(enemy.gameObject);
        Assert.Empty(Match.All<EnemyAttack>("EnemyAttack"));
        Assert.Equal((4, 1), (card.EnemyHate, card.EnemyAttackNum));
    }

    [Fact]
    public void StrikeOnTheEnemyHomeRaisesItsHateMoreOnAnEmptyField()
    {
        var card = Match.Begin(0, 0);
        // AttackObj(Clone) is the starting unit, found by its instantiated name; the strike adds 2
        // to EnemyHate and costs 1 and 10 from 3, 70.
        Match.Click("AttackObj(Clone)");
        Match.Click("AttBtn");
        Match.Click("EnemyHome");
        Assert.Equal((2, 2, 60), (card.EnemyHate, card.Myzhihui, card.Mygongye));

        // Faction 1 has no unit on the field, and the same strike adds 8 to EnemyHate instead of
        // 2.
        card = Match.Begin(0, 1);
        Match.Click("AttackObj(Clone)");
        Match.Click("AttBtn");
        Match.Click("EnemyHome");
        Assert.Equal(8, card.EnemyHate);
    }

    [Fact]
    public void EndRoundGivesTheOpponentItsIncomeAndTurnThenYourNextRound()
    {
        var card = Match.Begin(0, 1);
        Match.Click("CreBui");
        // Player.Click without Play lets the state right after the press be read before any frame
        // runs.
        Player.Click(Match.Find("EndRoundBtn"));
        Assert.False(card.isMyRound);
        // The opponent's income lands at once, but your turn only returns after frames adding up
        // to one second.
        Assert.Equal((3, 100), (card.Enemyzhihui, card.Enemygongye));
        int frames = 0;
        while (!card.isMyRound)
        {
            Player.Frame();
            // Each Player.Frame advances time by Player.Step, so frames times Step measures the
            // wait.
            frames++;
        }
        Assert.Equal(1.0, frames * Player.Step, 3);
        Player.Play();
        Assert.Equal("2", Match.Text("RoundText"));
        // In round 2 Myzhihui becomes 4, the income table's row-two value, although only 1 was
        // left after the building.
        Assert.Equal((4, 80), (card.Myzhihui, card.Mygongye));
    }

    [Fact]
    public void AttackSkillGivesThreeFreeStrikes()
    {
        var card = Match.Begin(0, 0);
        // 6 and 200 pay for three units at 1 and 30 each, leaving 3 and 110; the skill then takes
        // all 3 of Myzhihui and none of Mygongye.
        card.Myzhihui = 6;
        card.Mygongye = 200;
        Match.Click("CreAtt", 3);
        Match.Click("SkillBtn");
        var free = Match.All<Attack>("MyAttack").Where(a => a.isFree).ToArray();
        Assert.Equal(3, free.Length);
        Assert.Equal((0, 110), (card.Myzhihui, card.Mygongye));
        // The cooldown shows three rounds, the skill button is disabled, and the free units are
        // tinted red.
        Assert.Equal("冷却:3", Match.SkillInfo.RoundDes.text);
        Assert.False(Match.Find("SkillBtn").GetComponent<Button>().interactable);
        Assert.Equal(Color.red, free[0].GetComponent<Image>().color);

        var enemy = Match.All<EnemyAttack>("EnemyAttack")[0];
        Match.Click(free[0].gameObject);
        Match.Click(Match.Part(free[0], "AttBtn"));
        Match.Click(enemy.gameObject);
        Assert.Equal("10/15", Match.Text(enemy, "HPText"));
        // The free strike deals the usual 5 but leaves the resources at 0 and 110, and it uses up
        // both the unit's free flag and its strike.
        Assert.Equal((0, 110), (card.Myzhihui, card.Mygongye));
        Assert.False(free[0].isFree);
        Assert.False(free[0].AttBtn.interactable);

        Match.Click(free[1].gameObject);
        Match.Click(Match.Part(free[1], "AttBtn"));
        // A free strike on EnemyHome is also unpaid.
        Match.Click("EnemyHome");
        Assert.Equal((0, 110, false), (card.Myzhihui, card.Mygongye, free[1].isFree));
    }

    [Fact]
    public void DefenceSkillShieldsACardByUseUntilItsRoundsWearOff()
    {
        var card = Match.Begin(1, 1);
        card.Myzhihui = 10;
        card.Mygongye = 300;
        Match.Click("CreAtt", 3);
        var units = Match.All<Attack>("MyAttack");
        // Each use gives a smaller shield: 35, then 25, then 20.
        int[] defence = { 35, 25, 20 };
        for (int i = 0; i < 3; i++)
        {
            Match.Click("SkillBtn");
            // HuDunDes is shown only between pressing the skill and choosing the card to shield.
            Assert.NotNull(Player.Target("HuDunDes"));
            Match.Click(units[i].gameObject);
            Assert.Equal(defence[i], units[i].DefenseNum);
            Assert.Null(Player.Target("HuDunDes"));
        }
        // From 10 and 300, three units cost 3 and 90, and the three shields take the remaining 5
        // and 85, leaving 2 and 125.
        Assert.Equal((2, 125), (card.Myzhihui, card.Mygongye));
        Match.Click("SkillBtn");
        // After three uses, a fourth press with 2 and 125 left opens no target prompt.
        Assert.Null(Player.Target("HuDunDes"));

        Match.Click("EndRoundBtn");
        Match.Click("EndRoundBtn");
        // The shield is still up after two end-round clicks; after the third it is gone and
        // DefenseNum is 0.
        Assert.True(units[0].HunDun);
        Match.Click("EndRoundBtn");
        Assert.Equal((0, false), (units[0].DefenseNum, units[0].HunDun));
    }

    [Fact]
    public void DevelopmentSkillBuildsTheCannonThatStrikesThreeCards()
    {
        var card = Match.Begin(2, 0);
        // The first use of the skill shows a price of 1 and 110.
        Assert.Equal(("1", "110"), (Match.SkillInfo.SkillQiZi.text, Match.SkillInfo.SkillChiLun.text));
        card.MyHate = 20;
        card.Myzhihui = 20;
        card.Mygongye = 1000;
        Match.Click("SkillBtn");
        // 20, 1000 less 1 and 110 gives 19, 890; each use also takes 5 off MyHate and raises the
        // cannon's level.
        Assert.Equal((19, 890, 15, "Lv:1"), (card.Myzhihui, card.Mygongye, card.MyHate, Match.Text("AttackLevel")));
        Assert.Equal(("3", "180"), (Match.SkillInfo.SkillQiZi.text, Match.SkillInfo.SkillChiLun.text));
        Match.Click("SkillBtn");
        Match.Click("SkillBtn");
        // Prices climb to 3 and 180 for the second use and 5 and 250 for the third, so 19, 890
        // ends at 11, 460 and MyHate ends at 5.
        Assert.Equal((11, 460, 5, "Lv:3"), (card.Myzhihui, card.Mygongye, card.MyHate, Match.Text("AttackLevel")));

        // Two enemy builds add two units to the starting one, giving three in a row.
        Match.EnemyBuilds(2);
        var enemies = Match.All<EnemyAttack>("EnemyAttack");
        Assert.Equal(3, enemies.Length);
        Match.Click("MyThreeAttack");
        Match.Click("AttackBtn");
        // At level 3 the strike kills the middle target and takes 10 from each 15-point neighbour;
        // it costs 4 and 30.
        Match.Click(enemies[1].gameObject);
        Assert.Equal(2, Match.All<EnemyAttack>("EnemyAttack").Length);
        Assert.Equal((5, 5), (enemies[0].HPNum, enemies[2].HPNum));
        Assert.Equal((7, 430, 1), (card.Myzhihui, card.Mygongye, MyThreeAttack.my.AttackNum));

        // A destroyed cannon shows its ruin sprite and a repair price of 5 and 200, which takes 5,
        // 220 to 0, 20 and restores 50 hit points.
        MyThreeAttack.my.HPNum = 0;
        Player.Play();
        Assert.Equal("CannonRuin", Match.Sprite(MyThreeAttack.my, "Card"));
        Assert.Equal(("5", "200"), (Match.SkillInfo.SkillQiZi.text, Match.SkillInfo.SkillChiLun.text));
        card.Myzhihui = 5;
        card.Mygongye = 220;
        Match.Click("SkillBtn");
        Assert.Equal((0, 20, "50/50"), (card.Myzhihui, card.Mygongye, Match.Text(MyThreeAttack.my, "HPText")));
        Assert.Equal("Cannon", Match.Sprite(MyThreeAttack.my, "Card"));
    }

    [Fact]
    public void OpponentsCannonIsBuiltFiresAndIsStruckDownAndRepaired()
    {
        var card = Match.Begin(0, 2);
        card.Myzhihui = 10;
        card.Mygongye = 300;
        Match.Click("CreAtt");
        Match.Click("CreBui");
        // Faction 2 as the opponent starts without its cannon; each JiNeng call with 5 and 250
        // supplied raises the cannon one stage.
        Assert.Null(Player.Target("FaYuPao"));
        for (int stage = 1; stage <= 3; stage++)
        {
            card.Enemyzhihui = 5;
            card.Enemygongye = 250;
            card.JiNeng();
            Player.Play();
            Assert.Equal("Lv" + stage, Match.Text("Lv"));
        }

        var units = Match.All<Attack>("MyAttack");
        var building = Match.All<BuiDing>("MyBuiDing")[0];
        // Hit points are raised to 100 and shields cleared so that the cannon's damage shows as a
        // plain difference.
        foreach (var unit in units)
        {
            (unit.HPNum, unit.DefenseNum) = (100, 0);
        }
        building.HPNum = 100;
        card.Enemyzhihui = 4;
        card.Enemygongye = 30;
        // PaoTa hits one unit for 30 and its neighbour for 10, and takes 30 off the building.
        card.PaoTa();
        Assert.Equal(new[] { 70, 90 }, units.Select(u => u.HPNum).OrderBy(h => h));
        Assert.Equal(70, building.HPNum);

        Match.Click(units[0].gameObject);
        Match.Click(Match.Part(units[0], "AttBtn"));
        // A unit's strike takes 5 from the cannon's 50; at 5 hit points a second strike destroys
        // it, sets isHui and swaps in the ruin sprite.
        Match.Click("FaYuPao");
        Assert.Equal("45/50", Match.Text(EnemyPao.enemyPao, "HPText"));
        EnemyPao.enemyPao.HPNum = 5;
        Match.Click(units[1].gameObject);
        Match.Click(Match.Part(units[1], "AttBtn"));
        Match.Click("FaYuPao");
        Assert.True(card.isHui);
        Assert.Equal("EnemyCannonRuin", EnemyPao.enemyPao.GetComponent<Image>().sprite.name);

        // Another JiNeng call with 5 and 200 repairs the cannon to 50/50 and clears isHui.
        card.Enemyzhihui = 5;
        card.Enemygongye = 200;
        card.JiNeng();
        Player.Play();
        Assert.False(card.isHui);
        Assert.Equal("50/50", Match.Text(EnemyPao.enemyPao, "HPText"));
        Assert.Equal("EnemyCannon", EnemyPao.enemyPao.GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void EndScreenShowsTheOutcomeAndAgainStartsAfresh()
    {
        var card = Match.Begin(0, 0);
        // EnemyHate 66 plus the 4 for killing a unit gives 70, which here ends the match on the
        // win text.
        card.EnemyHate = 66;
        Match.All<EnemyAttack>("EnemyAttack")[0].HPNum = 5;
        Match.Click("AttackObj(Clone)");
        Match.Click("AttBtn");
        Match.Click("EnemyAttackObj(Clone)");
        Assert.Equal("你胜利了", Match.Text("EndText"));
        Assert.Equal(("1", "0", "1"), (Match.Text("Te000"), Match.Text("Te0"), Match.Text("Te2")));
        card.EnemyHate = 0;
        // MyHate 50 equals faction 0's cap of 50 shown on the start screen, so the next frame
        // shows the loss text.
        card.MyHate = 50;
        Player.Play();
        Assert.Equal("你失败了", Match.Text("EndText"));

        // AgainBtn returns to the start screen and removes the match, including the RoundManager
        // object.
        Match.Click("AgainBtn");
        Assert.NotNull(Player.Target("PlayBtn"));
        Assert.Null(Player.Target("GaemPanel"));
        Assert.Null(GameObject.FindGameObjectWithTag("RoundManager"));
    }

    [Fact]
    public void SkillInfoShowsBothSidesSkillsWhileThePointerIsOverTheSkillButton()
    {
        Match.Begin(1, 2);
        // The info panel exists only while the pointer is over SkillBtn.
        Assert.Null(Player.Target("SkillInfo"));
        Match.Hover(Match.Find("SkillBtn"));
        Assert.Equal(("防御阵营", "冷却:0", "2", "50"), (Match.Text("MySkillName"), Match.Text("RoundDes"), Match.Text("SkillQiZi"), Match.Text("SkillChiLun")));
        // The opponent's price of 1 and 110 is the same first-use price the development test shows
        // for faction 2.
        Assert.Equal(("发育阵营", "冷却:0", "1", "110"), (Match.Text("EnemySkillName"), Match.Text("EnemyRoundDes"), Match.Text("EnemySkillQiZi"), Match.Text("EnemySkillChiLun")));
        Assert.StartsWith("为任意", Match.Text("MySkillDes"));
        Assert.StartsWith("投入资源", Match.Text("EnemyMySkillDes"));
        Assert.Equal(("Defen", "FaYu"), (Match.Find("MySkiiImg").GetComponent<Image>().sprite.name, Match.Find("EnemySkiiIng").GetComponent<Image>().sprite.name));
        Player.Leave(Match.Find("SkillBtn"));
        Assert.Null(Player.Target("SkillInfo"));
    }

    [Fact]
    public void SoundsPlayTheCreateClickAndDestroyClips()
    {
        Match.Begin(0, 0);
        // Sounds are read from lines starting with "sound: " on Console.Error, so the error stream
        // is swapped for a StringWriter here and put back in finally.
        var log = new StringWriter();
        var error = Console.Error;
        Console.SetError(log);
        try
        {
            string[] Sounds()
            {
                // Substring(7) drops the seven-character prefix; clearing the buffer after each
                // read means each check sees only the sounds since the last call.
                var sounds = log.ToString().Split('\n').Where(l => l.StartsWith("sound: ")).Select(l => l.Substring(7).Trim()).ToArray();
                log.GetStringBuilder().Clear();
                return sounds;
            }
            Match.Click("CreAtt");
            Assert.Equal(new[] { "create" }, Sounds());
            var unit = Match.All<Attack>("MyAttack")[0];
            Match.Click(unit.gameObject);
            // Selecting a unit plays nothing; only AttBtn plays the click clip.
            Assert.Empty(Sounds());
            Match.Click(Match.Part(unit, "AttBtn"));
            Assert.Equal(new[] { "click" }, Sounds());
            var enemy = Match.All<EnemyAttack>("EnemyAttack")[0];
            // A 5-point enemy dies to one strike, and the destroy clip is the only sound that
            // strike plays.
            enemy.HPNum = 5;
            Match.Click(enemy.gameObject);
            Assert.Equal(new[] { "destroy" }, Sounds());
        }
        finally
        {
            Console.SetError(error);
        }
    }
}
