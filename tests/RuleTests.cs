/*
 * Checks the game's rules one at a time, often by calling the game's methods directly (TakeDamge,
 * MyCound, EnemyAddNum, EnemyAttack, PaoTa and others) instead of clicking. Setup still goes
 * through Match.Begin and the build buttons so the cards exist; then hit points, shields and
 * resources are overwritten so each expected number can be worked out by hand. Where a test needs
 * the opponent to hit a fixed target, Random.InitState is reset first; the cannon splash test
 * instead relies on twelve shots without a reset.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The rules that the jobs rest on, grouped.
/// </summary>
public class RuleTests
{
    [Fact]
    public void DamageToYourCardsTakesDefenceFirstThenAddsShieldBreakHateOnceByUse()
    {
        var card = Match.Begin(1, 1);
        card.Myzhihui = 10;
        card.Mygongye = 300;
        Match.Click("CreAtt");
        Match.Click("CreBui");
        var unit = Match.All<Attack>("MyAttack")[0];
        var building = Match.All<BuiDing>("MyBuiDing")[0];
        Match.Click("SkillBtn");
        Match.Click(unit.gameObject);
        Match.Click("SkillBtn");
        Match.Click(building.gameObject);
        // The first shield use gives 35 to the unit and the second gives 15 to the building.
        Assert.Equal((35, 15), (unit.DefenseNum, building.DefenseNum));

        // The 35-point shield absorbs most of the 40-point hit, the other 5 leave the unit at 10
        // hit points, and MyHate is still 0.
        unit.TakeDamge(40);
        Assert.Equal((10, 0), (unit.HPNum, card.MyHate));
        // Two 3-point hits come straight off the hit points, 10 down to 4, and MyHate becomes 2.
        unit.TakeDamge(3);
        unit.TakeDamge(3);
        Assert.Equal((0, 4, 2), (unit.DefenseNum, unit.HPNum, card.MyHate));

        // The building's 15-point shield takes 15 of the 20, leaving 15 hit points.
        building.TakeDamge(20);
        Assert.Equal(15, building.HPNum);
        // With Round set to 1 through GameMnager.gam, two 1-point hits take the building to 13 and
        // MyHate from 2 to 5.
        GameMnager.gam.Round = 1;
        building.TakeDamge(1);
        building.TakeDamge(1);
        Assert.Equal((0, 13, 5), (building.DefenseNum, building.HPNum, card.MyHate));
    }

    /// <summary>
    /// Single strikes, three-target strikes and their splash on shielded enemy units and buildings:
    /// the shield takes the hit and only the overflow comes off the hit points; a shielded attacker
    /// (HunDun) also hits a building's shield first.
    /// </summary>
    [Fact]
    public void StrikesOnShieldedEnemyCardsTakeTheShieldFirstThenTheOverflow()
    {
        var card = Match.Begin(2, 0);
        card.Myzhihui = 20;
        card.Mygongye = 1000;
        Match.Click("SkillBtn", 3);
        Match.Click("CreAtt", 2);
        Match.EnemyBuilds(2);
        var units = Match.All<Attack>("MyAttack");
        var enemies = Match.All<EnemyAttack>("EnemyAttack");
        var buildings = Match.All<EnemyBuiDing>("EnemyBuiDing");
        // Each enemy card gets a 2-point shield and 100 hit points so that every overflow is easy
        // to read.
        foreach (var enemy in enemies)
        {
            (enemy.DefenseNum, enemy.HPNum) = (2, 100);
        }
        foreach (var building in buildings)
        {
            (building.DefenseNum, building.HPNum) = (2, 100);
        }
        Match.Click(units[0].gameObject);
        Match.Click(Match.Part(units[0], "AttBtn"));
        Match.Click(buildings[0].gameObject);
        Match.Click(units[1].gameObject);
        Match.Click(Match.Part(units[1], "AttBtn"));
        Match.Click(enemies[1].gameObject);
        // A 5-point strike loses 2 to the shield and takes off 3, leaving 97.
        Assert.Equal((97, 97), (buildings[0].HPNum, enemies[1].HPNum));
        enemies[1].DefenseNum = 20;
        Match.Click("MyThreeAttack");
        Match.Click("AttackBtn");
        Match.Click(enemies[1].gameObject);
        // The level-3 cannon hits for 30 and splashes 10: the target's 20-point shield lets 10
        // through (97 to 87), and each neighbour's 2-point shield lets 8 through (100 to 92).
        Assert.Equal(new[] { 92, 87, 92 }, enemies.Select(e => e.HPNum));

        (buildings[0].DefenseNum, buildings[1].DefenseNum) = (20, 8);
        Match.Click("AttackBtn");
        Match.Click(buildings[0].gameObject);
        // On buildings, 97 less 30 minus the 20-point shield gives 87, and the neighbour's 8-point
        // shield lets 2 of the 10 through, leaving 98.
        Assert.Equal(new[] { 87, 98 }, buildings.Select(b => b.HPNum));
        (units[1].HunDun, buildings[1].DefenseNum) = (true, 40);
        Match.Click("AttackBtn");
        Match.Click(buildings[1].gameObject);
        // With a 40-point shield the building keeps its 98 hit points, and the shield falls to 7.
        Assert.Equal((7, 98), (buildings[1].DefenseNum, buildings[1].HPNum));
    }

    [Fact]
    public void AnUpgradedEnemyCardStaysAsARuinThatAStrikeOnlyUsesUp()
    {
        var card = Match.Begin(0, 0);
        card.Myzhihui = 10;
        card.Mygongye = 200;
        Player.Play();
        var enemy = Match.All<EnemyAttack>("EnemyAttack")[0];
        (enemy.isTo, enemy.HPNum) = (true, 5);
        Match.Click("AttackObj(Clone)");
        Match.Click("AttBtn");
        Match.Click(enemy.gameObject);
        // An upgraded enemy unit killed at 5 hit points stays as a ruin showing 0 and its ruin
        // sprite, and it adds 6 to EnemyHate rather than the 4 for a base unit.
        Assert.True(enemy.isDes);
        Assert.Equal(("0", "EnemyAttackRuin"), (Match.Text(enemy, "HPText"), Match.Sprite(enemy, "Card")));
        Assert.Equal((6, 1), (card.EnemyHate, card.EnemyAttackNum));

        Match.Click("CreAtt");
        var second = Match.All<Attack>("MyAttack")[1];
        Match.Click(second.gameObject);
        Match.Click(Match.Part(second, "AttBtn"));
        Match.Click(enemy.gameObject);
        // Striking the ruin uses up the second unit's strike but costs nothing and changes neither
        // count: 10, 200 less one strike (1, 10) and one unit (1, 30) is exactly 8, 160.
        Assert.True(second.isAttack);
        Assert.Equal((8, 160, 6, 1), (card.Myzhihui, card.Mygongye, card.EnemyHate, card.EnemyAttackNum));
    }

    [Fact]
    public void BuildingButtonAtTheCapOnlyRebuildsARuin()
    {
        var card = Match.Begin(0, 1);
        card.Myzhihui = 20;
        card.Mygongye = 500;
        Player.Play();
        // Four buildings at 2 and 40 each take 20, 500 to 12, 340 and reach the cap.
        Match.Click("CreBui", 4);
        Assert.False(card.CreBui.interactable);
        var ruin = Match.All<BuiDing>("MyBuiDing")[2];
        (ruin.isTo, ruin.HPNum) = (true, 0);
        Player.Play();
        // A ruin below the cap re-enables the button.
        Assert.True(card.CreBui.interactable);
        (card.Myzhihui, card.Mygongye) = (2, 50);
        // With 2 and 50 the click changes nothing, since the rebuild costs 3 and 55.
        Match.Click("CreBui");
        Assert.Equal((4, 2, 50), (Match.All<BuiDing>("MyBuiDing").Length, card.Myzhihui, card.Mygongye));
        (card.Myzhihui, card.Mygongye) = (12, 340);
        Match.Click("CreBui");
        Assert.Equal(4, Match.All<BuiDing>("MyBuiDing").Length);
        Assert.Equal((9, 285), (card.Myzhihui, card.Mygongye));
        // The rebuilt building has the upgraded values: 40 hit points and 50 in IndText.
        Assert.Equal(("40/40", "50"), (Match.Text(ruin, "HPText"), Match.Text(ruin, "IndText")));
    }

    /// <summary>
    /// Each row of the income table, for both sides, with the defence faction's bonus for its
    /// shielded buildings (one base, one upgraded).
    /// </summary>
    [Theory]
    [InlineData(1, 3, 20)]
    [InlineData(2, 4, 20)]
    [InlineData(3, 5, 25)]
    [InlineData(4, 6, 25)]
    [InlineData(5, 7, 30)]
    [InlineData(6, 8, 30)]
    [InlineData(7, 9, 35)]
    [InlineData(8, 10, 35)]
    [InlineData(9, 10, 40)]
    public void IncomeFollowsTheRoundTable(int row, int flags, int gears)
    {
        // Each side gets one upgraded building and one base building, both shielded, so the extra
        // gears are the same for both sides in every row.
        var card = Match.Begin(1, 1);
        card.Myzhihui = 10;
        card.Mygongye = 300;
        Match.Click("CreBui");
        Match.Click("CreBui");
        Match.EnemyBuilds(2);
        var mine = Match.All<BuiDing>("MyBuiDing");
        var theirs = Match.All<EnemyBuiDing>("EnemyBuiDing");
        (mine[0].isTo, mine[0].HunDun, mine[1].HunDun) = (true, true, true);
        (theirs[0].isTo, theirs[0].isHun, theirs[1].isHun) = (true, true, true);

        (card.RoundNum, card.Mygongye) = (row - 1, 0);
        // MyCound reads the previous round number and EnemyAddNum the current one, so both land on
        // the same row; Myzhihui is set to the flags column rather than added to, since 6 was left
        // before the call.
        card.MyCound();
        // The fixed 60 + 35 + 35 + 20 comes on top of the gears column; Mygongye is zeroed first
        // so only this call's income counts.
        Assert.Equal((flags, gears + 60 + 35 + 35 + 20), (card.Myzhihui, card.Mygongye));
        (card.RoundNum, card.Enemygongye) = (row, 0);
        card.EnemyAddNum();
        Assert.Equal((flags, gears + 60 + 35 + 35 + 20), (card.Enemyzhihui, card.Enemygongye));
    }

    [Fact]
    public void OpponentMovingFirstTakesTheDefaultRowThenYouTakeRowOne()
    {
        Match.Open(0, 0);
        // Without Play the state is read before any frame runs: RoundNum is 0 and the opponent
        // already has 10 and 90.
        Player.Click(Match.Find("ToBtn"));
        var card = Match.Card;
        Assert.Equal((0, 10, 90), (card.RoundNum, card.Enemyzhihui, card.Enemygongye));
        Player.Play();
        Assert.Equal((1, 3, 100), (card.RoundNum, card.Myzhihui, card.Mygongye));
    }

    [Fact]
    public void OpponentBuildsUpgradesAndStrikes()
    {
        var card = Match.Begin(0, 1);
        (card.Enemyzhihui, card.Enemygongye) = (3, 100);
        // One build buys a building and a unit for 3 and 60 together, taking 3, 100 to 0, 40.
        card.EnemyCreateBuiDing();
        Player.Play();
        var building = Match.All<EnemyBuiDing>("EnemyBuiDing").Single();
        var unit = Match.All<EnemyAttack>("EnemyAttack").Single();
        Assert.Equal((0, 40), (card.Enemyzhihui, card.Enemygongye));
        Assert.Equal(("35", "20/20", "15/15"), (Match.Text(building, "IndText"), Match.Text(building, "HPText"), Match.Text(unit, "HPText")));

        // With seed 1 the strike lands on your unit; it costs 1 and 10.
        UnityEngine.Random.InitState(1);
        (card.Enemyzhihui, card.Enemygongye) = (5, 200);
        card.EnemyAttack();
        var mine = Match.All<Attack>("MyAttack")[0];
        Assert.Equal((3, 15), (mine.DefenseNum, mine.HPNum));
        Assert.Equal((4, 190), (card.Enemyzhihui, card.Enemygongye));
        UnityEngine.Random.InitState(2);
        card.EnemyAttack();
        // With seed 2 the strike raises MyHate to 2 and leaves the resources at 4 and 190.
        Assert.Equal((2, 4, 190), (card.MyHate, card.Enemyzhihui, card.Enemygongye));

        (card.Enemyzhihui, card.Enemygongye) = (4, 125);
        // Upgrading spends all of 4 and 125, lifting the building to 50 income and 40 hit points
        // and the unit to attack 10 and 45 hit points.
        card.UpgroBuiDing();
        Player.Play();
        Assert.Equal((0, 0), (card.Enemyzhihui, card.Enemygongye));
        Assert.Equal(("50", "40/40", "EnemyBuildingCardLv2"), (Match.Text(building, "IndText"), Match.Text(building, "HPText"), Match.Sprite(building, "Card")));
        Assert.Equal(("10", "45/45", "EnemyAttackCardLv2"), (Match.Text(unit, "AttackText"), Match.Text(unit, "HPText"), Match.Sprite(unit, "Card")));

        // The upgraded unit's hit lands and is paid once.
        UnityEngine.Random.InitState(1);
        (card.Enemyzhihui, card.Enemygongye) = (5, 200);
        card.EnemyAttack();
        // The 10-point hit takes the shield from 3 to -7 and the hit points from 15 to 8;
        // resources drop by 2 and 30.
        Assert.Equal((-7, 8), (mine.DefenseNum, mine.HPNum));
        Assert.Equal((3, 170), (card.Enemyzhihui, card.Enemygongye));
    }

    [Fact]
    public void OpponentsAttackSkillGivesItsUnitOneFreeTurn()
    {
        var card = Match.Begin(0, 0);
        (card.Enemyzhihui, card.Enemygongye) = (3, 0);
        card.EnemyAttack();
        var unit = Match.All<EnemyAttack>("EnemyAttack").Single();
        // With 3 and 0, the opponent spends its 3 on the skill and starts a 3-round count, and its
        // unit's free turn is already used by the end of the call.
        Assert.Equal((0, 0, 3, false), (card.Enemyzhihui, card.Enemygongye, card.EnemyAttackRound, unit.isfree));
    }

    [Theory]
    [InlineData(3, 1, 20)]
    [InlineData(2, 2, 30)]
    [InlineData(1, 2, 50)]
    [InlineData(0, 0, 0)]
    public void OpponentsDefenceSkillPriceRisesWithItsUses(int usesLeft, int flags, int gears)
    {
        var card = Match.Begin(0, 1);
        (card.EnemyHunDunRound, card.Enemyzhihui, card.Enemygongye) = (usesLeft, 10, 100);
        // EnemyHunDunRound counts the uses left: with 3 left the price is 1 and 20, then 2 and 30,
        // then 2 and 50, and at 0 nothing is taken.
        card.EnmeyFangYU();
        Assert.Equal((10 - flags, 100 - gears), (card.Enemyzhihui, card.Enemygongye));
    }

    [Fact]
    public void ThreeTargetStrikeSplashesTheNeighboursOfTheFirstAndTheLastCard()
    {
        var card = Match.Begin(2, 0);
        card.Myzhihui = 20;
        card.Mygongye = 1000;
        Match.Click("SkillBtn", 3);
        Match.EnemyBuilds(2);
        var enemies = Match.All<EnemyAttack>("EnemyAttack");
        foreach (var enemy in enemies)
        {
            enemy.HPNum = 100;
        }
        Match.Click("MyThreeAttack");
        Match.Click("AttackBtn");
        Match.Click(enemies[0].gameObject);
        // Hitting the first card takes 30 from it and 10 from its only neighbour.
        Assert.Equal(new[] { 70, 90, 100 }, enemies.Select(e => e.HPNum));
        Match.Click("AttackBtn");
        Match.Click(enemies[2].gameObject);
        // Hitting the last card mirrors that, so the middle card has now taken 10 twice.
        Assert.Equal(new[] { 70, 80, 70 }, enemies.Select(e => e.HPNum));
    }

    [Fact]
    public void OpponentsCannonSplashesTheNeighboursOfWhicheverCardItHits()
    {
        var card = Match.Begin(0, 2);
        card.Myzhihui = 10;
        card.Mygongye = 300;
        Match.Click("CreAtt");
        Match.Click("CreAtt");
        var units = Match.All<Attack>("MyAttack");
        // AttackLev 3 gives the cannon 30 damage and a 10-point splash; the three units are the
        // starting one plus two bought.
        card.AttackLev = 3;
        var hits = new HashSet<int>();
        // The seed is not reset between shots, so the twelve shots are expected to land on each of
        // the three units at least once.
        for (int shot = 0; shot < 12; shot++)
        {
            foreach (var unit in units)
            {
                (unit.HPNum, unit.DefenseNum) = (100, 0);
            }
            (card.Enemyzhihui, card.Enemygongye, card.AttackNum) = (4, 30, 1);
            card.PaoTa();
            // The struck unit is the one at 70; its neighbours must be at 90 and any other unit
            // untouched at 100.
            int hit = Array.FindIndex(units, u => u.HPNum == 70);
            hits.Add(hit);
            Assert.Equal(units.Select((u, i) => i == hit ? 70 : Math.Abs(i - hit) == 1 ? 90 : 100), units.Select(u => u.HPNum));
        }
        Assert.Equal(3, hits.Count);
    }
}
