/*
 * Each frame, copies four single-attack cost values from the shared CardRound into matching UI
 * labels, so the labels track the current costs. Awake publishes the instance through the static
 * create field.
 */
using UnityEngine;
using UnityEngine.UI;

public class CreateAtt : MonoBehaviour
{
    public string a1;
    public string a2;
    public string a3;
    public string a4;
    public Text a11;
    public Text a22;
    public Text a33;
    public Text a44;
    public static CreateAtt create;
    public CardRound card;

    private void Awake()
    {
        create = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The strings are rebuilt from CardRound every frame, so anything written to a1 to a4
        // elsewhere is overwritten on the next Update.
        a1 = card.OneMyAttackQiZi.ToString();
        a2 = card.OneMyAttackCiLun.ToString();
        a3 = card.OneMyBuiDingQiZi.ToString();
        a4 = card.OneMyBuiDingCiLun.ToString();
        a11.text = a1;
        a22.text = a2;
        a33.text = a3;
        a44.text = a4;
    }
    private void FixedUpdate()
    {
        
    }
}
