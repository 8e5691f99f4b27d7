/*
 * Enemy building unit that mirrors EnemyAttack: each frame it shows its IndNum, shield and HP, and
 * it handles death the same way, counted in EnemyBuiDingNum with building hate values. Clicks
 * resolve the single strike from cardRound.AttNum or the splash armed in GameMnager.gam.isAttack,
 * and the splash reaches neighbours in EnemyBuilDindList through TakeValue. Unlike attackers,
 * HunDun strikes add their bonus to shield damage rather than skipping the shield. HuDunValue sets
 * the shield directly, and the shield is cleared every frame while Round is 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class EnemyBuiDing : MonoBehaviour,IPointerDownHandler
{
    /// <summary>
    /// Only displayed here, in IndText.
    /// </summary>
    public int IndNum = 30;
    public int HPNum = 20;
    public int MaxDefenNum = 10;
    public int MaxHPNum = 20;
    public Sprite ToLevel;
    public Sprite DesImg;
    /// <summary>
    /// Shield. It can be left negative after an overflow until an unshielded hit resets it to 0.
    /// </summary>
    public int DefenseNum = 0;
    public CardRound cardRound;
    public bool isTo = false;
    public Text IndText;
    public Text DefeText;
    public Text HPText;
    public Slider HPSlider;
    public bool isDes = false;
    public bool isHun = false;
    /// <summary>
    /// Index in cardRound.EnemyBuilDindList, reassigned just before each splash is resolved.
    /// </summary>
    public int id = 0;
    /// <summary>
    /// When this reaches 0, Update zeroes the shield every frame, so no shield can be held from
    /// then on.
    /// </summary>
    public int Round = 3;
    public bool isKou = false;

    private void Start()
    {
        cardRound = GameObject.FindGameObjectWithTag("RoundManager").GetComponent<CardRound>();
    }

    void Update()
    {
        IndText.text = IndNum.ToString();
        DefeText.text = DefenseNum.ToString();
        // HP at or above 10000 marks a destroyed building left in place, so the bar reads 0.
        HPSlider.value = HPNum >= 10000 ? 0 : HPNum;
        if (HPNum == 100000000 || HPNum >= 10000)
        {
            HPText.text = "0";
        } 
        else if (HPNum > 0)
        {
            // Text is only refreshed while HP is positive. On the death frame the previous value
            // stays until the marker HP is set.
            HPText.text = HPNum.ToString() + "/" + MaxHPNum.ToString();
        }
        if (HPNum <= 0)
        {
            MusicManager.musicManager.AudioPlay(MusicManager.musicManager.music[2],transform.position);
            if (isTo)
            {
                // The marker HP is set first so that the death branch does not run again on later
                // frames.
                HPNum = 100000000;
                cardRound.EnemyBuiDingNum++;
                cardRound.EnemyHate += cardRound.EnemyToBuiDingHate;
                transform.GetChild(0).GetComponent<Image>().sprite = DesImg;
                isDes = true;
            }
            else
            {
                // A building that is not isTo is destroyed outright after being counted.
                cardRound.EnemyBuiDingNum++;
                cardRound.EnemyHate += cardRound.EnemyOneBuiDingHate;
                Destroy(gameObject);
                print("s");
            }
        }
        // This check runs every frame, so a shield set through HuDunValue while Round is 0 is
        // cleared on the next Update.
        if (Round == 0)
        {
            DefenseNum = 0;
        }
    }

    /// <summary>
    /// Overwrites the shield rather than adding to it. A negative leftover is replaced as well.
    /// </summary>
    public void HuDunValue(int value)
    {
        DefenseNum = value;
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        // Single strike. The attack state is cleared before the isDes check, so a strike on a
        // destroyed building is used up with no effect.
        if (cardRound.isAttack)
        {
            cardRound.AttNum.isAttack = true;
            cardRound.AttNum.Panel.SetActive(false);
            cardRound.isAttack = false;
            if (!isDes)
            {
                // Shield absorbs first; a negative remainder is added to HP as extra damage.
                // Example: shield 5, attack 8 leaves shield -3 and HP drops by 3.
                if (DefenseNum > 0)
                {
                    // HunDun strikes hit the shield harder, by attack plus 6 for an isTo attacker
                    // or plus 3 otherwise. Example: shield 5, attack 4 and isTo leave shield -5,
                    // so HP drops by 5.
                    if (cardRound.AttNum.HunDun)
                    {
                        if (cardRound.AttNum.isTo)
                        {
                            DefenseNum -= cardRound.AttNum.AttackNum + 6;
                        }
                        else
                        {
                            DefenseNum -= cardRound.AttNum.AttackNum + 3;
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
                    // Reached with a shield of 0 or a negative leftover from an earlier overflow.
                    if (isKou)
                    {
                        isKou = false;
                        // EnemyHunDunRound 1, 2 and 3 give 3, 2 and 1 hate. Other values give
                        // none, and the flag is cleared either way.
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
                    // Reset so that a negative leftover is not applied to HP a second time.
                    DefenseNum = 0;
                    // On the unshielded path HunDun adds 6 or 3 to the HP damage, matching the
                    // shield path's bonuses.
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
                    // The cost is only charged when the shield was down. A free strike clears
                    // isFree and returns early, skipping the splash block.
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
                            print("1");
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
                            print("1");
                        }
                    }
                }
            }
        }
        // Splash strike armed by MyThreeAttack.Attack. It is checked after the single-strike block
        // and can run in the same click.
        if (GameMnager.gam.isAttack)
        {
            // Rebuilding both lists by tag keeps ids aligned with the surviving buildings.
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
            // Neighbours take 10 each. With 4 buildings, id 0 hits index 1, id 2 hits 1 and 3, and
            // id 3 hits only 2.
            if (id == 0 && cardRound.EnemyBuilDindList.Length >= 2)
            {
                cardRound.EnemyBuilDindList[1].GetComponent<EnemyBuiDing>().TakeValue(10);
            }
            if (id > 0)
            {
                if (cardRound.EnemyBuilDindList.Length >= id + 2)
                {
                    cardRound.EnemyBuilDindList[id + 1].GetComponent<EnemyBuiDing>().TakeValue(10);
                    cardRound.EnemyBuilDindList[id - 1].GetComponent<EnemyBuiDing>().TakeValue(10);
                }
                if (cardRound.EnemyBuilDindList.Length == id + 1)
                {
                    cardRound.EnemyBuilDindList[id - 1].GetComponent<EnemyBuiDing>().TakeValue(10);
                }
            }
            // Cleared before the centre damage so one arming produces one splash.
            GameMnager.gam.isAttack = false;
            if (!isDes)
            {
                // The centre building takes 30 to the shield, or 36 or 33 with HunDun on
                // cardRound.AttNum. Overflow then passes to HP.
                if (DefenseNum > 0)
                {
                    if (cardRound.AttNum.HunDun)
                    {
                        if (cardRound.AttNum.isTo)
                        {
                            DefenseNum -= 36;
                        }
                        else
                        {
                            DefenseNum -= 33;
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
                    // Unshielded: 30 from HP, plus the splash's cost of 4 and 30 and one of
                    // MyThreeAttack's AttackNum. None of these are charged when the shield
                    // absorbed the hit.
                    HPNum -= 30;
                    cardRound.Myzhihui -= 4;
                    cardRound.Mygongye -= 30;
                    MyThreeAttack.my.AttackNum--;
                }
            }
        }
    }
    /// <summary>
    /// Shield-then-HP damage with no bonus and no cost, used for splash neighbours. Example: shield
    /// 3 and value 10 leave shield -7 and take 7 from HP.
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
