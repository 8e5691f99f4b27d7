/*
 * Fills the two skill panels, one for the player and one for the enemy, from the faction IDs
 * chosen on StartPanel: each ID selects a name, description, cooldown label, flag cost, gear cost
 * and icon. The static skills reference set in Awake lets Skills update the player's cost texts
 * through SkiilValue as stages are bought.
 */
using UnityEngine.UI;
using UnityEngine;

public class SkillsManager : MonoBehaviour
{
    public Text MySkillName;
    public Text MySkillDes;
    public Text RoundDes;
    public Text SkillQiZi;//技能消耗的旗帜
    public Text SkillChiLun;//技能消耗的齿轮
    public Text EnemySkillName;
    public Text EnemyMySkillDes;
    public Text EnemyRoundDes;
    public Text EnemySkillQiZi;//技能消耗的旗帜
    public Text EnemySkillChiLun;//技能消耗的齿轮
    public Image MySkiiImg;
    public Image EnemySkiiIng;
    public Sprite Attack;
    public Sprite Defen;
    public Sprite FaYu;
    public static SkillsManager skills;
    private void Awake()
    {
        skills = this;
    }
    public CardRound cardRound;
    private void Start()
    {
        // CardRound must sit on this same GameObject; its startPanel holds the IDs read below.
        cardRound = GetComponent<CardRound>();
        // Case numbers are the Dropdown indices stored in StartPanel.EnterGame, so the option
        // order must be attack, defence, develop.
        switch (cardRound.startPanel.MyID)
        {
            case 0:
                MyDesValue("进攻号角","消耗3旗帜，当回合内随机使己方3个炮台获得1次免费进攻次数，该效果对于当回合内已进行攻击的炮台无效",3,3,0);
                MySkiiImg.sprite = Attack;
                break;
            case 1:
                MyDesValue("防御阵营", "为任意一个己方炮台或工厂施加一个持续2回合的护盾，护盾效果会随着回合内技能释放次数而衰减。该技能每回合最多使用3次，且无法对已有护盾的单位释放。", 0, 2, 50);
                MySkiiImg.sprite = Defen;
                break;
            case 2:
                MyDesValue("发育阵营", "投入资源用于建设超级炮台。超级炮台的建设分为三个阶段，每阶段投入资源后，将降低一定的厌战值。", 0, 1, 110);
                MySkiiImg.sprite = FaYu;
                break;
        }
        switch (cardRound.startPanel.enemyID)
        {
            case 0:
                EnemyDesValue("进攻号角", "消耗3旗帜，当回合内随机使己方3个炮台获得1次免费进攻次数，该效果对于当回合内已进行攻击的炮台无效", 3, 3, 0);
                EnemySkiiIng.sprite = Attack;
                break;
            case 1:
                EnemyDesValue("防御阵营", "为任意一个己方炮台或工厂施加一个持续2回合的护盾，护盾效果会随着回合内技能释放次数而衰减。该技能每回合最多使用3次，且无法对已有护盾的单位释放。", 0, 2, 50);
                EnemySkiiIng.sprite = Defen;
                break;
            case 2:
                EnemyDesValue("发育阵营", "投入资源用于建设超级炮台。超级炮台的建设分为三个阶段，每阶段投入资源后，将降低一定的厌战值。", 0, 1, 110);
                EnemySkiiIng.sprite = FaYu;
                break;
        }
       
    }
    /// <summary>
    /// Arguments after the description are the cooldown in rounds, then the flag cost, then the
    /// gear cost, each written as plain text.
    /// </summary>
    public void MyDesValue(string name, string des, int round, int QiZi, int ChiLun)
    { 
        MySkillName.text = name;
         MySkillDes.text = des;
        RoundDes.text = "冷却:" + round;
         SkillQiZi.text = QiZi.ToString();
        SkillChiLun.text = ChiLun.ToString();
    }
    public void EnemyDesValue(string name, string des, int round, int QiZi, int ChiLun)
    {
        EnemySkillName.text = name;
        EnemyMySkillDes.text = des;
        EnemyRoundDes.text = "冷却:" + round;
        EnemySkillQiZi.text = QiZi.ToString();
        EnemySkillChiLun.text = ChiLun.ToString();
    }
    /// <summary>
    /// Changes only the player's cost texts, leaving name, description and cooldown as set in
    /// Start.
    /// </summary>
    public void SkiilValue(int QiZi, int ChiLun)
    {
        SkillQiZi.text = QiZi.ToString();
        SkillChiLun.text = ChiLun.ToString();
    }
}
