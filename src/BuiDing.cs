/*
 * Runs a friendly building's card. It follows the same frame loop, shield click, one-time death
 * count and defense-first damage as the attacking piece, but counts toward MyBuiDingNum and has no
 * attack. cardRound is not looked up here, so it must be assigned before Update runs. Each frame
 * the upgrade cost labels, IndNum, defense and health are redrawn. Upgrade doubles health instead
 * of tripling it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class BuiDing : MonoBehaviour, IPointerDownHandler
{
    public GameObject Panel;
    public Sprite ToLevel;
    public Sprite DesImg;

    /// <summary>
    /// Only displayed, through IndText, and never changed here.
    /// </summary>
    public int IndNum;

    public int DefenseNum;

    public int HPNum=20;
    public int MaxDefenNum=10;
    public int MaxHPNum = 20;


    public int GameRound = 3;

    public CardRound cardRound;

    public bool isTo;
    public Button UpBtn;

    public Text IndText;
    public Text DefeText;
    public Text HPText;

    public bool isDes;

    public GameObject tex;
    public Slider HPSlider;

    public bool HunDun;

    public Text p1;
    public Text p2;

    public bool isKou;

    // Start is called before the first frame update
    void Start()
    {
        isTo = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(1))
        {
            Panel.SetActive(false);
        }
        // Refreshed every frame, even after upgrading. By then tex has been hidden.
        p1.text = cardRound.ToMyBuiDingQiZi.ToString();
        p2.text = cardRound.ToMyBuiDingCiLun.ToString();
        // 100000000 marks a destroyed upgraded building. Any value from 10000 up is shown as 0
        // health, on the slider too.
        if (HPNum == 100000000 || HPNum >= 10000)
        {
            HPText.text = "0";
        }
        else if (HPNum > 0)
        {
            HPText.text = HPNum.ToString() + "/" + MaxHPNum.ToString();
        }
        IndText.text = IndNum.ToString();
        DefeText.text = DefenseNum.ToString();

        HPSlider.value = HPNum >= 10000 ? 0 : HPNum;

        // Like the attacking piece, an upgraded building is parked at 100000000 so its count and
        // ToBuiDingHate are added once. An unupgraded one adds OneBuiDingHate and is destroyed.
        if (HPNum <= 0)
        {
            MusicManager.musicManager.AudioPlay(MusicManager.musicManager.music[2], transform.position);
            if (isTo == true)
            {
                HPNum = 100000000;
                cardRound.MyHate += cardRound.ToBuiDingHate;
                cardRound.MyBuiDingNum++;
                transform.GetChild(0).GetComponent<Image>().sprite = DesImg;
                isDes = true;
            }
            else
            {
                cardRound.MyBuiDingNum++;
                cardRound.MyHate += cardRound.OneBuiDingHate;
                Destroy(this.gameObject);
            }
        }

        if (GameRound == 0)
        {
            HunDun = false;
            isKou = false;
            DefenseNum = 0;
        }

    }
    /// <summary>
    /// The shield table and the flags match the attacking piece. Without shield mode, Panel opens
    /// only while no attack selection is pending on cardRound and the building is not upgraded.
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
                GameMnager.gam.isHun = false;
                Skills.sk.HuDunDes.gameObject.SetActive(false);

                HunDun = true;
                isKou = true;
                GameRound = 3;
            }
        }
        else if (!cardRound.isAttack && !isTo)
        {
            Panel.SetActive(true);
        }
    }
    /// <summary>
    /// The gate passes when it is my round or the building is not yet upgraded, and then the cost
    /// check decides. HPNum doubles and is clamped to ToBuiDingShengMing. For example, 15 with a
    /// cap of 25 gives 30, clamped to 25.
    /// </summary>
    public void Upgrade()
    {
        MusicManager.musicManager.AudioPlay(MusicManager.musicManager.music[0], transform.position);
        if (cardRound.isMyRound == true || isTo == false)
        {
            if (cardRound.Myzhihui >= cardRound.ToMyBuiDingQiZi &&
                cardRound.Mygongye >= cardRound.ToMyBuiDingCiLun)
            {
                cardRound.Myzhihui -= cardRound.ToMyBuiDingQiZi;
                cardRound.Mygongye -= cardRound.ToMyBuiDingCiLun;
                print(1);
                isTo = true;
                transform.GetChild(0).GetComponent<Image>().sprite = ToLevel;
                // Nothing in this class sets UpBtn interactable again.
                UpBtn.interactable = false;
                MaxHPNum = cardRound.ToBuiDingShengMing;
                HPSlider.maxValue = cardRound.ToBuiDingShengMing;
                Panel.SetActive(false);
                HPNum *= 2;
                HPNum = Mathf.Clamp(HPNum, 0, cardRound.ToBuiDingShengMing);
                tex.SetActive(false);
            }
        }

    }

    /// <summary>
    /// Same rule as the attacking piece. For example, DefenseNum 3 and value 5 leave DefenseNum -2
    /// and take 2 from HPNum. The next hit resets DefenseNum to 0 and takes its full value from
    /// HPNum.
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
        else if (DefenseNum <= 0)
        {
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
