using UnityEngine;

public class Global : MonoBehaviour
{
    public static bool PlayerInsideTheSlide;
    public static bool applyforce;
    public static int PlayerFinished;
    public static int OurPlayerFinishLvl;
    public float SlidingSpeed;
    public GameObject mam;
    public GameObject FinishedPos;

    void Awake()
    {
        // Statics outlive a scene load, so each load starts the round afresh: the player runs from the start.
        PlayerInsideTheSlide = false;
        applyforce = true;
        PlayerFinished = 0;
        OurPlayerFinishLvl = 0;
    }
}
