/*
 * Enemy attacker unit: each frame it shows its attack, shield and HP, and it reacts once when HP
 * reaches zero. A click resolves whichever pending attack is armed, the single strike through
 * cardRound.isAttack using the attacker in cardRound.AttNum, or the splash strike through
 * GameMnager.gam.isAttack, which MyThreeAttack.Attack sets. Damage goes through the shield before
 * HP, the strike's cost is taken from cardRound.Myzhihui and Mygongye, and kills and hate are
 * added to CardRound counters. TakeValue is the plain shield-then-HP damage that a splash deals to
 * neighbours in EnemyAttackList.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class EnemyAttack : MonoBehaviour,IPointerDownHandler
{
    public int AttackNum = 5;
    public int HPNum = 20;
    public int MaxDefenNum = 10;
    public int MaxHPNum = 20;
    public Sprite ToLevel;
    public Sprite DesImg;
    /// <summary>
    /// Shield. After an overflow it stays negative until the next hit takes the unshielded branch,
    /// which resets it to 0.
    /// </summary>
    public int DefenseNum = 0;
    /// <summary>
    /// Found in Start by the RoundManager tag, so it is null during Awake.
    /// </summary>
    public CardRound cardRound;
    /// <summary>
    /// Chooses the death outcome: when set, the unit stays on the board with DesImg; otherwise it
    /// is destroyed.
    /// </summary>
    public bool isTo = false;
    public bool isAttack = false;
    public Text AttackText;
    public Text DefeText;
    public Text HPText;
    /// <summary>
    /// Once set, clicks and TakeValue no longer change HP or shield.
    /// </summary>
    public bool isDes = false;
    public bool isfree = false;
    public Slider HPSlider;
    public bool isHun = false;
    /// <summary>
    /// Position in cardRound.EnemyAttackList. It is rewritten before each splash, so it is only
    /// current right after that reindexing.
    /// </summary>
    public int id = 0;
    /// <summary>
    /// Grants a one-time hate bonus the first time this unit is hit with no shield.
    /// </summary>
    public bool isKou = false;

    private void Start()
    {
        cardRound = GameObject.FindGameObjectWithTag("RoundManager").GetComponent<CardRound>();
    }

    void Update()
    {
        AttackText.text = AttackNum.ToString();
        DefeText.text = DefenseNum.ToString();
        // HP at or above 10000 marks a unit that was destroyed but left in place, so it shows as
        // 0.
        if (HPNum == 100000000 || HPNum >= 10000)
        {
            HPText.text = "0";
        } 
        else if (HPNum > 0 || HPNum < 1000)
        {
            HPText.text = HPNum.ToString() + "/"+ MaxHPNum.ToString();
        }
        // The slider gets the same treatment, so the death marker never shows as a full bar.
        HPSlider.value = HPNum >= 10000 ? 0 : HPNum;
        // The death sound plays on the frame HP first reaches zero or below.
        if (HPNum <= 0)
        {
            MusicManager.musicManager.AudioPlay(MusicManager.musicManager.music[2],transform.position);
            if (isTo)
            {
                cardRound.EnemyAttackNum++;
                cardRound.EnemyHate += cardRound.EnemyToAttackHate;
                transform.GetChild(0).GetComponent<Image>().sprite = DesImg;
                isDes = true;
                // The huge HP keeps this branch from running again on later frames, since HPNum is
                // no longer at or below zero. The checks above then show it as 0.
                HPNum = 100000000;
            } 
            else
            {
                cardRound.EnemyAttackNum++;
                cardRound.EnemyHate += cardRound.EnemyOneAttackHate;
                // The unit that is not isTo leaves the scene. It still counts toward
                // EnemyAttackNum and hate like the isTo case.
                Destroy(gameObject);
                print("死亡");
            }
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // Single strike. The attacker is marked used, its panel is closed and the pending state is
        // cleared before the isDes check, so clicking a destroyed unit still uses up the strike.
        if (cardRound.isAttack)
        {
            cardRound.AttNum.isAttack = true;
            cardRound.AttNum.Panel.SetActive(false);
            cardRound.isAttack = false;
            if (!isDes)
            {
                // With shield up, damage goes to the shield first and only the overflow reaches
                // HP, since adding a negative shield takes its magnitude off HP. Example: shield
                // 4, attack 7 leaves shield -3 and HP drops by 3.
                if (DefenseNum > 0)
                {
                    // With HunDun the shield is bypassed: HP loses the attack plus 6 for an isTo
                    // attacker or plus 3 otherwise, and the shield keeps its value.
                    if (cardRound.AttNum.HunDun)
                    {
                        if (cardRound.AttNum.isTo)
                        {
                            HPNum -= cardRound.AttNum.AttackNum + 6;
                        }
                        else
                        {
                            HPNum -= cardRound.AttNum.AttackNum + 3;
                        }
                    }
                    else
                    {
                        DefenseNum -= cardRound.AttNum.AttackNum;
                    }
                    if (DefenseNum < 0)
                    {
                        HPNum += DefenseNum;
                    }
                }
                else if (DefenseNum <= 0)
                {
                    // Unshielded path, which also covers a negative leftover from an earlier
                    // overflow.
                    if (isKou)
                    {
                        isKou = false;
                        // The bonus depends on EnemyHunDunRound: 1 adds 3 hate, 2 adds 2 and 3
                        // adds 1. Any other value adds nothing, and isKou is still cleared.
                        switch (cardRound.EnemyHunDunRound)
                        {
                            case 1:
                                cardRound.EnemyHate += 3;
                                break;
                            case 2:
                                cardRound.EnemyHate += 2;
                                break;
                            case 3:
                                cardRound.EnemyHate += 1;
                                break;
                        }
                    }
                    isHun = false;
                    // Clears any negative leftover so it is not counted again as HP damage.
                    DefenseNum = 0;
                    if (cardRound.AttNum.HunDun)
                    {
                        if (cardRound.AttNum.isTo)
                        {
                            HPNum -= cardRound.AttNum.AttackNum + 6;
                        }
                        else
                        {
                            HPNum -= cardRound.AttNum.AttackNum + 3;
                        }
                    }
                    else
                    {
                        HPNum -= cardRound.AttNum.AttackNum;
                    }
                    // The strike's cost is only charged on this unshielded path. A free strike
                    // uses up isFree instead and returns, which also skips the splash block below.
                    if (cardRound.AttNum.isTo)
                    {
                        if (cardRound.AttNum.isFree)
                        {
                            cardRound.AttNum.isFree = false;
                            return;
                        }
                        else
                        {
                            cardRound.Myzhihui -= cardRound.ToMyAttackQiZiGongji;
                            cardRound.Mygongye -= cardRound.ToMyAttackCiLunGongji;
                        }
                    }
                    else
                    {
                        if (cardRound.AttNum.isFree)
                        {
                            cardRound.AttNum.isFree = false;
                            return;
                        }
                        else
                        {
                            cardRound.Myzhihui -= cardRound.OneMyAttackQiZiGongji;
                            cardRound.Mygongye -= cardRound.OneMyAttackCiLunGongji;
                        }
                    }
                }
            }
        }
        // Splash strike, armed by MyThreeAttack.Attack. It runs independently of the single-strike
        // block above.
        if (GameMnager.gam.isAttack)
        {
            // Both lists are rebuilt by tag so the ids match the current order after earlier units
            // have been destroyed.
            cardRound.EnemyBuilDindList = GameObject.FindGameObjectsWithTag("EnemyBuiDing");
            cardRound.EnemyAttackList = GameObject.FindGameObjectsWithTag("EnemyAttack");
            for (int i = 0; i < cardRound.EnemyAttackList.Length; i++)
            {
                cardRound.EnemyAttackList[i].GetComponent<EnemyAttack>().id = i;
            }
            for (int i = 0; i < cardRound.EnemyBuilDindList.Length; i++)
            {
                cardRound.EnemyBuilDindList[i].GetComponent<EnemyBuiDing>().id = i;
            }
            // Neighbours take 10 each. With 3 units, id 0 hits index 1, id 1 hits 0 and 2, and id
            // 2 (the last) hits only 1. A lone unit splashes nothing.
            if (id == 0 && cardRound.EnemyAttackList.Length >= 2)
            {
                cardRound.EnemyAttackList[1].GetComponent<EnemyAttack>().TakeValue(10);
            }
            if (id > 0)
            {
                if (cardRound.EnemyAttackList.Length >= id + 2)
                {
                    cardRound.EnemyAttackList[id + 1].GetComponent<EnemyAttack>().TakeValue(10);
                    cardRound.EnemyAttackList[id - 1].GetComponent<EnemyAttack>().TakeValue(10);
                }
                if (cardRound.EnemyAttackList.Length == id + 1)
                {
                    cardRound.EnemyAttackList[id - 1].GetComponent<EnemyAttack>().TakeValue(10);
                }
            }
            // Cleared before the centre damage so each arming resolves one splash.
            GameMnager.gam.isAttack = false;
            if (!isDes)
            {
                // The centre target takes 30 into its shield. With HunDun set on cardRound.AttNum
                // it loses 36 or 33 straight from HP instead.
                if (DefenseNum > 0)
                {
                    if (cardRound.AttNum.HunDun)
                    {
                        if (cardRound.AttNum.isTo)
                        {
                            HPNum -= 36;
                        }
                        else
                        {
                            HPNum -= 33;
                        }
                    }
                    else
                    {
                        DefenseNum -= 30;
                    }
                    if (DefenseNum < 0)
                    {
                        HPNum += DefenseNum;
                    }
                }
                else if (DefenseNum <= 0)
                {
                    if (isKou)
                    {
                        isKou = false;
                        switch (cardRound.EnemyHunDunRound)
                        {
                            case 1:
                                cardRound.EnemyHate += 3;
                                break;
                            case 2:
                                cardRound.EnemyHate += 2;
                                break;
                            case 3:
                                cardRound.EnemyHate += 1;
                                break;
                        }
                    }
                    isHun = false;
                    DefenseNum = 0;
                    // The deductions of 4 and 30 match the minimums MyThreeAttack.Attack checks.
                    // They and the AttackNum decrement only happen on this unshielded path.
                    HPNum -= 30;
                    cardRound.Myzhihui -= 4;
                    cardRound.Mygongye -= 30;
                    MyThreeAttack.my.AttackNum--;
                }
            }
        }
    }
    /// <summary>
    /// Damage with no HunDun bonus and no cost. Example: shield 4 and value 10 leave shield -6 and
    /// take 6 from HP. A destroyed unit ignores it.
    /// </summary>
    public void TakeValue(int value)
    {
        if (!isDes)
        {
            if (DefenseNum > 0)
            {
                DefenseNum -= value;
                if (DefenseNum < 0)
                {
                    HPNum += DefenseNum;
                }
            }
            else if (DefenseNum <= 0)
            {
                if (isKou)
                {
                    isKou = false;
                    switch (cardRound.EnemyHunDunRound)
                    {
                        case 1:
                            cardRound.EnemyHate += 3;
                            break;
                        case 2:
                            cardRound.EnemyHate += 2;
                            break;
                        case 3:
                            cardRound.EnemyHate += 1;
                            break;
                    }
                }
                isHun = false;
                DefenseNum = 0;
                HPNum -= value;
            }
        }
    }
}
