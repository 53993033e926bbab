/*
 * Runs both game modes of a sorting game and holds their state. In the drag mode, StartGame resets
 * state and CreateLevel draws ten stages from the Inspector pools, each a single item or a group.
 * NextState then builds the current stage under laJiStageTrans. LaJi reports every drop through
 * DropLaJi, which marks the stage wrong, adds score and, once a stage is cleared, goes through
 * FinishDrop to the next stage or to the end view. The question mode reads its entries from the
 * "data2" JSON resource in Awake, draws ten of them and advances on each SelectLajiType2 answer.
 * Awake also indexes the "ObjImage" sprites by name for LaJi to look up.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameController : MonoBehaviour
{
    /// <summary>
    /// Pools for the drag mode. CreateLevel works on copies of these lists, so the lists themselves
    /// are never changed.
    /// </summary>
    [SerializeField]
    public List<LaJiDataItem> laJiDataItems;
    [SerializeField]
    public List<LaJiDataGroup> laJiDataGroups;

    /// <summary>
    /// laJiDatas and isWrongResults run in parallel by stage index, with curStageNum pointing into
    /// both. Each holds exactly totalGroupPerGame entries after CreateLevel.
    /// </summary>
    List<LaJiData> laJiDatas = new List<LaJiData>();
    List<LaJiStage> laJiStages = new List<LaJiStage>();
    List<bool> isWrongResults = new List<bool>();

    public static GameController Instance;
    public LaJi laJiPre;
    public LaJiGroup laJiGroupPre;
    public Vector3 laJiSinglePos;
    public Transform laJiStageTrans;
    readonly int totalGroupPerGame = 10;
    public readonly int scorePerStage = 100;
    int curStageNum;
    int curScore;
    private Dictionary<string, Sprite> spriteDic = new Dictionary<string, Sprite>();


    //游戏玩法
    private List<LaJiData2> laJiData2List = new List<LaJiData2>();
    /// <summary>
    /// Maps each type to the item names read from data2, in file order. QuestionBank fills its
    /// lists from this.
    /// </summary>
    private Dictionary<LaJiType, List<string>> laJiTypeDataDic2 = new Dictionary<LaJiType, List<string>>();
    private List<LaJiData2> laJiData2s = new List<LaJiData2>();
    private List<bool> isWrongResult2s = new List<bool>();
    readonly int totalGroupPerGame2 = 10;
    int curStageNum2;

    void Awake()
    {
        Instance = this;

        // Dictionary.Add throws if two sprites in the folder share a name, so sprite names must be
        // unique.
        var tmpSprites = Resources.LoadAll<Sprite>("ObjImage");
        foreach (var tmp in tmpSprites)
        {
            spriteDic.Add(tmp.name, tmp);
        }

        // Loaded in Awake so the type lists exist before IntroHintMgr.Start builds the question
        // bank, since Unity runs every scene Awake before any Start.
        LoadData2();
    }

    private void Start()
    {
        // Shows the bottom banner right away and then again every 150 seconds.
        StartCoroutine(IEnumerator_ShowDownAutoRefreshBanner());
    }

    IEnumerator IEnumerator_ShowDownAutoRefreshBanner()
    {
        while (true)
        {
            TJADHelp.ShowDownBanner();
            // This wait runs on scaled time, so it stalls while a rewarded ad has set
            // Time.timeScale to 0.
            yield return new WaitForSeconds(150);
        }

    }

    private void Update()
    {
        // On Android the system back button arrives as Escape, so it quits the app too.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            TJApp.Quit();
        }
    }

    public Sprite GetSpriteByName(string spriteName)
    {

        // A missing name is logged and gives null, which leaves the caller's Image with no sprite.
        if (spriteDic.ContainsKey(spriteName))
        {
            return spriteDic[spriteName];
        }
        Debug.Log("不存在图片：" + spriteName);
        return null;
    }

    public void StartGame()
    {
        ResetData();
        CreateLevel();
    }

    public void RestartGame()
    {
        StartGame();
    }

    private void ResetData()
    {
        isWrongResults.Clear();
        laJiStages.Clear();
        laJiDatas.Clear();
        curScore = 0;
        curStageNum = 0;
        // Shows a score of 0 and progress 0 of 10 before the first stage is built.
        ViewManager.Instance.gameView.GetComponent<GameView>().SetScore(curScore);
        ViewManager.Instance.gameView.GetComponent<GameView>().ShowProgress(curStageNum, totalGroupPerGame);
    }
    public void CreateLevel()
    {
        // Draws are removed from these local copies, so no entry repeats within one game.
        List<LaJiDataItem> items = new List<LaJiDataItem>(laJiDataItems);
        List<LaJiDataGroup> groups = new List<LaJiDataGroup>(laJiDataGroups);

        for (int i = 0; i < totalGroupPerGame; i++)
        {
            isWrongResults.Add(false);
            // Each of the ten slots is a single item with probability 0.7 and a group otherwise.
            // Seven singles and three groups is the average case, not a guarantee.
            if (Random.value < 0.7f)
            {
                LaJiDataItem tmp = items[Random.Range(0, items.Count)];
                items.Remove(tmp);
                laJiDatas.Add(tmp);
            }
            else
            {
                LaJiDataGroup tmp = groups[Random.Range(0, groups.Count)];
                groups.Remove(tmp);
                laJiDatas.Add(tmp);
            }
        }
        // Builds stage 0 right away. Later stages are built only from FinishDrop.
        NextState();

    }

    public void NextState()
    {
        //创建Stage
        if (laJiDatas[curStageNum] is LaJiDataItem)
        {
            LaJi laJi = Instantiate(laJiPre, laJiStageTrans);
            laJi.SetLaJiData(laJiDatas[curStageNum] as LaJiDataItem);
            // Only a single item is placed here. A group places its own children from its position
            // arrays.
            laJi.transform.localPosition = laJiSinglePos;
            laJiStages.Add(laJi);
        }
        else
        {
            LaJiGroup group = Instantiate(laJiGroupPre, laJiStageTrans);
            group.SetLaJiData(laJiDatas[curStageNum] as LaJiDataGroup);
            laJiStages.Add(group);
        }
        ViewManager.Instance.gameView.GetComponent<GameView>().SetStageName(laJiDatas[curStageNum].name);
        // Progress is shown 1-based: at curStageNum 0 the view shows 1 of 10.
        ViewManager.Instance.gameView.GetComponent<GameView>().ShowProgress(curStageNum + 1, totalGroupPerGame);

    }

    public void FinishLevel()
    {
        ViewManager.Instance.endView.GetComponent<EndView>().ShowGameResult(curScore, laJiDatas, isWrongResults);
        ViewManager.Instance.SwitchView(ViewType.End);
        TJADHelp.ShowNormal();
    }

    /// <summary>
    /// 检验丢入垃圾桶
    /// </summary>
    public void DropLaJi(LaJiType laJiType, LaJi laJi)
    {
        // DropSelf must run before IsFinishStage because it removes the item from its group's
        // list. Its Destroy is deferred to the end of the frame, so laJi.laJiData can still be
        // read below.
        laJi.DropSelf();

        // The wrong flag is sticky: once any drop in this stage goes to the wrong bin, the stage
        // stays wrong for the rest of the game.
        if (laJiType != laJi.laJiData.laJiType && isWrongResults[curStageNum] == false)
        {
            isWrongResults[curStageNum] = true;
        }

        // A single item always finishes its stage. A group finishes only when this was its last
        // remaining item.
        if (laJi.IsFinishStage())
        {
            if (laJiType == laJi.laJiData.laJiType)
            {
                // Score is added only if no drop in the whole stage was wrong. Example: in a
                // three-item group whose second drop was wrong, a correct third drop gives no
                // points.
                if (isWrongResults[curStageNum] == false)
                {
                    curScore += scorePerStage;
                    ViewManager.Instance.gameView.GetComponent<GameView>().SetScore(curScore);
                    ViewManager.Instance.gameView.GetComponent<GameView>().AddScoreExp(scorePerStage);
                }

                FinishDrop();
            }
            else
            {
                // On a wrong final drop the stage advances only after the hint is closed, through
                // the FinishDrop callback.
                IntroHintMgr.Instance.ShowWrongHint(laJi.laJiData, FinishDrop);
            }
        }
        else
        {
            // A wrong drop in the middle of a group shows the hint without a callback, so play
            // continues with the remaining items.
            if (laJiType != laJi.laJiData.laJiType)
            {
                IntroHintMgr.Instance.ShowWrongHint(laJi.laJiData);
            }

        }

    }

    private void FinishDrop()
    {
        curStageNum++;
        // After the tenth stage curStageNum goes from 9 to 10. The game ends here instead of
        // indexing laJiDatas past its last entry.
        if (curStageNum == totalGroupPerGame)
        {
            FinishLevel();
            return;
        }
        NextState();
    }

    public List<string> GetObjListByLaJiType(LaJiType laJiType)
    {
        // The indexer throws KeyNotFoundException for a type that had no entries in data2.
        return laJiTypeDataDic2[laJiType];
    }

    //游戏玩法
    private void LoadData2()
    {
        Dictionary<string, object> obj = MiniJSON.Json.Deserialize(Resources.Load<TextAsset>("data2").text) as Dictionary<string, object>;

        // The initial value is never used, because every key that gets past the chain below
        // assigns tmpType first.
        LaJiType tmpType = LaJiType.Gan;
        foreach (var item in obj.Keys)
        {
            // JSON keys "1" to "4" select the type. Any other top-level key is skipped.
            if (item == "1")
            {
                tmpType = LaJiType.Shi;
            }
            else if (item == "2")
            {
                tmpType = LaJiType.Gan;
            }else if ( item == "3")
            {
                tmpType = LaJiType.HuiShou;
            }
            else if (item == "4")
            {
                tmpType = LaJiType.YouHai;
            }
            else
            {
                continue;
            }
            // MiniJSON returns arrays as List<object> and objects as Dictionary<string, object>.
            // Each element needs a "name" field, or the indexer throws.
            foreach (var item2 in (obj[item] as List<object>))
            {
                Dictionary<string, object> tmpdic = (item2 as Dictionary<string, object>);
                LaJiData2 laJiData = new LaJiData2();
                laJiData.name = tmpdic["name"].ToString();
                laJiData.laJiType = tmpType;
                laJiData2List.Add(laJiData);
                // A type's list is created on its first entry, so a type with no entries never
                // gets a key.
                if (!laJiTypeDataDic2.ContainsKey(tmpType))
                {
                    laJiTypeDataDic2.Add(tmpType, new List<string>());
                }
                laJiTypeDataDic2[tmpType].Add(laJiData.name);
            }

        }
    }

    public void StartGame2()
    {
        ResetData2();
        CreateLevel2();
    }

    private void ResetData2()
    {
        isWrongResult2s.Clear();
        laJiData2s.Clear();
        curStageNum2 = 0;
        ViewManager.Instance.gameView2.GetComponent<GameView2>().ShowProgress(curStageNum2, totalGroupPerGame2);
    }
    public void CreateLevel2()
    {
        // Unlike CreateLevel, these picks are made with replacement, so the same entry can come up
        // more than once in a game.
        for (int i = 0; i < totalGroupPerGame2; i++)
        {
            isWrongResult2s.Add(false);
            LaJiData2 laJiData = laJiData2List[Random.Range(0, laJiData2List.Count)];
            laJiData2s.Add(laJiData);
        }
        NextState2();
    }

    public void NextState2()
    {
        ViewManager.Instance.gameView2.GetComponent<GameView2>().SetQuestionName(curStageNum2, laJiData2s[curStageNum2].name);
        ViewManager.Instance.gameView2.GetComponent<GameView2>().ShowProgress(curStageNum2 + 1, totalGroupPerGame2);
    }

    public void FinishLevel2()
    {
        ViewManager.Instance.endView2.GetComponent<EndView2>().ShowGameResult(laJiData2s, isWrongResult2s);
        ViewManager.Instance.SwitchView(ViewType.End2);
        TJADHelp.ShowNormal();
    }
    
    public void SelectLajiType2(LaJiType laJiType)
    {
        // The flag is set on every answer, both true and false, since each question is answered
        // exactly once.
        if (laJiType != laJiData2s[curStageNum2].laJiType)
        {
            isWrongResult2s[curStageNum2] = true;
            // A wrong answer advances only after the hint closes. A right one advances at once.
            IntroHintMgr.Instance.ShowWrongHint2(laJiData2s[curStageNum2], FinishDrop2);
        }
        else
        {
            isWrongResult2s[curStageNum2] = false;
            FinishDrop2();
        }
    }
   
    private void FinishDrop2()
    {
        curStageNum2++;
        // Ends the game after the tenth answer, in the same way as FinishDrop.
        if (curStageNum2 == totalGroupPerGame2)
        {
            FinishLevel2();
            return;
        }
        NextState2();
    }


    public string GetTypeStringByType(LaJiType laJiType)
    {
        // Returns null for a LaJiType value that none of the four branches covers.
        string typeString = null;
        if (laJiType == LaJiType.Gan)
        {
            typeString = "干垃圾";
        }
        else if (laJiType == LaJiType.Shi)
        {
            typeString = "湿垃圾";
        }
        else if (laJiType == LaJiType.HuiShou)
        {
            typeString = "可回收垃圾";
        }else if ( laJiType == LaJiType.YouHai)
        {
            typeString = "有害垃圾";
        }
        return typeString;
    }

}
