/*
 * Runs the player's faction skill button: a click is routed by the chosen faction ID to one of
 * three skills, each paid in flags (Myzhihui) and gears (Mygongye) held on the shared CardRound.
 * The attack skill grants free attacks to idle turrets and starts a cooldown that Update reads to
 * lock the button. The defence skill sets a shield flag and steps GameMnager.gam.Round, which
 * picks the next price. The develop skill advances the super-turret stage in
 * GameMnager.gam.AttackPao and sends the next price to SkillsManager for display.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Skills : MonoBehaviour,IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler
{
    public bool isOK = false;
    public CardRound cardRound;//属性获取
    public GameObject[] MyAttackList;
    /// <summary>
    /// Free attacks still to hand out in one AttackSkills call; reset to 3 at each cast.
    /// </summary>
    public int Round = 3;
    public GameObject Panel;
    public static Skills sk;
    public Text HuDunDes;
    public Text AttackLevel;
    public GameObject MyAttackPao;
    public GameObject EnemyAttackPao;
    private void Awake()
    {
        sk = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        cardRound = GameObject.FindGameObjectWithTag("RoundManager").GetComponent<CardRound>();
        // Faction 2 shows the stage-0 price from FaYuPanDun, 1 flag and 110 gears;
        // SkillsManager.Start writes the same numbers for that faction, so which Start runs first
        // does not change the text.
        if (cardRound.startPanel.MyID ==2)
        {
            SkillsManager.skills.SkiilValue(1, 110);
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        switch (cardRound.startPanel.MyID)
        {
            case 0:
                AttackSkills();
                
                break;
            case 1:
                // The defence price falls with GameMnager.gam.Round: 2 flags and 50 gears at 0, 2
                // and 30 at 1, 1 and 20 at 2. FangyuSkills increments Round, so each use moves to
                // the next tier, and once Round reaches 3 no case matches and a click does
                // nothing.
                switch (GameMnager.gam.Round)
                {
                    case 0 :
                        if (cardRound.Myzhihui>=2&&cardRound.Mygongye>=50)
                        {
                            FangyuSkills();
                        }
                        break;
                    case 1:
                        if (cardRound.Myzhihui >= 2 && cardRound.Mygongye >= 30)
                        {
                            FangyuSkills();
                        }
                        break;
                    case 2: 
                        if (cardRound.Myzhihui >= 1 && cardRound.Mygongye >= 20)
                        {
                            FangyuSkills();
                        }
                        break;
                }
               break;
            case 2:
                FaYuPanDun();
                break;
        }

      
    }
    public void AttackSkills()
    {
        if (cardRound.AttackRound <= 0 && cardRound.Myzhihui >= 3)
        {
            cardRound.Myzhihui -= 3;
            Round = 3;
            MyAttackList = GameObject.FindGameObjectsWithTag("MyAttack");
            //进攻奖励加回合
            cardRound.AttackRound = 3;
             //给3个炮台免费进攻次数
            if (MyAttackList.Length != 0)
            {
                
                // Each step tries a random turret first and falls back to the turret at index i
                // when the random one is already attacking or free. Example with turrets A to D
                // where only A is attacking: i=0 picks C, C becomes free (Round 2); i=1 picks A,
                // so B becomes free (Round 1); i=2 picks C and C is already free, so nothing
                // changes; i=3 picks A, so D becomes free (Round 0).
                for (int i = 0; i < MyAttackList.Length; i++)
                {
                    if (Round <= 0)
                        return;
                    // The int overload of Random.Range excludes its upper bound, so Length as the
                    // bound lets any turret be the random pick.
                    int pick = UnityEngine.Random.Range(0, MyAttackList.Length);
                    if (!MyAttackList[pick].GetComponent<Attack>().isAttack && !MyAttackList[pick].GetComponent<Attack>().isFree)
                    {
                        Round--;
                        MyAttackList[pick].GetComponent<Attack>().isFree = true;
                        print(MyAttackList[pick].name);
                        continue;
                    }
                    else if (MyAttackList[pick].GetComponent<Attack>().isAttack || MyAttackList[pick].GetComponent<Attack>().isFree)
                    {
                        if (!MyAttackList[i].GetComponent<Attack>().isAttack && !MyAttackList[i].GetComponent<Attack>().isFree)
                        {
                            Round--;
                            MyAttackList[i].GetComponent<Attack>().isFree = true;
                            print(MyAttackList[i].name);
                            continue;
                        }

                    }


                }
            }
            // When random picks left grants unused, this pass walks the list in order and marks
            // every turret that is neither attacking nor already free.
            if (Round>0 && MyAttackList.Length!=0)
            {
                for (int i = 0; i < MyAttackList.Length; i++)
                {
                    if (!MyAttackList[i].GetComponent<Attack>().isAttack && !MyAttackList[i].GetComponent<Attack>().isFree)
                    {
                        Round--;
                        MyAttackList[i].GetComponent<Attack>().isFree = true;
                        print(MyAttackList[i].name);
                        continue;
                    }
                }
            }

        }
    }
    public void FangyuSkills()
    {
        // Only acts when the defence cooldown FaYuRound has run out; the shield is recorded in
        // GameMnager.gam.isHun, its description is shown, and the Round step raises the tier used
        // in OnPointerDown.
        if (cardRound.FaYuRound <= 0)
        {
            GameMnager.gam.isHun = true;
            HuDunDes.gameObject.SetActive(true);
            GameMnager.gam.Round++;
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Only the attack faction toggles the button each frame: it stays disabled while
        // AttackRound is above 0 and re-enables once it reaches 0 or below.
        switch (cardRound.startPanel.MyID)
        {
            case 0:
                //回合效果
                if (cardRound.AttackRound > 0)
                {
                    transform.GetComponent<Button>().interactable = false;//不可交互
                }
                else if (cardRound.AttackRound <= 0)
                {
                    transform.GetComponent<Button>().interactable = true;
                }

                break;
            case 1:
               
                break;
            case 2:
               
                break;
        }
  

       

    }

    public void OnPointerExit(PointerEventData eventData)
    {
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
    }
    public void FaYuPanDun()
    {
        // Builds the super turret in three paid stages keyed by GameMnager.gam.AttackPao, blocked
        // while GameMnager.gam.isHui is set: stage 0 costs 1 flag and 110 gears, stage 1 costs 3
        // and 180, stage 2 costs 5 and 250. Each paid stage sets MyAttackLev and the Lv label to
        // the new level.
        if (GameMnager.gam.AttackPao < 3&&!GameMnager.gam.isHui)
        {
            switch (GameMnager.gam.AttackPao)
            {
                case 0:
                    if (cardRound.Myzhihui >= 1&&cardRound.Mygongye>=110)
                    {
                        cardRound.MyAttackLev = 1;
                        cardRound.Myzhihui-=1;
                        cardRound.Mygongye-=110;
                        print(1);
                        AttackLevel.text = "Lv:1";
                        GameMnager.gam.AttackPao = 1;
                        cardRound.MyHate -= 5;
                        // Each stage lowers MyHate by 5 and clamps it to 0..100, so a value of 3
                        // becomes -2 and then 0.
                        cardRound.MyHate = Mathf.Clamp(cardRound.MyHate,0, 100);
                        // Shows the price of the next stage; stage 2 sets none since no stage
                        // follows.
                        SkillsManager.skills.SkiilValue(3,180);
                    }
                    break;
                case 1:
                    if (cardRound.Myzhihui >= 3&&cardRound.Mygongye>=180)
                    {
                        cardRound.MyAttackLev = 2;
                        cardRound.Myzhihui -= 3;
                        cardRound.Mygongye -= 180;
                        GameMnager.gam.AttackPao = 2;
                        AttackLevel.text = "Lv:2";
                        print(1);
                        cardRound.MyHate -= 5;
                        cardRound.MyHate = Mathf.Clamp(cardRound.MyHate, 0, 100);
                        SkillsManager.skills.SkiilValue(5,250);
                    }
                    break;
                case 2:
                    if (cardRound.Myzhihui >= 5&&cardRound.Mygongye>=250)
                    {
                        cardRound.MyAttackLev = 3;
                        cardRound.Myzhihui -= 5;
                        cardRound.Mygongye -= 250;
                        print(1);
                        AttackLevel.text = "Lv:3";
                        GameMnager.gam.AttackPao = 3;
                        cardRound.MyHate -= 5;
                        cardRound.MyHate = Mathf.Clamp(cardRound.MyHate, 0, 100);
                    }
                    break;
            }
            // Runs whenever the stage block is entered, so the turret object is shown even if the
            // current stage could not be paid.
            MyAttackPao.SetActive(true);
        }
        if (MyThreeAttack.my.isDes == true)
        {
            // Rebuild after destruction: it takes 5 flags and 200 gears, then resets HP to 50 and
            // clears the destroyed state.
            if (cardRound.Myzhihui >= 5&&cardRound.Mygongye>=200)
            {
                cardRound.Myzhihui -= 5;
                cardRound.Mygongye -= 200;
                AttackLevel.text = "Lv:3";
                // Restores the idle sprite on the first child image; the price display then shows
                // the rebuild price.
                MyThreeAttack.my.transform.GetChild(0).GetComponent<Image>().sprite = MyThreeAttack.my.iDLEiMAGE;
                MyThreeAttack.my.isDes = false;
                MyThreeAttack.my.HPNum = 50;
                cardRound.isHui = false;
                SkillsManager.skills.SkiilValue(5, 200);
            }
        }
    }



}
