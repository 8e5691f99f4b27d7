/*
 * Runs a friendly attacking piece's card in the UI, reading costs and counters from a CardRound
 * looked up by tag in Start, so Start must run before Update. Update redraws the tint, cost
 * labels, stats, health slider and button states every frame, and handles the piece's death. A
 * pointer down either spends resources on a shield, while GameMnager.gam.isHun is set, or opens
 * Panel. Upgrade swaps the piece to its stronger level, AttackObj registers this piece as the
 * pending attacker on cardRound, and TakeDamge takes hits on DefenseNum before HPNum.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Attack : MonoBehaviour, IPointerDownHandler
{
    public GameObject Panel;

    public int AttackNum = 5;
    public int DefenseNum = 10;
    public int HPNum = 10;
    public int MaxDefenNum = 10;
    public int MaxHPNum = 10;

    /// <summary>
    /// Set to 3 when a shield is applied. When it reads 0, Update clears the shield flags and
    /// DefenseNum. Nothing in this class lowers it.
    /// </summary>
    public int GameRound=3;
    public Sprite ToLevel;
    public Sprite DesImg;

    public CardRound cardRound;

    /// <summary>
    /// Stays false until Upgrade succeeds. It then decides which costs Update shows and copies,
    /// hides the upgrade button, and makes death mark the piece destroyed instead of destroying it.
    /// </summary>
    public bool isTo;
    public Button UpBtn;
    public Button AttBtn;

    /// <summary>
    /// When true, UpdateBtn keeps AttBtn disabled and AttackObj's cost-based path is skipped. It is
    /// only read here.
    /// </summary>
    public bool isAttack;
    public Text AttackText;
    public Text DefeText;
    public Text HPText;

    public bool isDes;
    public Slider HPSlider;

    public Text te1;
    public Text te2;
    public Text te3;
    public Text te4;

    public GameObject p1;
    public GameObject p2;

    /// <summary>
    /// Tints the card red and enables AttBtn and AttackObj even when the attack costs are not met.
    /// </summary>
    public bool isFree;

    public bool HunDun;
    /// <summary>
    /// gongjiA and GongjiB hold the current attack costs and are copied from cardRound every frame,
    /// so AttackObj checks the price for the current level.
    /// </summary>
    public int gongjiA;
    public int GongjiB;
    public bool isKou;

    // Start is called before the first frame update
    void Start()
    {
        isTo = false;
        // Needs an object tagged RoundManager that carries a CardRound. Without it cardRound is
        // null and the first Update throws.
        cardRound = GameObject.FindGameObjectWithTag("RoundManager").GetComponent<CardRound>();
    }
    void Update()
    {
        if (isFree)
        {
            GetComponent<Image>().color = Color.red;
        }
        else
        {
            GetComponent<Image>().color = Color.white;
        }
        if (isTo==true)
        {
            te1.text = cardRound.ToMyAttackQiZiGongji.ToString();
            te2.text = cardRound.ToMyAttackCiLunGongji.ToString();
            te3.text = "0";
            te4.text = "0";
            UpBtn.gameObject.SetActive(false);

            gongjiA = cardRound.ToMyAttackQiZiGongji;
            GongjiB = cardRound.ToMyAttackCiLunGongji;

            p2.SetActive(false);
        }
        else
        {
            te1.text = cardRound.OneMyAttackQiZiGongji.ToString();
            te2.text = cardRound.OneMyAttackCiLunGongji.ToString();
            te3.text = cardRound.ToMyAttackQiZi.ToString();
            te4.text = cardRound.ToMyAttackCiLun.ToString();

            gongjiA = cardRound.OneMyAttackQiZiGongji;
            GongjiB = cardRound.OneMyAttackCiLunGongji;

            UpBtn.gameObject.SetActive(true);
        }

        // A right click closes all panels and cancels any pending attack selection on cardRound.
        if (Input.GetMouseButtonDown(1))
        {
            Panel.SetActive(false);
            p1.SetActive(false);
            p2.SetActive(false);
            cardRound.isAttack = false;
        }

        
        // 100000000 is written as HPNum when an upgraded piece is destroyed, so any value from
        // 10000 up is shown as 0 health, on the slider too. Between 0 and 10000 the text keeps its
        // last value once HPNum drops to 0 or below.
        if (HPNum ==100000000 ||HPNum >= 10000)
        {
            HPText.text = "0";
        }
        else if (HPNum > 0)
        {
            HPText.text = HPNum.ToString() + "/" + MaxHPNum.ToString();
        }
        AttackText.text = AttackNum.ToString();
        DefeText.text = DefenseNum.ToString();
        UpdateBtn();
        HPSlider.value = HPNum >= 10000 ? 0 : HPNum;

        // Death handling. An upgraded piece has HPNum set to 100000000, so on later frames this
        // branch is skipped and it counts once. For example, HPNum -3 with isTo leads to
        // MyAttackNum +1 and MyHate += ToAttackHate, and the next frame shows 0 health.
        if (HPNum <= 0)
        {
            MusicManager.musicManager.AudioPlay(MusicManager.musicManager.music[2], transform.position);
            if (isTo == true)
            {
                HPNum = 100000000;
                cardRound.MyAttackNum++;
                cardRound.MyHate += cardRound.ToAttackHate;
                transform.GetChild(0).GetComponent<Image>().sprite = DesImg;
                isDes = true;
            }
            else
            {
                cardRound.MyAttackNum++;
                cardRound.MyHate += cardRound.OneAttackHate;
                // The unupgraded piece is removed at the end of the frame after its count and
                // MyHate are added.
                Destroy(this.gameObject);
            }
        }

        if (GameRound==0)
        {
            HunDun = false;
            isKou = false;
            DefenseNum = 0;
        }
    }
    /// <summary>
    /// In shield mode, a piece without HunDun gains DefenseNum by GameMnager.gam.Round. Round 1
    /// gives 25 for 2 Myzhihui and 50 Mygongye, round 2 gives 15 for 2 and 30, and round 3 gives 10
    /// for 1 and 20. Any other round adds nothing and charges nothing but still sets the flags.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        if (GameMnager.gam.isHun)
        {
            
            if (!HunDun)
            {
                HunDun = true;
                int shield = 0;
                switch (GameMnager.gam.Round)
                {
                    case 1:
                        shield = 25;
                        cardRound.Myzhihui -= 2;
                        cardRound.Mygongye -= 50;
                        break;
                    case 2:
                        shield = 15;
                        cardRound.Myzhihui -= 2;
                        cardRound.Mygongye -= 30;
                        break;
                    case 3:
                        shield = 10;
                        cardRound.Myzhihui -= 1;
                        cardRound.Mygongye -= 20;
                        break;
                }
                
                DefenseNum += shield;
                // Clearing isHun makes the shield a one-click action, so the next click on a piece
                // opens its panel.
                GameMnager.gam.isHun = false;
                Skills.sk.HuDunDes.gameObject.SetActive(false);

                HunDun = true;
                isKou = true;
                GameRound = 3;
            }
        }
        else
        {
            Panel.SetActive(true);
        }
    }
    /// <summary>
    /// Works only in my round and before upgrading, and only if both upgrade costs are covered.
    /// HPNum triples and is clamped to ToAttackHP. For example, 7 becomes 21 with a cap of 30,
    /// while 12 becomes 36 and is clamped to 30. DefenseNum is left unchanged.
    /// </summary>
    public void Upgrade()
    {
        MusicManager.musicManager.AudioPlay(MusicManager.musicManager.music[0], transform.position);
        print(cardRound.isMyRound);
        print(isTo);
        if (cardRound.isMyRound&&!isTo)
        {
            if (cardRound.Myzhihui>=cardRound.ToMyAttackQiZi&&
                cardRound.Mygongye>=cardRound.ToMyAttackCiLun)
            {
                cardRound.Myzhihui -= cardRound.ToMyAttackQiZi;
                print(1);
                cardRound.Mygongye -= cardRound.ToMyAttackCiLun;
                print("qq");
                isTo = true;
                transform.GetChild(0).GetComponent<Image>().sprite = ToLevel;
                AttackNum = cardRound.ToAttackValue;
                MaxHPNum = cardRound.ToAttackHP;
                HPSlider.maxValue = cardRound.ToAttackHP;
                // UpdateBtn runs next frame and re-evaluates AttBtn against the upgraded attack
                // costs.
                AttBtn.interactable = false;
                Panel.SetActive(false);
                HPNum *= 3;
                HPNum = Mathf.Clamp(HPNum, 0, cardRound.ToAttackHP);

                p1.SetActive(false);
                p2.SetActive(false);
            }
        }
        
    }
    /// <summary>
    /// Called from Update every frame. Once upgraded, only AttBtn can be enabled, and it is enabled
    /// only when both upgraded attack costs are met and no attack is marked.
    /// </summary>
    public void UpdateBtn()
    {
        if (isTo)
        {
            if (cardRound.Myzhihui >= cardRound
           .ToMyAttackQiZiGongji
          && cardRound.Mygongye >= cardRound
          .ToMyAttackCiLunGongji)
            {
                if (isAttack)
                {
                    AttBtn.interactable = false;
                }
                else
                {
                    AttBtn.interactable = true;
                }
            }
            else
            {
                AttBtn.interactable = false;
            }
            UpBtn.interactable = false;
        }
        else
        {
            // Both conditions compare against the strike cost.
            if (cardRound.Myzhihui >= cardRound.OneMyAttackQiZiGongji
            && cardRound.Mygongye >= cardRound.OneMyAttackCiLunGongji)
            {
                if (isAttack)
                {
                    AttBtn.interactable = false;
                }
                else
                {
                    AttBtn.interactable = true;
                }
            }
            else if (isFree)
            {
                AttBtn.interactable = true;
            }
            else
            {
                AttBtn.interactable = false;
            }

            if (cardRound.Myzhihui >= cardRound.ToMyAttackQiZi
            && cardRound.Mygongye >= cardRound.ToMyAttackCiLun)
            {
                UpBtn.interactable = true;
            }
            else
            {
                UpBtn.interactable = false;
            }
        }
        
        

    }
    /// <summary>
    /// Does not spend resources itself; it only stores this piece in cardRound.AttNum and raises
    /// cardRound.isAttack. The isFree path ignores isAttack, isDes and the costs.
    /// </summary>
    public void AttackObj()
    {
        MusicManager.musicManager.AudioPlay(MusicManager.musicManager.music[0], transform.position);
        if (isAttack==false&& 
            cardRound.Myzhihui >= gongjiA
            && cardRound.Mygongye >= GongjiB && isDes == false)
        {
            cardRound.isAttack = true;
            cardRound.AttNum = this;
        }
        if (isFree)
        {
            cardRound.isAttack = true;
            cardRound.AttNum = this;
        }
    }

    /// <summary>
    /// Damage first drains DefenseNum, and any overflow is taken from HPNum. For example,
    /// DefenseNum 4 and value 10 leave DefenseNum at -6 and HPNum 6 lower.
    /// </summary>
    public void TakeDamge(int value)
    {
        if (DefenseNum > 0)
        {
            DefenseNum -= value;
            if (DefenseNum < 0)
            {
                  HPNum += DefenseNum;
            }
        }
        else if(DefenseNum <= 0)
        {
            // On the first hit that arrives with no defense left, a pending isKou adds 3, 2 or 1
            // to MyHate for rounds 1 to 3. The full hit is then taken from HPNum.
            if (isKou == true)
            {
                isKou = false;
                switch (GameMnager.gam.Round)
                {
                    case 1:
                        cardRound.MyHate += 3;
                        break;
                    case 2:
                        cardRound.MyHate += 2;
                        break;
                    case 3:
                        cardRound.MyHate += 1;
                        break;
                }
            }
            HunDun = false;
            DefenseNum = 0;
            HPNum -= value;
        }
        
    }
}
