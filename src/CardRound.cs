/*
 * Runs a turn-based duel between the player and a computer opponent in one Unity component. OnInit
 * loads cost, stat and cap tables for each side, chosen by startPanel.MyID and enemyID, spawns the
 * starting cards, and opens with either MyCound or EndRound. Update refreshes buttons, labels and
 * the hate-based end panel every frame. The player buys cards through CreateAttack and
 * CreateBuilDing. EndRound pays enemy income, then one second later NextRound runs random enemy
 * steps and ends in MyCound, which pays the player. Cards live on tagged GameObjects that are
 * re-read into four list fields with FindGameObjectsWithTag, and both sides spend zhihui and
 * gongye counters.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds the state of both sides in plain fields. Player fields are mostly unprefixed and opponent
/// fields carry the Enemy prefix. The hate fields are the exception: MyHateValue and EnemyHateValue
/// decide how they pair up.
/// </summary>
public class CardRound : MonoBehaviour
{
    //回合数
    public int round;
    public int EnemyAtk;
    //回合数
    public int AttackRound;
    /// <summary>
    /// Cooldown shown on the skill label when MyID is 1; Update reads it each frame and nothing in
    /// this component changes it.
    /// </summary>
    public int FangYURound;
    /// <summary>
    /// Cooldown shown on the skill label when MyID is 2.
    /// </summary>
    public int FaYuRound;
    /// <summary>
    /// Cooldown of the enemyID 0 skill in EnemyAttack. The skill sets it to 3 when it fires, and
    /// MyCound lowers it by one while it is above zero. The trace is 3 → 2 in the same NextRound,
    /// then 1, then 0, so the skill can fire again at the earliest on the third enemy turn after
    /// use, and only if EnemyAttack is rolled that turn.
    /// </summary>
    public int EnemyAttackRound;
    /// <summary>
    /// Free-attack grants still to hand out when the enemyID 0 skill fires. It starts at 3 and
    /// drops by one per card marked, so at most three cards attack for free per use.
    /// </summary>
    public int EnemyFreeAttackNum;
    //专属数值
    //主角数值
    public StartPanel startPanel;
    /// <summary>
    /// Copy of startPanel.isFrist taken in OnInit; true when the player opens the match.
    /// </summary>
    public bool isFrist;
    /// <summary>
    /// Turn counter shown in RoundText and on the end panel. MyCound raises it before its income
    /// switch reads it. EnemyAddNum reads it without changing it, so enemy income uses the tier of
    /// the player turn that has just ended. OnInit sets it to 0 when the enemy opens. Otherwise it
    /// keeps this initializer or the scene's serialized value.
    /// </summary>
    public int RoundNum = 1;
    /// <summary>
    /// Enemy zhihui. EnemyAddNum replaces it each turn with the tier value, from 3 at tier 1 up to
    /// 10, so unspent points do not carry over. Update floors it at zero.
    /// </summary>
    public int Enemyzhihui;
    /// <summary>
    /// Enemy gongye. EnemyAddNum adds to it each turn, so unspent gongye accumulates. Update floors
    /// it at zero.
    /// </summary>
    public int Enemygongye;
    /// <summary>
    /// Player zhihui. MyCound replaces it instead of adding to it: RoundNum 1 gives 3, each later
    /// tier gives one more, and the value stays at 10 from tier 8 on.
    /// </summary>
    public int Myzhihui;
    /// <summary>
    /// Player gongye. OnInit sets the starting amount per MyID and side order, then each MyCound
    /// adds the tier base plus building income on top of what is left.
    /// </summary>
    public int Mygongye;
    /// <summary>
    /// Zhihui price of a brand-new player attack card; OneMyAttackCiLun below is the matching
    /// gongye price. CreateAttack and isCreate check and charge both, and UpdateAttack shows them.
    /// MyAttackBuiDingValue sets them: 1 and 30 for MyID 0.
    /// </summary>
    public int OneMyAttackQiZi;
    /// <summary>
    /// Zhihui price of a new player building, paired with OneMyBuiDingCiLun for gongye. The pair is
    /// 2 and 40 for MyID 0 and 1 and 35 for MyID 2.
    /// </summary>
    public int OneMyBuiDingQiZi;


    public int OneMyAttackCiLun;
    public int OneMyBuiDingCiLun;
    public int ToMyAttackQiZi;
    public int ToMyBuiDingQiZi;
    public int ToMyAttackCiLun;
    public int ToMyBuiDingCiLun;
    public int OneMyAttackQiZiGongji;
    public int OneMyAttackCiLunGongji;
    public int ToMyAttackQiZiGongji;
    public int ToMyAttackCiLunGongji;
    /// <summary>
    /// Zhihui price for restoring a destroyed player building; CreateBuiDingChiLun is the gongye
    /// half. A restored building comes back with the To stats and isTo set, not with the One stats
    /// it was bought with.
    /// </summary>
    public int CreateBuiDingQiZi;



    public int CreateBuiDingChiLun;
    /// <summary>
    /// Prices for restoring a destroyed player attack card, with CreateAttackChiLun as the gongye
    /// half. The card returns at ToAttackValue and ToAttackHP with isTo set. For MyID 0 that costs
    /// 2 zhihui and 45 gongye.
    /// </summary>
    public int CreateAttackQiZi;
    public int CreateAttackChiLun;
    /// <summary>
    /// HP for a newly bought player attack card; OnAttackValue is its AttackNum. With MyID 0 tables
    /// a new card has 5 attack and 15 HP, and HP slider max and MaxHPNum are set to the same value.
    /// </summary>
    public int OnAttackHP;
    public int OnAttackValue;
    /// <summary>
    /// HP and attack a restored player attack card receives: 45 HP and 10 attack with MyID 0
    /// tables.
    /// </summary>
    public int ToAttackHP;
    public int ToAttackValue;
    /// <summary>
    /// IndNum given to a new player building, with OnBuiDingShengMing as its HP. The ToBuiDing pair
    /// below is written onto a building when it is restored.
    /// </summary>
    public int OnBuiDingChiLun;
    public int OnBuiDingShengMing;
    public int ToBuiDingChiLun;
    public int ToBuiDingShengMing;
    /// <summary>
    /// Gongye that each level-One player building adds in MyCound; CreateToInd does the same for
    /// level-To buildings. MyAttackBuiDingValue overwrites both. With MyID 0 values (30, 50) at
    /// RoundNum 3, two One buildings and one To building give 25 + 2·30 + 1·50 = 135 gongye.
    /// </summary>
    [SerializeField]
    private int CreateOnInd = 30;


    [SerializeField]
    private int CreateToInd = 50;
    /// <summary>
    /// Enemy counterparts of CreateOnInd and CreateToInd. EnemyAddNum reads them and
    /// EnemyAttackBuiDingValue overwrites them.
    /// </summary>
    private int EnemyCreateOnInd = 30;
    [SerializeField]
    private int EnemyCreateToInd = 50;
    //敌人数值
    public   int EnemyOneMyAttackQiZi;
    /// <summary>
    /// Enemy price and stat tables, filled by EnemyAttackBuiDingValue in the same argument order as
    /// the player's tables. Each Enemy field mirrors the player field of the same name without the
    /// prefix.
    /// </summary>
    public  int EnemyOneMyBuiDingQiZi;
    public  int EnemyOneMyAttackCiLun;
    public  int EnemyOneMyBuiDingCiLun;
    public  int EnemyToMyAttackQiZi;
    public  int EnemyToMyBuiDingQiZi;
    public  int EnemyToMyAttackCiLun;
    public  int EnemyToMyBuiDingCiLun;
    /// <summary>
    /// Per-attack charges for enemy cards. EnemyAttackPao charges the One pair for level-One cards.
    /// The To pair is charged by EnemyAttackPao and by the paid path of EnemyAttack for level-To
    /// cards. For enemyID 0 the To pair is 2 zhihui and 20 gongye.
    /// </summary>
    public   int EnemyOneMyAttackQiZiGongji;
    public  int EnemyOneMyAttackCiLunGongji;
    public  int EnemyToMyAttackQiZiGongji;
    public int EnemyToMyAttackCiLunGongji;
    public int EnemyCreateBuiDingQiZi;
    public  int EnemyCreateBuiDingChiLun;
    public  int EnemyCreateAttackQiZi;
    public  int EnemyCreateAttackChiLun;
    public  int EnemyOnAttackHP;
    public  int EnemyOnAttackValue;
    public  int EnemyToAttackHP;
    public int EnemyToAttackValue;
    public int EnemyOnBuiDingChiLun;
    public int EnemyOnBuiDingShengMing;
    public int EnemyToBuiDingChiLun;
    public int EnemyToBuiDingShengMing;
    /// <summary>
    /// Charge counter for the enemyID 1 skill in EnmeyFangYU. The skill runs while this is above
    /// zero, and its price depends on the current value: 3 → 1 zhihui and 20 gongye, 2 → 2 and 30,
    /// 1 → 2 and 50. Each card the skill shields lowers the counter by one.
    /// </summary>
    public int EnemyHunDunRound=3;
    //仇恨值
    public int MyHate;
    /// <summary>
    /// Enemy-side hate total. Update fills the end panel with its second text once this reaches
    /// MAXEnemyHate. EnemyAttack raises MyHate, the player-side total, not this one.
    /// </summary>
    public int EnemyHate;
    /// <summary>
    /// Caps set from the fifth argument of MyHateValue and EnemyHateValue: 50 for ID 0, 70 for ID 1
    /// and 60 for ID 2.
    /// </summary>
    public int MAXMyHate;
    public int MAXEnemyHate;
    /// <summary>
    /// Per-card hate amounts written by EnemyHateValue; the Enemy-prefixed set below is written by
    /// MyHateValue.
    /// </summary>
    public int OneAttackHate;
    public int ToAttackHate;
    public int OneBuiDingHate;
    public int ToBuiDingHate;
    public int EnemyOneAttackHate;
    public int EnemyToAttackHate;
    public int EnemyOneBuiDingHate;
    public int EnemyToBuiDingHate;
    public Text MyHateText;
    public Text EnemyHateText;
    public Slider MyHateSlider;
    public Slider EnemyHateSlider;
    //攻击建筑数
    public bool isAttack;
    public Attack AttNum;
    /// <summary>
    /// Counts of level-One and level-To player buildings. MyCound rebuilds them from zero by
    /// reading isTo. Destroyed buildings that still carry the tag are counted too.
    /// </summary>
    public int MyOneBuilding;
    public int MyToBuilding;
    /// <summary>
    /// Enemy counterparts, rebuilt the same way at the start of EnemyAddNum.
    /// </summary>
    public int EnemyOneBuilding;
    public int EnemyToBuilding;
    //生成地区
    public GameObject MyTranAttack;
    /// <summary>
    /// Parent transforms for new player cards; each spawn calls SetParent so the new object sits
    /// under the matching area.
    /// </summary>
    public GameObject MyTranBuilDing;
    public GameObject EnemyTranAttack;
    public GameObject EnemyTranBuilDing;
    //gameobject预制体
    public GameObject AttackObj;
    /// <summary>
    /// Prefab cloned for new player buildings. AttackObj, EnemyAttackObj and EnemyBuilDingObj serve
    /// the other three card kinds the same way.
    /// </summary>
    public GameObject BuilDingObj;
    public GameObject EnemyAttackObj;
    public GameObject EnemyBuilDingObj;
    //建筑物数量
    public GameObject[] MyAttackList;
    /// <summary>
    /// Player buildings found by the MyBuiDing tag. Like the other three lists it is a snapshot
    /// that goes stale when cards are spawned or retagged. Methods that count or pick from it
    /// usually re-fetch it first. RoundPanel, RoundHuDun and PaoTa use it as last stored.
    /// </summary>
    public GameObject[] BuilDindList;
    /// <summary>
    /// Card caps set by MyBuiDingValue: 6 attack cards and 4 buildings for MyID 0, 5 and 5 for MyID
    /// 1, 4 and 6 for MyID 2.
    /// </summary>
    public int MAXmyAttack;
    public int MAXmyBuiDing;
    /// <summary>
    /// Enemy attack cards by tag. EnemyAttack, EnemyCreateBuiDing, UpgroBuiDing and EnemyAttackPao
    /// refresh it, while EnmeyFangYU uses it as last stored.
    /// </summary>
    public GameObject[] EnemyAttackList;
    public GameObject[] EnemyBuilDindList;
    /// <summary>
    /// Enemy caps, set by EnemyBuiDingValue with the same per-ID values as the player's caps.
    /// </summary>
    public int MAXEnemyAttack;
    public int MAXEnemyBuiDing;
    //文本参数
    public Text RoundText;
    /// <summary>
    /// Resource labels that UpdateText rewrites each frame.
    /// </summary>
    public Text EnemyTextComm;
    public Text EnemyTextInd;
    public Text MyTextComm;
    public Text MyTextInd;
    //按钮参数
    public Button CreAtt;
    /// <summary>
    /// Purchase buttons; isCreate recomputes whether they are interactable from the caps, destroyed
    /// cards and One prices.
    /// </summary>
    public Button CreBui;
    //判断回合
    public bool isMyRound;
    /// <summary>
    /// Tallies shown on the end panel; InitNum zeroes them at the start of a match.
    /// </summary>
    public int MyAttackNum;
    public int MyBuiDingNum;
    public int EnemyAttackNum;
    public int EnemyBuiDingNum;
    //结束界面
    public GameObject EndPanel;
    /// <summary>
    /// End-panel texts; Update fills them on every frame in which a hate cap is reached.
    /// </summary>
    public Text EndText;
    public Text Te000;
    public Text Te0;
    public Text Te1;
    public Text Te2;
    public Text Te3;

    //动画控制
    public Text mycomm;
    /// <summary>
    /// Cost labels. UpdateAttack writes the next attack card's zhihui and gongye price into myInd
    /// and mycomm. UpdateBuiDing writes the next building's price into enemyInd and enemycomm.
    /// </summary>
    public Text myInd;
    public Text enemycomm;
    public Text enemyInd;

    /// <summary>
    /// Activated in OnInit when MyID is 2; EnemyPanel is activated the same way when enemyID is 2.
    /// </summary>
    public GameObject MyPanel;
    public GameObject EnemyPanel;
    /// <summary>
    /// Scratch reference to the object just instantiated; the next spawn overwrites it.
    /// </summary>
    private GameObject go;
    /// <summary>
    /// Gate for EnemyAttackPao, which acts only while this equals 3 and isHui is false.
    /// </summary>
    public int MyAttackLev;
    /// <summary>
    /// Shots left for PaoTa. MyCound sets it to 2 at the start of each player turn, and each PaoTa
    /// shot that is paid for takes one.
    /// </summary>
    public int AttackNum;
    /// <summary>
    /// While true, EnemyAttackPao and PaoTa do nothing. EnmeyFaYUAttack clears it for 5 zhihui and
    /// 200 gongye and restores EnemyPao.enemyPao to 50 HP.
    /// </summary>
    public bool isHui;
    /// <summary>
    /// Empty; the match is set up by OnInit instead.
    /// </summary>
    private void Start()
    {

    }

    /// <summary>
    /// Must run before play. InitNum zeroes the counters first. Then each side loads its tables
    /// before any card is spawned, because spawned cards copy the fields those tables fill. IDs 0
    /// and 2 start with one card, an attack card and a building respectively, and ID 1 starts with
    /// none. An ID outside 0 to 2 loads no tables.
    /// </summary>
    public void OnInit()
    {
        //数值判断
        InitNum();
        // Player opens. The player gets lower starting gongye and the enemy higher than in the
        // other branch, and the match goes straight to MyCound.
        if (startPanel.isFrist)
        {
            isFrist = true;
            isMyRound = true;
            switch (startPanel.MyID)
            {
                case 0:
                    // MyID 0 tables: hate cap 50, caps of 6 attack cards and 4 buildings. The
                    // starting attack card gets OnAttackValue 5 and OnAttackHP 15 from the call on
                    // the next line.
                    MyHateValue(4, 6, 5, 8, 50);
                    MyAttackBuiDingValue(1, 2, 30, 40, 2, 2, 60, 65, 1, 10, 2, 20, 3, 55, 2, 45, 5, 15, 10, 45, 30, 20, 50, 40, 30, 50);
                    MyBuiDingValue(6, 4);

                    // Starting gongye. With RoundNum at its initializer 1, the MyCound at the end
                    // of this branch moves it to 2 and adds 20. ID 0 owns no buildings yet, so the
                    // first turn opens with 70 gongye and 4 zhihui.
                    Mygongye = 50;
                    // Starting attack card. It is tagged MyAttack so the tag searches include it,
                    // and its HP, max HP and slider max are all set from OnAttackHP.
                    go = Instantiate(AttackObj);
                    go.tag = "MyAttack";
                    //设置生成物的牌组值，并复制
                    go.GetComponent<Attack>().AttackNum = OnAttackValue;
                    go.GetComponent<Attack>().HPNum = OnAttackHP;
                    go.GetComponent<Attack>().MaxHPNum = OnAttackHP;
                    go.GetComponent<Attack>().HPSlider.maxValue = OnAttackHP;
                    go.GetComponent<Attack>().isAttack = false;
                    //转换生成物的父类
                    go.transform.SetParent(MyTranAttack.transform);
                    break;
                case 1:
                    // MyID 1 loads its tables but spawns no card. Its extra income comes later
                    // from shielded buildings in MyCound.
                    MyBuiDingValue(5, 5);
                    MyAttackBuiDingValue(1, 2, 25, 35, 2, 2, 50, 55, 1, 15, 2, 30, 2, 45, 2, 35, 4, 15, 8, 30, 35, 20, 60, 35, 35, 60);
                    Mygongye = 60;
                    MyHateValue(4, 6, 5, 8, 70);
                    break;
                case 2:
                    Mygongye = 70;
                    // MyID 2 shows MyPanel and starts with one building.
                    MyPanel.SetActive(true);
                    MyHateValue(3, 5, 4, 6, 60);
                    MyBuiDingValue(4, 6);
                    MyAttackBuiDingValue(1, 1, 25, 35, 2, 2, 50, 55, 1, 15, 2, 25, 1, 40, 2, 30, 5, 10, 8, 25, 40, 25, 65, 50, 40, 65);
                    go = Instantiate(BuilDingObj);
                    go.transform.SetParent(MyTranBuilDing.transform);
                    // The starting building receives this component as cardRound, then IndNum 40
                    // and HP 25 from the ID 2 table.
                    go.GetComponent<BuiDing>().cardRound = this;
                    //设置生成物的牌组值，并复制
                    go.GetComponent<BuiDing>().IndNum = OnBuiDingChiLun;
                    go.GetComponent<BuiDing>().HPNum = OnBuiDingShengMing;
                    go.GetComponent<BuiDing>().MaxHPNum = OnBuiDingShengMing;
                    go.GetComponent<BuiDing>().HPSlider.maxValue = OnBuiDingShengMing;
                    //添加标签
                    go.tag = "MyBuiDing";
                    MyAttackList = GameObject.FindGameObjectsWithTag("MyBuiDing");
                    break;
            }
            switch (startPanel.enemyID)
            {
                case 0:
                    // Enemy ID 0 uses the same table values as player ID 0.
                    EnemyAttackBuiDingValue(1, 2, 30, 40, 2, 2, 60, 65, 1, 10, 2, 20, 3, 55, 2, 45, 5, 15, 10, 45, 30, 20, 50, 40, 30, 50);
                    EnemyBuiDingValue(6, 4);
                    EnemyHateValue(4, 6, 5, 8, 50);
                    Enemygongye = 80;
                    // Enemy starting attack card, tagged EnemyAttack. For enemyID 0 it has attack
                    // 5 and 15 HP.
                    go = Instantiate(EnemyAttackObj);
                    go.tag = "EnemyAttack";
                    //设置生成物的牌组值，并复制
                    go.GetComponent<EnemyAttack>().AttackNum = EnemyOnAttackValue;
                    go.GetComponent<EnemyAttack>().HPNum = EnemyOnAttackHP;
                    go.GetComponent<EnemyAttack>().MaxHPNum = EnemyOnAttackHP;
                    go.GetComponent<EnemyAttack>().HPSlider.maxValue = EnemyOnAttackHP;
                    go.GetComponent<EnemyAttack>().isAttack = false;
                    //转换生成物的父类
                    go.transform.SetParent(EnemyTranAttack.transform);
                    break;
                case 1:
                    Enemygongye = 80;
                    EnemyAttackBuiDingValue(1, 2, 25, 35, 2, 2, 50, 55, 1, 15, 2, 30, 2, 45, 2, 35, 4, 15, 8, 30, 35, 20, 60, 35, 35, 60);
                    EnemyHateValue(4, 6, 5, 8, 70);
                    EnemyBuiDingValue(5, 5);
                    break;
                case 2:
                    EnemyBuiDingValue(4, 6);
                    EnemyAttackBuiDingValue(1, 1, 25, 35, 2, 2, 50, 55, 1, 15, 2, 25, 1, 40, 2, 30, 5, 10, 8, 25, 40, 25, 65, 50, 40, 65);
                    Enemygongye = 100;
                    EnemyHateValue(3, 5, 4, 6, 60);
                    // Enemy ID 2 starts with one building and shows EnemyPanel.
                    go = Instantiate(EnemyBuilDingObj);
                    go.transform.SetParent(EnemyTranBuilDing.transform);
                    // The building receives cardRound, then IndNum 40 and HP 25 from the enemy ID
                    // 2 table.
                    go.GetComponent<EnemyBuiDing>().cardRound = this;
                    //设置生成物的牌组值，并复制
                    go.GetComponent<EnemyBuiDing>().IndNum = EnemyOnBuiDingChiLun;
                    go.GetComponent<EnemyBuiDing>().HPNum = EnemyOnBuiDingShengMing;
                    go.GetComponent<EnemyBuiDing>().MaxHPNum = EnemyOnBuiDingShengMing;
                    go.GetComponent<EnemyBuiDing>().HPSlider.maxValue = EnemyOnBuiDingShengMing;
                    //添加标签
                    go.tag = "EnemyBuiDing";
                    EnemyPanel.SetActive(true);
                    EnemyBuilDindList = GameObject.FindGameObjectsWithTag("EnemyBuiDing");
                    break;
            }
            // Starts the first player turn; MyCound itself pays the income for it.
            MyCound();
        }
        else if (!startPanel.isFrist)
        {
            // Enemy opens. Both turn counters start from 0, and the EndRound call below runs the
            // enemy turn before the player's first MyCound.
            round = 0;
            RoundNum = 0;
            isFrist = false;
            isMyRound = false;
            switch (startPanel.MyID)
            {
                case 0:
                    MyHateValue(4, 6, 5, 8, 50);
                    MyBuiDingValue(6, 4);
                    MyAttackBuiDingValue(1, 2, 30, 40, 2, 2, 60, 65, 1, 10, 2, 20, 3, 55, 2, 45, 5, 15, 10, 45, 30, 20, 50, 40, 30, 50);
                    // The second mover's starting gongye is higher: 80, 90 or 100 per MyID,
                    // against 50, 60 or 70 when the player opens.
                    Mygongye = 80;
                    go = Instantiate(AttackObj);
                    go.tag = "MyAttack";
                    //设置生成物的牌组值，并复制
                    go.GetComponent<Attack>().AttackNum = OnAttackValue;
                    go.GetComponent<Attack>().HPNum = OnAttackHP;
                    go.GetComponent<Attack>().MaxHPNum = OnAttackHP;
                    go.GetComponent<Attack>().HPSlider.maxValue = OnAttackHP;
                    go.GetComponent<Attack>().isAttack = false;
                    //转换生成物的父类
                    go.transform.SetParent(MyTranAttack.transform);
                    break;
                case 1:
                    Mygongye = 90;
                    MyHateValue(4, 5, 5, 6, 70);
                    MyAttackBuiDingValue(1, 2, 25, 35, 2, 2, 50, 55, 1, 15, 2, 30, 2, 45, 2, 35, 4, 15, 8, 30, 35, 20, 60, 35, 35, 60);
                    MyBuiDingValue(5, 5);
                    break;
                case 2:
                    Mygongye = 100;
                    MyHateValue(3, 5, 4, 6, 60);
                    MyBuiDingValue(4, 6);
                    MyAttackBuiDingValue(1, 1, 25, 35, 2, 2, 50, 55, 1, 15, 2, 25, 1, 40, 2, 30, 5, 10, 8, 25, 40, 25, 65, 50, 40, 65);
                    go = Instantiate(BuilDingObj);
                    go.transform.SetParent(MyTranBuilDing.transform);
                    go.GetComponent<BuiDing>().cardRound = this;
                    //设置生成物的牌组值，并复制
                    go.GetComponent<BuiDing>().IndNum = OnBuiDingChiLun;
                    go.GetComponent<BuiDing>().HPNum = OnBuiDingShengMing;
                    go.GetComponent<BuiDing>().MaxHPNum = OnBuiDingShengMing;
                    go.GetComponent<BuiDing>().HPSlider.maxValue = OnBuiDingShengMing;
                    //添加标签
                    go.tag = "MyBuiDing";
                    MyPanel.SetActive(true);
                    MyAttackList = GameObject.FindGameObjectsWithTag("MyBuiDing");
                    break;
            }
            switch (startPanel.enemyID)
            {
                case 0:
                    EnemyAttackBuiDingValue(1, 2, 30, 40, 2, 2, 60, 65, 1, 10, 2, 20, 3, 55, 2, 45, 5, 15, 10, 45, 30, 20, 50, 40, 30, 50);
                    // The enemy starts with less here: 50, 60 or 70 gongye, against 80, 80 or 100
                    // when the player opens.
                    Enemygongye = 50;
                    EnemyHateValue(4, 6, 5, 8, 50);
                    EnemyBuiDingValue(6, 4);
                    go = Instantiate(EnemyAttackObj);
                    //添加标签
                    go.tag = "EnemyAttack";
                    go.GetComponent<EnemyAttack>().AttackNum = EnemyOnAttackValue;
                    go.GetComponent<EnemyAttack>().HPNum = EnemyOnAttackHP;
                    go.GetComponent<EnemyAttack>().MaxHPNum = EnemyOnAttackHP;
                    go.GetComponent<EnemyAttack>().HPSlider.maxValue = EnemyOnAttackHP;
                    go.GetComponent<EnemyAttack>().isAttack = false;
                    //转换生成物的父类
                    go.transform.SetParent(EnemyTranAttack.transform);
                    break;
                case 1:
                    Enemygongye = 60;
                    EnemyAttackBuiDingValue(1, 2, 25, 35, 2, 2, 50, 55, 1, 15, 2, 30, 2, 45, 2, 35, 4, 15, 8, 30, 35, 20, 60, 35, 35, 60);
                    EnemyHateValue(4, 5, 5, 6, 70);
                    EnemyBuiDingValue(5, 5);
                    break;
                case 2:
                    EnemyHateValue(3, 5, 4, 6, 60);
                    EnemyAttackBuiDingValue(1, 1, 25, 35, 2, 2, 50, 55, 1, 15, 2, 25, 1, 40, 2, 30, 5, 10, 8, 25, 40, 25, 65, 50, 40, 60);
                    EnemyBuiDingValue(4, 6);
                    Enemygongye = 70;
                    go = Instantiate(EnemyBuilDingObj);
                    go.transform.SetParent(EnemyTranBuilDing.transform);
                    go.GetComponent<EnemyBuiDing>().cardRound = this;
                    //设置生成物的牌组值，并复制

                    go.GetComponent<EnemyBuiDing>().IndNum = EnemyOnBuiDingChiLun;
                    go.GetComponent<EnemyBuiDing>().HPNum = EnemyOnBuiDingShengMing;
                    go.GetComponent<EnemyBuiDing>().MaxHPNum = EnemyOnBuiDingShengMing;
                    go.GetComponent<EnemyBuiDing>().HPSlider.maxValue = EnemyOnBuiDingShengMing;
                    //添加标签
                    go.tag = "EnemyBuiDing";
                    EnemyPanel.SetActive(true);
                    EnemyBuilDindList = GameObject.FindGameObjectsWithTag("EnemyBuiDing");
                    break;
            }
            // Hands the opening turn to the enemy. EndRound pays enemy income, then NextRound acts
            // one second later and finishes with MyCound.
            EndRound();
        }

    }

    /// <summary>
    /// Runs every frame, so button states, labels, end checks and cooldown labels are all
    /// re-evaluated continuously, not only when a turn changes.
    /// </summary>
    private void Update()
    {
        // isCreate re-fetches MyAttackList and BuilDindList on every frame, and RoundPanel,
        // RoundHuDun and PaoTa rely on that snapshot.
        isCreate();
        UpdateText();
        //检测生成物数量，显示将要升级的出生物的信息
        UpdateBuiDing();
        // Both cost updaters re-fetch their list. They show the Create price while a destroyed
        // card is present and the One price otherwise.
        UpdateAttack();
        //数值保护
        if (Enemyzhihui < 0)
        {
            // EnmeyFangYU charges without a funds check, and EnemyAttack can charge twice per card
            // after one check. These counters can therefore dip below zero, and they are floored
            // here on the next frame.
            Enemyzhihui = 0;
        }
        if (Enemygongye < 0)
        {
            Enemygongye = 0;
        }
        //判断胜利条件
        if (MyHate >= MAXMyHate)
        {
            // Reached when MyHate hits MAXMyHate. The check repeats every frame. If both caps are
            // reached in the same frame, the EnemyHate block below runs after this one, so its
            // EndText is the one left showing.
            EndPanel.SetActive(true);
            EndText.text = "你失败了";
            // Te000 gets the turn count and Te0 to Te3 get the four tallies.
            Te000.text = RoundNum.ToString();
            Te0.text = MyAttackNum.ToString();
            Te1.text = MyBuiDingNum.ToString();
            Te2.text = EnemyAttackNum.ToString();
            Te3.text = EnemyBuiDingNum.ToString();
        }
        if (EnemyHate >= MAXEnemyHate)
        {
            // Reached when EnemyHate hits MAXEnemyHate; fills the same texts as the block above.
            EndPanel.SetActive(true);
            EndText.text = "你胜利了";
            Te000.text = RoundNum.ToString();
            Te0.text = MyAttackNum.ToString();
            Te1.text = MyBuiDingNum.ToString();
            Te2.text = EnemyAttackNum.ToString();
            Te3.text = EnemyBuiDingNum.ToString();
        }
        // Cooldown label for the player's character, written through the static
        // SkillsManager.skills reference.
        switch (startPanel.MyID)
        {
            //判断主角的技能cd
            case 0:
                SkillsManager.skills.RoundDes.text = ("冷却:" + AttackRound);
                break;
            case 1:
                SkillsManager.skills.RoundDes.text = ("冷却:" + FangYURound);
                // For MyID 1 the skill values follow GameMnager.gam.Round, which EndRound resets
                // to 0. Round 0 passes (2, 50), 1 passes (2, 30) and 2 passes (1, 20); other
                // values make no call. These are the same pairs EnmeyFangYU charges at counter
                // values 1, 2 and 3.
                switch (GameMnager.gam.Round)
                {
                    case 0:
                        SkillsManager.skills.SkiilValue(2, 50);
                        break;
                    case 1:
                        SkillsManager.skills.SkiilValue(2, 30);
                        break;
                    case 2:
                        SkillsManager.skills.SkiilValue(1, 20);
                        break;
                }
                break;
            case 2:
                SkillsManager.skills.RoundDes.text = ("冷却:" + FaYuRound);
                
                break;
        }
        // Only enemyID 0 has a counter here; IDs 1 and 2 show a fixed 0.
        switch (startPanel.enemyID)
        {
            //判断敌人技能cd
            case 0:
                SkillsManager.skills.EnemyRoundDes.text = ("冷却:" + EnemyAttackRound);
                break;
            case 1:
                SkillsManager.skills.EnemyRoundDes.text = ("冷却:" + 0);
                break;
            case 2:
                SkillsManager.skills.EnemyRoundDes.text = ("冷却:" + 0);
                break;
        }
    }

    //cd是指冷却时间，也就是说此技能在回合结束时需要等几个回合后才能使用


    //我方回合的判断
    public void MyCound()
    {
        //回合数
        round++;
        // Starts a player turn. AttackNum refills PaoTa's two shots, RoundNum moves up before the
        // income switch reads it, and both skill cooldowns tick down with a floor of zero.
        AttackNum = 2;

        RoundNum++;
        // MyID 2 also refills MyThreeAttack.my's AttackNum to 2.
        if (startPanel.MyID == 2)
        {
            MyThreeAttack.my.AttackNum = 2;
        }
        // Decremented only while positive, so it stops at 0. Update shows this value on the skill
        // label for MyID 0.
        if(AttackRound>0)
         AttackRound--;
        // The enemy's cooldown ticks on the player's turn. NextRound calls EnemyAttack before
        // MyCound, so a freshly set 3 is already 2 when the enemy next acts.
        if (EnemyAttackRound >0)
        {
            EnemyAttackRound--;
        }
        //主角回合
        isMyRound = true;
        //按钮判断
        isCreate();
        //数量初始化
        MyOneBuilding = 0;
        // Building counts restart from zero so that income follows the cards present right now.
        MyToBuilding = 0;
        //生物放置
        MyAttackList = GameObject.FindGameObjectsWithTag("MyAttack");
        // Clears isAttack on every player attack card at the start of the turn.
        if (MyAttackList.Length != 0)
        {
            for (int i = 0; i < MyAttackList.Length; i++)
            {
                MyAttackList[i].GetComponent<Attack>().isAttack = false;
            }
        }
        // Counts One and To buildings by isTo. Destroyed buildings still tagged MyBuiDing are
        // counted too, since isDes is not read here.
        BuilDindList = GameObject.FindGameObjectsWithTag("MyBuiDing");
        if (BuilDindList.Length != 0)
        {
            for (int i = 0; i < BuilDindList.Length; i++)
            {
                if (BuilDindList[i].GetComponent<BuiDing>().isTo)
                {
                    MyToBuilding += 1;
                }
                else if (!BuilDindList[i].GetComponent<BuiDing>().isTo)
                {
                    MyOneBuilding += 1;
                }
            }
        }
        // Income tier by RoundNum. Zhihui is replaced by RoundNum + 2 for tiers 1 to 8 and by 10
        // after that. Gongye gains a base of 20, 20, 25, 25, 30, 30, 35, 35, then 40, plus
        // CreateOnInd per One building and CreateToInd per To building. Unspent zhihui is lost;
        // gongye carries over.
        switch (RoundNum)
        {
            case 1:
                Myzhihui = 3;
                Mygongye += 20 + MyOneBuilding * CreateOnInd + MyToBuilding * CreateToInd;
                // MyID 1 bonus: each building with HunDun set adds 35 more gongye at level To or
                // 20 at level One. At RoundNum 5 with MyID 1 rates (35, 60), one plain One
                // building and one shielded To building give 30 + 35 + 60 + 35 = 160 gongye.
                if (startPanel.MyID == 1)
                {
                    for (int i = 0; i < BuilDindList.Length; i++)
                    {
                        if (BuilDindList[i].GetComponent<BuiDing>().isTo && BuilDindList[i].GetComponent<BuiDing>().HunDun == true)
                        {
                            Mygongye += 35;
                        }
                        if (!BuilDindList[i].GetComponent<BuiDing>().isTo && BuilDindList[i].GetComponent<BuiDing>().HunDun == true)
                        {
                            Mygongye += 20;
                        }
                    }
                }

                break;
            case 2:
                Myzhihui = 4;
                Mygongye += 20 + MyOneBuilding * CreateOnInd + MyToBuilding * CreateToInd;
                if (startPanel.MyID == 1)
                {
                    for (int i = 0; i < BuilDindList.Length; i++)
                    {
                        if (BuilDindList[i].GetComponent<BuiDing>().isTo && BuilDindList[i].GetComponent<BuiDing>().HunDun == true)
                        {
                            Mygongye += 35;
                        }
                        if (!BuilDindList[i].GetComponent<BuiDing>().isTo && BuilDindList[i].GetComponent<BuiDing>().HunDun == true)
                        {
                            Mygongye += 20;
                        }
                    }
                }
                break;
            case 3:
                
                Myzhihui = 5;
                Mygongye += 25 + MyOneBuilding * CreateOnInd + MyToBuilding * CreateToInd;
                if (startPanel.MyID == 1)
                {
                    for (int i = 0; i < BuilDindList.Length; i++)
                    {
                        if (BuilDindList[i].GetComponent<BuiDing>().isTo && BuilDindList[i].GetComponent<BuiDing>().HunDun == true)
                        {
                            Mygongye += 35;
                        }
                        if (!BuilDindList[i].GetComponent<BuiDing>().isTo && BuilDindList[i].GetComponent<BuiDing>().HunDun == true)
                        {
                            Mygongye += 20;
                        }
                    }
                }
                break;
            case 4:
                
                Myzhihui = 6;
                Mygongye += 25 + MyOneBuilding * CreateOnInd + MyToBuilding * CreateToInd;
                if (startPanel.MyID == 1)
                {
                    for (int i = 0; i < BuilDindList.Length; i++)
                    {
                        if (BuilDindList[i].GetComponent<BuiDing>().isTo && BuilDindList[i].GetComponent<BuiDing>().HunDun == true)
                        {
                            Mygongye += 35;
                        }
                        if (!BuilDindList[i].GetComponent<BuiDing>().isTo && BuilDindList[i].GetComponent<BuiDing>().HunDun == true)
                        {
                            Mygongye += 20;
                        }
                    }
                }
                break;
            case 5:
           
                Myzhihui = 7;
                Mygongye += 30 + MyOneBuilding * CreateOnInd + MyToBuilding * CreateToInd;
                if (startPanel.MyID == 1)
                {
                    for (int i = 0; i < BuilDindList.Length; i++)
                    {
                        if (BuilDindList[i].GetComponent<BuiDing>().isTo && BuilDindList[i].GetComponent<BuiDing>().HunDun == true)
                        {
                            Mygongye += 35;
                        }
                        if (!BuilDindList[i].GetComponent<BuiDing>().isTo && BuilDindList[i].GetComponent<BuiDing>().HunDun == true)
                        {
                            Mygongye += 20;
                        }
                    }
                }
                break;
            case 6:
               
                Myzhihui = 8;
                Mygongye += 30 + MyOneBuilding * CreateOnInd + MyToBuilding * CreateToInd;
                if (startPanel.MyID == 1)
                {
                    for (int i = 0; i < BuilDindList.Length; i++)
                    {
                        if (BuilDindList[i].GetComponent<BuiDing>().isTo && BuilDindList[i].GetComponent<BuiDing>().HunDun == true)
                        {
                            Mygongye += 35;
                        }
                        if (!BuilDindList[i].GetComponent<BuiDing>().isTo && BuilDindList[i].GetComponent<BuiDing>().HunDun == true)
                        {
                            Mygongye += 20;
                        }
                    }
                }
                break;
            case 7:
                
                Myzhihui = 9;
                Mygongye += 35 + MyOneBuilding * CreateOnInd + MyToBuilding * CreateToInd;
                if (startPanel.MyID == 1)
                {
                    for (int i = 0; i < BuilDindList.Length; i++)
                    {
                        if (BuilDindList[i].GetComponent<BuiDing>().isTo && BuilDindList[i].GetComponent<BuiDing>().HunDun == true)
                        {
                            Mygongye += 35;
                        }
                        if (!BuilDindList[i].GetComponent<BuiDing>().isTo && BuilDindList[i].GetComponent<BuiDing>().HunDun == true)
                        {
                            Mygongye += 20;
                        }
                    }
                }
                break;
            case 8:
               
                Myzhihui = 10;
                Mygongye += 35 + MyOneBuilding * CreateOnInd + MyToBuilding * CreateToInd;
                if (startPanel.MyID == 1)
                {
                    for (int i = 0; i < BuilDindList.Length; i++)
                    {
                        if (BuilDindList[i].GetComponent<BuiDing>().isTo && BuilDindList[i].GetComponent<BuiDing>().HunDun == true)
                        {
                            Mygongye += 35;
                        }
                        if (!BuilDindList[i].GetComponent<BuiDing>().isTo && BuilDindList[i].GetComponent<BuiDing>().HunDun == true)
                        {
                            Mygongye += 20;
                        }
                    }
                }
                break;
            // Covers RoundNum 9 and above, and any value outside 1 to 8, including 0.
            default:
                Myzhihui = 10;
                Mygongye += 40 + MyOneBuilding * CreateOnInd + MyToBuilding * CreateToInd;
                if (startPanel.MyID == 1)
                {
                    for (int i = 0; i < BuilDindList.Length; i++)
                    {
                        if (BuilDindList[i].GetComponent<BuiDing>().isTo && BuilDindList[i].GetComponent<BuiDing>().HunDun == true)
                        {
                            Mygongye += 35;
                        }
                        if (!BuilDindList[i].GetComponent<BuiDing>().isTo && BuilDindList[i].GetComponent<BuiDing>().HunDun == true)
                        {
                            Mygongye += 20;
                        }
                    }
                }
                break;
        }
        // Re-evaluates the buttons after income is paid, because the earlier call in this method
        // saw the funds before payment.
        isCreate();
    }
    /// <summary>
    /// Zeroes the turn counter, both sides' resources and hate, and the end-panel tallies.
    /// RoundNum, caps, prices and cooldowns are left as they are. OnInit calls this before loading
    /// tables, so the per-ID values set afterwards survive.
    /// </summary>
    public void InitNum()
    {
        //数值初始化
        round = 0;
        Myzhihui = 0;
        Mygongye = 0;
        Enemyzhihui = 0;
        Enemygongye = 0;
        MyHate = 0;
        EnemyHate = 0;
        MyAttackNum = 0;
        MyBuiDingNum = 0;
        EnemyAttackNum = 0;
        EnemyBuiDingNum = 0;
    }
    //生物生成器
    public void CreateAttack()
    {
        // Plays the sound on every call, even when nothing can be bought. The steps below rebuild
        // a destroyed card first and buy a new one only if no rebuild happened, so each call takes
        // at most one action.
        MusicManager.musicManager.AudioPlay(MusicManager.musicManager.music[1], transform.position);
        MyAttackList = GameObject.FindGameObjectsWithTag("MyAttack");
        // Below the cap: try a rebuild at Create prices, otherwise buy a new card at One prices.
        // If a destroyed card exists but its rebuild is unaffordable, the loop moves on and a
        // cheaper new card can still be bought. For MyID 0 with 2 zhihui and 40 gongye, the 2/45
        // rebuild fails and the 1/30 purchase goes through.
        if (MyAttackList.Length < MAXmyAttack)
        {
            for (int i = 0; i < MyAttackList.Length; i++)
            {
                if (MyAttackList[i].GetComponent<Attack>().isDes)
                {
                    if (Myzhihui >= CreateAttackQiZi && Mygongye >= CreateAttackChiLun)
                    {
                        Myzhihui -= CreateAttackQiZi;
                        Mygongye -= CreateAttackChiLun;
                        print("1");
                        // The restored card gets cardRound, the To stats, isTo and the ToLevel
                        // sprite on its first child's Image. It then loses isDes, so later loops
                        // no longer treat it as destroyed.
                        MyAttackList[i].GetComponent<Attack>().cardRound = this;
                        //设置生成物的牌组值，并复制

                        MyAttackList[i].GetComponent<Attack>().AttackNum = ToAttackValue;
                        MyAttackList[i].GetComponent<Attack>().HPNum = ToAttackHP;
                        MyAttackList[i].GetComponent<Attack>().MaxHPNum = ToAttackHP;
                        MyAttackList[i].GetComponent<Attack>().HPSlider.maxValue = ToAttackHP;
                        MyAttackList[i].GetComponent<Attack>().isAttack = false;
                        MyAttackList[i].GetComponent<Attack>().isTo = true;
                        MyAttackList[i].transform.GetChild(0).GetComponent<Image>().sprite = MyAttackList[i].GetComponent<Attack>().ToLevel;
                        MyAttackList[i].GetComponent<Attack>().isDes = false;
                        // Refreshes the list before returning, which limits each call to one
                        // rebuild.
                        MyAttackList = GameObject.FindGameObjectsWithTag("MyAttack");

                        return;
                    }

                }
            }
                
            // New card at One prices. Reached when no destroyed card exists or none could be
            // rebuilt.
            if (Myzhihui >= OneMyAttackQiZi && Mygongye >= OneMyAttackCiLun)
            {
                Myzhihui -= OneMyAttackQiZi;
                Mygongye -= OneMyAttackCiLun;
                go = Instantiate(AttackObj);
                // Parented under MyTranAttack before it is tagged. The re-fetch after tagging
                // brings the new card into MyAttackList.
                go.transform.SetParent(MyTranAttack.transform);
                go.GetComponent<Attack>().cardRound = this;
                //设置生成物的牌组值，并复制
                go.GetComponent<Attack>().AttackNum = OnAttackValue;
                go.GetComponent<Attack>().HPNum = OnAttackHP;
                go.GetComponent<Attack>().MaxHPNum = OnAttackHP;
                go.GetComponent<Attack>().HPSlider.maxValue = OnAttackHP;
                go.GetComponent<Attack>().isAttack = false;
                //添加标签
                go.tag = "MyAttack";
                MyAttackList = GameObject.FindGameObjectsWithTag("MyAttack");
               
            }
        }
        else if (MyAttackList.Length == MAXmyAttack)
        {
            // At the cap only a rebuild is possible; above the cap this method changes nothing.
            for (int i = 0; i < MyAttackList.Length; i++)
            {
                if (MyAttackList[i].GetComponent<Attack>().isDes)
                {
                    if (Myzhihui >= CreateAttackQiZi && Mygongye >= CreateAttackChiLun)
                    {
                        Myzhihui -= CreateAttackQiZi;
                        Mygongye -= CreateAttackChiLun;
                        print("1");
                        MyAttackList[i].GetComponent<Attack>().cardRound = this;
                        //设置生成物的牌组值，并复制
                        MyAttackList[i].GetComponent<Attack>().AttackNum = ToAttackValue;
                        MyAttackList[i].GetComponent<Attack>().HPNum = ToAttackHP;
                        MyAttackList[i].GetComponent<Attack>().MaxHPNum = ToAttackHP;
                        MyAttackList[i].GetComponent<Attack>().HPSlider.maxValue = ToAttackHP;
                        MyAttackList[i].GetComponent<Attack>().isAttack = false;
                        MyAttackList[i].GetComponent<Attack>().isTo = true;
                        MyAttackList[i].transform.GetChild(0).GetComponent<Image>().sprite = MyAttackList[i].GetComponent<Attack>().ToLevel;
                        MyAttackList[i].GetComponent<Attack>().isDes = false;
                        MyAttackList = GameObject.FindGameObjectsWithTag("MyAttack");
                        return;
                    }

                }
            }
        }
    }


    /// <summary>
    /// Mirrors CreateAttack for buildings. The guard uses &lt;= MAXmyBuiDing, so a ruin is rebuilt
    /// at the cap too, while a new building is bought only below it.
    /// </summary>
    public void CreateBuilDing()
    {
        // Follows the same sound-then-purchase flow as CreateAttack, over the building list.
        MusicManager.musicManager.AudioPlay(MusicManager.musicManager.music[1], transform.position);
        BuilDindList = GameObject.FindGameObjectsWithTag("MyBuiDing");
        if (BuilDindList.Length <= MAXmyBuiDing)
        {
            for (int i = 0; i < BuilDindList.Length; i++)
            {
                if (BuilDindList[i].GetComponent<BuiDing>().isDes)
                {

                    // Rebuild price check. For MyID 0, 3 zhihui and 55 gongye restore a building
                    // to 40 HP and IndNum 50.
                    if (Myzhihui >= CreateBuiDingQiZi && Mygongye >= CreateBuiDingChiLun)
                    {
                        Myzhihui -= CreateBuiDingQiZi;
                        Mygongye -= CreateBuiDingChiLun;
                        print("1");
                        BuilDindList[i].GetComponent<BuiDing>().cardRound = this;
                        //设置生成物的牌组值，并复制
                        BuilDindList[i].GetComponent<BuiDing>().HPNum = ToBuiDingShengMing;
                        BuilDindList[i].GetComponent<BuiDing>().IndNum = ToBuiDingChiLun;
                        BuilDindList[i].GetComponent<BuiDing>().MaxHPNum = ToBuiDingShengMing;
                        BuilDindList[i].GetComponent<BuiDing>().HPSlider.maxValue = ToBuiDingShengMing;
                        BuilDindList[i].GetComponent<BuiDing>().isTo = true;
                        // The sprite swap reads ToLevel from the same BuiDing component and writes
                        // it to child 0's Image.
                        BuilDindList[i].transform.GetChild(0).GetComponent<Image>().sprite = BuilDindList[i].GetComponent<BuiDing>().ToLevel;
                        BuilDindList[i].GetComponent<BuiDing>().isDes = false;
                        BuilDindList = GameObject.FindGameObjectsWithTag("MyBuiDing");
                        return;
                    }
                    
                }
            }
            // For MyID 0 a new building costs 2 zhihui and 40 gongye and starts at 20 HP and
            // IndNum 30.
            if (BuilDindList.Length < MAXmyBuiDing && Myzhihui >= OneMyBuiDingQiZi && Mygongye >= OneMyBuiDingCiLun)
            {
                Myzhihui -= OneMyBuiDingQiZi;
                Mygongye -= OneMyBuiDingCiLun;
                print("1");
                go = Instantiate(BuilDingObj);
                go.transform.SetParent(MyTranBuilDing.transform);
                go.GetComponent<BuiDing>().cardRound = this;
                //设置生成物的牌组值，并复制
                go.GetComponent<BuiDing>().IndNum = OnBuiDingChiLun;
                go.GetComponent<BuiDing>().HPNum = OnBuiDingShengMing;
                go.GetComponent<BuiDing>().MaxHPNum = OnBuiDingShengMing;
                go.GetComponent<BuiDing>().HPSlider.maxValue = OnBuiDingShengMing;
                //添加标签
                go.tag = "MyBuiDing";
                MyAttackList = GameObject.FindGameObjectsWithTag("MyBuiDing");
              
            }
        }
    }
    /// <summary>
    /// Recomputes CreAtt and CreBui. At a cap, a button is enabled when any card of that kind is
    /// destroyed, and the rebuild price is not checked. Below a cap, only whether the One price is
    /// affordable decides the state. Above a cap the button keeps its previous state.
    /// </summary>
    public void isCreate()
    {
        MyAttackList = GameObject.FindGameObjectsWithTag("MyAttack");
        BuilDindList = GameObject.FindGameObjectsWithTag("MyBuiDing");
        // Example: cap 6 with six attack cards and none destroyed leaves CreAtt disabled whatever
        // the funds.
        if (MyAttackList.Length == MAXmyAttack)
        {
            CreAtt.interactable = false;
            for (int i = 0; i < MyAttackList.Length; i++)
            {

                if (MyAttackList[i].GetComponent<Attack>().isDes)
                {
                    CreAtt.interactable = true;
                    // Leaves the loop only, so the building button is still evaluated below.
                    break;
                }
            }
        }
        else if (MyAttackList.Length < MAXmyAttack)
        {
            // Below the cap, only the One price is consulted for the attack button.
            if (Myzhihui >= OneMyAttackQiZi && Mygongye >= OneMyAttackCiLun)
            {
                CreAtt.interactable = true;
            }
            else
            {
                CreAtt.interactable = false;
            }
        }
        // Building counterpart. The return inside the loop ends the whole method, which skips
        // nothing because this block comes last.
        if (BuilDindList.Length == MAXmyBuiDing)
        {

            for (int i = 0; i < BuilDindList.Length; i++)
            {

                if (BuilDindList[i].GetComponent<BuiDing>().isDes)
                {
                    CreBui.interactable = true;
                    return;
                }
            }
            CreBui.interactable = false;
        }

        else if (BuilDindList.Length < MAXmyBuiDing)
        {
            if (Myzhihui >= OneMyBuiDingQiZi && Mygongye >= OneMyBuiDingCiLun)
            {
                CreBui.interactable = true;
            }
            else
            {
                CreBui.interactable = false;
            }
        }
    }
    /// <summary>
    /// Writes current resources, turn and hate to the UI. Hate labels read as current/cap, for
    /// example 12/50 for MyID 0 at 12 hate, and the sliders take the raw hate values.
    /// </summary>
    public void UpdateText()
    {
        EnemyTextComm.text = Enemyzhihui.ToString();
        EnemyTextInd.text = Enemygongye.ToString();
        MyTextComm.text = Myzhihui.ToString();
        MyTextInd.text = Mygongye.ToString();
        RoundText.text = RoundNum.ToString();

        MyHateText.text = MyHate.ToString() + "/" + MAXMyHate.ToString();
        EnemyHateText.text = EnemyHate.ToString() + "/" + MAXEnemyHate.ToString();
        MyHateSlider.value = MyHate;
        EnemyHateSlider.value = EnemyHate;
    }

    //回合结束
    public void EndRound()
    {
        //关闭攻击模式
        isMyRound = false;
        // Ends the player turn. The order matters: MyID 1 shields tick first, then EnemyRound pays
        // enemy income and schedules NextRound one second later. RoundPanel closes player panels
        // straight away, before the enemy acts.
        isAttack = false;
        //回合末尾判断
        if (startPanel.MyID == 1)
        {
            // For MyID 1, GameMnager.gam.Round goes back to 0, so Update passes (2, 50) to
            // SkiilValue from the next frame.
            GameMnager.gam.isHun = false;
            GameMnager.gam.Round = 0;
            // Lowers GameRound once per HunDun card, using the lists as isCreate last stored them.
            RoundHuDun();
        }
        EnemyRound();
        RoundPanel();
    }

    //回合结束取消selct状态
    public void RoundPanel()
    {
        // Only MyID 0 cards are closed here: attack cards hide Panel and drop isFree, and
        // buildings hide Panel. Cards of other IDs are left as they are.
        if (startPanel.MyID == 0)
        {
            if (MyAttackList.Length != 0)
            {
                for (int i = 0; i < MyAttackList.Length; i++)
                {
                    MyAttackList[i].GetComponent<Attack>().Panel.SetActive(false);
                    MyAttackList[i].GetComponent<Attack>().isFree = false;
                }
            }
            if (BuilDindList.Length != 0)
            {
                for (int i = 0; i < BuilDindList.Length; i++)
                {
                    BuilDindList[i].GetComponent<BuiDing>().Panel.SetActive(false);
                }
            }
        }

    }
    //回合结束扣除护盾轮次
    public void RoundHuDun()
    {
        // GameRound is lowered by one per call with no floor here.
        if (MyAttackList.Length != 0)
        {
            for (int i = 0; i < MyAttackList.Length; i++)
            {
                if (MyAttackList[i].GetComponent<Attack>().HunDun == true)
                {
                    MyAttackList[i].GetComponent<Attack>().GameRound--;
                }
            }
        }
        if (BuilDindList.Length != 0)
        {
            for (int i = 0; i < BuilDindList.Length; i++)
            {
                if (BuilDindList[i].GetComponent<BuiDing>().HunDun == true)
                {
                    BuilDindList[i].GetComponent<BuiDing>().GameRound--;
                }
            }
        }
    }

    /// <summary>
    /// Starts the enemy turn. Income is paid at once, while the enemy's actions wait one second
    /// through Invoke.
    /// </summary>
    public void EnemyRound()
    {
        EnemyAddNum();
        // nameof keeps the Invoke target tied to the method name if the method is renamed.
        Invoke(nameof(NextRound), 1);
    }

    /// <summary>
    /// Random.Range with int arguments excludes the upper bound, so action is 0 to 4. A roll of 4
    /// matches no case: the opponent does nothing this turn, but MyCound still runs.
    /// </summary>
    public void NextRound()
    {
        // Example: a roll of 2 leads with EnemyAttackPao and never calls EnemyAttack, so ordinary
        // enemy cards do not attack that turn.
        int action = UnityEngine.Random.Range(0, 5);
        //敌人AI技能
        switch (action)
        {
            // Steps run in order and share the same funds, so earlier steps can leave later ones
            // unaffordable. A return inside EnemyAttack ends only that call, and the steps after
            // it still run. Case 0 creates before upgrading, and UpgroBuiDing re-fetches both
            // lists, so a card bought a moment earlier can be upgraded in the same turn.
            case 0:
                EnemyCreateBuiDing();
                UpgroBuiDing();
                EnemyAttack();
                break;
            case 1:
                // Case 1 opens with JiNeng, which for enemyID 1 charges its skill without a funds
                // check before any building or attacking.
                JiNeng();
                PaoTa();
                EnemyCreateBuiDing();
                EnemyAttack();
                UpgroBuiDing();
                break;
            case 2:
                // Case 2 never calls EnemyAttack or PaoTa.
                EnemyAttackPao();
                JiNeng();
                EnemyCreateBuiDing();
                UpgroBuiDing();
               
                break;
            case 3:
                // Case 3 upgrades first and creates last, so cards newly bought here stay at level
                // One until a later turn's upgrade.
                UpgroBuiDing();
                EnemyAttackPao();
                PaoTa();
                EnemyAttack();
                EnemyCreateBuiDing();
               
                break;
        }
        // The player's next turn starts whichever action was rolled.
        MyCound();
    }
    //多种AI行为、
    public void EnemyAttackPao()
    {
        // Enemy cards fire directly at MyThreeAttack.my when isHui is false and MyAttackLev is 3.
        // Damage comes from EnemyToAttackValue and EnemyOnAttackValue, not from each card's
        // AttackNum. A card with isHun adds 6 at level To or 3 at level One and is not charged,
        // though the funds check must still pass.
        print("aaa");
        if (!isHui)
        {
            if(MyAttackLev == 3)
            {
                // Re-fetched here, so cards created earlier in the same NextRound take part.
                EnemyAttackList = GameObject.FindGameObjectsWithTag("EnemyAttack");
                for (int i = 0; i < EnemyAttackList.Length; i++)
                {
                    // Destroyed cards are skipped; each other card fires once and pays separately.
                    if (!EnemyAttackList[i].GetComponent<EnemyAttack>().isDes)
                    {
                        //攻击建筑
                        if (EnemyAttackList[i].GetComponent<EnemyAttack>().isTo)
                        {
                            // Example for enemyID 0: a plain To card needs and pays 2 zhihui and
                            // 20 gongye to deal 10. With isHun it deals 16 and pays nothing.
                            if (Enemyzhihui >= EnemyToMyAttackQiZiGongji && Enemygongye >= EnemyToMyAttackCiLunGongji)
                            {
                                if (EnemyAttackList[i].GetComponent<EnemyAttack>().isHun)
                                {
                                    MyThreeAttack.my.HPNum -= EnemyToAttackValue +6;
                                }
                                else
                                {
                                    MyThreeAttack.my.HPNum -= EnemyToAttackValue;
                                    Enemyzhihui -= EnemyToMyAttackQiZiGongji;
                                    Enemygongye -= EnemyToMyAttackCiLunGongji;
                                }
                            }
                        }
                        //升级建筑
                        else if (!EnemyAttackList[i].GetComponent<EnemyAttack>().isTo)
                        {
                            // Level-One card: for enemyID 0 it needs 1 zhihui and 10 gongye and
                            // deals 5, or 8 with isHun.
                            if (Enemyzhihui >= EnemyOneMyAttackQiZiGongji && Enemygongye >= EnemyOneMyAttackCiLunGongji)
                            {
                                if (EnemyAttackList[i].GetComponent<EnemyAttack>().isHun)
                                {
                                    MyThreeAttack.my.HPNum -= EnemyOnAttackValue + 3;
                                }
                                else
                                {
                                    MyThreeAttack.my.HPNum -= EnemyOnAttackValue;
                                    Enemyzhihui -= EnemyOneMyAttackQiZiGongji;
                                    Enemygongye -= EnemyOneMyAttackCiLunGongji;
                                }
                            }
                        }
                    }
                }
            }
            
        }
    }
    //敌人生成物
    public void EnemyCreateBuiDing()
    {

        //获取列表
        EnemyBuilDindList = GameObject.FindGameObjectsWithTag("EnemyBuiDing");
        // Enemy spending on cards, in four steps over the two lists fetched here. It rebuilds
        // every affordable destroyed building, then, below the building cap, rebuilds once more or
        // buys a new building. Next it rebuilds every affordable destroyed attack card, and below
        // the attack cap rebuilds and buys a new attack card; at that cap it only rebuilds. New
        // cards are not added to these lists.
        EnemyAttackList = GameObject.FindGameObjectsWithTag("EnemyAttack");
        //市政厅已损坏判断
        if (EnemyBuilDindList.Length != 0)
        {
            for (int i = 0; i < EnemyBuilDindList.Length; i++)
            {
                // Unlike the player's CreateBuilDing, this pass does not return, so several
                // buildings can be restored in one call while funds last.
                if (EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isDes)
                {
                    if (Enemyzhihui >= EnemyCreateBuiDingQiZi && Enemygongye >= EnemyCreateBuiDingChiLun)
                    {
                        Enemyzhihui -= EnemyCreateBuiDingQiZi;
                        Enemygongye -= EnemyCreateBuiDingChiLun;
                        //复制父类
                        EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().cardRound = this;
                        // Restored buildings get the To stats: for enemyID 0, 40 HP and IndNum 50.
                        EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().HPNum = EnemyToBuiDingShengMing;
                        EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().IndNum = EnemyToBuiDingChiLun;
                        EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().MaxHPNum = EnemyToBuiDingShengMing;
                        EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().HPSlider.maxValue = EnemyToBuiDingShengMing;
                        EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isTo = true;
                        //修改生成物图片
                        EnemyBuilDindList[i].transform.GetChild(0).GetComponent<Image>().sprite = EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().ToLevel;
                        EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isDes = false;
                        //获取最新列表
                        EnemyBuilDindList = GameObject.FindGameObjectsWithTag("EnemyBuiDing");
                    }
                }
            }
        }

        // Destroyed buildings count toward this cap, as on the player's side.
        if (EnemyBuilDindList.Length < MAXEnemyBuiDing)
        {

            for (int i = 0; i < EnemyBuilDindList.Length; i++)
            {
                if (EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isDes)
                {
                    if (Enemyzhihui >= EnemyCreateBuiDingQiZi && Enemygongye >= EnemyCreateBuiDingChiLun)
                    {
                        Enemyzhihui -= EnemyCreateBuiDingQiZi;
                        Enemygongye -= EnemyCreateBuiDingChiLun;
                        //复制父类
                        EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().cardRound = this;
                        EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().HPNum = EnemyToBuiDingShengMing;
                        EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().IndNum = EnemyToBuiDingChiLun;
                        EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().MaxHPNum = EnemyToBuiDingShengMing;
                        EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().HPSlider.maxValue = EnemyToBuiDingShengMing;
                        EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isTo = true;
                        //修改生成物图片
                        EnemyBuilDindList[i].transform.GetChild(0).GetComponent<Image>().sprite = EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().ToLevel;
                        EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isDes = false;
                        //获取最新列表
                        EnemyBuilDindList = GameObject.FindGameObjectsWithTag("EnemyBuiDing");
                        // This return ends the whole method, so the attack-card steps below are
                        // skipped on that path.
                        return;
                    }

                }
            }



            // A new enemy building is paid with EnemyOneMyBuiDingQiZi zhihui and
            // EnemyOneMyBuiDingCiLun gongye. The affordability check uses the same pair.
            if (Enemygongye >= EnemyOneMyBuiDingCiLun && Enemyzhihui >= EnemyOneMyBuiDingQiZi)
            {
                Enemyzhihui -= EnemyOneMyBuiDingQiZi;
                Enemygongye -= EnemyOneMyBuiDingCiLun;
                // For enemyID 0 a new building starts at 20 HP and IndNum 30.
                go = Instantiate(EnemyBuilDingObj);
                go.transform.SetParent(EnemyTranBuilDing.transform);
                go.GetComponent<EnemyBuiDing>().cardRound = this;
                //设置生成物的牌组值，并复制
                go.GetComponent<EnemyBuiDing>().HPNum = EnemyOnBuiDingShengMing;
                go.GetComponent<EnemyBuiDing>().MaxHPNum = EnemyOnBuiDingShengMing;
                go.GetComponent<EnemyBuiDing>().IndNum = EnemyOnBuiDingChiLun;
                go.GetComponent<EnemyBuiDing>().HPSlider.maxValue = EnemyOnBuiDingShengMing;
                //添加标签
                go.tag = "EnemyBuiDing";
            }
        }
        //攻击建筑
        if (EnemyAttackList.Length != 0)
        {
            // Rebuild pass for attack cards. It has no return and no re-fetch, so it walks the
            // list fetched at the top.
            for (int i = 0; i < EnemyAttackList.Length; i++)
            {
                if (EnemyAttackList[i].GetComponent<EnemyAttack>().isDes)
                {
                    if (Enemyzhihui >= EnemyCreateAttackQiZi && Enemygongye >= EnemyCreateAttackChiLun)
                    {
                        Enemyzhihui -= EnemyCreateAttackQiZi;
                        Enemygongye -= EnemyCreateAttackChiLun;
                        //复制父类
                        EnemyAttackList[i].GetComponent<EnemyAttack>().cardRound = this;
                        // Restored enemy attack cards take the To table (attack 10 and 45 HP for
                        // enemyID 0) and are marked isTo.
                        EnemyAttackList[i].GetComponent<EnemyAttack>().AttackNum = EnemyToAttackValue;
                        EnemyAttackList[i].GetComponent<EnemyAttack>().HPNum = EnemyToAttackHP;
                        EnemyAttackList[i].GetComponent<EnemyAttack>().MaxHPNum = EnemyToAttackHP;
                        EnemyAttackList[i].GetComponent<EnemyAttack>().HPSlider.maxValue = EnemyToAttackHP;
                        EnemyAttackList[i].GetComponent<EnemyAttack>().isAttack = false;
                        EnemyAttackList[i].GetComponent<EnemyAttack>().isTo = true;
                        //修改生成物图片
                        EnemyAttackList[i].transform.GetChild(0).GetComponent<Image>().sprite = EnemyAttackList[i].GetComponent<EnemyAttack>().ToLevel;
                        EnemyAttackList[i].GetComponent<EnemyAttack>().isDes = false;
                    }
                }
            }
        }
        // Below the attack cap the rebuild loop repeats. Cards restored by the pass above already
        // have isDes false and are not charged twice.
        if (EnemyAttackList.Length < MAXEnemyAttack)
        {

            for (int i = 0; i < EnemyAttackList.Length; i++)
            {
                if (EnemyAttackList[i].GetComponent<EnemyAttack>().isDes)
                {
                    if (Enemyzhihui >= EnemyCreateAttackQiZi && Enemygongye >= EnemyCreateAttackChiLun)
                    {
                        Enemyzhihui -= EnemyCreateAttackQiZi;
                        Enemygongye -= EnemyCreateAttackChiLun;
                        //复制父类
                        EnemyAttackList[i].GetComponent<EnemyAttack>().cardRound = this;
                        EnemyAttackList[i].GetComponent<EnemyAttack>().AttackNum = EnemyToAttackValue;
                        EnemyAttackList[i].GetComponent<EnemyAttack>().HPNum = EnemyToAttackHP;
                        EnemyAttackList[i].GetComponent<EnemyAttack>().MaxHPNum = EnemyToAttackHP;
                        EnemyAttackList[i].GetComponent<EnemyAttack>().HPSlider.maxValue = EnemyToAttackHP;
                        EnemyAttackList[i].GetComponent<EnemyAttack>().isAttack = false;
                        EnemyAttackList[i].GetComponent<EnemyAttack>().isTo = true;
                        //修改生成物图片
                        EnemyAttackList[i].transform.GetChild(0).GetComponent<Image>().sprite = EnemyAttackList[i].GetComponent<EnemyAttack>().ToLevel;
                        EnemyAttackList[i].GetComponent<EnemyAttack>().isDes = false;
                    }
                }
            }
            // New attack card at One prices. For enemyID 0 it costs 1 zhihui and 30 gongye and
            // enters with 5 attack and 15 HP. At most one is bought per call.
            if (Enemyzhihui >= EnemyOneMyAttackQiZi && Enemygongye >= EnemyOneMyAttackCiLun)
            {
                print("生成炮塔");
                Enemyzhihui -= EnemyOneMyAttackQiZi;
                Enemygongye -= EnemyOneMyAttackCiLun;
                go = Instantiate(EnemyAttackObj);
                go.transform.SetParent(EnemyTranAttack.transform);
                go.GetComponent<EnemyAttack>().cardRound = this;
                //设置生成物的牌组值，并复制
                go.GetComponent<EnemyAttack>().AttackNum = EnemyOnAttackValue;
                go.GetComponent<EnemyAttack>().HPNum = EnemyOnAttackHP;
                go.GetComponent<EnemyAttack>().MaxHPNum = EnemyOnAttackHP;
                go.GetComponent<EnemyAttack>().HPSlider.maxValue = EnemyOnAttackHP;
                go.GetComponent<EnemyAttack>().isAttack = false;
                //添加标签
                go.tag = "EnemyAttack";
            }
        }
        else if (EnemyAttackList.Length == MAXEnemyAttack)
        {
            // At the cap only rebuilding is possible; above it nothing happens.
            for (int i = 0; i < EnemyAttackList.Length; i++)
            {
                if (EnemyAttackList[i].GetComponent<EnemyAttack>().isDes)
                {
                    if (Enemyzhihui >= EnemyCreateAttackQiZi && Enemygongye >= EnemyCreateAttackChiLun)
                    {
                        Enemyzhihui -= EnemyCreateAttackQiZi;
                        Enemygongye -= EnemyCreateAttackChiLun;
                        //复制父类
                        EnemyAttackList[i].GetComponent<EnemyAttack>().cardRound = this;
                        EnemyAttackList[i].GetComponent<EnemyAttack>().AttackNum = EnemyToAttackValue;
                        EnemyAttackList[i].GetComponent<EnemyAttack>().HPNum = EnemyToAttackHP;
                        EnemyAttackList[i].GetComponent<EnemyAttack>().MaxHPNum = EnemyToAttackHP;
                        EnemyAttackList[i].GetComponent<EnemyAttack>().HPSlider.maxValue = EnemyToAttackHP;
                        EnemyAttackList[i].GetComponent<EnemyAttack>().isAttack = false;
                        EnemyAttackList[i].GetComponent<EnemyAttack>().isTo = true;
                        //修改生成物图片
                        EnemyAttackList[i].transform.GetChild(0).GetComponent<Image>().sprite = EnemyAttackList[i].GetComponent<EnemyAttack>().ToLevel;
                        EnemyAttackList[i].GetComponent<EnemyAttack>().isDes = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Pays enemy income from RoundNum without changing it. The tier table matches MyCound's, but
    /// for enemyID 1 the shield bonus reads isHun on EnemyBuiDing instead of HunDun. At RoundNum 3
    /// with enemyID 0 rates (30, 50) and one To building, zhihui becomes 5 and gongye grows by 25 +
    /// 50 = 75.
    /// </summary>
    public void EnemyAddNum()
    {
        EnemyBuilDindList = GameObject.FindGameObjectsWithTag("EnemyBuiDing");
        EnemyOneBuilding = 0;
        EnemyToBuilding = 0;
        // Destroyed buildings are counted too, since isDes is not read.
        if (EnemyBuilDindList.Length != 0)
        {
            for (int i = 0; i < EnemyBuilDindList.Length; i++)
            {
                if (EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isTo)
                {
                    EnemyToBuilding += 1;
                }
                else if (!EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isTo)
                {
                    EnemyOneBuilding += 1;
                }
            }
        }
        // Each case returns instead of breaking; nothing follows the switch, so the effect is the
        // same.
        switch (RoundNum)
        {
            case 1:
                Enemyzhihui = 3;
                Enemygongye += 20 + EnemyOneBuilding * EnemyCreateOnInd + EnemyToBuilding * EnemyCreateToInd;
                if (startPanel.enemyID == 1)
                {
                    for (int i = 0; i < EnemyBuilDindList.Length; i++)
                    {
                        if (EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isTo && EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isHun == true)
                        {
                            Enemygongye += 35;
                        }
                        if (!EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isTo && EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isHun == true)
                        {
                            Enemygongye += 20;
                        }
                    }
                }

                return;
            case 2:
                Enemyzhihui = 4;
                Enemygongye += 20 + EnemyOneBuilding * EnemyCreateOnInd + EnemyToBuilding * EnemyCreateToInd;
                if (startPanel.enemyID == 1)
                {
                    for (int i = 0; i < EnemyBuilDindList.Length; i++)
                    {
                        if (EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isTo && EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isHun == true)
                        {
                            Enemygongye += 35;
                        }
                        if (!EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isTo && EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isHun == true)
                        {
                            Enemygongye += 20;
                        }
                    }
                }
                return;
            case 3:
                Enemyzhihui = 5;
                Enemygongye += 25 + EnemyOneBuilding * EnemyCreateOnInd + EnemyToBuilding * EnemyCreateToInd;
                if (startPanel.enemyID == 1)
                {
                    for (int i = 0; i < EnemyBuilDindList.Length; i++)
                    {
                        if (EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isTo && EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isHun == true)
                        {
                            Enemygongye += 35;
                        }
                        if (!EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isTo && EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isHun == true)
                        {
                            Enemygongye += 20;
                        }
                    }
                }
                return;
            case 4:
                Enemyzhihui = 6;
                Enemygongye += 25 + EnemyOneBuilding * EnemyCreateOnInd + EnemyToBuilding * EnemyCreateToInd;
                if (startPanel.enemyID == 1)
                {
                    for (int i = 0; i < EnemyBuilDindList.Length; i++)
                    {
                        if (EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isTo && EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isHun == true)
                        {
                            Enemygongye += 35;
                        }
                        if (!EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isTo && EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isHun == true)
                        {
                            Enemygongye += 20;
                        }
                    }
                }
                return;
            case 5:
                Enemyzhihui = 7;
                Enemygongye += 30 + EnemyOneBuilding * EnemyCreateOnInd + EnemyToBuilding * EnemyCreateToInd;
                if (startPanel.enemyID == 1)
                {
                    for (int i = 0; i < EnemyBuilDindList.Length; i++)
                    {
                        if (EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isTo && EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isHun == true)
                        {
                            Enemygongye += 35;
                        }
                        if (!EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isTo && EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isHun == true)
                        {
                            Enemygongye += 20;
                        }
                    }
                }
                return;
            case 6:
                Enemyzhihui = 8;
                Enemygongye += 30 + EnemyOneBuilding * EnemyCreateOnInd + EnemyToBuilding * EnemyCreateToInd;
                if (startPanel.enemyID == 1)
                {
                    for (int i = 0; i < EnemyBuilDindList.Length; i++)
                    {
                        if (EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isTo && EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isHun == true)
                        {
                            Enemygongye += 35;
                        }
                        if (!EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isTo && EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isHun == true)
                        {
                            Enemygongye += 20;
                        }
                    }
                }
                return;
            case 7:
                Enemyzhihui = 9;
                Enemygongye += 35 + EnemyOneBuilding * EnemyCreateOnInd + EnemyToBuilding * EnemyCreateToInd;
                if (startPanel.enemyID == 1)
                {
                    for (int i = 0; i < EnemyBuilDindList.Length; i++)
                    {
                        if (EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isTo && EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isHun == true)
                        {
                            Enemygongye += 35;
                        }
                        if (!EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isTo && EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isHun == true)
                        {
                            Enemygongye += 20;
                        }
                    }
                }
                return;
            case 8:
                Enemyzhihui = 10;
                Enemygongye += 35 + EnemyOneBuilding * EnemyCreateOnInd + EnemyToBuilding * EnemyCreateToInd;
                if (startPanel.enemyID == 1)
                {
                    for (int i = 0; i < EnemyBuilDindList.Length; i++)
                    {
                        if (EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isTo && EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isHun == true)
                        {
                            Enemygongye += 35;
                        }
                        if (!EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isTo && EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isHun == true)
                        {
                            Enemygongye += 20;
                        }
                    }
                }
                return;
            // Covers RoundNum 9 and above, and any value outside 1 to 8.
            default:
                Enemyzhihui = 10;
                Enemygongye += 40 + EnemyOneBuilding * EnemyCreateOnInd + EnemyToBuilding * EnemyCreateToInd;
                if (startPanel.enemyID == 1)
                {
                    for (int i = 0; i < EnemyBuilDindList.Length; i++)
                    {
                        if (EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isTo && EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isHun == true)
                        {
                            Enemygongye += 35;
                        }
                        if (!EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isTo && EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isHun == true)
                        {
                            Enemygongye += 20;
                        }
                    }
                }
                return;
        }
    }
    //敌人AI核心
    public void EnemyAttack()
    {
        //海豹突击队的专属机制
        switch (startPanel.enemyID)
        {
            // enemyID 0 skill. Once the cooldown has reached zero and 3 zhihui are available, it
            // pays 3 zhihui, restarts the cooldown at 3 and sets isfree on up to three
            // non-destroyed attack cards. Those cards then take the free path in the loop below.
            case 0:
                
                if (EnemyAttackRound <= 0 &&Enemyzhihui >= 3)
                {
                    
                    Enemyzhihui -= 3;
                    EnemyAttackRound = 3;
                    EnemyFreeAttackNum = 3;
                    //设置自由攻击
                    EnemyAttackList = GameObject.FindGameObjectsWithTag("EnemyAttack");
                    if (EnemyAttackList.Length != 0)
                    {
                        for (int i = 0; i < EnemyAttackList.Length; i++)
                        {
                            // Grants go in list order. With five cards and the second destroyed,
                            // the first, third and fourth get isfree.
                            if (EnemyFreeAttackNum > 0 && !EnemyAttackList[i].GetComponent<EnemyAttack>().isDes)
                            {
                                EnemyFreeAttackNum--;
                                
                                EnemyAttackList[i].GetComponent<EnemyAttack>().isfree = true;
                            }
                        }
                    }
                }
                break;
            // IDs 1 and 2 have no step here; their skills run through JiNeng.
            case 1:
                break;
            case 2:
                break;
        }

        // target is reused as a random index into whichever player list is being targeted.
        int target;
        //获取敌人列表
        EnemyAttackList = GameObject.FindGameObjectsWithTag("EnemyAttack");
        //获取我方列表
        MyAttackList = GameObject.FindGameObjectsWithTag("MyAttack");
        //获取我方城市列表
        BuilDindList = GameObject.FindGameObjectsWithTag("MyBuiDing");
        //检查敌人数量不为零
        if (EnemyAttackList.Length != 0)
        {
            // Each enemy attack card acts in list order. Paid cards need at least 1 zhihui and 10
            // gongye, and To cards also need 2 and 20. A coin roll chooses attacks (0) or a hate
            // gain (1). A hate gain that finds any player card adds 2 and returns, so the
            // remaining enemy cards skip this turn.
            for (int i = 0; i < EnemyAttackList.Length; i++)
            {
                // isfree decides the path: the paid path below, or the free path further down,
                // which clears the flag before acting.
                if (!EnemyAttackList[i].GetComponent<EnemyAttack>().isfree)
                {
                    //检查资源是否充足
                    if (Enemyzhihui >= 1 && Enemygongye >= 10)
                    {
                        //攻击建筑
                        if (EnemyAttackList[i].GetComponent<EnemyAttack>().isTo)
                        {

                            // To card, paid path. A roll of 0 can strike one player attack card
                            // and then one building, and each hit is charged the EnemyToMyAttack
                            // Gongji pair. For enemyID 0 that is 2 zhihui and 20 gongye per hit,
                            // with no funds re-check between the two.
                            if (Enemyzhihui >= 2 && Enemygongye >= 20)
                            {
                                //是否攻击为随机事件
                                int roll = UnityEngine.Random.Range(0, 2);
                                if (roll == 0)
                                {
                                    //检查我方列表不为零
                                    if (MyAttackList.Length != 0)
                                    {
                                        // Random.Range with int bounds excludes the upper one, so
                                        // target is a valid index; the Length check above keeps
                                        // the range non-empty.
                                        target = UnityEngine.Random.Range(0, MyAttackList.Length);
                                        if (MyAttackList[target].GetComponent<Attack>() != null)
                                        {
                                            // A target with HP left and not destroyed takes
                                            // AttackNum, plus 6 with isHun.
                                            if (MyAttackList[target].GetComponent<Attack>().HPNum > 0 && !MyAttackList[target].GetComponent<Attack>().isDes)
                                            {
                                                if (EnemyAttackList[i].GetComponent<EnemyAttack>().isHun)
                                                {
                                                    MyAttackList[target].GetComponent<Attack>().TakeDamge(EnemyAttackList[i].GetComponent<EnemyAttack>().AttackNum + 6);
                                                }
                                                else
                                                {
                                                    MyAttackList[target].GetComponent<Attack>().TakeDamge(EnemyAttackList[i].GetComponent<EnemyAttack>().AttackNum);
                                                }
                                                if (!EnemyAttackList[i].GetComponent<EnemyAttack>().isfree)
                                                {
                                                    EnemyAttackList[i].GetComponent<EnemyAttack>().isfree = false;
                                                    Enemyzhihui -= EnemyToMyAttackQiZiGongji;
                                                    Enemygongye -= EnemyToMyAttackCiLunGongji;
                                                }
                                            }
                                            else if (MyAttackList[target].GetComponent<Attack>() != null)
                                            {
                                                // Retargets once when the pick has no HP left but is
                                                // not yet marked destroyed: the list is re-fetched
                                                // and a new index rolled. A target already marked
                                                // isDes gets no retarget, so that hit is skipped and
                                                // nothing is charged.
                                                if (MyAttackList[target].GetComponent<Attack>().HPNum <= 0 && !MyAttackList[target].GetComponent<Attack>().isDes)
                                                {
                                                    MyAttackList = GameObject.FindGameObjectsWithTag("MyAttack");
                                                    target = UnityEngine.Random.Range(0, MyAttackList.Length);
                                                    if (MyAttackList[target].GetComponent<Attack>() != null)
                                                    {
                                                        if (MyAttackList[target].GetComponent<Attack>().HPNum > 0 && !MyAttackList[target].GetComponent<Attack>().isDes)
                                                        {
                                                            if (EnemyAttackList[i].GetComponent<EnemyAttack>().isHun)
                                                            {
                                                                if (EnemyAttackList[i].GetComponent<EnemyAttack>().isTo)
                                                                {
                                                                    MyAttackList[target].GetComponent<Attack>().TakeDamge(EnemyAttackList[i].GetComponent<EnemyAttack>().AttackNum + 6);
                                        
                                                                }
                                                                else
                                                                {
                                                                    MyAttackList[target].GetComponent<Attack>().TakeDamge(EnemyAttackList[i].GetComponent<EnemyAttack>().AttackNum + 3);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                MyAttackList[target].GetComponent<Attack>().TakeDamge(EnemyAttackList[i].GetComponent<EnemyAttack>().AttackNum);
                                                            }
                                                            if (!EnemyAttackList[i].GetComponent<EnemyAttack>().isfree)
                                                            {
                                                                EnemyAttackList[i].GetComponent<EnemyAttack>().isfree = false;
                                                                Enemyzhihui -= EnemyToMyAttackQiZiGongji;
                                                                Enemygongye -= EnemyToMyAttackCiLunGongji;
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                        }
                                    }
                                    // The building hit runs whatever happened to the unit hit,
                                    // including when the player has no attack cards.
                                    if (BuilDindList.Length != 0)
                                    {
                                        //选择攻击城市目标
                                        target = UnityEngine.Random.Range(0, BuilDindList.Length);
                                        if (BuilDindList[target].GetComponent<BuiDing>() != null)
                                        {
                                            if (BuilDindList[target].GetComponent<BuiDing>().HPNum > 0 && !BuilDindList[target].GetComponent<BuiDing>().isDes)
                                            {
                                                // With isHun, building damage depends on isTo: +6
                                                // for To cards and +3 otherwise.
                                                if (EnemyAttackList[i].GetComponent<EnemyAttack>().isHun)
                                                {
                                                    if (EnemyAttackList[i].GetComponent<EnemyAttack>().isTo)
                                                    {
                                                        BuilDindList[target].GetComponent<BuiDing>().TakeDamge(EnemyAttackList[i].GetComponent<EnemyAttack>().AttackNum + 6);
                                                    }
                                                    else
                                                    {
                                                        BuilDindList[target].GetComponent<BuiDing>().TakeDamge(EnemyAttackList[i].GetComponent<EnemyAttack>().AttackNum + 3);
                                                    }
                                                }
                                                else
                                                {
                                                    BuilDindList[target].GetComponent<BuiDing>().TakeDamge(EnemyAttackList[i].GetComponent<EnemyAttack>().AttackNum);
                                                }
                                                if (!EnemyAttackList[i].GetComponent<EnemyAttack>().isfree)
                                                {
                                                    EnemyAttackList[i].GetComponent<EnemyAttack>().isfree = false;
                                                    Enemyzhihui -= EnemyToMyAttackQiZiGongji;
                                                    Enemygongye -= EnemyToMyAttackCiLunGongji;
                                                }
                                            }
                                            else if (BuilDindList[target].GetComponent<BuiDing>() != null)
                                            {
                                                if (BuilDindList[target].GetComponent<BuiDing>().HPNum <= 0 && !BuilDindList[target].GetComponent<BuiDing>().isDes)
                                                {
                                                    BuilDindList = GameObject.FindGameObjectsWithTag("MyBuiDing");
                                                    target = UnityEngine.Random.Range(0, BuilDindList.Length);
                                                    if (BuilDindList[target].GetComponent<BuiDing>() != null)
                                                    {
                                                        if (BuilDindList[target].GetComponent<BuiDing>().HPNum > 0 && !BuilDindList[target].GetComponent<BuiDing>().isDes)
                                                        {
                                                            if (EnemyAttackList[i].GetComponent<EnemyAttack>().isHun)
                                                            {
                                                                if (EnemyAttackList[i].GetComponent<EnemyAttack>().isTo)
                                                                {
                                                                    BuilDindList[target].GetComponent<BuiDing>().TakeDamge(EnemyAttackList[i].GetComponent<EnemyAttack>().AttackNum + 6);
                                                                }
                                                                else
                                                                {
                                                                    BuilDindList[target].GetComponent<BuiDing>().TakeDamge(EnemyAttackList[i].GetComponent<EnemyAttack>().AttackNum + 3);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                BuilDindList[target].GetComponent<BuiDing>().TakeDamge(EnemyAttackList[i].GetComponent<EnemyAttack>().AttackNum);
                                                            }
                                                            if (!EnemyAttackList[i].GetComponent<EnemyAttack>().isfree)
                                                            {
                                                                EnemyAttackList[i].GetComponent<EnemyAttack>().isfree = false;
                                                                Enemyzhihui -= EnemyToMyAttackQiZiGongji;
                                                                Enemygongye -= EnemyToMyAttackCiLunGongji;
                                                            }
                                                        }
                                                    }
                                                }
                                            }


                                        }
                                    }
                                }
                                //选择升级城市
                                else if (roll == 1)
                                {
                                    // Roll 1 gains hate instead of dealing damage. With any player
                                    // card left, MyHate rises by 2 and the method returns. With
                                    // none, it rises by 8 for enemyID 2 or by 10 otherwise, and
                                    // the loop goes on to the next card.
                                    BuilDindList = GameObject.FindGameObjectsWithTag("MyBuiDing");
                                    MyAttackList = GameObject.FindGameObjectsWithTag("MyAttack");
                                    if (BuilDindList.Length != 0)
                                    {
                                        MyHate += 2;
                                        return;
                                    }
                                    else if (MyAttackList.Length != 0)
                                    {
                                        MyHate += 2;
                                        return;
                                    }
                                    else
                                    {
                                        if (startPanel.enemyID == 2)
                                        {
                                            // enemyID 2 gains 8 here instead of 10; the other
                                            // empty-side branches add 10 for every ID.
                                            MyHate += 8;
                                        }
                                        else
                                        {
                                            MyHate += 10;
                                        }
                                    }
                                }
                            }
                        }
                        //攻击升级城市
                        else if (Enemyzhihui >= 1 && Enemygongye >= 10)
                        {
                            // Level-One card, paid path. Each hit costs a flat 1 zhihui and 10
                            // gongye instead of the table charges. Hits on player attack cards
                            // deal AttackNum + 3, and building hits deal plain AttackNum.
                            int roll = UnityEngine.Random.Range(0, 2);
                            //选择攻击我军
                            if (roll == 0)
                            {
                                //检查我方列表不为零
                                if (MyAttackList.Length != 0)
                                {
                                    target = UnityEngine.Random.Range(0, MyAttackList.Length);
                                    if (MyAttackList[target].GetComponent<Attack>() != null)
                                    {
                                        if (MyAttackList[target].GetComponent<Attack>().HPNum > 0 && !MyAttackList[target].GetComponent<Attack>().isDes)
                                        {
                                            if (EnemyAttackList[i].GetComponent<EnemyAttack>().isHun)
                                            {
                                                if (EnemyAttackList[i].GetComponent<EnemyAttack>().isTo)
                                                {
                                                    MyAttackList[target].GetComponent<Attack>().TakeDamge(EnemyAttackList[i].GetComponent<EnemyAttack>().AttackNum + 6);
                                                }
                                                else
                                                {
                                                    MyAttackList[target].GetComponent<Attack>().TakeDamge(EnemyAttackList[i].GetComponent<EnemyAttack>().AttackNum + 3);
                                                }
                                            }
                                            else
                                            {
                                                MyAttackList[target].GetComponent<Attack>().TakeDamge(EnemyAttackList[i].GetComponent<EnemyAttack>().AttackNum + 3);
                                            }
                                            // Example: with exactly 1 zhihui and 10 gongye, the
                                            // unit hit drops them to 0 and 0. If the building hit
                                            // also lands, it takes them to -1 and -10, and Update
                                            // floors both at 0.
                                            Enemyzhihui -= 1;
                                            Enemygongye -= 10;
                                        }
                                        else if (MyAttackList[target].GetComponent<Attack>() != null)
                                        {
                                            if (MyAttackList[target].GetComponent<Attack>().HPNum <= 0 && !MyAttackList[target].GetComponent<Attack>().isDes)
                                            {
                                                MyAttackList = GameObject.FindGameObjectsWithTag("MyAttack");
                                                target = UnityEngine.Random.Range(0, MyAttackList.Length);
                                                if (MyAttackList[target].GetComponent<Attack>() != null)
                                                {
                                                    if (MyAttackList[target].GetComponent<Attack>().HPNum > 0 && !MyAttackList[target].GetComponent<Attack>().isDes)
                                                    {
                                                        if (EnemyAttackList[i].GetComponent<EnemyAttack>().isHun)
                                                        {
                                                            if (EnemyAttackList[i].GetComponent<EnemyAttack>().isTo)
                                                            {
                                                                MyAttackList[target].GetComponent<Attack>().TakeDamge(EnemyAttackList[i].GetComponent<EnemyAttack>().AttackNum + 6);
                                                            }
                                                            else
                                                            {
                                                                MyAttackList[target].GetComponent<Attack>().TakeDamge(EnemyAttackList[i].GetComponent<EnemyAttack>().AttackNum + 3);
                                                            }
                                                        }
                                                        else
                                                        {
                                                            MyAttackList[target].GetComponent<Attack>().TakeDamge(EnemyAttackList[i].GetComponent<EnemyAttack>().AttackNum+3);
                                                        }
                                                        Enemyzhihui -= 1;
                                                        Enemygongye -= 10;
                                                    }
                                                }
                                            }
                                        }

                                    }
                                }
                                // Building hit for level-One cards: plain AttackNum with no isHun
                                // bonus, charged 1 zhihui and 10 gongye when it lands.
                                if (BuilDindList.Length != 0)
                                {
                                    //选择攻击城市目标
                                    target = UnityEngine.Random.Range(0, BuilDindList.Length);
                                    if (BuilDindList[target].GetComponent<BuiDing>() != null)
                                    {
                                        if (BuilDindList[target].GetComponent<BuiDing>().HPNum > 0 && !BuilDindList[target].GetComponent<BuiDing>().isDes)
                                        {
                                            BuilDindList[target].GetComponent<BuiDing>().TakeDamge(EnemyAttackList[i].GetComponent<EnemyAttack>().AttackNum);
                                            Enemyzhihui -= 1;
                                            Enemygongye -= 10;
                                        }
                                        else if (BuilDindList[target].GetComponent<BuiDing>() != null)
                                        {
                                            if (BuilDindList[target].GetComponent<BuiDing>().HPNum <= 0 && !BuilDindList[target].GetComponent<BuiDing>().isDes)
                                            {
                                                BuilDindList = GameObject.FindGameObjectsWithTag("MyBuiDing");
                                                target = UnityEngine.Random.Range(0, BuilDindList.Length);
                                                if (BuilDindList[target].GetComponent<BuiDing>() != null)
                                                {
                                                    if (BuilDindList[target].GetComponent<BuiDing>().HPNum > 0 && !BuilDindList[target].GetComponent<BuiDing>().isDes)
                                                    {
                                                        BuilDindList[target].GetComponent<BuiDing>().TakeDamge(EnemyAttackList[i].GetComponent<EnemyAttack>().AttackNum);
                                                        Enemyzhihui -= 1;
                                                        Enemygongye -= 10;
                                                    }
                                                }
                                            }
                                        }


                                    }
                                }
                            }
                            //选择升级城市
                            else if (roll == 1)
                            {
                                //检查城市列表长度不为零
                                BuilDindList = GameObject.FindGameObjectsWithTag("MyBuiDing");
                                // Same hate rule as the To branch, except that an empty player
                                // side adds 10 for every enemyID.
                                MyAttackList = GameObject.FindGameObjectsWithTag("MyAttack");
                                if (BuilDindList.Length != 0)
                                {
                                    MyHate += 2;
                                    return;
                                }
                                else if (MyAttackList.Length != 0)
                                {
                                    MyHate += 2;
                                    return;
                                }
                                else
                                {
                                    MyHate += 10;
                                }
                            }
                        }
                    }
                }
                else if( EnemyAttackList[i].GetComponent<EnemyAttack>().isfree)
                {
                    // The free grant covers this one turn.
                    EnemyAttackList[i].GetComponent<EnemyAttack>().isfree = false;
                    // Free path: no funds check and no charges. In this To branch, unit hits deal
                    // AttackNum + 6 for an isHun card and AttackNum + 3 otherwise.
                    if (EnemyAttackList[i].GetComponent<EnemyAttack>().isTo)
                    {
                        
                        //选择攻击我军
                        int roll = UnityEngine.Random.Range(0, 2);
                        if (roll == 0)
                        {
                            //检查我方列表不为零
                            if (MyAttackList.Length != 0)
                            {
                                
                                //选择攻击目标
                                target = UnityEngine.Random.Range(0, MyAttackList.Length);
                                if (MyAttackList[target].GetComponent<Attack>() != null)
                                {
                                    if (MyAttackList[target].GetComponent<Attack>().HPNum > 0 && !MyAttackList[target].GetComponent<Attack>().isDes)
                                    {
                                        if (EnemyAttackList[i].GetComponent<EnemyAttack>().isHun)
                                        {
                                            if (EnemyAttackList[i].GetComponent<EnemyAttack>().isTo)
                                            {
                                                MyAttackList[target].GetComponent<Attack>().TakeDamge(EnemyAttackList[i].GetComponent<EnemyAttack>().AttackNum + 6);
                                            }
                                            else
                                            {
                                                MyAttackList[target].GetComponent<Attack>().TakeDamge(EnemyAttackList[i].GetComponent<EnemyAttack>().AttackNum + 3);
                                            }
                                        }
                                        else
                                        {
                                            MyAttackList[target].GetComponent<Attack>().TakeDamge(EnemyAttackList[i].GetComponent<EnemyAttack>().AttackNum+3);
                                        }
                                    }
                                    else if (MyAttackList[target].GetComponent<Attack>() != null)
                                    {
                                        if (MyAttackList[target].GetComponent<Attack>().HPNum <= 0 && !MyAttackList[target].GetComponent<Attack>().isDes)
                                        {
                                            MyAttackList = GameObject.FindGameObjectsWithTag("MyAttack");
                                            target = UnityEngine.Random.Range(0, MyAttackList.Length);
                                            if (MyAttackList[target].GetComponent<Attack>() != null)
                                            {
                                                if (MyAttackList[target].GetComponent<Attack>().HPNum > 0 && !MyAttackList[target].GetComponent<Attack>().isDes)
                                                {
                                                    if (EnemyAttackList[i].GetComponent<EnemyAttack>().isHun)
                                                    {
                                                        if (EnemyAttackList[i].GetComponent<EnemyAttack>().isTo)
                                                        {
                                                            MyAttackList[target].GetComponent<Attack>().TakeDamge(EnemyAttackList[i].GetComponent<EnemyAttack>().AttackNum + 6);
                                                        }
                                                        else
                                                        {
                                                            MyAttackList[target].GetComponent<Attack>().TakeDamge(EnemyAttackList[i].GetComponent<EnemyAttack>().AttackNum + 3);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        MyAttackList[target].GetComponent<Attack>().TakeDamge(EnemyAttackList[i].GetComponent<EnemyAttack>().AttackNum + 3);
                                                    }
                                                }
                                            }
                                        }
                                    }

                                }
                            }
                            if (BuilDindList.Length != 0)
                            {
                                //选择攻击城市目标
                                target = UnityEngine.Random.Range(0, BuilDindList.Length);
                                if (BuilDindList[target].GetComponent<BuiDing>() != null)
                                {
                                    if (BuilDindList[target].GetComponent<BuiDing>().HPNum > 0 && !BuilDindList[target].GetComponent<BuiDing>().isDes)
                                    {
                                        // In this branch the first building hit is plain
                                        // AttackNum, while a retargeted hit adds the isHun bonus.
                                        BuilDindList[target].GetComponent<BuiDing>().TakeDamge(EnemyAttackList[i].GetComponent<EnemyAttack>().AttackNum);
                                    }
                                    else if (BuilDindList[target].GetComponent<BuiDing>() != null)
                                    {
                                        if (BuilDindList[target].GetComponent<BuiDing>().HPNum <= 0 && !BuilDindList[target].GetComponent<BuiDing>().isDes)
                                        {
                                            BuilDindList = GameObject.FindGameObjectsWithTag("MyBuiDing");
                                            target = UnityEngine.Random.Range(0, BuilDindList.Length);
                                            if (BuilDindList[target].GetComponent<BuiDing>() != null)
                                            {
                                                if (BuilDindList[target].GetComponent<BuiDing>().HPNum > 0 && !BuilDindList[target].GetComponent<BuiDing>().isDes)
                                                {
                                                    if (EnemyAttackList[i].GetComponent<EnemyAttack>().isHun)
                                                    {
                                                        if (EnemyAttackList[i].GetComponent<EnemyAttack>().isTo)
                                                        {
                                                            BuilDindList[target].GetComponent<BuiDing>().TakeDamge(EnemyAttackList[i].GetComponent<EnemyAttack>().AttackNum + 6);
                                                        }
                                                        else
                                                        {
                                                            BuilDindList[target].GetComponent<BuiDing>().TakeDamge(EnemyAttackList[i].GetComponent<EnemyAttack>().AttackNum + 3);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        BuilDindList[target].GetComponent<BuiDing>().TakeDamge(EnemyAttackList[i].GetComponent<EnemyAttack>().AttackNum);
                                                    }
                                                }
                                            }
                                        }
                                    }


                                }
                            }
                        }
                        //选择升级城市
                        else if (roll == 1)
                        {
                            //检查城市列表长度不为零
                            BuilDindList = GameObject.FindGameObjectsWithTag("MyBuiDing");
                            MyAttackList = GameObject.FindGameObjectsWithTag("MyAttack");
                            // Hate outcome of a free card: +2 and return, or +10 when the player
                            // has no cards.
                            if (BuilDindList.Length != 0)
                            {
                                MyHate += 2;
                                return;
                            }
                            else if (MyAttackList.Length != 0)
                            {
                                MyHate += 2;
                                return;
                            }
                            else
                            {
                                MyHate += 10;
                            }
                        }
                    }
                    else
                    {
                        //选择攻击我军
                        int roll = UnityEngine.Random.Range(0, 2);
                        // Level-One free card: unit hits deal AttackNum + 3, and building hits add
                        // 3 only when the card has isHun.
                        if (roll == 0)
                        {
                            //检查我方列表不为零
                            if (MyAttackList.Length != 0)
                            {
                                //选择攻击目标
                                target = UnityEngine.Random.Range(0, MyAttackList.Length);
                                if (MyAttackList[target].GetComponent<Attack>() != null)
                                {
                                    if (MyAttackList[target].GetComponent<Attack>().HPNum > 0 && !MyAttackList[target].GetComponent<Attack>().isDes)
                                    {
                                        if (EnemyAttackList[i].GetComponent<EnemyAttack>().isHun)
                                        {
                                            if (EnemyAttackList[i].GetComponent<EnemyAttack>().isTo)
                                            {
                                                MyAttackList[target].GetComponent<Attack>().TakeDamge(EnemyAttackList[i].GetComponent<EnemyAttack>().AttackNum + 6);
                                            }
                                            else
                                            {
                                                MyAttackList[target].GetComponent<Attack>().TakeDamge(EnemyAttackList[i].GetComponent<EnemyAttack>().AttackNum + 3);
                                            }
                                        }
                                        else
                                        {
                                            MyAttackList[target].GetComponent<Attack>().TakeDamge(EnemyAttackList[i].GetComponent<EnemyAttack>().AttackNum+3);
                                        }


                                    }
                                    else if (MyAttackList[target].GetComponent<Attack>() != null)
                                    {
                                        if (MyAttackList[target].GetComponent<Attack>().HPNum <= 0 && !MyAttackList[target].GetComponent<Attack>().isDes)
                                        {
                                            MyAttackList = GameObject.FindGameObjectsWithTag("MyAttack");
                                            target = UnityEngine.Random.Range(0, MyAttackList.Length);
                                            if (MyAttackList[target].GetComponent<Attack>() != null)
                                            {
                                                if (MyAttackList[target].GetComponent<Attack>().HPNum > 0 && !MyAttackList[target].GetComponent<Attack>().isDes)
                                                {
                                                    if (EnemyAttackList[i].GetComponent<EnemyAttack>().isHun)
                                                    {
                                                        if (EnemyAttackList[i].GetComponent<EnemyAttack>().isTo)
                                                        {
                                                            MyAttackList[target].GetComponent<Attack>().TakeDamge(EnemyAttackList[i].GetComponent<EnemyAttack>().AttackNum + 6);
                                                        }
                                                        else
                                                        {
                                                            MyAttackList[target].GetComponent<Attack>().TakeDamge(EnemyAttackList[i].GetComponent<EnemyAttack>().AttackNum + 3);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        MyAttackList[target].GetComponent<Attack>().TakeDamge(EnemyAttackList[i].GetComponent<EnemyAttack>().AttackNum + 3);
                                                    }

                                                }
                                            }
                                        }
                                    }

                                }
                            }
                            if (BuilDindList.Length != 0)
                            {
                                //选择攻击城市目标
                                target = UnityEngine.Random.Range(0, BuilDindList.Length);
                                if (BuilDindList[target].GetComponent<BuiDing>() != null)
                                {
                                    if (BuilDindList[target].GetComponent<BuiDing>().HPNum > 0 && !BuilDindList[target].GetComponent<BuiDing>().isDes)
                                    {
                                        if (EnemyAttackList[i].GetComponent<EnemyAttack>().isHun)
                                        {
                                            if (EnemyAttackList[i].GetComponent<EnemyAttack>().isTo)
                                            {
                                                BuilDindList[target].GetComponent<BuiDing>().TakeDamge(EnemyAttackList[i].GetComponent<EnemyAttack>().AttackNum + 6);
                                            }
                                            else
                                            {
                                                BuilDindList[target].GetComponent<BuiDing>().TakeDamge(EnemyAttackList[i].GetComponent<EnemyAttack>().AttackNum + 3);
                                            }
                                        }
                                        else
                                        {
                                            BuilDindList[target].GetComponent<BuiDing>().TakeDamge(EnemyAttackList[i].GetComponent<EnemyAttack>().AttackNum);
                                        }
                                    }
                                    else if (BuilDindList[target].GetComponent<BuiDing>() != null)
                                    {
                                        if (BuilDindList[target].GetComponent<BuiDing>().HPNum <= 0 && !BuilDindList[target].GetComponent<BuiDing>().isDes)
                                        {
                                            BuilDindList = GameObject.FindGameObjectsWithTag("MyBuiDing");
                                            target = UnityEngine.Random.Range(0, BuilDindList.Length);
                                            if (BuilDindList[target].GetComponent<BuiDing>() != null)
                                            {
                                                if (BuilDindList[target].GetComponent<BuiDing>().HPNum > 0 && !BuilDindList[target].GetComponent<BuiDing>().isDes)
                                                {

                                                    if (EnemyAttackList[i].GetComponent<EnemyAttack>().isHun)
                                                    {
                                                        if (EnemyAttackList[i].GetComponent<EnemyAttack>().isTo)
                                                        {
                                                            BuilDindList[target].GetComponent<BuiDing>().TakeDamge(EnemyAttackList[i].GetComponent<EnemyAttack>().AttackNum + 6);
                                                        }
                                                        else
                                                        {
                                                            BuilDindList[target].GetComponent<BuiDing>().TakeDamge(EnemyAttackList[i].GetComponent<EnemyAttack>().AttackNum + 3);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        BuilDindList[target].GetComponent<BuiDing>().TakeDamge(EnemyAttackList[i].GetComponent<EnemyAttack>().AttackNum);
                                                    }
                                                }
                                            }
                                        }
                                    }


                                }
                            }
                        }
                        //选择升级城市
                        else if (roll == 1)
                        {
                            //检查城市列表长度不为零
                            BuilDindList = GameObject.FindGameObjectsWithTag("MyBuiDing");
                            MyAttackList = GameObject.FindGameObjectsWithTag("MyAttack");
                            if (BuilDindList.Length != 0)
                            {
                                MyHate += 2;
                                return;
                            }
                            else if (MyAttackList.Length != 0)
                            {
                                MyHate += 2;
                                return;
                            }
                            else
                            {
                                MyHate += 10;
                            }
                        }
                    }
                }
            }
        }

    }
    //城市升级
    public void UpgroBuiDing()
    {
    //获取列表
    EnemyBuilDindList = GameObject.FindGameObjectsWithTag("EnemyBuiDing");
        // Upgrades enemy cards in place, buildings before attack cards, so buildings have first
        // call on the funds. Stats here are fixed numbers (building max 40 HP and IndNum 50,
        // attack max 45 HP and AttackNum 10), not values read from the EnemyTo fields.
        EnemyAttackList = GameObject.FindGameObjectsWithTag("EnemyAttack");

        // The price is re-checked per card, so upgrades stop when funds run short. With 140
        // gongye, 5 zhihui and three One buildings, the first two are upgraded (140 → 75 → 10) and
        // the third is skipped.
        if (Enemygongye >= 65 && Enemyzhihui >= 2)
        {
            for (int i = 0; i < EnemyBuilDindList.Length; i++)
            {
                if (!EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isTo && Enemygongye >= 65 && Enemyzhihui >= 2)
                {
                    Enemyzhihui -= 2;
                    Enemygongye -= 65;
                    // HP doubles and is clamped to the new max: 20 becomes 40, 25 becomes 50 and
                    // then 40, 15 becomes 30.
                    EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().HPNum *= 2;
                    EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().HPNum = Mathf.Clamp(EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().HPNum, 0, 40);
                    EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().MaxHPNum = 40;

                    EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().HPSlider.maxValue = 40;
                    EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isTo = true;
                    // IndNum becomes a fixed 50 whatever the enemyID.
                    EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().IndNum = 50;
                   

                    EnemyBuilDindList[i].transform.GetChild(0).GetComponent<Image>().sprite = EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().ToLevel;
                }
            }
        }
        // Attack cards cost 2 zhihui and 60 gongye each, checked again per card as above.
        if (Enemygongye >= 60 && Enemyzhihui >= 2)
        {
            for (int i = 0; i < EnemyAttackList.Length; i++)
            {
                if (!EnemyAttackList[i].GetComponent<EnemyAttack>().isTo && Enemygongye >= 60 && Enemyzhihui >= 2)
                {
                    Enemyzhihui -= 2;
                    Enemygongye -= 60;
                    // HP triples and is clamped to 45: 15 becomes 45 and 10 becomes 30.
                    EnemyAttackList[i].GetComponent<EnemyAttack>().HPNum *= 3;
                    EnemyAttackList[i].GetComponent<EnemyAttack>().HPNum = Mathf.Clamp(EnemyAttackList[i].GetComponent<EnemyAttack>().HPNum, 0, 45);
                    EnemyAttackList[i].GetComponent<EnemyAttack>().MaxHPNum = 45;


                    EnemyAttackList[i].GetComponent<EnemyAttack>().isTo = true;
                    EnemyAttackList[i].GetComponent<EnemyAttack>().HPSlider.maxValue = 45;
                    // AttackNum becomes a fixed 10.
                    EnemyAttackList[i].GetComponent<EnemyAttack>().AttackNum = 10;
                   

                    EnemyAttackList[i].transform.GetChild(0).GetComponent<Image>().sprite = EnemyAttackList[i].GetComponent<EnemyAttack>().ToLevel;

                }
            }
        }
    }

    //重开按钮
    public void Again()
    {

        // Reloads the current scene by build index, so every field here and every spawned card
        // starts over.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    /// <summary>
    /// Updates the cost labels for the next unit: Create prices when a destroyed unit is waiting,
    /// One prices otherwise, up to MAXmyAttack units.
    /// </summary>
    public void UpdateAttack()
    {
         // Above MAXmyAttack cards the labels keep their last text, since neither branch below
         // runs.
         MyAttackList = GameObject.FindGameObjectsWithTag("MyAttack");
        if (MyAttackList.Length <= MAXmyAttack)
        {

            for (int i = 0; i < MyAttackList.Length; i++)
            {

                if (MyAttackList[i].GetComponent<Attack>().isDes)
                {
        
                    // myInd receives the zhihui price and mycomm the gongye price.
                    myInd.text = CreateAttackQiZi.ToString();
                    mycomm.text = CreateAttackChiLun.ToString();
  
                    return;
                }
            }
            myInd.text = OneMyAttackQiZi.ToString();
            mycomm.text = OneMyAttackCiLun.ToString();
        }
    }
    /// <summary>
    /// Updates the building's cost labels enemyInd and enemycomm the same way, up to MAXmyBuiDing
    /// buildings.
    /// </summary>
    public void UpdateBuiDing()
    {
        BuilDindList = GameObject.FindGameObjectsWithTag("MyBuiDing");
        // Unlike UpdateAttack, the One-price fallback below sits outside this check, so it is also
        // written when the count is above the cap.
        if (BuilDindList.Length <= MAXmyBuiDing)
        {

            for (int i = 0; i < BuilDindList.Length; i++)
            {

                if (BuilDindList[i].GetComponent<BuiDing>().isDes)
                {

                    // Building cost goes to enemyInd for zhihui and enemycomm for gongye.
                    enemyInd.text = CreateBuiDingQiZi.ToString();
                    enemycomm.text = CreateBuiDingChiLun.ToString();

                    return;
                }
            }
        }
        enemyInd.text = OneMyBuiDingQiZi.ToString();
        enemycomm.text = OneMyBuiDingCiLun.ToString();
    }



    //我方数据制定方程
    public void MyHateValue(int oneAttackHate, int toAttackHate, int oneBuiDingHate, int toBuiDingHate, int maxHate)
    {
        // Writes the four per-card amounts into the Enemy-prefixed hate fields and the cap into
        // MAXMyHate; EnemyHateValue pairs them the other way round. MyID 0 passes 50, so MyHate
        // reaching 50 opens the end panel.
        EnemyOneAttackHate = oneAttackHate;
        EnemyToAttackHate = toAttackHate;
        EnemyOneBuiDingHate = oneBuiDingHate;
        EnemyToBuiDingHate = toBuiDingHate;
        MAXMyHate = maxHate;
        MyHateSlider.value = maxHate;
    }

    //敌人数据方程
    public void EnemyHateValue(int oneAttackHate, int toAttackHate, int oneBuiDingHate, int toBuiDingHate, int maxHate)
    {
        // Fills the un-prefixed hate fields and MAXEnemyHate.
        OneAttackHate = oneAttackHate;
        ToAttackHate = toAttackHate;
        OneBuiDingHate = oneBuiDingHate;
        ToBuiDingHate = toBuiDingHate;
        MAXEnemyHate = maxHate;
        EnemyHateSlider.value = maxHate;
    }

    //生物上限
    public void MyBuiDingValue(int maxAttack, int maxBuiDing)
    {
        // Both caps count destroyed cards still carrying their tag.
        MAXmyAttack = maxAttack;
        MAXmyBuiDing = maxBuiDing;
    }
    /// <summary>
    /// Enemy caps, read by EnemyCreateBuiDing; destroyed enemy cards still carrying their tag count
    /// toward them too.
    /// </summary>
    public void EnemyBuiDingValue(int maxAttack, int maxBuiDing)
    {
        MAXEnemyAttack = maxAttack;
        MAXEnemyBuiDing = maxBuiDing;
    }
    //我方轮次数据初始化
    public void MyAttackBuiDingValue(int oneAttackQiZi, int oneBuiDingQiZi, int oneAttackCiLun,
        int oneBuiDingCiLun, int toAttackQiZi, int toBuiDingQiZi, int toAttackCiLun,
        int toBuiDingCiLun, int oneAttackQiZiGongji, int oneAttackCiLunGongji,
        int toAttackQiZiGongji, int toAttackCiLunGongji, int createBuiDingQiZi,
        int createBuiDingChiLun, int createAttackQiZi, int createAttackChiLun, int onAttackValue,
        int onAttackHP, int toAttackValue, int toAttackHP, int onBuiDingChiLun,
        int onBuiDingShengMing, int toBuiDingChiLun, int toBuiDingShengMing, int createOnInd,
        int createToInd)
    {
        // Plain positional copy of 26 ints. All arguments share one type, so swapping two at a
        // call site still compiles. The order is One prices, To prices, attack charges, Create
        // prices, One and To card stats, then the two income rates.
        OneMyAttackQiZi = oneAttackQiZi;
        OneMyBuiDingQiZi = oneBuiDingQiZi;
        OneMyAttackCiLun = oneAttackCiLun;
        OneMyBuiDingCiLun = oneBuiDingCiLun;
        ToMyAttackQiZi = toAttackQiZi;
        ToMyBuiDingQiZi = toBuiDingQiZi;
        ToMyAttackCiLun = toAttackCiLun;
        ToMyBuiDingCiLun = toBuiDingCiLun;
        OneMyAttackQiZiGongji = oneAttackQiZiGongji;
        OneMyAttackCiLunGongji = oneAttackCiLunGongji;
        ToMyAttackQiZiGongji = toAttackQiZiGongji;
        ToMyAttackCiLunGongji = toAttackCiLunGongji;
        CreateBuiDingQiZi = createBuiDingQiZi;
        CreateBuiDingChiLun = createBuiDingChiLun;
        CreateAttackQiZi = createAttackQiZi;
        CreateAttackChiLun = createAttackChiLun;
        OnAttackValue = onAttackValue;
        OnAttackHP = onAttackHP;
        ToAttackValue = toAttackValue;
        ToAttackHP = toAttackHP;
        OnBuiDingChiLun = onBuiDingChiLun;
        OnBuiDingShengMing = onBuiDingShengMing;
        ToBuiDingChiLun = toBuiDingChiLun;
        ToBuiDingShengMing = toBuiDingShengMing;
        // These overwrite the serialized values of CreateOnInd and CreateToInd.
        CreateOnInd = createOnInd;
        CreateToInd = createToInd;
    }
    //敌人轮次数据初始化
    public void EnemyAttackBuiDingValue(int oneAttackQiZi, int oneBuiDingQiZi, int oneAttackCiLun,
        int oneBuiDingCiLun, int toAttackQiZi, int toBuiDingQiZi, int toAttackCiLun,
        int toBuiDingCiLun, int oneAttackQiZiGongji, int oneAttackCiLunGongji,
        int toAttackQiZiGongji, int toAttackCiLunGongji, int createBuiDingQiZi,
        int createBuiDingChiLun, int createAttackQiZi, int createAttackChiLun, int onAttackValue,
        int onAttackHP, int toAttackValue, int toAttackHP, int onBuiDingChiLun,
        int onBuiDingShengMing, int toBuiDingChiLun, int toBuiDingShengMing, int createOnInd,
        int createToInd)
    {
        // Same order and mapping as MyAttackBuiDingValue, into the Enemy fields.
        EnemyOneMyAttackQiZi = oneAttackQiZi;
        EnemyOneMyBuiDingQiZi = oneBuiDingQiZi;
        EnemyOneMyAttackCiLun = oneAttackCiLun;
        EnemyOneMyBuiDingCiLun = oneBuiDingCiLun;
        EnemyToMyAttackQiZi = toAttackQiZi;
        EnemyToMyBuiDingQiZi = toBuiDingQiZi;
        EnemyToMyAttackCiLun = toAttackCiLun;
        EnemyToMyBuiDingCiLun = toBuiDingCiLun;
        EnemyOneMyAttackQiZiGongji = oneAttackQiZiGongji;
        EnemyOneMyAttackCiLunGongji = oneAttackCiLunGongji;
        EnemyToMyAttackQiZiGongji = toAttackQiZiGongji;
        EnemyToMyAttackCiLunGongji = toAttackCiLunGongji;
        EnemyCreateBuiDingQiZi = createBuiDingQiZi;
        EnemyCreateBuiDingChiLun = createBuiDingChiLun;
        EnemyCreateAttackQiZi = createAttackQiZi;
        EnemyCreateAttackChiLun = createAttackChiLun;
        EnemyOnAttackValue = onAttackValue;
        EnemyOnAttackHP = onAttackHP;
        EnemyToAttackValue = toAttackValue;
        EnemyToAttackHP = toAttackHP;
        EnemyOnBuiDingChiLun = onBuiDingChiLun;
        EnemyOnBuiDingShengMing = onBuiDingShengMing;
        EnemyToBuiDingChiLun = toBuiDingChiLun;
        EnemyToBuiDingShengMing = toBuiDingShengMing;
        EnemyCreateOnInd = createOnInd;
        EnemyCreateToInd = createToInd;
    }

    /// <summary>
    /// enemyID 0's skill runs inside EnemyAttack, so nothing happens here for it.
    /// </summary>
    public void JiNeng()
    {
        switch (startPanel.enemyID)
        {
            //海豹的技能
            case 0:
                break;
            //守护者的技能
            case 1:
                EnmeyFangYU();
                break;
            case 2:
                EnmeyFaYUAttack();
                break;
        }
    }

    //守护者的防御技能
    public void EnmeyFangYU()
    {

        // Runs only while charges remain. The price comes from the current charge value and is
        // deducted before any card is chosen, with no funds check. A counter above 3 leaves both
        // prices at zero. The lists are used as the last Find call stored them.
        if (EnemyHunDunRound > 0)
        {
            int qiZi=0;
            int chiLun=0;
            switch(EnemyHunDunRound)
            {
                case 1:
                    qiZi = 2;
                    chiLun = 50;
                    break;
                case 2:
                    qiZi = 2;
                    chiLun = 30;
                    break;
                case 3:
                    qiZi = 1;
                    chiLun = 20;
                    break;
            }
                Enemyzhihui -= qiZi;
                Enemygongye -= chiLun;
            //如果自己还有计数器
            if (EnemyAttackList.Length != 0 || EnemyBuilDindList.Length != 0)
            {
               
                 // One roll in three (a 1 from 0 to 2) shields attack cards; otherwise buildings
                 // are shielded. If the chosen list is empty, the price is paid and nothing is
                 // shielded.
                 if (UnityEngine.Random.Range(0, 3) == 1)
                {
                    if (EnemyAttackList.Length != 0)
                    {
                        // In one pass, every unshielded card in the list gets isHun and isKou and
                        // lowers the counter by one. Counter 3 with two unshielded buildings ends
                        // at 1.
                        for (int i = 0; i < EnemyAttackList.Length; i++)
                        {
                            if (!EnemyAttackList[i].GetComponent<EnemyAttack>().isHun)
                            {
                                EnemyHunDunRound--;
                                EnemyAttackList[i].GetComponent<EnemyAttack>().isHun = true;
                                EnemyAttackList[i].GetComponent<EnemyAttack>().isKou = true;
                            }

                        }
                    }
                }
                else
                {
                    if (EnemyBuilDindList.Length != 0)
                    {
                        for (int i = 0; i < EnemyBuilDindList.Length; i++)
                        {
                            if (!EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isHun)
                            {
                                EnemyHunDunRound--;
                                EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isHun = true;
                                EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().isKou = true;
                            }
                        }
                    }
                }
            }

        }
    }

    /// <summary>
    /// Enemy weapon level from 0 to 3, raised by EnmeyFaYUAttack; PaoTa fires only at 3.
    /// </summary>
    [SerializeField]
    public int AttackLev;
    /// <summary>
    /// Object switched on by EnmeyFaYUAttack while the level is below 3.
    /// </summary>
    public GameObject FaYuPao;

    //炮塔攻击技能
    public void EnmeyFaYUAttack()
    {
        // At most one level per call. 0→1 costs 1 zhihui and 110 gongye, 1→2 costs 3 and 180, 2→3
        // costs 5 and 250. Reaching 3 takes three calls and 9 zhihui plus 540 gongye in total.
        if(AttackLev< 3)
        {
            switch (AttackLev)
            {
                case 0:
                    if (Enemyzhihui >= 1 && Enemygongye >= 110)
                    {
                        AttackLev = 1;
                        Enemyzhihui -= 1;
                        Enemygongye -= 110;
                    }
                    break;
                case 1:
                    if (Enemyzhihui >= 3 && Enemygongye >= 180)
                    {
                        AttackLev = 2;
                        Enemyzhihui -= 3;
                        Enemygongye -= 180;
                    }
                    break;
                case 2:
                    if (Enemyzhihui >= 5 && Enemygongye >= 250)
                    {
                        AttackLev = 3;
                        Enemyzhihui -= 5;
                        Enemygongye -= 250;
                    print(AttackLev);
                }
                    break;

            }
            // Runs whenever the level was below 3 on entry, whether or not this call paid for a
            // level.
            FaYuPao.SetActive(true);
        }

        // Restoring EnemyPao.enemyPao costs 5 zhihui and 200 gongye. It resets the sprite to
        // iDLEiMAGE and both HP and slider value to 50, and clears isHui so EnemyAttackPao and
        // PaoTa can act again.
        if (isHui)
        {
            if (Enemyzhihui >= 5 && Enemygongye >= 200)
            {
                isHui = false;
                Enemyzhihui -= 5;
                Enemygongye -= 200;
                EnemyPao.enemyPao.transform.GetComponent<Image>().sprite = EnemyPao.enemyPao.iDLEiMAGE;
                EnemyPao.enemyPao.HPNum = 50;
                EnemyPao.enemyPao.HPSlider.value = 50;
            }
        }
    }
    /// <summary>
    /// One shot per call. It needs a remaining AttackNum, isHui false, AttackLev 3, and 4 zhihui
    /// with 30 gongye. The shot hits one player attack card and one player building from the lists
    /// as last stored: 30 on each target and 10 on its list neighbours.
    /// </summary>
    public void PaoTa()
    {
        if(AttackNum>0 &&!isHui)
        {
            if (AttackLev == 3)
            {
                if (Enemyzhihui >= 4 && Enemygongye >= 30)
                {
                    Enemyzhihui -= 4;
                    Enemygongye -= 30;
                    AttackNum--;
                    // An empty list skips that half of the shot, but the price and the AttackNum
                    // are already spent.
                    if (MyAttackList.Length != 0)
                    {
                       // Example with four cards: target 2 hits index 2 for 30 and indices 1 and 3
                       // for 10. Target 3 hits index 3 for 30 and index 2 for 10, since there is
                       // no index 4.
                       int target= UnityEngine.Random.Range(0, MyAttackList.Length);
                        if (!MyAttackList[target].GetComponent<Attack>().isDes)
                        {
                            // Target 0 has no left neighbour, so only index 1 takes the 10 splash.
                            if (target == 0)
                            {
                                MyAttackList[0].GetComponent<Attack>().TakeDamge(30);
                                if (MyAttackList.Length >= 2)
                                {
                                    MyAttackList[1].GetComponent<Attack>().TakeDamge(10);
                                }
                            }
                            if (target > 0)
                            {
                                MyAttackList[target].GetComponent<Attack>().TakeDamge(30);
                                MyAttackList[target - 1].GetComponent<Attack>().TakeDamge(10);
                            }
                            // Length >= a + 2 means index a + 1 exists. For a == 0 the branch
                            // above has hit it already.
                            if (target > 0 && MyAttackList.Length >= target + 2)
                            {
                                MyAttackList[target + 1].GetComponent<Attack>().TakeDamge(10);
                            }
                        }
                        else if (MyAttackList[target].GetComponent<Attack>().isDes)
                        {
                                // A destroyed target sends the hit to index 0 for 30 and index 1
                                // for 10 instead, whatever their state.
                                MyAttackList[0].GetComponent<Attack>().TakeDamge(30);
                                if (MyAttackList.Length >= 2)
                                {
                                    MyAttackList[1].GetComponent<Attack>().TakeDamge(10);
                                }
                        }
                    }
                    if (BuilDindList.Length != 0)
                    {
                        // Buildings take the same pattern with their own random index.
                        int target = UnityEngine.Random.Range(0, BuilDindList.Length);
                        if (!BuilDindList[target].GetComponent<BuiDing>().isDes)
                        {
                            if (target == 0)
                            {
                                BuilDindList[0].GetComponent<BuiDing>().TakeDamge(30);
                                if (BuilDindList.Length >= 2)
                                {
                                    BuilDindList[1].GetComponent<BuiDing>().TakeDamge(10);
                                }
                            }
                            if (target > 0)
                            {
                                BuilDindList[target].GetComponent<BuiDing>().TakeDamge(30);
                                BuilDindList[target - 1].GetComponent<BuiDing>().TakeDamge(10);
                            }
                            if (target > 0 && BuilDindList.Length >= target + 2)
                            {
                                BuilDindList[target + 1].GetComponent<BuiDing>().TakeDamge(10);
                            }
                        }
                        else if (BuilDindList[target].GetComponent<BuiDing>().isDes)
                        {
                                BuilDindList[0].GetComponent<BuiDing>().TakeDamge(30);
                                if (BuilDindList.Length >= 2)
                                {
                                    BuilDindList[1].GetComponent<BuiDing>().TakeDamge(10);
                                }
                        }
                    }


                }
            }
        }
    }
}
