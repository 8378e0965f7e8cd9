/*
 * Sets the attached Text to a placement message built from Global.OurPlayerFinishLvl.
 */
using UnityEngine;
using UnityEngine.UI;

public class YouAre : MonoBehaviour
{
    public void SetText()
    {
        gameObject.GetComponent<Text>().text = "你是第" + Global.OurPlayerFinishLvl.ToString() + "名";

    }
}
