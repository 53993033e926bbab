using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Does the part that Unity plays for the game: builds the scene the way the Unity scene would, runs
/// frames and turns typed commands into touches. After each command it runs one second of frames.
/// </summary>
public class GameHost
{
    // name,desc,imageName,LaJiType (Gan 0, Shi 1, HuiShou 2, YouHai 3)
    static readonly string[] items =
    {
        "香蕉皮,果皮容易腐烂,banana,1", "用过的纸巾,纸巾遇水即溶，不能回收,tissue,0", "塑料瓶,倒空后可以回收,bottle,2",
        "废电池,含有重金属，会污染环境,battery,3", "鱼骨头,厨余里的小骨头容易腐烂,fishbone,1", "旧报纸,纸张可以回收,newspaper,2",
        "过期药品,药品会污染土壤和水,medicine,3", "烟头,不能回收也不易腐烂,cigarette,0", "易拉罐,金属可以回收,can,2",
        "剩饭,食物残渣容易腐烂,rice,1", "蛋壳,蛋壳属于厨余,eggshell,1", "牛奶盒,纸盒可以回收,milkbox,2",
        "西瓜皮,果皮容易腐烂,watermelon,1", "苹果核,果核容易腐烂,applecore,1", "卫生纸,纸巾遇水即溶，不能回收,toiletpaper,0",
        "旧牙刷,混合材料难以回收,toothbrush,0", "荧光灯管,含有汞,lamp,3", "旧衣服,织物可以回收,clothes,2",
        "菜叶,厨余容易腐烂,leaves,1", "陶瓷碗,陶瓷不能回收,bowl,0", "废纸箱,纸板可以回收,carton,2",
        "水银温度计,含有汞,thermometer,3", "旧书,纸张可以回收,book,2", "杀虫剂,含有毒物质,insecticide,3",
        "花盆,陶瓷不能回收,flowerpot,0", "玻璃瓶,玻璃可以回收,glassbottle,2", "瓜子壳,果壳容易腐烂,seeds,1",
        "一次性餐具,沾了油污不能回收,tableware,0", "指甲油,含有有害溶剂,nailpolish,3", "化妆棉,用过的化妆棉不能回收,cottonpad,0",
        "灰尘,不能回收也不易腐烂,dust,0", "油漆,含有有害溶剂,paint,3", "旧电线,金属可以回收,wire,2", "铁锅,金属可以回收,pan,2"
    };
    static readonly string[] typeNames = { "干垃圾", "湿垃圾", "可回收垃圾", "有害垃圾" };
    // name:indexes into items
    static readonly string[] groups =
    {
        "早餐:10,11", "水果:12,13", "卫生间:14,15", "卧室:16,17", "厨房:18,19,20",
        "书房:21,22", "阳台:23,24", "聚会:25,26,27", "化妆台:28,29", "大扫除:30,31,32,33"
    };

    readonly Dictionary<string, (GameObject button, System.Action press)> buttons = new Dictionary<string, (GameObject, System.Action)>();
    readonly LaJiTong[] bins = new LaJiTong[4];

    public GameHost()
    {
        Engine.NewScene();
        TJApp.quit = false;
        var canvas = new GameObject("Canvas");
        canvas.AddComponent<CanvasMgr>();
        var viewManager = canvas.AddComponent<ViewManager>();

        var startView = Obj("StartView", canvas.transform).AddComponent<StartView>();
        Button("start1", startView.transform, startView.OnStartGameClick);
        Button("start2", startView.transform, startView.OnStartGame2Click);
        Button("sound", startView.transform, startView.OnSoundClick);
        var startTong = Obj("StartTong", startView.transform).AddComponent<StartTong>();
        startTong.images = new Image[4];
        startTong.upSprites = new Sprite[4];
        startTong.downSprites = new Sprite[4];
        for (int i = 0; i < 4; i++)
        {
            int index = i;
            startTong.upSprites[i] = new Sprite("tong" + i);
            startTong.downSprites[i] = new Sprite("tong" + i + "_down");
            startTong.images[i] = Img("tong" + i, startTong.transform, startTong.upSprites[i]);
            buttons["tong" + i] = (startTong.images[i].gameObject, () =>
            {
                startTong.TongClickDown(index);
                startTong.TongClick(index);
                startTong.TongClickUp(index);
            });
        }
        var dog = Obj("Dog", startView.transform).AddComponent<Dog>();
        dog.sprites = new[] { new Sprite("dog0"), new Sprite("dog1") };
        dog.image = Img("dogImage", dog.transform, dog.sprites[0]);

        var gameView = Obj("GameView", canvas.transform, false).AddComponent<GameView>();
        gameView.scoreText = Txt("score", gameView.transform);
        gameView.progressText = Txt("progress", gameView.transform);
        gameView.stageNameText = Txt("stageName", gameView.transform);
        gameView.scoreExpText = Txt("scoreExp", gameView.transform);
        gameView.scoreExpText.gameObject.SetActive(false);
        for (int i = 0; i < 4; i++)
        {
            int index = i;
            var bin = Obj("bin" + i, gameView.transform).AddComponent<LaJiTong>();
            bin.transform.localPosition = new Vector3(-300 + 200 * i, -400);
            bin.gameObject.tag = "tong";
            bin.gameObject.AddComponent<Collider2D>();
            bin.laJiType = (LaJiType)i;
            bin.sprites = new[] { new Sprite("lid" + i), new Sprite("lid" + i + "_open") };
            bin.image = Img("lid" + i, bin.transform, null);
            bin.image.transform.localPosition = new Vector3(0, 51);
            buttons["gameTong" + i] = (bin.gameObject, () => bin.TongClick(index));
            bins[i] = bin;
        }
        var stage = Obj("Stage", gameView.transform);
        stage.transform.localPosition = new Vector3(0, 200);

        var endView = Obj("EndView", canvas.transform, false).AddComponent<EndView>();
        endView.scoreText = Txt("score", endView.transform);
        endView.itemParent = Obj("rows", endView.transform).transform;
        endView.resultItemPre = ResultRow<ResultItem>(out var marks, out var nameText);
        endView.resultItemPre.resultTrans = marks;
        endView.resultItemPre.nameText = nameText;
        Button("restart", endView.transform, endView.OnRestartClick);
        Button("home", endView.transform, endView.OnHomeClick);

        var gameView2 = Obj("GameView2", canvas.transform, false).AddComponent<GameView2>();
        gameView2.progressText = Txt("progress", gameView2.transform);
        gameView2.questionText = Txt("question", gameView2.transform);
        for (int i = 0; i < 4; i++)
        {
            int index = i;
            Button("answer" + i, gameView2.transform, () => gameView2.OnAnswerClick(index)).AddComponent<Text>().text = typeNames[i];
        }

        var endView2 = Obj("EndView2", canvas.transform, false).AddComponent<EndView2>();
        endView2.itemParent = Obj("rows", endView2.transform).transform;
        endView2.resultItemPre = ResultRow<ResultItem2>(out marks, out nameText);
        endView2.resultItemPre.resultTrans = marks;
        endView2.resultItemPre.nameText = nameText;
        Button("restart2", endView2.transform, endView2.OnRestartClick);
        Button("home2", endView2.transform, endView2.OnHomeClick);

        viewManager.startView = startView;
        viewManager.gameView = gameView;
        viewManager.endView = endView;
        viewManager.gameView2 = gameView2;
        viewManager.endView2 = endView2;

        var hintMgr = Obj("IntroHintMgr", canvas.transform).AddComponent<IntroHintMgr>();
        var playHint = Img("PlayHint", hintMgr.transform, new Sprite("PlayHint")).gameObject;
        playHint.SetActive(false);
        Button("hintClose", playHint.transform, hintMgr.CloseHint);
        hintMgr.hints = new[] { playHint };

        hintMgr.dropWrongHint = Obj("WrongHint", hintMgr.transform, false).AddComponent<WrongHint>();
        hintMgr.dropWrongHint.image = Img("item", hintMgr.dropWrongHint.transform, null);
        hintMgr.dropWrongHint.nameText = Txt("name", hintMgr.dropWrongHint.transform);
        hintMgr.dropWrongHint.descText = Txt("desc", hintMgr.dropWrongHint.transform);
        Button("wrongClose", hintMgr.dropWrongHint.transform, hintMgr.dropWrongHint.OnCloseClick);
        hintMgr.dropWrongHint2 = Obj("WrongHint2", hintMgr.transform, false).AddComponent<WrongHint2>();
        hintMgr.dropWrongHint2.nameText = Txt("name", hintMgr.dropWrongHint2.transform);
        Button("wrong2Close", hintMgr.dropWrongHint2.transform, hintMgr.dropWrongHint2.OnCloseClick);

        var bank = Obj("QuestionBank", hintMgr.transform, false).AddComponent<QuestionBank>();
        hintMgr.questionBank = bank;
        bank.banks = new GameObject[4];
        bank.scrollRects = new ScrollRect[4];
        bank.contents = new Transform[4];
        bank.itemParents = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            bank.banks[i] = Obj("bank" + i, bank.transform, false);
            bank.scrollRects[i] = bank.banks[i].AddComponent<ScrollRect>();
            bank.contents[i] = Obj("content", bank.banks[i].transform).transform;
            bank.itemParents[i] = bank.contents[i];
        }
        bank.questionBankItem = new GameObject("bankItem").AddComponent<QuestionBankItem>();
        bank.questionBankItem.nameText = bank.questionBankItem.gameObject.AddComponent<Text>();
        Button("bankClose", bank.transform, bank.HideBank);

        var controller = new GameObject("GameController").AddComponent<GameController>();
        controller.laJiPre = new GameObject("LaJi").AddComponent<LaJi>();
        controller.laJiPre.image = controller.laJiPre.gameObject.AddComponent<Image>();
        controller.laJiGroupPre = new GameObject("LaJiGroup").AddComponent<LaJiGroup>();
        controller.laJiGroupPre.laJiPre = controller.laJiPre;
        controller.laJiGroupPre.pos2 = new[] { new Vector3(-100, 0), new Vector3(100, 0) };
        controller.laJiGroupPre.pos3 = new[] { new Vector3(-200, 0), new Vector3(0, 0), new Vector3(200, 0) };
        controller.laJiGroupPre.pos4 = new[] { new Vector3(-300, 0), new Vector3(-100, 0), new Vector3(100, 0), new Vector3(300, 0) };
        controller.laJiSinglePos = Vector3.zero;
        controller.laJiStageTrans = stage.transform;
        var itemData = items.Select(line => line.Split(',')).Select(f => new LaJiDataItem
        {
            name = f[0], desc = f[1], imageName = f[2], laJiType = (LaJiType)int.Parse(f[3])
        }).ToList();
        controller.laJiDataItems = itemData.Take(10).ToList();
        controller.laJiDataGroups = groups.Select(line => line.Split(':')).Select(f => new LaJiDataGroup
        {
            name = f[0], laJiDataList = f[1].Split(',').Select(index => itemData[int.Parse(index)]).ToList()
        }).ToList();

        var sound = new GameObject("SoundManger").AddComponent<SoundManger>();
        sound.bgAudioSource = sound.gameObject.AddComponent<AudioSource>();
        sound.soundAudioSource = sound.gameObject.AddComponent<AudioSource>();
        sound.bg = new AudioClip("bg");
        sound.button = new AudioClip("button");
        Engine.RegisterPrefab("SoundManger", sound.gameObject);

        Engine.Load(canvas, controller.gameObject);
        Engine.Run(1);
    }

    static GameObject Obj(string name, Transform parent, bool active = true)
    {
        var go = new GameObject(name, parent);
        go.SetActive(active);
        return go;
    }

    static Image Img(string name, Transform parent, Sprite sprite)
    {
        var image = Obj(name, parent).AddComponent<Image>();
        image.sprite = sprite;
        return image;
    }

    static Text Txt(string name, Transform parent)
    {
        return Obj(name, parent).AddComponent<Text>();
    }

    GameObject Button(string name, Transform parent, System.Action press)
    {
        buttons[name] = (Obj(name, parent), press);
        return buttons[name].button;
    }

    /// <summary>A result row prefab: a tick and a cross (resultTrans 0 and 1) and the name.</summary>
    static T ResultRow<T>(out Transform[] marks, out Text nameText) where T : Component, new()
    {
        var row = new GameObject("row");
        marks = new[] { Img("right", row.transform, new Sprite("right")).transform, Img("wrong", row.transform, new Sprite("wrong")).transform };
        nameText = Txt("name", row.transform);
        return row.AddComponent<T>();
    }

    /// <summary>The first item of the stage still in play, or null.</summary>
    public LaJi FirstItem()
    {
        return GameController.Instance.laJiStageTrans.GetComponentsInChildren<LaJi>().FirstOrDefault();
    }

    /// <summary>Runs one command; a refused one says why, changes nothing and runs no frames.</summary>
    public string Execute(string line)
    {
        string[] words = line.Trim().Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : "";
        string arg = words.Length > 1 ? words[1] : "";
        if (command == "click")
        {
            if (!buttons.TryGetValue(arg, out var button) || !button.button.activeInHierarchy)
            {
                return "no active button: " + arg;
            }
            button.press();
        }
        else if (command == "drag")
        {
            int bin = -1;
            if (arg != "none" && !(int.TryParse(arg, out bin) && bin >= 0 && bin < 4))
            {
                return "drag takes a bin 0-3 or none";
            }
            LaJi laJi = FirstItem();
            if (laJi == null)
            {
                return "no item to drag";
            }
            Drag(laJi, bin < 0 ? null : bins[bin].GetComponent<Collider2D>());
        }
        else if (command == "escape")
        {
            Engine.PressKey(KeyCode.Escape);
        }
        else if (command == "wait" && float.TryParse(arg, out float seconds))
        {
            Engine.Run(seconds);
        }
        else
        {
            return "commands: click NAME, drag BIN (0-3 or none), escape, wait N";
        }
        Engine.Run(1);
        return Screen();
    }

    /// <summary>Pointer down, drag onto the bin, trigger enter, pointer up, trigger exit.</summary>
    static void Drag(LaJi laJi, Collider2D bin)
    {
        var pointer = new PointerEventData { position = laJi.transform.position };
        laJi.OnPointerDown(pointer);
        pointer.position = bin == null ? new Vector2(0, 600) : (Vector2)bin.transform.position;
        laJi.OnDrag(pointer);
        if (bin != null)
        {
            laJi.gameObject.SendMessage("OnTriggerEnter2D", bin);
        }
        laJi.OnPointerUp(pointer);
        if (bin != null)
        {
            laJi.gameObject.SendMessage("OnTriggerExit2D", bin);
        }
    }

    /// <summary>Each active Text, each active Image's sprite, then the active buttons.</summary>
    public string Screen()
    {
        var screen = new StringBuilder();
        foreach (var component in Engine.Roots.SelectMany(r => r.transform.GetComponentsInChildren<Component>()))
        {
            if (component is Text text && text.text != "")
            {
                screen.AppendLine(text.name + ": " + text.text);
            }
            if (component is Image image && image.sprite != null)
            {
                screen.AppendLine(image.name + ": [" + image.sprite.name + "]");
            }
        }
        screen.Append("buttons: " + string.Join(" ", buttons.Where(b => b.Value.button.activeInHierarchy).Select(b => b.Key)));
        return screen.ToString();
    }
}
