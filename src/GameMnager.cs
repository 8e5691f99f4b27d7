using UnityEngine;

/// <summary>
/// Shared game state through a static instance set in Awake; isAttack marks a pending three-target
/// strike.
/// </summary>
public class GameMnager : MonoBehaviour
{
    public static GameMnager gam;
    public int Round = 0;
    public int GameRound;
    public int AttackPao = 0;
    public bool isHui = false;
    public bool isAttack = false;
    public bool isHun = false;
    private void Awake()
    {
        gam = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
