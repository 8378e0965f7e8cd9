/*
 * Keeps a sound toggle button's icon in step with the background music state held by the
 * AudioController singleton: Start applies the stored state when the scene loads, and soundBtn
 * flips it.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioManager : MonoBehaviour
{
    public Sprite soundOn;
    public Sprite soundOff;
    public Image soundImg;
    // Start is called before the first frame update
    void Start()
    {
        // The stored flag is re-applied here so that the music and the icon agree on entering the
        // scene.
        if (AudioController.Instance.isPlayBGM)
        {
            AudioController.Instance.BGMReplay();
            soundImg.sprite = soundOn;
        }
        else
        {
            AudioController.Instance.BGMPause();
            soundImg.sprite = soundOff;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void soundBtn()
    {
        // Each press first asks the scene's SDKManager to show an advertisement, then toggles the
        // music.
        FindObjectOfType<SDKManager>().ShowAdvertising(ShowAdvertisingCode._CHAPING, EventTypeCode._eventCodeIndex2, "点击声音", EventTypeCodeRewardADSCode.NONE);
        if (AudioController.Instance.isPlayBGM)
        {
            AudioController.Instance.BGMPause();
            soundImg.sprite = soundOff;
        }
        else
        {
            AudioController.Instance.BGMReplay();
            soundImg.sprite = soundOn;
        }
    }
}
