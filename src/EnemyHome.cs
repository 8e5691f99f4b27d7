/*
 * Clicking the enemy home resolves a pending single strike as a hate gain instead of damage. The
 * strike's cost is charged, or its free use is consumed, and the attacker's pending state is
 * cleared. The amount of hate depends on whether any tagged enemy buildings or attackers are still
 * in the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class EnemyHome : MonoBehaviour,IPointerDownHandler
{
    public GameObject[] EnemyAttackList;
    public GameObject[] EnemyBuilDindList;
    public CardRound cardRound;
    private void Start()
    {
        cardRound = GameObject.FindGameObjectWithTag("RoundManager").GetComponent<CardRound>();
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        // Both lists are refreshed on every click, even when no attack is pending.
        EnemyBuilDindList = GameObject.FindGameObjectsWithTag("EnemyBuiDing");//获得具有tagT的对象
        EnemyAttackList = GameObject.FindGameObjectsWithTag("EnemyAttack");//获得具有tagT的对象
        if (cardRound.isAttack)
        {
            // Cost is paid before the attack state is cleared, since the flags of the attacker are
            // still read here; a free strike is used up instead.
            if (!cardRound.AttNum.isFree)
            {
                if (cardRound.AttNum.isTo)
                {
                    cardRound.Myzhihui -= cardRound.ToMyAttackQiZiGongji;
                    cardRound.Mygongye -= cardRound.ToMyAttackCiLunGongji;
                    print("1");
                }
                else
                {
                    cardRound.Myzhihui -= cardRound.OneMyAttackQiZiGongji;
                    cardRound.Mygongye -= cardRound.OneMyAttackCiLunGongji;
                    print("1");
                }
            }
            else
            {
                cardRound.AttNum.isFree = false;
            }
            cardRound.AttNum.isAttack = true;
            cardRound.AttNum.Panel.SetActive(false);
            cardRound.isAttack = false;
            // While any building or attacker remains, a hit on the home is worth 2 hate.
            if (EnemyBuilDindList.Length != 0)
            {
                cardRound.EnemyHate += 2;
            }
            else if (EnemyAttackList.Length != 0)
            {
                cardRound.EnemyHate += 2;
            }
            else
            {
                // With no buildings or attackers left, the hit is worth 10 hate when
                // startPanel.MyID is 2 and 8 otherwise.
                if (cardRound.startPanel.MyID == 2)
                {
                    cardRound.EnemyHate += 10;
                }
                else
                {
                    cardRound.EnemyHate += 8;
                }
            }
        }
    }
}
