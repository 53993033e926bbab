/*
 * Persistent background music and sound effects with one on/off setting. The instance is created
 * from the "SoundManger" resource prefab on first access and survives scene loads. The setting is
 * stored in PlayerPrefs under "SoundVolume" as 1 or 0 and applied to both audio sources. The
 * volume is only ever full or silent, never in between.
 */
using UnityEngine;

public class SoundManger : MonoBehaviour
{
    private static SoundManger instance;
    public float volume = 1f;

    public AudioSource bgAudioSource;
    public AudioSource soundAudioSource;
    public AudioClip bg;
    public AudioClip button;

    public static SoundManger Instance
    {
        get
        {
            if (instance == null)
            {
                // The getter only assigns `instance` when it is null, so the first access creates
                // the object.
                instance = Instantiate(Resources.Load<GameObject>("SoundManger")).GetComponent<SoundManger>();
            }
            return instance;
        }
    }
    void Awake()
    {
        // An unset key counts as 1, so sound starts on. Any stored value other than exactly 1
        // counts as muted.
        if (PlayerPrefs.GetFloat("SoundVolume", 1) == 1)
        {
            volume = 1f;
        }
        else
        {
            volume = 0;
        }
        // Keeps the music source alive across scene changes.
        DontDestroyOnLoad(gameObject);
        bgAudioSource.volume = volume;
        soundAudioSource.volume = volume;
    }

    public void SetUp()
    {

    }

    /// <summary>
    /// 是否开启声音
    /// </summary>
    public bool IsSoundOpen()
    {
        return PlayerPrefs.GetFloat("SoundVolume", 1) == 1;
    }

    /// <summary>
    /// 开启声音
    /// </summary>
    public void openSound()
    {
        volume = 1f;
        PlayerPrefs.SetFloat("SoundVolume", volume);
        bgAudioSource.volume = volume;
        soundAudioSource.volume = volume;
    }
    /// <summary>
    /// 关闭声音
    /// </summary>
    public void closeSound()
    {
        volume = 0f;
        PlayerPrefs.SetFloat("SoundVolume", volume);
        bgAudioSource.volume = volume;
        soundAudioSource.volume = volume;
    }

    /// <summary>
    /// 播放音效
    /// </summary>
    public void PlaySound(string audioName)
    {
        // Only "button" selects a clip. Any other name replays whatever clip the sound source
        // already holds.
        if (audioName == "button")
        {
            soundAudioSource.clip = button;
        }
        soundAudioSource.Play();
    }


    private void Start()
    {
        bgAudioSource.clip = bg;
        bgAudioSource.Play();
    }
}
