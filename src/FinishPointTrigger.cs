/*
 * Ends a racer's spline ride when it crosses the end of its path. Start registers a forward
 * trigger that calls FinishBehaviour, which adds to the shared Global.PlayerFinished count and,
 * for non-"Ai" racers, shows the finish UI. The follower is then removed and random forces are
 * applied so physics takes over, until finish freezes the body again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Dreamteck.Splines;

public class FinishPointTrigger : MonoBehaviour
{
    SplineFollower SF;
    Rigidbody rb;
    public GameObject pivotPoint;

    // Start is called before the first frame update
    void Start()
    {
        SF = GetComponent<SplineFollower>();
        rb = GetComponent<Rigidbody>();
        SF.AddTrigger(FinishBehaviour, 1, Trigger.Type.Forward);
    }

    IEnumerator finish()
    {        
        // Real-time wait, so it still runs when Time.timeScale is changed.
        yield return new WaitForSecondsRealtime(1.5f);
        gameObject.GetComponent<Rigidbody>().isKinematic = true;
    }

    void FinishBehaviour()
    {
        Vector3 randForce = Random.Range(300f, 700f) * transform.forward;
        if (gameObject.tag == "Ai")
        {
            Global.PlayerFinished++;
            GetComponent<AiBehaviour>().Shooted = true;
        }
        else
        {
            pivotPoint.GetComponent<PlayerController>().Outside = true;            
            Global.PlayerFinished++;
            // Finishing place is the count after this racer's increment, e.g. two earlier
            // finishers give place 3.
            Global.OurPlayerFinishLvl = Global.PlayerFinished;           
            Camera.main.GetComponent<Global>().mam.SetActive(true);
            FindObjectOfType<SDKManager>().ShowAdvertising(ShowAdvertisingCode._CHAPING, EventTypeCode._eventCodeIndex2, "结算", EventTypeCodeRewardADSCode.NONE);
            gameObject.transform.GetChild(0).transform.GetChild(0).transform.GetChild(1).transform.gameObject.SetActive(false);
            Camera.main.GetComponent<Global>().FinishedPos.SetActive(true);
            Camera.main.GetComponent<Global>().FinishedPos.GetComponent<YouAre>().SetText();
        }
        // Removed first, so the follower no longer drives the position and the forces below take
        // effect.
        Destroy(GetComponent<SplineFollower>());
        gameObject.GetComponent<Rigidbody>().isKinematic = false;
        gameObject.GetComponent<Rigidbody>().AddForce(randForce);
        gameObject.GetComponent<Rigidbody>().AddForce(Random.Range(-300f, 300f), 0, 0);
        StartCoroutine("finish");
    }
}
