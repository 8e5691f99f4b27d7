/*
 * Player's splash attacker. A click opens its Panel when GameMnager.gam.AttackPao is 3, and a
 * right click closes it. Attack arms the splash that EnemyAttack and EnemyBuiDing resolve on the
 * next enemy click. Update tracks HP and switches to the destroyed state at zero HP. The static my
 * field lets targets decrement AttackNum.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class MyThreeAttack : MonoBehaviour, IPointerDownHandler
{
    public GameObject Panel;
    /// <summary>
    /// Splash charges left. The unshielded centre hit in EnemyAttack and EnemyBuiDing takes one,
    /// and Attack requires it to be positive.
    /// </summary>
    public int AttackNum = 2;
    public int HPNum = 50;
    public CardRound card;
    public static MyThreeAttack my;
    public bool isDes = false;
    public Sprite DesImg;
    public Sprite iDLEiMAGE;
    public Text HPText;
    public Slider HPSlider;
    private void Awake()
    {
        my = this;
        HPSlider.value = 50;
    }
    //鼠标点击响应
    public void OnPointerDown(PointerEventData eventData)
    {
        if (GameMnager.gam.AttackPao == 3)
        {
            Panel.SetActive(true);
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }
    // Update is called once per frame
    void Update()
    {
        if (HPNum == 100000000 || HPNum >= 10000)
        {
            HPText.text = "0";
            HPSlider.value = 0;
        } 
        else if (HPNum > 0)
        {
            HPText.text = HPNum.ToString() + "/50";
            HPSlider.value = HPNum;
        }
        if (HPNum <= 0)
        {
            // The marker HP keeps the death branch from running again. Values at or above 10000
            // then display as 0.
            HPNum = 1000000;
            SkillsManager.skills.SkiilValue(5,200);
            Panel.SetActive(false);
            transform.GetChild(0).GetComponent<Image>().sprite = DesImg;
            isDes = true;
        }
        if (Input.GetMouseButtonDown(1))
        {
            Panel.SetActive(false);
        }
    }

    /// <summary>
    /// Requires at least 4 Myzhihui and 30 Mygongye, the amounts the targets deduct. Clearing
    /// card.isAttack means the next enemy click runs only the splash block.
    /// </summary>
    public void Attack()
    {
        if (!isDes)
        {
            if (card.Myzhihui >= 4)
            {
                if (card.Mygongye >= 30)
                {
                    if (AttackNum > 0)
                    {
                        card.isAttack = false;
                        GameMnager.gam.isAttack = true;
                    }
                }
            }
        }
    }
}
