using UnityEngine;
using UnityEngine.UI;

public class YouAre : MonoBehaviour
{
    public void SetText()
    {
        // Integer division: an OurPlayerFinishLvl of 7 shows place 3.
        gameObject.GetComponent<Text>().text = "你是第" + (Global.OurPlayerFinishLvl / 2).ToString() + "名";

    }
}
