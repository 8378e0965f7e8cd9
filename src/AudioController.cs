using UnityEngine;

public class AudioController : MonoBehaviour
{
    public static AudioController Instance;
    public bool isPlayBGM = true;
    AudioSource bgm;

    void Awake()
    {
        // One music player outlives scene loads; a second one from a reloaded scene removes itself.
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
        bgm = GetComponent<AudioSource>();
    }

    public void BGMPause()
    {
        bgm.Pause();
        isPlayBGM = false;
    }

    public void BGMReplay()
    {
        bgm.Play();
        isPlayBGM = true;
    }
}
