using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class GetNameOnCreated : MonoBehaviour
{
    public List<string> names;
    public string[] lines;
    string TheNameTodisplay;
    Text nameText;

    // Start is called before the first frame update
    void Start()
    {
        nameText = gameObject.GetComponent<Text>();
        if (gameObject.name == "PlayerAi")
        {
            TextAsset theText = Resources.Load<TextAsset>("OurListOfNames");
            // Each non-empty line of the Resources text asset is one candidate name.
            lines = theText.text.Split(new[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
            // Integer Random.Range excludes its maximum, so the index stays within lines.
            TheNameTodisplay = lines[Random.Range(0, lines.Length)];
        }
        else
        {
            TheNameTodisplay = PlayerPrefs.GetString("Name");
        }
        nameText.text = TheNameTodisplay;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
