/*
 * Gives each character a random look by tinting its child renderers with colors picked from the
 * three inspector lists. The object's tag decides which child takes which list. For Man, children
 * 1, 2 and 3 take body, clothes and hair. For Women, children 1 and 4 share one clothes color,
 * child 2 takes hair and child 3 takes body. Objects with any other tag are left unchanged.
 */
using System.Collections.Generic;
using UnityEngine;

public class ColorChangerChar : MonoBehaviour
{
    public List<Color> HairColor;
    public List<Color> ClothesColor;
    public List<Color> BodyColor;
    
    // Start is called before the first frame update
    void Start()
    {
        if(this.gameObject.tag=="Man")
        {
            // Children 1 to 3 each get a new Material built from their current one, and the color
            // is then set through this renderer's own material.
            transform.GetChild(1).GetComponent<Renderer>().material = new Material(transform.GetChild(1).GetComponent<Renderer>().material);
            transform.GetChild(2).GetComponent<Renderer>().material = new Material(transform.GetChild(2).GetComponent<Renderer>().material);
            transform.GetChild(3).GetComponent<Renderer>().material = new Material(transform.GetChild(3).GetComponent<Renderer>().material);
            // Integer Random.Range excludes its upper bound, so with 3 colors rnd is 0, 1 or 2,
            // always a valid index. An empty list gives 0, and indexing it then throws.
            int rnd = Random.Range(0, BodyColor.Count);
            transform.GetChild(1).GetComponent<Renderer>().material.color = BodyColor[rnd];
            rnd = Random.Range(0, ClothesColor.Count);
            transform.GetChild(2).GetComponent<Renderer>().material.color = ClothesColor[rnd];
            rnd = Random.Range(0, HairColor.Count);
            transform.GetChild(3).GetComponent<Renderer>().material.color = HairColor[rnd];

        }

        if (this.gameObject.tag == "Women")
        {
            transform.GetChild(1).GetComponent<Renderer>().material = new Material(transform.GetChild(1).GetComponent<Renderer>().material);
            transform.GetChild(2).GetComponent<Renderer>().material = new Material(transform.GetChild(2).GetComponent<Renderer>().material);
            transform.GetChild(3).GetComponent<Renderer>().material = new Material(transform.GetChild(3).GetComponent<Renderer>().material);
            int rnd = Random.Range(0, ClothesColor.Count);
            transform.GetChild(1).GetComponent<Renderer>().material.color = ClothesColor[rnd];
            // Child 4 reuses the same rnd as child 1, so both clothing parts always match.
            transform.GetChild(4).GetComponent<Renderer>().material.color = ClothesColor[rnd];
            rnd = Random.Range(0, HairColor.Count);
            transform.GetChild(2).GetComponent<Renderer>().material.color = HairColor[rnd];
            rnd = Random.Range(0, BodyColor.Count);
            transform.GetChild(3).GetComponent<Renderer>().material.color = BodyColor[rnd];
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
