/*
 * Enemy cannon target with 50 HP that can only be hit by a single strike when card.AttackLev is 3.
 * A click charges the strike's cost, or uses up a free strike, and removes HP, and Update shows HP
 * and level. At zero HP it switches to DesImg and sets card.isHui, which blocks further damage.
 * The static enemyPao field exposes the instance.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class EnemyPao : MonoBehaviour,IPointerDownHandler
{
    public int HPNum = 50;
    public CardRound card;
    public static EnemyPao enemyPao;
    public bool isDes = false;
    public Sprite DesImg;
    public Sprite iDLEiMAGE;
    public Text HPText;
    public Slider HPSlider;
    public Text Lv;

    private void Awake()
    {
        enemyPao = this;
        // The slider is preset to the 50 used in the HP text.
        HPSlider.value = 50;
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        print("down");
        // Clicks do nothing until card.AttackLev reaches 3.
        if (card.AttackLev == 3)
        {
            if (card.isAttack)
            {
                print("1111");
                // The strike is marked used even when card.isHui is already set, so a strike on
                // the destroyed cannon is used up with no damage.
                card.AttNum.isAttack = true;
                card.AttNum.Panel.SetActive(false);
                card.isAttack = false;
                if (!card.isHui)
                {
                    // HunDun adds 6 for an isTo attacker or 3 otherwise. Example: attack 5 with
                    // isTo removes 11 HP.
                    if (card.AttNum.HunDun)
                    {
                        if (card.AttNum.isTo)
                        {
                            HPNum -= card.AttNum.AttackNum + 6;
                        }
                        else if (!card.AttNum.isTo)
                        {
                            HPNum -= card.AttNum.AttackNum + 3;
                        }
                    }
                    else
                    {
                        HPNum -= card.AttNum.AttackNum;
                    }
                    // Unlike the unit targets there is no early return: a free strike just clears
                    // isFree.
                    if (card.AttNum.isTo)
                    {
                        if (card.AttNum.isFree)
                        {
                            card.AttNum.isFree = false;
                        }

                        else
                        {
                            card.Myzhihui -= card.ToMyAttackQiZiGongji;
                            card.Mygongye -= card.ToMyAttackCiLunGongji;
                            print("1");
                        }
                    }
                    else
                    {
                        if (card.AttNum.isFree)
                        {
                            card.AttNum.isFree = false;
                        }

                        else
                        {
                            card.Myzhihui -= card.OneMyAttackQiZiGongji;
                            card.Mygongye -= card.OneMyAttackCiLunGongji;
                            print("1");
                        }
                    }
                }
            }
        }
    }

    void Update()
    {
        // HP at or above 10000 is the destroyed marker, so both the text and the slider read 0.
        if (HPNum == 100000000 || HPNum >= 10000)
        {
            HPText.text = "0";
            HPSlider.value = 0;
        }
        else if (HPNum > 0)
        {
            // The level label is only refreshed while the cannon is alive.
            Lv.text = "Lv" + card.AttackLev.ToString();
            HPText.text = HPNum.ToString() + "/50";
            HPSlider.value = HPNum;
        }
        if (HPNum <= 0)
        {
            // The marker HP stops this branch from running again and switches the display to 0 on
            // the next frame.
            HPNum = 1000000;
            GetComponent<Image>().sprite = DesImg;
            card.isHui = true;
            GetComponent<Image>().sprite = DesImg;
        }
    }
}
