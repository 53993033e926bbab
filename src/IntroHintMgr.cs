/*
 * Holds the hint popups and the question bank, and exposes them through a static Instance.
 * Wrong-answer hints are passed on to WrongHint or WrongHint2 along with an optional callback. The
 * general hint keeps its callback until CloseHint runs it. Start builds the question bank from
 * data that GameController loads in Awake.
 */
using UnityEngine;

public class IntroHintMgr : MonoBehaviour
{
    public WrongHint dropWrongHint;
    public WrongHint2 dropWrongHint2;
    public GameObject[] hints;
    /// <summary>
    /// Kept from ShowHint until CloseHint, which runs it once and then clears it.
    /// </summary>
    System.Action hintCallBack;
    GameObject curHint;
    public QuestionBank questionBank;

    public static IntroHintMgr Instance;
    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        // Depends on GameController.Awake having already filled the type lists.
        questionBank.CreateBank();
    }

    public void ShowWrongHint(LaJiDataItem laJiDataItem, System.Action callBack = null)
    {
        dropWrongHint.Show(laJiDataItem,callBack);
    }

    public void ShowWrongHint2(LaJiData2 laJiData, System.Action callBack = null)
    {
        dropWrongHint2.Show(laJiData, callBack);
    }

    public void ShowHint(string key,System.Action callBack = null)
    {
        hintCallBack = callBack;
        // Only the "PlayHint" key opens a panel. Any other key stores the callback but shows
        // nothing.
        if (key == "PlayHint")
        {
            curHint = hints[0];
            curHint.SetActive(true);
        }
    }

    public void CloseHint()
    {
        if(hintCallBack!= null)
        {
            // The callback runs before the panel is hidden and is cleared right after, so a second
            // CloseHint does not run it again.
            hintCallBack();
            hintCallBack = null;
        }
        curHint.SetActive(false);
        curHint = null;
    }

    public void ShowTypeBank(LaJiType laJiType)
    {
        questionBank.ShowBank(laJiType);
    }
}
