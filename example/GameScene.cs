/*
 * Builds the game's whole scene from code: two manager objects, the start panel, the hidden game
 * panel whose RoundManager object carries CardRound and SkillsManager, and four card templates
 * kept under a hidden Prefabs object. Each object is made through small helpers that create a
 * named child and return its component. Scripts are then linked by assigning their fields
 * directly, and each button is wired to a method of a script that already exists. Order matters,
 * because the player wakes a script inside AddComponent when its object is already active in the
 * hierarchy. Scripts on active roots therefore run Awake before Build sets their fields, while
 * scripts under the hidden panels or in the templates wake later, fully wired.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The game's scene, built in code and wired as the editor would: the start panel, the game panel
/// with the round manager, and an inactive container "Prefabs" with the four card templates. Art
/// is blank named sprites.
/// </summary>
public static class GameScene
{
    public static void Build()
    {
        // GameMnager and MusicManager are active roots, so the Awake of each runs inside its
        // AddComponent call, before anything else in the scene exists.
        new GameObject("GameMnager").AddComponent<GameMnager>();
        var music = new GameObject("MusicManager").AddComponent<MusicManager>();
        // AddRange meets no null because AddComponent gives a null public list an empty one; the
        // clips are blank objects that carry only a name.
        music.music.AddRange(new[] { new AudioClip { name = "click" }, new AudioClip { name = "create" }, new AudioClip { name = "destroy" } });

        // StartPanel wakes here, before any of the fields below are set; a Start method, if it has
        // one, runs in a later frame, after Build has returned.
        var start = new GameObject("StartPanel").AddComponent<StartPanel>();
        // GaemPanel stays inactive, so no script under it runs Awake, Start or Update until it is
        // set active, and by then every field below is filled.
        var game = Node("GaemPanel", null, false).transform;
        // Templates under this inactive container never wake or update themselves; Instantiate
        // copies them as active roots that wake at once.
        var prefabs = Node("Prefabs", null, false).transform;

        // The listener is a delegate bound to this StartPanel instance, and the field stores the
        // button's object rather than the Button component.
        start.PlayBtn = Button("PlayBtn", start.transform, start.ShowStart).gameObject;
        start.StartBtn = Node("StartBtn", start.transform, false);
        // Both dropdowns get the same three options, and their value is the index of the chosen
        // one.
        start.MyDro = Factions("MyDro", start.StartBtn.transform);
        start.EnemyDro = Factions("EnemyDro", start.StartBtn.transform);
        Button("EnterBtn", start.StartBtn.transform, start.EnterGame);
        start.Start2 = Node("Start2", start.transform, false);
        Button("OneBtn", start.Start2.transform, start.One);
        Button("ToBtn", start.Start2.transform, start.To);
        start.GaemPanel = game.gameObject;

        var manager = Node("RoundManager", game);
        // The tag lets code find this object with FindGameObjectWithTag, which in this player
        // returns it only while GaemPanel is active.
        manager.tag = "RoundManager";
        var card = manager.AddComponent<CardRound>();
        var skillsManager = manager.AddComponent<SkillsManager>();
        // StartPanel and CardRound are given references to each other here instead of looking each
        // other up.
        start.cardRound = card;
        card.startPanel = start;
        // The scene's value: the first MyCound opens round 1.
        card.RoundNum = 0;

        // Every label starts with empty text and every slider starts at value 0, until a script
        // fills them.
        card.RoundText = Label("RoundText", game);
        card.MyTextComm = Label("MyTextComm", game);
        card.MyTextInd = Label("MyTextInd", game);
        card.MyHateText = Label("MyHateText", game);
        // Slider values are clamped to the range 0 to maxValue, so with a maximum of 100 a value
        // of 130 reads 100 and -5 reads 0.
        card.MyHateSlider = Slider("MyHateSlider", game, 100);
        card.EnemyTextComm = Label("EnemyTextComm", game);
        card.EnemyTextInd = Label("EnemyTextInd", game);
        card.EnemyHateText = Label("EnemyHateText", game);
        card.EnemyHateSlider = Slider("EnemyHateSlider", game, 100);
        card.MyTranAttack = Node("MyTranAttack", game);
        card.MyTranBuilDing = Node("MyTranBuilDing", game);
        card.EnemyTranAttack = Node("EnemyTranAttack", game);
        card.EnemyTranBuilDing = Node("EnemyTranBuilDing", game);

        // myInd and mycomm sit inside the CreAtt button, and enemyInd and enemycomm sit inside
        // CreBui, so the screen listing shows them indented under those buttons.
        card.CreAtt = Button("CreAtt", game, card.CreateAttack);
        card.myInd = Label("myInd", card.CreAtt.transform);
        card.mycomm = Label("mycomm", card.CreAtt.transform);
        card.CreBui = Button("CreBui", game, card.CreateBuilDing);
        card.enemyInd = Label("enemyInd", card.CreBui.transform);
        card.enemycomm = Label("enemycomm", card.CreBui.transform);
        // CreateAtt gets the round script and four labels; like everything else on the game panel,
        // it wakes only when the panel does.
        var costs = Node("CreateAtt", game).AddComponent<CreateAtt>();
        costs.card = card;
        costs.a11 = Label("a11", costs.transform);
        costs.a22 = Label("a22", costs.transform);
        costs.a33 = Label("a33", costs.transform);
        costs.a44 = Label("a44", costs.transform);
        // EndRoundBtn is kept in no field, so it reaches CardRound.EndRound only through its
        // listener.
        Button("EndRoundBtn", game, card.EndRound);

        // SkillInfo starts hidden; its labels and images go to SkillsManager, and the object
        // itself becomes the Panel of the IPEnter on SkillBtn below.
        var skillInfo = Node("SkillInfo", game, false).transform;
        skillsManager.MySkillName = Label("MySkillName", skillInfo);
        skillsManager.MySkillDes = Label("MySkillDes", skillInfo);
        skillsManager.RoundDes = Label("RoundDes", skillInfo);
        skillsManager.SkillQiZi = Label("SkillQiZi", skillInfo);
        skillsManager.SkillChiLun = Label("SkillChiLun", skillInfo);
        // Both skill images start with no sprite, so the listing shows no name for them; Attack,
        // Defen and FaYu are held only as SkillsManager fields.
        skillsManager.MySkiiImg = Image("MySkiiImg", skillInfo, null);
        skillsManager.EnemySkillName = Label("EnemySkillName", skillInfo);
        skillsManager.EnemyMySkillDes = Label("EnemyMySkillDes", skillInfo);
        skillsManager.EnemyRoundDes = Label("EnemyRoundDes", skillInfo);
        skillsManager.EnemySkillQiZi = Label("EnemySkillQiZi", skillInfo);
        skillsManager.EnemySkillChiLun = Label("EnemySkillChiLun", skillInfo);
        skillsManager.EnemySkiiIng = Image("EnemySkiiIng", skillInfo, null);
        skillsManager.Attack = Sprite("Attack");
        skillsManager.Defen = Sprite("Defen");
        skillsManager.FaYu = Sprite("FaYu");

        // SkillBtn gets no onClick listener, but a click on it still calls the pointer-down
        // handlers of its scripts, which Player.Click runs before the button itself.
        var skillButton = Button("SkillBtn", game, null).gameObject;
        var skills = skillButton.AddComponent<Skills>();
        skillButton.AddComponent<IPEnter>().Panel = skillInfo.gameObject;
        skills.HuDunDes = Label("HuDunDes", skillButton.transform);
        skills.HuDunDes.gameObject.SetActive(false);
        skills.AttackLevel = Label("AttackLevel", skillButton.transform);

        Node("EnemyHome", game).AddComponent<EnemyHome>();

        card.MyPanel = Node("MyPanel", game, false);
        var cannon = Node("MyThreeAttack", card.MyPanel.transform).AddComponent<MyThreeAttack>();
        cannon.card = card;
        cannon.iDLEiMAGE = Sprite("Cannon");
        cannon.DesImg = Sprite("CannonRuin");
        // The Card image holds the same Sprite object as iDLEiMAGE, so a reference comparison
        // between the two holds.
        Image("Card", cannon.transform, cannon.iDLEiMAGE);
        cannon.HPText = Label("HPText", cannon.transform);
        // The cannon's HP slider is capped at 50, so a value of 60 reads 50.
        cannon.HPSlider = Slider("HPSlider", cannon.transform, 50);
        cannon.Panel = Node("Panel", cannon.transform, false);
        Button("AttackBtn", cannon.Panel.transform, cannon.Attack);
        skills.MyAttackPao = cannon.gameObject;

        card.EnemyPanel = Node("EnemyPanel", game, false);
        card.FaYuPao = Node("FaYuPao", card.EnemyPanel.transform, false);
        var enemyCannon = card.FaYuPao.AddComponent<EnemyPao>();
        enemyCannon.card = card;
        enemyCannon.iDLEiMAGE = Sprite("EnemyCannon");
        enemyCannon.DesImg = Sprite("EnemyCannonRuin");
        // Unlike the player cannon, whose art sits on a child named Card, the enemy cannon carries
        // its Image on its own object.
        card.FaYuPao.AddComponent<Image>().sprite = enemyCannon.iDLEiMAGE;
        enemyCannon.HPText = Label("HPText", card.FaYuPao.transform);
        enemyCannon.HPSlider = Slider("HPSlider", card.FaYuPao.transform, 50);
        enemyCannon.Lv = Label("Lv", card.FaYuPao.transform);

        card.EndPanel = Node("EndPanel", game, false);
        card.EndText = Label("EndText", card.EndPanel.transform);
        card.Te000 = Label("Te000", card.EndPanel.transform);
        card.Te0 = Label("Te0", card.EndPanel.transform);
        card.Te1 = Label("Te1", card.EndPanel.transform);
        card.Te2 = Label("Te2", card.EndPanel.transform);
        card.Te3 = Label("Te3", card.EndPanel.transform);
        Button("AgainBtn", card.EndPanel.transform, card.Again);

        // The four templates are handed to CardRound as objects to copy; they are built under the
        // hidden Prefabs container, so the templates themselves never run.
        card.AttackObj = AttackTemplate(prefabs);
        card.BuilDingObj = BuildingTemplate(prefabs);
        card.EnemyAttackObj = EnemyAttackTemplate(prefabs);
        card.EnemyBuilDingObj = EnemyBuildingTemplate(prefabs);
    }

    /// <summary>
    /// Child 0 is the card image; the panel holds the strike and upgrade buttons, each showing its
    /// cost tooltip while the pointer is over it.
    /// </summary>
    static GameObject AttackTemplate(Transform prefabs)
    {
        var attack = Node("AttackObj", prefabs).AddComponent<Attack>();
        // Only this template gets an Image on its own object, and that Image has no sprite; the
        // other three templates carry their art only on the Card child.
        attack.gameObject.AddComponent<Image>();
        Image("Card", attack.transform, Sprite("AttackCard"));
        attack.ToLevel = Sprite("AttackCardLv2");
        attack.DesImg = Sprite("AttackRuin");
        attack.AttackText = Label("AttackText", attack.transform);
        attack.DefeText = Label("DefeText", attack.transform);
        attack.HPText = Label("HPText", attack.transform);
        // A maxValue of 1 clamps the value to the range 0 to 1: 0.4 stays 0.4 and 7 reads 1,
        // unless a script raises maxValue first.
        attack.HPSlider = Slider("HPSlider", attack.transform, 1);
        attack.Panel = Node("Panel", attack.transform, false);
        // These listeners are bound to the template's Attack; Instantiate rebinds them, so a
        // copy's buttons call the copy's AttackObj and Upgrade.
        attack.AttBtn = Button("AttBtn", attack.Panel.transform, attack.AttackObj);
        attack.UpBtn = Button("UpBtn", attack.Panel.transform, attack.Upgrade);
        attack.p1 = Node("p1", attack.Panel.transform, false);
        attack.te1 = Label("te1", attack.p1.transform);
        attack.te2 = Label("te2", attack.p1.transform);
        attack.p2 = Node("p2", attack.Panel.transform, false);
        attack.te3 = Label("te3", attack.p2.transform);
        attack.te4 = Label("te4", attack.p2.transform);
        // Each IPEnter's Panel points at p1 or p2 inside the template; Instantiate redirects it to
        // the copy's own p1 or p2, since both lie in the copied tree.
        attack.AttBtn.gameObject.AddComponent<IPEnter>().Panel = attack.p1;
        attack.UpBtn.gameObject.AddComponent<IPEnter>().Panel = attack.p2;
        return attack.gameObject;
    }

    static GameObject BuildingTemplate(Transform prefabs)
    {
        var building = Node("BuilDingObj", prefabs).AddComponent<BuiDing>();
        Image("Card", building.transform, Sprite("BuildingCard"));
        building.ToLevel = Sprite("BuildingCardLv2");
        building.DesImg = Sprite("BuildingRuin");
        building.IndText = Label("IndText", building.transform);
        building.DefeText = Label("DefeText", building.transform);
        building.HPText = Label("HPText", building.transform);
        building.HPSlider = Slider("HPSlider", building.transform, 1);
        building.Panel = Node("Panel", building.transform, false);
        building.UpBtn = Button("UpBtn", building.Panel.transform, building.Upgrade);
        // Here p1 and p2 are labels inside the hidden tex object, unlike the attack card, where p1
        // and p2 are the hidden objects themselves.
        building.tex = Node("tex", building.Panel.transform, false);
        building.p1 = Label("p1", building.tex.transform);
        building.p2 = Label("p2", building.tex.transform);
        building.UpBtn.gameObject.AddComponent<IPEnter>().Panel = building.tex;
        return building.gameObject;
    }

    static GameObject EnemyAttackTemplate(Transform prefabs)
    {
        // Enemy cards get no action panel and no buttons, only their labels and HP slider.
        var attack = Node("EnemyAttackObj", prefabs).AddComponent<EnemyAttack>();
        Image("Card", attack.transform, Sprite("EnemyAttackCard"));
        attack.ToLevel = Sprite("EnemyAttackCardLv2");
        attack.DesImg = Sprite("EnemyAttackRuin");
        attack.AttackText = Label("AttackText", attack.transform);
        attack.DefeText = Label("DefeText", attack.transform);
        attack.HPText = Label("HPText", attack.transform);
        attack.HPSlider = Slider("HPSlider", attack.transform, 1);
        return attack.gameObject;
    }

    static GameObject EnemyBuildingTemplate(Transform prefabs)
    {
        var building = Node("EnemyBuilDingObj", prefabs).AddComponent<EnemyBuiDing>();
        Image("Card", building.transform, Sprite("EnemyBuildingCard"));
        building.ToLevel = Sprite("EnemyBuildingCardLv2");
        building.DesImg = Sprite("EnemyBuildingRuin");
        building.IndText = Label("IndText", building.transform);
        building.DefeText = Label("DefeText", building.transform);
        building.HPText = Label("HPText", building.transform);
        building.HPSlider = Slider("HPSlider", building.transform, 1);
        return building.gameObject;
    }

    /// <summary>
    /// A new object starts as an active root and is parented before its active flag is set; the
    /// Wake calls made here find only a Transform, so no Awake runs until a component is added.
    /// </summary>
    static GameObject Node(string name, Transform parent, bool active = true)
    {
        var node = new GameObject(name);
        node.transform.SetParent(parent);
        node.SetActive(active);
        return node;
    }

    static Text Label(string name, Transform parent)
    {
        return Node(name, parent).AddComponent<Text>();
    }

    static Slider Slider(string name, Transform parent, float maxValue)
    {
        var slider = Node(name, parent).AddComponent<Slider>();
        // The cap is set after AddComponent, while value is still 0, so the new cap clamps
        // nothing.
        slider.maxValue = maxValue;
        return slider;
    }

    static Image Image(string name, Transform parent, Sprite sprite)
    {
        var image = Node(name, parent).AddComponent<Image>();
        image.sprite = sprite;
        return image;
    }

    static Button Button(string name, Transform parent, UnityAction click)
    {
        var button = Node(name, parent).AddComponent<Button>();
        // A null click, as for SkillBtn, leaves onClick with no listeners.
        if (click != null)
        {
            button.onClick.AddListener(click);
        }
        return button;
    }

    /// <summary>
    /// The option's index is the faction ID.
    /// </summary>
    static Dropdown Factions(string name, Transform parent)
    {
        var dropdown = Node(name, parent).AddComponent<Dropdown>();
        // The order fixes the indices 0, 1 and 2; value starts at 0, so the first option stays
        // chosen until a select command changes it.
        foreach (var faction in new[] { "进攻号角", "防御阵营", "发育阵营" })
        {
            dropdown.options.Add(new Dropdown.OptionData(faction));
        }
        return dropdown;
    }

    static Sprite Sprite(string name)
    {
        // Each call makes a new Sprite that carries only a name, which the listing shows in angle
        // brackets; two calls with the same name give two distinct objects.
        return new Sprite { name = name };
    }
}
