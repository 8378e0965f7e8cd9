using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SetNameAsText : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    { 
        // A missing key also returns "Player6042". So this branch always has a stored name and the
        // second default never applies.
        if (PlayerPrefs.GetString("Name", "Player6042")!= "Player6042")
        {
            gameObject.GetComponent<Text>().text = PlayerPrefs.GetString("Name", "玩家6042");
        }
        else
        {
            gameObject.GetComponent<Text>().text = "你的名字";
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
