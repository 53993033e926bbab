using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GameView : ViewBase
{
    public Text scoreText;
    public Text progressText;
    public Text stageNameText;
    public Text scoreExpText;
    public float scoreExpTime = 1.5f;

    public void SetScore(int score)
    {
        scoreText.text = score.ToString();
    }

    public void ShowProgress(int cur, int total)
    {
        progressText.text = cur + "/" + total;
    }

    public void SetStageName(string stageName)
    {
        stageNameText.text = stageName;
    }

    /// <summary>
    /// Shows "+score" for scoreExpTime seconds.
    /// </summary>
    public void AddScoreExp(int score)
    {
        scoreExpText.text = "+" + score;
        scoreExpText.gameObject.SetActive(true);
        StopCoroutine("HideScoreExp");
        StartCoroutine("HideScoreExp");
    }

    private IEnumerator HideScoreExp()
    {
        yield return new WaitForSeconds(scoreExpTime);
        scoreExpText.gameObject.SetActive(false);
    }

    private void OnDisable()
    {
        // Leaving the view stops the coroutine, so the text is hidden here instead.
        scoreExpText.gameObject.SetActive(false);
    }
}
