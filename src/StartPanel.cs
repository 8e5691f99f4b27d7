/*
 * Drives the menu before a match: the play button leads to the start button, EnterGame stores the
 * two dropdown choices as MyID and enemyID, and One or To set isFrist to true or false, then
 * PlayGame shows the game panel, runs cardRound.OnInit and hides this panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartPanel : MonoBehaviour 
{
    public GameObject PlayBtn;
    public GameObject StartBtn;
    public GameObject Start2;

    public Dropdown EnemyDro;
    public Dropdown MyDro;


    [SerializeField]
    public int enemyID;
    [SerializeField]
    public int MyID;
    public bool isFrist;
    public GameObject GaemPanel;
    public CardRound cardRound;
    private void Start()
    {
        
        PlayBtn.SetActive(true);
        
    }

    // Update is called once per frame
    void Update()
    {
    }
    public void ShowStart()
    {
        StartBtn.SetActive(true);
        PlayBtn.SetActive(false);
    }
    public void EnterGame()
    {
        // Skills and SkillsManager branch on these two IDs.
        enemyID = EnemyDro.value;
        MyID = MyDro.value;
        Start2.SetActive(true);
        StartBtn.SetActive(false);

    }

    public void One()
    {
        isFrist = true;
        PlayGame();
    }
    public void To()
    {
        isFrist = false;
        PlayGame();
    }

    public void PlayGame()
    {
        GaemPanel.SetActive(true);        
        cardRound.OnInit();
        gameObject.SetActive(false);
    }
}
