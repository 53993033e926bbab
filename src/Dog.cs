/*
 * Flips an Image between two sprites every `time` seconds for as long as the component is enabled.
 * The loop starts in OnEnable and stops in OnDisable, so disabling and re-enabling restarts it
 * from the first wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Dog : MonoBehaviour
{
    public float time = 0.5f;
    public Image image;
    public Sprite[] sprites;

    private void OnEnable()
    {
        // The coroutine is started by name so that StopCoroutine with the same string can end it
        // in OnDisable.
        StartCoroutine("StartCount");
    }

    private void OnDisable()
    {
        StopCoroutine("StartCount");
    }

    private IEnumerator StartCount()
    {
        while (true)
        {
            // WaitForSeconds uses scaled time, so the animation freezes whenever Time.timeScale is
            // 0.
            yield return new WaitForSeconds(time);
            image.sprite = sprites[0];
            image.SetNativeSize();
            yield return new WaitForSeconds(time);
            image.sprite = sprites[1];
            image.SetNativeSize();
        }
    }
}
